/*
 * Fills a popup with the details of a non-equipment item and offers a use action. OnInitialized
 * collects the labels under itemInfoTextRoot. OnRefresh passes requestDataArray's item and flag to
 * RefreshData, which writes four labels, the quality and type sprites, and the button visibility,
 * then stores the item. OnClickUse raises a USE_ITEM event with the stored item's guid and hides
 * the window.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Basis;
using UserInterface.Events;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj.Configs;
using GameObj.Assistant;


namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/ItemPopUpWindow")]
    public class ItemPopUpWindow : UIWindow
    {
        public enum ItemWindowOpenType { TYPE_ITEMWINDOW }

        #region Inspector members

        [SerializeField]
        private GameObject itemInfoTextRoot = null;

        [SerializeField]
        private UISprite itemQuality = null;

        [SerializeField]
        private UISprite itemType = null;

        [SerializeField]
        private List<GameObject> differPart = null;

        #endregion

        #region Private Members

        /// <summary>
        /// Labels are stored in GetComponentsInChildren order. RefreshData writes indices 0 to 3,
        /// so at least four labels must exist under itemInfoTextRoot.
        /// </summary>
        private List<UILabel> itemInfoText = new List<UILabel>();

        private UIGridItem itemIcon = null;

        private ItemDataBase itemdata = null;

        #endregion

        #region Protected Method

        protected override bool OnInitialized()
        {
            if (itemInfoTextRoot != null)
            {
                UILabel[] labels = itemInfoTextRoot.GetComponentsInChildren<UILabel>(true);
                itemInfoText.AddRange(labels);
            }
            return base.OnInitialized();
        }
        protected override void OnRefresh()
        {
            // Index 1 must hold a boxed int, or the cast throws.
            ItemDataBase itemd = requestDataArray[0] as ItemDataBase;
            int type = (int)requestDataArray[1];
           
            RefreshData(itemd, type);

            base.OnRefresh();
        }

        private int GuideWindowID = "ItemPopUpWindow".GetHashCode();
        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }
        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
        }

        #endregion

        #region Internal Method

        public void RefreshData(ItemDataBase itemdata, int flag)
        {
            // itemIcon must already be set by OnDuplicateEnd.
            itemIcon.ShowItemInfo(itemdata, 9);

            // The config is dereferenced without a check, so a config entry must exist for
            // class_id_.
            ItemCfgDataHelper itemCfgHelper = ItemCfgHelper.Instance.Get(itemdata.class_id_);

            itemInfoText[0].text = itemCfgHelper.data.detail_tips;
            itemInfoText[1].text = itemCfgHelper.data.tips_;
            itemInfoText[2].text = ColorCfgHelper.Instance.GetQualityColor((short)itemCfgHelper.data.quality_) + itemCfgHelper.data.name_;
            itemInfoText[3].text = itemdata.count_.ToString();
            itemQuality.spriteName = "T_UI_Text_3" + itemCfgHelper.data.quality_;
            if (itemCfgHelper.data.stuff_class != 2)
            {
                // The type sprite uses stuff_class + 1. For example, stuff_class 0 gives
                // "T_UI_Text_51".
                itemType.spriteName = "T_UI_Text_5" + (itemCfgHelper.data.stuff_class + 1);

            }
            else
            {
                itemType.spriteName = "T_UI_Text_5" + (itemCfgHelper.data.stuff_class + 1);
            }
            // Flag 0 shows part 0 unless the config's events_str_ is "0". Flags 2 and 3 show only
            // part 1. Any other flag leaves all parts unchanged.
            if (flag == 0)
            {
                if (itemCfgHelper.data.events_str_ == "0")
                {
                    differPart[0].SetActive(false);
                }
                else
                {
                    differPart[0].SetActive(true);
                }
                differPart[1].SetActive(false);
                differPart[2].SetActive(false);
            }
            else if (flag == 2)
            {
                differPart[0].SetActive(false);
                differPart[1].SetActive(true);
                differPart[2].SetActive(false);

            }
            else if (flag == 3)
            {
                differPart[0].SetActive(false);
                differPart[1].SetActive(true);
                differPart[2].SetActive(false);

            }

            // Stored last, and then read by OnClickUse.
            this.itemdata = itemdata;

        }

        #endregion

        #region Event

        /// <summary>
        /// Each valid clone is bound to this window and kept as the icon, with the last clone
        /// winning.
        /// </summary>
        private void OnDuplicateEnd(Object[] items)
        {
            if (items == null) return;
            UIWindow window = UIManager.Window<ItemPopUpWindow>();
            for (int i = 0; i < items.Length; i++)
            {
                GameObject clone = items[i] as GameObject;
                if (clone == null)
                    continue;
                UIGridItem elf = clone.GetComponent<UIGridItem>();
                if (elf == null)
                    continue;
                elf.SetWindow(window);
                itemIcon = elf;
            }
        }

        private void OnClickUse(UIEventDispatcher send)
        {
            // The event is raised before the hide, using the guid of the item last passed to
            // RefreshData.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.USE_ITEM,itemdata.guid_);
            UIManager.Hide<ItemPopUpWindow>();
        }

        #endregion
    }
}
