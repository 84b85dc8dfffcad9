/*
 * Sign-in window that hosts the normal sign panel. It refreshes the panel each time it is shown,
 * and whenever the player's activity data is marked dirty while it is visible. The panel reference
 * comes from NormalSignInit, so that must have run before the window is shown. CheckTag reports
 * whether there is a sign-in to act on, using the same cur_count_ test as the list rows.
 */
using CoreSystem.Basis;
using GameObj.Configs;
using GameObj;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Common;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/SignDayWindow")]
    public class SignDayWindow : UIWindow
    {
        public UITabControl tabControl = null;
        /// <summary>
        /// Set in NormalSignInit rather than serialized.
        /// </summary>
        NormalSignTempalte normalSignPart = null;
        public GameObject normalMask = null;

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            if (IsShow())
            {
                // Refreshes on every update for as long as ActivityDataDirty reads true.
                if (DataProvider.LocalPlayerDataMgr != null && DataProvider.LocalPlayerDataMgr.ActivityDataDirty == true)
                {
                    normalSignPart.RefreshData();
                }
            }
            
            base.OnUpdate();
        }

        protected override void OnPostShow()
        {
        }

        protected override void OnPreShow()
        {
            // Each show resets the tab to its default before refreshing.
            tabControl.selectIndex = tabControl.defaultSelect;
            normalSignPart.RefreshData();

            base.OnPreShow();
        }

        protected override void OnCommand()
        {

        }

        protected override void OnPostHide()
        {
            base.OnPostHide();
        }

        public void OnTabChanged()
        {
        }  
        
        /// <summary>
        /// Tab 0 shows the normal mask and refreshes the sign panel, tab 1 only hides the mask, and
        /// any other index does nothing.
        /// </summary>
        private void UpdateFunPart(int index)
        {
            if (index == 0)
            {
                normalMask.SetActive(true);
                normalSignPart.RefreshData();
            }
            else if (index == 1)
            {
                normalMask.SetActive(false);
            }
        }

        /// <summary>
        /// Returns true when there is no sign status or cur_count_ is not 1; returns false only
        /// when cur_count_ is 1.
        /// </summary>
        public static bool CheckTag()
        {
            ActivityInfo dataProvider = DataProvider.ActivityPlayerData;
            ActivityStatus info = null;
            dataProvider.activity_info.TryGetValue((short)(ActivityCfgHelper.Index.ACTIVITY_SIGN), out info);
            if (info != null)
            {
                if (info.cur_count_ != 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Keeps the NormalSignTempalte of the last item that is a GameObject and calls Init on
        /// each one found. A null array leaves the reference unset.
        /// </summary>
        void NormalSignInit(Object[] items)
        {
            if (items == null) return;
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject go = items[i] as GameObject;
                if (go == null) continue;
                normalSignPart = go.GetComponent<NormalSignTempalte>();
                normalSignPart.Init();
            }
        }
    }
}
