// Stand-in of the Unity engine's frame loop, time, input, physics and levels: only the members that
// the scripts call, plus Engine, the calls by which a host (the example or a test) plays the
// engine's part: put an object into the level, hold keys, set axes, step a frame, register a level.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The builder of each level, by number, for Application.LoadLevel.</summary>
        public static readonly Dictionary<int, Action> Levels = new Dictionary<int, Action>();
        internal static readonly List<GameObject> level = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> removals = new List<(Object, float)>();
        internal static int frameCount;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Puts the object with its children into the level and wakes their scripts.</summary>
        public static void Add(GameObject gameObject)
        {
            var added = new List<GameObject>();
            void Collect(GameObject g)
            {
                g.inLevel = true;
                level.Add(g);
                added.Add(g);
                foreach (var child in g.transform.children) Collect(child.gameObject);
            }
            Collect(gameObject);
            foreach (var g in added)
                foreach (var component in g.components.ToArray()) Wake(component);
        }

        internal static void Wake(Component component)
        {
            if (!(component is MonoBehaviour script) || script.destroyed) return;
            script.Call("Awake");
            script.Call("Main");
        }

        /// <summary>Holds these keys and buttons down and releases all others.</summary>
        public static void Hold(params string[] names) => Input.held = new HashSet<string>(names);
        public static void SetAxis(string name, float value) => Input.axes[name] = value;

        /// <summary>
        /// Runs frames of 1/60 s: Start and Update, then Invoke calls and coroutines, then LateUpdate,
        /// then physics, then the frame's removals. Scripts added during a frame first run on the next.
        /// </summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                frameCount++;
                Time.deltaTime = Time.timeScale / 60;
                Time.time += Time.deltaTime;
                var scripts = Components<MonoBehaviour>().ToList();
                foreach (var script in scripts)
                    if (!script.destroyed && script.enabled)
                    {
                        if (!script.started)
                        {
                            script.started = true;
                            script.Call("Start");
                        }
                        script.Call("Update");
                    }
                foreach (var script in scripts.Where(s => !s.destroyed))
                {
                    foreach (var routine in script.routines.ToArray())
                        if (!routine.done && frameCount > routine.frame && Time.time >= routine.wakeAt) script.Advance(routine);
                    script.routines.RemoveAll(r => r.done);
                }
                foreach (var script in scripts)
                    if (!script.destroyed && script.enabled && script.started) script.Call("LateUpdate");
                Simulate();
                var due = removals.FindAll(r => r.due <= Time.time);
                removals.RemoveAll(r => r.due <= Time.time);
                foreach (var removal in due) Remove(removal.obj);
                Input.was = new HashSet<string>(Input.held);
            }
        }

        /// <summary>Moves each Rigidbody by its velocity; colliders that begin to overlap each get OnTriggerEnter.</summary>
        static void Simulate()
        {
            foreach (var body in Components<Rigidbody>()) body.transform.position += body.velocity * Time.deltaTime;
            var colliders = Components<Collider>().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || (a.transform.position - b.transform.position).magnitude >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                    b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                }
            touching = now;
        }

        internal static IEnumerable<T> Components<T>() => level.SelectMany(g => g.components).OfType<T>();

        static void Remove(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var gameObject = (GameObject)obj;
            foreach (var child in gameObject.transform.children.ToArray()) Remove(child.gameObject);
            gameObject.transform.Link(null);
            level.Remove(gameObject);
            foreach (var c in gameObject.components) c.destroyed = true;
        }

        internal static void Clear()
        {
            foreach (var g in level.ToArray()) Remove(g);
            removals.Clear();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>Keys and buttons share one set of names, held down by the host.</summary>
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), was = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(string name) => held.Contains(name) && !was.Contains(name);
        public static bool GetKeyUp(string name) => was.Contains(name) && !held.Contains(name);
        public static bool GetButtonDown(string name) => GetKeyDown(name);
        public static bool GetButtonUp(string name) => GetKeyUp(name);
        public static bool GetButton(string name) => held.Contains(name);
        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Collider collider;
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>Hits the nearest collider along the ray within distance, skipping one that holds the start.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            Vector3 ray = direction * (1 / direction.magnitude);
            foreach (var collider in Engine.Components<Collider>())
            {
                Vector3 centre = collider.transform.position, offset = origin - centre;
                float along = Vector3.Dot(offset, ray), outside = offset.sqrMagnitude - collider.radius * collider.radius;
                float t = -along - (float)Math.Sqrt(along * along - outside);
                if (outside <= 0 || !(t >= 0 && t <= distance)) continue;
                distance = t;
                Vector3 point = origin + ray * t;
                hitInfo = new RaycastHit { point = point, normal = (point - centre) * (1 / collider.radius), collider = collider, transform = collider.transform };
            }
            return hitInfo.collider != null;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }

        /// <summary>Removes every object from the level and runs the builder of level index.</summary>
        public static void LoadLevel(int index)
        {
            Engine.Clear();
            loadedLevel = index;
            Engine.Levels[index]();
        }
    }

    public static class Debug
    {
        /// <summary>Draws nothing: there is no renderer here.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
