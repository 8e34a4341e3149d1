// Stand-in for the Unity engine, which can't be had here and is not rebuilt: vectors, rotations and
// random numbers, with only the members that src/, the start and the tests call.
using System;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector2(float x, float y) {
    public float x = x, y = y;

    public Vector2 normalized {
        get {
            float length = MathF.Sqrt(x * x + y * y);
            return length > 0 ? new Vector2(x / length, y / length) : default;
        }
    }

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3(float x, float y, float z) {
    public float x = x, y = y, z = z;

    public static Vector3 zero => default;

    public Vector3 normalized {
        get {
            float length = MathF.Sqrt(x * x + y * y + z * z);
            return length > 0 ? this / length : default;
        }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
}

public struct Quaternion {
    N.Quaternion q;

    Quaternion(N.Quaternion q) {
        this.q = q;
    }

    public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

    /// <summary>
    /// Degrees, turned about z, then x, then y.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z) {
        float rad = MathF.PI / 180f;
        return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
    }

    /// <summary>
    /// Its z axis along forward, its y axis as near (0, 1, 0) as it goes.
    /// </summary>
    public static Quaternion LookRotation(Vector3 forward) {
        var world = N.Matrix4x4.CreateWorld(N.Vector3.Zero, new N.Vector3(-forward.x, -forward.y, -forward.z), N.Vector3.UnitY);
        return new Quaternion(N.Quaternion.CreateFromRotationMatrix(world));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
}

public static class Random {
    static System.Random random = new System.Random();

    public static int Range(int min, int max) {
        return random.Next(min, max);
    }

    public static Vector2 insideUnitCircle {
        get {
            double angle = random.NextDouble() * 2 * Math.PI, radius = Math.Sqrt(random.NextDouble());
            return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
        }
    }
}
