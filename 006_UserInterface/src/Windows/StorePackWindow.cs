/*
 * Bag window that lists the local player's items by category. The tab control's index drives
 * FilterData, which rebuilds itemList from all items, pads the cell count up to whole rows and
 * refreshes the list view. The list view then calls FillData for each cell to fill its
 * ItemTemplate. ListViewInit subscribes each cell's icon click to OpenItemPopUp, which picks a
 * popup from the item's config. OnUpdate refilters whenever the bag data is flagged dirty, keeping
 * the current scroll position for that one refresh.
 */
using UnityEngine;
using UserInterface.Controls;
using UserInterface.Basis;
using System.Collections.Generic;
using UserInterface.Data;
using CoreSystem;
using UserInterface.Common;
using UserInterface.Events;
using UserInterface.Assistant;
using GameObj.Configs;
using System;

namespace UserInterface.Windows
{
    /// <summary>
    /// 背包窗口
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/StorePackWindow")]
    public class StorePackWindow : UIWindow
    {
        [SerializeField]
        private UIListView itemListView = null; //道具上半部分        
        
        [SerializeField]
        private GameObject funBtnRoot = null;//道具下半部分

        [SerializeField]
        private UILabel page = null;
        
        /// <summary>
        /// The filtered items for the current tab; list cell i shows itemList[i], and cells past
        /// its end show empty.
        /// </summary>
        List<ItemDataBase> itemList = new List<ItemDataBase>();

        /// <summary>
        /// Fetched from funBtnRoot in OnInitialized; OnPreShow, OnUpdate and OnPostHide use it
        /// without a null check, so funBtnRoot must carry a UITabControl.
        /// </summary>
        UITabControl tabControl = null;

        /// <summary>
        /// True makes the next FilterData scroll back to index 0; OnUpdate clears it for one
        /// refresh so the view keeps its BeginIndex.
        /// </summary>
        bool isResetShow = true;
        
        /// <summary>
        /// Page total for the page label, equal to the padded cell count divided by rows.
        /// </summary>
        int pageNum = 0;

