/*
 * Hero shop window listing commodities from two shelves, hero items and support items, picked by a
 * two-entry tab. Showing the window raises a shop-open event for the hero shelf and opens a wait
 * indicator; OnCommand, when its first request argument is 1, stops the wait and refreshes with
 * mItemID. OnRefresh turns its request arguments into either a lookup of one item id or a shelf
 * plus scroll position. FillWindowData then rebuilds itemList, pads the cell count to whole pages
 * and redraws the list view, whose data binder fills each cell from itemList. The page label and
 * the currency count are updated on every rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using GameObj;
using GameObj.Configs;
using GameData;



namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/HeroShopWindow")]
	public class HeroShopWindow: UIWindow
	{
        [SerializeField]
        private UITabControl tabControl = null;

        [SerializeField]
        private UIListView listView = null;

        [SerializeField]
        private UILabel pageLabel = null;

        [SerializeField]
        private UILabel moneyLabel = null;

        /// <summary>
        /// Commodities of the shelf being shown; rebuilt on every FillWindowData and indexed by
        /// list cell.
        /// </summary>
        private List<CommodityCommonData> itemList = new List<CommodityCommonData>();

        /// <summary>
        /// Item id to jump to; reset to 0 once found, otherwise kept for the refresh that OnCommand
        /// triggers.
        /// </summary>
        private int mItemID = 0;

        /// <summary>
        /// Shelf being shown; OnTabChanged compares against it to skip a refresh when the tab
        /// already matches.
        /// </summary>
        private sbyte mShelfID = 0;

        /// <summary>
        /// Number of pages for the page label: padded cell count divided by rows.
        /// </summary>
        private int mPageNum = 0;

        /// <summary>
        /// Cell to scroll to on the next FillWindowData, then set to -1, meaning keep the list's
        /// own position; the initial 0 makes the first fill start at the top.
        /// </summary>
        private int mItemPosIndex = 0;

        protected override bool OnPrepared()
		{
			return base.OnPrepared();
		}

		protected override bool OnInitialized()
		{
            InitListView();
			return base.OnInitialized();
		}

		/// <summary>
		/// One argument is an item id looked up across both shelves; two arguments are a shelf id
		/// and a starting cell, and the shelf picks the tab. With no arguments the current tab
		/// decides the shelf; any other argument count fills nothing.
		/// </summary>
		protected override void OnRefresh()
		{

            if (requestDataArray != null)
            {
                if (requestDataArray.Length == 1)
                {
                    mItemID = Convert.ToInt32(requestDataArray[0]);
                    FillWindowData(true);
                }
                else if(requestDataArray.Length == 2)
                {
                    mShelfID = Convert.ToSByte(requestDataArray[0]);
                    if (mShelfID == (sbyte)ErrorCode.SHELF_TYPE.SHELF_TYPE_HERO_ITEM)
                    {
                        tabControl.selectIndex = 0;
                    }
                    else
                    {
                        tabControl.selectIndex = 1;
                    }

                    mItemPosIndex = Convert.ToInt32(requestDataArray[1]);
                    FillWindowData(false);
                }
            }
            else
            {
                FillWindowData(false);
            }
            
            base.OnRefresh();
		}

        protected override void OnCommand()
        {
            base.OnCommand();
            // Only a first argument equal to 1 stops the wait and refreshes with mItemID alone,
            // taking the one-argument lookup path; if mItemID is 0 that path falls back to the
            // selected tab.
            if (requestDataArray != null && Convert.ToInt32(requestDataArray[0]) == 1)
            {
                StopWaitting();
                base.Refresh(new object[]{ mItemID });
            }
           
            base.OnCommand();
        }

		protected override void OnPostShow()
		{
            // Asks for the hero shelf's data and shows a wait indicator, which OnCommand stops.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_OPEN_SHOP_WINDOW, new object[] { (sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_HERO_ITEM) });
            UIManager.Wait(1f, -1f, "WaitWin_Connecting_Msg");
			base.OnPostShow();
		}

		protected override void OnPreShow()
		{
			base.OnPreShow();
		}

		protected override void OnPostHide()
		{
			base.OnPostHide();
		}

		protected override void OnPreHide()
		{
			base.OnPreHide();
		}

        private void InitListView()
        {
            if (listView == null)
            {
                return;
            }
            listView.scrollEvent += OnListViewScrollChange;
            listView.dataBinder += OnFillListViewData;
        }

        /// <summary>
        /// With isQuick, tries to locate mItemID first; if that fails or isQuick is false, the
        /// selected tab decides the shelf.
        /// </summary>
        private void FillWindowData(bool isQuick)
        {
            // Clear first, because both ShowQuickSelectItem and RefreshShopItemData append to the
            // list.
            itemList.Clear();
            if (isQuick && mItemID != 0 && ShowQuickSelectItem(mItemID))
            {
                mItemID = 0;
            }
            else
            {
                if (tabControl.selectIndex == 0)
                {
                    mShelfID = (sbyte)ErrorCode.SHELF_TYPE.SHELF_TYPE_HERO_ITEM;
                }
                else
                {
                    mShelfID = (sbyte)ErrorCode.SHELF_TYPE.SHELF_TYPE_SUPPORT_ITEM;
                }

                RefreshShopItemData(mShelfID);
            }
            // Pads the cell count up to whole rows, with at least one page: 7 items and 4 rows
            // give 8 cells and 2 pages, 0 items give 4 blank cells and 1 page.
            int count = 0;

            if (itemList.Count % listView.rows != 0)
            {
                count = (itemList.Count / listView.rows + 1) * listView.rows;
            }
            else
            {
                count = itemList.Count;
                if (count == 0)
                {
                    count = listView.rows;
                }
            }

            mPageNum = count / listView.rows;
            
            // A pending position is used once and then cleared; otherwise a BeginIndex of -1
            // restarts at cell 0, and any other value keeps the current scroll.
            if (mItemPosIndex != -1)
            {
                listView.Refresh(mItemPosIndex, count);
                mItemPosIndex = -1;
            }
            else if (listView.BeginIndex == -1)
            {
                listView.Refresh(0, count);
            }
            else
            {
                listView.Refresh(listView.BeginIndex, count);
            }
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // Shows how many of the currency item the player holds, its id taken from the global
            // constant config.
            int money = player.GetItemCount(((GlobalConstCfg)GlobalConstCfgHelper.Instance).hero_mission_reward_money_id_);
            moneyLabel.text = money.ToString();
            // Updates the page label at once; the handler ignores its argument.
            OnListViewScrollChange(0);
        }

        // 优先查询物品ID
        private bool ShowQuickSelectItem(int itemId)
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            Map<sbyte, ShopShelfData> data = player.GetShopComponet().GetAllCommodity();
            if (data.ContainsKey((sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_HERO_ITEM)))
            {
                for (int i = 0; i < data[(sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_HERO_ITEM)].commodity_list_.Count; ++i)
                {
                    if (data[(sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_HERO_ITEM)].commodity_list_[i].class_id_ == itemId)
                    {
                        mShelfID = (sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_HERO_ITEM);
                        tabControl.selectIndex = 0;
                        mItemPosIndex = i;
                        itemList.AddRange(data[(sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_HERO_ITEM)].commodity_list_);
                        return true;
                    }
                }
            }

            if (data.ContainsKey((sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_SUPPORT_ITEM)))
            {
                for (int i = 0; i < data[(sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_SUPPORT_ITEM)].commodity_list_.Count; ++i)
                {
                    if (data[(sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_SUPPORT_ITEM)].commodity_list_[i].class_id_ == itemId)
                    {
                        mShelfID = (sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_SUPPORT_ITEM);
                        tabControl.selectIndex = 1;
                        mItemPosIndex = i;
                        itemList.AddRange(data[(sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_SUPPORT_ITEM)].commodity_list_);
                        return true;
                    }
                }
            }

            DebugHelper.Log("英雄商店查询物品错误ID：" + itemId);
            return false;
        }
        // 更新数据
        private void RefreshShopItemData(sbyte type)
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // A shelf missing from the shop data leaves itemList empty, which FillWindowData shows
            // as one page of blank cells.
            Map<sbyte, ShopShelfData> data = player.GetShopComponet().GetAllCommodity();
            if (data.ContainsKey(type))
            {
                itemList.AddRange(data[type].commodity_list_);
            }
            else
            {
                DebugHelper.Log("Hero Shop Window ShelfID Error : " + type);
            }
            
        }

        // 更新滚动条百分比
        private void OnListViewScrollChange(float param)
        {
            // Page is one-based: BeginIndex 8 with 4 rows shows page 3.
            int value = listView.BeginIndex / listView.rows + 1;
            if (pageLabel != null)
            {
                pageLabel.text = value.ToString() + " / " + mPageNum.ToString();
            }
        }

        // 填充ItemListView
        private bool OnFillListViewData(UIListView sender, GameObject go, int index)
        {
            // Indices past itemList belong to the padding cells and are drawn empty; the binder
            // reports success for every cell.
            HeroShopItemTemplete item = go.GetComponent<HeroShopItemTemplete>();

            if (index < itemList.Count)
            {
                item.FillData(this, mShelfID, itemList[index]);
            }
            else
            {
                item.FillData();
            }

            return true;
        }

        // tab索引变化
        public void OnTabChanged()
        {
            if (tabControl.selectIndex == 0)
            {
                if (mShelfID == (sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_HERO_ITEM))
                {
                    return;
                }
                else
                {
                    mShelfID = (sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_HERO_ITEM);
                }     
            }
            else
            {
                if (mShelfID == (sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_SUPPORT_ITEM))
                {
                    return;
                }
                else
                {
                    mShelfID = (sbyte)(ErrorCode.SHELF_TYPE.SHELF_TYPE_SUPPORT_ITEM);
                }
            }
            listView.BeginIndex = 0;
            base.Refresh(new object[]{ mShelfID, 0 });
        }
	}
}
