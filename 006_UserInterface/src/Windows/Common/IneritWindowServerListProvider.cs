/*
 * Fills one row of a servant list for either the merge part of ServantInfoWindow or
 * MysteryShopWindow, whichever is checked first and shown. The tab index picks the source. Tab 0
 * reads a remote servant list and shows level, stars and quality. Tab 1 reads a remote covenant
 * list and shows how many covenants the player holds against the number needed. Data comes from
 * static lists on MergeServantTemplatecs or MysterySoulTemplate, whose beSelectItem lists decide
 * the row's selected look, and BindData returns true on every path.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using CoreSystem.Basis;
using UserInterface.Controls;
using UserInterface.Windows.Common;
using UserInterface.Basis;
using UserInterface.Data;
using GameObj;
using GameObj.Configs;

namespace UserInterface.Windows.Common
{
	class IneritWindowServerListProvider : UIListViewItem
	{
		public UILabel servantName = null;
	
		public GameObject servantSpirteContaner = null;

		public GameObject statusSelect = null;
		public GameObject statusUnSelect = null;

		public GameObject statusBackgroundSelect = null;
		public GameObject statusBackgroundUnSelect = null;

		public UISprite servantRate = null;

		[SerializeField]
		private UITabControl m_UITabControl = null;

		[SerializeField]
		private GameObject starList = null;

		[SerializeField]
		private UILabel convantCountLabel = null;

		[SerializeField]
		private GameObject listViewInfo = null;

		[SerializeField]
		private GameObject recruitBtn = null;


		/// <summary>
		/// index is the row position; an index equal to the source list's count marks the extra
		/// trailing row, which shows only the recruit button.
		/// </summary>
		public override bool BindData(GameObject go, int index)
		{
			// Inactive rows are left as they are.
			if (false == go.activeSelf)
			{
				return true;
			}

			// ServantInfoWindow takes precedence when shown. If its merge part is closed nothing
			// is bound, and MysteryShopWindow is not checked.
			if (UIManager.Window<ServantInfoWindow>() != null && UIManager.Window<ServantInfoWindow>().IsShow())
			{
				if (UIManager.Window<ServantInfoWindow>().mergeServantPart.isOpen)
				{
					if (m_UITabControl.selectIndex == 0)
					{

						// Trailing row: hide the info block, show the recruit button, and return
						// before the selection state is touched.
						if (index == MergeServantTemplatecs.remoteServantList.Count)
						{
							listViewInfo.SetActive(false);

							recruitBtn.SetActive(true);
							return true;
						}
						else
						{
							listViewInfo.SetActive(true);

							recruitBtn.SetActive(false);

							starList.SetActive(true);

							convantCountLabel.gameObject.SetActive(false);

							List<ServantItemData> remoteServantData = new List<ServantItemData>();
							remoteServantData = MergeServantTemplatecs.remoteServantList;

							// index must lie inside the list here, since only the equality with
							// Count is tested above.
							ServantItemData itemData = remoteServantData[index];

							ServantAttrCfg attrCfg1 = ServantCfgHelper.Instance.GetAttrCfg(itemData.class_id_);

							// The name is prefixed with the quality colour and suffixed with
							// gradation, e.g. gradation_ 3 appends " +3".
							servantName.text = ColorCfgHelper.Instance.GetQualityColor((short)attrCfg1.quality_) + attrCfg1.name_ + " +" + itemData.gradation_;

							UIGridItem[] shIcon = servantSpirteContaner.GetComponentsInChildren<UIGridItem>(true);

							shIcon[0].SetWindow(UIManager.Window<ServantInfoWindow>());

							shIcon[0].ShowServantInfo(itemData, 0);

							shIcon[0].ShowConvantTag(false);

							shIcon[0].Num = "Lv." + itemData.level_;
							shIcon[0].ShowNum(true);

							string qualityStr = "T_UI_Text_3" + attrCfg1.quality_.ToString();

							servantRate.spriteName = qualityStr;

							ServantInfoWindow.ShowStar(itemData.grade_, starList);
						}

					}
					else if (m_UITabControl.selectIndex == 1)
					{
						if (index == MergeServantTemplatecs.remoteCovenantList.Count)
						{
							listViewInfo.SetActive(false);

							recruitBtn.SetActive(true);
							return true;
						}
						else
						{
							listViewInfo.SetActive(true);

							recruitBtn.SetActive(false);

							starList.SetActive(false);

							convantCountLabel.gameObject.SetActive(true);

							List<ServantItemData> remoteServantData = new List<ServantItemData>();

							// Covenant entries carry only servantID, so each one is wrapped in a
							// ServantItemData with only class_id_ set before the indexed entry is
							// picked.
							for (int i = 0; i < MergeServantTemplatecs.remoteCovenantList.Count; i++)
							{
								ServantItemData temp = new ServantItemData();

								temp.class_id_ = MergeServantTemplatecs.remoteCovenantList[i].servantID;


								remoteServantData.Add(temp);
							}

							ServantItemData itemData = remoteServantData[index];

							UIGridItem[] shIcon = servantSpirteContaner.GetComponentsInChildren<UIGridItem>(true);

							shIcon[0].SetWindow(UIManager.Window<ServantInfoWindow>());

							shIcon[0].ShowServantInfo(itemData, 0);

							shIcon[0].ShowConvantTag(true);

							shIcon[0].ShowNum(false);

							ServantAttrCfg attrCfg1 = ServantCfgHelper.Instance.GetAttrCfg(itemData.class_id_);

							servantName.text = ColorCfgHelper.Instance.GetQualityColor((short)attrCfg1.quality_) + attrCfg1.name_;

							string qualityStr = "T_UI_Text_3" + attrCfg1.quality_.ToString();

							servantRate.spriteName = qualityStr;

							int count = 0;
							int needcount = 0;

							Map<short, int> covenant_ = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;

							ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(itemData.class_id_);

							// A class id missing from the player's covenant map counts as 0; e.g.
							// 3 held against expend_covenant_ 10 renders "3/10".
							if (covenant_.ContainsKey(itemData.class_id_) == false)
							{
								count = 0;
							}
							else
							{
								count = covenant_[itemData.class_id_];
							}

							needcount = attrCfg.expend_covenant_;
                           
							convantCountLabel.text = string.Format("{0}/{1}", count, needcount);
						}
					}

					// The row is first reset to unselected and then switched to selected if index
					// appears in beSelectItem. The result therefore depends only on that list, and
					// duplicates just repeat the same switch.
					List<int> tempbeSelectItem = MergeServantTemplatecs.beSelectItem;

					statusSelect.SetActive(false);
					statusUnSelect.SetActive(true);

					statusBackgroundSelect.SetActive(false);
					statusBackgroundUnSelect.SetActive(true);

					for (int i = 0; i < tempbeSelectItem.Count; i++)
					{
						if (tempbeSelectItem[i] == index)
						{
							statusSelect.SetActive(true);
							statusUnSelect.SetActive(false);

							statusBackgroundSelect.SetActive(true);
							statusBackgroundUnSelect.SetActive(false);
						}
					}

				}
            } 
			else if (UIManager.Window<MysteryShopWindow>() != null && UIManager.Window<MysteryShopWindow>().IsShow())
			{

				// Mystery shop tab 0 matches merge tab 0, except that the shop window is given to
				// the icon and an effect can be shown.
				if (m_UITabControl.selectIndex == 0)
				{
					if (index == MysterySoulTemplate.remoteServantList.Count)
						{
							listViewInfo.SetActive(false);

							recruitBtn.SetActive(true);
							return true;
						}
						else
						{
							listViewInfo.SetActive(true);

							recruitBtn.SetActive(false);

							starList.SetActive(true);

							convantCountLabel.gameObject.SetActive(false);

							List<ServantItemData> remoteServantData = new List<ServantItemData>();
							remoteServantData = MysterySoulTemplate.remoteServantList;

							ServantItemData itemData = remoteServantData[index];

							ServantAttrCfg attrCfg1 = ServantCfgHelper.Instance.GetAttrCfg(itemData.class_id_);

							servantName.text = ColorCfgHelper.Instance.GetQualityColor((short)attrCfg1.quality_) + attrCfg1.name_ + " +" + itemData.gradation_;

							UIGridItem[] shIcon = servantSpirteContaner.GetComponentsInChildren<UIGridItem>(true);

							shIcon[0].SetWindow(UIManager.Window<MysteryShopWindow>());

							shIcon[0].ShowServantInfo(itemData, 0);

							shIcon[0].ShowConvantTag(false);

							shIcon[0].Num = "Lv." + itemData.level_;
							shIcon[0].ShowNum(true);

							string qualityStr = "T_UI_Text_3" + attrCfg1.quality_.ToString();

							servantRate.spriteName = qualityStr;

							ServantInfoWindow.ShowStar(itemData.grade_, starList);

							// The icon effect is on only for the class ids held in
							// double_class_id1 and double_class_id2.
							if (MysterySoulTemplate.double_class_id1 == itemData.class_id_ || MysterySoulTemplate.double_class_id2 == itemData.class_id_)
							{
								shIcon[0].ShowEffect(true);
							}
							else
							{
								shIcon[0].ShowEffect(false);
							}
						}

					}

				else if (m_UITabControl.selectIndex == 1 )
				{
					// In this tab only indices below the covenant count get their contents bound.
					if (MysterySoulTemplate.remoteCovenantList.Count > index)
					{
						if (index == MysterySoulTemplate.remoteCovenantList.Count)
						{
							listViewInfo.SetActive(false);

							recruitBtn.SetActive(true);
							return true;
						}
						else
						{
							listViewInfo.SetActive(true);

							recruitBtn.SetActive(false);

							starList.SetActive(false);

							convantCountLabel.gameObject.SetActive(true);

							List<ServantItemData> remoteServantData = new List<ServantItemData>();

							for (int i = 0; i < MysterySoulTemplate.remoteCovenantList.Count; i++)
							{
								ServantItemData temp = new ServantItemData();

								temp.class_id_ = MysterySoulTemplate.remoteCovenantList[i].servantID;


								remoteServantData.Add(temp);
							}

							ServantItemData itemData = remoteServantData[index];

							UIGridItem[] shIcon = servantSpirteContaner.GetComponentsInChildren<UIGridItem>(true);

							shIcon[0].SetWindow(UIManager.Window<MysteryShopWindow>());

							shIcon[0].ShowServantInfo(itemData, 0);

							shIcon[0].ShowConvantTag(true);

							shIcon[0].ShowNum(false);

						if (MysterySoulTemplate.double_class_id1 == itemData.class_id_ || MysterySoulTemplate.double_class_id2 == itemData.class_id_)
						{
							shIcon[0].ShowEffect(true);
						}
						else
						{
							shIcon[0].ShowEffect(false);
						}

							ServantAttrCfg attrCfg1 = ServantCfgHelper.Instance.GetAttrCfg(itemData.class_id_);

							servantName.text = ColorCfgHelper.Instance.GetQualityColor((short)attrCfg1.quality_) + attrCfg1.name_;

							string qualityStr = "T_UI_Text_3" + attrCfg1.quality_.ToString();

							servantRate.spriteName = qualityStr;

							int count = 0;
							int needcount = 0;

							// Owned and needed counts are computed the same way as in the merge
							// covenant tab, from the local player's servant bag.
							Map<short, int> covenant_ = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;

							ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(itemData.class_id_);

							if (covenant_.ContainsKey(itemData.class_id_) == false)
							{
								count = 0;
							}
							else
							{
								count = covenant_[itemData.class_id_];
							}

							needcount = attrCfg.expend_covenant_;

							convantCountLabel.text = string.Format("{0}/{1}", count, needcount);

						}
					}
				}

				// Shop selection comes from MysterySoulTemplate.beSelectItem and is applied after
				// either tab, unless the trailing row returned early.
				List<int> tempbeSelectItem = MysterySoulTemplate.beSelectItem;

				statusSelect.SetActive(false);
				statusUnSelect.SetActive(true);

				statusBackgroundSelect.SetActive(false);
				statusBackgroundUnSelect.SetActive(true);

				for (int i = 0; i < tempbeSelectItem.Count; i++)
				{
					if (tempbeSelectItem[i] == index)
					{
						statusSelect.SetActive(true);
						statusUnSelect.SetActive(false);

						statusBackgroundSelect.SetActive(true);
						statusBackgroundUnSelect.SetActive(false);
					}
				}

			}

			return true;
		}

	}


}
