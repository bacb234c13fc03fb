// Stand-in for the Unity engine, not Unity itself: objects, components, the frame loop, time,
// input and scene loading, as far as the scripts in src/ and the example call them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(GameObject obj, float t = 0f) => obj.destroyAt = Math.Min(obj.destroyAt, Engine.time + t);

        /// <summary>A clone of the prefab, its components with their field values, enters the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)", false) { tag = original.tag };
            clone.transform.localPosition = position;
            clone.transform.localRotation = rotation;
            foreach (var c in original.components.Skip(1))
            {
                var copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            Engine.Enter(clone);
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new();
        internal double destroyAt = double.MaxValue;
        internal bool inScene, destroyed;

        /// <summary>A new object enters the running scene.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool enter)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (enter) Engine.Enter(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (inScene && !Engine.loading) Engine.Send(c, "Awake");
            return c;
        }

        public static GameObject FindGameObjectWithTag(string t) => Engine.objects.FirstOrDefault(o => o.tag == t);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Repeating { script = this, method = methodName, due = Engine.time + time, rate = repeatRate });
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 position => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        /// <summary>Turns about the object's own axes.</summary>
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    /// <summary>
    /// The host's side of the engine: the running scene and its frames. A frame is Unity's fixed
    /// step: Start where due, FixedUpdate, the physics step, Update, then the invokes and the
    /// destroys that fall due.
    /// </summary>
    public static class Engine
    {
        public const float step = 0.02f;
        static long frames;
        public static double time => frames * 0.02;
        public static readonly List<GameObject> objects = new();
        internal static readonly List<Repeating> invokes = new();
        internal static bool loading;
        const double margin = 1e-6;

        internal class Repeating
        {
            public MonoBehaviour script;
            public string method;
            public double due;
            public float rate;
        }

        /// <summary>An object kept out of the running scene, as a prefab is.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        internal static void Enter(GameObject o)
        {
            o.inScene = true;
            objects.Add(o);
            if (!loading) foreach (var c in o.components.ToList()) Send(c, "Awake");
        }

        /// <summary>Calls a message on a script by its name, public or private, as Unity does.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            if (c is MonoBehaviour && !c.gameObject.destroyed)
                c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
        }

        /// <summary>
        /// What the physics engine reports when a collider enters an object's trigger: it comes in
        /// a physics step, so the scripts that are due have had their Start. A trigger whose colliders
        /// are all disabled reports nothing.
        /// </summary>
        public static void Touch(GameObject trigger, Collider other)
        {
            StartDue();
            if (!trigger.components.OfType<Collider>().Any(c => c.enabled)) return;
            foreach (var c in trigger.components.ToList()) Send(c, "OnTriggerEnter", other);
        }

        public static void Frame()
        {
            StartDue();
            foreach (var s in Enabled()) Send(s, "FixedUpdate");
            foreach (var rb in objects.SelectMany(o => o.components.OfType<Rigidbody>()))
            {
                var t = rb.transform;
                t.localPosition = (rb.nextPosition ?? t.localPosition) + rb.velocity * step;
                t.localRotation = rb.nextRotation ?? t.localRotation;
                rb.nextPosition = null;
                rb.nextRotation = null;
            }
            foreach (var s in Enabled()) Send(s, "Update");
            frames++;
            foreach (var i in invokes.ToList())
                for (; i.due <= time + margin && !i.script.gameObject.destroyed; i.due += i.rate) Send(i.script, i.method);
            foreach (var o in objects.Where(o => o.destroyAt <= time + margin).ToList()) Remove(o);
        }

        static void StartDue()
        {
            foreach (var s in Enabled()) if (!s.started) { s.started = true; Send(s, "Start"); }
        }

        static IEnumerable<MonoBehaviour> Enabled() =>
            objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList().Where(s => s.enabled && !s.gameObject.destroyed);

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            invokes.RemoveAll(i => i.script.gameObject == o);
        }

        internal static void Load(Action build)
        {
            foreach (var o in objects.ToList()) Remove(o);
            loading = true;
            build?.Invoke();
            loading = false;
            foreach (var c in objects.SelectMany(o => o.components).ToList()) Send(c, "Awake");
        }
    }

    public static class Time
    {
        public static float deltaTime => Engine.step;
    }

    public static class Input
    {
        static HashSet<string> held = new(), before = new();

        /// <summary>For the host: the keys held in the next frame.</summary>
        public static void Hold(params string[] keys) => (before, held) = (held, new HashSet<string>(keys));

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);

        public static float GetAxisRaw(string axisName) =>
            axisName == "Vertical" ? Axis("w", "up") - Axis("s", "down") : Axis("d", "right") - Axis("a", "left");

        static float Axis(string key, string arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> scenes = new();
        public static int loadedIndex = -1;

        /// <summary>For the host: what a build index holds, as the build settings list it.</summary>
        public static void Register(int buildIndex, Action build) => scenes[buildIndex] = build;

        public static void LoadScene(int sceneBuildIndex)
        {
            loadedIndex = sceneBuildIndex;
            Engine.Load(scenes.GetValueOrDefault(sceneBuildIndex));
        }
    }
}
