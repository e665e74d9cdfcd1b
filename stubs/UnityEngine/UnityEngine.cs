// A stand-in for the Unity engine, which can't run here: only the members that the game's scripts
// call, and Engine, the frame loop that calls them. It is not Unity and is written from the scripts'
// needs alone.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public enum KeyCode
{
    Escape
}

public struct Quaternion
{
    public static Quaternion identity => default;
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

    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override bool Equals(object other) => other is Vector3 v && this == v;
    public override int GetHashCode() => HashCode.Combine(x, y, z);

    // Steps at most maxDistanceDelta toward target and lands on it exactly, never past it.
    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 d = target - current;
        float distance = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        return distance <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / distance);
    }
}

public static class Mathf
{
    public static float Pow(float f, float p) => MathF.Pow(f, p);
}

public static class Random
{
    static readonly System.Random s_random = new System.Random();

    public static int Range(int min, int max) => s_random.Next(min, max);
}

public static class Time
{
    /// <summary>
    /// Fixed at 0.02 seconds here, unlike Unity, where deltaTime is the measured time of the
    /// previous frame. Every per-frame step in the scripts therefore comes to speed × 0.02.
    /// </summary>
    public static float deltaTime => 0.02f;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static void Quit() => Engine.Quit = true;
}

public static class Input
{
    internal static HashSet<string> s_held = new HashSet<string>(), s_previous = new HashSet<string>();

    static int Held(string key) => s_held.Contains(key) ? 1 : 0;
    /// <summary>
    /// Jumps straight to -1, 0 or 1 from the held keys, unlike Unity's GetAxis, which smooths
    /// keyboard input toward those values over several frames. Any axis name other than
    /// "Horizontal" reads up and down.
    /// </summary>
    public static float GetAxis(string axis) => axis == "Horizontal" ? Held("right") - Held("left") : Held("up") - Held("down");
    public static bool GetKeyDown(string name) => s_held.Contains(name) && !s_previous.Contains(name);
    public static bool GetKeyUp(string name) => !s_held.Contains(name) && s_previous.Contains(name);
    public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
}

public class Object
{
    // Clones the object's whole GameObject into the scene at position; a Transform gets the clone's.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
        var clone = new GameObject(source.name) { tag = source.tag };
        clone.m_components.Clear();
        foreach (Component component in source.m_components)
        {
            var copy = (Component)component.MemberwiseClone();
            copy.gameObject = clone;
            clone.m_components.Add(copy);
        }
        clone.transform.position = position;
        return original is GameObject ? (T)(object)clone : (T)(object)clone.m_components[source.m_components.IndexOf((Component)(object)original)];
    }

    // The object leaves the scene at the end of the frame.
    public static void Destroy(GameObject obj) => Engine.s_destroyed.Add(obj);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 localScale = new Vector3(1, 1, 1);

    // Nothing rotates, so local and world steps are the same.
    public void Translate(Vector3 translation) => position = position + translation;
}

public class Animator : Component
{
    public string state;

    public void Play(string stateName) => state = stateName;
}

public class Collider2D : Component
{
    // Two colliders touch when their centres are closer than the sum of their radii.
    public float radius = 0.5f;
}

public sealed class GameObject : Object
{
    public string name;
    public string tag = "Untagged";
    internal readonly List<Component> m_components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.s_objects.Add(this);
    }

    public Transform transform => (Transform)m_components[0];

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        m_components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => m_components.OfType<T>().FirstOrDefault();

    public static GameObject Find(string name) => Engine.s_objects.FirstOrDefault(o => o.name == name);
}

// The host's frame loop: the start builds a scene with it and runs it one frame at a time.
public static class Engine
{
    internal static readonly List<GameObject> s_objects = new List<GameObject>();
    internal static readonly HashSet<GameObject> s_destroyed = new HashSet<GameObject>();
    static readonly HashSet<Component> s_started = new HashSet<Component>();
    static HashSet<(Collider2D, Collider2D)> s_touching = new HashSet<(Collider2D, Collider2D)>();

    // Set by Application.Quit: the run ends.
    public static bool Quit;

    public static IReadOnlyList<GameObject> Objects => s_objects;

    public static void Reset()
    {
        s_objects.Clear();
        s_destroyed.Clear();
        s_started.Clear();
        s_touching.Clear();
        Input.s_held.Clear();
        Input.s_previous.Clear();
        Quit = false;
    }

    // A prefab: a GameObject kept out of the scene, to be cloned by Instantiate.
    public static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        s_objects.Remove(prefab);
        return prefab;
    }

    // One frame with these keys held: Start, Update, trigger enters, then the deferred destroys.
    public static void Frame(IEnumerable<string> heldKeys)
    {
        Input.s_previous = Input.s_held;
        Input.s_held = new HashSet<string>(heldKeys);
        var scripts = s_objects.SelectMany(o => o.m_components.OfType<MonoBehaviour>()).ToList();
        foreach (MonoBehaviour script in scripts.Where(s => s_started.Add(s)))
        {
            Call(script, "Start");
        }
        foreach (MonoBehaviour script in scripts)
        {
            Call(script, "Update");
        }
        var colliders = s_objects.Where(o => !s_destroyed.Contains(o)).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
        var touching = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider2D a = colliders[i], b = colliders[j];
                float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
                if (MathF.Sqrt(dx * dx + dy * dy) < a.radius + b.radius && touching.Add((a, b)) && !s_touching.Contains((a, b)))
                {
                    Trigger(a, b);
                    Trigger(b, a);
                }
            }
        }
        s_touching = touching;
        s_objects.RemoveAll(s_destroyed.Contains);
        s_destroyed.Clear();
    }

    static void Trigger(Collider2D self, Collider2D other)
    {
        foreach (MonoBehaviour script in self.gameObject.m_components.OfType<MonoBehaviour>().ToList())
        {
            Call(script, "OnTriggerEnter2D", other);
        }
    }

    static void Call(Component script, string method, params object[] args)
    {
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
    }
}
