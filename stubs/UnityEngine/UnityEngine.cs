// A plain stand-in for the Unity engine: only what the scripts and example/ call, with a plain box physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Destroy removes at once here, while Unity defers destruction until after the current
        /// frame's update loop.
        /// </summary>
        public static void Destroy(Object thing)
        {
            (thing as Component)?.gameObject.components.Remove(thing as Component);
            Engine.objects.Remove(thing as GameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public List<Component> components = new();
        public Transform transform;
        public string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            transform.parent = parent;
            Engine.objects.Add(this);
        }

        public static GameObject Find(string path) => Engine.objects.Find(o => ("/" + o.path).EndsWith("/" + path));

        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T { gameObject = this, name = name };
            components.Add(part);
            Engine.Send(new[] { part }, "Awake");
            return part;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        public Transform Find(string path) => GameObject.Find(gameObject.path + "/" + path)?.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float step = maxDistanceDelta / MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            return step >= 1 ? target : new Vector3(current.x + d.x * step, current.y + d.y * step, current.z + d.z * step);
        }
    }

    public enum KeyCode
    {
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, BackQuote
    }

    public static class Input
    {
        public static HashSet<KeyCode> keys = new();
        public static HashSet<string> buttons = new();
        public static Dictionary<string, float> axes = new();
        public static bool mouse, mouseBefore;
        public static Vector3 mousePosition;
        public static bool anyKeyDown => keys.Count > 0;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
        /// <summary>
        /// The value is the raw one set for this frame, without the smoothing Unity's GetAxis
        /// applies.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        /// <summary>
        /// The button argument is ignored here, unlike Unity, which tells mouse buttons apart.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => mouse && !mouseBefore;
        public static bool GetMouseButton(int button) => mouse;
        public static bool GetMouseButtonUp(int button) => !mouse && mouseBefore;
    }

    public static class Time
    {
        public static float unscaledTime;
    }

    public static class Application
    {
        public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");
    }

    // The player loop: the host sets Input and runs Frame once a frame.
    public static class Engine
    {
        const float step = 0.02f;
        public static List<GameObject> objects = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();

        public static void Frame()
        {
            if (SceneManager.loading != null)
            {
                objects.Clear();
                SceneManager.active = SceneManager.loading;
                SceneManager.loading = null;
                SceneManager.builders.GetValueOrDefault(SceneManager.active)?.Invoke();
                // Start goes out only when a scene loads, so a behaviour added or enabled later
                // never gets it, unlike Unity, which calls Start before its first Update.
                Send(All<MonoBehaviour>().Where(b => b.enabled), "Start");
            }
            Physics();
            Send(All<MonoBehaviour>().Where(b => b.enabled), "Update");
            // Time advances a fixed 0.02 per Frame here, not with the real clock as Unity's
            // unscaledTime does.
            Time.unscaledTime += step;
            Input.keys.Clear();
            Input.buttons.Clear();
            Input.axes.Clear();
            Input.mouseBefore = Input.mouse;
            Input.mouse = false;
        }

        public static void Send(IEnumerable<Component> parts, string message, params object[] arguments)
        {
            foreach (Component part in parts.ToList())
            {
                BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                part.GetType().GetMethod(message, any)?.Invoke(part, arguments);
            }
        }

        static IEnumerable<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>();

        static void Physics()
        {
            foreach (Rigidbody2D body in All<Rigidbody2D>())
            {
                // Bodies here fall at a fixed 9.81 with no gravity scale or mass, and overlaps are
                // resolved only by lifting a body in Land, unlike Unity's solver.
                body.velocity.y -= 9.81f * step;
                body.transform.position += new Vector3(body.velocity.x * step, body.velocity.y * step);
            }
            List<Collider2D> boxes = All<Collider2D>().ToList();
            HashSet<(Collider2D, Collider2D)> now = new();
            foreach ((Collider2D a, Collider2D b) in boxes.SelectMany(a => boxes.Where(b => b != a && Overlap(a.transform.position - b.transform.position, a.size, b.size)).Select(b => (a, b))).ToList())
            {
                if (!a.isTrigger && !b.isTrigger)
                {
                    Land(a, b);
                    Send(a.gameObject.components, "OnCollisionStay2D", new Collision2D { gameObject = b.gameObject });
                }
                else if (now.Add((a, b)) && !touching.Contains((a, b)))
                {
                    Send(a.gameObject.components, "OnTriggerEnter2D", b);
                }
            }
            touching = now;
        }

        static bool Overlap(Vector3 d, Vector2 a, Vector2 b) => Math.Abs(d.x) < (a.x + b.x) / 2 && Math.Abs(d.y) < (a.y + b.y) / 2;

        static void Land(Collider2D a, Collider2D b)
        {
            Rigidbody2D body = a.GetComponent<Rigidbody2D>();
            if (body != null && b.transform.position.y < a.transform.position.y)
            {
                a.transform.position.y = b.transform.position.y + (a.size.y + b.size.y) / 2;
                body.velocity.y = Math.Max(body.velocity.y, 0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> builders = new();
        public static string loading, active;
        public static void LoadScene(string sceneName) => loading = sceneName;
    }
}
