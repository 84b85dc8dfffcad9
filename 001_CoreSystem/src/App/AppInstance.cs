/*
 * Base class for the single application object that the AppStarter component drives. The first
 * instance constructed registers itself as the static app and copies SystemInfo into a shared
 * DeviceInfo. AppStarter then calls Initialize once and forwards the per-frame Update, LateUpdate
 * and FixedUpdate calls, and each of these raises its event only after Initialize has run.
 * Initialize also subscribes to AssetManager scene-load events, which clear and then re-find a
 * cached scene camera. Quitting goes from Quit to RequestShutdown, optionally through the SDK
 * proxy's quit callback, and then to DoShutdown, which runs once, notifies root objects,
 * unsubscribes and exits.
 */
using System;
using System.Collections;
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using CoreSystem.Components;

namespace CoreSystem.App
{
    public abstract class AppInstance
    {
        /// <summary>
        /// Public static slot assigned by other code; nothing in this class writes it.
        /// </summary>
        public static GameObject mainRole = null;
        /// <summary>
        /// When set, Quit and RequestShutdown wait for the proxy's Quit callback before quitting,
        /// and AppStarter.Start routes its startup through the proxy's Init.
        /// </summary>
        public static ISDKProxy sdkProxy = null;

        /// <summary>
        /// One shared object for the whole process, refilled by UpdateDeviceInfo each time a
        /// constructor registers an instance.
        /// </summary>
        protected static DeviceInfo ms_DeviceInfo = new DeviceInfo();
        protected static AppInstance ms_Instance = null;
        /// <summary>
        /// Fallback for when Camera.main is null. It is cleared when a scene starts loading and
        /// refilled when the scene has loaded or on first request.
        /// </summary>
        protected static Camera ms_SceneCamera = null;

        public AppInstance()
        {
            // A second construction logs and returns early, so the first object stays registered
            // and the newer one neither becomes app nor refreshes device info.
            if (ms_Instance != null)
            {
                DebugHelper.LogException(new Exception("AppBase has already been initialized."));
                return;
            }

            initalProgress = 0f;

            ms_Instance = this;
            UpdateDeviceInfo();
        }

        public event DefaultEventHandler InitializeEvent;
        public event DefaultEventHandler InitializedEvent;
        public event DefaultEventHandler UpdateEvent;
        public event DefaultEventHandler LateUpdateEvent;
        public event DefaultEventHandler FixedUpdateEvent;
        public event DefaultEventHandler ShutdownEvent;

        public float initalProgress
        {
            get;
            protected set;
        }

        public static DeviceInfo deviceInfo
        {
            get
            {
                return ms_DeviceInfo;
            }
        }

        /// <summary>
        /// Falls back to "Bip01" before any AppStarter has woken, which matches AppStarter's
        /// default boneRootName.
        /// </summary>
        public static string rootBoneName
        {
            get
            {
                if (AppStarter.ms_Instance == null)
                    return "Bip01";

                return AppStarter.ms_Instance.boneRootName;
            }
        }

        public static AppInstance app
        {
            get
            {
                return ms_Instance;
            }
        }

        /// <summary>
        /// Prefers Camera.main. Otherwise it returns the cached camera, searching for one tagged
        /// MainCamera if the cache is empty, and it can still return null when no such camera
        /// exists.
        /// </summary>
        public static Camera sceneCamera
        {
            get
            {
                if (Camera.main == null)
                {
                    RetrieveSceneCamera();
                    return ms_SceneCamera;
                }
                return Camera.main;
            }
        }

        /// <summary>
        /// Reads and writes through a LockFrameComponent on the AppStarter's object, so
        /// AppStarter.Instance must exist. Reads give 0 when the component is absent, and writes
        /// are then dropped.
        /// </summary>
        public static float lockFrameRate
        {
            get
            {
                LockFrameComponent component = AppStarter.Instance.GetComponent<LockFrameComponent>();
                if (component != null)
                {
                    return component.lockFrameRate;
                }
                return 0f;
            }
            set
            {
                LockFrameComponent component = AppStarter.Instance.GetComponent<LockFrameComponent>();
                if (component != null)
                {
                    component.lockFrameRate = value;
                }
            }
        }

        /// <summary>
        /// Becomes true as soon as DoShutdown starts and stays true.
        /// </summary>
        public static bool shuttingdown
        {
            get
            {
                return app.m_Shuttingdown;
            }
        }

        protected bool m_IsInitialized = false;
        protected bool m_Shuttingdown = false;

