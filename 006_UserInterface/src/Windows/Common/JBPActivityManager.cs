/*
 * Drives the panel for the activity stored under key 0 in the activity window. FlushAllData reads
 * the player's status record for that activity. It then either shows a pending silver reward or
 * the cooldown until the next entry, keeping the seconds left in remainTime. ClockUpdate, which
 * has to be called every frame, counts remainTime down once a second and calls FlushAllData again
 * when it reaches zero. EnterActivity, the button handler, uses the silver amount, the level range
 * and remainTime to raise a reward event, raise an enter event or show a tip. The static CheckTag
 * repeats the cooldown sum from configuration, so a highlight can be decided without an instance.
 */
using UnityEngine;
using UserInterface;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Assistant;
using System;
using CoreSystem.Basis;
using GameObj.Configs;

namespace UserInterface.Windows.Common
{
    public class JBPActivityManager : MonoBehaviour
    {
        //活动ID
        public enum ACTIVITYID : int
        {
            JBPID = 1,//聚宝盆活动
        }
        /// <summary>
        /// EnterActivity stores one of these values in pressType just before it raises its event.
        /// IDLE is the starting value, and no shown code sets it back.
        /// </summary>
        public enum PRESSTYPE : int
        {
            IDLE = 0,   //空闲状态
            GETREWARD,   //领取奖励
            ENTERACTIVITY,    //进入副本
        }
        [SerializeField]
        public UILabel rewardMoney = null;
        [SerializeField]
        public UILabel cdTime = null;
        [SerializeField]
        public UILabel updateTime = null;
        [SerializeField]
        public UILabel fiveDay = null;
        /// <summary>
        /// rewardItem and defaultItem are shown one at a time: rewardItem while a silver reward is
        /// pending, defaultItem otherwise.
        /// </summary>
        [SerializeField]
        public GameObject rewardItem = null;
        [SerializeField]
        public GameObject defaultItem = null;
        [SerializeField]
        public UILabel activityButtonText = null;
        [SerializeField]
        public UISprite activityButton = null;
        /// <summary>
        /// Configuration for this activity. It has to be assigned before FlushAllData,
        /// EnterActivity or GetRemainTime runs, because they read its cooldown and level fields.
        /// </summary>
        public ActivityCfgData activityData = null;
        /// <summary>
        /// Seconds left before entry is allowed, where zero means ready. FlushAllData sets it from
        /// GetRemainTime and ResetDefaultActivityData clears it; ClockUpdate lowers it by one each
        /// second.
        /// </summary>
        private long remainTime = 0;
        /// <summary>
        /// Seconds gathered from Time.deltaTime toward the next one-second tick of ClockUpdate.
        /// </summary>
        private float elapseTime = 0;

        public PRESSTYPE pressType = PRESSTYPE.IDLE;


        public static bool isJBP = false;

