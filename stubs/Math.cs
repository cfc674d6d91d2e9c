// A plain stand-in for Unity's vectors, rotations, colours and maths, not Unity.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => default;
        public float sqrMagnitude => x * x + y * y;

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => default;
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

        public void Normalize() => this = normalized;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// Unity's == treats vectors closer than a tiny distance as equal; this stub compares
        /// components exactly.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        // Returns the target itself once it is within one step.
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    // Holds Euler angles in degrees: pitch x, yaw y.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => default;

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };

        static float Wrap(float angle) => (angle % 360 + 360) % 360;

        // Pitch about X, then yaw about Y; yaw 90 turns +Z into +X.
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // The roll angle z is ignored here, though Unity's rotation also turns about Z.
            float p = q.eulerAngles.x / Mathf.Rad2Deg, w = q.eulerAngles.y / Mathf.Rad2Deg;
            float y = v.y * MathF.Cos(p) - v.z * MathF.Sin(p), z = v.y * MathF.Sin(p) + v.z * MathF.Cos(p);
            return new Vector3(v.x * MathF.Cos(w) + z * MathF.Sin(w), y, z * MathF.Cos(w) - v.x * MathF.Sin(w));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color operator *(Color c, float d) => new Color(c.r * d, c.g * d, c.b * d, c.a * d);
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180f / MathF.PI;

        public static float Sqrt(float f) => MathF.Sqrt(f);
        public static float Log10(float f) => MathF.Log10(f);
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
        public static float Abs(float f) => MathF.Abs(f);

        // A critically damped spring toward the target, the short way round across 0/360.
        public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
        {
            // Unity's SmoothDampAngle also clamps by a maxSpeed argument and stops at the target
            // rather than overshooting; this stub has neither.
            float change = ((current - target) % 360 + 540) % 360 - 180;
            float omega = 2f / smoothTime, dt = Time.deltaTime, decay = MathF.Exp(-omega * dt);
            float temp = currentVelocity + omega * change;
            currentVelocity = (currentVelocity - omega * temp * dt) * decay;
            return target + (change + temp * dt) * decay;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new();

        public static Vector2 insideUnitCircle
        {
            get
            {
                float r = MathF.Sqrt((float)random.NextDouble()), angle = (float)(random.NextDouble() * 2 * Math.PI);
                return new Vector2(r * MathF.Cos(angle), r * MathF.Sin(angle));
            }
        }
    }
}
