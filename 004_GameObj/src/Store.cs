/*
 * Keeps the client's badge flags as booleans in one UseableData object owned by a lazily created
 * UseableDataManager. Init derives the task, servant-lineup and email flags from the local
 * player's full data. Each refresh scans its collection and stops at the first entry that
 * qualifies. The task-component hooks can only raise their task flags, so such a flag is cleared
 * again only by a later refresh or Init. The remaining setters store a value the caller has
 * already decided. UseableData holds no logic and starts with every flag off.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using EngineCommon.Basis;
using GameData.DataDefs;
using GameObj.Configs;
using GameObj.Interfaces;
using UnityEngine;

namespace GameObj
{
    /// <summary>
    /// 前端数据仓库，包含使用数据
    /// </summary>
    public sealed class UseableDataManager 
    {
        /// <summary>
        /// Every method of this manager writes into this object; a new manager starts with all
        /// flags off.
        /// </summary>
        public UseableData useableData = new UseableData();
        /// <summary>
        /// The constructor is public, so code that builds its own manager gets a flag set separate
        /// from the one Instance returns.
        /// </summary>
        public UseableDataManager()
        {
        }

        /// <summary>
        /// Set on the first read of Instance without locking; every later read returns the same
        /// manager.
        /// </summary>
        private static UseableDataManager instance = null;

        public static UseableDataManager Instance
        {
            get
            {
                if (null == instance)
                    instance = new UseableDataManager();
                return instance;
            }
        }

        /// <summary>
        /// 初始化数据状态
        /// </summary>
        public  void Init(LocalPlayer localplayer)
        {
            // Each call below writes only its own flag, so their order does not matter. All of
            // them read the player's FullPlayerData.
            RefreshAchievementTaskTag(localplayer);
            RefreshDailyTaskTag(localplayer);
            RefreshEmperorTaskTag(localplayer);
            CheckServantFightConfig(localplayer);
            CheckEmailTag(localplayer);
        }
        /// <summary>
        /// 刷新是否有任务
        /// </summary>
        public void RefreshDailyTaskTag(LocalPlayer localPlayer)
        {
            // Scans the daily task states. The first state equal to 1 sets the flag and returns at
            // once, so one match is enough. Example: states {3:0, 7:1, 9:2} set the flag true at
            // key 7.
            Map<short, TaskStateInfo>.Enumerator iter = localPlayer.FullPlayerData.daily_task_datas_.task_states_.GetEnumerator();
           
            while (iter.MoveNext())
            {
                TaskStateInfo taskinfo = iter.Current.Value;
               
                    if (taskinfo.state_ == 1)//可能可以提交了
                    {
                        useableData.tagTaskDaily = true;
                        return;
                    }             
            }
            // Reached only when no task has state 1, including an empty map, so an old true value
            // is cleared here.
            useableData.tagTaskDaily = false;
        }
        /// <summary>
        /// 刷新是否有任务
        /// </summary>
        public void RefreshAchievementTaskTag(LocalPlayer localPlayer)
        {
            // The same scan as the daily check, run over the achievement task states.
            Map<short, TaskStateInfo>.Enumerator iter = localPlayer.FullPlayerData.achievement_datas_.task_states_.GetEnumerator();
            while (iter.MoveNext())
            {
                TaskStateInfo taskinfo = iter.Current.Value;
                if (taskinfo.state_ == 1)//可能可以提交了
                    {
                        useableData.tagTaskAchievenment = true;
                        return;
                    }                
                
            }
            useableData.tagTaskAchievenment = false;
        }
        /// <summary>
        /// 刷新是否有任务
        /// </summary>
        public void RefreshEmperorTaskTag(LocalPlayer localPlayer)
        {
            // The same scan again, run over the emperor task states.
            Map<short, TaskStateInfo>.Enumerator iter = localPlayer.FullPlayerData.emperor_task_datas_.task_states_.GetEnumerator();
            while (iter.MoveNext())
            {
                TaskStateInfo taskinfo = iter.Current.Value;
               
                    if (taskinfo.state_ == 1)//可能可以提交了
                    {
                        useableData.tagTaskEmperor = true;
                        return;
                    }                               
            }
            useableData.tagTaskEmperor = false;
        }

        /// <summary>
        /// Raises the emperor task flag and never lowers it; only RefreshEmperorTaskTag or Init can
        /// clear it again.
        /// </summary>
        public void OnEmperorTaskComponent( short taskId )
        {
            if( useableData.tagTaskEmperor )
                return;

            useableData.tagTaskEmperor = true;
        }

        /// <summary>
        /// The daily counterpart of OnEmperorTaskComponent: it only ever raises tagTaskDaily.
        /// </summary>
        public void OnDailyTaskComponent(short taskId)
        {
            if (useableData.tagTaskDaily)
                return;

            useableData.tagTaskDaily = true;
        }

        /// <summary>
        /// The achievement counterpart: it only ever raises tagTaskAchievenment.
        /// </summary>
        public void OnAchievementTaskComponent(short taskId)
        {
            if (useableData.tagTaskAchievenment)
                return;

            useableData.tagTaskAchievenment = true;
        }

        //检查是否有上阵配置
        public void CheckServantFightConfig(LocalPlayer localplayer)
        {
            FullPlayerInfo data = localplayer.FullPlayerData;

            // Slot counts come from the rune limit row for the player's current level, so the
            // result can change as the player levels up.
            ServantRuneCfgData servantruneCfg = ServantCfgHelper.Instance.GetServantRuneLimit(data.level_);
            sbyte fightCout = servantruneCfg.fight_out_count_;
            sbyte assistCout = servantruneCfg.assist_out_count_;
            // The flag goes up when either lineup has an empty slot. Example: limits of 3 fight
            // and 2 assist, with 3 fight and 1 assist servants, give 1 < 2, so the flag is true.
            // With 3 fight and 2 assist servants the flag is false.
            if (data.servant_bag_data_.fight_servant_guid_.Count < fightCout||
                data.servant_bag_data_.assist_servant_guid_.Count < assistCout)
            {
                useableData.tagFightConfig = true;
                return;        
            }
                useableData.tagFightConfig = false;
        }

        //检查邮件红点
        public void CheckEmailTag(LocalPlayer localplayer)
        { 
            List<EmailInfo> emaildatas = localplayer.FullPlayerData.email_datas_;

            for (int i = 0; i < emaildatas.Count; i++)
            {
             
                // Any email with be_read_ equal to 0 raises the flag and ends the scan. An empty
                // list, or one where every value is non-zero, clears the flag.
                if (emaildatas[i].be_read_ == 0)
                {
                    useableData.tagEmail = true;
                    return;
                }
            }
            useableData.tagEmail = false;
        }


        /// <summary>
        /// Maps an equipment slot number to its flag: 0 weapons, 1 cloth, 2 helmet, 3 wrist, 4
        /// accessory. Any other value matches no case and changes nothing. Example: pos 3 with flag
        /// false clears only tagEquipmentPackWrist.
        /// </summary>
        public void SetBackPackFlag(sbyte pos,bool flag)
        {
            switch (pos)
            {
                case 0:
                    useableData.tagEquipmentPackWeapons = flag;
                    break;
                case 1:
                    useableData.tagEquipmentPackCLoth = flag;
                    break;			
                case 2:
                    useableData.tagEquipmentPackHelmet = flag;
                    break;
                case 3:
                    useableData.tagEquipmentPackWrist = flag;
                    break;
                case 4:
                    useableData.tagEquipmentPackAccessory = flag;
                    break;
            }
           
        }

        /// <summary>
        /// These setters store the caller's value as it is, unlike the refresh and check methods,
        /// which compute the value from player data.
        /// </summary>
        public void SetServantPackFlag( bool flag)
        {
            useableData.tagServantPackServant = flag;
        }

        public void SetServantRcruitFlag(bool flag)
        {
            useableData.tagServantRcruitFree = flag;
        }

        public void SetActivityJBPFlag(bool flag)
        {
            useableData.tagActivityJBP = flag;
        }

        public void SetActivityDFFlag(bool flag)
        {
            useableData.tagActivityDeFend = flag;
        }

        public void SetActivityEatFlag(bool flag)
        {
            useableData.tagActivityEat = flag;
        }

        public void SetActivitySignFlag(bool flag)
        {
            useableData.tagActivitySign = flag;
        }
        public void SetActivityFlag(bool flag)
        {
            useableData.tagActivity = flag;
        }
        /// <summary>
        /// Overwrites whatever CheckEmailTag last computed; the next CheckEmailTag or Init
        /// recomputes the flag from the email list.
        /// </summary>
        public void SetEmailFlag(bool flag)
        {
            useableData.tagEmail = flag;
        }
    }
    



    /// <summary>
    /// 前端数据仓库，使用数据
    /// </summary>
    public sealed class UseableData    
    {
        /// <summary>
        /// The constructor is empty and every auto-property starts false, so a new instance has
        /// every flag off.
        /// </summary>
        public UseableData()
        {
        }
        /// <summary>
        /// 天赋技能是否可以升级标志
        /// </summary>
        public bool tagTalentSkill{ get; set; }
        /// <summary>
        /// 天赋战术是否可以升级标志
        /// </summary>
        public bool tagTalentTactical{get;set;}
        /// <summary>
        /// 背包道具标记
        /// </summary>
        public bool tagBagPcakItem { get; set; }
        /// <summary>
        /// 背包材料标记
        /// </summary>
        public bool tagBagPackMaterial { get; set; }
        /// <summary>
        /// 部将标记
        /// </summary>
        public bool tagServantPackServant { get; set; }
        /// <summary>
        /// 盟友标记
        /// </summary>
        public bool tagServantPackCovenant { get; set; }
        /// <summary>
        /// 武器
        /// </summary>
        public bool tagEquipmentPackWeapons { get; set; }
        /// <summary>
        /// 衣服
        /// </summary>
        public bool tagEquipmentPackCLoth { get; set; }
        /// <summary>
        ///头盔
        /// </summary>
        public bool tagEquipmentPackHelmet { get; set; }
        /// <summary>
        /// 手训
        /// </summary>
        public bool tagEquipmentPackWrist { get; set; }
        /// <summary>
        /// 饰品
        /// </summary>
        public bool tagEquipmentPackAccessory { get; set; }
        /// <summary>
        /// 日常任务标记
        /// </summary>
        public bool tagTaskDaily { get; set; }
        /// <summary>
        /// 成就任务标记
        /// </summary>
        public bool tagTaskAchievenment { get; set; }

        /// <summary>
        /// The emperor task flag, written by RefreshEmperorTaskTag and OnEmperorTaskComponent.
        /// </summary>
        public bool tagTaskEmperor { get; set; }
        /// <summary>
        /// 上阵配置标记
        /// </summary>
        public bool tagFightConfig { get; set; }
        /// <summary>
        /// 秘境免费招募标记
        /// </summary>
        public bool tagServantRcruitFree { get; set; }
        /// <summary>
        /// 天降宝匣活动红点
        /// </summary>
        public bool tagActivityJBP { get; set; }
        /// <summary>
        /// 大胃王活动红点
        /// </summary>
        public bool tagActivityEat { get; set; }
        /// <summary>
        /// 复仇之战活动红点
        /// </summary>
        public bool tagActivityDeFend { get; set; }
        /// <summary>
        /// 签到活动红点
        /// </summary>
        public bool tagActivitySign { get; set; }
        /// <summary>
        /// 第一次参加有礼活动红点
        /// </summary>
        public bool tagActivity { get; set; }
        /// <summary>
        /// 邮件红点
        /// </summary>
        public bool tagEmail{ get; set; }
    }
}
