/*
 * Three tests drive start-up and asset loading one frame at a time through PlayerLoop.RunFrame.
 * The first two configure an AppStarter on an inactive GameObject and then activate it. They
 * gather exception-level log text through Application.logMessageReceived and unhook the handler in
 * finally. The third works inside a StartedApp, counts AssetManager.AssetLoadEvent and polls
 * frames until its callbacks fire. All of them touch static state (the starter instance, the
 * platform setting, AssetManager), so they run in the "PlayerLoop" collection, which xUnit does
 * not run in parallel.
 */
using System.Collections.Generic;
using System.Reflection;
using CoreSystem.App;
using CoreSystem.Asset;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The start-up as the starting scene runs it: AppStarter picks the platform setting, brings up
    /// the asset manager with the Resource loader, then asks for the entry class by name.
    /// </summary>
    [Collection("PlayerLoop")]
    public class CoreSystemTests
    {
        [Fact]
        public void AppStarterInitializesAssetManagerThenReportsMissingEntryClass()
        {
            // Only LogType.Exception messages are kept; the assertions search them for a
            // substring.
            List<string> exceptions = new List<string>();
            Application.LogCallback onLog = (text, stack, type) =>
            {
                if (type == LogType.Exception)
                    exceptions.Add(text);
            };
            Application.logMessageReceived += onLog;
            try
            {
                GameObject go = new GameObject("AppStarter");
                // The object stays inactive until appClass and the platform setting are set, so
                // the starter sees them when it becomes active.
                go.SetActive(false);
                AppStarter starter = go.AddComponent<AppStarter>();
                starter.appClass = "Tests.NoSuchEntryClass";
                // This setting matches the running platform and asks for the Resource loader,
                // which the test later expects to see as an AssetDefaultLoader.
                starter.platformSettings.Add(new AppStarter.PlatformSetting { platform = Application.platform, assetLoader = AssetLoaderType.Resource });
                go.SetActive(true);

                Assert.False(AssetManager.IsInit());
                // A single frame is enough for the start-up to finish and for the bad entry class
                // to be reported.
                PlayerLoop.RunFrame();

                Assert.True(AppStarter.IsStart());
                Assert.IsType<AssetDefaultLoader>(AssetManager.loader);
                Assert.Null(AppInstance.app);
                Assert.Contains(exceptions, e => e.Contains("Entry class is not exist or incorrect."));
                Assert.NotNull(go.GetComponent<CoreSystem.Components.ImmortalComponent>());
            }
            finally
            {
                Application.logMessageReceived -= onLog;
            }
        }

        [Fact]
        public void AppStarterWithoutSettingForThisPlatformNeverCreatesAssetManager()
        {
            List<string> exceptions = new List<string>();
            Application.LogCallback onLog = (text, stack, type) =>
            {
                if (type == LogType.Exception)
                    exceptions.Add(text);
            };
            Application.logMessageReceived += onLog;
            // The private static instance field is kept so that finally can reset it after this
            // starter is destroyed.
            FieldInfo instance = typeof(AppStarter).GetField("ms_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            if (AppStarter.Instance != null) // another test's starter: the process goes back to unstarted
                StartedApp.Stop(AppStarter.Instance.gameObject);
            // Clears the cached platform setting so that the new starter must choose again, and
            // finds nothing.
            typeof(AppStarter).GetField("ms_PlatformSetting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            GameObject go = new GameObject("AppStarter");
            try
            {
                go.SetActive(false);
                AppStarter starter = go.AddComponent<AppStarter>();
                starter.appClass = "GameWorld.World";
                // Only Android is listed, so the expected message names Application.platform,
                // which the test takes not to be Android.
                starter.platformSettings.Add(new AppStarter.PlatformSetting { platform = RuntimePlatform.Android, assetLoader = AssetLoaderType.Resource });
                go.SetActive(true);
                PlayerLoop.RunFrame();
                // A second frame shows that nothing starts late either.
                PlayerLoop.RunFrame();

                Assert.False(AssetManager.IsInit());
                Assert.Null(AppStarter.platformSetting);
                Assert.Null(AppInstance.app);
                Assert.Null(go.GetComponent<CoreSystem.Components.ImmortalComponent>());
                Assert.Contains(exceptions, e => e.Contains("please add " + Application.platform + " to platformSettings"));
            }
            finally
            {
                Application.logMessageReceived -= onLog;
                Object.Destroy(go);
                // One frame lets the destruction happen before the instance field is cleared.
                PlayerLoop.RunFrame();
                instance.SetValue(null, null);
            }
        }

        /// <summary>
        /// Loads through AssetManager as the windows do: a missing path ends in one failure event
        /// with no result; a loaded prefab stays in AssetAutoStrategy, which serves the next request
        /// by cloning the kept source (no Load event, no second read) as many times as asked.
        /// </summary>
        [Fact]
        public void AssetManagerFailsMissingPathsAndClonesLoadedPrefabsFromItsCache()
        {
            using StartedApp app = new StartedApp();
            const string path = "Assets/Resources/Templates/P_T_Bullet.prefab";
            int loadEvents = 0;
            AssetEventHandler onLoad = (args) => loadEvents++;
            AssetManager.AssetLoadEvent += onLoad;
            try
            {
                AssetEventArgs missing = null, first = null, second = null;
                // The "tag" data must come back unchanged on the failure callback, with results
                // null.
                AssetManager.LoadObjectWrapper("Assets/Resources/Templates/NoSuch.prefab", 1, "tag", (args) => missing = args);
                AssetManager.LoadObjectWrapper(path, 1, null, (args) => first = args);
                // This polls for at most ten frames; a callback that never fires leaves its args
                // null and fails the asserts below.
                for (int frame = 0; frame < 10 && (missing == null || first == null); ++frame)
                    PlayerLoop.RunFrame();

                Assert.Equal("tag", missing.data);
                Assert.Null(missing.results);
                Assert.NotNull(first.result);
                // Two events, one for each request; the failed load counts too.
                Assert.Equal(2, loadEvents);

                AssetManager.LoadObjectWrapper(path, 2, null, (args) => second = args);
                for (int frame = 0; frame < 10 && second == null; ++frame)
                    PlayerLoop.RunFrame();

                // The count stays at 2: the cached source served the second request without a new
                // Load event.
                Assert.Equal(2, loadEvents);
                Assert.Same(first.source, second.source);
                Assert.Equal(2, second.results.Length);
                // Asking for 2 gives two separate clones of the same kept source.
                Assert.NotSame(second.results[0], second.results[1]);
                Assert.NotSame(first.result, second.result);
            }
            finally
            {
                AssetManager.AssetLoadEvent -= onLoad;
            }
        }
    }
}
