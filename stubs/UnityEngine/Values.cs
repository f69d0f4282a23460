// A plain stand-in of the Unity engine, not the engine: the value types and math that src/ calls.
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
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y)
            : this(x, y, 0f)
        {
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        /// <summary>
        /// One Time.deltaTime step of a critically damped spring that reaches the target in about
        /// smoothTime: the exact solution of x'' + 2wx' + w^2 x = 0 with w = 2 / smoothTime.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            // Unlike Unity, which raises smoothTime to at least 0.0001, approximates the
            // exponential with a cubic and stops any overshoot of the target, this stub takes
            // smoothTime as given and always uses MathF.Exp.
            float omega = 2f / smoothTime;
            Vector3 offset = current - target;
            Vector3 temp = (currentVelocity + offset * omega) * Time.deltaTime;
            float decay = MathF.Exp(-omega * Time.deltaTime);
            currentVelocity = (currentVelocity - temp * omega) * decay;
            return target + (offset + temp) * decay;
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            // Math.Clamp throws when min is greater than max, unlike Unity's Mathf.Clamp, which
            // makes no such check.
            return Math.Clamp(value, min, max);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }

        // Halves round to even, as Unity's do.
        public static float Round(float f)
        {
            return MathF.Round(f);
        }

        public static int RoundToInt(float f)
        {
            return (int)MathF.Round(f);
        }

        public static int FloorToInt(float f)
        {
            return (int)MathF.Floor(f);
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

        public static Color white => new Color(1f, 1f, 1f, 1f);
        public static Color yellow => new Color(1f, 0.92f, 0.016f, 1f);
        public static Color red => new Color(1f, 0f, 0f, 1f);
        public static Color green => new Color(0f, 1f, 0f, 1f);

        public override string ToString()
        {
            return FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
        }
    }
}
