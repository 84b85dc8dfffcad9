/*
 * Drives one bag list cell. SetItemInfo either switches the cell to its empty look or copies the
 * name, tips, count, category sprite and use-button state from the item and its config, then calls
 * RefreshDataBinders with the WindowRefresh rate. OnDuplicateEnd hooks up the cell's grid icon. A
 * click on that icon goes through ClickItem and is forwarded as the item's guid through
 * ClickItemIconEvent, which StorePackWindow subscribes to for each cell.
 */
using UnityEngine;
using UserInterface.Basis;
using System.Collections.Generic;
using UserInterface.Common;
using GameObj.Configs;
using UserInterface.Events;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Assistant;
using CoreSystem.Basis;

namespace UserInterface.Windows
{ 
    [AddComponentMenu("SylaNo/UIElement/ItemTemplate")]
    public class ItemTemplate : UIDataSource
    {
        [SerializeField]
        private GameObject funBtn;

        [SerializeField]
        private UISprite itemType;

        /// <summary>
        /// Index 0 is the filled-slot view and index 1 the empty-slot view; SetItemInfo shows
        /// exactly one of them, so the list needs at least two entries.
        /// </summary>
        [SerializeField]
        private List<GameObject> showType = new List<GameObject>();

        [SerializeField]
        [HideInInspector]
        protected string itemTips = string.Empty;
        [SerializeField]
        [HideInInspector]
        protected string itemName = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string itemCount = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected Color btnColor = Color.white;

        [SerializeField]
        [HideInInspector]
        protected bool isTrigger = true;

        /// <summary>
        /// Set only in OnDuplicateEnd; SetItemInfo dereferences it for any non-null item, so that
        /// hook must have run first.
        /// </summary>
        private UIGridItem itemIcon = null;

        /// <summary>
        /// -1 marks an empty slot, and ClickItem ignores clicks while it holds -1.
        /// </summary>
        private long itemGuid = -1;

        public long ItemGuid
        {
            get { return itemGuid; }
        }

        public event Param1Handler<long> ClickItemIconEvent;

        public void SetItemInfo(ItemDataBase itemdata)
        {
            // An empty slot clears its itemGuid, so clicks on it report no item.
            if (itemdata == null)
            {
                showType[0].SetActive(false);
                showType[1].SetActive(true);
                itemGuid = -1;
                return;
            }
            else
            {
                showType[0].SetActive(true);
                showType[1].SetActive(false);
            }

            itemIcon.ShowItemInfo(itemdata, 9);
            ItemCfgDataHelper helper = ItemCfgHelper.Instance.Get(itemdata.class_id_);

            itemTips = helper.data.tips_;
            itemName = ColorCfgHelper.Instance.GetQualityColor((short)helper.data.quality_) + helper.data.name_;
            itemCount = itemdata.count_.ToString();

            // Category sprite by stuff_class: 0 gives T_UI_Text_51 and 1 gives T_UI_Text_52, while
            // 2 reuses T_UI_Text_51, matching the bag filter that lists class 2 items under tab 0.
            if (helper.data.stuff_class != 2)
            {
                itemType.spriteName = "T_UI_Text_5" + (helper.data.stuff_class + 1);
            }
            else
            {
                itemType.spriteName = "T_UI_Text_51";
            }

            // An events string of "0" hides the function button; otherwise the button shows, and
            // its color and isTrigger follow whether the local player may use this item in the
            // PK_QUICK_BAR context.
            if (helper.data.events_str_ == "0")
            {
                funBtn.SetActive(false);
            }
            else
            {
                funBtn.SetActive(true);
                bool istrue = DataProvider.SceneObjProvider.GetRealLocalPlayer().CheckUseItem((sbyte)ItemUseContextTypes.PK_QUICK_BAR, itemdata.guid_);
                if (istrue)
                {
                    btnColor = Color.white;
                }
                else
                {
                    btnColor = Color.gray;
                }
                isTrigger = istrue;
            }

            itemGuid = itemdata.guid_;

            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        /// <summary>
        /// The flag argument is ignored, so the same button is returned either way.
        /// </summary>
        public GameObject GetFunBtn(bool flag)
        {
            return funBtn;
        }

        #region 私有方法
        /// <summary>
        /// Each matching icon gets the store window, slot 1 and the ClickItem handler, but itemIcon
        /// keeps only the last GameObject carrying a UIGridItem. A null array returns at once, and
        /// entries that are not GameObjects are skipped.
        /// </summary>
        private void OnDuplicateEnd(Object[] items)
        {
            if(items==null)
            {
                return;
            }
            UIWindow window = UIManager.Window<StorePackWindow>();
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject gameObj = items[i] as GameObject;
                if (gameObj == null)
                {
                    continue;
                }
                UIGridItem tempItemIcon = gameObj.GetComponent<UIGridItem>();
                if (tempItemIcon == null)
                {
                    continue;
                }
                tempItemIcon.SetWindow(window);
                itemIcon = tempItemIcon;
                itemIcon.Solt = 1;
                itemIcon.onClickEvent += ClickItem;
            }
        }

        /// <summary>
        /// 点击道具图标
        /// </summary>
        private void ClickItem(int index)
        {
            // Raises only when there is a subscriber and the slot holds an item.
            if (ClickItemIconEvent != null && itemGuid!=-1)
            {
                ClickItemIconEvent(itemGuid);
            }
        }


        #endregion
    }
}
