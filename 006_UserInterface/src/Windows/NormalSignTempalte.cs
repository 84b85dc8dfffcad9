/*
 * Fills the sign-in panel header and sizes its list for the current local month, found from
 * estimated server time in the same way the list rows find it. RefreshData sets the list count to
 * the number of rewards configured for that month and scrolls back to the first row. It then
 * writes the signed-day count and month labels and asks RoleInfoWindow to refresh its sign-day
 * tag.
 */
using System;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj.Configs;
using GameObj;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/NormalSignTempalte")]
    public class NormalSignTempalte : UIDataSource
    {

        public UIListView listView = null;

        public UILabel ma_ = null;
        public UILabel sign_ = null;

        public void Init()
        {
            
        }

        /// <summary>
        /// Login time plus the rounded real seconds since the local login, the same estimate
        /// NormalSignDataProvider makes.
        /// </summary>
        private long GetServerTime()
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            return player.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
        }

        public void RefreshData()
        {
            ActivitySignData actData = ActivityCfgDataHelp.GetSignData(ActivityCfgHelper.Instance.activitys[(short)(ActivityCfgHelper.Index.ACTIVITY_SIGN)].data);
            System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            //当地时区时间 
            dt = dt.ToLocalTime();
            System.DateTime currDt = dt.AddSeconds(GetServerTime());
            listView.Count = actData.sign_reward_[(sbyte)(currDt.Month)].Count;
            listView.BeginIndex = 0;
            
            ActivityInfo dataProvider = DataProvider.ActivityPlayerData;
            ActivityStatus status = null;
            dataProvider.activity_info.TryGetValue((short)(ActivityCfgHelper.Index.ACTIVITY_SIGN), out status);
            // A missing activity status counts as zero days signed.
            int doneCount = 0;
            if (status != null)
            {
                doneCount = status.done_count_;
            }
            else 
            {
                doneCount = 0;
            }

            ma_.text = "本月累计签到：[0eca01]" + doneCount.ToString() + "天[-]";
            sign_.text = currDt.Month + "月奖励";
            UIManager.Window<RoleInfoWindow>().FlushSignDayTag();
        }
    }
}
