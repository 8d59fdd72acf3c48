// Stand-in for Unity's math types: Vector2, Vector3, Quaternion, Mathf, Random, Color and Rect.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);

        public float magnitude => MathF.Sqrt(x * x + y * y);

        public Vector2 normalized
        {
            get
            {
                float tLength = magnitude;
                return tLength > 1e-5f ? new Vector2(x / tLength, y / tLength) : zero;
            }
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override bool Equals(object o) => o is Vector2 v && v == this;
        public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y)
        {
            this.x = x;
            this.y = y;
            z = 0;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => MathF.Sqrt(sqrMagnitude);

        public Vector3 normalized
        {
            get
            {
                float tLength = magnitude;
                return tLength > 1e-5f ? this / tLength : zero;
            }
        }

        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 tAxis = new Vector3(q.x, q.y, q.z);
            Vector3 tCross = 2f * Vector3.Cross(tAxis, v);
            return v + q.w * tCross + Vector3.Cross(tAxis, tCross);
        }

        public static Quaternion Inverse(Quaternion q)
        {
            float tNorm = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            return new Quaternion(-q.x / tNorm, -q.y / tNorm, -q.z / tNorm, q.w / tNorm);
        }

        /// <summary>
        /// Private in this stub and it assumes a unit axis, while Unity's AngleAxis is public.
        /// </summary>
        private static Quaternion AngleAxis(float tDegrees, Vector3 tAxis)
        {
            float tHalf = tDegrees * Mathf.Deg2Rad * 0.5f;
            float tSin = MathF.Sin(tHalf);
            return new Quaternion(tAxis.x * tSin, tAxis.y * tSin, tAxis.z * tSin, MathF.Cos(tHalf));
        }

        // Unity's order: z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        /// <summary>
        /// Unity also has LookRotation with upwards defaulting to Vector3.up, but this stub needs
        /// both arguments. When upwards is parallel to forward, the cross product is zero and
        /// identity is returned.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Vector3 tForward = forward.normalized;
            Vector3 tRight = Vector3.Cross(upwards, tForward).normalized;
            if (tRight == Vector3.zero)
            {
                return identity;
            }
            Vector3 tUp = Vector3.Cross(tForward, tRight);
            float tTrace = tRight.x + tUp.y + tForward.z;
            if (tTrace > 0)
            {
                float s = MathF.Sqrt(tTrace + 1f) * 2f;
                return new Quaternion((tUp.z - tForward.y) / s, (tForward.x - tRight.z) / s, (tRight.y - tUp.x) / s, 0.25f * s);
            }
            if (tRight.x > tUp.y && tRight.x > tForward.z)
            {
                float s = MathF.Sqrt(1f + tRight.x - tUp.y - tForward.z) * 2f;
                return new Quaternion(0.25f * s, (tUp.x + tRight.y) / s, (tForward.x + tRight.z) / s, (tUp.z - tForward.y) / s);
            }
            if (tUp.y > tForward.z)
            {
                float s = MathF.Sqrt(1f + tUp.y - tRight.x - tForward.z) * 2f;
                return new Quaternion((tUp.x + tRight.y) / s, 0.25f * s, (tForward.y + tUp.z) / s, (tForward.x - tRight.z) / s);
            }
            float t = MathF.Sqrt(1f + tForward.z - tRight.x - tUp.y) * 2f;
            return new Quaternion((tForward.x + tRight.z) / t, (tForward.y + tUp.z) / t, 0.25f * t, (tRight.y - tUp.x) / t);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float tDot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (tDot < 0)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                tDot = -tDot;
            }
            float tA = 1f - t;
            float tB = t;
            if (tDot < 0.9995f)
            {
                float tAngle = MathF.Acos(tDot);
                float tSin = MathF.Sin(tAngle);
                tA = MathF.Sin((1f - t) * tAngle) / tSin;
                tB = MathF.Sin(t * tAngle) / tSin;
            }
            Quaternion q = new Quaternion(a.x * tA + b.x * tB, a.y * tA + b.y * tB, a.z * tA + b.z * tB, a.w * tA + b.w * tB);
            float tNorm = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / tNorm, q.y / tNorm, q.z / tNorm, q.w / tNorm);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180f;

        public static float Max(float a, float b) => a > b ? a : b;
        public static float Clamp01(float f) => f < 0 ? 0 : (f > 1 ? 1 : f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    }

    public static class Random
    {
        private static System.Random sRandom = new System.Random();

        /// <summary>
        /// System.Random stands in for Unity's generator, so a given seed gives a different
        /// sequence than in Unity.
        /// </summary>
        public static void InitState(int seed)
        {
            sRandom = new System.Random(seed);
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            // NextDouble stays below 1, so max comes out only when the float conversion rounds up
            // to it, while Unity's float Range does include max.
            return min + (float)sRandom.NextDouble() * (max - min);
        }

        // The upper end excluded.
        public static int Range(int min, int max)
        {
            return max > min ? sRandom.Next(min, max) : min;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
