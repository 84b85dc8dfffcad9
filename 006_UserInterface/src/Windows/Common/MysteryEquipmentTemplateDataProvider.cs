/*
 * Binds one row of the mystery shop equipment list to the entry of
 * MysteryEquipmentTemplate.remoteServantList at the row's index. BindData sets the selected or
 * unselected look from beSelectItem and shows the name with a quality color prefix. It also shows
 * the grid item, with an effect when the class ID matches either double class ID, plus a quality
 * sprite and a star row taken from the develop level.
 */
using CoreSystem.Assistant;
using System;
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using GameData.DataDefs;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;

namespace UserInterface.Windows.Common
{
    class MysteryEquipmentTemplateDataProvider : UIListViewItem
    {
        #region member
        public UILabel servantName = null;

        public UILabel servantLevel = null;

        public GameObject servantSpirteContaner = null;

        public GameObject statusSelect = null;

        public GameObject statusUnSelect = null;

        public GameObject statusBackgroundSelect = null;

        public GameObject statusBackgroundUnSelect = null;

        public GameObject starListContainer = null;

        public UISprite servantRate = null;

        public GameObject emtpyStarListContainer = null;
        #endregion

        #region func
        /// <summary>
        /// Positions below num are lit and the rest use sprite 01. When num exceeds the number of
        /// stars, the first num minus that number of positions use sprite 04 and the other lit ones
        /// use 03. Example with 5 stars and num 7: positions 0 and 1 get 04 because 0+5 and 1+5 are
        /// below 7, and positions 2 to 4 get 03. With num 3, positions 0 to 2 get 03 and 3 to 4 get
        /// 01.
        /// </summary>
        void ShowStar(int num)
        {
            if (starListContainer == null)
            {
                return;
            }

            UISprite[] list = starListContainer.GetComponentsInChildren<UISprite>(true);
            int indexStart = 3;
            for (int i = 0; i < list.Length; i++)
            {
                if (i < num)
                {
                    if (i + list.Length < num)
                    {
                        list[i].spriteName = "UI_Common_Star_0" + (indexStart + 1).ToString();
                    }
                    else
                    {
                        list[i].spriteName = "UI_Common_Star_0" + indexStart.ToString();                        
                    }
                }
                else
                {
                    list[i].spriteName = "UI_Common_Star_01";
                }
            }
        }

        public override bool BindData(GameObject go, int index)
        {
            // Inactive rows and indices past the end of the list are left untouched, and true is
            // still returned.
            if (go.activeSelf == false)
            {
                return true;
            }

            if(MysteryEquipmentTemplate.remoteServantList.Count == 0 || index >= MysteryEquipmentTemplate.remoteServantList.Count)
            {
                return true;
            }

            List<ItemDataBase> list = MysteryEquipmentTemplate.remoteServantList;
            List<int> SelectedListe = MysteryEquipmentTemplate.beSelectItem;

            // Starts from the unselected look, then switches to the selected look if index appears
            // anywhere in beSelectItem.
            statusSelect.SetActive(false);
            statusUnSelect.SetActive(true);
            statusBackgroundSelect.SetActive(false);
            statusBackgroundUnSelect.SetActive(true);
            for (int i = 0; i < SelectedListe.Count; i++)
            {                
                if (SelectedListe[i] == index)
                {
                    statusSelect.SetActive(true);
                    statusUnSelect.SetActive(false);
                    statusBackgroundSelect.SetActive(true);
                    statusBackgroundUnSelect.SetActive(false);
                }
            }

            // 武侠名字
            ItemDataBase itemData = list[index];
            // The equipment's QualityColor attribute drives both the name's color prefix and the
            // rate sprite name, which is T_UI_Text_3 followed by that value.
            short quality = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)CalcFunctionHelper.EquipAttrType.QualityColor, itemData);

            ItemCfgDataHelper itemDataHelper = ItemCfgHelper.Instance.Get(itemData.class_id_);
            servantName.text = ColorCfgHelper.Instance.GetQualityColor(quality) + itemDataHelper.data.name_;

           
            // Only the first UIGridItem under the container is used, so at least one must exist.
            UIGridItem[] list1 = servantSpirteContaner.GetComponentsInChildren<UIGridItem>(true);

            list1[0].SetWindow(UIManager.Window<MysteryShopWindow>());
            list1[0].ShowItemInfo(itemData, (sbyte)GameObj.Configs.ItemCfgHelper.ItemGridType.IGT_ITEM);
            if (MysteryEquipmentTemplate.double_class_id1 == itemData.class_id_ || MysteryEquipmentTemplate.double_class_id2 == itemData.class_id_)
            {
                list1[0].ShowEffect(true);
            }
            else
            {
                list1[0].ShowEffect(false);
            }

            // 武侠品阶
            string strServantRate = "T_UI_Text_3" + quality.ToString();
            servantRate.spriteName = strServantRate;
            
            short star = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)CalcFunctionHelper.EquipAttrType.DevelopLevel, itemData);
            ShowStar(star);
            return true;
        }


        #endregion
    }
}
