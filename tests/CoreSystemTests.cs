using System.Collections.Generic;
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
                go.SetActive(false);
                AppStarter starter = go.AddComponent<AppStarter>();
                starter.appClass = "Tests.NoSuchEntryClass";
                starter.platformSettings.Add(new AppStarter.PlatformSetting { platform = Application.platform, assetLoader = AssetLoaderType.Resource });
                go.SetActive(true);

                Assert.False(AssetManager.IsInit());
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
    }
}
