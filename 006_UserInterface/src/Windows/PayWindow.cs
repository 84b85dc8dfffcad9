/*
 * Shows the recharge shop as a paged UIListView built from the recharge configuration.
 * OnInitialized hooks OnFillListViewData in as the list's data binder. Each refresh rebuilds
 * shopItems from the card map and then the goods map, and asks the list to redraw a cell count
 * padded up to whole pages. The binder fills each cell's PayShopItemTemplete from shopItems, or
 * blanks the cell when its index is past the end. While the window is active, a dirty money flag
 * triggers Refresh.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using GameCommon;
using UserInterface.Basis;
using UserInterface.Windows;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;
using UnityEngine;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/PayWindow")]
    public sealed partial class PayWindow : UIWindow
    {
        #region TopElement
        [Serializable]
        [HideInInspector]
        public sealed class TopElement
        {
        }

        [SerializeField]
        [HideInInspector]
        internal string curLVStr = string.Empty;
        [SerializeField]
        [HideInInspector]
        internal string curExpStr = string.Empty;
        [HideInInspector]
        [SerializeField]
        internal float explineValue = 0.0f;

        [SerializeField]
        [HideInInspector]
        internal string nextLVStr = string.Empty;

        [HideInInspector]
        [SerializeField]
        internal string nextExpStr = string.Empty;

        [SerializeField]
        private UIListView listView = null;
       
        #endregion

        List<RechargeCfgData> shopItems = new List<RechargeCfgData>();

        private void FillTopElementData()
        {
        }

        /// <summary>
        /// Clears and refills the list on each call, so positions follow map iteration order: every
        /// month card comes before every goods entry.
        /// </summary>
        private void InitShopData()
        {
            shopItems.Clear();
            // Begin resets the map's cursor and Next advances it, returning false at the end;
            // Value is the current entry.
            RechargeCfgHelper.Instance.recharge_card_map_.Begin();
            while(RechargeCfgHelper.Instance.recharge_card_map_.Next())
            {
                shopItems.Add(RechargeCfgHelper.Instance.recharge_card_map_.Value);
            }

            RechargeCfgHelper.Instance.recharge_good_map_.Begin();
            while (RechargeCfgHelper.Instance.recharge_good_map_.Next())
            {
                shopItems.Add(RechargeCfgHelper.Instance.recharge_good_map_.Value);
            }
        }

        private void InitListView()
        {
            listView.dataBinder += OnFillListViewData;
        }

        /// <summary>
        /// Each cell object must carry a PayShopItemTemplete. The binder always reports success.
        /// </summary>
        private bool OnFillListViewData(UIListView sender, GameObject go, int index)
        {
            PayShopItemTemplete template = go.GetComponent<PayShopItemTemplete>();
            if (index < shopItems.Count)
            {
                template.FillData(shopItems[index]);
            }
            else
            {
                // Padding cells past the last entry are shown empty.
                template.FillData();
            }
            return true;
        }

        #region UIWindow
        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }


        protected override bool OnInitialized()
        {
            InitListView();
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // Shop data is rebuilt on every refresh, not only on first show.
            FillVipData();
            FillShopData();
            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            // Skips the money check while the window's object is inactive.
            if (!gameObject.activeSelf)
            {
                return;
            }
            // A change in money data redraws the whole window through Refresh.
            if (DataProvider.LocalPlayerDataMgr.MoneyDataDirty)
            {
                Refresh();
            }
            base.OnUpdate();
        }

        protected override void OnPostShow()
        {
            base.OnPostShow();
        }

        protected override void OnPostHide()
        {
            base.OnPostHide();
        }


        #endregion

        private void FillShopData()
        {
            InitShopData();
            int count = 0;
            // Pads the cell count to whole pages. With a 2×4 page (8 cells), 10 items give (10 / 8
            // + 1) × 8 = 16 cells, while 16 items stay at 16.
            if(shopItems.Count % (listView.rows * listView.cols) != 0)
            {
                count = (shopItems.Count / (listView.rows * listView.cols) + 1) * (listView.rows * listView.cols);
            }
            else
            {
                count = shopItems.Count;
                // An empty shop still shows one full page of blank cells, for example 8 for a 2×4
                // page.
                if (count == 0)
                {
                    count = listView.rows * listView.cols;
                }
            }
            // Redraws from the current selection when there is one, otherwise from index 0.
            if(listView.SelectIndex == -1)
            {
                listView.Refresh(0, count);
            }
            else
            {
                listView.Refresh(listView.SelectIndex, count);
            }

        }

        private void OnVIPInfoClick(UIEventDispatcher sender)
        {
            bool bShow = true;
            // Scans the windows returned by PeekRoolback for a VipWindow.
            List<UIWindow> windows = UIManager.PeekRoolback();
            if(windows != null)
            {
                for(int i = 0; i<windows.Count;++i)
                {
                    if(windows[i] is VipWindow)
                    {
                        bShow = false;break;
                    }
                }
            }
            // With no VipWindow found, one is opened. Otherwise this window is hidden and no new
            // VipWindow is shown.
            if (bShow)
            {
                UIManager.Show<VipWindow>();
            }
            else
            {
                UIManager.Hide<PayWindow>();
            }
        }
    }
}
