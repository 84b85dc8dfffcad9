/*
 * Extends the creature data component with player-specific dirty flags and limits derived from the
 * player's VIP level. Most getters follow one pattern. They take a base value from global, item or
 * tower config, and when the VIP level is non-zero and VipLevelUpCfgHelper has an entry for it,
 * they add that level's delta. Otherwise they return the base unchanged. The mission helpers find
 * a mission's type through ChapterCfgHelper and read reset counts from the player's mission track.
 */
using System;
using GameObj.Configs;
using CoreSystem.Assistant;
namespace GameObj.Components
{

    public class PlayerDataComponent : CreatureDataComponent
    {
        /// <summary>
        /// The same object that is passed to the base constructor, kept here with its player type
        /// for VIP and mission fields.
        /// </summary>
        private FullPlayerInfo playerData;
        public PlayerDataComponent(FullPlayerInfo info)
            : base(info)
        {
            playerData = info;
        }

        /// <summary>
        /// Public flags marking which part of the player data has changed. ResetDirtyFlags clears
        /// every one of them.
        /// </summary>
        public bool EquipDataDirty { get; set; }
        public bool SkillLearnDataDirty { get; set; }
        public bool EquipBagDataDirty { get; set; }
        public bool ItemBagDataDirty { get; set; }
        public bool ServantDataDirty { get; set; }
        public bool MoneyDataDirty { get; set; }
        public bool PlayAttrDirty { get; set; }
        public bool MissionDataDirty { get; set; }
        public bool ActivityDataDirty { get; set; }
        public bool ShopInfoDirty { get; set; }
        public bool PurchaseTrackDirty { get; set; }
        public bool MainTaskDirty { get; set; }
        public bool DailyTaskDirty { get; set; }
        public bool AchievementTaskDirty { get; set; }
        public bool EmperorTaskDirty { get; set; }
        public bool EmailDirty { get; set; }

        /// <summary>
        /// Base power_max_count_ plus the VIP delta_power_, so a base of 120 with a delta of 20
        /// gives 140. VIP level 0 or a missing VIP config gives the base.
        /// </summary>
        public short MaxPower
        {
            get
            {
                if (playerData.vip_level_ != 0)
                {
                    VipLevelUpCfgData vipCfgData = VipLevelUpCfgHelper.Instance.Get(playerData.vip_level_);
                    if (vipCfgData != null)
                    {
                        return (short)(GlobalConstCfgHelper.Instance.power_max_count_ + vipCfgData.delta_power_);
                    }
                }
                return GlobalConstCfgHelper.Instance.power_max_count_;
            }
        }

        /// <summary>
        /// Same rule as MaxPower, using energy_max_count_ and delta_energy_.
        /// </summary>
        public short MaxEnergy
        {
            get
            {
                if (playerData.vip_level_ != 0)
                {
                    VipLevelUpCfgData vipCfgData = VipLevelUpCfgHelper.Instance.Get(playerData.vip_level_);
                    if (vipCfgData != null)
                    {
                        return (short)(GlobalConstCfgHelper.Instance.energy_max_count_ + vipCfgData.delta_energy_);
                    }
                }
                return GlobalConstCfgHelper.Instance.energy_max_count_;
            }
        }

        /// <summary>
        /// Calls the base first so the creature-level flags are cleared together with these.
        /// </summary>
        protected override void ResetDirtyFlags()
        {
            base.ResetDirtyFlags();
            EquipDataDirty = false;
            SkillLearnDataDirty = false;
            EquipBagDataDirty = false;
            ItemBagDataDirty = false;
            ServantDataDirty = false;
            MoneyDataDirty = false;
            PlayAttrDirty = false;
            MissionDataDirty = false;
            ActivityDataDirty = false;
            ShopInfoDirty = false;
            PurchaseTrackDirty = false;
            MainTaskDirty = false;
            DailyTaskDirty = false;
            AchievementTaskDirty = false;
            EmperorTaskDirty = false;
            EmailDirty = false;
        }

