// Stand-in for Unity's Application, Screen, SystemInfo and Debug: a Linux player whose data lives in the project's Assets/ folder; logs go to the console.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        OSXDashboardPlayer = 4,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17,
        WSAPlayerX86 = 18,
        WSAPlayerX64 = 19,
        WSAPlayerARM = 20
    }

    public enum ThreadPriority
    {
        Low = 0,
        BelowNormal = 1,
        Normal = 2,
        High = 4
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public enum DeviceType
    {
        Unknown = 0,
        Handheld = 1,
        Console = 2,
        Desktop = 3
    }

    public sealed partial class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static partial class Application
    {
        private static string ms_ProjectRoot;
        private static string ms_LoadedLevelName = string.Empty;
        private static int ms_LoadedLevel = 0;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>
        /// Every message that Debug logs.
        /// </summary>
        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null)
                handler(condition, stackTrace, type);
        }

        /// <summary>
        /// The project's folder (the one holding stubs/UnityEngine and Assets/): found upwards from
        /// the working directory, then from the program's folder.
        /// </summary>
        public static string projectRoot
        {
            get
            {
                if (ms_ProjectRoot == null)
                    ms_ProjectRoot = FindRoot(Directory.GetCurrentDirectory()) ?? FindRoot(AppContext.BaseDirectory) ?? Directory.GetCurrentDirectory();
                return ms_ProjectRoot;
            }
            set { ms_ProjectRoot = value; }
        }

        private static string FindRoot(string start)
        {
            for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
            {
                if (Directory.Exists(Path.Combine(d.FullName, "stubs", "UnityEngine")))
                    return d.FullName;
            }
            return null;
        }

        /// <summary>
        /// These are fixed values here, unlike Unity, which reports the platform and mode it
        /// actually runs in.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isLoadingLevel { get; internal set; }
        public static int targetFrameRate { get; set; } = -1;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;
        /// <summary>
        /// Unity returns the version set in the player settings, while this stub always gives 1.0.
        /// </summary>
        public static string version { get { return "1.0"; } }

        public static string dataPath { get { return Path.Combine(projectRoot, "Assets").Replace('\\', '/'); } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        /// <summary>
        /// Writable per-user data: Temp/persistent under the project root.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Path.Combine(projectRoot, "Temp", "persistent").Replace('\\', '/');
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string loadedLevelName { get { return ms_LoadedLevelName; } }

        /// <summary>
        /// Scenes are not shipped: loading one clears the scene (objects kept by DontDestroyOnLoad
        /// stay) and leaves it as Unity's new empty scene, with its camera tagged MainCamera at
        /// (0, 1, -10) looking along +z, under the new name. It also holds the level's ground as a
        /// flat terrain at height 0 on the Terrain layer, 1000 units square around the origin, all
        /// of it walkable as the navmesh stand-in has it.
        /// </summary>
        public static void LoadLevel(string name)
        {
            // The whole load happens within this call, unlike Unity, which finishes loading the
            // level in the next frame.
            PlayerLoop.UnloadScene();
            ms_LoadedLevelName = name ?? string.Empty;
            // There is no build list here, so a level loaded by name has index 0, and
            // OnLevelWasLoaded below receives 0.
            ms_LoadedLevel = 0;
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0f, 1f, -10f);
            camera.AddComponent<Camera>();
            GameObject terrain = new GameObject("Terrain");
            terrain.layer = LayerMask.NameToLayer("Terrain");
            terrain.transform.position = new Vector3(-500f, 0f, -500f);
            terrain.AddComponent<TerrainCollider>().size = new Vector3(1000f, 0f, 1000f);
            Time.LevelLoaded();
            foreach (GameObject go in PlayerLoop.GetRootObjects())
                go.BroadcastMessage("OnLevelWasLoaded", ms_LoadedLevel, SendMessageOptions.DontRequireReceiver);
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(index.ToString());
            ms_LoadedLevel = index;
        }

        /// <summary>
        /// Loads at the start of the next frame; the operation is done from then on.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            isLoadingLevel = true;
            PlayerLoop.AtNextFrame(() =>
            {
                LoadLevel(name);
                isLoadingLevel = false;
                op.Complete();
            });
            return op;
        }

        /// <summary>
        /// Ends the game: scripts get OnApplicationQuit, objects are destroyed, PlayerPrefs are
        /// saved, and the host stops running frames.
        /// </summary>
        public static void Quit()
        {
            if (PlayerLoop.quitRequested)
                return;
            PlayerLoop.quitRequested = true;
            // Within a frame the shutdown waits for the frame's end.
            if (!PlayerLoop.inFrame)
                PlayerLoop.Shutdown();
        }
    }

    public static partial class Screen
    {
        /// <summary>
        /// A fixed 1280 by 720 that code may set, unlike Unity, where width and height are
        /// read-only and report the real window.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static partial class SystemInfo
    {
        /// <summary>
        /// The device and graphics values are fixed here and report no GPU features, unlike Unity,
        /// which queries the hardware. Only the machine name, OS, processor count and architecture
        /// come from .NET.
        /// </summary>
        public static string deviceModel { get { return "stand-in"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string deviceUniqueIdentifier { get { return "00000000000000000000000000000000"; } }
        public static int graphicsDeviceID { get { return 0; } }
        public static string graphicsDeviceName { get { return "none"; } }
        public static string graphicsDeviceVendor { get { return "none"; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static string graphicsDeviceVersion { get { return "none"; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static int graphicsPixelFillrate { get { return 0; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static int maxTextureSize { get { return 4096; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static int supportedRenderTargetCount { get { return 1; } }
        public static bool supports3DTextures { get { return false; } }
        public static bool supportsAccelerometer { get { return false; } }
        public static bool supportsComputeShaders { get { return false; } }
        public static bool supportsGyroscope { get { return false; } }
        public static bool supportsImageEffects { get { return false; } }
        public static bool supportsInstancing { get { return false; } }
        public static bool supportsLocationService { get { return false; } }
        public static bool supportsRenderTextures { get { return false; } }
        public static bool supportsRenderToCubemap { get { return false; } }
        public static bool supportsShadows { get { return false; } }
        public static int supportsStencil { get { return 0; } }
        public static bool supportsVertexPrograms { get { return false; } }
        public static bool supportsVibration { get { return false; } }
        public static int systemMemorySize { get { return 4096; } }
    }

    public static partial class Debug
    {
        private static void Write(LogType type, string message)
        {
            string prefix = type == LogType.Log ? "" : "[" + type + "] ";
            Console.WriteLine(prefix + message);
            // The stack trace passed to logMessageReceived is always empty here, unlike Unity,
            // which passes the call stack when stack trace logging is on.
            Application.RaiseLog(message, string.Empty, type);
        }

        public static void Log(object message) { Write(LogType.Log, message == null ? "Null" : message.ToString()); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Write(LogType.Error, message == null ? "Null" : message.ToString()); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message);
            if (exception.StackTrace != null)
                Console.WriteLine(exception.StackTrace);
        }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
        public static void Break() { }
    }
}
