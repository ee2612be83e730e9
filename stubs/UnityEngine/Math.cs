// Stand-in for the Unity engine: vectors, colours, gradients, Mathf and Random.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => Mathf.Sqrt(x * x + y * y);
        public void Normalize() { var m = magnitude; if (m > 0) { x /= m; y /= m; } }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator *(float d, Vector2 a) => a * d;
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color Lerp(Color x, Color y, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
    }

    // farven (med alfa) lægges lineært mellem farvenøglerne
    public class Gradient
    {
        public GradientColorKey[] colorKeys;
        /// <summary>
        /// Alpha is blended from the colour keys, since there are no alpha keys; Unity takes alpha
        /// from separate alphaKeys.
        /// </summary>
        public Color Evaluate(float time)
        {
            for (int i = 1; i < colorKeys.Length; i++)
                if (time <= colorKeys[i].time)
                {
                    var (from, to) = (colorKeys[i - 1], colorKeys[i]);
                    return Color.Lerp(from.color, to.color, (time - from.time) / (to.time - from.time));
                }
            return colorKeys[colorKeys.Length - 1].color;
        }
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)System.Math.Round(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Sqrt(float f) => (float)System.Math.Sqrt(f);
        public static float Pow(float f, float p) => (float)System.Math.Pow(f, p);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static float value => random.Next(16777217) / 16777216f; // 0..1, begge med
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + value * (max - min);
    }
}
