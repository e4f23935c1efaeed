using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: loads a scene with the builders of Scenes and plays the typed commands into
/// frames of the engine stand-in.
/// </summary>
public static class Host
{
    public const string Commands = "click NAME | drag NAME DX | swipe left|right | key KEY | wait SECONDS | pause | send NAME METHOD [ARG] | show | prefs | load N | quit";

    public static void Start(int scene, int seed)
    {
        UnityEngine.Random.seed = seed;
        Time.timeScale = 1;
        Engine.Builder = Scenes.Build;
        Engine.Load(scene);
    }

    /// <summary>Runs one command line; false for an unknown command.</summary>
    public static bool Run(string line)
    {
        var a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return true;
        float Number(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
        switch (a[0] + "/" + a.Length)
        {
            case "click/2": Click(a[1]); break;
            case "drag/3": Drag(a[1], Number(2)); break;
            case "swipe/2": Swipe(a[1] == "right"); break;
            case "key/2": Key(Enum.Parse<KeyCode>(a[1], true)); break;
            case "wait/2": Wait(Number(1)); break;
            case "pause/1": Engine.Pause(); Engine.Frame(); break;
            case "send/3": case "send/4": Send(a[1], a[2], a.Length > 3 ? a[3] : null); break;
            case "show/1": Engine.Output(Show()); break;
            case "prefs/1": Engine.Output(string.Join("\n", PlayerPrefs.All.Select(p => $"{p.Key} = {p.Value}"))); break;
            case "load/2": Engine.Load((int)Number(1)); break;
            default: return false;
        }
        return true;
    }

    /// <summary>Taps the named active object like a finger: down, held for about 0.1 s, up.</summary>
    public static void Click(string name)
    {
        var go = Find(name);
        if (go == null) return;
        var p = Camera.main.WorldToScreenPoint(Point(go));
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Stationary, TouchPhase.Ended })
        {
            Input.Simulate(p, phase);
            Engine.Frame();
        }
    }

    /// <summary>Presses on the named object, moves dx world units over 20 frames and releases.</summary>
    public static void Drag(string name, float dx)
    {
        var go = Find(name);
        if (go == null) return;
        var world = Point(go);
        Input.Simulate(Camera.main.WorldToScreenPoint(world), TouchPhase.Began);
        Engine.Frame();
        for (int i = 1; i <= 20; i++)
        {
            Input.Simulate(Camera.main.WorldToScreenPoint(world + new Vector3(dx * i / 20, 0, 0)), i == 20 ? TouchPhase.Ended : TouchPhase.Moved);
            Engine.Frame();
        }
    }

    /// <summary>A quick touch swipe across the middle of the screen, in five frames.</summary>
    public static void Swipe(bool right)
    {
        for (int i = 0; i < 5; i++)
        {
            float x = Screen.width / 2f + (right ? 1 : -1) * (i * 100 - 200);
            Input.Simulate(new Vector3(x, Screen.height / 2f, 0), i == 0 ? TouchPhase.Began : i == 4 ? TouchPhase.Ended : TouchPhase.Moved);
            Engine.Frame();
        }
    }

    public static void Key(KeyCode key)
    {
        Input.Simulate(key);
        Engine.Frame();
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++) Engine.Frame();
    }

    /// <summary>The Android activity's answer (UnitySendMessage), then a frame.</summary>
    public static void Send(string name, string method, string arg)
    {
        var go = Find(name);
        if (go == null) return;
        go.SendMessage(method, arg);
        Engine.Frame();
    }

    /// <summary>Active objects (sound sources aside) with their texts, clips playing and where
    /// their colliders are; what OnGUI drew; sounds playing.</summary>
    public static string Show()
    {
        var lines = Engine.Objects.Select(o =>
        {
            var text = o.GetComponent<TextMesh>()?.text ?? o.GetComponent<GUIText>()?.text;
            var clips = o.animation == null ? "" : string.Concat(o.animation.Playing.Select(s => $" [{s}]"));
            var box = o.collider != null && o.collider.enabled ? " at " + o.transform.position : "";
            return o.GetComponent<AudioSource>() != null ? null : o.name + (text == null ? "" : $" \"{text.Replace("\n", "\\n")}\"") + clips + box;
        }).Where(l => l != null).ToList();
        lines.AddRange(Engine.Drawn.Select(d => $"drawn {d.image?.name} at {d.position}"));
        lines.AddRange(Engine.Objects.SelectMany(o => o.GetComponents<AudioSource>()).Where(s => s.isPlaying).Select(s => $"playing {s.name} volume {s.volume}"));
        return string.Join("\n", lines);
    }

    static GameObject Find(string name)
    {
        var go = GameObject.Find(name);
        if (go == null) Engine.Output($"no active object {name}");
        return go;
    }

    /// <summary>The middle of the visible part of the object's collider, or its position.</summary>
    static Vector3 Point(GameObject go)
    {
        var c = go.collider;
        if (c == null || !c.enabled) return go.transform.position;
        float w = Camera.main.WorldWidth / 2, x0 = Math.Max(c.Min.x, -w), x1 = Math.Min(c.Max.x, w);
        float y0 = Math.Max(c.Min.y, -5), y1 = Math.Min(c.Max.y, 5);
        return new Vector3((x0 + x1) / 2, (y0 + y1) / 2, c.Min.z);
    }
}