        public void Init()
        {
            
        }
        /// <summary>
        /// 检测hightLight
        /// </summary>
        public static bool CheckTag()
        {
            // Returns true only when a config entry keyed 0 exists, the player's level reaches its
            // min_level_, and either no status record exists or the cooldown has run out. It
            // checks neither max_level_ nor a pending silver reward.
            ActivityCfgData jbpData = null;
            ActivityCfgHelper.Instance.activitys.Begin();
            // Walks every entry; if several were keyed 0, the last one seen would be used.
            while (ActivityCfgHelper.Instance.activitys.Next())
            {
                if (ActivityCfgHelper.Instance.activitys.Key == 0)
                {
                    jbpData = ActivityCfgHelper.Instance.activitys.Value.data;

                }
            }
            if (jbpData != null)
            {
                var phsicalData = DataProvider.ActivityPlayerData;
                ActivityStatus jbp = null;
                phsicalData.activity_info.TryGetValue((short)0, out jbp);
                // 低于君主等级不检查
                if (DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.level_ < jbpData.min_level_)
                {
                    return false;
                }
                if (jbp == null)
                {
                    // With no status record there is no last leave time to count from, so the
                    // highlight is on.
                    return true;
                }
                //角色登录用了多少时间
                GameObj.LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                // The current time is taken as the player's login time plus the seconds the client
                // has run since the local login time was recorded; Convert.ToInt64 rounds the
                // float difference to a whole number.
                long totalSeconds_5 = player.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
                long lastleaveTime = jbp.last_leave_time;
                // The cooldown grows by cd_increase_ for each completion on top of cd_interval_
                // and is capped at max_cd_. For example, done_count_ 2, cd_increase_ 600 and
                // cd_interval_ 1800 give 3000, which a max_cd_ of 2400 cuts to 2400.
                long step = jbp.done_count_ * jbpData.cd_increase_ + jbpData.cd_interval_;
                if (step > jbpData.max_cd_)
                {
                    step = jbpData.max_cd_;
                }
                // The ready time is last_leave_time plus that cooldown; a positive difference from
                // now means the player is still waiting.
                long jbpRemainTime = (lastleaveTime) + step - totalSeconds_5;

                if (jbpRemainTime > 0)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获得当前时刻到重置时刻剩余时间
        /// </summary>
        private long GetRemainTime()
        {
            // Same sum as CheckTag, but with this instance's activityData. It reads the status
            // record by indexer, so FlushAllData calls it only after finding the record. The
            // result turns negative once the cooldown has passed.
            var phsicalData = DataProvider.ActivityPlayerData;
            ActivityStatus jbp = phsicalData.activity_info[(short)0];
            GameObj.LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            
            long totalSeconds_5 = (player.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime));
            long lastleaveTime = jbp.last_leave_time;
            long step = jbp.done_count_ * activityData.cd_increase_ + activityData.cd_interval_;
            if (step > activityData.max_cd_)
            {
                step = activityData.max_cd_;
            }
            long activityRemainTime = (lastleaveTime) + step - totalSeconds_5;

            return activityRemainTime;

        }

        private string ConvertTimeFormatCustom(long t)
        {
            // -1 stands for no time left. Otherwise each part is padded to two digits: 3725 gives
            // h 1, m 125/60 = 2 and s 5, so "01:02:05". Hours are not wrapped, so 360000 gives
            // "100:00:00".
            if (t == -1)
            {
                return "00:00:00";
            }
            string str = "";
            long h = t / 3600;
            if (h < 10)
            {
                str += "0" + h.ToString();
            }
            else
            {
                str += h.ToString();
            }
            str += ":";
            long m = (t % 3600) / 60;
            if (m < 10)
            {
                str += "0" + m.ToString();
            }
            else
            {
                str += m.ToString();
            }
            str += ":";
            long s = (t % 3600) % 60;
            if (s < 10)
            {
                str += "0" + s.ToString();
            }
            else
            {
                str += s.ToString();
            }
            return str;
        }
        /// <summary>
        /// 处理领取聚宝盆奖励
        /// </summary>
        public void HandlePickReward()
        {
            // Hides the reward view before refreshing; FlushAllData shows it again if the status
            // still carries silver.
            rewardItem.SetActive(false);
            defaultItem.SetActive(true);
            FlushAllData();
        }

        private bool isLevelPass()
        {
            // Both bounds are inclusive: with min_level_ 30 and max_level_ 80, levels 30 and 80
            // pass while 29 and 81 fail. Unlike CheckTag, it also applies the upper bound.
            var level = DataProvider.LocalFullPlayerData.level_;

            if (level < activityData.min_level_)
            {
                return false;
            }
            if (level > activityData.max_level_)
            {
                return false;
            }
            return true;

        }
        

        /// <summary>
        /// Has to be an ActivityWindow, because FlushAllData casts it and refreshes its list before
        /// anything else.
        /// </summary>
        public UIWindow mainWindow = null;
        public UIButtonScale enterBtn = null;

        public void OnPressMainBox(UIEventDispatcher send)
        {
            // Passes only the activity id; the handler of the event decides what follows.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GETREWARD_MAIN_ACTIVITY, activityData.activity_id_);

        }

        /// <summary>
        /// 进入副本 获得奖励等控制逻辑
        /// </summary>
        public void EnterActivity()
        {
            // A non-zero silver amount in the status record means a reward is waiting, and
            // claiming it comes before entering. With no record, the player goes straight to the
            // level and cooldown checks.
            ActivityInfo pbp = DataProvider.ActivityPlayerData;
            ActivityStatus status = null;
            if (pbp.activity_info.TryGetValue((short)0, out status))
            {
                if (status.silver != 0)
                {
                    pressType = PRESSTYPE.GETREWARD;
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GETREWARD_ACTIVITY, (short)0, (short)100);
                }
                else
                {
                    if (isLevelPass())
                    {
                        // remainTime holds the value last set by FlushAllData and counted down by
                        // ClockUpdate, so a panel that was never refreshed reads 0 and allows
                        // entry.
                        if (remainTime <= 0)
                        {
                            pressType = PRESSTYPE.ENTERACTIVITY;
                            var infos = ActivityCfgDataHelp.GetJBP(activityData);
                            // Enters the scene of the first entry that GetJBP returns for this
                            // activity.
                            var sceneInfo = infos[0];
                            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ENTER_ACTIVITY, sceneInfo.scene_id_, (short)0);
                        }
                        else
                        {
                            FlyTipsWindow.PushFlyTips("CD时间未到");
                        }

                    }
                    else
                    {
                        FlyTipsWindow.PushFlyTips("君主等级" + activityData.min_level_ + "级开启");
                    }
                }
            }
            else
            {
                if (isLevelPass())
                {
                    if (remainTime <= 0)
                    {
                        pressType = PRESSTYPE.ENTERACTIVITY;
                        var infos = ActivityCfgDataHelp.GetJBP(activityData);
                        var sceneInfo = infos[0];
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ENTER_ACTIVITY, sceneInfo.scene_id_, (short)0);
                    }
                    else
                    {
                        FlyTipsWindow.PushFlyTips("CD时间未到");
                    }

                }
                else
                {
                    FlyTipsWindow.PushFlyTips("君主等级" + activityData.min_level_ + "级开启");
                }
            }
        }

        public void ClockUpdate()
        {
            // The accumulator goes back to 0 instead of losing one second, so anything over a full
            // second is dropped and the countdown runs slightly slower than real time.
            this.elapseTime += Time.deltaTime;
            if (elapseTime > 1.0f)
            {
                this.elapseTime = 0;
                if (remainTime > 0)
                {
                    remainTime--;
                    cdTime.text = ConvertTimeFormatCustom(remainTime);
                    // Refreshing at zero reads the status again, so the button turns white and the
                    // ready text appears.
                    if (remainTime <= 0)
                    {
                        FlushAllData();
                    }
                }
            }
        }

        /// <summary>
        /// Used when no status record exists: counts shown as zero, default texts, the default view
        /// and no countdown.
        /// </summary>
        private void ResetDefaultActivityData()
        {
            updateTime.text = ("今日已聚宝次数: " + 0);
            cdTime.text = ("[00FF00]可以前往聚宝");
            rewardMoney.text = ("大量银币");
            activityButton.color = Color.white;
            activityButtonText.text = "前往聚宝";
            fiveDay.text = ("已聚宝天数: " + 0 + "/5");
            rewardItem.SetActive(false);
            defaultItem.SetActive(true);
            remainTime = 0;
            elapseTime = 0;
        }

        public void FlushAllData()
        {
            ActivityWindow window = mainWindow as ActivityWindow;
            window.activityListPrefab.Refresh();

            //聚宝
            var phsicalData = DataProvider.ActivityPlayerData;
            ActivityStatus pbp = null;
            phsicalData.activity_info.TryGetValue((short)0, out pbp);
            if (pbp != null)
            {
                pbp = phsicalData.activity_info[(short)0];
                updateTime.text = ("今日已聚宝次数: " + pbp.done_count_);
                fiveDay.text = ("已聚宝天数: " + pbp.cur_count_ + "/5");
                // Only the first reward map is read, and the break after its first entry means
                // only one item is drawn into rewardItem.
                if (pbp.reward_items.Count != 0)
                {
                    Map<int, MissionRewradItemInfo> x = pbp.reward_items[0];
                    x.Begin();
                    while (x.Next())
                    {
                        UIGridItem item = rewardItem.GetComponent<UIGridItem>();
                        ActivityWindow window1 = UIManager.Window<ActivityWindow>();
                        item.SetWindow(window1);

                        ItemDataBase itemData = GameObj.Assistant.ItemFactory.CreateItem(x.Key, x.Value.count_, x.Value.quality_);
                        int itemID = x.Key;
                        GameObj.Configs.ItemCfgDataHelper commonData = GameObj.Configs.ItemCfgHelper.Instance.Get(itemID);
                        item.ShowName(true);
                        // Item type 2 is drawn as a talent; other types go through ShowItemInfo.
                        if (commonData.data.item_type_ == 2)
                        {
                            item.ShowTalentInfo(itemData);
                        }
                        else
                        {
                            item.ShowItemInfo(itemData);
                        }
                        break;
                    }
                }
                // A pending silver amount shows the claim view and returns before the cooldown is
                // computed, so remainTime keeps its previous value.
                if (pbp.silver != 0)
                { 
                    rewardMoney.text = "X"+pbp.silver.ToString();
                    activityButtonText.text = "领取奖品";
                    cdTime.text = ("[00FF00]可以领取奖品");
                    rewardItem.SetActive(true);
                    defaultItem.SetActive(false);
                    return;
                }
                else
                {
                    rewardMoney.text = ("大量银币");
                    remainTime = this.GetRemainTime();
                    activityButtonText.text = "前往聚宝";
                    // While the player waits, the button is greyed and cdTime keeps its text until
                    // the next tick of ClockUpdate writes the countdown. A zero or negative result
                    // is clamped to 0, so ClockUpdate stays idle.
                    if (remainTime > 0)
                    {
                        activityButton.color = Color.gray;
                    }
                    else
                    {
                        activityButton.color = Color.white;
                        cdTime.text = ("[00FF00]可以前往聚宝");
                        remainTime = 0;
                    }

                    rewardItem.SetActive(false);
                    defaultItem.SetActive(true);
                }
            }
            else//恢复默认设置
            {
                ResetDefaultActivityData();
            }
        }
    }
}
