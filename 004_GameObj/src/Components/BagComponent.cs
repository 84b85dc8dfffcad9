/*
 * Holds the player's bag as one BagBlock per block number, built from BagData. Every block reports
 * its changes to OnItemCountChange, which keeps per-class totals in itemCountMap and per-guid
 * deltas in itemCountChangeMap. ApplyBagChanges applies a batch of block changes: a capacity of 0
 * removes the block, an unknown block is added, and any other block is merged. It then hands the
 * deltas and the reason to AllItemCountChange. CheckUseItem checks an item use against the config,
 * the item type, the daily limit and a configured condition.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon.Timer;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using System;
using System.Collections.Generic;
using RideKnapackFlag = ExtraAttr;
using UseableType = ItemTypes;

namespace GameObj.Components
{
    public class BagComponent
    {
        /// <summary>
        /// 背包中物品数量变化推送
        /// </summary>
        /// <param name="itemCountChangeMap">物品装备队列</param>
        /// <param name="reason">物品数量变化原因</param>
        public delegate void AllItemCountChangeHandler(Map<long, int> itemCountChangeMap, DataChangeReasons reason);

        private BagData bagData;

        /// <summary>
        /// Blocks by block number, kept in step with bagData.blocks_ by AddBlock and RemoveBlock.
        /// </summary>
        private Map<sbyte, BagBlock> bags = new Map<sbyte, BagBlock>();
        private Map<sbyte, BagBlockData> bagChanges = new Map<sbyte, BagBlockData>();  //背包待修改信息

        private Map<int, int> itemCountMap = new Map<int, int>(); //统计物品数量（用于获取物品）
        /// <summary>
        /// Filled by OnItemCountChange and sent out after ApplyBagChanges. Deltas are summed per
        /// guid, so a guid that changes twice in one batch holds its net change.
        /// </summary>
        private Map<long, int> itemCountChangeMap = new Map<long, int>(); //背包中物品数量发生变化，推送该队列(server不推送，以背包内数据为准）

        /// <summary>
        /// Receives the per-guid change map after every ApplyBagChanges. That map is the
        /// component's own instance and is cleared at the start of the next batch.
        /// </summary>
        public AllItemCountChangeHandler AllItemCountChange;
        /// <summary>
        /// Reused for every condition check and reset after each one.
        /// </summary>
        private EventParams runParams = new EventParams();

        /// <summary>
        /// 初始化背包
        /// </summary>
        /// <param name="bagData"></param>
        public void Init(BagData bagData)
        {
            // Each block is wired to OnItemCountChange before its Init runs, so its existing items
            // are counted into itemCountMap.
            this.bagData = bagData;

            foreach (var kv in bagData.blocks_)
            {
                BagBlock bagBlock = new BagBlock(kv.Value);
                bags[kv.Key] = bagBlock;

                bagBlock.ItemCountChange = OnItemCountChange;
                bagBlock.Init();
            }
        }

        public int GetItemCount(int classID)
        {
            int count = 0;
            // Reads the total that OnItemCountChange builds, summed over all blocks.
            itemCountMap.TryGetValue(classID, out count);

            return count;
        }

        public BagBlockData GetBlockData(sbyte block_type)
        {
            return bagData.blocks_[block_type];
        }

        public BagBlockData GetBlockChange(sbyte block_type)
        {
            return bagChanges[block_type];
        }

        public void RemoveItem(sbyte block_type, long guid)
        {
            BagBlockData bagBlockData = GetBlockData(block_type);
            // Removes the item straight from the data without reporting a count change, so
            // itemCountMap is not adjusted.
            bagBlockData.items_.Remove(guid);
        }

        /// <summary>
        /// 背包修改时，保存待修改信息（仅保存（new, new, new,...）或（new, not, not,...））
        /// </summary>
        /// <param name="block_type"></param>
        /// <param name="guid"></param>
        /// <param name="new_item"></param>
        public void OnChanges(sbyte block_type, long guid, ItemDataBase new_item)
        {
            BagBlockData bagBlockData = GetBlockChange(block_type);

            if (new_item == null)
            {
                // Clearing sets the pending entry's count to 0, which BagBlock.Replace later
                // treats as a removal; the entry must already exist in the pending block.
                bagBlockData.items_[guid].count_ = 0;
            }
            else
            {
                bagBlockData.items_[guid] = new_item;
            }
        }

        /// <summary>
        /// 根据物品ID获取物品
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public ItemDataBase GetFirstItem(int classID)
        {
            // Blocks are searched in the map's enumeration order, and the first match wins.
            foreach (var bag in bags.Values)
            {
                ItemDataBase item = bag.GetItem(classID);
                if (item != null)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// 根据物品GUID获取物品
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public ItemDataBase GetItem(long guid)
        {
            foreach (var bag in bags.Values)
            {
                ItemDataBase item = bag.Get(guid);
                if (item != null)
                    return item;
            } 
            return null;
        }

        /// <summary>
        /// 获取背包块
        /// </summary>
        /// <param name="blockNo"></param>
        /// <returns></returns>
        private BagBlock GetBlock(sbyte blockNo)
        {
            BagBlock block = null;
            bags.TryGetValue(blockNo, out block);
            return block;
        }

        /// <summary>
        /// 添加背包块
        /// </summary>
        /// <param name="blockNo">背包块编号</param>
        /// <param name="blockData">背包块</param>
        public void AddBlock(sbyte blockNo, BagBlockData blockData)
        {
            BagBlock block = new BagBlock(blockData);

            bagData.blocks_.Add(blockNo, blockData);
            bags[blockNo] = block;
            block.ItemCountChange = OnItemCountChange;
            block.Init();
        }

        /// <summary>
        /// 删除背包块
        /// </summary>
        /// <param name="blockNo"></param>
        /// <returns></returns>
        public bool RemoveBlock(sbyte blockNo)
        {
            // A missing block counts as removed. A block that still holds items is kept, and the
            // method returns false.
            BagBlock block = GetBlock(blockNo);
            if (block == null)
                return true;

            if (block.Size > 0 ) //包块中有物品不让删除
                return false;

            bagData.blocks_.Remove(blockNo);
            bags.Remove(blockNo);

            return true;
        }

        /// <summary>
        /// 检测物品是否可以使用
        /// </summary>
        /// <param name="player"></param>
        /// <param name="blockNo"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public bool CheckUseItem(LocalPlayer player, sbyte blockNo, long guid)
        {
            BagBlock bagBlock = GetBlock(blockNo);
            if (bagBlock == null)
            {
                DebugHelper.Log("使用物品: 物品不存在:" + guid);
                return false;
            }

            //1)不可使用
            ItemDataBase itemData = bagBlock.Get(guid);
            if (itemData == null)
            {
                DebugHelper.Log("使用物品: 物品不存在:" + guid);
                return false;
            }
            ItemCfgDataHelper itemCfg = ItemCfgHelper.Instance.Get(itemData.class_id_);
            if (itemCfg == null)
            {
                DebugHelper.Log("使用物品: 物品配置不存在:" + guid);
                return false;
            }
            if (itemData.count_ <= 0)
            {
                DebugHelper.Log("使用物品: 物品数量不足配置指定不可使用.");
                return false;
            }
            // Only item type 0 passes this check.
            switch (itemCfg.data.item_type_)
            {
                case 0:
                    break;
                default:
                    DebugHelper.Log("使用物品: 该类型物品不可使用.");
                    return false;
            }

            // A daily limit above 0 is checked against the stored use count for the class; a class
            // with no stored count has not been used. Example: a limit of 3 with 3 uses refuses
            // the item.
            short maxCount = player.PlayerDataComponent.GetItemDailyMaxUseCount(itemCfg);
            if (maxCount > 0)
            {
                short useCount = 0;
                if (bagData.items_use_count_.TryGetValue(itemCfg.data.class_id_, out useCount))
                    if (useCount >= maxCount)
                    {
                        DebugHelper.Log("使用物品: 物品数量不足配置指定不可使用.");
                        return false;
                    }
            }

            //2)使用条件
            runParams.self = player;
            // The condition's result is converted with Convert.ToBoolean. runParams is reset on
            // both outcomes, so the player reference is not kept.
            if (itemCfg.conditionCall != null && !Convert.ToBoolean(itemCfg.conditionCall.Execute(runParams)))
            {
                DebugHelper.Log("使用物品: 不满足物品使用条件.");
                runParams.Reset();
                return false;
            }
            runParams.Reset();

            return true;
        }

        /// <summary>
        /// 应用背包变化
        /// </summary>
        /// <param name="bagChanges">变化的背包</param>
        /// <param name="reason">装备数量变化的原因</param>
        public void ApplyBagChanges(Map<sbyte, BagBlockData> bagChanges, DataChangeReasons reason)
        {
            // The change map is cleared first, so it holds only this batch's deltas.
            if (itemCountChangeMap.Count != 0)
            {
                itemCountChangeMap.Clear();
            }

            foreach (var kv in bagChanges)
            {
                // A capacity of 0 in a change means the block is to be removed. If the block still
                // holds items, RemoveBlock keeps it and this change has no effect.
                if (kv.Value.capacity_ == 0)
                {
                    RemoveBlock(kv.Key);
                    continue;
                }

                BagBlock block = GetBlock(kv.Key);
                if (block == null)
                {
                    // A new block's items are reported through its Init, so they appear in this
                    // batch's delta map.
                    AddBlock(kv.Key, kv.Value);
                    continue;
                }

                block.ApplyBagChange(kv.Value);
            }

            if (AllItemCountChange != null)
            {
                AllItemCountChange(itemCountChangeMap, reason);
            }
        }

        private void OnItemCountChange(ItemDataBase item, int count, bool IsAdd)
        {
            //数量统计
            try
            {
                // The try path adds to an existing class total; when the lookup fails, the total
                // starts at the change. Example: a total of 5 and a change of -2 give 3.
                itemCountMap[item.class_id_] = itemCountMap[item.class_id_] + count;
            }
            catch
            {
                itemCountMap[item.class_id_] = count;
            }
            int prevChange = 0;
            itemCountChangeMap.TryGetValue(item.guid_, out prevChange);
            itemCountChangeMap[item.guid_] = prevChange + count;

            //装备统计 tipsFlag
            if (IsAdd)
            {
                // Only newly added guids are checked here: an equipment item whose flag value from
                // GetEquipExAttr is above 1 sets the backpack flag for its equipment slot.
                short flagChange = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)RideKnapackFlag.Old_Player_New_Item, item);
                ItemCfgDataHelper itemCfgData = ItemCfgHelper.Instance.Get(item.class_id_);

                if ((itemCfgData.data.item_type_ == (sbyte)(UseableType.EQUIP)) && flagChange > 1)
                {
                    UseableDataManager.Instance.SetBackPackFlag(itemCfgData.equipData.equip_pos_, true);
                }
            }
        }
    }
}
