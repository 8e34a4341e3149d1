// Stand-in for the Unity engine, which can't be had here: only what src/, example/ and tests/ call.
using System;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector2(float x, float y) {
    public float x = x, y = y;

    public Vector2 normalized => ((Vector3)this).normalized;

    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public struct Vector3(float x, float y, float z) {
    public float x = x, y = y, z = z;

    public static Vector3 zero => default;
    public Vector3 normalized {
        get {
            float length = MathF.Sqrt(x * x + y * y + z * z);
            // Only an exact zero length gives zero in this stub, whereas Unity also returns zero
            // for lengths up to 1e-5.
            return length > 0 ? this / length : zero;
        }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
}

public struct Quaternion {
    N.Quaternion q;

    public static Quaternion identity => new() { q = N.Quaternion.Identity };

    public static Quaternion Euler(float x, float y, float z) =>
        new() { q = N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180) };

    public static Quaternion LookRotation(Vector3 forward) =>
        new() { q = N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(default, new N.Vector3(-forward.x, -forward.y, -forward.z), N.Vector3.UnitY)) };

    public static Quaternion operator *(Quaternion a, Quaternion b) => new() { q = a.q * b.q };
}

public static class Random {
    static System.Random random = new();

    public static int Range(int min, int max) => random.Next(min, max);

    public static Vector2 insideUnitCircle {
        get {
            double angle = random.NextDouble() * 2 * Math.PI, radius = Math.Sqrt(random.NextDouble());
            return new((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
        }
    }
}
