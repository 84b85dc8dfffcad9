using System.Collections.Generic;
using CoreSystem.App;
using CoreSystem.Asset;
using GameObj.Configs;
using Thrift.Transport;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Config loading as the program runs it: the asset manager with the Resource loader that
    /// AppStarter sets up, a table added to BinCfgManager and loaded from
    /// Assets/Resources/DataConfig, the player loop's frames (AppStarter updates the asset manager)
    /// with BinCfgManager.Update as the world calls it each frame.
    /// </summary>
    [Collection("PlayerLoop")]
    public class GameObjTests
    {
        [Fact]
        public void BinCfgManagerLoadsTableIntoItsHelper()
        {
            using StartedApp app = new StartedApp();
            Assert.IsType<AssetDefaultLoader>(AssetManager.loader);
            try
            {
                bool completed = false;
                BinCfgManager.OnAllCfgsLoadCompleted = () => completed = true;
                BinCfgManager.AddLoader(AniResCfgHelper.Instance);
                BinCfgManager.LoadAll();
                for (int frame = 0; frame < 10 && !BinCfgManager.IsAllCompleted(); ++frame)
                {
                    PlayerLoop.RunFrame();
                    BinCfgManager.Update();
                }

                Assert.True(completed);
                Assert.Equal(1f, BinCfgManager.LoadProgress());
                List<AniResCfgData> anis = AniResCfgHelper.Instance.GetAniList(1001);
                Assert.Equal(new[] { "Animations/1001/idle", "Animations/1001/attack" }, anis.ConvertAll(a => a.ani_path_));
                Assert.Equal(2, AniResCfgHelper.Instance.fight_ani_type_);
                Assert.Null(AniResCfgHelper.Instance.GetAniList(1002));
            }
            finally
            {
                BinCfgManager.OnAllCfgsLoadCompleted = null;
            }
        }

        [Fact]
        public void TalkElementsRoundTripThroughTheirTypeByte()
        {
            // A talk box keeps its elements as one blob: a count, then a type byte and a body each.
            TalkElemList written = new TalkElemList();
            TalkElementTask task = new TalkElementTask(new TalkElementTaskData());
            task.taskID = 7;
            task.text = "Find the smith";
            written.lst.Add(task);
            TBinaryData blob = new TBinaryData();
            blob.Clone(written.WriteElements());

            TalkElemList read = new TalkElemList();
            read.ReadElements(blob);

            TalkElementTask readTask = Assert.IsType<TalkElementTask>(Assert.Single(read.lst));
            Assert.Equal(7, readTask.taskID);
            Assert.Equal("Find the smith", readTask.text);
        }
    }
}
