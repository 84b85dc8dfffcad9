/*
 * Shows the activity window, which holds one list entry and one panel per configured campaign
 * activity. Each time the window is shown, OnPreShow rebuilds activityList from the activity
 * config, binds a panel manager for each listed activity, hides every panel and then opens one
 * panel. Only one panel is meant to be active at a time. Selecting a list entry switches panels,
 * and OnUpdate reacts to the player's activity-data dirty flag by reloading or finishing the open
 * panel's pending action. The static isOpen flag is set on show and cleared by OnClose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Data;
using UserInterface.Controls;
using UserInterface.Basis;
using CoreSystem.Basis;
using UserInterface.Events;
using GameObj;
using GameData;
using UserInterface.Windows.Common;
using GameObj.Configs;
using UserInterface.Windows;

namespace UserInterface.Windows
{
     [AddComponentMenu("SylaNo/UIWindows/ActivityWindow")]
    public sealed class ActivityWindow : UIWindow
    {
         /// <summary>
         /// Static, so other code can read it without a window instance; OnPreShow sets it to true
         /// and OnClose sets it to false.
         /// </summary>
         public static bool isOpen = false;
         public static bool isDFActivityOpen = false;
         /// <summary>
         /// Rebuilt from config on each show by LoadAllActivity, in the order the config cursor
         /// yields entries; entry 0 is the panel opened when no requested activity applies.
         /// </summary>
         public List<ActivityInfoEx> activityList = new List<ActivityInfoEx>();
         /// <summary>
         /// Pairs an activity id with its config. The default id of -1 means no activity, and
         /// OnItemSelectListView ignores entries carrying that id.
         /// </summary>
         public class ActivityInfoEx
         {
             public short activityID = -1;
             public ActivityCfgData activityData = null;
         }
         public UIListView activityListPrefab = null;
         /// <summary>
         /// Panel roots, one per campaign type. Each also carries the manager component that
         /// LoadAllManager fetches, and ResetAllActivity deactivates all of them.
         /// </summary>
         public GameObject JBPActivityMask = null;
         public GameObject RemarkActivityMask = null;
         public GameObject DFActivityMask = null;
         public GameObject EatActivityMask = null;
         [HideInInspector]
         public RemarkActivityManger RemarkManager = null;
         [HideInInspector]
         public JBPActivityManager JBPManager = null;
         [HideInInspector]
         public DFActivityManager DFManager = null;
         [HideInInspector]
         public EatActivityManager EatManager = null;

         protected override bool OnPrepared()
         {
             return base.OnPrepared();
         }

         protected override void OnShutdown()
         {
             base.OnShutdown();
         }

         /// <summary>
         /// The JBP clock is ticked only when a LOGIN manager was bound, because LOGIN may be
         /// absent from the config.
         /// </summary>
         protected override void OnUpdate()
        {
            base.OnUpdate();
            UpdateWindow();
            if(JBPManager != null)
            {
                JBPManager.ClockUpdate();
            }
        }

         protected override bool OnInitialized()
         {
             // The handler is subscribed once, at initialization, so activityListPrefab must
             // already be assigned at that point.
             activityListPrefab.selectItemEvent += OnItemSelectListView;
             return base.OnInitialized();
         }

         protected override void OnLoaded()
         {
             base.OnLoaded();
         }

         protected override void OnRefresh()
         {
             base.OnRefresh();
         }

         protected override object OnRequestShowByRollback()
         {
             // A window restored by rollback asks for index 1, which OnPreShow reads as the
             // activity to open.
             return new object[] { (short)1 };
         }

         protected override void OnPreShow()
         {
             // The order matters. The list must be filled before managers are bound from it, and
             // all panels are hidden before one is opened, so exactly one stays visible.
             LoadAllActivity();
             LoadAllManager();
             ResetAllActivity();
             // The first request datum is unboxed as a short, so callers must pass a boxed short;
             // any other boxed type throws InvalidCastException.
             short index = (short) requestDataArray[0];
             ShowPlayerFirstActivity(index);
             isOpen = true;
             base.OnPreShow();
         }


         /// <summary>
         /// The same id goes to GuideManager on both show and hide, so the two calls pair up.
         /// </summary>
         int GuideWindowID = "ActivityWindow".GetHashCode();
         protected override void OnPostShow()
         {
             // 用于新手引导.
             GuideManager.Instance.OnWindowShow(GuideWindowID);
         }

         protected override void OnPostHide()
         {
             // 用于新手引导
             GuideManager.Instance.OnWindowHide(GuideWindowID);
             base.OnPostHide();
         }

         /// <summary>
         /// Resolves an activity id to the list-view row showing it. The row's
         /// ActivityEventDataProvider children are scanned only after the id is confirmed in
         /// activityList. Returns null when no listed activity or row matches, and Convert.ToInt16
         /// throws if conditionValue cannot convert to a short.
         /// </summary>
         protected override Transform DoSearch(string conditionType, object conditionValue)
         {
             short id = Convert.ToInt16(conditionValue);

             for (int i = 0; i < activityList.Count; i++)
             {
                 if (activityList[i].activityID == id)
                 {
                     ActivityEventDataProvider[] enumerator = activityListPrefab.GetComponentsInChildren<ActivityEventDataProvider>();
                     for (int j = 0; j < enumerator.Length; j++)
                     {
                         if (enumerator[j].activityID == id)
                         {
                             return enumerator[j].gameObject.transform;
                         }
                     }
                 }
             }
             return null;
         }

         /// <summary>
         /// Linear scan over activityList by id; the list has one entry per config key read.
         /// </summary>
         private bool IsHaveActivity(short id)
         {
             for (int i = 0; i < activityList.Count; i++)
             {
                 if (activityList[i].activityID == id)
                 {
                     return true;
                 }
             }
             return false;
         }

         /// <summary>
         /// Runs only while the window is shown and the local player's activity data is flagged
         /// dirty. It acts on the first active panel among JBP, Remark and Eat, in that order.
         /// </summary>
         private void UpdateWindow()
         {
             if (IsShow()
                 && DataProvider.LocalPlayerDataMgr != null
                 && DataProvider.LocalPlayerDataMgr.ActivityDataDirty)
             {
                 if (JBPActivityMask.activeSelf)
                 {
                     // The global activity flag is true when any of the Eat, JBP or DF static tag
                     // checks reports true. It is recomputed for whichever of the three panels is
                     // open.
                     if (EatActivityManager.CheckTag() || JBPActivityManager.CheckTag() || DFActivityManager.CheckTag())
                         UseableDataManager.Instance.SetActivityFlag(true);
                     else
                         UseableDataManager.Instance.SetActivityFlag(false);
                     // A pending reward pick is completed, then pressType returns to IDLE so the
                     // next dirty update does not repeat it.
                     if (JBPManager.pressType == JBPActivityManager.PRESSTYPE.GETREWARD)
                     {
                         JBPManager.HandlePickReward();
                     }
                     JBPManager.pressType = JBPActivityManager.PRESSTYPE.IDLE;
                         
                 }
                 else if (RemarkActivityMask.activeSelf)
                 {
                     if (EatActivityManager.CheckTag() || JBPActivityManager.CheckTag() || DFActivityManager.CheckTag())
                         UseableDataManager.Instance.SetActivityFlag(true);
                     else
                         UseableDataManager.Instance.SetActivityFlag(false);
                     // After a sign-up the Remark panel is simply reloaded. After a reward claim
                     // the gift popup is closed and the static Remark flags are cleared before
                     // reloading.
                     if (RemarkManager.PressType == RemarkActivityManger.PRESSTYPE.SIGNUP)
                     {
                         RemarkManager.FlushAllData();
                     }
                     else if (RemarkManager.PressType == RemarkActivityManger.PRESSTYPE.GETREWARD)
                     {
                         RemarkAcivityDataProvider.isCheck = false;
                         RemarkActivityManger.isOpenGiftWindow = false;
                         RemarkManager.SetIsOpen(false);
                         UIManager.Window<GiftPopUpWindow>().Hide();
                         RemarkManager.FlushAllData();
                     }

                     // The press type is reset whatever it was, so a later dirty update does no
                     // further Remark action.
                     RemarkManager.PressType = RemarkActivityManger.PRESSTYPE.IDLE;
                 }
                 else if (EatActivityMask.activeSelf)
                 {
                     if (EatActivityManager.CheckTag() || JBPActivityManager.CheckTag() || DFActivityManager.CheckTag())
                         UseableDataManager.Instance.SetActivityFlag(true);
                     else
                         UseableDataManager.Instance.SetActivityFlag(false);

                     // The Eat panel has no press state and reloads on every dirty update.
                     EatManager.FlushAllData();
                 }
             }
         }

         /// <summary>
         /// Opens the panel for the requested campaign id. Example: index 1 where 1 is not in
         /// activityList falls to the parameterless overload, which opens activityList[0]'s panel.
         /// An empty list opens nothing.
         /// </summary>
         private void ShowPlayerFirstActivity(short index)
         {
             if (activityList.Count == 0)
             {
                 return;
             }

            // A known campaign type opens its panel directly when that activity is in the list;
            // any other index falls back to the first listed activity.
            if (!IsHaveActivity(index))
            {
                ShowPlayerFirstActivity();
                return;
            }
            switch (index)
            {
                case (int)CampaignTypes.LOGIN:
                    {
                        JBPActivityMask.SetActive(true);
                        JBPManager.FlushAllData();
                        break;
                    }
                case (int)CampaignTypes.REMARK:
                    {
                        // The Remark open state is set through the window registered in UIManager,
                        // not through this instance's field directly.
                        ActivityWindow wnd = UIManager.Window<ActivityWindow>();
                        wnd.RemarkManager.SetIsOpen(true);
                        RemarkActivityManger.isSendMessage = false;
                        RemarkActivityMask.SetActive(true);
                        RemarkManager.FlushAllData();
                        break;
                    }
                case (int)CampaignTypes.MAYDAY:
                    {
                        DFActivityMask.SetActive(true);
                        DFManager.FlushAllData();
                        break;
                    }
                case (int)CampaignTypes.LUCKEAT:
                    {
                        EatActivityMask.SetActive(true);
                        EatManager.FlushAllData();
                        break;
                    }
                default:
                    {
                        ShowPlayerFirstActivity();
                        break;
                    }
            }
        }

        /// <summary>
        /// Opens the panel of the first listed activity. If that id is none of the four handled
        /// campaign types, no panel is opened.
        /// </summary>
        private void ShowPlayerFirstActivity()
        {
            if (activityList.Count == 0)
            {
                return;
            }

            switch (activityList[0].activityID)
            {
                case (int)CampaignTypes.LOGIN:
                    {
                        JBPActivityMask.SetActive(true);
                        JBPManager.FlushAllData();
                        break;
                    }
                case (int)CampaignTypes.REMARK:
                    {
                        ActivityWindow wnd = UIManager.Window<ActivityWindow>();
                        wnd.RemarkManager.SetIsOpen(true);
                        RemarkActivityManger.isSendMessage = false;
                        RemarkActivityMask.SetActive(true);
                        RemarkManager.FlushAllData();
                        break;
                    }
                case (int)CampaignTypes.MAYDAY:
                    {
                        DFActivityMask.SetActive(true);
                        DFManager.FlushAllData();
                        break;
                    }
                case (int)CampaignTypes.LUCKEAT:
                    {
                        EatActivityMask.SetActive(true);
                        EatManager.FlushAllData();
                        break;
                    } 
            }
        }

        private void HandleEnterJBP(UIEventDispatcher sender)
        {
            // Starts the JBP activity through its manager, so the LOGIN manager must be bound.
            JBPManager.EnterActivity();
        }

        private void HandleGetMainBox(UIEventDispatcher sender)
        {
            JBPManager.OnPressMainBox(sender);
        }

        /// <summary>
        /// Clears the static flag before hiding, so isOpen is already false during the hide.
        /// </summary>
        private void OnClose(UIEventDispatcher sender)
        {
            isOpen = false;
            UIManager.Hide<ActivityWindow>();
        }

         /// <summary>
         /// Binds each listed activity's manager from its panel root, passes it the activity's
         /// config, initializes it and gives it a back reference to this window. Ids outside the
         /// four handled types get no manager.
         /// </summary>
         private void LoadAllManager()
         {
             for(Int32 i = 0; i < activityList.Count; ++i)
             {
                 ActivityInfoEx activityInfo = activityList[i];
                 switch ((CampaignTypes)activityInfo.activityID)
                 {
                     case CampaignTypes.LOGIN:
                             {
                                 JBPManager = JBPActivityMask.GetComponent<JBPActivityManager>();
                                 // activityData is assigned before Init, so Init can read it.
                                 JBPManager.activityData = activityList[i].activityData;
                                 JBPManager.Init();
                                 JBPManager.mainWindow = this;
                                 break;
                             }
                     case CampaignTypes.REMARK:
                         {
                             RemarkManager = RemarkActivityMask.GetComponent<RemarkActivityManger>();
                             RemarkManager.activityData = activityList[i].activityData;
                             RemarkManager.Init();
                             RemarkManager.mainWindow = this;
                             break;
                         }
                     case CampaignTypes.MAYDAY:
                         {
                             DFManager = DFActivityMask.GetComponent<DFActivityManager>();
                             DFManager.activityData = activityList[i].activityData;
                             DFManager.init();
                             DFManager.mainWindow = this;
                             break;
                         }
                     case CampaignTypes.LUCKEAT:
                         {
                             EatManager = EatActivityMask.GetComponent<EatActivityManager>();
                             EatManager.activityData = activityList[i].activityData;
                             EatManager.init();
                             EatManager.mainWindow = this;
                             break;
                         }
                     default:
                         break;
                 }
             }
         }

         /// <summary>
         /// Deactivates every panel root; callers then activate at most one.
         /// </summary>
         private void ResetAllActivity()
         {
             JBPActivityMask.SetActive(false);
             RemarkActivityMask.SetActive(false);
             DFActivityMask.SetActive(false);
             EatActivityMask.SetActive(false);
         }

         /// <summary>
         /// Switches the visible panel to the selected list entry. For LOGIN, REMARK and MAYDAY, an
         /// already visible panel is not reloaded. LUCKEAT always resets and reloads. The list view
         /// is refreshed afterwards in every case except an id of -1.
         /// </summary>
         private void OnItemSelectListView(GameObject obj, int index)
         {
             ActivityEventDataProvider data = obj.GetComponent<ActivityEventDataProvider>();
             short activityID = data.activityID;
             if (activityID == -1)
             {
                 return;
             }

             switch ((CampaignTypes)activityID)
             {
                 case CampaignTypes.LOGIN:
                     {
                         if (!JBPActivityMask.activeSelf)
                         {
                             ResetAllActivity();
                             JBPActivityMask.SetActive(true);
                             JBPManager.FlushAllData();
                         }
                         break;
                     }
                 case CampaignTypes.REMARK:
                     {
                         // Remark switches only when its panel is hidden and no Remark message is
                         // flagged as pending.
                         if (!RemarkActivityMask.activeSelf && !RemarkActivityManger.isSendMessage)
                         {
                             ResetAllActivity();
                             ActivityWindow wnd = UIManager.Window<ActivityWindow>();
                             wnd.RemarkManager.SetIsOpen(true);
                             RemarkActivityManger.isSendMessage = false;
                             RemarkActivityMask.SetActive(true);
                             RemarkManager.FlushAllData();
                         }
                         break;
                     }
                 case CampaignTypes.MAYDAY:
                     {
                         if(!DFActivityMask.activeSelf)
                         {
                             ResetAllActivity();
                             DFActivityMask.SetActive(true);
                             DFManager.FlushAllData();
                         }
                         break;
                     }
                 case CampaignTypes.LUCKEAT:
                     {
                         ResetAllActivity();
                         EatActivityMask.SetActive(true);
                         EatManager.FlushAllData();
                         break;
                     }
             }
             activityListPrefab.Refresh();
         }

        /// <summary>
        /// Reads every activity config entry through the Begin/Next cursor, skipping KARVA and
        /// SIGN, and appends the rest to activityList. It then sizes the list view.
        /// </summary>
        private void LoadAllActivity()
        {
            activityList.Clear();
             ActivityCfgHelper.Instance.activitys.Begin();
                while(ActivityCfgHelper.Instance.activitys.Next())
                {
                    if (ActivityCfgHelper.Instance.activitys.Key == (byte)CampaignTypes.KARVA ||
                        ActivityCfgHelper.Instance.activitys.Key == (byte)CampaignTypes.SIGN)
                        continue;
                    
                    ActivityInfoEx temp = new ActivityInfoEx();
                    temp.activityID = ActivityCfgHelper.Instance.activitys.Key;
                    temp.activityData = ActivityCfgHelper.Instance.activitys.Value.data;
                    activityList.Add(temp);
                }

            // (Count - 1) / 6 is integer division. With 4 activities: 3 / 6 = 0, so 6 * 2^0 = 6.
            // With 7: 6 / 6 = 1, so 12. With 13: 2, so 24. With 0: -1 / 6 truncates to 0, so 6.
            activityListPrefab.Count = (int)(6 * Math.Pow(2, (activityList.Count - 1) / 6));
            }

     }
}
