// A plain stand-in for the Unity engine, not the engine: only the members that the game's scripts
// and the example call, so that the scripts build and run outside Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 zero => new(0, 0);
    public static Vector2 left => new(-1, 0);
    public static Vector2 right => new(1, 0);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion {
    public static Quaternion identity => new();
}

public static class Mathf {
    public const float PI = (float)Math.PI;
    public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    public static float Cos(float f) => (float)Math.Cos(f);
}

public static class Random {
    static readonly System.Random random = new();
    /// <summary>
    /// The result excludes max, because NextDouble is below 1. Unity's float Range includes max.
    /// </summary>
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time {
    public static float timeScale = 1;
    // A frame is a fixed step of 1/50 s.
    public static float deltaTime => 0.02f * timeScale;
}

public static class Screen {
    public static int width => 800;
    public static int height => 600;
}

public static class Application {
    public static void Quit() => Engine.quit = true;
}

public enum KeyCode { None, A, D, Escape, LeftArrow, RightArrow }

public static class Input {
    public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Engine.before.Contains(key);
}

public class Object {
    public virtual string name { get; set; }

    // The object and its children leave the scene at the end of the frame.
    public static void Destroy(GameObject obj) => Engine.destroyed.AddRange(obj.Tree());

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
        // The copy keeps the original's name. Unity adds "(Clone)" to it.
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.SetActive(original.activeSelf);
        copy.transform.position = position;
        foreach (var c in original.components.Skip(1)) copy.components.Add(c.CopyTo(copy));
        foreach (var child in original.transform.children)
            Instantiate(child.gameObject, position + child.position - original.transform.position, rotation).transform.parent = copy.transform;
        return copy;
    }
}

public class GameObject : Object {
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    internal readonly List<Component> components = new();

    // A new object joins the running scene.
    public GameObject(string name) {
        this.name = name;
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public Transform transform => (Transform)components[0];
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public static GameObject[] FindGameObjectsWithTag(string tag) =>
        Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();

    internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();
    public T[] GetComponentsInChildren<T>() where T : Component =>
        gameObject.Tree().SelectMany(o => o.components.OfType<T>()).ToArray();

    internal Component CopyTo(GameObject owner) {
        var c = (Component)MemberwiseClone();
        c.gameObject = owner;
        return c;
    }
}

public class MonoBehaviour : Component {
    internal bool started;

    public void Invoke(string methodName, float time) => Engine.timers.Add((this, methodName, Engine.clock + time));
}

public class Transform : Component {
    public Vector3 position;
    internal readonly List<Transform> children = new();
    Transform parentTransform;

    // There is no rotation, so up is the world's up.
    public Vector3 up => Vector3.up;
    public void Translate(Vector3 translation) => position += translation;

    public Transform parent {
        get => parentTransform;
        // Giving null throws here, and the old parent keeps this transform in its children. Unity
        // detaches on null and moves the transform out of the old parent's list.
        set { parentTransform = value; value.children.Add(this); }
    }
}

// Orthographic, 5 world units from the centre of the view to its top.
public class Camera : Component {
    const float size = 5;
    public float nearClipPlane = 0.3f;

    /// <summary>
    /// This returns the first object that has a Camera. Unity looks for an enabled camera tagged
    /// MainCamera.
    /// </summary>
    public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    static float width => 2 * size * Screen.width / Screen.height;

    public Vector3 WorldToViewportPoint(Vector3 p) {
        var c = transform.position;
        return new((p.x - c.x) / width + 0.5f, (p.y - c.y) / (2 * size) + 0.5f, p.z - c.z);
    }

    public Vector3 ViewportToWorldPoint(Vector3 v) {
        var c = transform.position;
        return new(c.x + (v.x - 0.5f) * width, c.y + (v.y - 0.5f) * 2 * size, c.z + v.z);
    }

    public Vector3 WorldToScreenPoint(Vector3 p) {
        var v = WorldToViewportPoint(p);
        return new(v.x * Screen.width, v.y * Screen.height, v.z);
    }
}

public class Rigidbody2D : Component {
    public Vector2 velocity;
}

// A box centred on the object's position.
public class Collider2D : Component {
    public bool isTrigger;
    public Vector2 size = new(1, 1);
}

public class Collision2D {
    public GameObject gameObject;
}

// The stand-in's speaker writes the sound's name on standard output.
public class AudioSource : Component {
    public bool mute;
    public void Play() {
        if (!mute) Console.WriteLine("sound: " + name);
    }
}
