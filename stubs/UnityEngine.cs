// A stand-in for the Unity engine, not Unity: it draws nothing and has no physics beyond box triggers.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z)
    {
        this.x = x; this.y = y; this.z = z;
    }
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}

public struct Quaternion { }

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
}

public static class Time
{
    public static float deltaTime;
}

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<string> keysDown = new();
    public static float GetAxis(string name) => axes.GetValueOrDefault(name);
    public static bool GetKeyDown(string name) => keysDown.Contains(name);
}

public static class Random
{
    static System.Random random = new();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Mathf
{
    public const float PI = MathF.PI;
    public static float Pow(float f, float p) => MathF.Pow(f, p);
}

public class Transform
{
    public Vector3 position;
    public Vector3 localScale = new(1, 1, 1);
    public Vector3 eulerAngles;
    public Quaternion rotation;
    public Vector3 TransformDirection(Vector3 v)
    {
        // Only the yaw is used here, while Unity's TransformDirection applies the full rotation.
        float a = eulerAngles.y * MathF.PI / 180f, cos = MathF.Cos(a), sin = MathF.Sin(a);
        return new Vector3(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
    }
    public void Translate(Vector3 v) => position += TransformDirection(v);
}

public class Object
{
    /// <summary>
    /// The object is removed at once, while Unity destroys it after the current Update loop. Send
    /// then skips its remaining scripts in this frame.
    /// </summary>
    public static void Destroy(GameObject gameObject) => SceneManager.objects.Remove(gameObject);
    /// <summary>
    /// Unity appends "(Clone)" to the name, but here the clone keeps the original's name, which the
    /// Root and Fire counts match on. The clone's scale also starts at one instead of the
    /// original's.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var clone = new GameObject(original.name) { tag = original.tag };
        clone.transform.position = position;
        clone.components = original.components.Select(c => c.CloneTo(clone)).ToList();
        return clone;
    }
}

public class GameObject : Object
{
    public string name;
    public string tag;
    public Transform transform = new();
    internal List<Component> components = new();
    internal bool started;
    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        if (!prefab)
            SceneManager.objects.Add(this);
    }
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    internal Component CloneTo(GameObject owner)
    {
        var clone = (Component)MemberwiseClone();
        clone.gameObject = owner;
        return clone;
    }
}

public class Collider : Component
{
    public Vector3 size;
}

public class Animator : Component
{
    public Dictionary<string, bool> values = new();
    public void SetBool(string name, bool value) => values[name] = value;
}

public class MonoBehaviour : Component { }
