// Stand-in for the Unity engine: the frame loop, 2D physics, coroutines, input, time and scenes.
// The host (the example, the tests) registers the scene builders and runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<System.Action> Scenes = new List<System.Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static int scene, load = -1;
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();

        class Routine { public MonoBehaviour owner; public IEnumerator steps; public float until; public int frame; }

        // holder tasterne nede i frames billeder; de går ned i det første
        public static void Run(int frames, params string[] keys)
        {
            Input.held = new HashSet<string>(keys);
            Input.down = new HashSet<string>(keys);
            for (int i = 0; i < frames; i++)
            {
                Frame();
                Input.down.Clear();
            }
        }

        // tømmer scenen og bygger en ny
        public static void Load(System.Action build)
        {
            foreach (var g in objects.ToArray()) g.Kill();
            touching.Clear();
            routines.Clear();
            build();
        }

        static void Frame()
        {
            LoadPending();
            Time.frameCount++;
            var live = objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            // Awake runs at the start of the next frame after the object was made; Unity calls it
            // at once on AddComponent or Instantiate of an active object.
            foreach (var b in live.Where(b => !b.awake)) { b.awake = true; Send(b, "Awake"); }
            foreach (var b in live.Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
            // FixedUpdate runs exactly once per frame, before Update; Unity may run it zero or
            // several times per frame.
            live.ForEach(b => Send(b, "FixedUpdate"));
            Physics();
            live.ForEach(b => Send(b, "Update"));
            foreach (var r in routines.ToArray())
                if (!r.owner) routines.Remove(r);
                else if (r.frame < Time.frameCount && Time.fixedTime >= r.until) Resume(r);
            live.ForEach(b => Send(b, "LateUpdate"));
            // Destroying a component does nothing here, because only GameObjects are killed; Unity
            // removes that component.
            foreach (var o in doomed) (o as GameObject)?.Kill();
            doomed.Clear();
            LoadPending();
        }

        static void LoadPending()
        {
            if (load < 0) return;
            scene = load;
            load = -1;
            Load(Scenes[scene]);
        }

        // beskeder findes ved navn, uanset adgang
        static void Send(Component c, string message, params object[] args)
        {
            var key = (c.GetType(), message);
            if (!messages.TryGetValue(key, out var m))
                messages[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            r.frame = Time.frameCount;
            if (!r.steps.MoveNext()) routines.Remove(r);
            else r.until = Time.fixedTime + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
        }

        static void Physics()
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>()) body.Step();
            var all = Object.FindObjectsOfType<Collider2D>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    var (a, b) = (all[i], all[j]);
                    if (!(a.isTrigger || b.isTrigger) || !(a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>())) continue;
                    bool overlap = a.Overlaps(b);
                    if (overlap == touching.Contains((a, b))) continue;
                    if (overlap) touching.Add((a, b)); else touching.Remove((a, b));
                    // Only enter and exit are sent; Unity also sends OnTriggerStay2D while a pair
                    // keeps overlapping.
                    var message = overlap ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                    foreach (var s in a.gameObject.components.OfType<MonoBehaviour>()) Send(s, message, b);
                    foreach (var s in b.gameObject.components.OfType<MonoBehaviour>()) Send(s, message, a);
                }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // ét billede er 0,02 s
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
        public static float fixedTime => frameCount * 0.02f;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { A, D, S, W, LeftShift }

    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString().ToLowerInvariant());
        public static bool GetKeyDown(string name) => down.Contains(name);
        /// <summary>
        /// Any axis name other than Horizontal reads as the vertical axis; Unity throws for an axis
        /// that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axis) =>
            axis == "Horizontal" ? Axis("d", "right") - Axis("a", "left") : Axis("w", "up") - Axis("s", "down");
        static float Axis(string key, string arrow) => held.Contains(key) || held.Contains(arrow) ? 1 : 0;
    }

    public static class Screen
    {
        public static int width = 1600, height = 900;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene };
        public static void LoadScene(int index) => Engine.load = index;
    }
}
