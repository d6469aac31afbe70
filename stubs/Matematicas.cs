// Stand-in for the Unity engine (UnityEngine): the vector, rotation, colour, bounds and maths types
// that the game's scripts call, with only those members. Written from those calls; not Unity's code.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);

        public float magnitude => MathF.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;

        public static Vector2 MoveTowards(Vector2 actual, Vector2 destino, float paso) => Vector3.MoveTowards(actual, destino, paso);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float k) => new Vector2(a.x * k, a.y * k);
        public static Vector2 operator *(float k, Vector2 a) => a * k;
        public static Vector2 operator /(Vector2 a, float k) => new Vector2(a.x / k, a.y / k);
        /// <summary>
        /// Compares components exactly in this stub, unlike Unity, whose == treats two vectors as
        /// equal when their difference is shorter than about 1e-5.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public override bool Equals(object otro) => otro is Vector2 v && this == v;
        public override int GetHashCode() => (x, y).GetHashCode();
        public override string ToString() => $"({x:0.00}, {y:0.00})";

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        // Reaches the target exactly once it is within one step.
        public static Vector3 MoveTowards(Vector3 actual, Vector3 destino, float paso)
        {
            Vector3 falta = destino - actual;
            float distancia = falta.magnitude;
            return distancia <= paso || distancia == 0 ? destino : actual + falta * (paso / distancia);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public static Vector3 operator *(float k, Vector3 a) => a * k;
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    /// <summary>
    /// Holds only Euler angles in this stub, unlike Unity, whose Quaternion stores x, y, z and w
    /// components and whose identity has w = 1.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color magenta => new Color(1, 0, 1);
        public static Color blue => new Color(0, 0, 1);
        public static Color white => new Color(1, 1, 1);

        public static Color Lerp(Color desde, Color hasta, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Color(desde.r + (hasta.r - desde.r) * t, desde.g + (hasta.g - desde.g) * t,
                desde.b + (hasta.b - desde.b) * t, desde.a + (hasta.a - desde.a) * t);
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        public Vector3 min => center - size * 0.5f;
        public Vector3 max => center + size * 0.5f;
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length)
        {
            float vuelta = t - MathF.Floor(t / (length * 2)) * length * 2;
            return length - Math.Abs(vuelta - length);
        }

        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static int Min(int a, int b) => Math.Min(a, b);
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float valor, float min, float max) => Math.Clamp(valor, min, max);
    }

    public static class Random
    {
        static System.Random generador = new System.Random();

        public static void InitState(int seed) => generador = new System.Random(seed);

        // The top is left out, as in Unity.
        public static int Range(int min, int max) => min < max ? generador.Next(min, max) : min;

        // Both ends can come out, as in Unity.
        public static float Range(float min, float max) => min + (max - min) * (generador.Next(0x1000001) / (float)0x1000000);
    }
}