        /// <summary>
        /// 初始化函数。
        /// 必须先调用此方法，再执行其他方法。
        /// </summary>
        public virtual bool Initialize()
        {
            // The flag makes repeat calls harmless: they return true without subscribing the scene
            // handlers again or raising InitializeEvent a second time. The method returns true in
            // every case.
            if (!m_IsInitialized)
            {
                m_IsInitialized = true;

                AssetManager.SceneLoadEvent += OnSceneLoad;
                AssetManager.SceneLoadedEvent += OnSceneLoaded;

                if (InitializeEvent != null)
                {
                    InitializeEvent();
                }
            }
            return true;
        }

        /// <summary>
        /// 执行更新。
        /// </summary>
        public virtual void Update()
        {
            // Before Initialize has run, the per-frame calls from AppStarter do nothing.
            if (m_IsInitialized)
            {
                // 更新回调
                if (UpdateEvent != null)
                {
                    UpdateEvent();
                }
            }
        }

        /// <summary>
        /// 执行晚于更新的更新。
        /// </summary>
        public virtual void LateUpdate()
        {
            if (m_IsInitialized)
            {
                // 更新回调
                if (LateUpdateEvent != null)
                {
                    LateUpdateEvent();
                }
            }
        }

        /// <summary>
        /// 执行帧率无关的更新。
        /// </summary>
        public virtual void FixedUpdate()
        {
            if (m_IsInitialized)
            {
                // 更新回调
                if (FixedUpdateEvent != null)
                {
                    FixedUpdateEvent();
                }
            }
        }

        /// <summary>
        /// Subclass hook that DoShutdown calls before raising ShutdownEvent, so subclass teardown
        /// runs ahead of event subscribers.
        /// </summary>
        protected virtual void Shutdown()
        {
            // empty
        }

        /// <summary>
        /// 退出游戏。编辑器下无效。
        /// </summary>
        public static void Quit()
        {
            // Three paths. With an app, the editor only logs a warning and a player goes through
            // RequestShutdown. With no app, it quits through the SDK proxy if one is set, and
            // otherwise quits directly.
            if (app != null)
            {
                if (Application.isEditor)
                {
                    DebugHelper.LogWarning("Can not exit game in editor, please manually exit.");
                    return;
                }

                app.RequestShutdown();
            }
            else if (sdkProxy != null)
            {
                sdkProxy.Quit(delegate
                {
                    CoreUtility.Quit();
                });
            }
            else
            {
                CoreUtility.Quit();
            }
        }

        /// <summary>
        /// 开始协程。
        /// </summary>
        /// <param name="functor"></param>
        /// <returns></returns>
        public static Coroutine StartCoroutine(ReturnHandler<IEnumerator> functor)
        {
            // AppInstance is not a MonoBehaviour, so the coroutine is hosted on the AppStarter.
            // With no starter it logs and returns null.
            if (AppStarter.ms_Instance == null)
            {
                DebugHelper.LogException(new ArgumentNullException("ms_Stater"));
                return null;
            }

            return AppStarter.ms_Instance.ExternalCoroutine(functor);
        }

        /// <summary>
        /// 开始协程。
        /// </summary>
        /// <param name="functor"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static Coroutine StartCoroutine(Param1ReturnHandler<object, IEnumerator> functor, object param)
        {
            if (AppStarter.ms_Instance == null)
            {
                DebugHelper.LogException(new ArgumentNullException("ms_Stater"));
                return null;
            }

            return AppStarter.ms_Instance.ExternalCoroutine(functor, param);
        }

        /// <summary>
        /// Subclasses call this when their own setup has finished; Initialize never raises
        /// InitializedEvent itself.
        /// </summary>
        protected void TouchInitialized()
        {
            if (InitializedEvent != null)
            {
                InitializedEvent();
            }
        }

        /// <summary>
        /// With an SDK proxy, the actual teardown is deferred until the proxy invokes the callback
        /// passed to its Quit.
        /// </summary>
        protected void RequestShutdown()
        {
            if (sdkProxy == null)
            {
                DoShutdown();
                return;
            }

            sdkProxy.Quit(delegate
            {
                DoShutdown();
            });
        }

        internal void DoShutdown()
        {
            // Both Quit and AppStarter.OnDestroy lead here, so the guard keeps teardown to a
            // single run and skips it entirely if Initialize never ran.
            if (!m_IsInitialized || m_Shuttingdown)
            {
                return;
            }

            // The flag is set before any hook or handler runs, so a re-entrant call made during
            // teardown stops at the guard above.
            m_Shuttingdown = true;

            Shutdown();

            if (ShutdownEvent != null)
            {
                ShutdownEvent();
            }

            // Only root objects are messaged, because BroadcastMessage already reaches every
            // child; messaging children too would deliver OnWillDestroy more than once.
            GameObject[] objects = ((GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject)));
            foreach (GameObject @object in objects)
            {
                if (@object.transform.parent != null)
                {
                    continue;
                }

                // 由于部分对象可以通过ImmortalComponent.Immortalize永生，所以销毁时通过广播通知对象的OnWillDestroy方法。
                // 前提条件是需要永生的对象的脚本类实现OnWillDestroy方法
                @object.BroadcastMessage("OnWillDestroy", SendMessageOptions.DontRequireReceiver);
            }

