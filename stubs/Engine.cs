// The host's part of the stand-in engine: not Unity's API. Unity's player would hold the scenes
// and run the frames; here a host program (example/, the tests) registers scene builders, feeds
// input and calls Frame, which runs one frame in Unity's order over the scene's objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }

        // Waits end when this close to their time, so that sums of frame lengths are not a frame late.
        const double Epsilon = 1e-6;

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<GameObject, double> destroyAt = new Dictionary<GameObject, double>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
        static List<Touch> nextTouches = new List<Touch>();
        static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        static string pendingScene;
        static int frame;

        internal static double now;
        internal static List<Touch> touches = new List<Touch>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static string SceneName { get; private set; }

        /// <summary>The scene's objects in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void AddScene(string name, Action build) => builders[name] = build;

        /// <summary>An object kept out of the scene, for Instantiate: it gets no messages and is not found.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>A touch for the next frame.</summary>
        public static void Touch(TouchPhase phase, Vector2 position) => nextTouches.Add(new Touch { phase = phase, position = position });

        /// <summary>A key down in the next frame.</summary>
        public static void KeyDown(KeyCode key) => nextKeys.Add(key);

        internal static void Add(GameObject obj) => objects.Add(obj);

        internal static IEnumerable<GameObject> ActiveObjects() => objects.Where(o => o.activeInHierarchy);

        /// <summary>Loads at the end of the frame; the first scene, with none loaded yet, at once.</summary>
        internal static void LoadScene(string name)
        {
            if (!builders.ContainsKey(name))
            {
                Console.WriteLine($"Scene '{name}' couldn't be loaded: it is not in the build");
                return;
            }
            pendingScene = name;
            if (SceneName == null)
                ApplyLoad();
        }

        internal static void Destroy(GameObject obj, float seconds)
        {
            double at = now + seconds;
            destroyAt[obj] = destroyAt.TryGetValue(obj, out double earlier) ? Math.Min(earlier, at) : at;
        }

        /// <summary>Runs the routine to its first yield; it goes on in the frames after.</summary>
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Advance(routine))
                routines.Add(routine);
            return new Coroutine();
        }

        internal static void StopInactiveCoroutines() =>
            routines.RemoveAll(r => r.owner.gameObject == null || !objects.Contains(r.owner.gameObject) || !r.owner.gameObject.activeInHierarchy);

        /// <summary>One frame of that many seconds, scaled by Time.timeScale.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            touches = nextTouches;
            keys = nextKeys;
            nextTouches = new List<Touch>();
            nextKeys = new HashSet<KeyCode>();

            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                Send(behaviour, "FixedUpdate");
            Physics();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                Send(behaviour, "Update");
            foreach (Routine routine in routines.ToList())
                if (routines.Contains(routine) && routine.frame < frame && now >= routine.resumeAt - Epsilon && !Advance(routine))
                    routines.Remove(routine);

            foreach (GameObject obj in destroyAt.Where(d => d.Value <= now + Epsilon).Select(d => d.Key).ToList())
            {
                destroyAt.Remove(obj);
                objects.RemoveAll(o => IsUnder(o.transform, obj.transform));
            }
            StopInactiveCoroutines();
            touches = new List<Touch>();
            keys = new HashSet<KeyCode>();
            if (pendingScene != null)
                ApplyLoad();
        }

        static bool IsUnder(Transform child, Transform root) => child != null && (child == root || IsUnder(child.parent, root));

        static void ApplyLoad()
        {
            objects.Clear();
            routines.Clear();
            destroyAt.Clear();
            overlapping.Clear();
            SceneName = pendingScene;
            pendingScene = null;
            builders[SceneName]();
        }

        /// <summary>
        /// The scene's behaviours as the pass begins, each taken when its turn comes if it is enabled
        /// on an active object then: one activated earlier in the pass is called in it.
        /// </summary>
        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()
                .Where(b => b.enabled && b.gameObject.activeInHierarchy);

        static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
            routine.frame = frame;
            routine.resumeAt = routine.body.Current is WaitForSeconds wait ? now + wait.seconds : now;
            return true;
        }

        /// <summary>Calls the message if the behaviour's class declares it; an exception is printed, as Unity logs it.</summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
                messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        /// <summary>
        /// Pairs of enabled box colliders on active objects that begin to overlap this frame: a
        /// trigger pair gets OnTriggerEnter, any other OnCollisionEnter, on both objects.
        /// </summary>
        static void Physics()
        {
            List<BoxCollider> colliders = ActiveObjects().SelectMany(o => o.components).OfType<BoxCollider>().Where(c => c.enabled).ToList();
            var boxes = colliders.Select(WorldBox).ToList();
            var current = new HashSet<(Collider, Collider)>();
            var began = new List<(BoxCollider a, BoxCollider b, Vector3 point)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (aMin, aMax) = boxes[i];
                    var (bMin, bMax) = boxes[j];
                    if (colliders[i].gameObject == colliders[j].gameObject
                        || !(aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z))
                        continue;
                    current.Add((colliders[i], colliders[j]));
                    if (!overlapping.Contains((colliders[i], colliders[j])))
                        began.Add((colliders[i], colliders[j], (Max(aMin, bMin) + Min(aMax, bMax)) / 2));
                }
            overlapping = current;
            foreach (var (a, b, point) in began)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    SendToAll(a.gameObject, "OnTriggerEnter", b);
                    SendToAll(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    ContactPoint[] contacts = { new ContactPoint { point = point } };
                    SendToAll(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = contacts });
                    SendToAll(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = contacts });
                }
            }
        }

        /// <summary>Every behaviour of the object, disabled ones too, as Unity sends collision messages.</summary>
        static void SendToAll(GameObject obj, string message, object arg)
        {
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, message, arg);
        }

        static (Vector3, Vector3) WorldBox(BoxCollider box)
        {
            Transform t = box.transform;
            Vector3 center = t.position + t.rotation * box.center;
            Vector3 turned = t.rotation * box.size;
            Vector3 half = new Vector3(Math.Abs(turned.x), Math.Abs(turned.y), Math.Abs(turned.z)) / 2;
            return (center - half, center + half);
        }

        static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));

        static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
    }
}
