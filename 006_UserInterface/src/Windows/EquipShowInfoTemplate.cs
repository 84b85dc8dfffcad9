/*
 * Fills a display panel for one equipment item. RefreshData reads the item's config, quality, star
 * and strengthen level, and formats the name, main stat, percentage bonuses, base and per-level
 * growth values, description and holder name into the string fields. It then updates the star row,
 * the quality and slot sprites and the icon, and calls RefreshDataBinders last. OnDuplicateEnd
 * supplies that icon, so it has to run before RefreshData, which uses the stored UIGridItem
 * without a null check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using GameCommon;

using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 装备展示数据模板
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/EquipShowInfoTemplate")]
    public class EquipShowInfoTemplate : UIDataSource
    {
        /// <summary>
        /// 星级节点
        /// </summary>
        [SerializeField]
        private GameObject starRoot = null;
        /// <summary>
        /// 装备位置
        /// </summary>
        [SerializeField]
        private UISprite equipPos = null;
        /// <summary>
        /// 装备品质
        /// </summary>
        [SerializeField]
        private UISprite equipQuality = null;

        /// <summary>
        /// 持有者节点
        /// </summary>
        [SerializeField]
        protected GameObject equiperNameRoot = null;

        /// <summary>
        /// 装备名称
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String equipName = String.Empty;

        /// <summary>
        /// 装备基础属性加成
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String equipProperty = String.Empty;

        /// <summary>
        /// 装备属性加成描述
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String equipPropertyType = String.Empty;

        /// <summary>
        /// 装备附加属性
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String equipAttachProperty = String.Empty;


        /// <summary>
        /// 开始初始值
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String equipBeginVaule = String.Empty;

        /// <summary>
        /// 单级成长值
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String equipGrowUpVaule = String.Empty;
        /// <summary>
        /// 装备描述
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String equipDesc = String.Empty;


        /// <summary>
        /// 装备持有者
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String equipOwner = String.Empty;


        /// <summary>
        /// 战力
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected String equipFightPoint = String.Empty;

        /// <summary>
        /// Icon cell taken from the objects passed to OnDuplicateEnd; it stays null until then.
        /// </summary>
        UIGridItem showEquipIcon = null;


        public EquipShowInfoTemplate()
        {

        }



        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="itemdata"></param>
        public void RefreshData(ItemDataBase itemdata)
        {
            // With an unknown class id nothing is updated and no field is cleared, so the previous
            // item's values stay in the fields.
            ItemCfgDataHelper itemcfg = ItemCfgHelper.Instance.Get(itemdata.class_id_);
            if (itemcfg == null)
            {
                return;
            }
            short quality = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.Quality, itemdata);
            short star = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.Star, itemdata);
            short strenlevel = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)MapDataType.StrenLevel, itemdata);

            // A strengthened item gets its level appended, e.g. level 3 gives "<color>Name + 3";
            // at level 0 the colored name stands alone.
            if (strenlevel != 0)
            {
                equipName = ColorCfgHelper.Instance.GetQualityColor(quality) + itemcfg.data.name_ + " + " + strenlevel;
            }
            else
            {
                equipName = ColorCfgHelper.Instance.GetQualityColor(quality) + itemcfg.data.name_;
            }

            // Attribute type of the main stat, later passed to the base and growth lookups; it
            // stays 0 when no entry of attrs_ is nonzero, and equipProperty and equipPropertyType
            // then keep their earlier text.
            sbyte type = 0;
            // Only the first nonzero entry is shown; break stops the scan there.
            for (int index = 0; index < itemdata.attrs_.Count; index++)
            {
                if (itemdata.attrs_[index].val_ != 0)
                {
                    equipProperty = "+" + itemdata.attrs_[index].val_.ToString();
                    equipPropertyType = Localization.Get("PlayProperyName" + itemdata.attrs_[index].attr_type_.ToString());
                    type = itemdata.attrs_[index].attr_type_;
                    break;
                }
            }

            // Reset before appending, so bonuses from the previously shown item don't pile up.
            equipAttachProperty = string.Empty;
            for (int index = 0; index < itemdata.rate_attrs_.Count; index++)
            {
                if (itemdata.rate_attrs_[index].val_ != 0)
                {
                    // Each nonzero rate attribute appends "Name+N%" followed by three spaces as a
                    // separator, with the value divided by 100 for display, e.g. 1500 shows as
                    // 15%.
                    equipAttachProperty += Localization.Get("PlayProperyName" + itemdata.rate_attrs_[index].attr_type_.ToString())
                       + "+" + (itemdata.rate_attrs_[index].val_ / 100) + "%   ";
                }
            }

            equipBeginVaule = CalcFunctionHelper.Instance.EquipBaseAttr(quality, itemdata.class_id_, type).ToString();
            // Growth per level is formatted with two decimals, e.g. 1.5 becomes "1.50".
            equipGrowUpVaule = String.Format("{0:f2}", CalcFunctionHelper.Instance.EquipStrengthenUpAttr(quality, itemdata.class_id_, type));

            equipDesc = itemcfg.data.tips_;

            bool isshowname = false;
            // The holder is looked up in the servant bag only; the first servant whose guid equals
            // owner_guid_ is used.
            List<ServantItemData> list = DataProvider.LocalFullPlayerData.servant_bag_data_.items_;
            for (int index = 0; index < list.Count; index++)
            {
                if (itemdata.owner_guid_ == list[index].guid_)
                {
                    ServantAttrCfg servantcfg = ServantCfgHelper.Instance.GetAttrCfg(list[index].class_id_);
                    equipOwner = Localization.Get("EquipOwner") + servantcfg.name_;
                    isshowname = true;
                    break;
                }
            }

            // The holder row is shown only on a match; without one, equipOwner keeps its earlier
            // text but the row is hidden.
            if (isshowname)
            {
                equiperNameRoot.SetActive(true);
            }
            else
            {
                equiperNameRoot.SetActive(false);
            }

            // Only blue and purple items get a star cap from config; every other quality passes 0
            // as the limit.
            if (quality == (short)ItemQualityType.Blue)
            {
                EquipGrowUpWindow.ShowStar(starRoot, star, GlobalConstCfgHelper.Instance.upstar_limit_blue);
            }
            else if (quality == (short)ItemQualityType.Purple)
            {
                EquipGrowUpWindow.ShowStar(starRoot, star, GlobalConstCfgHelper.Instance.upstar_limit_purple);
            }
            else
            {
                EquipGrowUpWindow.ShowStar(starRoot, star, 0);
            }

            // Sprite names come from fixed prefixes plus the quality or slot number, so a sprite
            // must exist for every value that can occur.
            equipQuality.spriteName = "T_UI_Text_3" + quality.ToString();
            equipPos.spriteName = "T_UI_Text_4" + itemcfg.equipData.equip_pos_.ToString();

            showEquipIcon.ShowItemInfo(itemdata);



            // Runs after every display field above has been assigned.
            RefreshDataBinders();
        }

        /// <summary>
        /// 复制对象后。
        /// </summary>
        /// <param name="items"></param>
        void OnDuplicateEnd(UnityEngine.Object[] items)
        {
            // A null array is ignored and the icon keeps its previous value.
            if (items == null)
            {
                return;
            }

            // Each grid item found is tied to EquipGrowUpWindow.
            UIWindow window = UIManager.Window<EquipGrowUpWindow>();
            for (int i = 0; i < items.Length; i++)
            {
                GameObject gameobj = (items[i] as GameObject);
                if (gameobj == null)
                {
                    continue;
                }
                UIGridItem p = gameobj.GetComponent<UIGridItem>();
                if (p == null)
                {
                    continue;
                }
                p.SetWindow(window);
                // If several grid items arrive, the last one is the one kept.
                showEquipIcon = p;
            }
        }

    }
}
