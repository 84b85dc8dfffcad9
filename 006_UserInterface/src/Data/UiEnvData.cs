/*
 * Holds UI-side session state: equipment change targets, login details, the last server choice,
 * level-up and tip flags, and two restore timers for energy and power. InitTransitData resets the
 * transient fields to fixed start values. Update moves each timer forward in whole configured
 * intervals against Time.realtimeSinceStartup. ChangeRestoreTime shifts a timer when the stored
 * energy or power changes, reading the local player through DataProvider, so it needs a provider
 * and a real local player. A configured interval of zero or less leaves the matching timer alone
 * in Update.
 */
using UnityEngine;
using GameObj;
using System.Collections.Generic;
using GameObj.Configs;

namespace UserInterface.Data
{
    public class UiEnvData
    {
        /// <summary>
        /// 当前变化的Equipped
        /// </summary>
        public long ChangeEquiper { get; set; }

        /// <summary>
        /// 当前变化的装备栏位
        /// </summary>
        public sbyte ChangeEquipPos { get; set; }

        /// <summary>
        /// 登录类型
        /// </summary>
        public sbyte LoginType { get; set; }

        /// <summary>
        /// 是否显示升级表现
        /// </summary>
        public bool IsShowLevelUp { get; set; }

        /// <summary>
        /// 是否显示客户端弹出公告栏
        /// </summary>
        public bool ShowBulletinBoard { get; set; }

        /// <summary>
        /// 是否显示体力未满提示
        /// </summary>
        public bool ShowUpPowerTips { get; set; }

        /// <summary>
        /// 上一次的等级
        /// </summary>
        public short OldLevel { get; set; }

        /// <summary>
        /// 登陆时的系统时间
        /// </summary>
        public float LocalLoginTime { get; set; }

        /// <summary>
        /// 耐力恢复计时
        /// </summary>
        public float EnergyRestoreTime { get; set; }

        /// <summary>
        /// 体力恢复计时
        /// </summary>
        public float PowerRestoreTime { get; set; }

        /// <summary>
        /// 请求后抛出的标志位
        /// </summary>
        public bool WaitRspFlag { get; set; }

        /// <summary>
        /// Null until InitTransitData fills it with six false entries.
        /// </summary>
        public List<bool> UpdateSourceFlag = null;

        // 资源来源标记
        public void ResetDirtyFlags()
        {

        }

        /// <summary>
        /// 当前历练进入的战斗编号
        /// </summary>
        public int CurbattleIndex { get; set; }

        /// <summary>
        /// 是否已经接取过第一波玩家必须做的日常任务
        /// </summary>
        public short firstPassID { get; set; }


        /// <summary>
        /// 系统活动打开的类型
        /// </summary>
        public short activityOpenType { get; set; }

        /// <summary>
        /// 是否为退出重新登录
        /// </summary>
        public bool isReturnLogin { get; set; }


        /// <summary>
        /// 上次选择服务器的ID
        /// </summary>
        public int selectServerID { get; set; }


        /// <summary>
        /// 上次选择的服务器名字
        /// </summary>
        public string selectServerName { get; set; }

        /// <summary>
        /// 用户唯一ID
        /// </summary>
        public string accountID { get; set; }

        public void InitTransitData()
        {
            // Reset values are -1 for the equip, battle and pass fields and zero or false for the
            // others. The restore timers, the show flags and the server and account fields are
            // left as they are.
            this.ChangeEquiper = -1;
            this.ChangeEquipPos = -1;
            this.LoginType = 0;
            this.OldLevel = 0;
            this.LocalLoginTime = 0;
            this.WaitRspFlag = false;
            this.UpdateSourceFlag = new List<bool>(6);
            this.CurbattleIndex = -1;
            this.firstPassID = -1;
            this.activityOpenType = 0;
            this.isReturnLogin = false;
            // The capacity of 6 only reserves space. This loop adds the entries, so indices 0 to 5
            // become valid.
            for (int i = 0; i < 6; ++i)
            {
                this.UpdateSourceFlag.Add(false);
            }
        }