        /// <summary>
        /// A non-positive limit is returned before any VIP lookup, so a VIP bonus never turns an
        /// item with no limit into a limited one. Otherwise the VIP bonus for the item's class is
        /// added. A limit of 5 with a VIP entry of 3 gives 8, and with no entry for the class it
        /// stays 5.
        /// </summary>
        public short GetItemDailyMaxUseCount(ItemCfgDataHelper itemCfg)
        {
            short totalMaxUseCount = itemCfg.data.daily_max_use_count_;
            if (totalMaxUseCount <= 0)
                return totalMaxUseCount;//无需检查次数上限
            short vip = playerData.vip_level_;
            if (vip == 0)
                return totalMaxUseCount;
            VipLevelUpCfgData vipCfgData = VipLevelUpCfgHelper.Instance.Get(vip);
            if (vipCfgData == null)
            {
                return totalMaxUseCount;
            }
            else
            {
                short vipAddCount  = 0;
                if (vipCfgData.delta_items_use_count_.TryGetValue(itemCfg.data.class_id_, out vipAddCount))
                {
                    totalMaxUseCount += vipAddCount;
                }
            }
            return totalMaxUseCount;
        }

        /// <summary>
        /// key->missionId  value->重置价格
        /// </summary>
        public long GetMissionRespawnPrice(short missionId)
        {
            MissionBattleData mbd;
            if (ChapterCfgHelper.Instance.missiondataList.TryGetValue(missionId, out mbd) == false)
                return 0;
            if (GlobalConstCfgHelper.Instance.mission_reset_cost_.ContainsKey((short)mbd.types_) == false)
            {
                return 0;
            }
            long respawnfee = 0;
            GlobalConstCfgHelper.Instance.mission_reset_cost_.TryGetValue((short)mbd.types_, out respawnfee);
            return respawnfee;
        }

        /// <summary>
        /// key-在哪个副本 value-已重置次数
        /// </summary>
        public short GetMissionCurRespawnCount(short missionId)
        {
            short curresettime = 0;
            if (playerData.mission_track_.reset_limit_.TryGetValue(missionId, out curresettime) == false)
            {
                return curresettime;
            }
            return curresettime;
        }

        /// <summary>
        /// 获取副本的重置力度
        /// </summary>
        public short GetMissionRespawnCount(short missionId, short viplevel)
        {
            MissionBattleData mbd;
            if (ChapterCfgHelper.Instance.missiondataList.TryGetValue(missionId, out mbd) == false)
            { return 0; }
            if (mbd.types_ == BattleLevelTypes.EliteMission)
            {
                short basecount = GlobalConstCfgHelper.Instance.mission_reset_elite_count_;
                VipLevelUpCfgData vipcfgdata = VipLevelUpCfgHelper.Instance.Get(viplevel);
                if (vipcfgdata == null)
                    return basecount;
                return (short)(vipcfgdata.delta_mission_reset_times_elite_ + basecount);
            }
            else if (mbd.types_ == BattleLevelTypes.NormalMission)
            {
                short basecount = GlobalConstCfgHelper.Instance.mission_reset_normal_count_;
                VipLevelUpCfgData vipcfgdata = VipLevelUpCfgHelper.Instance.Get(viplevel);
                if (vipcfgdata == null)
                    return basecount;
                return (short)(vipcfgdata.delta_mission_reset_times_normal_ + basecount);
            }else
            {
                short basecount = GlobalConstCfgHelper.Instance.mission_reset_boss_count_;
                VipLevelUpCfgData vipcfgdata = VipLevelUpCfgHelper.Instance.Get(viplevel);
                if (vipcfgdata == null)
                    return basecount;
                return (short)(vipcfgdata.delta_mission_reset_times_boss_ + basecount);
            }
        }

        /// <summary>
        /// Uses the player's VIP level with no zero check. A missing VIP config returns the base
        /// mission_respawn_count_.
        /// </summary>
        public short GetMissionReliveCount()
        {
            short basecount = GlobalConstCfgHelper.Instance.mission_respawn_count_;
            VipLevelUpCfgData vipcfgdata = VipLevelUpCfgHelper.Instance.Get(playerData.vip_level_);
            if (vipcfgdata == null)
                return basecount;
            return (short)(vipcfgdata.mission_respawn_count_ + basecount);
        }

