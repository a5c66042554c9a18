// Stand-in for the engine's maths types: Vector3, Vector2, Quaternion, Mathf, Random, Rect and
// Color.
using Num = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        /// <summary>z is 0, as in the engine.</summary>
        public Vector3(float x, float y) : this(x, y, 0) { }

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }

        public override string ToString()
        {
            return System.FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x; this.y = y;
        }
    }

    public struct Quaternion
    {
        internal Num.Quaternion q;

        /// <summary>Degrees, applied z, then x, then y, as in the engine.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            const float rad = System.MathF.PI / 180f;
            return new Quaternion { q = Num.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad) };
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
        public static int FloorToInt(float f) => (int)System.Math.Floor(f);
        public static int RoundToInt(float f) => (int)System.Math.Round(f);
    }

    public static class Random
    {
        /// <summary>
        /// Range scales NextDouble, which is always below 1, so max itself never comes back; the
        /// engine's float Range can return max.
        /// </summary>
        static readonly System.Random rng = new System.Random();

        /// <summary>Between min and max.</summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;

        public override string ToString()
        {
            return System.FormattableString.Invariant($"({x:F0}, {y:F0}, {width:F0}, {height:F0})");
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }
    }
}
