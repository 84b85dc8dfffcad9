/*
 * Shows and collects the stored resources of one hegemony building. The building type comes from
 * the GameObject's name: B gives 2, C gives 3 and D gives 4. FlushData looks up the local player's
 * data for that building and the matching build config. It then writes production rates, stored
 * amounts against their limits, the level, the produced item count, and the protection and collect
 * countdowns. Update counts the two stored countdowns down once per second. OnGainRes repeats the
 * same lookup and opens the reward window only if the player is not locked and the cooldown has
 * passed. IsResEnableGain runs the cooldown check without needing an instance.
 */
using System;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Windows.Common;

namespace UserInterface.Windows.Common
{
    [AddComponentMenu("SylaNo/UIElement/HegemonyXiaoChangTemplate")]
    public class HegemonyXiaoChangTemplate : UIDataSource
    {
        //生产速度
        public UILabel outResSpeedMoney = null;
        public UILabel outResSpeedWood = null;
        //银仓
        public UILabel inResMoney = null;
        public UILabel inResWodd = null;
        /// <summary>
        /// cdTime shows the collect cooldown and defendCdTime the protection countdown. Update
        /// rewrites both every second.
        /// </summary>
        public UILabel cdTime = null;
        public UILabel defendCdTime = null;
        public UITexture buildTex = null;
        public UIListView listView = null;
        public UIWindow curWindow = null;
        
        //道具数量
        public UILabel exeNum = null;

        //CD 时间 单位是秒
        private long defendCdTimeVar = 0;
        /// <summary>
        /// Seconds left on the collect cooldown, as set by FlushData. Update lowers it to zero and
        /// no further.
        /// </summary>
        private long CdTimeVar = 0;
        /// <summary>
        /// Adds up frame time so that the countdowns step once per second instead of once per
        /// frame.
        /// </summary>
        private float elapseTime = 0;

        public GameObject labelContainer = null;
        public GameObject cdtimeContainer = null;
        /// <summary>
        /// When collecting is possible, enableGain is shown and gainBtn is white. Otherwise
        /// cdtimeContainer is shown and the button is grey with its scale effect off.
        /// </summary>
        public GameObject enableGain = null;
        public UISprite gainBtn = null;

        public UILabel curLevel = null;
        /// <summary>
        /// Shows the icon of the item this building produces. Its count and name are hidden.
        /// </summary>
        public UIGridItem res_item = null;

        /// <summary>
        /// Empty. The slider list item calls it right before FlushData.
        /// </summary>
        public void Init()
        {
            
        }

