// The headless engine loop of the Unity stand-in (not Unity API): registry, messages, frames, scheduling, scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

// The start program (host/) and the tests drive the game through it.

namespace UnityEngine.Headless
{
    public static partial class Engine
    {
        class Scheduled
        {
            public float at;
            public Action action;
            public Object owner;
            public string method;
        }

        class State
        {
            public bool awoken, started, enabledSent;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Scheduled> scheduled = new List<Scheduled>();
        static readonly Dictionary<Component, State> states = new Dictionary<Component, State>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static List<Component> pendingAwake;
        static string pendingScene;
        static float fixedAccumulator;

        /// Frame length in seconds (scaled by Time.timeScale for game time).
        public const float FrameTime = 0.02f;

        /// Called once a frame after coroutines, before LateUpdate (DOTween's tweens advance here).
        public static event Action OnFrame;

        /// The scene that is open (set by LoadScene).
        public static string ActiveScene { get; private set; } = "";

        /// Forgets every object and state; the data folder for PlayerPrefs is read anew.
        public static void Reset()
        {
            pendingAwake = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null)
                    DestroyNow(go);
            objects.Clear();
            destroyQueue.Clear();
            scheduled.Clear();
            states.Clear();
            coroutines.Clear();
            pendingAwake = null;
            pendingScene = null;
            fixedAccumulator = 0;
            ActiveScene = "";
            sceneBuilders.Clear();
            OnFrame = null;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reload();
            Application.quitRequested = false;
        }

        public static void RegisterScene(string name, Action builder)
        {
            sceneBuilders[name] = builder;
        }

        internal static void RequestScene(string name)
        {
            if (!sceneBuilders.ContainsKey(name))
                throw new ArgumentException("Scene '" + name + "' couldn't be loaded: no builder registered");
            pendingScene = name;
        }

        /// Loads a scene now: the old scene's objects go (but DontDestroyOnLoad ones), then its builder runs.
        public static void LoadSceneNow(string name)
        {
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.dontDestroyOnLoad && !go.isPrefab && !go.destroyed)
                    QueueDestroy(go);
            ProcessDestroyQueue();
            ActiveScene = name;
            Build(sceneBuilders[name]);
        }

        /// Runs a builder with messages held back, then sends Awake/OnEnable to all it made, as a scene load does.
        internal static void Build(Action builder)
        {
            List<Component> outer = pendingAwake;
            pendingAwake = new List<Component>();
            try
            {
                builder();
            }
            finally
            {
                List<Component> made = pendingAwake;
                pendingAwake = outer;
                foreach (Component c in Ordered(made))
                    Wake(c);
            }
        }

