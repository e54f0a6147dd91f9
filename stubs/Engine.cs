// Stand-in for the Unity engine's object model and player loop (the engine itself is not rebuilt):
// objects, components, transforms, scenes and coroutines, stepped by the host a frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        public virtual string name { get => ownName; set => ownName = value; }

        /// <summary>
        /// The rotation argument is ignored here; Unity gives the copy that rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Copy(original, position);
        public static void Destroy(Object obj, float delay = 0) => Engine.Destroy(obj, delay);
        public static T FindObjectOfType<T>() => Engine.Live<T>().FirstOrDefault();
        internal Object Clone() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; internal set; }
        internal List<Component> components = new List<Component>();
        internal bool asset, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Refresh(this);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Refresh(this);
        }

        public static GameObject FindGameObjectWithTag(string t) =>
            Engine.objects.FirstOrDefault(o => o.tag == t && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// Searches the whole tree, inactive children and disabled components included; Unity's
        /// GetComponentInChildren skips objects that are not active unless told to include them.
        /// </summary>
        public T GetComponentInChildren<T>() => transform.Tree().Select(t => t.GetComponent<T>()).FirstOrDefault(c => c != null);
        public bool CompareTag(string t) => gameObject.CompareTag(t);
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled { get => on; set { on = value; Engine.Refresh(gameObject); } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, live, started;
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    }

    public class Transform : Component
    {
        Vector3 pos;
        float angle;
        Transform up_;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        // World position; moving a transform moves its children with it.
        public Vector3 position
        {
            get => pos;
            set { var d = value - pos; foreach (var t in Tree()) t.pos = t.pos + d; }
        }

        public Transform parent
        {
            get => up_;
            set { Attach(value); Engine.Refresh(gameObject); }
        }

        internal void Attach(Transform value)
        {
            up_?.children.Remove(this);
            up_ = value;
            value?.children.Add(this);
        }

        public Vector3 up => new Vector3(-(float)Math.Sin(angle * Math.PI / 180), (float)Math.Cos(angle * Math.PI / 180));
        /// <summary>
        /// Only the z angle is kept; Unity's Rotate turns about all three axes.
        /// </summary>
        public void Rotate(float x, float y, float z) => angle += z;
        internal float eulerZ => angle;
        internal IEnumerable<Transform> Tree() => children.ToList().SelectMany(c => c.Tree()).Prepend(this);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }

    public static class Time
    {
        public static float deltaTime => Engine.frameTime;
    }

    /// <summary>The host's side of the engine: scenes, frames, files and what the player is shown.</summary>
    public static class Engine
    {
        public const float frameTime = 0.02f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static int frame;
        internal static StreamWriter log;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, int at)> doomed = new List<(Object, int)>();
        static bool building;

        class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public int at;
        }

        /// <summary>What the player sees happen outside the texts: addresses, share sheets, ads, boards.</summary>
        public static event Action<string> Said;
        internal static void Tell(string s) => Said?.Invoke(s);

        public static void Register(string scene, Action build) => scenes[scene] = build;

        /// <summary>Keeps PlayerPrefs in one file and writes Debug.Log to another.</summary>
        public static void Files(string prefs, string playerLog)
        {
            PlayerPrefs.Open(prefs);
            log = new StreamWriter(playerLog) { AutoFlush = true };
        }

        /// <summary>Replaces the current scene with a registered one and wakes its objects.</summary>
        public static void Load(string scene)
        {
            Unload();
            building = true;
            try { scenes[scene](); }
            finally { building = false; }
            foreach (var o in objects.ToList()) Refresh(o);
            Tell("scene " + scene);
        }

        /// <summary>Marks a built object as a prefab: kept only to be copied, it gets no messages.</summary>
        public static GameObject Prefab(GameObject o)
        {
            foreach (var t in o.transform.Tree()) { t.gameObject.asset = true; objects.Remove(t.gameObject); }
            return o;
        }

        public static GameObject Find(string name) => objects.LastOrDefault(o => o.name == name && o.activeInHierarchy);

        public static List<T> Live<T>() => objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components).OfType<T>().Where(c => !(c is Behaviour b) || b.enabled).ToList();

        public static void Play(float seconds)
        {
            for (int n = (int)Math.Round(seconds / frameTime); n > 0; n--) Frame();
        }

        public static void Frame()
        {
            frame++;
            foreach (var b in Live<MonoBehaviour>())
                if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once per frame here, with a fixed 0.02-second frame, while
            // Unity runs it zero or more times a frame to keep its fixed timestep.
            Each("FixedUpdate");
            Physics2D.Step();
            Each("Update");
            Resume(false);
            Each("LateUpdate");
            Resume(true);
            foreach (var d in doomed.Where(d => d.at <= frame).ToList())
            {
                doomed.Remove(d);
                // Only GameObjects are destroyed; a component passed to Destroy is dropped from
                // the list and stays, whereas Unity removes that component.
                if (d.obj is GameObject g) Kill(g);
            }
            foreach (var op in loads.ToList())
            {
                op.progress = Math.Min(0.9f, op.progress + 0.25f);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    Load(op.scene);
                    op.progress = 1;
                    break;
                }
            }
        }

        /// <summary>Starts from a clean engine: no scene, no saved values, the machine's network.</summary>
        public static void Reset()
        {
            Unload();
            frame = 0;
            Said = null;
            log = null;
            PlayerPrefs.Open(null);
            Application.internetReachability = Application.Machine();
            Physics2D.queriesStartInColliders = true;
            Social.localUser = new LocalUser();
            Social.boards.Clear();
            Enhance.banner = false;
            Enhance.answer = "granted";
        }

        static void Unload()
        {
            foreach (var o in objects.Where(o => o.transform.parent == null).ToList()) Kill(o);
            routines.Clear();
            doomed.Clear();
            loads.Clear();
        }

        static void Each(string message)
        {
            foreach (var b in Live<MonoBehaviour>())
                if (b.live) Call(b, message);
        }

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // Messages are found by name, private ones too, as Unity does.
        internal static void Call(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var m))
                messages[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        // Brings each script of an object and its children in line with whether it is live now.
        internal static void Refresh(GameObject o)
        {
            if (building) return;
            foreach (var b in o.transform.Tree().SelectMany(t => t.gameObject.components).OfType<MonoBehaviour>().ToList())
            {
                var go = b.gameObject;
                bool now = !go.asset && !go.destroyed && go.activeInHierarchy && b.enabled;
                if (now == b.live) continue;
                b.live = now;
                if (now)
                {
                    // Awake waits here until the script is enabled too; Unity calls Awake for a
                    // disabled script as soon as its object is active.
                    if (!b.awake) { b.awake = true; Call(b, "Awake"); }
                    Call(b, "OnEnable");
                }
                else
                {
                    // Disabling just the script also stops its coroutines here; in Unity only
                    // deactivating or destroying the object stops them.
                    routines.RemoveAll(r => r.owner == b);
                    Call(b, "OnDisable");
                }
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator e)
        {
            var r = new Routine { owner = owner };
            r.stack.Push(e);
            routines.Add(r);
            Step(r);
        }

        // Runs a coroutine to its next wait; a yielded IEnumerator runs nested, at once.
        static void Step(Routine r)
        {
            while (r.stack.Count > 0)
            {
                if (!r.stack.Peek().MoveNext()) { r.stack.Pop(); continue; }
                var y = r.stack.Peek().Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = y;
                r.at = frame + (y is WaitForSeconds w ? Math.Max(1, (int)Math.Ceiling(w.seconds / frameTime - 0.001)) : 1);
                return;
            }
            routines.Remove(r);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && (r.wait is WaitForEndOfFrame) == endOfFrame && (endOfFrame || r.at <= frame))
                    Step(r);
        }

        internal static void Destroy(Object obj, float delay) =>
            doomed.Add((obj, frame + (int)Math.Ceiling(delay / frameTime - 0.001)));

        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            g.transform.Attach(null);
            foreach (var t in g.transform.Tree()) { t.gameObject.destroyed = true; objects.Remove(t.gameObject); }
            // Destroyed scripts get OnDisable through Refresh but never OnDestroy, which Unity
            // calls.
            Refresh(g);
        }

        // A copy of an object with its components and children, named "NAME(Clone)".
        internal static GameObject Copy(GameObject original, Vector3 position)
        {
            var root = Clone(original);
            root.name = original.name + "(Clone)";
            root.transform.position = position;
            Refresh(root);
            return root;
        }

        static GameObject Clone(GameObject o)
        {
            var c = (GameObject)o.Clone();
            c.asset = false;
            c.components = o.components.Select(k =>
            {
                // MemberwiseClone copies fields as they are, so a copied script's references to
                // objects inside the original still point at the originals; Unity's Instantiate
                // redirects such references to the new copies.
                var n = (Component)k.Clone();
                n.gameObject = c;
                if (n is MonoBehaviour m) m.awake = m.live = m.started = false;
                return n;
            }).ToList();
            c.transform = c.GetComponent<Transform>();
            c.transform.children = new List<Transform>();
            c.transform.Attach(null);
            foreach (var child in o.transform.children) Clone(child.gameObject).transform.Attach(c.transform);
            objects.Add(c);
            return c;
        }
    }
}
