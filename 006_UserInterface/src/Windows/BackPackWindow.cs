/*
 * Shows the local player's equipment in a paged list view and filters it by equipment slot through
 * a tab control; the first request argument switches it into a change-equipment mode. OnTabChanged
 * calls UpdateFunPart, which turns the tab index into a slot and calls FilterData. FilterData
 * rebuilds equipItemList and refreshes itemList, whose FillData callback then fills each
 * EquipTemplate cell. equipItemList is shared by filling, selection, popup and guide lookups, so
 * it must be rebuilt before they read it. Each frame OnUpdate refilters when player equipment data
 * is dirty outside change mode, and it syncs five slot red-dot markers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using CoreSystem.Basis;
using CoreSystem.Assistant;

using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Controls;
using UserInterface.Data;

using GameObj;
using GameObj.Configs;
using GameObj.Assistant;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/BackPackWindow")]
    public class BackPackWindow : UIWindow
    {
        #region Data

        /// <summary>
        /// OnInitialized wires this list's data, scroll, item-creation and selection callbacks. Its
        /// rows value sets the slot rounding in FilterData and GetGuideObj.
        /// </summary>
        [SerializeField]
        private UIListView itemList = null;

        /// <summary>
        /// Holds the UITabControl and the tab colliders; the colliders' parents are hidden in
        /// change mode.
        /// </summary>
        [SerializeField]
        private GameObject funBtnRoot = null;

        /// <summary>
        /// 当前页数
        /// </summary>
        [SerializeField]
        private UILabel page = null;


        /// <summary>
        /// 功能按钮
        /// </summary>
        private List<BoxCollider> funBtns = new List<BoxCollider>();

        /// <summary>
        /// 装备列表
        /// </summary>
        private List<ItemDataBase> equipItemList = new List<ItemDataBase >();

        /// <summary>
        /// 切换按钮
        /// </summary>
        private UITabControl tabControl = null;

        /// <summary>
        /// 检查换装界面使用
        /// </summary>
        private bool lastShowType = false;

        /// <summary>
        /// Equipment slot of the current tab, one less than the tab index; -1 means every slot. It
        /// is reused when refiltering on data changes and on rollback.
        /// </summary>
        private int lastIndex = -1;

        /// <summary>
        /// Page count shown after the slash in the page label, computed in FilterData.
        /// </summary>
        private int pageNum = 0;

        /// <summary>
        /// Identifies this window to GuideManager on show and hide.
        /// </summary>
        private int GuideWindowID = "BackPackWindow".GetHashCode();

        /// <summary>
        /// False only between OnRequestShowByRollback and the next FilterData. While false, a
        /// refresh keeps the list's current begin index instead of resetting the tab.
        /// </summary>
        private bool isResetShow = true;

        /// <summary>
        /// 升级的Event
        /// </summary>
        public Param1Handler<long> ClickGrowUpEvent;

        /// <summary>
        /// 武器红点
        /// </summary>
        [SerializeField]
        private GameObject equipmentPackWeaponsTag = null;

        /// <summary>
        /// 衣服红点
        /// </summary>
        [SerializeField]
        private GameObject equipmentPackCLothTag = null;

        /// <summary>
        /// 帽子红点
        /// </summary>
        [SerializeField]
        private GameObject equipmentPackHelmetTag = null;

        /// <summary>
        /// 护腕红点
        /// </summary>
        [SerializeField]
        private GameObject equipmentPackWristTag = null;

        /// <summary>
        /// 饰品红点
        /// </summary>
        [SerializeField]
        private GameObject equipmentPackAccessoryTag = null;

        /// <summary>
        /// 图鉴按钮
        /// </summary>
        [SerializeField]
        private GameObject altasBtn = null;

        #endregion


        #region Function
        protected override bool  OnInitialized()
        {
            if (funBtnRoot != null)
            {
                tabControl = funBtnRoot.GetComponent<UITabControl>();
                // Passing true includes inactive children, so tabs that are currently hidden are
                // still collected.
                BoxCollider[] tmpList = funBtnRoot.GetComponentsInChildren<BoxCollider>(true);
                funBtns.AddRange(tmpList);
            }

            itemList.dataBinder += FillData;  //把数据绑定到列表上
            itemList.scrollEvent += ChangeScroll;
            itemList.initItemEvent += ListViewInit;
            itemList.selectItemEvent += this.itemList_selectItemEvent;

            return base.OnInitialized();
        }

        /// <summary>
        /// Slots past the last equipment are padding; selecting one opens the handbook window with
        /// the current tab index.
        /// </summary>
        private void itemList_selectItemEvent(GameObject obj, int index)
        {
            if (index >= this.equipItemList.Count)
            {
                UIManager.Show<AtlasHandBookWindow>(2 , this.tabControl.selectIndex );
            }
        }

        protected override void  OnRefresh()
        {
            // The first request argument is true for change-equipment mode.
            lastShowType = (bool)this.requestDataArray[0];

            if (isResetShow)
            {
                // Selection is cleared before a tab is chosen below.
                tabControl.selectIndex = -1;
                // In change mode with a target slot, the tab is fixed to that slot (tab = slot +
                // 1, so slot 2 selects tab 3 and FilterData gets 2). Every tab and the handbook
                // button are hidden, so the player cannot switch slots.
                if (lastShowType && DataProvider.EnvDataMgr.ChangeEquipPos != -1)
                {
                    tabControl.selectIndex = DataProvider.EnvDataMgr.ChangeEquipPos + 1;
                    for (int i = 0; i < funBtns.Count; ++i)
                    {
                        funBtns[i].transform.parent.gameObject.SetActive(false);
                    }

                    altasBtn.SetActive(false);
                }
                else
                {
                    // Normal mode restores all tabs and the handbook button and selects the
                    // default tab.
                    for (int i = 0; i < funBtns.Count; ++i)
                    {
                        funBtns[i].transform.parent.gameObject.SetActive(true);
                    }
                    tabControl.selectIndex = tabControl.defaultSelect;
                    altasBtn.SetActive(true);
                }
            }
            else
            {
                // On return by rollback the remembered slot is refiltered; FilterData sees
                // isResetShow false and keeps the list's scroll position.
                this.FilterData(this.lastIndex);
                isResetShow = true;
            }

            base.OnRefresh();
        }

        protected override void OnPreShow()
        {
            base.OnPreShow();
        }

        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }

        protected override void  OnUpdate()
        {
            if (DataProvider.LocalPlayerDataMgr != null)
            {
                // The dirty flags are read but not cleared here. In change mode the list is left
                // as it was built.
                if (DataProvider.LocalPlayerDataMgr.EquipBagDataDirty ||
                    DataProvider.LocalPlayerDataMgr.EquipDataDirty ||
                    DataProvider.LocalPlayerDataMgr.ServantDataDirty)
                {
                    if (!lastShowType)
                    {
                        this.FilterData(this.lastIndex);
                    }
                }
            }

            // Red-dot markers follow the usable-data flags every frame.
            this.CycleDetectionEquipmentPackWeaponsTag();
            this.CycleDetectionEquipmentPackAccessoryTag();
            this.CycleDetectionEquipmentPackCLothTag();
            this.CycleDetectionEquipmentPackHelmetTag();
            this.CycleDetectionEquipmentPackWristTag();

            base.OnUpdate();
        }

        protected override void OnPreHide()
        {
            // Clearing the change target makes the next open without a target take the normal
            // branch in OnRefresh.
            if (lastShowType)
            {
                DataProvider.EnvDataMgr.ChangeEquiper = -1;
                DataProvider.EnvDataMgr.ChangeEquipPos = -1;
            }
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
        }


        /// <summary>
        /// Returns the current mode so the rollback show replays it. Setting isResetShow false
        /// keeps the previous tab and scroll.
        /// </summary>
        protected override object OnRequestShowByRollback()
        {
            isResetShow = false;
            return new object[] { this.lastShowType };
        }

        protected override void OnShutdown()
        {
            // Drops subscribers of the grow-up event on shutdown.
            this.ClickGrowUpEvent = null;
        }


        protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            // The guide search value is taken as an item class id, and the condition type is
            // ignored.
            int classID = Convert.ToInt32(conditionValue);
            return this.GetGuideObj(classID);
        }

        private void CycleDetectionEquipmentPackWeaponsTag()
        {
            this.ChangeTagActive(this.equipmentPackWeaponsTag, DataProvider.UsableDataMgr.tagEquipmentPackWeapons);
        }

        private void CycleDetectionEquipmentPackCLothTag()
        {
            this.ChangeTagActive(this.equipmentPackCLothTag, DataProvider.UsableDataMgr.tagEquipmentPackCLoth);
        }

        private void CycleDetectionEquipmentPackHelmetTag()
        {
            this.ChangeTagActive(this.equipmentPackHelmetTag, DataProvider.UsableDataMgr.tagEquipmentPackHelmet);
        }

        private void CycleDetectionEquipmentPackWristTag()
        {
            this.ChangeTagActive(this.equipmentPackWristTag, DataProvider.UsableDataMgr.tagEquipmentPackWrist);
        }

        private void CycleDetectionEquipmentPackAccessoryTag()
        {
            this.ChangeTagActive(this.equipmentPackAccessoryTag, DataProvider.UsableDataMgr.tagEquipmentPackAccessory);
        }


        /// <summary>
        /// 改变标签有效状态
        /// </summary>
        /// <param name="go"></param>
        /// <param name="bol"></param>
        protected void ChangeTagActive(GameObject go, bool bol)
        {
            // SetActive is called only when the state differs, which avoids repeating it on every
            // per-frame call from OnUpdate.
            if (bol)
            {
                if (go.activeSelf == false)
                {
                    go.SetActive(true);
                }
            }
            else
            {
                if (go.activeSelf == true)
                {
                    go.SetActive(false);
                }
            }
        }


        /// <summary>
        /// Finds the guide target for an item class id. The slot count is rounded up to whole rows
        /// as in FilterData: with rows 4, 10 items give 12 slots, 8 give 8 and 0 give 4. The list
        /// is scrolled to each matching item, and the active function button of its EquipTemplate
        /// is returned. Every match is visited, so the last matching item decides the result; the
        /// result is null when nothing matches.
        /// </summary>
        public Transform GetGuideObj(int classID)
        {
            int beginIndex = 0;
            if (equipItemList.Count % itemList.rows != 0)
            {
                beginIndex = ((equipItemList.Count / itemList.rows) + 1) * itemList.rows;
            }
            else
            {
                beginIndex = equipItemList.Count;
                if (beginIndex == 0)
                {
                    beginIndex = itemList.rows;
                }
            }

            Transform transResult = null;
            for (int i = 0; i < this.equipItemList.Count; i++)
            {
                if (this.equipItemList[i].class_id_ == classID)
                {
                    // Refreshes the list starting at the matching index before fetching that
                    // item's cell.
                    this.itemList.Refresh(i, beginIndex);
                    GameObject obj = this.itemList.GetItem(i);
                    if (obj != null)
                    {
                        EquipTemplate[] template = obj.GetComponentsInChildren<EquipTemplate>(true);
                        if (template[0] != null)
                        {
                            transResult = template[0].GetFunBtn();
                        }
                    }
                }
            }

            return transResult;
        }


        #endregion

        #region UIEvent
        /// <summary>
        /// Acts only for the tab that became active. It filters that tab's slot and clears the
        /// backpack flag for slot selectIndex - 1.
        /// </summary>
        public void OnTabChanged()
        {
            if (UITabControl.current.value)
            {
                this.UpdateFunPart(tabControl.selectIndex);
                UseableDataManager.Instance.SetBackPackFlag((sbyte)(tabControl.selectIndex - 1), false);
            }
        }

        private void OnClickAtlasBtn(UIEventDispatcher send, GameObject gameobj)
        {
            // Opens the handbook without a tab index, unlike selecting an empty slot.
            UIManager.Show<AtlasHandBookWindow>(2); 
        }

        private void OnClickGrowUpBtn(UIEventDispatcher send, GameObject gameobj)
        {
            // The clicked object must carry the EquipTemplate; its guid is passed to the grow-up
            // subscriber.
            EquipTemplate tmpl = gameobj.GetComponent<EquipTemplate>();
            if (tmpl != null && this.ClickGrowUpEvent != null)
            {
                this.ClickGrowUpEvent(tmpl.EquipGuid);
            }
        }

        private void OnClickChangeBtn(UIEventDispatcher send, GameObject gameobj)
        {
            EquipTemplate tmpl = gameobj.GetComponent<EquipTemplate>();
            if (tmpl != null)
            {
                // The equipment is looked up again by guid so the event carries both its guid and
                // owner guid. Nothing is raised if the player no longer has it.
                ItemDataBase itemdata = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetEquip(tmpl.EquipGuid);
                if (itemdata != null)
                {
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CHANGE_EQUIP, itemdata.guid_, itemdata.owner_guid_);
                }
            }
        }
   
        #endregion


        #region UIData

        /// <summary>
        /// 根据装备位置过滤数据
        /// </summary>
        /// <param name="EquipPos"></param>
        private void FilterData(int EquipPos)
        {
            // Rebuilds the list from all of the player's equipment. With a slot given, an item is
            // kept only when its config exists and its equip_pos_ matches; with -1 every item is
            // kept, configured or not.
            equipItemList.Clear();
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            List<ItemDataBase> templist = player.GetAllEquip();

            for (int i = 0; i < templist.Count; ++i)
            {
                if (EquipPos != -1)
                {
                    ItemCfgDataHelper itemdata = ItemCfgHelper.Instance.Get(templist[i].class_id_);
                    if (itemdata != null)
                    {
                        if (itemdata.equipData.equip_pos_ == EquipPos)
                        {
                            equipItemList.Add(templist[i]);
                        }
                    }
                }
                else
                {
                    equipItemList.Add(templist[i]);
                }
            }

            // The slot count is rounded up to whole rows, with at least one row, so empty cells
            // fill the grid. With rows 4 and 10 items it is 12, and pageNum becomes 3.
            int beginIndex = 0;
            if (equipItemList.Count % itemList.rows != 0)
            {
                beginIndex = ((equipItemList.Count / itemList.rows) + 1) * itemList.rows;
            }
            else
            {
                beginIndex = equipItemList.Count;
                if (beginIndex == 0)
                {
                    beginIndex = itemList.rows;
                }
            }
            this.pageNum = beginIndex / itemList.rows;
            // A normal refresh scrolls to the top. After a rollback the current begin index is
            // kept, and the flag is restored.
            if (isResetShow)
            {
                itemList.Refresh(0, beginIndex);
            }
            else
            {
                itemList.Refresh(itemList.BeginIndex, beginIndex);
                isResetShow = true;
            }
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        private bool FillData(UIListView listview, GameObject obj, int index)
        {
            // Cells past the item count are shown empty; lastShowType picks which function button
            // a filled cell shows.
            EquipTemplate tmpl = obj.GetComponent<EquipTemplate>();

            if (index < this.equipItemList.Count)
            {
                tmpl.SetEquipInfo(this.equipItemList[index], this.lastShowType);
            }
            else
            {
                tmpl.SetEquipInfo(null, false);
            }
            return true;
        }

        /// <summary>
        /// 初始化列表
        /// </summary>
        /// <param name="obj"></param>
        private void ListViewInit(GameObject obj)
        {
            // Each created cell reports icon clicks to OpenEquipPopUp.
            EquipTemplate eqiptp = obj.GetComponent<EquipTemplate>();
            if (eqiptp != null)
            {
                eqiptp.ClickEquipIconEvent += OpenEquipPopUp;
            }
        }

        private void OpenEquipPopUp(long equipguid)
        {
            // The first item with the clicked guid opens the popup; no popup opens if the guid is
            // not in the current list.
            for (int i = 0; i < this.equipItemList.Count; i++)
            {
                if (this.equipItemList[i].guid_ == equipguid)
                {
                    UIManager.Show<EquipPopUpWindow>(this.equipItemList[i] , 0);
                    break;
                }
            }
        }


        /// <summary>
        /// 更新功能按钮
        /// </summary>
        private void UpdateFunPart(int index)
        {
            // Tab 0 maps to -1 (all slots), and tab n maps to slot n - 1.
            lastIndex = index - 1;
            this.FilterData(lastIndex);
        }
        #endregion

        #region Util

        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="per"></param>
        private void ChangeScroll(float per)
        {
            // Maps the scroll fraction to a 1-based page. With Count 12 and dragUnit 4 there are 3
            // pages, so per 0.5 gives round(0.5 * 2) + 1 = 2 and the label reads 2/pageNum.
            int a = Mathf.RoundToInt(per * ((((float)itemList.Count / (float)itemList.dragUnit)) - 1)) + 1;
            page.text = a.ToString() + "/" + pageNum.ToString();
        }
        #endregion
    }
}