        // ---- registry ----

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        public static IEnumerable<GameObject> LiveObjects()
        {
            return objects.Where(g => !g.destroyed && !g.IsPrefabAsset);
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject go in LiveObjects().ToArray())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    yield return go;
                foreach (Component c in go.components.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled))
                        yield return c;
            }
        }

        /// Marks an object made by the host (before any component is added) as a prefab: it and its
        /// children get no messages and are not part of the scene; only their instances are.
        public static GameObject MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            objects.Remove(go);
            return go;
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
                return found;
            MethodInfo m = null;
            for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
            methods[(type, name)] = m;
            return m;
        }

        internal static MethodInfo FindAny(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                    return m;
            }
            return null;
        }

        internal static void Send(Component c, string message, object arg = null)
        {
            if (!(c is MonoBehaviour) || c.destroyed)
                return;
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m == null)
                return;
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
                // Unlike Unity, which runs a returned IEnumerator as a coroutine only for messages
                // such as Start and reports an error when Update returns one, this stub starts a
                // coroutine for any message but Awake.
                if (result is System.Collections.IEnumerator routine && message != "Awake")
                    ((MonoBehaviour)c).StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static State StateOf(Component c)
        {
            if (!states.TryGetValue(c, out State s))
                states[c] = s = new State();
            return s;
        }

        static readonly Dictionary<Type, int> orders = new Dictionary<Type, int>();

        static int OrderOf(Component c)
        {
            Type t = c.GetType();
            if (!orders.TryGetValue(t, out int order))
                orders[t] = order = t.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0;
            return order;
        }

        static IEnumerable<Component> Ordered(IEnumerable<Component> list)
        {
            // Scripts with the same execution order fall back to id order, so the order is fixed
            // here; in Unity the order among such scripts is not defined.
            return list.OrderBy(OrderOf).ThenBy(c => c.id).ToList();
        }

        static bool Enabled(Component c)
        {
            return !(c is Behaviour b) || b.enabled;
        }

        static void Wake(Component c)
        {
            if (c.destroyed || c.gameObject == null || c.gameObject.destroyed || !c.gameObject.activeInHierarchy || c.gameObject.IsPrefabAsset)
                return;
            State s = StateOf(c);
            if (!s.awoken)
            {
                s.awoken = true;
                Send(c, "Awake");
            }
            if (!c.destroyed && Enabled(c) && !s.enabledSent && c.gameObject.activeInHierarchy)
            {
                s.enabledSent = true;
                Send(c, "OnEnable");
            }
        }

        static void Sleep(Component c)
        {
            State s = StateOf(c);
            if (s.enabledSent)
            {
                s.enabledSent = false;
                Send(c, "OnDisable");
            }
        }

        internal static void Added(Component c)
        {
            if (c.gameObject.IsPrefabAsset)
                return;
            if (pendingAwake != null)
                pendingAwake.Add(c);
            else
                Wake(c);
        }

        static IEnumerable<Component> Hierarchy(GameObject go, bool onlyActive)
        {
            if (onlyActive && !go.activeSelf)
                yield break;
            foreach (Component c in go.components.ToArray())
                yield return c;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (Component c in Hierarchy(child.gameObject, onlyActive))
                    yield return c;
        }

        internal static void Activated(GameObject go)
        {
            if (go.IsPrefabAsset)
                return;
            List<Component> list = Hierarchy(go, true).ToList();
            if (pendingAwake != null)
                pendingAwake.AddRange(list);
            else
                foreach (Component c in list)
                    Wake(c);
        }

        internal static void Deactivating(GameObject go)
        {
            foreach (Component c in Hierarchy(go, true))
                Sleep(c);
            foreach (Coroutine co in coroutines)
                if (co.owner != null && co.owner.transform.IsChildOf(go.transform))
                    co.finished = true;
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.gameObject == null || !b.gameObject.activeInHierarchy || b.gameObject.IsPrefabAsset)
                return;
            if (b.enabled)
            {
                if (pendingAwake != null)
                    pendingAwake.Add(b);
                else
                    Wake(b);
            }
            else
                Sleep(b);
        }

        internal static void Reparented(GameObject go, bool wasActive)
        {
            if (go.IsPrefabAsset)
                return;
            objects.Remove(go);
            objects.Add(go);
            bool now = go.activeInHierarchy;
            if (!wasActive && now)
                Activated(go);
            else if (wasActive && !now)
                foreach (Component c in Hierarchy(go, true))
                    Sleep(c);
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj)
        {
            if (obj.destroyQueued)
                return;
            obj.destroyQueued = true;
            destroyQueue.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        Sleep(c);
                foreach (Component c in go.components.ToArray())
                    DestroyComponent(c);
                go.transform.SetParentSilently(null);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component comp)
            {
                if (comp is Transform)
                    DestroyNow(comp.gameObject);
                else
                {
                    Sleep(comp);
                    DestroyComponent(comp);
                    comp.gameObject.components.Remove(comp);
                }
            }
            else
                obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            State s = StateOf(c);
            if (s.awoken)
                Send(c, "OnDestroy");
            c.destroyed = true;
            states.Remove(c);
            foreach (Coroutine co in coroutines)
                if (co.owner == c)
                    co.finished = true;
        }

        static void ProcessDestroyQueue()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in batch)
                    DestroyNow(o);
            }
        }

        // ---- scheduling ----

        internal static void Schedule(float delay, Action action, Object owner = null, string method = null)
        {
            scheduled.Add(new Scheduled { at = Time.time + delay, action = action, owner = owner, method = method });
        }

        internal static void Unschedule(Object owner, string method)
        {
            scheduled.RemoveAll(s => s.owner == owner && s.method == method);
        }

        // ---- frames ----

        static IEnumerable<MonoBehaviour> Running()
        {
            return Ordered(LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => c is MonoBehaviour b && b.enabled && !c.destroyed)).Cast<MonoBehaviour>();
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour b in Running().ToList())
                if (b.isActiveAndEnabled && StateOf(b).started)
                    Send(b, message);
        }

        /// Runs one frame: FixedUpdate steps, Start, Update, coroutines and invokes, tweens, LateUpdate,
        /// end-of-frame coroutines, destroys, then a pending scene load.
        public static void Step()
        {
            // Every frame is FrameTime long, however long it takes to run, unlike Unity, where
            // frame time follows the real clock.
            Time.Advance(FrameTime);
            foreach (MonoBehaviour b in Running().ToList())
            {
                State s = StateOf(b);
                if (!s.started && b.isActiveAndEnabled && s.awoken && !b.destroyQueued && !b.gameObject.destroyQueued)
                {
                    s.started = true;
                    Send(b, "Start");
                }
            }
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                SendAll("FixedUpdate");
            }
            SendAll("Update");
            foreach (Scheduled s in scheduled.Where(s => s.at <= Time.time).OrderBy(s => s.at).ToList())
            {
                scheduled.Remove(s);
                if (s.owner == null || !s.owner.destroyed)
                    s.action();
            }
            ResumeCoroutines(false);
            OnFrame?.Invoke();
            SendAll("LateUpdate");
            ResumeCoroutines(true);
            Input.EndFrame();
            // Unity finishes destroys after the Update loop and before rendering, so before
            // end-of-frame coroutines run; this stub destroys only after LateUpdate and the
            // end-of-frame coroutines.
            ProcessDestroyQueue();
            if (pendingScene != null)
                LoadSceneNow(pendingScene);
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToList())
                if (!co.finished && co.Ready(endOfFrame))
                    co.Step();
            coroutines.RemoveAll(c => c.finished);
        }

        public static void RunSeconds(float seconds)
        {
            int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime));
            for (int i = 0; i < frames && !Application.quitRequested; i++)
                Step();
        }
    }
}
