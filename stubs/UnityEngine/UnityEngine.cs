// A plain stand-in for the Unity engine, not Unity itself: the members the scripts call and a frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 up => new Vector2(0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y);
        /// <summary>
        /// A zero vector gives NaN components here, whereas Unity returns the zero vector.
        /// </summary>
        public Vector2 normalized => this * (1 / magnitude);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        float length => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => length > 0 ? new Vector3(x / length, y / length, z / length) : this;
    }

    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// Marks the object destroyed at once, whereas Unity delays destruction until after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject) gameObject.components.ForEach(c => c.destroyed = true);
        }

        static bool Gone(Object obj) => (object)obj == null || obj.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : (object)a == b;
        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new();
        internal List<Component> components = new();
        public string name, tag = "";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((Engine.frame + (int)MathF.Round(time / Time.fixedDeltaTime), this, methodName));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public void Translate(Vector3 translation) =>
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 linearVelocity;
        public Vector2 position => transform.position;
        public void MovePosition(Vector2 position) => transform.position = position;
    }

    public class Animator : Component
    {
        Dictionary<string, int> integers = new();
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.GetValueOrDefault(name);
    }

    public class SpriteRenderer : Component { }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Collider2D : Component { public float radius = 0.5f; }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        /// <summary>
        /// An axis missing from axes reads as 0 here, whereas Unity throws ArgumentException for an
        /// axis that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is always 0.02 here, unlike Unity, where it is the measured time of the last
        /// frame.
        /// </summary>
        public static float deltaTime => fixedDeltaTime;
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Engine
    {
        internal static int frame;
        internal static List<(int frame, MonoBehaviour target, string method)> invokes = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();

        static List<T> Live<T>() =>
            GameObject.scene.Where(g => g != null && g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();

        static void Send(Component target, string message, params object[] args)
        {
            if (target != null)
                target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
        }

        /// <summary>
        /// Runs Update and then FixedUpdate exactly once per frame, whereas Unity runs FixedUpdate
        /// on its own fixed timestep, before Update, zero or more times per frame.
        /// </summary>
        public static void Frame()
        {
            var behaviours = Live<MonoBehaviour>();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            behaviours.ForEach(b => Send(b, "Update"));
            behaviours.ForEach(b => Send(b, "FixedUpdate"));
            frame++;
            foreach (var invoke in invokes.Where(i => i.frame <= frame).ToList())
                if (invokes.Remove(invoke)) Send(invoke.target, invoke.method);

            var colliders = Live<Collider2D>();
            foreach (var a in colliders)
                foreach (var b in colliders)
                {
                    if (a == null || b == null || a.gameObject == b.gameObject) continue;
                    Vector2 apart = a.transform.position - b.transform.position;
                    bool overlap = apart.magnitude < a.radius + b.radius;
                    if (overlap == touching.Contains((a, b))) continue;
                    if (!touching.Add((a, b))) touching.Remove((a, b));
                    foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Send(behaviour, overlap ? "OnTriggerEnter2D" : "OnTriggerExit2D", b);
                }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string activeScene { get; private set; }

        /// <summary>
        /// Switches scenes immediately, unlike Unity, which completes the load in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            GameObject.scene.ForEach(Object.Destroy);
            GameObject.scene.Clear();
            Engine.invokes.Clear();
            activeScene = sceneName;
        }
    }
}
