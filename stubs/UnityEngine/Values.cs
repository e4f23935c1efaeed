// Stand-in for the game engine (not the engine itself): the value types and math that the game's
// scripts call.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
        }
        /// <summary>
        /// Drops trailing zeros, as in "(1, 0.5, 0)", unlike Unity, which always prints a fixed
        /// number of decimals.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Gives the default value of a struct with no components, while Unity's identity has w set
        /// to 1.
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() => $"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})";
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum KeyCode { None, Escape, W }

    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Round(float f) => (float)System.Math.Round(f, System.MidpointRounding.ToEven);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }

    /// <summary>Seeded by the host for a repeatable game.</summary>
    public static class Random
    {
        static System.Random generator = new System.Random();
        /// <summary>
        /// Seeds System.Random, so a given seed yields other numbers than Unity's own generator
        /// would.
        /// </summary>
        public static int seed { set => generator = new System.Random(value); }
        /// <summary>The upper bound is excluded; an empty range gives min.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
    }
}
