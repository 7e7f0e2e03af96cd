// Stand-in for the Unity engine: only what the scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {

    internal bool destroyed;

    public virtual string name { get; set; }

    public static implicit operator bool(Object o)
    {
        return o != null && !o.destroyed;
    }

    /// <summary>
    /// Copies only the tag and the children, with no components and every position at zero, unlike
    /// Unity, which clones all components and the transform.
    /// </summary>
    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject { tag = original.tag };
        foreach (var child in original.transform.children)
            Instantiate(child.gameObject).transform.parent = copy.transform;
        return copy;
    }

    /// <summary>
    /// Takes effect at once, unlike Unity, which destroys the object after the current frame's
    /// updates.
    /// </summary>
    public static void Destroy(GameObject obj)
    {
        obj.destroyed = true;
        obj.transform.parent = null;
        GameObject.scene.Remove(obj);
        foreach (var c in obj.components)
            c.destroyed = true;
        foreach (var child in obj.transform.children.ToArray())
            Destroy(child.gameObject);
    }

    public static T FindObjectOfType<T>()
    {
        return GameObject.scene.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }
}

public class GameObject : Object {

    internal static List<GameObject> scene = new();
    internal List<Component> components = new();

    public string tag;
    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;

    public GameObject()
    {
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Reaches only non-public methods, unlike Unity, which also calls public ones.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var c in components.ToArray())
            c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : new[] { value });
    }
}

public class Component : Object {

    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    public T GetComponentInChildren<T>()
    {
        return transform.children.Select(c => c.GetComponentInChildren<T>()).Prepend(GetComponent<T>()).FirstOrDefault(c => c != null);
    }
}

public class Transform : Component {

    internal List<Transform> children = new();
    Transform up;
    Vector3 local;

    public Vector3 eulerAngles;
    public int childCount => children.Count;

    /// <summary>
    /// Ignores the parent's rotation and scale, unlike Unity's world position.
    /// </summary>
    public Vector3 position
    {
        get { return up != null ? up.position + local : local; }
        set { local = up != null ? value - up.position : value; }
    }

    public Transform parent
    {
        get { return up; }
        set
        {
            var world = position;
            up?.children.Remove(this);
            up = value;
            up?.children.Add(this);
            position = world;
        }
    }

    public Transform GetChild(int index)
    {
        return children[index];
    }

    public void Rotate(Vector3 eulers)
    {
        eulerAngles += eulers;
    }
}

public class MonoBehaviour : Component {

    static List<(float time, MonoBehaviour script, string method)> invokes = new();

    public static void print(object message)
    {
        Console.Error.WriteLine(message);
    }

    public void Invoke(string methodName, float time)
    {
        invokes.Add((Time.time + time, this, methodName));
    }

    internal static void RunInvokes()
    {
        foreach (var i in invokes.ToArray())
            if (i.time <= Time.time && invokes.Remove(i) && i.script)
                i.script.gameObject.SendMessage(i.method);
    }
}

public record struct Vector3(float x, float y, float z) {

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
}

public record struct Color(float r, float g, float b, float a) {

    public static Color grey = new(.5f, .5f, .5f, 1);

    public static Color operator +(Color x, Color y)
    {
        return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
    }
}

public static class Random {

    static System.Random source = new();

    public static int Range(int min, int max)
    {
        return source.Next(min, max);
    }

    public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax)
    {
        float h = Between(hueMin, hueMax) * 6, s = Between(saturationMin, saturationMax), v = Between(valueMin, valueMax);
        float Channel(float n)
        {
            var k = (n + h) % 6;
            return v - v * s * Math.Clamp(Math.Min(k, 4 - k), 0, 1);
        }
        return new Color(Channel(5), Channel(3), Channel(1), 1);
    }

    static float Between(float min, float max)
    {
        return min + source.NextSingle() * (max - min);
    }
}

public static class Time {

    public static float deltaTime, time;
}

public static class Input {

    public static string key;
    public static bool held, released;

    public static bool GetKeyDown(string name)
    {
        return name == key;
    }

    /// <summary>
    /// The button number is ignored, unlike Unity, so any button counts as held.
    /// </summary>
    public static bool GetMouseButton(int button)
    {
        return held;
    }

    public static bool GetMouseButtonUp(int button)
    {
        return released;
    }
}

public static class Debug {

    public static bool paused;

    public static void Break()
    {
        paused = true;
    }
}

/// <summary>
/// Values are kept in memory only, unlike Unity, which saves them between runs.
/// </summary>
public static class PlayerPrefs {

    static Dictionary<string, int> ints = new();

    public static int GetInt(string key)
    {
        return ints.GetValueOrDefault(key);
    }

    public static void SetInt(string key, int value)
    {
        ints[key] = value;
    }
}

public class Rigidbody : Component {

    public Vector3 velocity;
}

public class Animator : Component {

    /// <summary>
    /// Does nothing, unlike Unity, which switches the Animator to that state.
    /// </summary>
    public void Play(string stateName)
    {
    }
}

public class AudioSource : Component {

    public AudioClip clip, played;

    public void Play()
    {
        played = clip;
    }
}

public class AudioClip : Object {
}

public class Material {

    public Color color;
}

public class Collision {

    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}
