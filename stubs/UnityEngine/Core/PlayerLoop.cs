// Stand-in for Unity's player loop: runs frames, calls the script messages by reflection, steps coroutines and Invoke timers, destroys at end of frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class YieldInstruction
    {
    }

    public sealed partial class WaitForSeconds : YieldInstruction
    {
        /// <summary>
        /// Keeps static lists of scene objects, scripts, coroutines, Invoke timers, destroy
        /// requests and next-frame actions, and RunFrame walks them in a fixed order after
        /// advancing time by frameStep. Refresh turns each script's enabled flag and its object's
        /// activeness into Awake, OnEnable and OnDisable calls. Destroying a component or object
        /// calls OnDisable and OnDestroy and drops that script's coroutines and timers. Step
        /// records what a coroutine yielded, and IsReady decides when it may go on. ScriptMethods
        /// finds message methods by name through reflection, caches them per type and name, and
        /// logs exceptions that the called methods throw.
        /// </summary>
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed partial class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed partial class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract partial class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public partial class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;
        internal float m_Progress;
        public bool isDone { get { return m_IsDone; } }
        public float progress { get { return m_Progress; } }
        public bool allowSceneActivation { get; set; }

        public AsyncOperation()
        {
            allowSceneActivation = true;
        }

        internal void Complete()
        {
            m_Progress = 1f;
            m_IsDone = true;
        }
    }

    public sealed partial class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal bool m_Finished;
        // What the routine waits for, and from which frame it may go on.
        internal object m_Waiting;
        internal int m_ReadyFrame;
        internal float m_ResumeTime;
        internal bool m_AtEndOfFrame;

        internal Coroutine() { }
    }

    /// <summary>
    /// The host calls RunFrame once per frame. Each frame: time advances by frameStep; pending
    /// Start calls; FixedUpdate and trigger contacts; Update; Invoke timers; coroutines; LateUpdate; coroutines waiting
    /// for the end of frame; queued destroys.
    /// </summary>
    public static partial class PlayerLoop
    {
        private static readonly List<GameObject> ms_Objects = new List<GameObject>();
        private static readonly List<Behaviour> ms_Behaviours = new List<Behaviour>();
        private static readonly List<Coroutine> ms_Coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> ms_Invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> ms_DestroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly List<Action> ms_FrameActions = new List<Action>();
        private static bool ms_InEndOfFrame;
        private static bool ms_Shutdown;

        internal static bool inFrame { get; private set; }

        /// <summary>
        /// Seconds of game time per frame; fixed, so runs repeat.
        /// </summary>
        public static float frameStep = 1f / 30f;

        /// <summary>
        /// Set by Application.Quit; the host stops running frames.
        /// </summary>
        public static bool quitRequested { get; internal set; }

        /// <summary>
        /// Describes a component for the screen dump: its visible text, or null for none. The UI
        /// toolkit's stand-in registers widget descriptions here.
        /// </summary>
        public static Func<Component, string> describeComponent = null;

        /// <summary>
        /// Types text into the input field on a GameObject. The UI toolkit's stand-in sets this;
        /// the default sends OnTypeText(text) to the object's scripts.
        /// </summary>
        public static Action<GameObject, string> typeText = (go, text) => go.SendMessage("OnTypeText", text, SendMessageOptions.DontRequireReceiver);

        private sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in ms_Objects.ToArray())
            {
                if (!go.m_Destroyed)
                    yield return go;
            }
        }

        /// <summary>
        /// Scene root objects in creation order.
        /// </summary>
        public static GameObject[] GetRootObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in SceneObjects())
            {
                if (go.transform.parent == null)
                    roots.Add(go);
            }
            return roots.ToArray();
        }

        internal static void Register(GameObject go)
        {
            ms_Objects.Add(go);
        }

        internal static void Register(Component component)
        {
            Behaviour b = component as Behaviour;
            if (b == null)
                return;
            ms_Behaviours.Add(b);
            Refresh(b);
        }

        /// <summary>
        /// Brings a script's engine state in line with its enabled flag and its object's
        /// activeness: Awake once, then OnEnable / OnDisable on each change.
        /// </summary>
        internal static void Refresh(Behaviour b)
        {
            if (b.m_Destroyed || b.m_GameObject == null || b.m_GameObject.m_IsAsset)
                return;
            bool active = b.m_GameObject.activeInHierarchy;
            if (active && !b.m_Awoken)
            {
                b.m_Awoken = true;
                ScriptMethods.Call(b, "Awake");
                if (b.m_Destroyed)
                    return;
                active = b.m_GameObject.activeInHierarchy;
            }
            bool want = active && b.enabled && b.m_Awoken;
            if (want && !b.m_EnableCalled)
            {
                b.m_EnableCalled = true;
                ScriptMethods.Call(b, "OnEnable");
            }
            else if (!want && b.m_EnableCalled)
            {
                b.m_EnableCalled = false;
                ScriptMethods.Call(b, "OnDisable");
            }
            if (!active)
                StopCoroutines(b as MonoBehaviour, c => true);
        }

        internal static void RefreshTree(GameObject go)
        {
            if (go.m_IsAsset)
                return;
            foreach (Component c in go.LiveComponents())
            {
                Behaviour b = c as Behaviour;
                if (b != null)
                    Refresh(b);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
                RefreshTree(child.gameObject);
        }

        internal static void RequestDestroy(Object obj, float delay)
        {
            if (obj.m_DestroyRequested)
                return;
            obj.m_DestroyRequested = true;
            ms_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
                return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                DestroyTree(go);
                if (go.transform.parent != null)
                    go.transform.parent.m_Children.Remove(go.transform);
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                }
                DestroyComponent(c);
                if (c.m_GameObject != null)
                    c.m_GameObject.m_Components.Remove(c);
                return;
            }
            // Objects that are neither GameObjects nor components, such as a ScriptableObject, are
            // only flagged here; Unity also calls a ScriptableObject's OnDisable and OnDestroy
            // when it is destroyed.
            obj.m_Destroyed = true;
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.m_Children.ToArray())
                DestroyTree(child.gameObject);
            foreach (Component c in go.LiveComponents())
            {
                if (!(c is Transform))
                    DestroyComponent(c);
            }
            go.transform.m_Destroyed = true;
            go.m_Destroyed = true;
            ms_Objects.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null)
            {
                if (b.m_EnableCalled)
                {
                    b.m_EnableCalled = false;
                    ScriptMethods.Call(b, "OnDisable");
                }
                StopCoroutines(b as MonoBehaviour, x => true);
                CancelInvoke(b as MonoBehaviour, null);
                if (b.m_Awoken)
                    ScriptMethods.Call(b, "OnDestroy");
                ms_Behaviours.Remove(b);
            }
            c.m_Destroyed = true;
        }

        /// <summary>
        /// Runs one frame of the game.
        /// </summary>
        public static void RunFrame()
        {
            if (ms_Shutdown)
                return;
            ScriptAssemblies.LoadAll();
            inFrame = true;
            Time.BeginFrame(frameStep);
            Input.BeginFrame();
            RunFrameActions();

            CallStarts();
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
            {
                Time.BeginFixedStep();
                CallOnScripts("FixedUpdate");
                Physics.StepTriggers();
            }
            Time.EndFixedSteps();
            CallStarts();
            CallOnScripts("Update");
            RunInvokes();
            StepCoroutines(false);
            CallOnScripts("LateUpdate");
            ms_InEndOfFrame = true;
            StepCoroutines(true);
            ms_InEndOfFrame = false;
            ProcessDestroyQueue();
            inFrame = false;
            if (quitRequested)
                Shutdown();
        }

        /// <summary>
        /// Runs an action at the start of the next frame (used for asynchronous scene loads).
        /// </summary>
        internal static void AtNextFrame(Action action)
        {
            ms_FrameActions.Add(action);
        }

        private static void RunFrameActions()
        {
            Action[] actions = ms_FrameActions.ToArray();
            ms_FrameActions.Clear();
            foreach (Action a in actions)
            {
                try { a(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        private static void CallStarts()
        {
            foreach (Behaviour b in ms_Behaviours.ToArray())
            {
                if (b.m_Started || b.m_Destroyed || !b.m_EnableCalled)
                    continue;
                b.m_Started = true;
                MonoBehaviour mb = b as MonoBehaviour;
                MethodInfo start = ScriptMethods.Find(b.GetType(), "Start");
                if (start == null)
                    continue;
                object result = ScriptMethods.Invoke(b, start, null);
                IEnumerator routine = result as IEnumerator;
                if (routine != null && mb != null)
                    StartCoroutine(mb, routine, "Start");
            }
        }

        private static void CallOnScripts(string message)
        {
            foreach (Behaviour b in ms_Behaviours.ToArray())
            {
                if (b.m_Started && b.m_EnableCalled && !b.m_Destroyed)
                    ScriptMethods.Call(b, message);
            }
        }

        private static void ProcessDestroyQueue()
        {
            float now = Time.time;
            KeyValuePair<Object, float>[] queue = ms_DestroyQueue.ToArray();
            foreach (KeyValuePair<Object, float> entry in queue)
            {
                if (entry.Value > now + 1e-5f)
                    continue;
                ms_DestroyQueue.Remove(entry);
                DestroyNow(entry.Key);
            }
        }

        /// <summary>
        /// Destroys every scene object not kept by DontDestroyOnLoad (as loading a scene does).
        /// </summary>
        internal static void UnloadScene()
        {
            foreach (GameObject go in GetRootObjects())
            {
                if (!go.m_DontDestroyOnLoad)
                    DestroyNow(go);
            }
        }

        /// <summary>
        /// On quit: OnApplicationQuit to every script, then every scene object is destroyed.
        /// </summary>
        internal static void Shutdown()
        {
            if (ms_Shutdown)
                return;
            ms_Shutdown = true;
            foreach (Behaviour b in ms_Behaviours.ToArray())
            {
                if (!b.m_Destroyed && b.m_GameObject.activeInHierarchy)
                    ScriptMethods.Call(b, "OnApplicationQuit");
            }
            foreach (GameObject go in GetRootObjects())
                DestroyNow(go);
            PlayerPrefs.Save();
        }

        #region Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
                return null;
            if (owner == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (owner != null ? owner.name : "null") + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_Owner = owner;
            c.m_Routine = routine;
            c.m_MethodName = methodName;
            ms_Coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            if ((object)owner == null)
                return;
            foreach (Coroutine c in ms_Coroutines.ToArray())
            {
                if ((object)c.m_Owner == owner && match(c))
                    Finish(c);
            }
        }

        private static void Finish(Coroutine c)
        {
            c.m_Finished = true;
            ms_Coroutines.Remove(c);
        }

        // Runs the routine to its next yield and notes what it waits for.
        private static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || c.m_Finished)
            {
                Finish(c);
                return;
            }
            object y = c.m_Routine.Current;
            c.m_Waiting = null;
            c.m_AtEndOfFrame = false;
            c.m_ReadyFrame = Time.frameCount + 1;
            // A WaitForFixedUpdate, or any value no branch matches, leaves m_Waiting null, so the
            // routine goes on next frame as after yield null; Unity resumes after
            // WaitForFixedUpdate once the next fixed-update step has run.
            if (y is WaitForSeconds)
            {
                c.m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
                c.m_Waiting = y;
            }
            else if (y is WaitForEndOfFrame)
            {
                c.m_AtEndOfFrame = true;
                c.m_ReadyFrame = ms_InEndOfFrame ? Time.frameCount + 1 : Time.frameCount;
            }
            else if (y is Coroutine || y is AsyncOperation || y is CustomYieldInstruction)
            {
                c.m_Waiting = y;
                c.m_ReadyFrame = Time.frameCount;
            }
            else if (y is IEnumerator)
            {
                // A nested routine runs as its own coroutine of the same script; this one waits for it.
                Coroutine inner = StartCoroutine(c.m_Owner, (IEnumerator)y, null);
                c.m_Waiting = inner;
                c.m_ReadyFrame = Time.frameCount;
            }
        }

        private static bool IsReady(Coroutine c, bool endOfFrame)
        {
            if (c.m_AtEndOfFrame != endOfFrame || Time.frameCount < c.m_ReadyFrame)
                return false;
            object w = c.m_Waiting;
            if (w == null)
                return true;
            if (w is WaitForSeconds)
                return Time.time + 1e-5f >= c.m_ResumeTime;
            if (w is Coroutine)
                return ((Coroutine)w).m_Finished;
            if (w is AsyncOperation)
                return ((AsyncOperation)w).isDone;
            if (w is CustomYieldInstruction)
                return !((CustomYieldInstruction)w).keepWaiting;
            return true;
        }

        private static void StepCoroutines(bool endOfFrame)
        {
            // Routines that finish may let the ones waiting on them go on in the same pass.
            bool progressed = true;
            HashSet<Coroutine> stepped = new HashSet<Coroutine>();
            while (progressed)
            {
                progressed = false;
                foreach (Coroutine c in ms_Coroutines.ToArray())
                {
                    if (c.m_Finished || stepped.Contains(c) || !IsReady(c, endOfFrame))
                        continue;
                    stepped.Add(c);
                    Step(c);
                    progressed = true;
                }
            }
        }

        #endregion

        #region Invoke

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            ms_Invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            ms_Invokes.RemoveAll(e => (object)e.owner == owner && (method == null || e.method == method));
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in ms_Invokes.ToArray())
            {
                if (e.time > Time.time + 1e-5f || !ms_Invokes.Contains(e))
                    continue;
                if (e.owner == null)
                {
                    ms_Invokes.Remove(e);
                    continue;
                }
                if (e.repeat > 0f)
                    e.time += e.repeat;
                else
                    ms_Invokes.Remove(e);
                // ScriptMethods.Call skips a method that is missing or takes parameters without
                // any message; Unity logs an error when Invoke cannot call the method.
                if (e.owner.gameObject.activeInHierarchy)
                    ScriptMethods.Call(e.owner, e.method);
            }
        }

        #endregion
    }

    /// <summary>
    /// Finds and calls script methods by name, as the engine does for its messages: any access,
    /// declared on the script's class or a base class.
    /// </summary>
    internal static class ScriptMethods
    {
        private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> ms_Cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

        private static MethodInfo[] FindAll(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            MethodInfo[] found;
            if (ms_Cache.TryGetValue(key, out found))
                return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                        list.Add(m);
                }
                if (list.Count > 0)
                    break;
            }
            found = list.ToArray();
            ms_Cache[key] = found;
            return found;
        }

        internal static MethodInfo Find(Type type, string name)
        {
            MethodInfo[] all = FindAll(type, name);
            return all.Length > 0 ? all[0] : null;
        }

        // Picks the overload that fits: with an argument, one parameter taking it, else none;
        // without, no parameter, else one reference parameter given null.
        private static MethodInfo Pick(Type type, string name, object value, out object[] args)
        {
            MethodInfo noArg = null, oneArg = null;
            foreach (MethodInfo m in FindAll(type, name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0)
                    noArg = noArg ?? m;
                else if (oneArg == null && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                    oneArg = m;
            }
            if (oneArg != null && (value != null || noArg == null))
            {
                args = new object[] { value };
                return oneArg;
            }
            args = null;
            return noArg;
        }

        internal static object Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        internal static void Call(Behaviour target, string name)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null || m.GetParameters().Length != 0)
                return;
            object result = Invoke(target, m, null);
            IEnumerator routine = result as IEnumerator;
            // Any message here that returns an IEnumerator, Awake included, runs as a coroutine;
            // Unity documents that Awake cannot act as a coroutine.
            if (routine != null && target is MonoBehaviour)
                PlayerLoop.StartCoroutine((MonoBehaviour)target, routine, name);
        }

        internal static bool SendToObject(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.LiveComponents())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null)
                    continue;
                object[] args;
                MethodInfo m = Pick(mb.GetType(), name, value, out args);
                if (m == null)
                    continue;
                received = true;
                object result = Invoke(mb, m, args);
                IEnumerator routine = result as IEnumerator;
                if (routine != null)
                    PlayerLoop.StartCoroutine(mb, routine, name);
            }
            return received;
        }
    }
}
