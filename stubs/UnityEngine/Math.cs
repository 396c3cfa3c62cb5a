// Stands in for Unity: vectors, rotations, colours and random numbers.
using static System.Math;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public float magnitude => (float)Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
    {
        Vector3 from = a.normalized, to = b.normalized;
        var (ka, kb) = Mathf.Weights(from.x * to.x + from.y * to.y + from.z * to.z, t);
        return (from * ka + to * kb).normalized * (a.magnitude + (b.magnitude - a.magnitude) * t);
    }

    public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
}

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
}

public struct Quaternion(float x, float y, float z, float w)
{
    public float x = x, y = y, z = z, w = w;

    public static Quaternion identity => new Quaternion(0, 0, 0, 1);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
        return new Vector3(turned.x, turned.y, turned.z);
    }

    public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        Vector3 a = axis.normalized * (float)Sin(angle * PI / 360);
        return new Quaternion(a.x, a.y, a.z, (float)Cos(angle * PI / 360));
    }

    public static Quaternion Euler(Vector3 euler) => AngleAxis(euler.y, Vector3.up) * AngleAxis(euler.x, Vector3.right) * AngleAxis(euler.z, Vector3.forward);

    public static Quaternion LookRotation(Vector3 forward)
    {
        Vector3 f = forward.normalized;
        return Euler(new Vector3((float)(-Asin(f.y) * 180 / PI), (float)(Atan2(f.x, f.z) * 180 / PI), 0));
    }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
        float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
        var (ka, kb) = Mathf.Weights(dot * sign, t);
        kb *= sign;
        return new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb);
    }
}

public static class Mathf
{
    public static float Floor(float f) => (float)System.Math.Floor(f);
    public static float Abs(float f) => System.Math.Abs(f);

    internal static (float, float) Weights(double cos, float t)
    {
        double angle = Acos(Clamp(cos, -1, 1)), sin = Sin(angle);
        return sin > 1e-5 ? ((float)(Sin((1 - t) * angle) / sin), (float)(Sin(t * angle) / sin)) : (1 - t, t);
    }
}

public struct Color
{
    public float r, g, b, a;
    public static Color blue => new Color { b = 1, a = 1 };
    public static Color green => new Color { g = 1, a = 1 };
}

public static class Random
{
    static System.Random source = new System.Random();

    public static void InitState(int seed) => source = new System.Random(seed);
    /// <summary>
    /// The result never reaches max, unlike Unity's float Range, which can return max.
    /// </summary>
    public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    public static int Range(int min, int max) => source.Next(min, max);
}
