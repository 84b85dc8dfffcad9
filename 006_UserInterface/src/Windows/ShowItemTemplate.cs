/*
 * A single slot in the items pop-up list that shows either one item or an empty placeholder. With
 * an item, the first showType object is shown and the item's icon, coloured name and count are set
 * according to the configured item type; with null, the second object is shown instead. The icon
 * is the UIGridItem received in OnDuplicateEnd, bound to the ShowItemsPopUpWindow.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem;
using GameObj;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/ShowItemTemplate")]
    public class ShowItemTemplate : UIDataSource
    {
        /// <summary>
        /// showType[0] is the item view and showType[1] is the empty placeholder, so at least two
        /// entries are required.
        /// </summary>
        [SerializeField]
        private List<GameObject> showType = new List<GameObject>();
        [HideInInspector][SerializeField]
        protected string itemName = string.Empty;
        [HideInInspector][SerializeField]
        protected string itemCount = string.Empty;
        private UIGridItem itemIcon = null;
        public void FillData(ItemDataBase itemdata = null)
        {
            if (null != itemdata)
            {
                showType[0].SetActive(true);
                showType[1].SetActive(false);
                GameObj.Configs.ItemCfgDataHelper item = GameObj.Configs.ItemCfgHelper.Instance.Get(itemdata.class_id_);
                // Type 1 is equipment. Its name colour comes from the equipment's extra attribute
                // value for the given attribute type, not from the configured quality, and its
                // count is always "1".
                if (item.data.item_type_ == 1)//装备类
                {
                    itemIcon.ShowItemInfo(itemdata, EVENT_ITEM_STATUS.EQUIPD);
                    short quality = GameObj.Assistant.CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)UserInterface.Data.EquipAttributeCfgAttrHelper.EQUIP_ATTRIBUTE_TYPE.BASE_ATK_VALUE_MK, itemdata);
                    itemName = GameObj.Configs.ColorCfgHelper.Instance.GetQualityColor(quality) + item.data.name_;
                    itemCount = "1";
                }
                else if(item.data.item_type_ == 0)//道具类
                {
                    // Type 0 is a consumable: the colour comes from the configured quality and the
                    // count from the item data.
                    itemIcon.ShowItemInfo(itemdata, EVENT_ITEM_STATUS.EQUIPD);
                    itemName = GameObj.Configs.ColorCfgHelper.Instance.GetQualityColor(item.data.quality_) + item.data.name_;
                    itemCount = itemdata.count_.ToString();
                }
                else if (item.data.item_type_ == 2)
                {
                    // Type 2 uses the talent display with no point type and a count of "1". Other
                    // type values leave the icon and text as they were.
                    itemIcon.ShowTalentInfo(itemdata, TALENT_POINT_TYPE.TPT_NONE);
                    itemName = GameObj.Configs.ColorCfgHelper.Instance.GetQualityColor(item.data.quality_) + item.data.name_;
                    itemCount = "1";
                }
                // Binders refresh only after an item is filled; the placeholder path leaves the
                // text unchanged.
                RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
            }
            else
            {
                showType[0].SetActive(false);
                showType[1].SetActive(true);
            }                   
        }

        private void OnDuplicateEnd(Object[] items)
        {
            if (null == items)
            {
                return;
            }
            // Every duplicated icon is bound to the pop-up window. Non-GameObject entries and
            // objects without a UIGridItem are skipped, and the last valid one becomes itemIcon.
            UIWindow window = UIManager.Window<ShowItemsPopUpWindow>();
            for (int i = 0; i < items.Length; i++)
            {
                GameObject iconIns = items[i] as GameObject;
                if (null == iconIns)
                {
                    continue;
                }

                UIGridItem item = iconIns.GetComponent<UIGridItem>();
                if (null == item)
                {
                    continue;
                }
                item.SetWindow(window);
                itemIcon = item;
            }
        }

        private void OnClick(UIEventDispatcher send)
        {
        }

    }
}
