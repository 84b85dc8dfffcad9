/*
 * MonoBehaviour that boots the application and pumps the AppInstance every frame. The first
 * AppStarter to wake becomes the instance, and later ones are queued and destroyed in LateUpdate.
 * Start, optionally after the SDK proxy's Init callback, picks the PlatformSetting for the running
 * platform and reads the remote and local version files unless assets come from Resources. It then
 * builds the asset loader and initializes AssetManager, and once that completes it creates the
 * class named by appClass and calls its Initialize. With manualStart, the AssetManager step waits
 * for ManualStart, which either runs it at once or sets a flag that is consumed when version setup
 * completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using CoreSystem.Components;

namespace CoreSystem.App
{
    /// <summary>
    /// 应用程序启动组件。请通过<see cref="AppInstance.Quit"/>来退出程序。
    /// </summary>
    [AddComponentMenu("SylaNo/Basis/AppStarter")]
    public sealed class AppStarter : MonoBehaviour
    {
        /// <summary>
        /// One entry per target platform; Initialize uses the first entry whose platform equals
        /// Application.platform.
        /// </summary>
        [Serializable]
        public class PlatformSetting
        {
            public RuntimePlatform platform;
            public string pathName = string.Empty;
            public AssetLoaderType assetLoader = AssetLoaderType.BundleLocal;
            public ThreadPriority loadingPriority = ThreadPriority.Low;
            public DebugLevel debugLevel = DebugLevel.Error;
            public bool debugMode = false;
        }

        // 整个应用程序的唯一逻辑入口实例的类名称
        public string appClass = string.Empty;
        /// <summary>
        /// Read by AppInstance.rootBoneName.
        /// </summary>
        public string boneRootName = "Bip01";
        /// <summary>
        /// Loaded by OnSetupVersionCompleted when manualStart is set and a different level is
        /// current.
        /// </summary>
        public string startLevelName = "Starter";
        //预加载文件的数量
        public int loadConcurrentCount = 5;
        // 从服务器上下载文件的超时时间
        public float remoteTimeout = 10.0f;
        /// <summary>
        /// Used only for BundleRemote; InitializeAssetManager appends a trailing '/' if one is
        /// missing.
        /// </summary>
        public string assetServerURL = string.Empty;
        public KeyCode screenshotKey = KeyCode.F12;
        /// <summary>
        /// When true, Start does not request AssetManager initialization; ManualStart must be
        /// called.
        /// </summary>
        public bool manualStart = false;
        public bool enableSDK = true;
        public List<PlatformSetting> platformSettings = new List<PlatformSetting>();

        private string m_AppVersion = "0.0.0.0";
        private string m_LocalVersion = "0.0.0.0";

        /// <summary>
        /// Set once version setup completes. Together with ms_NeedInitAssetMananger it makes the
        /// result independent of whether ManualStart comes before or after that point.
        /// </summary>
        private static bool ms_VersionAlreadySetup = false;
        private static bool ms_NeedInitAssetMananger = false;
        private static AudioListener ms_AudioListener = null;
        private static PlatformSetting ms_PlatformSetting = null;
        internal static AppStarter ms_Instance = null;
        /// <summary>
        /// Duplicate starters found in Awake; they are destroyed at the next LateUpdate.
        /// </summary>
        private static List<AppStarter> ms_DestroyList = new List<AppStarter>();

        public string appVersion
        {
            get
            {
                return m_AppVersion;
            }
        }

        public string localVersion
        {
            get
            {
                return m_LocalVersion;
            }
            internal set
            {
                m_LocalVersion = value;
            }
        }

        public static PlatformSetting platformSetting
        {
            get
            {
                return ms_PlatformSetting;
            }
        }

        public static AppStarter Instance
        {
            get
            {
                return ms_Instance;
            }
        }

        /// <summary>
        /// Initializes at once when the starter exists and versions are ready. Otherwise it only
        /// sets the flag that OnSetupVersionCompleted checks.
        /// </summary>
        public static void ManualStart()
        {
            if (Instance != null && ms_VersionAlreadySetup)
            {
                InitializeAssetManager();
            }
            else
            {
                ms_NeedInitAssetMananger = true;
            }
        }

        public static bool IsStart()
        {
            return AssetManager.IsInit();
        }

        /// <summary>
        /// Passing null re-enables the starter's own AudioListener, and passing any camera disables
        /// it. This does nothing if the starter's object has no listener.
        /// </summary>
        public static void CameraChanged(Camera target)
        {
            if (Instance == null)
            {
                return;
            }

            SwitchAudioListener(target);
        }

        /// <summary>
        /// The folder sits beside the data folder. For example, an adjusted path ending
        /// ".../Game/Game_Data" keeps everything up to and including the last '/' and becomes
        /// ".../Game/Screenshot". The file name joins local year, month, day, hour, minute, second
        /// and millisecond with '_', without zero padding.
        /// </summary>
        public static void Screenshot()
        {
            string dir = PathHelper.AdjustPath(Application.dataPath);
            int index = dir.LastIndexOf('/');
            if (index < 0) {
            	PathHelper.Combine(dir, "../Screenshot");
            }  else {
            	dir = dir.Substring( 0, index + 1 ) + "Screenshot";
            }
            if (!System.IO.Directory.Exists(dir)) {
                System.IO.Directory.CreateDirectory(dir);
            }

            System.DateTime now = System.DateTime.Now;
            string name = now.Year + "_" + now.Month + "_" + now.Day + "_" +
            	now.Hour + "_" + now.Minute + "_" + now.Second + "_" + now.Millisecond + ".png";
            string path = PathHelper.Combine( dir, name);
            Application.CaptureScreenshot(path);
            DebugHelper.Log("Screenshot: " + path);
        }

        /// <summary>
        /// The string form of StartCoroutine passes a single object argument, so the delegate
        /// travels as object and is cast back in CoroutineFunctorProcesser.
        /// </summary>
        internal Coroutine ExternalCoroutine(ReturnHandler<IEnumerator> functor)
        {
            return StartCoroutine("CoroutineFunctorProcesser", functor);
        }

        internal Coroutine ExternalCoroutine(Param1ReturnHandler<object, IEnumerator> functor, object param)
        {
            // The delegate and its argument are bundled into one struct because the string form
            // accepts only one argument.
            return StartCoroutine("CoroutineParamFunctorProcesser", new CoroutineFunctorInfo(functor, param));
        }

        /// <summary>
        /// Returns the functor's enumerator, which Unity then iterates as the coroutine body.
        /// </summary>
        private IEnumerator CoroutineFunctorProcesser(object param)
        {
            var functor = (ReturnHandler<IEnumerator>)param;
            return functor();
        }

        private IEnumerator CoroutineParamFunctorProcesser(object param)
        {
            var functorInfo = (CoroutineFunctorInfo)param;
            return functorInfo.paramFunctor(functorInfo.param);
        }

        /// <summary>
        /// The first starter wins. Later ones stay alive until LateUpdate destroys their objects.
        /// </summary>
        private void Awake()
        {
            if (ms_Instance != null)
            {
                ms_DestroyList.Add(this);
                return;
            }

            ms_Instance = this;
        }

        private void Start()
        {
            // Duplicate starters skip startup entirely.
            if (ms_Instance != this)
            {
                return;
            }

            // Without manualStart the flag is set now, so AssetManager is initialized as soon as
            // version setup completes.
            if (!manualStart)
            {
                ms_NeedInitAssetMananger = true;
            }

            if (AppInstance.sdkProxy != null)
            {
                // If Init returns false, Initialize runs immediately; otherwise it is left to the
                // callback handed to Init.
                if(!AppInstance.sdkProxy.Init(delegate
                {
                    Initialize();
                }))
                {
                    Initialize();
                }
            }
            else
            {
                Initialize();
            }
        }

        private void Update()
        {
            // These key checks run on every AppStarter, including duplicates that are waiting to
            // be destroyed.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                AppInstance.Quit();
                return;
            }

            if (Input.GetKeyUp(screenshotKey))
            {
                Screenshot();
            }

            if (ms_Instance == this)
            {
                // The debug level is reapplied every frame, so after the first Update it replaces
                // the Log level set in OnSetupVersionCompleted.
                if (ms_PlatformSetting != null)
                {
                    DebugHelper.Level = ms_PlatformSetting.debugLevel;
                }
                // The asset manager advances before the application's own update in each frame.
                AssetManager.Update();

                if (AppInstance.app != null)
                {
                    AppInstance.app.Update();
                }
            }
        }

        private void LateUpdate()
        {
            if (ms_Instance == this && AppInstance.app != null)
            {
                AppInstance.app.LateUpdate();
            }

            // 销毁多余的启动组件所在对象
            int removeCount = ms_DestroyList.Count;
            for (int i = 0; i < removeCount; i++)
            {
                CoreUtility.Destroy(ms_DestroyList[i].gameObject);
            }
            ms_DestroyList.Clear();
        }

        private void FixedUpdate()
        {
            if (ms_Instance == this && AppInstance.app != null)
            {
                AppInstance.app.FixedUpdate();
            }
        }

        /// <summary>
        /// Destroying the primary starter shuts the app down. DoShutdown's guard makes this a no-op
        /// if shutdown has already begun.
        /// </summary>
        private void OnDestroy()
        {
            if (ms_Instance == this && AppInstance.app != null)
            {
                AppInstance.app.DoShutdown();
            }
        }

        private void Initialize()
        {
            // If no entry matches, an exception is logged and startup stops here, so no asset
            // manager or app is created.
            for (int i = 0; i < platformSettings.Count; i++)
            {
                PlatformSetting iter = platformSettings[i];
                if (iter.platform == Application.platform)
                {
                    ms_PlatformSetting = iter;
                    break;
                }
            }

            if (ms_PlatformSetting == null)
            {
                DebugHelper.LogException(new NotImplementedException("The current platform no configuration information, please add " +
                    Application.platform.ToString() + " to platformSettings."));
                return;
            }

            // Bundle loaders need version strings first. The coroutine calls
            // OnSetupVersionCompleted when it finishes, while the Resource path calls it
            // synchronously below.
            if (ms_PlatformSetting.assetLoader != AssetLoaderType.Resource)
            {
                // 需要设置版本信息
                ExternalCoroutine(SetupVersion);
                return;
            }

            OnSetupVersionCompleted();
        }
        private static void SwitchAudioListener(Camera target)
        {
            if (ms_AudioListener == null)
            {
                return;
            }
            if (target == null)
            {
                ms_AudioListener.enabled = true;
            }
            else
            {
                ms_AudioListener.enabled = false;
            }
        }

        /// <summary>
        /// The app version is the whole text of version.txt fetched through WWW from
        /// PathHelper.AppUrl. The local version is the first line of the local version.txt, and any
        /// exception while reading it sets an empty string.
        /// </summary>
        private IEnumerator SetupVersion()
        {
            string appVersionURL = PathHelper.AppUrl("version.txt");
            WWW www = new WWW(appVersionURL);
            yield return www;

            if (www.text == null)
            {
                DebugHelper.LogError("Could not load application version file. \r\n" + appVersionURL);
            }
            else
            {
                m_AppVersion = www.text;
            }

            string versionPath = PathHelper.LocalPath("version.txt");
            try
            {
                System.IO.StreamReader sr = System.IO.File.OpenText(versionPath);
                if (sr != null)
                {
                    m_LocalVersion = sr.ReadLine();
                    sr.Close();
                }
            }
            catch (Exception)
            {
                m_LocalVersion = string.Empty;
            }

            OnSetupVersionCompleted();
        }

        /// <summary>
        /// Marks versions as ready so that a later ManualStart can initialize immediately. It also
        /// caches the listener used by SwitchAudioListener.
        /// </summary>
        private void OnSetupVersionCompleted()
        {
            Application.backgroundLoadingPriority = ms_PlatformSetting.loadingPriority;
            ms_VersionAlreadySetup = true;
            ms_AudioListener = GetComponent<AudioListener>();

            gameObject.AddComponent<ImmortalComponent>();

            DebugHelper.Level = DebugLevel.Log;

            // In manual mode the configured start level is loaded unless it is already the current
            // level.
            if (manualStart)
            {
                if (Application.loadedLevelName != startLevelName)
                {
                    Application.LoadLevel(startLevelName);
                }
            }

            // The flag is cleared before use so the pending request is consumed only once.
            if (ms_NeedInitAssetMananger)
            {
                ms_NeedInitAssetMananger = false;
                InitializeAssetManager();
            }
        }

        /// <summary>
        /// Keeps the screen awake. It then picks the loader by platform setting: Resource uses
        /// AssetDefaultLoader, the two bundle modes use AssetBundleLoader, and only BundleRemote
        /// also creates an HttpUpdater, so updater stays null otherwise. For example, a server URL
        /// of "cdn/assets" becomes "cdn/assets/".
        /// </summary>
        private static void InitializeAssetManager()
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            AssetLoader loader = null;
            AssetUpdater updater = null;
            switch (ms_PlatformSetting.assetLoader)
            {
                case AssetLoaderType.Resource:
                    loader = new AssetDefaultLoader();
                    break;
                case AssetLoaderType.BundleLocal:
                    loader = new AssetBundleLoader();
                    break;
                case AssetLoaderType.BundleRemote:
                    loader = new AssetBundleLoader();
                    string serverURL = Instance.assetServerURL;
                    if (serverURL.Length > 0 && serverURL[serverURL.Length - 1] != '/')
                    {
                        serverURL += '/';
                    }

                    updater = new HttpUpdater(serverURL, ms_PlatformSetting.pathName, Instance.remoteTimeout);
                    break;
            }

            // 设置加载器的使用策略
            loader.strategy = new AssetAutoStrategy();
            // Subscribing before Initialize ensures a completion raised during that call is still
            // received.
            AssetManager.InitializedEvent += Instance.OnInitializedAssetManager;
            AssetManager.Initialize(loader, updater);
        }

        /// <summary>
        /// The app is created from appClass only if none exists yet; its constructor registers it
        /// as AppInstance.app. Unsubscribing stops a later AssetManager initialization from running
        /// this again.
        /// </summary>
        private void OnInitializedAssetManager()
        {
            if (AppInstance.app == null)
            {
                RuntimeHelper.Instance(appClass);
            }

            AssetManager.InitializedEvent -= OnInitializedAssetManager;

            if (AppInstance.app == null || AppInstance.app == null)
            {
                DebugHelper.LogException(new Exception("Entry class is not exist or incorrect."));
                return;
            }

            AppInstance.app.Initialize();
        }

        /// <summary>
        /// Pairs a one-argument coroutine delegate with its argument so both fit in
        /// StartCoroutine's single object parameter.
        /// </summary>
        private struct CoroutineFunctorInfo
        {
            public object param;
            public Param1ReturnHandler<object, IEnumerator> paramFunctor;

            public CoroutineFunctorInfo(Param1ReturnHandler<object, IEnumerator> functor, object param)
            {
                paramFunctor = functor;
                this.param = param;
            }
        }
    }
}