        /// <summary>
        /// Returns the configured daily limit with no VIP bonus. An unknown class gives 0, the same
        /// value as an item whose configured limit is 0.
        /// </summary>
        public int GetItemUseCount(int classid)
        {
            ItemCfgDataHelper itemcfg = ItemCfgHelper.Instance.Get(classid);
            if (itemcfg == null)
            {
                return 0;
            }
            return itemcfg.data.daily_max_use_count_;
        }
        /// <summary>
        /// 通过物品类型和玩家Vip等级获得物品使用限制次数
        /// </summary>
        public int GetVipItemUseCount(int classid, short vipLevel)
        {
            VipLevelUpCfgData data = VipLevelUpCfgHelper.Instance.Get(vipLevel);
            if (data == null)
            {
                return 0;
            }
            else
            {
                short count = 0;
                if (data.delta_items_use_count_.TryGetValue(classid, out count))
                {
                    return count;
                }
                else
                    DebugHelper.Log("获取VIP物品使用次限制失败...物品没有使用次数限制");
                return 0;
                
            }
        }

        /// <summary>
        /// A non-positive configured count is returned as is. Otherwise the VIP
        /// tower_respawn_count_ is added when the player has a VIP level with config.
        /// </summary>
        public short GetTowerMaxRespawnCount(DragonTowerRespawnData cfgData)
        {
            short count = cfgData.max_respawn_count_;
            if (count <= 0)
            {
                return count;
            }
            short vipLevelUpCfgKey = Convert.ToInt16(playerData.vip_level_);
            if (vipLevelUpCfgKey == 0)
            {
                return count;
            }
            VipLevelUpCfgData vipLevelUpCfg = VipLevelUpCfgHelper.Instance.Get(vipLevelUpCfgKey);
            if (null == vipLevelUpCfg)
            {
                return count;
            }
            return (short)(count + vipLevelUpCfg.tower_respawn_count_);
        }

        /// <summary>
        /// The base rate is 1, so the result is 1 plus the VIP task_silver_rate_. A bonus of 0.2
        /// gives 1.2, and no VIP or no config gives 1.
        /// </summary>
        public double GetTaskSilverRate()
        {
            double rate = 1;
            if (rate <= 0)
            {
                return 0;
            }
            short vipLevelUpCfgKey = Convert.ToInt16(playerData.vip_level_);
            if (vipLevelUpCfgKey == 0)
            {
                return rate;
            }
            VipLevelUpCfgData vipLevelUpCfg = VipLevelUpCfgHelper.Instance.Get(vipLevelUpCfgKey);
            if (null == vipLevelUpCfg)
            {
                return rate;
            }
            return rate+vipLevelUpCfg.task_silver_rate_;
        }

        /// <summary>
        /// The base count is 0, so the result is just the VIP hiring_space_count_, or 0 without VIP
        /// config.
        /// </summary>
        public short GetHiringSpaceCount()
        {
            short count = 0;
            if (count < 0)
            {
                return 0;
            }
            short vipLevelUpCfgKey = Convert.ToInt16(playerData.vip_level_);
            if (vipLevelUpCfgKey == 0)
            {
                return count;
            }
            VipLevelUpCfgData vipLevelUpCfg = VipLevelUpCfgHelper.Instance.Get(vipLevelUpCfgKey);
            if (null == vipLevelUpCfg)
            {
                return count;
            }
            return (short)(count + vipLevelUpCfg.hiring_space_count_);
        }

        /// <summary>
        /// Same rule as GetTaskSilverRate: 1 plus the VIP rate_hegemony_servant_exp_.
        /// </summary>
        public double GetHegemonyServantExpRate()
        {
            double rate = 1;
            if (rate <= 0)
            {
                return 0;
            }
            short vipLevelUpCfgKey = Convert.ToInt16(playerData.vip_level_);
            if (vipLevelUpCfgKey == 0)
            {
                return rate;
            }
            VipLevelUpCfgData vipLevelUpCfg = VipLevelUpCfgHelper.Instance.Get(vipLevelUpCfgKey);
            if (null == vipLevelUpCfg)
            {
                return rate;
            }
            return rate + vipLevelUpCfg.rate_hegemony_servant_exp_;
        }
    }
}
