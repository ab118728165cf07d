// Stand-in for the Unity engine's player loop: scene loading, waking components, frames,
// Invoke, coroutines, deferred Destroy and cloning. The host drives it through the public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class Invocation { public MonoBehaviour target; public string method; public float due; }
        internal class Coroutine { public MonoBehaviour owner; public IEnumerator routine; public float waitUntil; public bool done; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static bool building;
        internal static string pendingLevel;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>Every line the game logged (Debug, URLs, services), in order.</summary>
        public static readonly List<string> Log = new List<string>();
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

        public static void MarkPrefab(GameObject prefab) { prefab.isPrefab = true; }

        public static void PressKey(KeyCode key) { Input.pending.Add(key); }

        public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

        /// <summary>Removes every object, timer and logged line and sets the clocks to zero.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear(); components.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear();
            Log.Clear(); Input.pending.Clear(); Input.down.Clear(); Input.axes.Clear();
            pendingLevel = null; QuitRequested = false; Application.level = null;
            Time.time = Time.unscaledTime = Time.deltaTime = 0; Time.timeScale = 1;
        }

        public static IEnumerable<GameObject> Live() { return objects.Where(g => g.live).ToList(); }

        public static IEnumerable<T> FindAll<T>() where T : Component
        {
            return components.OfType<T>().Where(c => !c.destroyed && c.gameObject.live && c.gameObject.activeInHierarchy).ToList();
        }

        internal static void WriteLog(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Loads a scene at once: the first scene, or a test's start.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.Where(g => !g.transform.root.gameObject.keepOnLoad).ToArray()) DestroyNow(go);
            Sweep();
            Application.level = name;
            int first = components.Count;
            building = true;
            // A name never passed to RegisterScene throws KeyNotFoundException here; Unity instead
            // logs an error that the scene cannot be loaded.
            try { scenes[name](); }
            finally { building = false; }
            WakeFrom(first);
        }

        /// <summary>Wakes the components made since index first, in creation order.</summary>
        static void WakeFrom(int first)
        {
            foreach (Component c in components.Skip(first).ToArray())
                if (!c.destroyed && c.gameObject.live && c.gameObject.activeInHierarchy) Wake(c);
        }

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void Frame(float seconds)
        {
            Time.unscaledTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.down = new HashSet<KeyCode>(Input.pending);
            Input.pending.Clear();

            foreach (Rigidbody body in FindAll<Rigidbody>())
                body.transform.position += body.velocity * Time.deltaTime;

            foreach (MonoBehaviour b in Runnable())
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
                }
            // Only Start and Update run each frame in this stub; Unity also calls FixedUpdate,
            // LateUpdate and OnGUI on the same scripts.
            foreach (MonoBehaviour b in Runnable())
                if (b.started && b.isActiveAndEnabled) Call(b, "Update");

            foreach (Invocation i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                if (invokes.Remove(i) && i.target != null) Call(i.target, i.method, true);
            }
            foreach (Coroutine co in coroutines.ToList())
                if (co.owner != null && co.waitUntil <= Time.time) Step(co);
            coroutines.RemoveAll(c => c.done);

            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            Sweep();
            Input.down.Clear();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadScene(level);
            }
        }

        /// <summary>Drops destroyed objects and what belonged to them from the engine's lists.</summary>
        static void Sweep()
        {
            objects.RemoveAll(g => g.destroyed);
            components.RemoveAll(c => c.destroyed);
            invokes.RemoveAll(i => i.target == null);
            coroutines.RemoveAll(c => c.owner == null);
        }

        static List<MonoBehaviour> Runnable()
        {
            return components.OfType<MonoBehaviour>().Where(b => !b.destroyed && b.awoken && b.gameObject.live).ToList();
        }

        internal static void Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
                // Only WaitForSeconds delays a coroutine here. Any other yielded value, including
                // a nested IEnumerator, resumes it on the next frame, whereas Unity runs a yielded
                // IEnumerator to its end before resuming.
                co.waitUntil = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            }
            catch (Exception e) { co.done = true; Report(e); }
        }

        internal static void Wake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            Call(c, "Awake");
            if (!c.destroyed && (!(c is Behaviour b) || b.enabled)) Call(c, "OnEnable");
        }

        internal static void WakeTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (!c.awoken) Wake(c);
                else if (c is Behaviour b && b.enabled) Call(c, "OnEnable");
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) WakeTree(child.gameObject);
        }

        static MethodInfo Find(Type type, string name, int args)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>Calls a message on one component; returns what it returned.</summary>
        internal static object Call(Component c, string name, bool required = false)
        {
            MethodInfo m = Find(c.GetType(), name, 0);
            if (m == null)
            {
                if (required) Debug.LogError("Trying to Invoke method: " + c.GetType().Name + "." + name + " couldn't be called.");
                return null;
            }
            return Run(c, m, new object[0]);
        }

        static object Run(Component c, MethodInfo m, object[] args)
        {
            try { return m.Invoke(c, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        static void Report(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

        internal static void Send(IEnumerable<GameObject> targets, string name, bool hasArg, object arg)
        {
            bool received = false;
            foreach (GameObject go in targets.ToList())
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.destroyed) continue;
                    MethodInfo m = hasArg ? Find(b.GetType(), name, 1) ?? Find(b.GetType(), name, 0) : Find(b.GetType(), name, 0);
                    if (m == null) continue;
                    received = true;
                    Run(b, m, m.GetParameters().Length == 1 ? new[] { arg } : new object[0]);
                }
            if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        /// <summary>Contact between two objects: trigger enter and stay, collision stay, sent to a's scripts.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            // Messages go only to a's scripts, all three at once, and OnCollisionEnter is never
            // sent; Unity reports a contact to both objects. A Collider is added to b if it has
            // none, where Unity reports no contact without colliders.
            Collider other = b.GetComponent<Collider>() ?? b.AddComponent<Collider>();
            SendIfAny(a, "OnTriggerEnter", other);
            SendIfAny(a, "OnTriggerStay", other);
            SendIfAny(a, "OnCollisionStay", new Collision(other));
        }

        /// <summary>The end of a contact: trigger exit, sent to a's scripts.</summary>
        public static void Leave(GameObject a, GameObject b)
        {
            SendIfAny(a, "OnTriggerExit", b.GetComponent<Collider>() ?? b.AddComponent<Collider>());
        }

        static void SendIfAny(GameObject go, string name, object arg)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = Find(b.GetType(), name, 1);
                if (m != null && !b.destroyed && b.awoken) Run(b, m, new[] { arg });
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                // No OnDisable is sent before OnDestroy here, unlike Unity, which disables an
                // enabled script before destroying it.
                foreach (Component c in go.components.ToArray()) { if (c.awoken) Call(c, "OnDestroy"); c.destroyed = true; }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                go.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c.awoken) Call(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            int first = components.Count;
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (!building) WakeFrom(first);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            bool rect = source.transform is RectTransform;
            GameObject copy = new GameObject(source.name, rect ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null) { copy.transform.parentT = parent; parent.children.Add(copy.transform); }
            foreach (Component c in source.components)
                if (!(c is Transform))
                {
                    Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.Attach(cc);
                    map[c] = cc;
                }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Fields marked NonSerialized or readonly are skipped. For script types, every
                    // non-public field is skipped too, so a private [SerializeField] field starts
                    // at its default in the copy, unlike in Unity, which copies it. Other fields
                    // are copied by reference, except arrays, which are cloned one level with
                    // their Object references remapped, whereas Unity deep-copies serialized lists
                    // and classes.
                    if ((f.Attributes & (FieldAttributes.NotSerialized | FieldAttributes.InitOnly)) != 0) continue;
                    if (!engine && !f.IsPublic && t.Assembly != typeof(Object).Assembly) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return o is not null && map.TryGetValue(o, out Object mapped) ? mapped : value;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}
