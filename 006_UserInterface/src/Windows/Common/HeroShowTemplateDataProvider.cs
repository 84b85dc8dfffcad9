/*
 * Binds one entry of the shared static classidArray to a list row, with BindData's index selecting
 * the entry. It takes the row's first UIGridItem, including inactive ones, and picks the number
 * and tag display from the entry's type_code_. It then points the item at RecruitWindow, fills it
 * with the entry's class id, and leaves it deactivated. Initialize does nothing.
 */
using System.Collections.Generic;
using GameData;
using UnityEngine;
using CoreSystem.Basis;
using GameObj;
using UserInterface.Events;
using UserInterface.Controls;
using UserInterface.Basis;
using UserInterface.Assistant;
using UserInterface.Windows;
using CoreSystem.Assistant;
using EngineCommon.Components;

namespace UserInterface.Windows.Common
{
    [AddComponentMenu("SylaNo/UIElement/HeroShowTemplateDataProvider")]
    public class HeroShowTemplateDataProvider : UIListViewItem
    {

        /// <summary>
        /// Static, so every row shares one list, which must hold more than index entries before
        /// BindData runs.
        /// </summary>
        public static List<ServantEmployOutData> classidArray = new List<ServantEmployOutData>();

        public static List<int> indexContainer = new List<int>();
        public override void Initialize(UIListView listView, GameObject go)
        {
        }

        public override bool BindData(GameObject go, int index)
        {
            var uiGridArray = go.GetComponentsInChildren<UIGridItem>(true);
            var data = classidArray[index];
            ServantItemData tmpItemData = new ServantItemData();
			tmpItemData.class_id_ = data.class_id_;
            if(data.type_code_ == ITEM_TYPE.COVENANT_FRAG)  // 如果是刺青碎片
	        {
				var tmp_data = GameObj.Configs.ServantCfgHelper.Instance.GetAttrCfg(data.class_id_);
	            // Covenant fragments show the expend_covenant_ amount from the servant attribute
	            // config for that class id.
	            uiGridArray[0].SetNum(tmp_data.expend_covenant_, false);   // 显示数量
		        uiGridArray[0].ShowNum(true);
	            uiGridArray[0].ShowConvantTag(true);  // 显示右下角刺青图标
				uiGridArray[0].SetSoul(true);
		    }
			else if(data.type_code_ == Equipment.E_TYPE.SOUL_JADE)
		    {
				// 如果是元魂石
				uiGridArray[0].ShowNum(false);
	            uiGridArray[0].ShowConvantTag(false);
				uiGridArray[0].SetSoul(false);

		    }
			else
			{
				uiGridArray[0].SetNum(data.type_code_, false);   // 显示数量
		        uiGridArray[0].ShowNum(true);
	            uiGridArray[0].ShowConvantTag(true);  // 显示右下角刺青图标
				uiGridArray[0].SetSoul(true);
		    }
            
	        uiGridArray[0].SetWindow(UIManager.Window<RecruitWindow>());
            uiGridArray[0].ShowServantInfo(tmpItemData, 0);
			// The filled grid item is left deactivated when binding ends.
			uiGridArray[0].gameObject.SetActive(false) ;
            return true;
        }
    }
}
