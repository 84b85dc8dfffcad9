/*
 * Backs the entry panel of the dragon tower defend activity. The static CheckTag gives a yes/no
 * availability answer from the player's defend state and the activity's minimum level.
 * FlushAllData writes the current and yesterday's best floor counts into the labels and sets the
 * enter button. The click handlers either block entry with a fly tip, send a dead player to the
 * death window, or raise UI events to enter the activity or refresh the rank list. The public
 * fields must be wired before these methods run.
 */
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using System.Collections.Generic;

namespace UserInterface.Windows.Common
{
    public class DFActivityManager : UIDataSource
    {
        public ActivityCfgData activityData = null;
        public UILabel yesterdayLayer = null;
        public UILabel currentLayer = null;
        public UIWindow mainWindow = null;
        public UIButtonControl enterBtn = null;
        /// <summary>
        /// Returns false once the defend state is OVER, or when a dragon tower config is found
        /// whose min_level_ is above the local player's level; when no such config is found the
        /// level check is skipped and true is returned.
        /// </summary>
        public static bool CheckTag()
        {
            DefendActivityData defendActivityData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;
            if (defendActivityData.state_ == (int)DefendActivityStatus.OVER)
            {
                return false;
            }
            ActivityCfgData data = null;
            // Begin resets the map iteration; the loop walks every entry and keeps the last one
            // whose key matches.
            ActivityCfgHelper.Instance.activitys.Begin();
            while (ActivityCfgHelper.Instance.activitys.Next())
            {
                if (ActivityCfgHelper.Instance.activitys.Key == (int)ActivityType.ACTIVITY_TYPE_DRAGON_TOWER)
                {
                    data = ActivityCfgHelper.Instance.activitys.Value.data;
                }
            }
            if (data != null)
            {
                if (data.min_level_ > DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.level_)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Checks run in a fixed order: finished activity, level gate, no defend scenes, then
        /// death. Only when all pass are the reward window's statics reset and ENTER_ACTIVITY
        /// raised with the first scene's id and (short)1. activityData must be assigned before a
        /// click, since it is read directly.
        /// </summary>
        private void OnEnterMainActivity(UIEventDispatcher sender)
        {
            List<DragonTowerSceneInfo> list = ActivityCfgDataHelp.GetDefend(activityData);
            DefendActivityData defendActivityData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;
            if (defendActivityData.state_ == (int)DefendActivityStatus.OVER)
            {
                FlyTipsWindow.PushFlyTips("明天再来吧");
                return;
            }
            if (activityData.min_level_ > DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.level_)
            {
                FlyTipsWindow.PushFlyTips("君主等级" + activityData.min_level_.ToString() + "级开启");
                return;
            }
            if (list.Count == 0)
            {
                return;
            }
            if (DFActivityDieWindow.isDie)
            {
                DFActivityDieWindow.isSafe = true;
                UIManager.Show<DFActivityDieWindow>();
                return;
            }
            // Reset before entering so the reward window starts from its first opening with a
            // count of zero.
            DFActivityRewardWindow.isFirstOpen = true;
            DFActivityRewardWindow.openNum = 0;
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ENTER_ACTIVITY, list[0].scene_id_, (short)1);
        }
        private void OnEnterBattlePointList(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UPDATE_RANK_LIST, (sbyte)0);
        }
        public void init()
        {

        }
        public void FlushAllData()
        {
            // With no recorded dragon tower status both labels fall back to 0; the [0eca01]...[-]
            // markup colours only the number in the yesterday label.
            ActivityInfo playerData = DataProvider.ActivityPlayerData;
            ActivityStatus status = null;
            if (playerData.activity_info.TryGetValue((short)ActivityType.ACTIVITY_TYPE_DRAGON_TOWER,out status))
            {
                currentLayer.text = status.cur_count_.ToString();
                yesterdayLayer.text = "昨日最高[0eca01]" + status.done_count_.ToString() + "[-]层";
            }
            else
            {
                currentLayer.text = "0";
                yesterdayLayer.text = "昨日最高[0eca01]0[-]层";
            }
            DefendActivityData defendActivityData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;
            // The enter button is disabled for the OVER state and enabled for any other state, so
            // it only tracks the state as of the last call.
            if (defendActivityData.state_ == (int)DefendActivityStatus.OVER)
            {
                enterBtn.Disabled = true;
            }
            else
            {
                enterBtn.Disabled = false;
            }
        }
    }
}
