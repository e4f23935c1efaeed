using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code, as the engine's scene files would: only the objects,
/// components and field values that the scripts use. Art is a blank placeholder: a named texture,
/// a clip length. The camera sees x from -8.9 to 8.9 and y from -5 to 5; nearer is smaller z.
/// </summary>
public static partial class Scenes
{
    public static void Build(int scene)
    {
        if (scene == 0) Menu();
        else if (scene == 1) Level();
        else if (scene == 2) Samples();
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>An object that a tap can hit: a box collider of the given size.</summary>
    static GameObject Button(string name, GameObject parent, float x, float y, float w = 1.5f, float h = 1, float z = 0, bool active = true)
    {
        var go = Obj(name, parent, x, y, z, active);
        var box = go.AddComponent<Collider>();
        box.size = new Vector3(w, h, 0.2f);
        return go;
    }

    static TextMesh Text(string name, GameObject parent, float x = 0, float y = 0, string text = "")
    {
        var t = (parent != null && name == null ? parent : Obj(name, parent, x, y)).AddComponent<TextMesh>();
        t.text = text;
        return t;
    }

    static AudioSource Sound(string name, GameObject parent, float length = 0.5f)
    {
        var s = Obj(name, parent).AddComponent<AudioSource>();
        s.clip = new AudioClip { name = name, length = length };
        return s;
    }

    static Animation Clips(GameObject go, params (string name, float length)[] clips)
    {
        var a = go.AddComponent<Animation>();
        foreach (var (name, length) in clips) a.AddClip(new AnimationClip { length = length }, name);
        return a;
    }

    static Renderer Picture(GameObject go, string texture = null)
    {
        var r = go.AddComponent<Renderer>();
        if (texture != null) r.material.mainTexture = new Texture { name = texture };
        return r;
    }

    static T With<T>(GameObject go, System.Action<T> set) where T : Component, new()
    {
        var c = go.AddComponent<T>();
        set(c);
        return c;
    }

    /// <summary>Thirty level buttons on three pages 20 units apart under the holder, ten a page in
    /// two rows, with the gap between the rows free for a drag.</summary>
    static GameObject[] LevelButtons(GameObject holder) =>
        Enumerable.Range(0, 30).Select(i => Button("Nivo" + (i + 1), holder, i / 10 * 20 + (i % 5 - 2) * 3, i % 10 < 5 ? 1.5f : -1.5f, 2, 2, -0.5f)).ToArray();
}
