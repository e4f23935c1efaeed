// Stand-in for the game engine (not the engine itself): time, input, physics, saved prefs,
// resources, the screen, and the Android activity, which only logs the calls made to it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, real;
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
    }

    /// <summary>The host plays a pointer (a touch and a simulated mouse at once) and keys into the
    /// next frame.</summary>
    public static class Input
    {
        static bool down, held, up;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyUp(KeyCode key) => keys.Contains(key);

        public static void Simulate(Vector3 position, TouchPhase phase)
        {
            mousePosition = position;
            down = phase == TouchPhase.Began;
            up = phase == TouchPhase.Ended;
            held = !up;
            touches = new[] { new Touch { phase = phase, position = new Vector2(position.x, position.y) } };
        }
        public static void Simulate(KeyCode key) => keys.Add(key);
        internal static void EndFrame() { down = up = false; keys.Clear(); touches = new Touch[0]; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed here, while Unity reports the real screen size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        /// <summary>The host builds the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pending = index;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Output(message?.ToString());
    }

    public static class Handheld
    {
        /// <summary>
        /// This only logs, while Unity vibrates the device.
        /// </summary>
        public static void Vibrate() => Engine.Output("Vibrate");
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) => Engine.Drawn.Add((position, image));
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

        /// <summary>The nearest enabled collider under the ray, within the distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            bool found = false;
            foreach (var c in Engine.Colliders())
            {
                Vector3 min = c.Min, max = c.Max, o = ray.origin;
                float d = min.z - o.z;
                // Unlike Unity, the ray's direction is ignored here: each collider is a box met
                // straight along +z, hit only when the origin lies inside its x-y span, at a
                // distance of the box's front z less the origin's z.
                if (o.x < min.x || o.x > max.x || o.y < min.y || o.y > max.y || d < 0 || d > distance || found && d >= hitInfo.distance) continue;
                hitInfo = new RaycastHit { transform = c.transform, distance = d };
                found = true;
            }
            return found;
        }
    }

    /// <summary>Kept in one plain file, a line a key: name, type (i or s), value, tab-separated.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, object> values;

        public static string Path
        {
            get => file;
            set
            {
                file = value;
                values = new Dictionary<string, object>();
                if (!File.Exists(file)) return;
                foreach (var parts in File.ReadAllLines(file).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                    values[parts[0]] = parts[1] == "i" ? int.Parse(parts[2]) : parts[2];
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null) Path = "PlayerPrefs.txt";
                return values;
            }
        }
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        static void Set(string key, object value)
        {
            Values[key] = value;
            File.WriteAllLines(file, values.Select(p => $"{p.Key}\t{(p.Value is int ? "i" : "s")}\t{p.Value}"));
        }
        public static IEnumerable<KeyValuePair<string, object>> All => Values.OrderBy(p => p.Key);
    }

    public sealed class TextAsset : Object
    {
        public string text;
        public override string ToString() => text;
    }

    /// <summary>Reads the game's Resources folder, beside the program.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            var dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path) ?? "");
            var name = System.IO.Path.GetFileName(path);
            var found = name == "" || !Directory.Exists(dir) ? null : Directory.GetFiles(dir, name + ".*").FirstOrDefault();
            return found == null ? null : new TextAsset { name = name, text = File.ReadAllText(found) };
        }
    }

    /// <summary>The Android activity's stand-in: every call is logged with its arguments and answers
    /// nothing; the activity's answers are the host's `send`.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args) => Engine.Output($"Android: {methodName}({string.Join(", ", args)})");
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
