// Stand-in for the game engine (not the engine itself): the components that the game's scripts
// use. Nothing is drawn or heard; each keeps the state that the scripts read and the host shows.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A box of the given size around the object's position plus centre.</summary>
    public sealed class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = new Vector3(1, 1, 1), center;
        public Vector3 Min => transform.position + center - size * 0.5f;
        public Vector3 Max => transform.position + center + size * 0.5f;
    }

    public sealed class Texture : Object { }

    public sealed class Material { public Texture mainTexture; }

    public sealed class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public sealed class Mesh { public Vector2[] uv; }

    public sealed class MeshFilter : Component
    {
        Mesh own;
        public Mesh mesh { get => own ??= new Mesh(); set => own = value; }
    }

    public sealed class TextMesh : Component { public string text; }

    public sealed class GUIText : Component { public string text; }

    public sealed class AudioClip : Object { public float length; }

    public sealed class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        bool playing;
        double start;
        public void Play() { playing = true; start = Time.real; }
        public void Stop() { playing = false; }
        public bool isPlaying => playing && Time.real - start < clip.length;
    }

    /// <summary>A clip is art: a name and a length, and for a flying object a straight move of its
    /// local position from one point to another over that length.</summary>
    public sealed class AnimationClip : Object
    {
        public float length;
        public Vector3? from, to;
    }

    public sealed class AnimationState
    {
        public AnimationClip clip;
        public float speed = 1;
        public int layer;
        public float length => clip.length;
        internal bool playing;
        internal float time;
    }

    public sealed class Animation : Component
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The default clip: the first one added.</summary>
        public AnimationClip clip;
        public AnimationState this[string name] => states[name];
        public bool isPlaying => states.Values.Any(s => s.playing);

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            states[newName] = new AnimationState { clip = clip };
            this.clip ??= clip;
        }

        /// <summary>Plays the clip from its start unless it is already playing; stops the others.</summary>
        public bool Play(string animation)
        {
            if (!states.TryGetValue(animation, out var s)) return false;
            foreach (var o in states.Values) if (o != s) o.playing = false;
            if (!s.playing) { s.playing = true; s.time = 0; Step(s, 0); }
            return true;
        }

        public void Stop() { foreach (var s in states.Values) s.playing = false; }
        public IEnumerable<string> Playing => states.Where(s => s.Value.playing).Select(s => s.Key);

        internal void Step(float deltaTime)
        {
            foreach (var s in states.Values.Where(s => s.playing).ToList()) Step(s, deltaTime * s.speed);
        }

        void Step(AnimationState s, float deltaTime)
        {
            s.time += deltaTime;
            if (s.clip.from != null) transform.localPosition = Vector3.Lerp(s.clip.from.Value, s.clip.to.Value, s.time / s.length);
            if (s.time >= s.length) s.playing = false;
        }

        internal override Component CloneFor(GameObject owner)
        {
            var c = (Animation)base.CloneFor(owner);
            c.states = states.ToDictionary(s => s.Key, s => new AnimationState { clip = s.Value.clip, speed = s.Value.speed, layer = s.Value.layer });
            return c;
        }
    }

    /// <summary>Orthographic, at (0, 0, -10) looking along +z, 10 units tall.</summary>
    public sealed class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();
        public static Camera mainCamera => main;
        const float Tall = 10;

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            new Vector3((position.x - Screen.width / 2f) * Tall / Screen.height, (position.y - Screen.height / 2f) * Tall / Screen.height, position.z - 10);
        public Vector3 WorldToScreenPoint(Vector3 position) =>
            new Vector3(position.x * Screen.height / Tall + Screen.width / 2f, position.y * Screen.height / Tall + Screen.height / 2f, position.z + 10);
        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
        public float WorldWidth => Tall * Screen.width / Screen.height;
    }
}
