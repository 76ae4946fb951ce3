// Stand-in for the Unity engine: only the members that the scripts and the start call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public static readonly Vector3 zero = new Vector3();
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public Vector3 normalized
    {
        get
        {
            float length = Distance(this, zero);
            return length > 0 ? this / length : zero;
        }
    }

    public void Normalize()
    {
        this = normalized;
    }

    public static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return MathF.Sqrt(Dot(d, d));
    }

    public static float Dot(Vector3 a, Vector3 b)
    {
        return a.x * b.x + a.y * b.y + a.z * b.z;
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return a + -1 * b;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator *(float d, Vector3 a)
    {
        return new Vector3(d * a.x, d * a.y, d * a.z);
    }

    public static Vector3 operator *(Vector3 a, float d)
    {
        return d * a;
    }

    public static Vector3 operator /(Vector3 a, float d)
    {
        return new Vector3(a.x / d, a.y / d, a.z / d);
    }

    public override string ToString()
    {
        return $"({x:F2}, {y:F2}, {z:F2})";
    }
}

public class Transform
{
    public Vector3 position;

    public void Translate(Vector3 translation)
    {
        position = position + translation;
    }
}

public class MonoBehaviour
{
    public Transform transform;
}

public class GameObject
{
    public Transform transform = new Transform();
    private List<MonoBehaviour> components = new List<MonoBehaviour>();

    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        T component = new T();
        component.transform = transform;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : MonoBehaviour
    {
        return (T)components.Find(c => c is T);
    }

    /// <summary>
    /// Unlike Unity, whose SendMessage reports an error when no component has the method, this stub
    /// silently skips such components.
    /// </summary>
    public void SendMessage(string methodName)
    {
        foreach (MonoBehaviour component in components)
        {
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }
}

public static class Time
{
    public static float deltaTime;
}

public static class Input
{
    public static Dictionary<string, float> axes = new Dictionary<string, float>();

    /// <summary>
    /// An axis missing from axes gives 0 here, whereas Unity's GetAxis throws an ArgumentException
    /// for an axis that is not set up.
    /// </summary>
    public static float GetAxis(string axisName)
    {
        return axes.GetValueOrDefault(axisName);
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}