        //更新计时
        public void Update()
        {
            // The positive-interval guard keeps the while loop below from spinning forever on a
            // zero interval.
            if (GlobalConstCfgHelper.Instance.energy_restore_time_ > 0)
            {
                // Steps the timer forward by whole intervals until it is no more than one interval
                // behind now. Example: interval 300, now 1000, timer 100 gives 100 → 400 → 700,
                // and the loop stops because 700 < 700 is false.
                while (EnergyRestoreTime < Time.realtimeSinceStartup - GlobalConstCfgHelper.Instance.energy_restore_time_)
                    EnergyRestoreTime += GlobalConstCfgHelper.Instance.energy_restore_time_;
            }
            if (GlobalConstCfgHelper.Instance.power_restore_time_ > 0)
            {
                while (PowerRestoreTime < Time.realtimeSinceStartup - GlobalConstCfgHelper.Instance.power_restore_time_)
                    PowerRestoreTime += GlobalConstCfgHelper.Instance.power_restore_time_;
            }
        }

        /// <summary>
        /// 改变体力或耐力的恢复计时
        /// </summary>
        /// <param name="changevalue">增加值为正，减少值为负</param>
        /// <param name="changetype">true为体力计时，false为耐力计时</param>
        public void ChangeRestoreTime(int changevalue, bool changetype)
        {
            // changetype false selects the energy timer and true selects the power timer.
            if (!changetype)
            {
                //计算恢复时间点      减不满
                if (DataProvider.LocalFullPlayerData.energy_ - changevalue < DataProvider.LocalPlayerDataMgr.MaxEnergy)
                {
                    // Below the maximum, the timer moves back by changevalue intervals. Example:
                    // energy 5, max 10, changevalue 2, interval 300 gives 3 < 10, so the timer
                    // drops by 600. A negative changevalue moves it forward instead.
                    EnergyRestoreTime -= changevalue * GlobalConstCfgHelper.Instance.energy_restore_time_;
                }
                    //加已满
                else
                {
                    // Once energy_ minus changevalue reaches the maximum, the timer advances by
                    // the missing points times the interval. Example: max 10, energy 8, interval
                    // 300 adds 600. A count of zero or less changes nothing.
                    int count = DataProvider.LocalPlayerDataMgr.MaxEnergy - DataProvider.LocalFullPlayerData.energy_;
                    if (count > 0)
                    {
                        EnergyRestoreTime += count * GlobalConstCfgHelper.Instance.energy_restore_time_;
                    }
                }
            }
            else
            {
                //计算恢复时间点      减不满
                if (DataProvider.LocalFullPlayerData.power_ - changevalue < DataProvider.LocalPlayerDataMgr.MaxPower)
                {
                    // Same rule as the energy branch, applied to power_, MaxPower and
                    // power_restore_time_.
                    PowerRestoreTime -= changevalue * GlobalConstCfgHelper.Instance.power_restore_time_;
                }
                    //加已满
                else
                {
                    // Missing power points times the interval. A player already at or above
                    // MaxPower leaves the timer unchanged.
                    int count = DataProvider.LocalPlayerDataMgr.MaxPower - DataProvider.LocalFullPlayerData.power_;
                    if (count > 0)
                    {
                        PowerRestoreTime += count * GlobalConstCfgHelper.Instance.power_restore_time_;
                    }
                }
            }
        }

        //改变恢复计时
        public void ChangeMaxEnergy(int changevalue)
        {
            // Negates the amount and treats it as an energy change, so ChangeMaxEnergy(3) acts
            // like ChangeRestoreTime(-3, false).
            ChangeRestoreTime(-changevalue, false);
        }

        public void ChangeMaxPower(int changevalue)
        {
            // Power counterpart: ChangeMaxPower(3) acts like ChangeRestoreTime(-3, true).
            ChangeRestoreTime(-changevalue, true);
        }
    }


}
