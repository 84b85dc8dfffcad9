/*
 * UIManager keeps at most one loaded window per type in a static table and loads missing ones
 * through AssetManager. While a prefab loads, a per-type pending request gathers the latest show
 * data, show handlers and loaded handlers, and the load callback applies them. Showing a
 * Window-group window hides the other shown Window-group windows and pushes them onto a rollback
 * stack. Hiding with rollback pops the top of that stack and shows it again with the data from its
 * OnRequestShowByRollback. Setup gives the root that loaded windows are placed under and the
 * waiting window's type; without a root, Attach falls back to Instance's transform.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Asset;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace UserInterface.Basis
{
    /// <summary>
    /// Loads, shows and hides the windows. A window's prefab is Assets/Resources/UserInterface/
    /// [type name].prefab; it is loaded once, placed under the UI root (under the child named after
    /// its group when the root has one) and kept until shut down.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        /// <summary>
        /// Requests made for one window type while its prefab loads; the last Show sets data and
        /// show, and a Hide while loading clears show.
        /// </summary>
        private sealed class PendingShow
        {
            public object data;
            public List<WindowAsynHandler> handlers = new List<WindowAsynHandler>();
            public List<Param1Handler<UIWindow>> loadedHandlers = new List<Param1Handler<UIWindow>>();
            public bool show = true;
        }

        /// <summary>
        /// {0} is the bare type name without namespace, e.g. DFRankListWindow loads from
        /// Assets/Resources/UserInterface/DFRankListWindow.prefab.
        /// </summary>
        public const string windowPathFormat = "Assets/Resources/UserInterface/{0}.prefab";

        /// <summary>
        /// Keyed by the window's type; an entry is added when its load finishes and removed by
        /// ShutdownWindow.
        /// </summary>
        private static readonly Dictionary<Type, UIWindow> ms_Windows = new Dictionary<Type, UIWindow>();
        /// <summary>
        /// An entry exists from Load until its callback runs, or until Shutdown&lt;T&gt; removes
        /// it.
        /// </summary>
        private static readonly Dictionary<Type, PendingShow> ms_Pending = new Dictionary<Type, PendingShow>();
        /// <summary>
        /// Used as a stack: the end of the list is the top that HideWindow pops.
        /// </summary>
        private static readonly List<UIWindow> ms_Rollback = new List<UIWindow>();
        private static Transform ms_Root = null;
        /// <summary>
        /// StopWaitting and Waitting cast the window of this type to UIWaittingBase, so the type
        /// must derive from it or the cast throws.
        /// </summary>
        private static Type ms_WaittingType = null;

        public static event Param1Handler<UIWindow> WindowRefreshEvent;
        public static event Param1Handler<UIWindow> WindowPostShowEvent;
        public static event Param1Handler<UIWindow> WindowPostHideEvent;

        /// <summary>
        /// A UI root that was already placed in the scene, found when its UIManager wakes.
        /// </summary>
        public static GameObject sceneObject = null;

        /// <summary>
        /// The layer of the UI root, given to widgets made at run time.
        /// </summary>
        public static int layer = 0;

        public static UIManager Instance { get; private set; }

        public Transform modelViewRoot = null;

        void Awake()
        {
            // Only the first UIManager to wake becomes Instance; Setup can still replace it.
            if (Instance == null)
            {
                Instance = this;
            }
            if (sceneObject == null)
            {
                sceneObject = gameObject;
            }
        }

        /// <summary>
        /// Takes the loaded UI root; waittingType is the window that Wait and WaitMsgBox drive.
        /// </summary>
        public static bool Setup(Transform uiCategory, Transform uiRoot, Type waittingType)
        {
            if (uiRoot == null)
            {
                return false;
            }
            ms_Root = uiRoot;
            layer = uiRoot.gameObject.layer;
            ms_WaittingType = waittingType;
            // Setup always makes the root's own UIManager the Instance, adding one to the root
            // when it has none.
            Instance = uiRoot.GetComponent<UIManager>();
            if (Instance == null)
            {
                Instance = uiRoot.gameObject.AddComponent<UIManager>();
            }
            return true;
        }

        internal static object Pack(object[] data)
        {
            // Examples: no values gives null, [5] gives 5, [a, b] gives the array itself; a single
            // object[] argument is itself the params array, so its one element is unwrapped.
            if (data == null || data.Length == 0)
            {
                return null;
            }
            return data.Length == 1 ? data[0] : data;
        }

        internal static string ResourcePath(string path)
        {
            // Example: "Icons/a" becomes "Assets/Resources/Icons/a", while a path already starting
            // with "Assets/" (case-sensitive) is kept.
            return path.StartsWith("Assets/") ? path : "Assets/Resources/" + path;
        }

        #region Show and hide
        public static void Show<T>() where T : UIWindow
        {
            Show(typeof(T), null, null);
        }

        /// <summary>
        /// One value is shown with as it is, several as an object array.
        /// </summary>
        public static void Show<T>(params object[] data) where T : UIWindow
        {
            // Show<T>() with no values packs to null, and UIWindow.DoShow then keeps the window's
            // previous requestData.
            Show(typeof(T), null, Pack(data));
        }

        public static void Show<T>(WindowAsynHandler handler) where T : UIWindow
        {
            Show(typeof(T), handler, null);
        }

        public static void Show<T>(WindowAsynHandler handler, params object[] data) where T : UIWindow
        {
            Show(typeof(T), handler, Pack(data));
        }

        /// <summary>
        /// Shows a loaded window at once; otherwise loads its prefab and shows it when loaded.
        /// The handler runs after the window has shown.
        /// </summary>
        public static void Show(Type type, WindowAsynHandler handler, object data)
        {
            UIWindow window;
            // The != null check uses Unity's equality, so a destroyed window left in the table is
            // loaded again.
            if (ms_Windows.TryGetValue(type, out window) && window != null)
            {
                ShowWindow(window, data, handler);
                return;
            }

            // Repeated Shows during one load share its request: data is overwritten and handlers
            // accumulate.
            PendingShow pending = Load(type);
            pending.show = true;
            pending.data = data;
            if (handler != null)
            {
                pending.handlers.Add(handler);
            }
        }

        public static void ShowHide<TShow, THide>() where TShow : UIWindow where THide : UIWindow
        {
            // Showing first matters: if TShow is loaded and a Window-group window, its show has
            // already hidden a shown Window-group THide onto the rollback stack, so Hide<THide>
            // finds it hidden and nothing is rolled back.
            Show<TShow>();
            Hide<THide>();
        }

        public static void Hide<T>() where T : UIWindow
        {
            PendingShow pending;
            if (ms_Pending.TryGetValue(typeof(T), out pending))
            {
                // The load still finishes; the window is attached and prepared but stays inactive.
                pending.show = false;
            }
            T window = Window<T>();
            if (window != null)
            {
                HideWindow(window, true);
            }
        }

        /// <summary>
        /// The loaded window of this type, shown or not; null before it is loaded.
        /// </summary>
        public static T Window<T>() where T : UIWindow
        {
            UIWindow window;
            ms_Windows.TryGetValue(typeof(T), out window);
            return window as T;
        }

        /// <summary>
        /// Hands the window of this type to the handler, loading it first if needed, without
        /// showing it.
        /// </summary>
        public static void Window<T>(WindowAsynHandler handler) where T : UIWindow
        {
            T window = Window<T>();
            if (window != null)
            {
                // The handler gets null as data.
                handler(window, null);
                return;
            }
            // A load that fails passes null here, so the handler is not called at all.
            Load(typeof(T)).loadedHandlers.Add(loaded =>
            {
                if (loaded != null)
                {
                    handler(loaded, null);
                }
            });
        }

        /// <summary>
        /// Refreshes the shown window with new data; for a window still loading, the data
        /// replaces what it will show with.
        /// </summary>
        public static void Refresh<T>(params object[] data) where T : UIWindow
        {
            PendingShow pending;
            if (ms_Pending.TryGetValue(typeof(T), out pending))
            {
                // Refresh with no values leaves the pending data unchanged.
                if (data != null && data.Length > 0)
                {
                    pending.data = Pack(data);
                }
                return;
            }
            T window = Window<T>();
            if (window != null)
            {
                // On a hidden window this only stores the data; UIWindow.Refresh runs DoRefresh
                // only when shown.
                window.Refresh(data);
            }
        }

        public static void Command<T>(params object[] data) where T : UIWindow
        {
            T window = Window<T>();
            if (window != null)
            {
                // The raw array replaces requestData, unlike Pack, so one value stays wrapped;
                // hidden windows run OnCommand too.
                window.DoCommand(data);
            }
        }

        /// <summary>
        /// Asks the window for an element; the handler gets it once the window is loaded, or
        /// null when the window is neither loaded nor loading.
        /// </summary>
        public static void Search<T>(string conditionType, object conditionValue, Param1Handler<Transform> handler) where T : UIWindow
        {
            Param1Handler<UIWindow> search = (window) =>
            {
                handler(window == null ? null : window.DoSearchElement(conditionType, conditionValue));
            };

            PendingShow pending;
            if (ms_Pending.TryGetValue(typeof(T), out pending))
            {
                // Runs after the load, with null when it fails.
                pending.loadedHandlers.Add(search);
                return;
            }
            search(Window<T>());
        }

        public static void Shutdown<T>() where T : UIWindow
        {
            // Removing the pending entry makes the running load's callback return early, so that
            // prefab is never attached and its handlers never run.
            ms_Pending.Remove(typeof(T));
            T window = Window<T>();
            if (window != null)
            {
                ShutdownWindow(window);
            }
        }

        public static void ShutdownGroup(UIWindowGroup group)
        {
            // WindowsOf returns a new list, so ShutdownWindow can remove entries from ms_Windows
            // during this loop.
            foreach (UIWindow window in WindowsOf(group, false))
            {
                ShutdownWindow(window);
            }
        }

        public static void HideGroup(UIWindowGroup group)
        {
            foreach (UIWindow window in WindowsOf(group, true))
            {
                // Without rollback, hiding a group brings no stacked window back.
                HideWindow(window, false);
            }
        }

        public static int GetShowCount(UIWindowGroup group)
        {
            return WindowsOf(group, true).Count;
        }

        /// <summary>
        /// The UI object under a screen position; null when the position hits no UI.
        /// </summary>
        public static GameObject Raycast(Vector3 pos)
        {
            return UICamera.Raycast(pos) ? UICamera.hoveredObject : null;
        }
        #endregion

        #region Rollback
        /// <summary>
        /// The Window-group windows hidden by later ones, the last hidden at the end.
        /// </summary>
        public static List<UIWindow> PeekRoolback()
        {
            // A copy, so callers cannot change the stack.
            return new List<UIWindow>(ms_Rollback);
        }

        public static void ClearRollback()
        {
            ms_Rollback.Clear();
        }
        #endregion

        #region Waitting
        public static void Wait(float threshold, float timeout, string message, string error)
        {
            Wait(threshold, timeout, message, error, 0, null, null);
        }

        public static void Wait(float threshold, float timeout, string message)
        {
            Wait(threshold, timeout, message, string.Empty, 0, null, null);
        }

        public static void Wait(float threshold, float timeout, string message, string error, int buttonMask, DefaultHandler retryHandler, DefaultHandler okHandler)
        {
            // Waitting runs the action at once on a loaded waiting window, or first loads and
            // shows it and runs the action in the show handler.
            Waitting((waitting) => waitting.DoWaitCustom(threshold, timeout, message, error, buttonMask, retryHandler, okHandler));
        }

        public static void WaitMsgBox(string message, int buttonMask, DefaultHandler retryHandler, DefaultHandler okHandler)
        {
            Waitting((waitting) => waitting.DoMsgBox(message, buttonMask, retryHandler, okHandler));
        }

        public static void StopWaitting()
        {
            UIWindow window;
            // DoStop is called even when the waiting window is hidden; nothing happens before it
            // is loaded.
            if (ms_WaittingType != null && ms_Windows.TryGetValue(ms_WaittingType, out window))
            {
                ((UIWaittingBase)window).DoStop();
            }
        }

        private static void Waitting(Param1Handler<UIWaittingBase> action)
        {
            if (ms_WaittingType == null)
            {
                DebugHelper.LogWarning("UIManager has no waitting window");
                return;
            }
            UIWindow window;
            if (ms_Windows.TryGetValue(ms_WaittingType, out window))
            {
                action((UIWaittingBase)window);
                return;
            }
            // The show handler runs before DoShow, so the action sees the window before its first
            // OnInitialized.
            Show(ms_WaittingType, (win, data) => action((UIWaittingBase)win), null);
        }
        #endregion

        #region Internal
        internal static void RaiseRefresh(UIWindow window)
        {
            if (WindowRefreshEvent != null)
            {
                WindowRefreshEvent(window);
            }
        }

        internal static void ShowWindow(UIWindow window, object data, WindowAsynHandler handler)
        {
            if (window.windowGroup == UIWindowGroup.Window)
            {
                // Taking the window off the stack first keeps its own later hide from popping it
                // back.
                ms_Rollback.Remove(window);
                // Every other shown Window-group window is pushed in table order and hidden
                // without rollback, so with A shown, showing B pushes A and hiding B shows A
                // again.
                foreach (UIWindow other in WindowsOf(UIWindowGroup.Window, true))
                {
                    if (other != window)
                    {
                        ms_Rollback.Add(other);
                        HideWindow(other, false);
                    }
                }
            }

            // The handler runs before the show, so what it subscribes to this show is raised.
            if (handler != null)
            {
                // The handler runs before DoShow, so PostShowEvent subscribers it adds are raised
                // by this show.
                handler(window, data);
            }
            window.DoShow(data);
            if (WindowPostShowEvent != null)
            {
                WindowPostShowEvent(window);
            }
        }

        /// <summary>
        /// Hides a shown window; with rollback, hiding a Window-group window shows again the
        /// last one it hid.
        /// </summary>
        internal static void HideWindow(UIWindow window, bool rollback)
        {
            // Hiding a hidden window raises no events and pops nothing.
            if (!window.IsShow())
            {
                return;
            }
            window.DoHide();
            if (WindowPostHideEvent != null)
            {
                WindowPostHideEvent(window);
            }

            if (rollback && window.windowGroup == UIWindowGroup.Window && ms_Rollback.Count > 0)
            {
                // The top of the stack is popped even when it is a destroyed window, which is then
                // skipped.
                UIWindow previous = ms_Rollback[ms_Rollback.Count - 1];
                ms_Rollback.RemoveAt(ms_Rollback.Count - 1);
                if (previous != null)
                {
                    // This show in turn pushes any other shown Window-group window; the one just
                    // hidden is no longer shown, so it is not pushed.
                    ShowWindow(previous, previous.DoRequestShowByRollback(), null);
                }
            }
        }

        internal static void ShutdownWindow(UIWindow window)
        {
            // Hides without rollback, so shutting down the top window brings no other back.
            HideWindow(window, false);
            ms_Rollback.Remove(window);
            ms_Windows.Remove(window.GetType());
            window.DoShutdown();
            UnityEngine.Object.Destroy(window.gameObject);
        }

        private static List<UIWindow> WindowsOf(UIWindowGroup group, bool shownOnly)
        {
            List<UIWindow> result = new List<UIWindow>();
            foreach (UIWindow window in ms_Windows.Values)
            {
                // Null entries (destroyed windows) are skipped.
                if (window != null && window.windowGroup == group && (!shownOnly || window.IsShow()))
                {
                    result.Add(window);
                }
            }
            return result;
        }

        private static PendingShow Load(Type type)
        {
            PendingShow pending;
            // Loads during a pending one share it, so each type starts one asset load at a time.
            if (ms_Pending.TryGetValue(type, out pending))
            {
                return pending;
            }

            pending = new PendingShow();
            ms_Pending.Add(type, pending);
            string path = string.Format(windowPathFormat, type.Name);
            AssetManager.LoadObjectWrapper(path, 1, null, (args) =>
            {
                PendingShow request;
                // Drops a stale result: after Shutdown<T> and a new Show<T>, the first load finds
                // a different request here and returns.
                if (!ms_Pending.TryGetValue(type, out request) || request != pending)
                {
                    return;
                }
                ms_Pending.Remove(type);

                GameObject go = args.result as GameObject;
                UIWindow window = go == null ? null : go.GetComponent(type) as UIWindow;
                if (window == null)
                {
                    DebugHelper.LogWarning("Can not load window: " + path);
                }
                else
                {
                    Attach(window);
                    ms_Windows[type] = window;
                    // The prefab stays inactive until DoShow activates it.
                    go.SetActive(false);
                    window.DoPrepared();
                }

                // Loaded handlers run before the show, and with null on failure.
                for (int i = 0; i < pending.loadedHandlers.Count; ++i)
                {
                    pending.loadedHandlers[i](window);
                }
                // The handlers are combined into one multicast delegate so ShowWindow calls them
                // in the order they were added.
                if (window != null && pending.show)
                {
                    WindowAsynHandler handlers = null;
                    for (int i = 0; i < pending.handlers.Count; ++i)
                    {
                        handlers += pending.handlers[i];
                    }
                    ShowWindow(window, pending.data, handlers);
                }
            });
            return pending;
        }

        private static void Attach(UIWindow window)
        {
            Transform root = ms_Root;
            if (root == null && Instance != null)
            {
                root = Instance.transform;
            }
            if (root == null)
            {
                return;
            }
            // A child named after the group, e.g. "Window", is used when the root has one, else
            // the root itself; SetParent with false keeps the prefab's local transform.
            Transform parent = root.Find(window.windowGroup.ToString());
            window.transform.SetParent(parent != null ? parent : root, false);
            // Only the window's root object gets the layer; its children keep theirs.
            window.gameObject.layer = layer;
        }
        #endregion
    }
}
