// Stands in for the Unity engine: its vector, colour and maths types.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Any index other than 0 or 1 gives z here, where Unity's public indexer throws for an
        /// index outside 0 to 2.
        /// </summary>
        internal float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public static Vector3 forward => new Vector3 (0, 0, 1);
        public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);

        public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
        public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);

        public void Normalize () {
            float m = magnitude;
            this = m > 1E-05f ? this / m : new Vector3 (0, 0, 0);
        }

        public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 ClampMagnitude (Vector3 vector, float maxLength) => vector.magnitude > maxLength ? vector / vector.magnitude * maxLength : vector;

        public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta ? target : current + d / m * maxDistanceDelta;
        }

        // Turns current towards target by at most maxRadiansDelta, and moves its length towards target's by at most maxMagnitudeDelta
        public static Vector3 RotateTowards (Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta) {
            float from = current.magnitude, to = target.magnitude;
            Vector3 u = current / from, v = target / to;
            float angle = (float)Math.Acos (Math.Clamp (u.x * v.x + u.y * v.y + u.z * v.z, -1f, 1f));
            float t = angle <= maxRadiansDelta ? 1 : maxRadiansDelta / angle;
            Vector3 dir = t == 1 ? v : (u * (float)Math.Sin ((1 - t) * angle) + v * (float)Math.Sin (t * angle)) / (float)Math.Sin (angle);
            return dir * (from + Math.Clamp (to - from, -maxMagnitudeDelta, maxMagnitudeDelta));
        }

        // Turns v by degrees about the vertical axis, clockwise seen from above, as Unity's eulerAngles.y does
        internal static Vector3 turn (Vector3 v, float degrees) {
            double r = degrees * Math.PI / 180;
            float c = (float)Math.Cos (r), s = (float)Math.Sin (r);
            return new Vector3 (v.x * c + v.z * s, v.y, v.z * c - v.x * s);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Sin (float f) => (float)Math.Sin (f);
    }
}
