// A stand-in for the Unity engine: its maths, random numbers, clock and mouse, as the scripts use them.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude < 1e-5f ? new Vector3(0, 0, 0) : this / magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) / distance * maxDistanceDelta;
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        Quaternion(N.Quaternion q) => (x, y, z, w) = (q.X, q.Y, q.Z, q.W);

        N.Quaternion Numerics => new N.Quaternion(x, y, z, w);

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        // Degrees, turning about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        public Vector3 eulerAngles => new Vector3(
            Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Degrees(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
            Degrees(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

        // CreateWorld's axes are x = upwards × z, y = z × x and z = -(its forward): here, forward.
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) => new Quaternion(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(default, ToNumerics(forward * -1), ToNumerics(upwards))));

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.Numerics * b.Numerics);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            N.Vector3 turned = N.Vector3.Transform(ToNumerics(v), q.Numerics);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }

        static N.Vector3 ToNumerics(Vector3 v) => new N.Vector3(v.x, v.y, v.z);

        const float Deg2Rad = MathF.PI / 180;

        static float Degrees(float radians) => Mathf.Repeat(radians / Deg2Rad, 360);
    }

    public static class Mathf
    {
        public static float Sin(float f) => MathF.Sin(f);

        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

        /// <summary>
        /// The result is not clamped to 0..length here, unlike Unity's Mathf.Repeat, which clamps
        /// it into that range.
        /// </summary>
        public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) => min + (max - min) * (random.Next(16777217) / 16777216f);

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is always one fiftieth of a second here. In Unity, deltaTime in Update is the
        /// measured time of the last frame.
        /// </summary>
        public static float deltaTime => Engine.FrameTime;
        // The clock since Engine.Reset, with no time scale.
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Input
    {
        // Set by the host, in screen pixels.
        public static Vector3 mousePosition { get; set; }
    }
}