        /// <summary>
        /// For each item of the class, refreshes the list from that item's index so its cell
        /// exists, then takes the cell's function button. The button for the last match wins, and
        /// null comes back if no item or cell matches.
        /// </summary>
        public GameObject GetGuideObj(int classID, bool flag = false)
        {
            GameObject obj = null;
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].class_id_ == classID)
                {
                    itemListView.Refresh(i, itemList.Count);
                    GameObject item = itemListView.GetItem(i);
                    if (item != null)
                    {
                        ItemTemplate itemTemp = item.GetComponent<ItemTemplate>();
                        if (itemTemp != null)
                        {
                            obj = itemTemp.GetFunBtn(flag);
                        }
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// 切换显示时触发
        /// </summary>
        public void OnTabChanged()
        {
            // Acts only when the current toggle is switched on, so turning a tab off does not
            // refilter.
            if (UITabControl.current.value)
            {
                UpdateFunPart(tabControl.selectIndex);
            }
        }

        protected override bool OnInitialized()
        {
            if (funBtnRoot!=null)
            {
               tabControl = funBtnRoot.GetComponent<UITabControl>();
            }
            // FillData binds cells, ChangeScroll updates the page label, and ListViewInit wires
            // each new cell's icon click.
            itemListView.dataBinder += this.FillData;
            itemListView.scrollEvent += ChangeScroll;
            itemListView.initItemEvent += ListViewInit;
            return base.OnInitialized();
        }

        protected override void OnPreShow()
        {
            tabControl.selectIndex = 0;
            base.OnPreShow();
        }

        protected override void OnUpdate()
        {
            if(DataProvider.LocalPlayerDataMgr!=null && DataProvider.LocalPlayerDataMgr.ItemBagDataDirty)
            {
                // Cleared before refiltering so FilterData keeps the current scroll position for
                // this one refresh.
                isResetShow = false;
                UpdateFunPart(tabControl.selectIndex);
            }
            base.OnUpdate();
        }

        protected override void OnPostHide()
        {
            // -1 leaves no tab selected while hidden, and OnPreShow selects tab 0 again.
            tabControl.selectIndex = -1;
            base.OnPostHide();
        }

        #region 事件绑定
        
        /// <summary>
        /// Finds the tapped cell's item by guid. Gift items (stuff_class 2) open the gift popup
        /// with the use button, and any other item raises USE_ITEM with its guid.
        /// </summary>
        private void OnClickUseBtn(UIEventDispatcher send,GameObject gameobj)
        {
            ItemTemplate item = gameobj.GetComponent<ItemTemplate>();
            if(item!=null)
            {
                for (int i = 0; i < itemList.Count; ++i)
                {
                    if(itemList[i].guid_ == item.ItemGuid)
                    {
                        ItemCfgDataHelper helper = ItemCfgHelper.Instance.Get(itemList[i].class_id_);
                        if (helper.data.stuff_class == 2)
                        {
                            UIManager.Show<GiftPopUpWindow>(new object[]{itemList[i],GiftPopUpWindow.BUTTON_USER});
                        }
                        else
                        {
                            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.USE_ITEM, new object[] { item.ItemGuid });
                        }

                    }
                }
                
            }

        }

        private void ListViewInit(GameObject obj)
        {
            ItemTemplate item = obj.GetComponent<ItemTemplate>();
            if(item!=null)
            {
                item.ClickItemIconEvent += OpenItemPopUp;
            }
        }

        /// <summary>
        /// Handles the first item with the guid, checked in this order: gift, equipment fragment
        /// (fragment_type 1), talent fragment (fragment_type 2), and otherwise a plain item popup.
        /// </summary>
        private void OpenItemPopUp(long equipguid)
        {
            for (int i = 0; i < itemList.Count; ++i)
            {
                if (itemList[i].guid_ == equipguid)
                {
                    ItemCfgDataHelper helper = ItemCfgHelper.Instance.Get(itemList[i].class_id_);
                    if (helper.data.stuff_class == 2)
                    {
                        UIManager.Show<GiftPopUpWindow>(new object[] { itemList[i], GiftPopUpWindow.BUTTON_USER });
                    }
                    else if (helper.data.fragment_type == 1)
                    {
                        EquipCfgData tempEquipData = EquipCfgHelper.Instance.Get(helper.data.fragment_value);
                        if (tempEquipData != null)
                        {
                            // Builds a one-count item from the equipment config named by
                            // fragment_value, at that config's default quality, for the equipment
                            // popup.
                            ItemDataBase itemData = GameObj.Assistant.ItemFactory.CreateItem(tempEquipData.class_id_, 1, tempEquipData.default_quality_);
                            UIManager.Show<EquipPopUpWindow>(new object[] { itemData, 0 });
                        }
                    }
                    else if (helper.data.fragment_type == 2)
                    {
                        TalentCfgData tempTalent = TalentCfgHelper.Instance.Get(helper.data.fragment_value);
                        if (tempTalent != null)
                        {
                            // The talent config is only checked for existence; the shown item is
                            // built from fragment_value with count 1 and quality 1.
                            ItemDataBase itemData = GameObj.Assistant.ItemFactory.CreateItem(helper.data.fragment_value, 1, (sbyte)1);
                            UIManager.Show<TalentPopUpWindow>(new object[] { new TalentPopUpWindowData(1, itemData, TalentPopUpWindowData.ITEM_POS_OTHER, TalentPopUpWindowData.BUTTON_TYPE_CLOSE,null) });
                        }
                    }
                    else
                    {
                        UIManager.Show<ItemPopUpWindow>(new object[] { itemList[i], 0 });
                    }
                    break;
                }
            }


        }

        #endregion

        #region 私有方法
        
        /// 按类型获取道具数据
        void FilterData(int index)
        {
             List<ItemDataBase> tempAllItemList = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetAllItem();;
            itemList.Clear();
            for (int i = 0; i < tempAllItemList.Count; ++i)
            {
                ItemCfgDataHelper helper = ItemCfgHelper.Instance.Get(tempAllItemList[i].class_id_);
                // Items whose stuff_class equals the tab index are kept, and tab 0 also collects
                // stuff_class 2.
                if(helper.data.stuff_class==index)
                {
                    itemList.Add(tempAllItemList[i]);
                }
                else if(helper.data.stuff_class==2 && index==0)
                {
                    itemList.Add(tempAllItemList[i]);
                }
            }

            // Pads to whole rows, with at least one row. With 4 rows, 10 items give 12 cells and 3
            // pages, 8 items give 8 cells, and 0 items give 4 empty cells.
            int count = 0;
            if (itemList.Count % itemListView.rows != 0)
            {
                count = (itemList.Count / itemListView.rows + 1) * itemListView.rows;
            }
            else
            {
                count = itemList.Count;
                if (count == 0)
                {
                    count = itemListView.rows;
                }
            }

            pageNum = count / itemListView.rows;
            if (isResetShow)
            {
                itemListView.Refresh(0, count);
            }
            else
            {
                itemListView.Refresh(itemListView.BeginIndex, count);
                //下次更新时，又需要重置才行
                isResetShow = true;
            }
        }

        /// <summary>
        /// Indices past itemList get a null item, so the cell shows its empty view; the method
        /// always returns true.
        /// </summary>
        bool FillData(UIListView listview, GameObject obj, int index)
        {
            ItemTemplate item = obj.GetComponent<ItemTemplate>();
            if (index < itemList.Count)
            {
                item.SetItemInfo(itemList[index]);
            }
            else
            {
                item.SetItemInfo(null);
            }
            return true;
        }

        void UpdateFunPart(int index)
        {
            FilterData(index);
        }

        void ChangeScroll(float per)
        {
            // Maps the scroll fraction per to a 1-based page. With Count 12 and dragUnit 4 there
            // are 3 pages: per 0 gives 1, 0.5 gives round(1)+1 = 2, and 1 gives 3.
            int currentPage = Mathf.RoundToInt(per * ((float)itemListView.Count / (float)(itemListView.dragUnit) - 1)) + 1;
            page.text = currentPage.ToString() + "/" + pageNum.ToString();
        }

        #endregion

    }

}
