// Stand-in for the Unity engine's run-time: the frame loop, scenes, life-cycle messages, coroutines,
// Invoke, Instantiate and Destroy. The host registers its scenes here and runs the frames. Plain C#
// written from Unity's documented behaviour; nothing of Unity's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal float until;
        internal bool stopped, done;
    }

    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly List<Action> nextFrame = new List<Action>();
        static int pendingScene = -1;
        internal static bool Building;
        internal static Scene Active;

        /// <summary>Registers the code that builds the scene with this build index.</summary>
        public static void RegisterScene(int buildIndex, string name, Action build) { scenes[buildIndex] = new KeyValuePair<string, Action>(name, build); }
        internal static int SceneCount { get { return scenes.Count; } }
        internal static void RequestScene(int buildIndex) { pendingScene = buildIndex; }

        /// <summary>Forgets every object, scene, static engine setting and time: a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects) { go._destroyed = true; go._components.ForEach(c => c._destroyed = true); }
            Objects.Clear(); destroys.Clear(); scenes.Clear(); nextFrame.Clear();
            pendingScene = -1; Building = false; Active = default(Scene);
            Time.Reset(); Input.Reset(); Physics.Reset(); Resources.Reset(); Cursor.visible = true;
            Application.quitRequested = false;
            GoogleMobileAds.Api.RewardBasedVideoAd.Restart();
            Purchasing.StoreController.answerPaid = false;
        }

        /// <summary>Loads a scene at once (the first scene of a run).</summary>
        public static void Load(int buildIndex)
        {
            foreach (GameObject go in Live().Where(g => g.transform.parent == null && !g._keep).ToList()) DestroyNow(go);
            Objects.RemoveAll(g => g._destroyed);
            Active = new Scene(buildIndex, scenes[buildIndex].Key);
            int first = Objects.Count;
            Building = true;
            try { scenes[buildIndex].Value(); }
            finally { Building = false; }
            foreach (GameObject go in Objects.Skip(first).ToList())
                if (!go._prefab && go.transform.parent == null && go.activeInHierarchy) Awaken(go);
            // What the new scene's Awake destroyed at once (a second DontDestroyOnLoad singleton) is gone
            // before anything of the scene starts.
            DestroyDue();
        }

        static void DestroyDue()
        {
            foreach (KeyValuePair<Object, float> d in destroys.ToList())
                if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
            Objects.RemoveAll(g => g._destroyed);
        }

        internal static void Later(Action action) { nextFrame.Add(action); }

        public static void Run(float seconds)
        {
            for (int i = 0, n = Mathf.RoundToInt(seconds / FrameTime); i < n && !Application.quitRequested; i++) Frame();
        }

        /// <summary>One frame: scene swap, Start, FixedUpdate, physics, Update, Invoke, coroutines, LateUpdate, destroys.</summary>
        public static void Frame()
        {
            if (pendingScene >= 0) { int s = pendingScene; pendingScene = -1; Load(s); }
            Input.BeginFrame();
            List<Action> later = nextFrame.ToList(); nextFrame.Clear();
            foreach (Action a in later) Guard(a);
            foreach (MonoBehaviour b in Behaviours().Where(b => !b._started && b.enabled && b.gameObject.activeInHierarchy).ToList()) { b._started = true; object r = Send(b, "Start"); if (r is IEnumerator e) StartCoroutine(b, e, null); }
            // FixedUpdate and the physics step run exactly once per frame here. Unity runs them
            // zero or more times per frame, depending on how much time has passed against its
            // fixed timestep.
            foreach (MonoBehaviour b in Running()) Send(b, "FixedUpdate");
            Physics.Step();
            foreach (MonoBehaviour b in Running()) Send(b, "Update");
            foreach (MonoBehaviour b in Behaviours().ToList())
                foreach (KeyValuePair<string, float> inv in b._invokes.Where(i => i.Value <= Time.time).ToList())
                {
                    b._invokes.Remove(inv);
                    if (b) Send(b, inv.Key);
                }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.gameObject.activeInHierarchy).ToList())
                foreach (Coroutine c in b._coroutines.ToList()) Step(c);
            foreach (MonoBehaviour b in Running()) Send(b, "LateUpdate");
            Time.Advance();
            DestroyDue();
        }

        internal static IEnumerable<GameObject> Live() { return Objects.Where(g => !g._destroyed && !g._prefab).ToList(); }
        static IEnumerable<MonoBehaviour> Behaviours() { return Live().SelectMany(g => g._components.OfType<MonoBehaviour>()); }
        static List<MonoBehaviour> Running() { return Behaviours().Where(b => b.enabled && b.gameObject.activeInHierarchy && b._started).ToList(); }
        internal static IEnumerable<Component> Find(Type type)
        {
            if (type == typeof(GameObject)) return Enumerable.Empty<Component>();
            return Live().Where(g => g.activeInHierarchy).SelectMany(g => g._components).Where(type.IsInstanceOfType);
        }

        // ---- messages ----
        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return methods[key] = found;
        }

        /// <summary>Calls a message by name, whatever its access; an exception is logged, as Unity does.</summary>
        internal static object Send(Component target, string message, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), message);
            if (m == null) return null;
            object[] pass = m.GetParameters().Length == 0 ? null : args;
            try { return m.Invoke(target, pass); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }
        internal static void SendToObject(GameObject go, string message, params object[] args)
        {
            foreach (MonoBehaviour b in go._components.OfType<MonoBehaviour>().ToList()) Send(b, message, args);
        }
        internal static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        // ---- life cycle ----
        internal static void Awake(Component c)
        {
            if (c._awoken) return;
            c._awoken = true;
            if (c is MonoBehaviour) Send(c, "Awake");
        }
        internal static void Awaken(GameObject go)
        {
            foreach (Component c in go._components.ToList()) Awake(c);
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) Awaken(child.gameObject);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = owner, root = routine, methodName = name };
            c.stack.Push(routine);
            owner._coroutines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopCoroutinesIn(GameObject go)
        {
            foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true)) b.StopAllCoroutines();
        }
        static bool Waiting(Coroutine c)
        {
            switch (c.waitFor)
            {
                case WaitForSeconds _: return Time.time < c.until;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup < c.until;
                case CustomYieldInstruction y: return y.keepWaiting;
                case Coroutine inner: return !inner.done;
                default: return false;
            }
        }
        static void Step(Coroutine c)
        {
            if (c.stopped || c.done || !c.owner) { c.done = true; c.owner._coroutines.Remove(c); return; }
            if (Waiting(c)) return;
            c.waitFor = null;
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); break; }
                if (c.stopped) break;
                if (!more) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { c.stack.Push(nested); continue; }
                c.waitFor = y;
                if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
                if (y is WaitForSecondsRealtime r) c.until = Time.realtimeSinceStartup + r.waitTime;
                return;
            }
            c.done = true;
            c.owner._coroutines.Remove(c);
        }

        // ---- Instantiate / Destroy ----
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool building = Building;
            Building = true;
            GameObject copy;
            try { copy = CopyTree(source, null, map); }
            finally { Building = building; }
            foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (!Building && copy.activeInHierarchy) Awaken(copy);
            return map[original];
        }
        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, _active = source._active };
            map[source] = go;
            Transform t = go.transform;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            map[source.transform] = t;
            if (parent != null) t.SetParent(parent, false);
            foreach (Component c in source._components.Where(c => !(c is Transform)))
            {
                Component n = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                n.ResetState();
                go.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform) CopyTree(child.gameObject, t, map);
            return go;
        }
        /// <summary>
        /// Only fields holding an engine Object or an array are remapped, so a List or other
        /// collection field in the copy is the same instance as in the original. Unity's
        /// Instantiate gives the copy its own copy of a serialized list.
        /// </summary>
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object m)) f.SetValue(c, m);
                    else if (v is Array a && !(v is Object)) { a = (Array)a.Clone(); f.SetValue(c, a); for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) a.SetValue(me, i); }
                }
        }
        internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
        /// <summary>
        /// A Transform passed here falls to the last branch and is only flagged as destroyed, while
        /// its object stays in the scene. Unity refuses to destroy a Transform and logs an error
        /// instead.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                go.transform.SetParent(null, false);
                foreach (Component c in go._components) c._destroyed = true;
                go._destroyed = true;
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.gameObject._components.Remove(c);
                c._destroyed = true;
            }
            else obj._destroyed = true;
        }

        /// <summary>Takes an object out of the scene as a prefab: it gets no messages and is not found.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go._prefab = true;
            foreach (Transform child in go.transform) MakePrefab(child.gameObject);
            return go;
        }
    }

    public class YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    /// <summary>
    /// Derives from YieldInstruction and is timed by the coroutine runner, whereas Unity's
    /// WaitForSecondsRealtime is a CustomYieldInstruction. Code that tests for it as one, or
    /// enumerates it as one, behaves differently here.
    /// </summary>
    public class WaitForSecondsRealtime : YieldInstruction
    {
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
    }
}
