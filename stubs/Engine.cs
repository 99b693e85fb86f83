// A plain stand-in for the Unity engine's player loop, not the engine: the host steps it a frame at
// a time with the keys held, and it runs the scripts, their timers, simple 2D box contacts and
// scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine {
    // The running scene's objects; prefabs are kept out of it.
    public static readonly List<GameObject> objects = new();
    public static bool quit;
    internal static string scene, next;
    internal static float clock;
    internal static HashSet<KeyCode> held = new(), before = new();
    internal static readonly List<GameObject> destroyed = new();
    internal static readonly List<(MonoBehaviour behaviour, string method, float due)> timers = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    // Replaces the running objects with those that the named scene builds.
    public static void Open(string sceneName) {
        objects.Clear();
        timers.Clear();
        touching.Clear();
        next = null;
        scene = sceneName;
        Array.Find(SceneManager.buildList, s => s.name == sceneName).build();
    }

    // One frame: Start, bodies and contacts, the click, Update, timers, then destroys and a load.
    public static void Step(IEnumerable<KeyCode> keys, string click = null) {
        before = held;
        held = new(keys);
        foreach (var s in Scripts(o => true).Where(s => !s.started)) {
            s.started = true;
            Send(s, "Start");
        }
        if (Time.deltaTime > 0) Physics();
        foreach (var s in Scripts(o => o.name == click)) Send(s, "OnMouseDown");
        foreach (var s in Scripts(o => true).Where(s => s.started)) Send(s, "Update");
        clock += Time.deltaTime;
        foreach (var t in timers.Where(t => t.due <= clock).ToList()) {
            timers.Remove(t);
            if (objects.Contains(t.behaviour.gameObject)) Send(t.behaviour, t.method);
        }
        objects.RemoveAll(destroyed.Contains);
        destroyed.Clear();
        if (next != null) Open(next);
    }

    static List<MonoBehaviour> Scripts(Func<GameObject, bool> which) =>
        objects.Where(o => o.activeSelf && which(o)).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    // Calls a script's method by name, private ones too; as in Unity, an exception is logged and the frame goes on.
    static void Send(MonoBehaviour script, string method, params object[] args) {
        try {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
        } catch (TargetInvocationException e) {
            Console.Error.WriteLine(e.InnerException);
        }
    }

    static void Tell(Component to, string method, object arg) {
        foreach (var s in to.gameObject.components.OfType<MonoBehaviour>()) Send(s, method, arg);
    }

    // Bodies fall and move; overlapping boxes of which one has a body are told of the contact.
    static void Physics() {
        var active = objects.Where(o => o.activeSelf).ToList();
        foreach (var body in active.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null)) {
            body.velocity.y -= 9.81f * Time.deltaTime;
            body.transform.position += body.velocity * Time.deltaTime;
        }
        var colliders = active.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
        var now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++) {
                var (a, b) = (colliders[i], colliders[j]);
                if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null || !Overlap(a, b)) continue;
                now.Add((a, b));
                bool first = !touching.Contains((a, b));
                if (a.isTrigger || b.isTrigger) {
                    var method = first ? "OnTriggerEnter2D" : "OnTriggerStay2D";
                    Tell(a, method, b);
                    Tell(b, method, a);
                } else if (first) {
                    Tell(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    Tell(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            }
        touching = now;
    }

    static bool Overlap(Collider2D a, Collider2D b) {
        Vector3 p = a.transform.position, q = b.transform.position;
        return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
    }
}