        /// <summary>
        /// 收获资源
        /// </summary>
        private void OnGainRes(UIEventDispatcher sender)
        {
            // Any name other than the three checked below leaves build_type at 0.
            sbyte build_type = 0;
            if(gameObject.name == "BHegemonyXiaoChangTemplate")
            {
                build_type = 2;
            }
            else if(gameObject.name == "CHegemonyXiaoChangTemplate")
            {
                build_type = 3;
            }
            else if(gameObject.name == "DHegemonyXiaoChangTemplate")
            {
                build_type = 4;
            }
            // A nonzero lock_ blocks collecting with a tip, before any lookup is made.
            if (DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.lock_ != 0)
            {
                FlyTipsWindow.PushFlyTips("你正在被攻击");
                return;
            }
            Map<sbyte, HegemonyBuildData> builds = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
            HegemonyBuildData hbd = null;
            HegemonyBuildCfgData temp = null;
            // Map is walked with Begin and Next as a linear search by key. hbd stays null if no
            // building has this type.
            builds.Begin();
            while (builds.Next())
            {
                if (builds.Key == build_type)
                {
                    hbd = builds.Value;
                    break;
                }
            }
            HegemonyCfgHelper.Instance.build_data_.Begin();
            while(HegemonyCfgHelper.Instance.build_data_.Next())
            {
                if(HegemonyCfgHelper.Instance.build_data_.Key == build_type)
                {
                    temp = HegemonyCfgHelper.Instance.build_data_.Value;
                    break;
                }
            }
            // With no data for this building there is nothing to collect, so it returns silently.
            if (null == hbd)
            {
                return;
            }
            long money = 0;
            long wood = 0;
            //1银子
            if (hbd.resources_warehouse_.ContainsKey(0))
            {
                // A missing key counts as zero. The cast to long drops any fraction, so 12.7
                // becomes 12.
                money = (long)hbd.resources_warehouse_[0];
            }
            //2木材
            if (hbd.resources_warehouse_.ContainsKey(1))
            {
                wood = (long)hbd.resources_warehouse_[1];
            }

            // Picks the warehouse key that holds the produced item: build type 2 reads key 2, type
            // 3 reads key 4 and type 4 reads key 3.
            sbyte item_tpye = 0;
            if (build_type == (sbyte)2)
            {
                item_tpye = (sbyte)2;
            }
            else if (build_type == (sbyte)3)
            {
                item_tpye = (sbyte)4;
            }
            else if (build_type == (sbyte)4)
            {
                item_tpye = (sbyte)3;
            }
            long num = 0;
            if (hbd.resources_warehouse_.ContainsKey(item_tpye))
            {
                double num_res = hbd.resources_warehouse_[item_tpye];
                num = (long)num_res;
            }
            // Cooldown is last_gain_time_ plus gain_cd_limit_ hours in seconds, minus now. For
            // example, a last gain at 1000 with a 2-hour limit gives 1000 + 7200 - now. At now =
            // 8000 that is 200, so a tip is shown. At 8201 it is -1, so the window opens. A result
            // of exactly 0 still counts as cooling down.
            long curTimer = GetServerTime();
            long cd = hbd.last_gain_time_ + ((long)temp.gain_cd_limit_ * 60 * 60) - curTimer;
            if (cd >= 0)
            {
                FlyTipsWindow.PushFlyTips("CD中");
            }
            else
            {
                // The reward window receives the build type and the three truncated stored amounts
                // as show arguments.
                UIManager.Show<HegemonyRewardGainWindow>(build_type, money, wood, num);
            }
        }

        /// <summary>
        /// Calls SetActive only when the state actually changes.
        /// </summary>
        public void Show(bool flag)
        {
            if (gameObject.activeSelf != flag)
            {
                gameObject.SetActive(flag);
            }
        }

        /// <summary>
        /// Estimates server time in seconds: the player's login time plus the real seconds since
        /// the local login, rounded to the nearest whole second by Convert.ToInt64.
        /// </summary>
        private long GetServerTime()
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            return player.GetLoginTime() + System.Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
        }

        /// <summary>
        /// Formats seconds as HH:MM:SS. Zero or a negative value gives 00:00:00. For example, 3725
        /// gives 1 hour, 125 / 60 = 2 minutes and 5 seconds, so "01:02:05". Hours are not capped,
        /// so 360000 gives "100:00:00".
        /// </summary>
        private string ConvertTimeFormatCustom(long t)
        {
            if (t <= 0)
            {
                return "00:00:00";
            }

            string timer = "";
            long timerHour = t / 3600;
            if (timerHour < 10)
            {
                timer += "0" + timerHour.ToString();
            }
            else
            {
                timer += timerHour.ToString();
            }
            timer += ":";
            long timerMin = ((t % 3600) / 60);
            if (timerMin < 10)
            {
                timer += "0" + timerMin.ToString();
            }
            else
            {
                timer += timerMin.ToString();
            }
            timer += ":";
            long timerSec = ((t % 3600) % 60);
            if (timerSec < 10)
            {
                timer += "0" + timerSec.ToString();
            }
            else
            {
                timer += timerSec.ToString();
            }
            return timer;
        }
        /// <summary>
        /// Same formatting as ConvertTimeFormatCustom, for callers that have no instance.
        /// </summary>
        public static string ConvertTimeFormatCustomStatic(long t)
        {
            if (t <= 0)
            {
                return "00:00:00";
            }

            string timer = "";
            long timerHour = t / 3600;
            if (timerHour < 10)
            {
                timer += "0" + timerHour.ToString();
            }
            else
            {
                timer += timerHour.ToString();
            }
            timer += ":";
            long timerMin = ((t % 3600) / 60);
            if (timerMin < 10)
            {
                timer += "0" + timerMin.ToString();
            }
            else
            {
                timer += timerMin.ToString();
            }
            timer += ":";
            long timerSec = ((t % 3600) % 60);
            if (timerSec < 10)
            {
                timer += "0" + timerSec.ToString();
            }
            else
            {
                timer += timerSec.ToString();
            }
            return timer;
        }

