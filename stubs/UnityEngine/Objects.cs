// Stand-in for the game engine (not the engine itself): objects, components and scripts, with only
// the members that the game's scripts call and what the host needs to build a scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }
        public override string ToString() => name;
        public static Object Instantiate(Object original) => Engine.Clone((GameObject)original, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone((GameObject)original, position);
        public static void Destroy(Object obj) => Engine.Destroy(obj);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, destroyed;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        internal void Attach(Component c) { c.gameObject = this; components.Add(c); }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            active = value;
            if (Engine.building || before == activeInHierarchy) return;
            if (value) Engine.Enable(this); else Engine.StopInactive();
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (!Engine.building && activeInHierarchy && c is MonoBehaviour b) Engine.Awaken(b);
            return c;
        }
        public void SendMessage(string methodName, object value = null) => Engine.Send(this, methodName, value, true);
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
        public Collider collider => GetComponent<Collider>();
        public GUIText guiText => GetComponent<GUIText>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public Renderer renderer => gameObject.renderer;
        public Animation animation => gameObject.animation;
        public Collider collider => gameObject.collider;
        public GUIText guiText => gameObject.guiText;
        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    /// <summary>World position is the parent's position plus the local one: no rotation or scale.</summary>
    public sealed class Transform : Component
    {
        internal Vector3 local;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => local; set => local = value; }
        public Vector3 position
        {
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }
        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        internal IEnumerable<GameObject> Subtree() => new[] { gameObject }.Concat(children.SelectMany(c => c.Subtree()));
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public static void print(object message) => Debug.Log(message);
        internal override Component CloneFor(GameObject owner)
        {
            var c = (MonoBehaviour)base.CloneFor(owner);
            c.awoken = c.started = false;
            return c;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine: resumes the frame after a null yield, or once scaled time has
    /// passed a WaitForSeconds.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal bool done;
        internal int frame;
        internal double until;
        internal bool Ready => !done && frame < Engine.frame && Time.now + 1e-6 >= until;
        internal void Next()
        {
            if (!body.MoveNext()) { done = true; return; }
            frame = Engine.frame;
            until = body.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
        }
    }
}
