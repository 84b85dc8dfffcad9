/*
 * Static front to the installed AssetLoader. It subscribes to the loader's events and re-raises
 * them as its own static events, adding scene events for the handle of the latest scene load.
 * Object, source and scene overloads return invaildId when no loader is installed or the path is
 * empty. The Wrapper variants attach one-shot listeners to the static loaded and failed events, so
 * a handler runs once for its own handle and then detaches. Initialize must run before any load,
 * Update must be pumped each frame for results to arrive, and Shutdown detaches and drops the
 * loader.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using CoreSystem.Assistant;
using CoreSystem.Basis;

namespace CoreSystem.Asset
{
    public static class AssetManager
    {
        public static event DefaultEventHandler InitializeEvent;
        public static event DefaultEventHandler InitializedEvent;
        public static event Param1Handler<float> InitiatingEvent;
        public static event Param1Handler<float> DuplicateAssetEvent;
        public static event AssetEventHandler AssetLoadEvent;
        public static event AssetEventHandler AssetLoadingEvent;
        public static event AssetEventHandler AssetLoadedEvent;
        public static event AssetEventHandler AssetUnloadEvent;
        public static event AssetEventHandler AssetUnloadedEvent;
        public static event AssetEventHandler AssetLoadFailedEvent;

        public static event Param1Handler<string> SceneLoadEvent;
        public static event Param1Handler<string> SceneLoadedEvent;
        public static event Param2Handler<string, float> SceneLoadingEvent;

        public static AssetLoader loader
        {
            get { return ms_AssetLoader; }
        }

        public static AssetUpdater updater
        {
            get { return ms_AssetLoader.updater; }
        }

        /// <summary>
        /// Same value as AssetLoader.invaildId; returned whenever a request cannot be made.
        /// </summary>
        public const int invaildId = 0;

        private static AssetLoader ms_AssetLoader = null;
        /// <summary>
        /// Handle of the latest scene load. Events with this handle also raise the scene events,
        /// and a loaded or failed event resets it.
        /// </summary>
        private static int ms_CurrentSceneHandleId = 0;

        public static bool IsInit()
        {
            return null != ms_AssetLoader;
        }

        /// <summary>
        /// Subscribes before calling the loader's Initialize, so an InitializedEvent raised at once
        /// by a loader without an updater still arrives. InitializeEvent fires from inside the
        /// loader's Initialize, before its updater starts.
        /// </summary>
        public static void Initialize(AssetLoader assetLoader, AssetUpdater assetUpdater)
        {
            if (null == assetLoader)
            {
                Debug.LogException(new ArgumentNullException("assetLoader"));
                return;
            }

            ms_AssetLoader = assetLoader;

            ms_AssetLoader.AssetLoadEvent += OnAssetLoadEvent;
            ms_AssetLoader.AssetLoadingEvent += OnAssetLoadingEvent;
            ms_AssetLoader.AssetLoadedEvent += OnAssetLoadedEvent;
            ms_AssetLoader.AssetLoadFailedEvent += OnAssetLoadFailedEvent;
            ms_AssetLoader.AssetUnloadEvent += OnAssetUnloadEvent;
            ms_AssetLoader.AssetUnloadedEvent += OnAssetUnloadedEvent;

            ms_AssetLoader.InitializedEvent += OnLoaderInitialized;
            ms_AssetLoader.InitiatingEvent += OnAssetInitiatingEvent;

            ms_AssetLoader.Initialize(assetUpdater, delegate
            {
                if (InitializeEvent != null)
                    InitializeEvent();
            });
        }

        /// <summary>
        /// Unsubscribes after shutting the loader down; the reference is cleared even when it was
        /// already null.
        /// </summary>
        public static void Shutdown()
        {
            if (null != ms_AssetLoader)
            {
                ms_AssetLoader.Shutdown();

                ms_AssetLoader.InitializedEvent -= OnLoaderInitialized;
                ms_AssetLoader.InitiatingEvent -= OnAssetInitiatingEvent;

                ms_AssetLoader.AssetLoadEvent -= OnAssetLoadEvent;
                ms_AssetLoader.AssetLoadingEvent -= OnAssetLoadingEvent;
                ms_AssetLoader.AssetLoadedEvent -= OnAssetLoadedEvent;
                ms_AssetLoader.AssetLoadFailedEvent -= OnAssetLoadFailedEvent;
                ms_AssetLoader.AssetUnloadEvent -= OnAssetUnloadEvent;
                ms_AssetLoader.AssetUnloadedEvent -= OnAssetUnloadedEvent;
            }
            ms_AssetLoader = null;
        }

        public static void Update()
        {
            if (null != ms_AssetLoader)
                ms_AssetLoader.Update();
        }

        /// <summary>
        /// With a loader, the strategy takes the request when one is set, otherwise the loader
        /// does. Without a loader, a collection runs and its elapsed time in seconds is logged.
        /// </summary>
        public static void UnloadUnusedAssets(bool deepMode)
        {
            if (null != ms_AssetLoader)
            {
                if (null != ms_AssetLoader.strategy)
                    ms_AssetLoader.strategy.UnloadUnusedAssets(deepMode);
                else
                    ms_AssetLoader.UnloadUnusedAssets(deepMode);
            }
            else
            {
                float startTime = Time.realtimeSinceStartup;
                CoreUtility.GCCollect(deepMode);
                float touchTime = Time.realtimeSinceStartup - startTime;

                string desc = "Global collect touched";
                desc += " Time=" + touchTime.ToString("#.##");
                desc += " Mode=" + (deepMode ? "Deep" : "Normal");
                DebugHelper.Log(desc);
            }
        }

        public static int LoadObject(string assetPath)
        {
            return LoadObject(assetPath, 1, null);
        }

        public static int LoadObject(string assetPath, object appendData)
        {
            return LoadObject(assetPath, 1, appendData);
        }

        public static int LoadObject(string assetPath, int count)
        {
            return LoadObject(assetPath, count, null);
        }

        public static int LoadObject(string assetPath, int count, object appendData)
        {
            return LoadObject(assetPath, count, appendData, null);
        }

        /// <summary>
        /// Count is the number of result objects reserved for this caller in the shared load. The
        /// returned handle id identifies this caller in later events.
        /// </summary>
        public static int LoadObject(string assetPath, int count, object appendData, AssetEventHandler handler)
        {
            if (null == ms_AssetLoader || 0 == assetPath.Length)
                return invaildId;
            return ms_AssetLoader.LoadObject(assetPath, count, appendData, handler);
        }

        public static int LoadObjectWrapper(string assetPath, int count, object appendData, AssetEventHandler handler)
        {
            return LoadObjectWrapper(assetPath, count, appendData, handler, null);
        }

        /// <summary>
        /// Runs handler once, for the loaded or failed event of the returned handle, then removes
        /// both listeners. immetHandler goes to the loader as the request's own handler instead. A
        /// null handler makes this a plain LoadObject.
        /// </summary>
        public static int LoadObjectWrapper(string assetPath, int count, object appendData, AssetEventHandler handler, AssetEventHandler immetHandler)
        {
            if (null == handler)
                return LoadObject(assetPath, count, appendData, immetHandler);

            int handleId = invaildId;
            AssetEventHandler onAssetLoadedEvent = null;
            AssetEventHandler onAssetLoadFailedEvent = null;

            // handleId is captured by the closure and set after LoadObject returns, so the filter
            // compares against the real handle. AssetLoader raises these events from its Update,
            // after this method has returned.
            onAssetLoadedEvent = (args) =>
            {
                if (args.handleId != handleId)
                    return;

                handler(args);
                AssetLoadedEvent -= onAssetLoadedEvent;
                AssetLoadFailedEvent -= onAssetLoadFailedEvent;
            };

            onAssetLoadFailedEvent = (args) =>
            {
                if (args.handleId != handleId)
                    return;

                handler(args);
                AssetLoadedEvent -= onAssetLoadedEvent;
                AssetLoadFailedEvent -= onAssetLoadFailedEvent;
            };

            handleId = LoadObject(assetPath, count, appendData, immetHandler);
            // No listeners are added for a rejected request, since no event would ever remove
            // them.
            if (handleId != invaildId)
            {
                AssetLoadedEvent += onAssetLoadedEvent;
                AssetLoadFailedEvent += onAssetLoadFailedEvent;
            }

            return handleId;
        }

        /// <summary>
        /// Count 0 reserves no result objects for this caller, so its slice of any loaded results
        /// is empty.
        /// </summary>
        public static int LoadSource(string assetPath)
        {
            return LoadObject(assetPath, 0, null);
        }

        public static int LoadSource(string assetPath, object appendData)
        {
            return LoadObject(assetPath, 0, appendData);
        }

        public static int LoadSource(string assetPath, object appendData, AssetEventHandler handler)
        {
            if (null == ms_AssetLoader || 0 == assetPath.Length)
                return invaildId;
            return ms_AssetLoader.LoadObject(assetPath, 0, appendData, handler);
        }

        /// <summary>
        /// Same as the four-argument form with no immetHandler, routed through LoadObjectWrapper
        /// with count 0.
        /// </summary>
        public static int LoadSourceWrapper(string assetPath, object appendData, AssetEventHandler handler)
        {
            return LoadObjectWrapper(assetPath, 0, appendData, handler, null);
        }

        public static int LoadSourceWrapper(string assetPath, object appendData, AssetEventHandler handler, AssetEventHandler immetHandler)
        {
            if (null == handler)
                return LoadObject(assetPath, 0, appendData, immetHandler);

            int handleId = invaildId;
            AssetEventHandler onAssetLoadedEvent = null;
            AssetEventHandler onAssetLoadFailedEvent = null;

            onAssetLoadedEvent = (args) =>
            {
                if (args.handleId != handleId)
                    return;

                handler(args);
                AssetLoadedEvent -= onAssetLoadedEvent;
                AssetLoadFailedEvent -= onAssetLoadFailedEvent;
            };

            onAssetLoadFailedEvent = (args) =>
            {
                if (args.handleId != handleId)
                    return;

                handler(args);
                AssetLoadedEvent -= onAssetLoadedEvent;
                AssetLoadFailedEvent -= onAssetLoadFailedEvent;
            };

            handleId = LoadObject(assetPath, 0, appendData, immetHandler);
            if (handleId != invaildId)
            {
                AssetLoadedEvent += onAssetLoadedEvent;
                AssetLoadFailedEvent += onAssetLoadFailedEvent;
            }

            return handleId;
        }

        public static int LoadScene(string sceneName)
        {
            return LoadScene(sceneName, null);
        }

        public static int LoadScene(string sceneName, object appendData)
        {
            return LoadScene(sceneName, appendData, null);
        }

        /// <summary>
        /// Records the handle as the current scene, replacing any earlier one, so only the latest
        /// scene load raises scene events.
        /// </summary>
        public static int LoadScene(string sceneName, object appendData, AssetEventHandler handler)
        {
            if (null == ms_AssetLoader || 0 == sceneName.Length)
                return invaildId;
            ms_CurrentSceneHandleId = ms_AssetLoader.LoadScene(sceneName, appendData, handler);
            return ms_CurrentSceneHandleId;
        }

        /// <summary>
        /// Same one-shot pattern as LoadObjectWrapper, matched against the scene's handle;
        /// LoadScene is called without a handler of its own.
        /// </summary>
        public static int LoadSceneWrapper(string sceneName, object appendData, AssetEventHandler handler)
        {
            if (null == ms_AssetLoader || 0 == sceneName.Length)
                return invaildId;

            if (null == handler)
                return LoadScene(sceneName, appendData);

            int handleId = invaildId;
            AssetEventHandler onSceneLoadedEvent = null;
            AssetEventHandler onSceneLoadFailedEvent = null;

            onSceneLoadedEvent = (args) =>
            {
                if (args.handleId != handleId)
                    return;

                handler(args);
                AssetLoadedEvent -= onSceneLoadedEvent;
                AssetLoadFailedEvent -= onSceneLoadFailedEvent;
            };

            onSceneLoadFailedEvent = (args) =>
            {
                if (args.handleId != handleId)
                    return;

                handler(args);
                AssetLoadedEvent -= onSceneLoadedEvent;
                AssetLoadFailedEvent -= onSceneLoadFailedEvent;
            };

            handleId = LoadScene(sceneName, appendData);
            if (handleId != invaildId)
            {
                AssetLoadedEvent += onSceneLoadedEvent;
                AssetLoadFailedEvent += onSceneLoadFailedEvent;
            }

            return handleId;
        }

        public static int GenerateHandleId()
        {
            if (null == ms_AssetLoader)
                return invaildId;
            return ms_AssetLoader.GenerateHandleId();
        }

        public static bool CollectHandleId(int handleId)
        {
            if (null == ms_AssetLoader)
                return false;
            return ms_AssetLoader.CollectHandleId(handleId);
        }

        private static void OnLoaderInitialized()
        {
            if (null != InitializedEvent)
                InitializedEvent();
        }

        /// <summary>
        /// Raises the general event first, then, when the handle is the current scene, the scene
        /// event with args.name.
        /// </summary>
        private static void OnAssetLoadEvent(AssetEventArgs args)
        {
            if (null != AssetLoadEvent)
                AssetLoadEvent(args);
            if (args.handleId == ms_CurrentSceneHandleId)
            {
                if (null != SceneLoadEvent)
                    SceneLoadEvent(args.name);
            }
        }

        private static void OnAssetLoadingEvent(AssetEventArgs args)
        {
            if (null != AssetLoadingEvent)
                AssetLoadingEvent(args);
            if (args.handleId == ms_CurrentSceneHandleId)
            {
                if (null != SceneLoadingEvent)
                    SceneLoadingEvent(args.name, args.percentage);
            }
        }

        /// <summary>
        /// Listeners on AssetLoadedEvent, wrappers included, run before SceneLoadedEvent. The scene
        /// handle is then cleared, so later events with that id no longer count as scene events.
        /// </summary>
        private static void OnAssetLoadedEvent(AssetEventArgs args)
        {
            if (null != AssetLoadedEvent)
                AssetLoadedEvent(args);
            if (args.handleId == ms_CurrentSceneHandleId)
            {
                if (null != SceneLoadedEvent)
                    SceneLoadedEvent(args.name);
                ms_CurrentSceneHandleId = invaildId;
            }
        }

        /// <summary>
        /// A failed scene load clears the scene handle but raises no scene event.
        /// </summary>
        private static void OnAssetLoadFailedEvent(AssetEventArgs args)
        {
            if (null != AssetLoadFailedEvent)
                AssetLoadFailedEvent(args);
            if (args.handleId == ms_CurrentSceneHandleId)
                ms_CurrentSceneHandleId = invaildId;
        }

        private static void OnAssetUnloadEvent(AssetEventArgs args)
        {
            if (null != AssetUnloadEvent)
                AssetUnloadEvent(args);
        }

        private static void OnAssetUnloadedEvent(AssetEventArgs args)
        {
            if (null != AssetUnloadedEvent)
                AssetUnloadedEvent(args);
        }
        private static void OnAssetInitiatingEvent(float percentage)
        {
            if (null != InitiatingEvent)
                InitiatingEvent(percentage);
        }
    }
}