        public void FlushData()
        {
            sbyte build_type = 0;
            if (gameObject.name == "BHegemonyXiaoChangTemplate")
            {
                build_type = 2;
                // produce_item_class_id_ is indexed by build type. A one-count item is created
                // only so that res_item can show its icon.
                int item_id = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[build_type];
            ItemDataBase item = ItemFactory.CreateItem(item_id, 1, 0);
            res_item.SetWindow(curWindow);
            res_item.ShowNum(false);
            res_item.ShowName(false);
            res_item.ShowItemInfo(item, 9);
            }
            else if (gameObject.name == "CHegemonyXiaoChangTemplate")
            {
                build_type = 3;
                int item_id = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[build_type];
                ItemDataBase item = ItemFactory.CreateItem(item_id, 1, 0);
                res_item.SetWindow(curWindow);
                res_item.ShowNum(false);
                res_item.ShowName(false);
                res_item.ShowItemInfo(item, 9);
            }
            else if (gameObject.name == "DHegemonyXiaoChangTemplate")
            {
                build_type = 4;
                int item_id = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[build_type];
                ItemDataBase item = ItemFactory.CreateItem(item_id, 1, 0);
                res_item.SetWindow(curWindow);
                res_item.ShowNum(false);
                res_item.ShowName(false);
                res_item.ShowItemInfo(item, 9);
            }
            Map<sbyte, HegemonyBuildData> builds = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
            HegemonyBuildData hbd = null;
            HegemonyBuildCfgData temp = null;
            builds.Begin();
            while (builds.Next())
            {
                if (builds.Key == build_type)
                {
                    hbd = builds.Value;
                    break;
                }
            }
            HegemonyCfgHelper.Instance.build_data_.Begin();
            while(HegemonyCfgHelper.Instance.build_data_.Next())
            {
                if(HegemonyCfgHelper.Instance.build_data_.Key == build_type)
                {
                    temp = HegemonyCfgHelper.Instance.build_data_.Value;
                    break;
                }
            }
            // Without build data the else branch shows a default level-1 view.
            if (null != hbd)
            {
                //木材产速
                outResSpeedWood.text = temp.level_data_[(short)hbd.level_].produce_unit_[1].ToString() + "/小时";
                //银子产速
                outResSpeedMoney.text = temp.level_data_[(short)hbd.level_].produce_unit_[0].ToString() + "/小时";

                // If protection ends after now, the remaining seconds are shown and stored for
                // Update. Otherwise the stored value becomes 0, and the label shows 00:00:00 on
                // Update's next tick.
                long curTimer175 = GetServerTime();

                long protecttime175 = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.protect_time_;
                if (protecttime175 > curTimer175)
                {
                  long lasttimer = protecttime175 - curTimer175;
                    defendCdTime.text = ConvertTimeFormatCustom(lasttimer);
                    defendCdTimeVar = lasttimer;
                }
                else
                {
                    defendCdTimeVar = 0;
                }
                // Same cooldown formula as OnGainRes. While it is not negative, the countdown is
                // shown, the button is greyed and the UIButtonScale on the button's parent is
                // disabled.
                long cd = hbd.last_gain_time_ + ((long)temp.gain_cd_limit_ * 60 * 60) - curTimer175;
                if (cd >= 0)
                {
                    cdTime.text = ConvertTimeFormatCustom(cd);
                    CdTimeVar = cd;
                    cdtimeContainer.SetActive(true);
                    enableGain.SetActive(false);
                    gainBtn.color = Color.gray;
                    gainBtn.gameObject.transform.parent.GetComponent<UIButtonScale>().enabled = false;
                }
                else
                {
                    cdtimeContainer.SetActive(false);
                    enableGain.SetActive(true);
                    gainBtn.color = Color.white;
                    gainBtn.gameObject.transform.parent.GetComponent<UIButtonScale>().enabled = true;
                }
                //银子
                if (hbd.resources_warehouse_.ContainsKey(0))
                {
                    // Stored silver is cast to int and shown against the level's produce_limit_,
                    // with the limit in an NGUI color tag. For example, 350 stored with a limit of
                    // 1000 gives "350[ffc823]/1000[-]".
                    int num = (int)hbd.resources_warehouse_[0];
                    int pro = temp.level_data_[(short)(hbd.level_)].produce_limit_[0];
                    inResMoney.text = (num).ToString() + "[ffc823]/" + pro.ToString() + "[-]";

                }
                else
                {
                    int pro = temp.level_data_[(short)(hbd.level_)].produce_limit_[0];
                    inResMoney.text = "0" + "[ffc823]/" + pro.ToString() + "[-]";
                }
                //木材
                if (hbd.resources_warehouse_.ContainsKey(1))
                {
                    // Wood uses index 1 of produce_limit_ and is formatted the same way as silver.
                    int num = (int)hbd.resources_warehouse_[1];
                    int pro = temp.level_data_[(short)(hbd.level_)].produce_limit_[1];
                    inResWodd.text = (num).ToString() + "[ffc823]/" + pro.ToString() + "[-]";
                }
                else
                {
                    int pro = temp.level_data_[(short)(hbd.level_)].produce_limit_[1];
                    inResWodd.text = "0" + "[ffc823]/" + pro.ToString() + "[-]";
                }
                curLevel.text = hbd.level_.ToString();
                // Same build-type-to-key mapping as in OnGainRes.
                sbyte item_tpye = 0;
                if(build_type == (sbyte)2)
                {
                    item_tpye = (sbyte)2;
                }
                else if (build_type == (sbyte)3)
                {
                    item_tpye = (sbyte)4;
                }
                else if (build_type == (sbyte)4)
                {
                    item_tpye = (sbyte)3;
                }
                if (hbd.resources_warehouse_.ContainsKey(item_tpye))
                {
                    double num_res = hbd.resources_warehouse_[item_tpye];
                    long num = (long)num_res;
                    exeNum.text = "X" + num.ToString();
                }
                else
                {
                    exeNum.text = "X0";
                }
            }
            else
            {
                // Uses the level-1 limits with zero stored, zero rates and level 1. These labels
                // have no color tag.
                inResMoney.text = "0" + "/" + temp.level_data_[(short)1].produce_limit_[0].ToString();
                inResWodd.text = "0" + "/" + temp.level_data_[(short)1].produce_limit_[1].ToString();
                outResSpeedMoney.text = "0" + "/小时";
                outResSpeedWood.text = "0" + "/小时";
                exeNum.text = "X0";
                curLevel.text = (1).ToString();
            }
        }

