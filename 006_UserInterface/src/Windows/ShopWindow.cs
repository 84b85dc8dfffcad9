/*
 * Shop window that shows a paged list of commodities from either the item shelf or the gift shelf,
 * chosen by a two-tab control. A refresh request carries an item id to jump to, or a shelf id plus
 * a row position, or nothing. FillWindowData turns the chosen shelf into itemList, pads the list
 * view to whole pages and updates the page label. FillData then hands each row to its
 * ShopListViewItemTemplete. Showing the window raises UI_OPEN_SHOP_WINDOW and puts up a wait.
 * OnCommand ends the wait on a Success result and re-runs the refresh with the remembered item id.
 * OnUpdate keeps the gold label in step with the player's money.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Common;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using System.Collections.Generic;

namespace UserInterface.Windows
{
    /// <summary>
    /// 商店
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ShopWindow")]
    public class ShopWindow : UIWindow
    {
        [SerializeField]
        UITabControl tabControl = null;

        /// <summary>
        /// Item id to jump to; set back to 0 once it is found.
        /// </summary>
        int mItemID = 0;
        /// <summary>
        /// Current shelf, kept in step with the tab index.
        /// </summary>
        sbyte mShelfID = 1;
        int mPageIndex = 1;
        /// <summary>
        /// Row to scroll to on the next fill; -1 means the current scroll is kept. It starts at 0,
        /// so the first fill opens at the top.
        /// </summary>
        int mItemPosIndex = 0;

        [SerializeField]
        UIListView mListView = null;

        [SerializeField]
        UILabel mPageLabel = null;
        [SerializeField]
        UILabel mOwnGold = null;

        List<CommodityCommonData> itemList = new List<CommodityCommonData>();

        /// <summary>
        /// Number of pages, worked out in FillWindowData.
        /// </summary>
        int pageNum = 0;

        protected override bool OnPrepared()
        {
            InitializeListView();

            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // One element is an item id to jump to. Two elements are a shelf id, which also picks
            // the tab, and a row position. An empty or missing request rebuilds the current tab.
            if (requestDataArray != null && requestDataArray.Length > 0)
            {
                if (requestDataArray.Length == 1)
                {// 只传入道具Id信息
                    mItemID = System.Convert.ToInt32(requestDataArray[0]);
                    FillWindowData(true);
                }
                else if (requestDataArray.Length == 2)
                {// 传入商店类型跟位置信息
                    mShelfID = System.Convert.ToSByte(requestDataArray[0]);

                    if (mShelfID == (sbyte)(ShopType.SHOP_COMMODITY))
                    {
                        tabControl.selectIndex = 0;
                    }
                    else
                    {
                        tabControl.selectIndex = 1;
                    }

                    mItemPosIndex = System.Convert.ToInt32(requestDataArray[1]);

                    FillWindowData(false);
                }
            }
            else
            {
                FillWindowData(false);
            }

            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            if (DataProvider.LocalPlayerDataMgr.MoneyDataDirty)
            {
                RefreshMoneyData();
            }

            base.OnUpdate();
        }

        protected override void OnPostShow()
        {
            base.OnPostShow();

            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_OPEN_SHOP_WINDOW, new object[] { (sbyte)1 });
            // Shows a wait window; its callback raises RETURN_SELECT.
            UIManager.Wait(1.0f, -1, "WaitWin_Connecting_Msg", "", 0, null, delegate()
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RETURN_SELECT, new object[] { });
            });
        }

        protected override void OnCommand()
        {
            if (requestDataArray != null)
            {
                // The first element is compared with ResultData.Success. On success the wait is
                // closed, and Refresh re-enters OnRefresh with a single element, which takes the
                // quick-select path. With mItemID at 0, that path falls back to the selected tab.
                if (System.Convert.ToInt32(requestDataArray[0]) == (int)(ResultData.Success))
                {// 查询成功
                    StopWaitting();
                    Refresh(new object[] { mItemID });
                }
            }

            base.OnCommand();
        }

        protected override void OnPostHide()
        {
            base.OnPostHide();
        }

        /// <summary>
        /// 刷新界面信息
        /// </summary>
        void FillWindowData(bool isQuick)
        {
            // The list is rebuilt from scratch on every fill.
            itemList.Clear();

            // Quick selection is used only when an id is set and found; otherwise the shelf
            // follows the tab.
            if (isQuick && mItemID != 0 && ShowQuickSelectItem(mItemID))
            {// 快速选择物品
                mItemID = 0;
            }
            else
            {// 显示商店类型
                if (tabControl.selectIndex == 0)
                    mShelfID = (sbyte)ShopType.SHOP_COMMODITY;
                else
                    mShelfID = (sbyte)ShopType.SHOP_GIFT;

                GetShopData(mShelfID);
            }

            // Rounds the row total up to a whole number of pages, with at least one page. Example:
            // 10 commodities with mListView.rows of 4 give 12 rows and 3 pages; 0 commodities give
            // 4 rows and 1 page.
            int posRow = 0;
            if (itemList.Count % mListView.rows != 0)
            {
                posRow = (itemList.Count / mListView.rows + 1) * mListView.rows;
            }
            else
            {
                posRow = itemList.Count;
                if (posRow == 0)
                {
                    posRow = mListView.rows;
                }
            }

            pageNum = posRow / mListView.rows;

            // A pending position is used once and then cleared. Otherwise the list keeps its
            // scroll, starting at 0 when BeginIndex is -1.
            if (mItemPosIndex != - 1)
            {
                mListView.Refresh(mItemPosIndex, posRow);
                mItemPosIndex = -1;
            }
            else
            {
                if (mListView.BeginIndex == -1)
                {
                    mListView.Refresh(0, posRow);
                }
                else
                {
                    mListView.Refresh(mListView.BeginIndex, posRow);
                }
            }

            // Updates the page label for the new page count.
            ChangeScroll(0f);
        }

        /// <summary>
        /// 显示快速选择的物品
        /// </summary>
        /// <param name="itemId"></param>
        bool ShowQuickSelectItem(int itemId)
        {
            // Searches the item shelf first, then the gift shelf. The first commodity with a
            // matching class id selects its shelf and tab, becomes the scroll target and causes
            // that whole shelf to be loaded. Returns false, after logging, when neither shelf
            // holds the id.
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            Map<sbyte, ShopShelfData> dataMap = player.GetShopComponet().GetAllCommodity();
            if (dataMap.ContainsKey((sbyte)ShopType.SHOP_COMMODITY))
            {
                for (int i = 0; i < dataMap[(sbyte)ShopType.SHOP_COMMODITY].commodity_list_.Count; ++i)
                {
                    if (dataMap[(sbyte)ShopType.SHOP_COMMODITY].commodity_list_[i].class_id_ == itemId)
                    {
                        mShelfID = (sbyte)ShopType.SHOP_COMMODITY;
                        tabControl.selectIndex = 0;

                        mItemPosIndex = i;
                        itemList.AddRange(dataMap[(sbyte)ShopType.SHOP_COMMODITY].commodity_list_);

                        return true;
                    }
                }
            }

            if (dataMap.ContainsKey((sbyte)ShopType.SHOP_GIFT))
            {
                for (int i = 0; i < dataMap[(sbyte)ShopType.SHOP_GIFT].commodity_list_.Count; ++i)
                {
                    if (dataMap[(sbyte)ShopType.SHOP_GIFT].commodity_list_[i].class_id_ == itemId)
                    {
                        mShelfID = (sbyte)ShopType.SHOP_GIFT;
                        tabControl.selectIndex = 1;

                        mItemPosIndex = i;
                        itemList.AddRange(dataMap[(sbyte)ShopType.SHOP_GIFT].commodity_list_);

                        return true;
                    }
                }
            }

            DebugHelper.Log("商店查询物品错误ID：" + itemId);

            return false;
        }

        /// <summary>
        /// 获取商店数据 道具、礼包
        /// </summary>
        /// <param name="type"></param>
        void GetShopData(sbyte type)
        {
            // A missing shelf leaves the list empty, which still shows one page of placeholders.
            itemList.Clear();
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            Map<sbyte, ShopShelfData> dataMap = player.GetShopComponet().GetAllCommodity();
            if (dataMap.ContainsKey(type))
            {
                itemList.AddRange(dataMap[type].commodity_list_);
            }

            RefreshMoneyData();
        }

        void RefreshMoneyData()
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // Formatted with "N" and with ".00" removed, as in the shop rows.
            mOwnGold.text = player.FullPlayerData.gold_money_.ToString("N").Replace(".00", "");
        }

        /// <summary>
        /// 初始化ListView
        /// </summary>
        void InitializeListView()
        {
            if (mListView != null)
            {
                // dataBinder fills rows through FillData; scrollEvent keeps the page label
                // current.
                mListView.dataBinder += new UIDataBindHandler(FillData);
                mListView.scrollEvent += new Param1Handler<float>(ChangeScroll);
            }
        }

        /// <summary>
        /// 翻页时响应函数
        /// </summary>
        /// <param name="param"></param>
        void ChangeScroll(float param)
        {
            // The page shown is 1-based: a BeginIndex of 8 with 4 rows is page 3.
            mPageIndex = mListView.BeginIndex / mListView.rows + 1;
            if (mPageLabel != null)
            {
                mPageLabel.text = mPageIndex.ToString() + "/" + pageNum.ToString();
            }
        }

        bool FillData(UIListView sender, GameObject go, int index)
        {
            ShopListViewItemTemplete ListViewTemp = go.GetComponent<ShopListViewItemTemplete>();

            // Rows past the end of itemList are padding added by FillWindowData and show an empty
            // placeholder.
            if (index < itemList.Count)
            {
                ListViewTemp.SetItemData(this, mShelfID, itemList[index]);
            }
            else
            {
                ListViewTemp.SetItemData();
            }

            return true;
        }

        /// <summary>
        /// 切换物品类型或者礼包类型
        /// </summary>
        public void OnTabChanged()
        {
            // Does nothing when the tab already matches the shelf. Otherwise it switches the
            // shelf, scrolls to the top and refreshes with an empty request, which rebuilds from
            // the tab.
            if (tabControl.selectIndex == 0)
            {
                if (mShelfID == (sbyte)ShopType.SHOP_COMMODITY)
                {
                    return;
                }
                mShelfID = (sbyte)ShopType.SHOP_COMMODITY;
            }
            else
            {
                if (mShelfID == (sbyte)ShopType.SHOP_GIFT)
                {
                    return;
                }
                mShelfID = (sbyte)ShopType.SHOP_GIFT;
            }

            mListView.BeginIndex = 0;
            Refresh(new object[] { });
        }

        #region Button Event
        void OnTavernClick(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT, new object[] { });
        }

        /// <summary>
        /// Only writes a debug log.
        /// </summary>
        void OnGetGoldClick(UIEventDispatcher sender)
        {
            CoreSystem.Assistant.DebugHelper.Log("=== OnGetGoldClick ===");
        }

        void OnRechargeClick(UIEventDispatcher sender)
        {
            FlyTipsWindow.PushFlyTips("功能尚未开放 敬请期待");
        }

        void OnVIPInfoClick(UIEventDispatcher sender)
        {
            UIManager.Show<VipWindow>();
        }
        #endregion
    }
}
