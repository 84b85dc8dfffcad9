/*
 * Runs a five-tab hegemony window: the UITabControl supplies an index, and UpdateFunPart shows the
 * one matching template panel (0 depart, 1 defend, 2 building, 3 rank, 4 record) and flushes its
 * data. On initialisation each template is found under maskReference and initialised, and every
 * frame the depart clock and rank refresh are ticked. Tab changes are ignored while the depart
 * template's shared static status is in or after a match. When the window returns through a
 * rollback, OnRequestShowByRollback sets a flag so OnPreShow reselects the last tab and OnPostShow
 * flushes it again before clearing the flag.
 */
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using GameCommon;
using UserInterface.Basis;
using UserInterface.Windows.Common;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;
using UnityEngine;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/HegemonyWindow")]
    public class HegemonyWindow : UIWindow
    {
        [SerializeField]
        private GameObject funBtnRoot = null;        

        [HideInInspector]
        public UITabControl tabControl = null;

        public GameObject departTab = null;

        public HegemonyBuildingTemplate buildingPart = null;
        public HegemonyDefendTemplate defendPart = null;
        public HegemonyDepartTemplate departPart = null;
        public HegemonyRankTemplate rankPart = null;
        public HegemonyRecordTemplate recordPart = null;

        public GameObject maskReference = null;

        /// <summary>
        /// A static, one-shot override for the next accepted OnTabChanged. When it is not -1 it is
        /// used instead of the control's index and then reset to -1. Because it is static, it is
        /// shared by every instance.
        /// </summary>
        static public int selectIndex = -1;

        /// <summary>
        /// Set by OnRequestShowByRollback and cleared at the end of OnPostShow. While it is true,
        /// the show path restores curTabIndex instead of the default tab.
        /// </summary>
        private bool rollbackFlag = false;
        /// <summary>
        /// Last index passed to UpdateFunPart, kept so a rollback can reopen the same tab.
        /// </summary>
        private int curTabIndex = 0;

        /// <summary>
        /// Identifies this window to GuideManager in OnPostShow and OnPostHide. It is the hash code
        /// of the window name string.
        /// </summary>
        private int GuideWindowID = ("HegemonyWindow".GetHashCode());

        protected override bool OnInitialized()
        {
            // tabControl stays null when funBtnRoot is unset, and the selection reset below
            // dereferences it, so funBtnRoot must carry a UITabControl.
            if(funBtnRoot != null)
            {
                tabControl = funBtnRoot.GetComponent<UITabControl>();
            }

            // Passing true includes inactive children, so hidden panels are found too. Indexing
            // [0] takes the first match and throws if maskReference holds no such template.
            buildingPart = maskReference.GetComponentsInChildren<HegemonyBuildingTemplate>(true)[0];
            defendPart = maskReference.GetComponentsInChildren<HegemonyDefendTemplate>(true)[0];
            departPart = maskReference.GetComponentsInChildren<HegemonyDepartTemplate>(true)[0];
            rankPart = maskReference.GetComponentsInChildren<HegemonyRankTemplate>(true)[0];
            recordPart = maskReference.GetComponentsInChildren<HegemonyRecordTemplate>(true)[0];            

            tabControl.selectIndex = tabControl.defaultSelect;

            buildingPart.Init();
            defendPart.Init();
            departPart.Init();
            rankPart.Init();
            recordPart.Init();           
            return base.OnInitialized();
        }

        protected override void OnPreShow()
        {
            // Every show resets the depart template to the pre-match state with automatic search
            // off. This also lets OnTabChanged accept tab changes again, since it ignores them
            // during or after a match.
            HegemonyDepartTemplate.curStatus = DEPART_STATUS.MATCH_BEFORE;
            HegemonyDepartTemplate.isAutoSearch = false;
            if (rollbackFlag)
            {
                // Setting the current index again runs the tab change handler and redraws the tab
                // left open before the rollback (OnPostHide has cleared the control's own index).
                tabControl.selectIndex = curTabIndex;
            }
            else
            {
                // A normal, non-rollback open always lands on the control's default tab.
                tabControl.selectIndex = tabControl.defaultSelect;
            }
            base.OnPreShow();            
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();            
        }

        protected override void OnUpdate()
        {
            // Both templates are ticked every frame, even while another tab is the visible one.
            departPart.UpdateClock();
            rankPart.UpdateFlush();
            base.OnUpdate();            
        }

        protected override void OnPreHide()
        {
            base.OnPreHide();
        }

        protected override void OnPostHide()
        {
            // Leaves the control with no selection (-1) while the window is hidden; OnPreShow
            // assigns an index again on the next show.
            tabControl.selectIndex = -1;
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();            
        }

        //Tab
        public void OnTabChanged()
        {            
            // While a match is in progress or finished, tab switches are ignored so the current
            // panel stays in front, and selectIndex is also left untouched for a later accepted
            // change.
            if (HegemonyDepartTemplate.curStatus != DEPART_STATUS.MATCH_PROCESS && HegemonyDepartTemplate.curStatus != DEPART_STATUS.MATCH_AFTER)
            {                
                // Example: if selectIndex was set to 3 elsewhere, the next accepted change opens
                // the rank panel whatever tab was clicked. selectIndex then returns to -1, and
                // later changes follow the control.
                if (selectIndex != -1)
                {                    
                    UpdateFunPart(selectIndex);
                }
                else
                {                    
                    UpdateFunPart(tabControl.selectIndex);                    
                }
                selectIndex = -1;
            }
            
        }

        /// <summary>
        /// Shows only the panel matching index and flushes it. An index outside 0..4 changes
        /// nothing on screen but is still stored in curTabIndex.
        /// </summary>
        void UpdateFunPart(int index)
        {
            curTabIndex = index;

            if (index == 2)
            {
                buildingPart.Show(true);
                defendPart.Show(false);
                departPart.Show(false);
                rankPart.Show(false);
                recordPart.Show(false);
                buildingPart.Flush();
            }
            else if (index == 0)
            {
                buildingPart.Show(false);
                defendPart.Show(false);
                departPart.Show(true);
                rankPart.Show(false);
                recordPart.Show(false);
                // Before a match the depart panel reloads normally; otherwise it is redrawn from
                // the hegemonyFullData it already holds.
                if (HegemonyDepartTemplate.curStatus == DEPART_STATUS.MATCH_BEFORE)
                {
                    departPart.Flush();
                }                    
                else
                {
                    departPart.Flush(departPart.hegemonyFullData);
                }                    
            }
            else if (index == 1)
            {
                buildingPart.Show(false);
                defendPart.Show(true);
                departPart.Show(false);
                rankPart.Show(false);
                recordPart.Show(false);
                defendPart.Flush();
            }
            else if (index == 3)
            {
                buildingPart.Show(false);
                defendPart.Show(false);
                departPart.Show(false);
                rankPart.Show(true);
                recordPart.Show(false);
                rankPart.Flush();
            }
            else if (index == 4)
            {
                buildingPart.Show(false);
                defendPart.Show(false);
                departPart.Show(false);
                rankPart.Show(false);
                recordPart.Show(true);
                recordPart.Flush();
            }
        }

        protected override void OnPostShow()
        {
            // Flushes again the tab restored in OnPreShow, using the same index mapping and
            // depart-status rule as UpdateFunPart but without toggling panel visibility.
            if (rollbackFlag)
            {
                if (curTabIndex == 2)
                {
                    buildingPart.Flush();
                }
                else if (curTabIndex == 1)
                {
                    defendPart.Flush();
                }
                else if (curTabIndex == 0)
                {
                    if (HegemonyDepartTemplate.curStatus == DEPART_STATUS.MATCH_BEFORE)
                    {
                        departPart.Flush();
                    }
                    else
                    {
                        departPart.Flush(departPart.hegemonyFullData);
                    }
                }
                else if (curTabIndex == 3)
                {
                    rankPart.Flush();
                }
                else if (curTabIndex == 4)
                {
                    recordPart.Flush();
                }

                // Clearing the flag here makes the next normal show fall back to the default tab.
                rollbackFlag = false;
            }

            //Notify Component
            GuideManager.Instance.OnWindowShow(GuideWindowID);

            base.OnPostShow();
        }

        protected override object OnRequestShowByRollback()
        {
            // Only records that the show comes from a rollback; no show argument is returned.
            rollbackFlag = true;
            return null;
        }
    }
}