        /// <summary>
        /// Each frame adds deltaTime. Once a second or more has built up, both countdowns drop by
        /// one (not below zero), the labels are redrawn and the total resets to 0.
        /// </summary>
        void  Update()
        {
            elapseTime += Time.deltaTime;

            if (elapseTime >= 1.0f)
            {
                if(CdTimeVar > 0)
                {
                    --CdTimeVar;
                }
                if(defendCdTimeVar > 0)
                {
                    --defendCdTimeVar;
                }
                cdTime.text = ConvertTimeFormatCustom(CdTimeVar);
                defendCdTime.text = ConvertTimeFormatCustom(defendCdTimeVar);
                elapseTime = 0;
            }
        }

        /// <summary>
        /// Returns false if the player has no data or there is no config for this build type.
        /// Returns true only when the cooldown value is below zero. Server time is worked out
        /// inline in the same way as GetServerTime. lock_ is not checked here.
        /// </summary>
        public static bool IsResEnableGain(sbyte build_type)
        {
            Map<sbyte, HegemonyBuildData> builds = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
            HegemonyBuildData hbd = null;
            HegemonyBuildCfgData temp = null;
            builds.Begin();
            while (builds.Next())
            {
                if (builds.Key == build_type)
                {
                    hbd = builds.Value;
                    break;
                }
            }
            HegemonyCfgHelper.Instance.build_data_.Begin();
            while(HegemonyCfgHelper.Instance.build_data_.Next())
            {
                if(HegemonyCfgHelper.Instance.build_data_.Key == build_type)
                {
                    temp = HegemonyCfgHelper.Instance.build_data_.Value;
                    break;
                }
            }
            if(null == hbd)
            {
                return false;
            }
            if(null == temp)
            {
                return false;
            }
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            long curTimer = player.GetLoginTime() + System.Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
            long cd = hbd.last_gain_time_ + ((long)temp.gain_cd_limit_ * 60 * 60) - curTimer;
            if (cd >= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