            AssetManager.SceneLoadEvent -= OnSceneLoad;
            AssetManager.SceneLoadedEvent -= OnSceneLoaded;

            CoreUtility.Quit();
        }

        protected virtual void OnSceneLoad(string sceneName)
        {
            // Cleared when loading starts so a camera from the outgoing scene is not handed out.
            ms_SceneCamera = null;
        }

        protected virtual void OnSceneLoaded(string sceneName)
        {
            if (Camera.main != null)
            {
                ms_SceneCamera = Camera.main;
            }
            else
            {
                RetrieveSceneCamera();
            }
        }

        /// <summary>
        /// Keeps a cached camera if there is one. Otherwise it takes the first camera found with
        /// the MainCamera tag and leaves the cache null when there is none.
        /// </summary>
        protected static void RetrieveSceneCamera()
        {
            if (ms_SceneCamera != null)
            {
                return;
            }

            Camera[] cameras = UnityEngine.Object.FindObjectsOfType<Camera>();
            foreach (var camera in cameras)
            {
                if (StringHelper.Equals(camera.tag, "MainCamera"))
                {
                    ms_SceneCamera = camera;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies each SystemInfo value into the shared DeviceInfo; deviceType is stored as the
        /// enum's integer value.
        /// </summary>
        protected void UpdateDeviceInfo()
        {
            ms_DeviceInfo.deviceModel = SystemInfo.deviceModel;
            ms_DeviceInfo.deviceName = SystemInfo.deviceName;
            ms_DeviceInfo.deviceType = (int)SystemInfo.deviceType;
            ms_DeviceInfo.deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
            ms_DeviceInfo.graphicsDeviceID = SystemInfo.graphicsDeviceID;
            ms_DeviceInfo.graphicsDeviceName = SystemInfo.graphicsDeviceName;
            ms_DeviceInfo.graphicsDeviceVendor = SystemInfo.graphicsDeviceVendor;
            ms_DeviceInfo.graphicsDeviceVendorID = SystemInfo.graphicsDeviceVendorID;
            ms_DeviceInfo.graphicsDeviceVersion = SystemInfo.graphicsDeviceVersion;
            ms_DeviceInfo.graphicsMemorySize = SystemInfo.graphicsMemorySize;
            ms_DeviceInfo.graphicsPixelFillrate = SystemInfo.graphicsPixelFillrate;
            ms_DeviceInfo.graphicsShaderLevel = SystemInfo.graphicsShaderLevel;
            ms_DeviceInfo.maxTextureSize = SystemInfo.maxTextureSize;
            ms_DeviceInfo.operatingSystem = SystemInfo.operatingSystem;
            ms_DeviceInfo.processorCount = SystemInfo.processorCount;
            ms_DeviceInfo.processorType = SystemInfo.processorType;
            ms_DeviceInfo.supportedRenderTargetCount = SystemInfo.supportedRenderTargetCount;
            ms_DeviceInfo.supports3DTextures = SystemInfo.supports3DTextures;
            ms_DeviceInfo.supportsAccelerometer = SystemInfo.supportsAccelerometer;
            ms_DeviceInfo.supportsComputeShaders = SystemInfo.supportsComputeShaders;
            ms_DeviceInfo.supportsGyroscope = SystemInfo.supportsGyroscope;
            ms_DeviceInfo.supportsImageEffects = SystemInfo.supportsImageEffects;
            ms_DeviceInfo.supportsInstancing = SystemInfo.supportsInstancing;
            ms_DeviceInfo.supportsLocationService = SystemInfo.supportsLocationService;
            ms_DeviceInfo.supportsRenderTextures = SystemInfo.supportsRenderTextures;
            ms_DeviceInfo.supportsRenderToCubemap = SystemInfo.supportsRenderToCubemap;
            ms_DeviceInfo.supportsShadows = SystemInfo.supportsShadows;
            ms_DeviceInfo.supportsStencil = SystemInfo.supportsStencil;
            ms_DeviceInfo.supportsVertexPrograms = SystemInfo.supportsVertexPrograms;
            ms_DeviceInfo.supportsVibration = SystemInfo.supportsVibration;
            ms_DeviceInfo.systemMemorySize = SystemInfo.systemMemorySize;
        }
    }
}
