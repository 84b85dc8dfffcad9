/*
 * Draws one cell of the fusion candidate list: a name colored by quality with an optional "+ lv"
 * suffix, a quality text key, stars, a selection marker and the item icon. SetEquipInfo is driven
 * by the owning list's fill callback, and a null item switches the cell to its empty look.
 * equipIcon is set by OnDuplicateEnd, which must have run before SetEquipInfo receives a non-null
 * item. EquipData lets the owner map a clicked cell back to its item.
 */
using UnityEngine;
using System.Collections.Generic;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using UserInterface.Controls;
using UserInterface.Events;
using CoreSystem.Basis;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/ExpendEquipTemplate")]
    public class ExpendEquipTemplate:UIDataSource
    {
        /// <summary>
        /// Display strings read by data binders when RefreshDataBinders runs.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected string equipName = string.Empty;
        [HideInInspector]
        [SerializeField]
        protected string equipQulity = string.Empty;
        [SerializeField]
        [HideInInspector]
        protected string selectFlag = string.Empty;
        [SerializeField]
        protected GameObject starRoot = null;
        [SerializeField]
        protected List<GameObject> TypeRoot = null;

        UIGridItem equipIcon = null;
        private ItemDataBase equipdata = null;

        /// <summary>
        /// Keeps the last non-null item; a call with null leaves it unchanged.
        /// </summary>
        public ItemDataBase EquipData
        {
            get { return equipdata; }
        }
        /// <summary>
        /// Chooses between two sprite names for the selection marker, selected or not.
        /// </summary>
        public void SetSelectFlag(bool flag)
        {
            if (flag)
            {
                selectFlag = "UI_Login_Button_13";
            }
            else
            {
                selectFlag = "UI_Login_Button_12";
            }
        }
        public void SetEquipInfo(ItemDataBase itemdata, bool flag=false)
        {
            if (itemdata != null)
            {
                ItemCfgDataHelper equipcfg = GameObj.Configs.ItemCfgHelper.Instance.Get(itemdata.class_id_);
                // quality picks the name color, the text key and the star limit; level goes to
                // ShowStar; lv adds the suffix only when it is non-zero.
                short quality = CalcFunctionHelper.Instance.GetEquipExAttr(EquipExAttrType.Quality, itemdata);
                short level = CalcFunctionHelper.Instance.GetEquipExAttr(EquipExAttrType.Level, itemdata);
                short lv = CalcFunctionHelper.Instance.GetEquipExAttr(EquipExAttrType.Lv, itemdata);
                if (lv != 0)
                {
                    // For example, lv 3 gives the quality color prefix, then the name, then " +
                    // 3".
                    equipName = ColorCfgHelper.Instance.GetQualityColor(quality) + equipcfg.data.name_ + " + " + lv;
                }
                else
                {
                    equipName = ColorCfgHelper.Instance.GetQualityColor(quality) + equipcfg.data.name_;
                }
                // The quality number is appended to the key, so quality 2 gives "T_UI_Text_32".
                equipQulity = "T_UI_Text_3" + quality;
                // Quality 2 uses the blue star limit and quality 3 the purple one; every other
                // quality passes 0.
                if (quality == 2)
                {
                    EquipGrowUpWindow.ShowStar(starRoot, level, GlobalConstCfgHelper.Instance.upstar_limit_blue);
                }
                else if (quality == 3)
                {
                    EquipGrowUpWindow.ShowStar(starRoot, level, GlobalConstCfgHelper.Instance.upstar_limit_purple);
                }
                else
                {
                    EquipGrowUpWindow.ShowStar(starRoot, level, 0);
                }
                SetSelectFlag(flag);
                equipIcon.ShowItemInfo(itemdata, ItemAmountShowType.NotLimit);
                RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
                this.equipdata = itemdata;
                TypeRoot[0].SetActive(true);
                TypeRoot[1].SetActive(false);
            }
            else
            {
                TypeRoot[0].SetActive(false);
                TypeRoot[1].SetActive(true);
            }
        }

        /// <summary>
        /// Each valid grid slot is bound to EquipGrowUpWindow and has IsTrigger(false) called on
        /// it; the last valid slot becomes equipIcon.
        /// </summary>
        void OnDuplicateEnd(Object[] items)
        {
            if (null == items)
                return;

            UIWindow window = UIManager.Window<EquipGrowUpWindow>();
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject item = items[i] as GameObject;
                if (item == null) continue;
                UIGridItem slot = item.GetComponent<UIGridItem>();
                if (slot == null) continue;
                slot.SetWindow(window);
                slot.IsTrigger(false);
                equipIcon = slot;
            }
        }
    }
}
