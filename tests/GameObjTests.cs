using System.Collections.Generic;
using CoreSystem.App;
using CoreSystem.Asset;
using GameObj.Configs;
using Thrift.Transport;
using UnityEngine;
using CoreSystem.Basis;
using GameObj.Components;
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

        /// <summary>
        /// A bag update as the server sends it: a changed count reaches the listener as its delta,
        /// a new block is counted in whole, and a block told to close stays while it holds items.
        /// </summary>
        [Fact]
        public void BagChangesReportDeltasAndKeepClosedBlocksThatHoldItems()
        {
            BagData data = new BagData();
            data.blocks_[1] = Block(1, 10, 500, 5);
            data.blocks_[3] = Block(1, 30, 600, 1);
            BagComponent bag = new BagComponent();
            bag.Init(data);
            Map<long, int> deltas = null;
            bag.AllItemCountChange = (changes, reason) => deltas = changes;

            Map<sbyte, BagBlockData> update = new Map<sbyte, BagBlockData>();
            update[1] = Block(1, 10, 500, 8);
            update[3] = new BagBlockData();
            update[4] = Block(1, 40, 500, 2);
            bag.ApplyBagChanges(update, DataChangeReasons.UNKNOWN);

            Assert.Equal(new Map<long, int> { [10] = 3, [40] = 2 }, deltas);
            Assert.Equal(10, bag.GetItemCount(500));
            Assert.Equal(1, bag.GetItemCount(600));
            Assert.Same(data.blocks_[3], bag.GetBlockData(3));
            Assert.Equal(2, bag.GetItem(40).count_);
        }

        private static BagBlockData Block(sbyte capacity, long guid, int classId, int count)
        {
            BagBlockData block = new BagBlockData();
            block.capacity_ = capacity;
            ItemDataBase item = new ItemDataBase();
            item.guid_ = guid;
            item.class_id_ = classId;
            item.count_ = count;
            block.items_[guid] = item;
            return block;
        }
    }
}
