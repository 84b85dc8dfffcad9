/*
 * Keeps the local player's full server-sent record (FullPlayerInfo) and splits it among components
 * for bag, servants, tasks, hegemony, missions, activities and shop, which the constructor builds
 * in order. Most methods forward to one of those components. Methods that apply server changes
 * also set a dirty flag on PlayerDataComponent or the bag-refresh flag. Other methods read or
 * write fields of the record directly: currency and experience clamped at zero, bit-flag switches
 * for skills, game functions, VIP gifts and guide steps, and searches through mission and
 * equipment data. Bag UI refresh is deferred: ApplyBagChanges only sets a flag, and OnUpdate
 * raises BagDataChangeEvent once and clears it.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using UnityEngine;
using CoreSystem.Assistant;
using GameObj.Components;
using CoreSystem.Basis;
using GameObj.Configs;
using GameCommon;
using Thrift.Protocol;
using GameData;

using GameObj.Interfaces;
using GameObj.Assistant;
using Data;
/// <summary>
/// 实现本地角色的逻辑组件.
/// </summary>
namespace GameObj
{
    /// <summary>
    /// Locally controlled player. It owns the FullPlayerInfo given at construction, so every getter
    /// and every Change/Switch method reads or mutates that same object.
    /// </summary>
    public class LocalPlayer : Player, IServantOperationListenner
    {
        /// <summary>
        /// Raised from OnUpdate, not from ApplyBagChanges, so several bag changes applied before
        /// one update produce a single event.
        /// </summary>
        public event DefaultHandler BagDataChangeEvent;
        /// <summary>
        /// Set by ApplyBagChanges and cleared in OnUpdate right after BagDataChangeEvent is raised;
        /// it is the only link between the two.
        /// </summary>
        private bool needRefreshBagUI = false;//需要刷新背包UI

        protected BagComponent bagComponent;
        protected ServantComponent servantComponent;
        protected TaskComponent taskComponent;
        protected DailyTaskComponent dailytaskComponent;
        protected AchievementComponent achievementComponent;
        protected EmperorTaskComponent emperorTaskComponent;
        protected HegemonyComponent hegemonyComponent;
        protected MissionComponent missionComponent;
        /// <summary>
        /// Everything below reads and writes this one record, including the servant, bag and
        /// mission data passed to components at construction.
        /// </summary>
        protected FullPlayerInfo fullPlayerData;
        protected EquipGrowComponent euqipGrowComponet;
        protected ShopComponent shopComponet;

        /// <summary>
        /// Order matters: fullPlayerData is assigned first because the FullPlayerData property used
        /// further down for hegemony and mission data just returns this field. The data component's
        /// Init(this) runs after the core components exist, and each sub-component is initialised
        /// from its own slice of the record.
        /// </summary>
        public LocalPlayer(FullPlayerInfo data) : base(data)
        {
            fullPlayerData = data;
            yingzhiComponent = new YingZhiComponent();
            limitComponent = new LimitComponent();
            buffComponent = new BuffComponent(this);
            skillComponent = new SkillComponent(this);
            gameState = new StateMachine();
            dataComponent = new PlayerDataComponent(fullPlayerData);
            euqipGrowComponet = new EquipGrowComponent();
            dataComponent.Init(this);

            bagComponent = new BagComponent();
            bagComponent.Init(fullPlayerData.bag_data_);
            // Routes per-item count changes from the bag to OnItemChange, which passes them on to
            // the current scene if one is set.
            bagComponent.AllItemCountChange = OnItemChange;

            servantComponent = new ServantComponent();
            servantComponent.Init(fullPlayerData.servant_bag_data_, this);

            taskComponent = new TaskComponent();
            // Main, daily, achievement and emperor tasks each get their own TaskInfoHelper over
            // their own list in the record, so their progress is tracked separately.
            taskComponent.Init(new TaskInfoHelper(fullPlayerData.task_datas_));

            dailytaskComponent = new DailyTaskComponent();
            dailytaskComponent.Init(new TaskInfoHelper(fullPlayerData.daily_task_datas_));

            achievementComponent = new AchievementComponent();
            achievementComponent.Init(new TaskInfoHelper(fullPlayerData.achievement_datas_));

            emperorTaskComponent = new EmperorTaskComponent();
            emperorTaskComponent.Init(new TaskInfoHelper(fullPlayerData.emperor_task_datas_));

            hegemonyComponent = new HegemonyComponent();
            hegemonyComponent.Init(FullPlayerData.hegemony_data_);

            missionComponent = new MissionComponent();
            missionComponent.Init(FullPlayerData.mission_track_);

            activityComponent = new ActivityComponent();
            activityComponent.Init(fullPlayerData.activity_stats_);

            shopComponet = new ShopComponent();
            shopComponet.Init(fullPlayerData.purchase_track_);
        }

        public ServantComponent GetServantComponent()
        {
            return servantComponent;
        }

        public FullPlayerInfo FullPlayerData
        {
            get { return fullPlayerData; }
        }

        public PlayerDataComponent PlayerDataComponent
        {
            // Casts the base-class dataComponent, so this only works while it holds a
            // PlayerDataComponent; the setter stores any value without checking.
            get { return (PlayerDataComponent)dataComponent; }
            set { this.dataComponent = value; }
        }

        //获取上局的随机种子
        public short GerFightRandomSeed()
        {
            return fullPlayerData.fight_random_seed_;
        }

        public long GetLoginTime()
        {
            return fullPlayerData.login_time_;
        }

        //自动经验强化材料的选择
        public ItemDataBase GetStarUpAutoExpend(ItemDataBase itemdata)
        {
            // Scans bag block 1, the block whose changes set EquipBagDataDirty in ApplyBagChanges,
            // for another item usable as material for itemdata. Returns null if nothing matches.
            ItemDataBase chooseItem = null;
            var bagdata = GetBagComponent().GetBlockData(1).items_;
            // Candidates must match itemdata on class_id_ and on this GetEquipExAttr(2, …) value,
            // and must not be itemdata itself (same guid_).
            var sourceNumber = CalcFunctionHelper.Instance.GetEquipExAttr(2, itemdata);
            var itor = bagdata.GetEnumerator();
            while (itor.MoveNext())
            {
                if (itor.Current.Value.class_id_ == itemdata.class_id_)
                {
                    if (itor.Current.Value.guid_ != itemdata.guid_)
                    {
                        //已星阶等级筛选
                        var exNumber = CalcFunctionHelper.Instance.GetEquipExAttr(2, itor.Current.Value);
                        if (sourceNumber == exNumber)
                        {
                            // The first qualifying item becomes the choice; later items only
                            // replace it through the comparisons below.
                            if (chooseItem == null)
                            {
                                chooseItem = itor.Current.Value;
                            }                              
                            else
                            {
                                //已红装：精，攻，防属性进行筛选
                                var exAttr = CalcFunctionHelper.Instance.GetEquipExAttr(4, chooseItem);
                                var attAttr = CalcFunctionHelper.Instance.GetEquipExAttr(1, chooseItem);
                                var defAttr = CalcFunctionHelper.Instance.GetEquipExAttr(0, chooseItem);
                                var exAttr2 = CalcFunctionHelper.Instance.GetEquipExAttr(4, itor.Current.Value);
                                var attAttr2 = CalcFunctionHelper.Instance.GetEquipExAttr(1, itor.Current.Value);
                                var defAttr2 = CalcFunctionHelper.Instance.GetEquipExAttr(0, itor.Current.Value);
                                if (attAttr2 > attAttr)
                                {
                                    chooseItem = itor.Current.Value;
                                }
                                else if (defAttr2 > defAttr)
                                {
                                    chooseItem = itor.Current.Value;
                                }
                                else if (exAttr2 > exAttr)
                                {
                                    chooseItem = itor.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            //自动退出
            return chooseItem;
        }

        /// <summary>
        /// Reused buffer that GetAllEquip clears and refills on every call; callers receive this
        /// same list instance.
        /// </summary>
        protected List<ItemDataBase> all_equip = new List<ItemDataBase>();

        public List<ServantItemData> GetAllServant()
        {
            // Sorts a copy of the servant list, so the order stored in servant_bag_data_ is left
            // as it is.
            var bagdata = new List<ServantItemData>(fullPlayerData.servant_bag_data_.items_);
            bagdata.Sort((a, b) =>
                             {
                                 // Within one status, higher config quality_ comes first, then
                                 // higher class_id_. Servants with the same status, quality and
                                 // class_id_ compare equal.
                                 if (a.status_ == b.status_)
                                 {
                                     var acfg = ServantCfgHelper.Instance.GetAttrCfg(a.class_id_);
                                     var bcfg = ServantCfgHelper.Instance.GetAttrCfg(b.class_id_);
                                     if (acfg.quality_ < bcfg.quality_)//更改为品质筛选
                                         return 1;
                                     else if (acfg.quality_ > bcfg.quality_)
                                         return -1;

                                     if (a.class_id_ > b.class_id_)
                                         return -1;
                                     else if (a.class_id_ < b.class_id_)
                                         return 1;
                                 }
                                 else
                                 {
                                     // Across different statuses, status 0 always sorts last and
                                     // nonzero statuses sort ascending. E.g. statuses [0, 2, 1]
                                     // become [1, 2, 0].
                                     if (a.status_ == 0)//出现排序在后
                                         return 1;
                                     else if(b.status_ == 0)
                                         return -1;
                                     else if (a.status_ > b.status_)
                                         return 1;
                                     return -1;
                                 }
                                 return 0;
                             });
            return bagdata;
        }


        protected List<ItemDataBase> all_talents = new List<ItemDataBase>();
        protected List<ItemDataBase> all_item = new List<ItemDataBase>();
        public Map<sbyte, List<short>> servant_map_ = new Map<sbyte, List<short>>();
        public long update_time_ = 0;

        public List<ItemDataBase> GetAllItem()
        {
            // Clears and refills the shared all_item list from bag block 0 on every call, so a
            // list returned earlier changes when this runs again.
            all_item.Clear();
            var a2 = fullPlayerData.bag_data_.blocks_[0].items_.Values;
            all_item.AddRange(a2);
            all_item.Sort((a, b) =>
                          {
                              // Sort key: item config quality_ descending, then class_id_
                              // descending. Equal pairs keep no guaranteed order, because
                              // List.Sort is not stable.
                              var a_config = ItemCfgHelper.Instance.Get(a.class_id_);
                              var b_config = ItemCfgHelper.Instance.Get(b.class_id_);
                              var aitem_quality = a_config.data.quality_;
                              var bitem_quality = b_config.data.quality_;
                              if (aitem_quality > bitem_quality)  //通过品质排序
                                  return -1;
                              else if (aitem_quality < bitem_quality)
                                  return 1;
                              //>通过ID递减排序
                              if (a.class_id_ > b.class_id_)
                                  return -1;
                              else if (a.class_id_ < b.class_id_)
                                  return 1;
                              return 0;
                          });
            return all_item;
        }
        public List<ItemDataBase> GetAllEquip()
        {
            // Builds two groups sorted separately and appends them: equipment worn by servants
            // first, then equipment in bag block 1. An item from the second group can sort lower
            // than a worse item from the first.
            all_equip.Clear();
            var a = new List<ItemDataBase>();
            //装备
            var items = servantComponent.Bag.Data.items_;
            // Collects the equips_ values of every servant in the servant bag, whatever each
            // servant's status.
            for (int i = 0; i < items.Count; ++i)
            {
                a.AddRange(items[i].equips_.Values);
            }
            //排序
            a.Sort((a2, b) =>
                   {
                       // Both groups use the same key: GetEquipExAttr(2, …) descending, then
                       // class_id_ descending.
                       var lev1 = CalcFunctionHelper.Instance.GetEquipExAttr(2, a2);
                       var lev2 = CalcFunctionHelper.Instance.GetEquipExAttr(2, b);
                       if (lev1 > lev2)
                           return -1;
                       else if (lev1 < lev2)
                           return 1;

                       if (a2.class_id_ > b.class_id_)
                           return -1;
                       else if (a2.class_id_ < b.class_id_)
                           return 1;
                       return 0;
                   });

            //将背包中的物品也压入进行排序
            var bagEquips = new List<ItemDataBase>();
            var items2 = GetBagComponent().GetBlockData(1).items_;
            bagEquips.AddRange(items2.Values);
            bagEquips.Sort((a2, b) =>
                   {
                       var lev1 = CalcFunctionHelper.Instance.GetEquipExAttr(2, a2);
                       var lev2 = CalcFunctionHelper.Instance.GetEquipExAttr(2, b);
                       if (lev1 > lev2)
                           return -1;
                       else if (lev1 < lev2)
                           return 1;

                       if (a2.class_id_ > b.class_id_)
                           return -1;
                       else if (a2.class_id_ < b.class_id_)
                           return 1;
                       return 0;
                   });
            all_equip.AddRange(a);
            all_equip.AddRange(bagEquips);
            return all_equip;
        }

        /// <summary>
        /// Rebuilds and re-sorts the whole equipment list on each lookup, which also clears and
        /// refills a list an earlier GetAllEquip caller may still hold. Returns the first item with
        /// the given guid_, or null.
        /// </summary>
        public ItemDataBase GetEquip(long guid)
        {
            var equip = this.GetAllEquip();
            for (var i = 0; i < equip.Count; ++i)
            {
                if (equip[i].guid_ == guid)
                {
                    return equip[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the val_ of the first base attribute whose attr_type_ matches. Returns 0 both
        /// when the equipment isn't found and when the attribute is absent, so callers can't tell
        /// the two cases apart.
        /// </summary>
        public int GetEquipAttr(sbyte attr_type, long guid)
        {
            var equip = GetEquip(guid);
            if (equip == null)
                return 0;
            for (var i = 0; i < equip.attrs_.Count; ++i)
            {
                var att = equip.attrs_[i];
                if (att.attr_type_ == attr_type)
                {
                    return att.val_;
                }
            }
            return 0;
        }

        /// <summary>
        /// Same lookup as GetEquipAttr but over extra_attrs_; it reads the equipment's stored list
        /// directly, not through CalcFunctionHelper.
        /// </summary>
        public int GetEquipExAttr(sbyte attr_type, long guid)
        {
            var equip = GetEquip(guid);
            if (equip == null)
                return 0;
            for (var i = 0; i < equip.extra_attrs_.Count; ++i)
            {
                var att = equip.extra_attrs_[i];
                if (att.attr_type_ == attr_type)
                {
                    return att.val_;
                }
            }
            return 0;
        }

        public ServantItemData GetServantData(long guid)
        {
            return servantComponent.Bag.Get(guid);
        }

        public bool CheckServantFate(short classID)
        {
            return servantComponent.Bag.CheckFate(classID);
        }

        public BagComponent GetBagComponent()
        {
            return bagComponent;
        }
        public HegemonyComponent GetHegemonyComponent()
        {
            return hegemonyComponent;
        }

        /// <summary>
        /// Like GetAllEquip, it reuses a shared buffer: learned talents of every servant come
        /// first, then the talents in bag block 2, with no sorting.
        /// </summary>
        public List<ItemDataBase> GetAllTalents()
        {
            this.all_talents.Clear();
            var a = new List<ItemDataBase>();
            var items = servantComponent.Bag.Data.items_;
            for (int i = 0; i < items.Count; ++i)
            {
                a.AddRange(items[i].talents_.learned_talents_.Values);
            }

            var b = new List<ItemDataBase>();
            var items2 = GetBagComponent().GetBlockData(2).items_;
            b.AddRange(items2.Values);

            all_talents.AddRange(a);
            all_talents.AddRange(b);

            return all_talents;
        }


        public bool isFirstTalent(ItemDataBase dataBase)
        {
            // The owner lookup runs only when owner_guid_ exceeds 100; otherwise the result is
            // false. It then compares against the learned talent stored under key 0 of the owner's
            // talent map.
            if (dataBase.owner_guid_ > 100)
            {

                ServantItemData itemData = GetServantData(dataBase.owner_guid_);
                if (itemData.talents_.learned_talents_[0].guid_ == dataBase.guid_)
                    return true;

            }
            return false;
        }

        /// <summary>
        /// Walks only bag block 2 with the Map's Begin/Next cursor and returns the first item whose
        /// class_id_ matches. Returns null if the component, block or item map is missing.
        /// </summary>
        public ItemDataBase GetTalentByBag(int talentId)
        {
            var bagComponent = GetBagComponent();
            if (bagComponent == null)
                return null;
            var block = bagComponent.GetBlockData(2);
            if (block == null || block.items_ == null)
                return null;

            var itor = block.items_;
            itor.Begin();
            while (itor.Next())
            {
                if (itor.Value.class_id_ == talentId)
                {
                    return itor.Value;
                }
            }
            return null;
        }


        /// <summary>
        /// Searches servants' learned talents before bag talents, because that is the order
        /// GetAllTalents builds its list in.
        /// </summary>
        public ItemDataBase GetTalentByAll(int talentId)
        {
            var items = GetAllTalents();
            for (int i = 0; i < items.Count; ++i)
            {
                if (items[i].class_id_ == talentId)
                {
                    return items[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the map key, the slot position, of the first learned talent with a matching
        /// class_id_, or -1 if the servant hasn't learned it. The servant must exist, since its
        /// data is dereferenced directly.
        /// </summary>
        public sbyte GetTalentEquipPos(long servantGuid, int talentClassID)
        {
            var serv = GetServantData(servantGuid);
            serv.talents_.learned_talents_.Begin();
            while (serv.talents_.learned_talents_.Next())
            {
                if (serv.talents_.learned_talents_.Value.class_id_ == talentClassID)
                {
                    return serv.talents_.learned_talents_.Key;
                }
            }
            return -1;
        }

        /// <summary>
        /// Treats a talent the servant hasn't learned (position -1) as adding no levels.
        /// </summary>
        public sbyte GetTalentEquipAddLevel(long servantGuid, int talentClassID)
        {
            var pos = GetTalentEquipPos(servantGuid, talentClassID);
            if (pos == -1)
                return 0;
            return GetTalentEquipPosAddLevel(servantGuid, pos);
        }

        public sbyte GetTalentEquipPosAddLevel(long servantGuid, sbyte pos)
        {
            var serv = GetServantData(servantGuid);
            TalentPosData t;
            // Positions with no entry in learned_talents_pos_ add 0 extra levels.
            if (serv.talents_.learned_talents_pos_.TryGetValue(pos, out t))
            {
                return t.extra_level_;
            }
            return 0;
        }
        public void ChangeExp(int val)
        {
            // Applies the delta and clamps at zero. E.g. exp 5 and val -8 give -3, which becomes
            // 0. The field is written only when the result differs.
            var result = fullPlayerData.exp_ + val;
            result = result < 0 ? 0 : result;

            if (result == fullPlayerData.exp_)
                return;
            fullPlayerData.exp_ = result;
        }

        public void ChangeVipExp(int val)
        {
            // Same clamp-at-zero rule as ChangeExp, applied to VIP experience.
            var result = fullPlayerData.vip_exp_ + val;
            result = result < 0 ? 0 : result;

            if (result == fullPlayerData.vip_exp_)
                return;
            fullPlayerData.vip_exp_ = result;
        }

        public void ChangeSilverMoney(int val)
        {
            // Same clamp-at-zero rule, applied to silver money.
            var result = fullPlayerData.silver_money_ + val;
            result = result < 0 ? 0 : result;

            if (result == fullPlayerData.silver_money_)
                return;
            fullPlayerData.silver_money_ = result;
        }

        public void ChangeGoldMoney(int val)
        {
            // Same clamp-at-zero rule, applied to gold money.
            var result = fullPlayerData.gold_money_ + val;
            result = result < 0 ? 0 : result;

            if (result == fullPlayerData.gold_money_)
                return;
            fullPlayerData.gold_money_ = result;
        }

        public bool HasEnoughMoney(sbyte payType, long price, int itemId)
        {
            // payType 1 checks gold money, 0 checks silver money, and 2 checks the bag count of
            // itemId; itemId is used only in case 2. Any other payType returns false.
            switch (payType)
            {
                case 1:
                    return price <= this.fullPlayerData.gold_money_;

                case 0:
                    return price <= this.fullPlayerData.silver_money_;

                case 2:
                    int count = this.GetItemCount(itemId);
                    return price <= count;
            }
            return false;
        }

        public EquipGrowComponent GetEquipGrowComponet()
        {
            return euqipGrowComponet;
        }

        public ShopComponent GetShopComponet()
        {
            return shopComponet;
        }

        public void ApplyShopInfo(Map<sbyte, ShopShelfData> Commodity_data, long time)
        {
            shopComponet.ApplyShopInfo(Commodity_data, time);
            // The dirty flag is set after the shop component has taken the new data, so anything
            // reacting to the flag sees the update.
            PlayerDataComponent.ShopInfoDirty = true;
        }

        public void ApplyPurchaseTrackChange(Map<int, PurchaseLimitData> new_track)
        {
            shopComponet.UpdatePurchaseTrack(new_track);
            // Same pattern as ApplyShopInfo, for the purchase limit tracking.
            PlayerDataComponent.PurchaseTrackDirty = true;
        }

        public ActivityComponent GetActivityComponent()
        {
            return activityComponent;
        }

        public void ApplyActiviyChanges(Map<short, ActivityStatus> changes)
        {
            // Only the statuses listed in changes are overwritten; activities not in the map keep
            // their current status.
            var itor = changes.GetEnumerator();
            while (itor.MoveNext())
            {
                activityComponent.SetActivityStatus(itor.Current.Key, itor.Current.Value);
            }
        }

        public bool CheckUseItem(sbyte blockNo, long guid)
        {
            return bagComponent.CheckUseItem(this, blockNo, guid);
        }
        public int GetItemCount(int classID)
        {
            return bagComponent.GetItemCount(classID);
        }
        public ItemDataBase GetFirstItem(int classID)
        {
            return bagComponent.GetFirstItem(classID);
        }
        public ItemDataBase GetItem(long guid)
        {
            return bagComponent.GetItem(guid);
        }

        private void OnItemChange(Map<long, int> itemCountChangeMap, DataChangeReasons reason)
        {
            // With no current scene the item-count notification is dropped, not queued.
            if (CurrScene != null)
            {
                CurrScene.OnLocalPlayerItemChange(itemCountChangeMap, reason);
            }
        }

        public void ApplyBagChanges(Map<sbyte, BagBlockData> changes, DataChangeReasons reason)
        {
            // Applies the changes and then marks the bag UI for refresh on the next OnUpdate. The
            // data-component dirty flags are set per block: block 1 sets EquipBagDataDirty and
            // block 0 sets ItemBagDataDirty; other blocks set neither.
            bagComponent.ApplyBagChanges(changes, reason);
            needRefreshBagUI = true;

            if (changes.ContainsKey((sbyte)1))
            {
                PlayerDataComponent.EquipBagDataDirty = true;
            }
            if (changes.ContainsKey((sbyte)0))
            {
                PlayerDataComponent.ItemBagDataDirty = true;
            }

        }

        #region 日常任务统一接口
        public short CheckDeliverDailyTask(short taskID)
        {
            return dailytaskComponent.CheckDeliver(this, taskID);
        }

        public void OnDeliverDailyTask(short taskID)
        {
            dailytaskComponent.OnDeliver(this, taskID);
        }

        public void UpdateDailyTaskTrackData(long key, int count)
        {
            dailytaskComponent.UpdateTrackData(this, key, count);
        }

        public void OnDailyOtainDailyTask(short taskID)
        {
            dailytaskComponent.OnDailyOtain(this, taskID);
        }

        public void OnDailyTaskReInit()
        {
            dailytaskComponent.ReInit();
        }

        public void OnDailyTaskFlushData()
        {
            dailytaskComponent.FlushData(this);
        }

        public void SetDailyTaskTrackData(long key, int val)
        {
            dailytaskComponent.SetTaskTrackData(this, key, val);
        }

        public void OnDailyTaskFindWay(LocalServant servant, short taskId)
        {
            dailytaskComponent.OnFindWay(servant, taskId);
        }

        public bool HasDeliveredDailyTask(short taskId)
        {
            return dailytaskComponent.HasDelivered(taskId);
        }

        public Dictionary<short, byte> GetNpcDailyTaskTag()
        {
            return dailytaskComponent.GetNpcTaskTag(this);
        }

        #endregion
        #region 冒险任务统一接口

        public short CheckDeliverTask(short taskID)
        {
            return taskComponent.CheckDeliver(this, taskID);
        }

        public void OnDeliverTask(short taskID)
        {
            taskComponent.OnDeliver(this, taskID);
        }

        public void UpdateTaskTrackData(long key, int count)
        {
            taskComponent.UpdateTrackData(this, key, count);
        }

        public void SetTaskTrackData(long key, int val)
        {
            taskComponent.SetTaskTrackData(this, key, val);
        }

        public short CheckObtainTask(short taskID)
        {
            return taskComponent.CheckObtain(this, taskID);
        }

        public void OnObtainTask(short taskID)
        {
            taskComponent.OnObtain(this, taskID);
        }

        public void OnTaskFindWay(LocalServant servant, short taskId)
        {
            taskComponent.OnFindWay(servant, taskId);
        }

        public Dictionary<short, byte> GetNpcTaskTag()
        {
            return taskComponent.GetNpcTaskTag(this);
        }

        /// <summary>
        /// Where the servant walks: the main and daily tasks' position checks fire on it.
        /// </summary>
        public void OnMoveToPos(Vector3 pos)
        {
            // Both the main and the daily task component get the same position, main first.
            taskComponent.OnMoveToPos(this, pos);
            dailytaskComponent.OnMoveToPos(this, pos);
        }

        #endregion


        #region 任务统一接口

        public List<TaskDataHelper> GetAllTasksByType(TaskTypes type)
        {
            return taskComponent.GetAllTasksByType(this, type);
        }

        public sbyte GetTaskType(short taskId)
        {
            return taskComponent.GetTaskType(taskId);
        }

        public TaskStateInfo GetTaskStateInfo(short taskID)
        {
            // Resolves the task type through the main task component and then dispatches on it, so
            // this relies on taskComponent knowing the type of every task id.
            var type = GetTaskType(taskID);
            return GetTaskStateInfo(type, taskID);
        }

        public TaskStateInfo GetTaskStateInfo(sbyte type, short taskID)
        {
            // Only the Achievement, Daily, Emperor and Main types are handled; any other type
            // returns null.
            switch (type)
            {
                case (sbyte)TaskTypes.Achievement:
                    return achievementComponent.GetTaskStateInfo(taskID);

                case (sbyte)TaskTypes.Daily:
                    return dailytaskComponent.GetTaskStateInfo(taskID);

                case (sbyte)TaskTypes.Emperor:
                    return emperorTaskComponent.GetTaskStateInfo(taskID);

                case (sbyte)TaskTypes.Main:
                    return taskComponent.GetTaskStateInfo(taskID);

                default:
                    return null;
            }
        }

        public bool HasDelivered(short taskID)
        {
            // Same type lookup as GetTaskStateInfo. An unknown type counts as not delivered.
            var type = GetTaskType(taskID); ;
            switch (type)
            {
                case (sbyte)TaskTypes.Achievement:
                    return achievementComponent.HasDelivered(taskID);

                case (sbyte)TaskTypes.Daily:
                    return dailytaskComponent.HasDelivered(taskID);

                case (sbyte)TaskTypes.Emperor:
                    return emperorTaskComponent.HasDelivered(taskID);

                case (sbyte)TaskTypes.Main:
                    return taskComponent.HasDelivered(taskID);

                default:
                    return false;
            }
        }

        public List<TaskDataHelper> GetAllObtainTaskByType(sbyte taskType)
        {
            // Dispatches on the given type instead of looking it up, passing this player along; an
            // unknown type returns null.
            switch ((TaskTypes)taskType)
            {
                case TaskTypes.Achievement:
                    return achievementComponent.GetAllObtainTaskByType(this, taskType);

                case TaskTypes.Daily:
                    return dailytaskComponent.GetAllObtainTaskByType(this, taskType);

                case TaskTypes.Emperor:
                    return emperorTaskComponent.GetAllObtainTaskByType(this, taskType);

                case TaskTypes.Main:
                    return taskComponent.GetAllObtainTaskByType(this, taskType);

                default:
                    return null;
            }
        }
        public List<TaskStateInfo> GetAllObtainedTaskByType(sbyte taskType)
        {
            // Like GetAllObtainTaskByType, but the components are called without the player.
            switch ((TaskTypes)taskType)
            {
                case TaskTypes.Achievement:
                    return achievementComponent.GetAllObtainedTaskByType(taskType);

                case TaskTypes.Daily:
                    return dailytaskComponent.GetAllObtainedTaskByType(taskType);

                case TaskTypes.Emperor:
                    return emperorTaskComponent.GetAllObtainedTaskByType(taskType);

                case TaskTypes.Main:
                    return taskComponent.GetAllObtainedTaskByType(taskType);

                default:
                    return null;
            }
        }
        #endregion

        #region 霸业信息
        public void OnHegeMonyDataChange(MiscHegemonyUpdateData data)
        {
            hegemonyComponent.OnHegemonyDataChange(this, data);
        }

        public bool IsHegemonyBuildingOpen(sbyte index)
        {
            return hegemonyComponent.IsBuildingOpen(index);
        }

        public int IsHegemonyGirdItemUsed(sbyte type, sbyte pos)
        {
            return hegemonyComponent.IsGirdItemUsed(type, pos);
        }
        #endregion

        public short CheckAchievement(short taskID)
        {
            return achievementComponent.CheckDeliver(this, taskID);
        }

        public void OnDeliverAchievement(short taskID)
        {
            achievementComponent.OnAchievementDeliver(this, taskID);
        }

        public void UpdateAchievementTrackData(long key, int count)
        {
            achievementComponent.UpdateTrackData(this, key, count);
        }

        public void SetAchievementTrackData(long key, int val)
        {
            achievementComponent.SetTaskTrackData(this, key, val);
        }

        public short CheckEmperotTask(short taskID)
        {
            return emperorTaskComponent.CheckDeliver(this, taskID);
        }

        public void OnDeliverEmperotTask(short taskID)
        {
            emperorTaskComponent.OnEmperorTaskDeliver(this, taskID);
        }

        public void UpdateEmperotTaskTrackData(long key, int count)
        {
            emperorTaskComponent.UpdateTrackData(this, key, count);
        }

        public void SetEmperotTaskTrackData(long key, int val)
        {
            emperorTaskComponent.SetTaskTrackData(this, key, val);
        }

        public long GetMissionRespawnPrice(short missionId)
        {
            return PlayerDataComponent.GetMissionRespawnPrice(missionId);
        }

        public short GetMissionCurRespawnCount(short missionId)
        {
            return PlayerDataComponent.GetMissionCurRespawnCount(missionId);
        }

        public short GetMissionRespawnCount(short missionId, short viplevel)
        {
            return PlayerDataComponent.GetMissionRespawnCount(missionId, viplevel);
        }

        public short GetMissionReliveCount()
        {
            return PlayerDataComponent.GetMissionReliveCount();
        }

        public int GetItemUseCount(int classid)
        {
            return PlayerDataComponent.GetItemUseCount(classid);
        }

        public int GetVipItemUseCount(int classid, short vipLevel)
        {
            return PlayerDataComponent.GetVipItemUseCount(classid, vipLevel);
        }

        public short GetTowerMaxRespawnCount(DragonTowerRespawnData cfgData)
        {
            return PlayerDataComponent.GetTowerMaxRespawnCount(cfgData);
        }

        public double GetTaskSilverRate()
        {
            return PlayerDataComponent.GetTaskSilverRate();
        }

        public short GetHiringSpaceCount()
        {
            return PlayerDataComponent.GetHiringSpaceCount();
        }

        protected override void OnAssetLoaded()
        {
            // Puts the AI id back from RoleData before base asset handling. Init clears it to 0,
            // so the player has no AI id from Init until the asset has loaded.
            creatureData.ai_id_ = RoleData.ai_id_;
            base.OnAssetLoaded();

        }

        protected override void InitLogicComponents()
        {
            //自动寻路
            moveComponent = new MoveComponent(this.engineMovement, this);
            moveComponent.Init(this);

            animation.GroupId = this.RoleResData.res_id_;

            creatureData.res_id_ = RoleResData.res_id_;

        }

        protected override bool Init()
        {
            // Cleared before base.Init so the base initialisation runs with AI id 0; OnAssetLoaded
            // restores it later.
            creatureData.ai_id_ = 0;
            if (!base.Init())
                return false;
            return true;
        }

        //不能单独由LocalPlayerAi来处理
        public override void UpdateMoveTarget()
        {
        }

        public override void OnUpdate()
        {
            // Base update runs first. Then, if ApplyBagChanges set the flag since the last update,
            // the event is raised once and the flag cleared; the flag is cleared even when no
            // handler is attached.
            base.OnUpdate();
            if (needRefreshBagUI)
            {
                if (BagDataChangeEvent != null)
                    BagDataChangeEvent();
                needRefreshBagUI = false;
            }
        }


        public override void Destroy()
        {
            // The servant component is torn down only when the object reached the ready state;
            // base.Destroy runs in both cases.
            if (this.isObjectReady)
            {
                servantComponent.OnDestory();
            }

            base.Destroy();

        }

        public void MissionRenewScore(MissionScoreInfo score)
        {
            missionComponent.RenewScore(score);

        }

        public void AutoMissionChanges(MiscAutoMissionChange changes)
        {
            missionComponent.ApplyChanges(changes);
            PlayerDataComponent.MissionDataDirty = true;
        }

        public void ApplyServantChanges(MiscServantDataChange changes)
        {
            servantComponent.ApplyChanges(changes);
            // Servant changes and fight-slot changes both mark ServantDataDirty; assist slots and
            // seek columns do not.
            PlayerDataComponent.ServantDataDirty = true;
        }

        public void SetSeekHeroColum(short pos, long guid)
        {
            servantComponent.SetSeekHeroColum(pos, guid);
        }

        public bool AddServant(ServantItemData servantItem)
        {
            return servantComponent.Add(servantItem);
        }

        public void SetFightServant(sbyte pos, long guid)
        {
            servantComponent.SetFightServant(pos, guid);
            PlayerDataComponent.ServantDataDirty = true;
        }

        public bool CheckFightServant(long guid)
        {
            // Eligibility also depends on the player's current level_ from playerData.
            return servantComponent.CheckServantCanFight(guid, playerData.level_);
        }

        public void SetAssistServant(sbyte pos, long guid)
        {
            servantComponent.SetAssistServant(pos, guid);
        }

        public bool CheckServantCanAssist(long guid)
        {
            return servantComponent.CheckServantCanAssist(guid, playerData.level_);
        }

        internal bool CheckServantSummonTimes(long id)
        {
            return servantComponent.CheckSummonTimes(id);
        }

        internal void DecreaseServantSummonTimes(long id)
        {
            servantComponent.DecreaseSummonTimes(id);
        }

        /// <summary>
        /// The switch and summon cooldown methods below all forward to the servant component, which
        /// holds the timers.
        /// </summary>
        public Map<short, int> GetServantCovenant()
        {
            return servantComponent.GetServantCovenant();
        }


        public bool CheckSwitchCD()
        {
            return servantComponent.CheckSwitchCD();
        }
        public float GetSwitchCDTime()
        {
            return servantComponent.GetSwitchCDTime();
        }

        public void StartSwitchCD()
        {
            servantComponent.StartSwitchCD();
        }

        public void FlushSwitchCD()
        {
            servantComponent.FlushSwitchCD();
        }

        public bool CheckSummonCD()
        {
            return servantComponent.CheckSummonCD();
        }
        public float GetSummonCDTime()
        {
            return servantComponent.GetSummonCDTime();
        }

        public void StartSummonCD()
        {
            servantComponent.StartSummonCD();
        }

        public void FlushSummonCD()
        {
            servantComponent.FlushSummonCD();
        }

        public void OnServantAdd(ServantItemData item, short reason)
        {
            // Uses CurrScene directly, with no null check as in OnItemChange, so a scene must be
            // set when servants are added.
            this.CurrScene.OnServantAdd(item, reason);
        }

        public void OnFateActive(short fateid)
        {
            this.CurrScene.OnFateActive(fateid);
        }

        //技能开关相关
        public bool SkillOpIsEnable(SkillOpTypes opType)
        {
            // skills_switch_ holds one bit per SkillOpTypes value. E.g. an opType of 3 tests mask
            // 8.
            return (fullPlayerData.skills_switch_ & (1 << (int)opType)) != 0;
        }
        public void SwitchSkillOp(SkillOpTypes opType, bool enable)
        {
            if (enable)
            {
                // Because of the casts to short, only the low 16 bits of skills_switch_ can be set
                // or cleared here.
                fullPlayerData.skills_switch_ |= (short)(1 << (int)opType);
            }
            else
            {
                fullPlayerData.skills_switch_ &= (short)~(1 << (int)opType);
            }

            // Turning MpRestore on or off resets MP data either way, since IsMpRestoreEnable reads
            // this same bit.
            if (opType == SkillOpTypes.MpRestore)
            {
                dataComponent.ResetMpData(this);
            }
        }

        //技能训练标志
        public bool SkillOpIsTrained(SkillOpTypes opType)
        {
            // Training flags use the same bit layout as skills_switch_ but live in their own
            // field, so a skill can be switched on without being trained.
            return (fullPlayerData.skills_train_flag_ & (1 << (int)opType)) != 0;
        }

        public void SetSkillTrainFlag(SkillOpTypes opType, bool isComplete)
        {
            if (isComplete)
            {
                fullPlayerData.skills_train_flag_ |= (short)(1 << (int)opType);
            }
            else
            {
                fullPlayerData.skills_train_flag_ &= (short)~(1 << (int)opType);
            }
        }

        //游戏功能的开关
        public void SwitchGameFunction(GameFunctionTypes functionType, bool enable)
        {
            // The old state is read first so the scene is told only when a function goes from off
            // to on; switching a function off sends no notice.
            var oldData = this.IsGameFunctionEnable(functionType);

            if (enable)
            {
                // The & 0x1f here and the unmasked shift in IsGameFunctionEnable agree, because C#
                // already uses only the low 5 bits of the shift count for an int shift.
                fullPlayerData.functions_switch_ |= (1 << ((int)functionType & 0x1f));

                if (oldData != true)//通知外部开启游戏功能
                {
                    this.CurrScene.OnOpenGameFunction(functionType);
                }
            }
            else
            {
                fullPlayerData.functions_switch_ &= ~(1 << ((int)functionType & 0x1f));
            }
        }
        public bool IsGameFunctionEnable(GameFunctionTypes functionType)
        {
            return (fullPlayerData.functions_switch_ & (1 << (int)functionType)) != 0;
        }

        /// <summary>
        /// Runtime-only switches that aren't written to fullPlayerData. 0xffff starts all 16 bits
        /// set, so every op deals hurt until SkillOpEnableHurt turns one off.
        /// </summary>
        protected UInt16 skillsHurtSwitch = 0xffff;

        public bool SkillOpIsHurtEnable(SkillOpTypes opType)
        {
            return (skillsHurtSwitch & (1 << (int)opType)) != 0;
        }
        public void SkillOpEnableHurt(SkillOpTypes opType, bool enable)
        {
            if (enable)
            {
                skillsHurtSwitch |= (UInt16)(1 << (int)opType);
            }
            else
            {
                skillsHurtSwitch &= (UInt16)~(UInt16)(1 << (int)opType);
            }
        }

        //vip等级礼包
        public bool IsVipLevelGiftGotted(byte vipLevel)
        {
            // One bit per VIP level. E.g. level 3 tests mask 8, and levels 0 to 31 each map to
            // their own bit.
            return (fullPlayerData.vip_gift_gotted_ & (1 << vipLevel)) != 0;
        }
        public void OnGotVipLevelGift(byte vipLevel)
        {
            fullPlayerData.vip_gift_gotted_ |= 1 << (vipLevel & 0x1f);
        }

        public override bool IsMpRestoreEnable()
        {
            return SkillOpIsEnable(SkillOpTypes.MpRestore);
        }

        /// <summary>
        /// Skipped entirely while GetAngerSkill is switched off, so no anger value is set at all.
        /// </summary>
        public override void SetTotalAngerVal(int val, double duration)
        {
            //没有开启怒气技能的功能
            if (this.SkillOpIsEnable(SkillOpTypes.GetAngerSkill) == false)
                return;

            base.SetTotalAngerVal(val, duration);
        }

        public short GetLastPassMission(BattleLevelTypes type)
        {
            // Visits every mission_data_ entry and overwrites result with the scene_no_ of the
            // last level in the chosen list. The final value comes from the last entry visited,
            // and the loop stops at the first entry whose list is empty. E.g. entries with lists
            // [.., 12], [.., 20], [] give 20. Returns -1 if the first entry is empty or the type
            // is neither Elite nor General.
            var itor = fullPlayerData.mission_track_.mission_data_.GetEnumerator();
            short result = -1;
            int count = 0;
            while (itor.MoveNext())
            {
                if (type == BattleLevelTypes.Elite)
                {
                    count = itor.Current.Value.level_elite_.Count;
                    if (count == 0)
                        break;
                    var last = itor.Current.Value.level_elite_[count - 1];
                    result = last.scene_no_;
                }
                else if (type == BattleLevelTypes.General)
                {
                    count = itor.Current.Value.level_general_.Count;
                    if (count == 0)
                        break;
                    var last = itor.Current.Value.level_general_[count - 1];
                    result = last.scene_no_;
                }

            }
            return result;
        }

        /// <summary>
        /// 获取关卡评分
        /// </summary>
        /// <param name="sceneNo">场景编号</param>
        /// <returns></returns>
        public MissionScoreInfo GetMissionScore(short sceneNo)
        {
            // Returns the first score whose scene_no_ matches. Within each mission entry, elite
            // levels are searched before general levels; returns null if no entry has it.
            var map = fullPlayerData.mission_track_.mission_data_;
            var itor = map.GetEnumerator();
            while (itor.MoveNext())
            {
                var value = itor.Current.Value;
                var elits = value.level_elite_;
                for (int i = 0; i < elits.Count; i++)
                {
                    var e = elits[i];
                    if (e.scene_no_ == sceneNo)
                    {
                        return e;
                    }
                }
                var generlas = value.level_general_;
                for (int i = 0; i < generlas.Count; i++ )
                {
                    var g = generlas[i];
                    if (g.scene_no_ == sceneNo)
                    {
                        return g;
                    }
                }
            }
            return null;
        }

        public void SetGuideEnd(int guideId)
        {
            List<sbyte> introData = FullPlayerData.intro_data_;
            // Guide ids start at 1, with 8 ids per sbyte. E.g. guideId 10 gives partIdx 1 and bit
            // 1.
            int partIdx = (guideId-1)/8;//一个引导步数占一位(bit)，一个sbyte对应一个八个引导步数
            // Pads intro_data_ with zero bytes until partIdx exists. E.g. an empty list and
            // partIdx 1 add two entries, and an existing entry adds none because needAdd is zero
            // or negative.
            int needAdd = partIdx - introData.Count + 1;
            for (int i = 0; i < needAdd; ++i)
            {
                introData.Add((sbyte)0);
            }
            int set = introData[partIdx];
            int idx = (guideId-1)%8;
            set |=  (1 << idx);
            // Bit 7 makes the byte negative when cast back to sbyte (guideId 8 gives -128), but
            // the bit pattern is kept, which is what IsGuideEnd tests.
            introData[partIdx] = (sbyte)set;

        }

        public bool IsGuideEnd(int guideId)
        {
            List<sbyte> introData = FullPlayerData.intro_data_;
            int partIdx = (guideId - 1) / 8;//一个引导步数占一位(bit)，一个sbyte对应一个八个引导步数
            // A byte that was never written means no guide in that group has ended, so this
            // returns false without growing the list.
            if (partIdx >= introData.Count)
                return false;
            int set = introData[partIdx];
            int idx = (guideId - 1) % 8;
            return ((set & (1 << idx)) != 0);
        }
        public override bool IsAlive()
        {
            // Life is tied to the servants, not to the player's own health: the player counts as
            // alive until IsAllServantDie is set.
            return !IsAllServantDie;
        }
        /// <summary>
        /// Public field that starts false and is only read here; code outside this class must set
        /// it.
        /// </summary>
        public bool IsAllServantDie = false;
    }
}
