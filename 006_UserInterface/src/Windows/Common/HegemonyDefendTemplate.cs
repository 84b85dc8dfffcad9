/*
 * Shows the defence assignment panel for four hegemony buildings, each with two servant slots, and
 * handles slot clicks and drags. Init numbers every UIGridItem under the panel and routes its
 * click to ClickItem and its drag-end to OnUnLoadHero. Both handlers map the flat slot index 0 to
 * 7 to a building type and a slot 0 or 1, and while the player's hegemony lock_ is non-zero both
 * only show a tip. Flush resets the defender count, calls FillData for each building and writes
 * the panel totals. FillData locks unbuilt buildings, masks slots whose configured condition fails
 * and places defending servants into their slots.
 */
using CoreSystem.Basis;
using GameData;
using GameObj;
using GameObj.Configs;
using System;
using UnityEngine;
using System.Collections.Generic;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows.Common
{
	/// <summary>
	/// The index mapping in ClickItem and OnUnLoadHero expects the UIGridItem children under this
	/// component to come in Flush's building order, with two slots per building.
	/// </summary>
	[AddComponentMenu("SylaNo/UIElement/HegemonyDefendTemplate")]
	public class HegemonyDefendTemplate : UIDataSource
	{
		
		public List<iconInfo> mapInfo = new List<iconInfo>();
		/// <summary>
		/// Window handed to every slot through SetWindow in FillData.
		/// </summary>
		public UIWindow curWindow = null;
        /// <summary>
        /// Parent of the HegemonyDefendItem rows. A row's position under it is the building's enum
        /// value minus one.
        /// </summary>
        public GameObject defendItemContainer = null;
        
        public UILabel defendLabel = null;
        public UILabel assistLabel = null;

        /// <summary>
        /// Running total of defending servants. Flush resets it, and each built building with build
        /// data adds to it.
        /// </summary>
        int defendHeroNum = 0;
		/// <summary>
		/// Call this once. Each call adds another handler to every slot's events, so a second call
		/// would make one click run ClickItem twice.
		/// </summary>
		public void Init()
		{
            UIGridItem[] items = GetComponentsInChildren<UIGridItem>(true);
			for(int i=0;i<items.Length;++i)
			{
				// Numbers each slot by its position among all UIGridItem children, inactive ones
				// included.
				items[i].Solt = i;
                items[i].onClickEvent += (int index) =>
                {
                        ClickItem(index);
                };
                
                items[i].onDragEndEvent +=(int index) =>
                {
                    OnUnLoadHero(index);
                };

            }
		}

        /// <summary>
        /// Asks for confirmation before removing a defender. The OK handler maps the flat index to
        /// a building and slot: 0 and 1 go to SHUAIYIN, 2 and 3 to XIAOCHANG, 4 and 5 to JUNJIYIN,
        /// and 6 and 7 to SHUYUAN, each with the index minus the pair's first index. For example,
        /// index 5 raises HEGEMONY_CANCEL_DEFEND for JUNJIYIN slot 1. Indices outside 0 to 7 raise
        /// nothing.
        /// </summary>
        void OnUnLoadHero(int index)
        {
            // Any non-zero lock_ blocks the action and shows a tip instead.
            if (DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.lock_ == 0)
            {
                MsgBoxInfo info = new MsgBoxInfo();
                info.message = "MsgBox_Message_Unload_Servant";
                info.type = MsgBoxInfo.ButtonType.OkCancel;
                // The lambda captures index, so confirming acts on the slot that was dragged.
                MsgBoxWindow.OnOkEvent += (MsgBoxObject itemObject, object itemData) =>
                {
                    if (index == 0 || index == 1)
                    {
                        UiEventsDispatcher.Instance.RaiseEvent
                            (UiEventTypes.HEGEMONY_CANCEL_DEFEND, (sbyte)HegemonyBuildingType.SHUAIYIN, (sbyte)index);
                    }
                    else if (index == 2 || index == 3)
                    {
                        UiEventsDispatcher.Instance.RaiseEvent
                            (UiEventTypes.HEGEMONY_CANCEL_DEFEND, (sbyte)HegemonyBuildingType.XIAOCHANG, (sbyte)(index - 2));
                    }
                    else if (index == 4 || index == 5)
                    {
                        UiEventsDispatcher.Instance.RaiseEvent
                            (UiEventTypes.HEGEMONY_CANCEL_DEFEND, (sbyte)HegemonyBuildingType.JUNJIYIN, (sbyte)(index - 4));
                    }
                    else if (index == 6 || index == 7)
                    {
                        UiEventsDispatcher.Instance.RaiseEvent
                            (UiEventTypes.HEGEMONY_CANCEL_DEFEND, (sbyte)HegemonyBuildingType.SHUYUAN, (sbyte)(index - 6));
                    }
                };
                MsgBoxWindow.Show("HOkCanel", "Warning", info);
            }
            else
            {
                FlyTipsWindow.PushFlyTips("你正在匹配");
            }
        }
        /// <summary>
        /// Opens ServantPackWindow with the defend-window message type, the building type as int,
        /// the slot within the building (using the same pairing as OnUnLoadHero) and an exe type.
        /// The exe type is NORMAL for an empty slot and SWITCH for one already in use. For example,
        /// clicking filled index 2 opens it with XIAOCHANG, slot 0 and SWITCH.
        /// </summary>
        void ClickItem(int index)
        {
            // As in OnUnLoadHero, a non-zero lock_ only shows the tip.
            if (DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.lock_ == 0)
            {
                // Looked up from the whole panel in the same order as in Init, so index selects
                // the slot that raised the click.
                UIGridItem[] items = GetComponentsInChildren<UIGridItem>(true);

                bool flag = items[index].IsUsed();

                if (!flag)
                {
                    
                    if (index == 0 || index == 1)
                    {
                        UIManager.Show<ServantPackWindow>(new object[] {MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW,
                            (int)HegemonyBuildingType.SHUAIYIN,index,EXE_TYPE.NORMAL});
                    }
                    else if (index == 2 || index == 3)
                    {
                        UIManager.Show<ServantPackWindow>(new object[] {MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW,
                            (int)HegemonyBuildingType.XIAOCHANG,index-2,EXE_TYPE.NORMAL});
                    }
                    else if (index == 4 || index == 5)
                    {
                        UIManager.Show<ServantPackWindow>(new object[] {MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW,
                            (int)HegemonyBuildingType.JUNJIYIN,index-4,EXE_TYPE.NORMAL});
                    }
                    else if (index == 6 || index == 7)
                    {
                        UIManager.Show<ServantPackWindow>(new object[] {MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW,
                            (int)HegemonyBuildingType.SHUYUAN,index-6,EXE_TYPE.NORMAL});
                    }
                }
                else
                {
                    if (index == 0 || index == 1)
                    {
                        UIManager.Show<ServantPackWindow>(new object[] {MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW,
                            (int)HegemonyBuildingType.SHUAIYIN,index,EXE_TYPE.SWITCH});
                    }
                    else if (index == 2 || index == 3)
                    {
                        UIManager.Show<ServantPackWindow>(new object[] {MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW,
                            (int)HegemonyBuildingType.XIAOCHANG,index-2,EXE_TYPE.SWITCH});
                    }
                    else if (index == 4 || index == 5)
                    {
                        UIManager.Show<ServantPackWindow>(new object[] {MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW,
                            (int)HegemonyBuildingType.JUNJIYIN,index-4,EXE_TYPE.SWITCH});
                    }
                    else if (index == 6 || index == 7)
                    {
                        UIManager.Show<ServantPackWindow>(new object[] {MESSAGE_TYPE.HEGEMONEY_DEFEND_WINDOW,
                            (int)HegemonyBuildingType.SHUYUAN,index-6,EXE_TYPE.SWITCH});
                    }
			    }
            }
            else
            {
                FlyTipsWindow.PushFlyTips("你正在匹配");
            }
        }
        
		public void Show(bool flag)
		{
			// SetActive is only called when the requested state differs from the current one.
			if(gameObject.activeSelf != flag)gameObject.SetActive(flag);
		}

		public void Flush()
		{
            // Reset before the four FillData calls because each adds its building's defender
            // count. For example, buildings holding 2, 1, 0 and 2 defenders give the label 5/8.
            defendHeroNum = 0;
            FillData(HegemonyBuildingType.SHUAIYIN);
            FillData(HegemonyBuildingType.XIAOCHANG);
            FillData(HegemonyBuildingType.JUNJIYIN);
            FillData(HegemonyBuildingType.SHUYUAN);
            defendLabel.text = "[fffeac]守将：[-]" + defendHeroNum + "/8";
            // The reinforcement total is written as a fixed 0/4 and does not depend on the data.
            assistLabel.text = "[fffeac]增援：[-]0/4";
		}
        /// <summary>
        /// Buildings not in build_data_ are skipped. Unbuilt buildings show the lock label with the
        /// config's open level and return before touching slots or defendHeroNum. Otherwise the
        /// slot labels are reset, each slot is masked or unmasked by its condition, and defenders
        /// from the build data are shown.
        /// </summary>
        void FillData(HegemonyBuildingType buildType)
        {
            // Inactive rows are included, so the buildType-minus-one index below also reaches
            // hidden rows.
            HegemonyDefendItem[] defendItems = defendItemContainer.GetComponentsInChildren<HegemonyDefendItem>(true);
            

            Map<sbyte, HegemonyBuildData> builds = DataProvider.SceneObjProvider
                .GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;

            if (HegemonyCfgHelper.Instance.build_data_.ContainsKey((sbyte)buildType))
            {
                HegemonyBuildCfgData build = HegemonyCfgHelper.Instance.build_data_[(sbyte)buildType];
                if (builds.ContainsKey((sbyte)buildType) == false)
                {
                    defendItems[(sbyte)buildType - 1].lockLabel.text = "君主等级" + build.open_build_level_ + "级开启";
                    defendItems[(sbyte)buildType - 1].lockStatus.SetActive(true);
                    defendItems[(sbyte)buildType - 1].openStatus.SetActive(false);
                    return;
                }
                else
                {
                    defendItems[(sbyte)buildType - 1].lockStatus.SetActive(false);
                    defendItems[(sbyte)buildType - 1].openStatus.SetActive(true);
                }

                defendItems[(sbyte)buildType - 1].buildingName.text = build.name_;
                HegemonyBuildData buildData = null;
                // Scans builds_ with its Begin/Next cursor for the entry keyed by buildType. If no
                // entry matches, buildData stays null.
                builds.Begin();
                while (builds.Next())
                {
                    if (builds.Key == (sbyte)buildType)
                    {
                        buildData = builds.Value;
                        break;
                    }
                }

                //初始化英雄派驻后的图标文字为未派驻
                UILabel[] defendLabels = defendItems[(sbyte)buildType - 1]
                    .defHeroItemLabelContainer.GetComponentsInChildren<UILabel>(true);
                // Labels are indexed in step with the slot icons below, so the label container
                // needs at least as many labels as there are slots.
                for (int i = 0; i < defendLabels.Length;i++)
                {
                    defendLabels[i].text = "未派驻";
                    defendLabels[i].gameObject.SetActive(false) ;
                }

                //灰掉不可装配武将图标
                UIGridItem[] icons = defendItems[(sbyte)buildType - 1]
                    .gameObject.GetComponentsInChildren<UIGridItem>(true);
                // The counter is an sbyte so it can be used directly as the key into
                // defend_pos_condition_.
                for (sbyte i = 0; i < icons.Length;i++)
                {
                    //每个坑都对应一个条件
                    if (build.defend_pos_condition_.ContainsKey(i))
                    {
                        // The condition string is parsed on every fill, executed with the local
                        // player as self, and its result converted with Convert.ToBoolean.
                        string condition = build.defend_pos_condition_[i].condition_str_;

                        GameObj.Configs.ExprBase expr = GameObj.Configs.ConditionParser.Instance.Parse(condition);
                        // When parsing yields null, the slot is left unmasked and cleared, so it
                        // is treated as open.
                        if (expr != null)
                        {
                            GameObj.Configs.EventParams parameter = new GameObj.Configs.EventParams();
                            parameter.self = DataProvider.SceneObjProvider.GetRealLocalPlayer();

                            bool playerSatisfyCondition = System.Convert.ToBoolean(expr.Execute(parameter));
                            // A failed condition masks the slot, clears any servant and puts the
                            // condition's description into the slot's label.
                            if (!playerSatisfyCondition)
                            {
                                icons[i].SetWindow(curWindow);
                                icons[i].ShowMask(true);
                                icons[i].ShowServantInfo(null, 0);
                                defendLabels[i].text = build.defend_pos_condition_[i].condition_desc_;
                            }
                            else
                            {
                                icons[i].SetWindow(curWindow);
                                icons[i].ShowMask(false);
                            }
                        }
                        else
                        {
                            icons[i].SetWindow(curWindow);
                            icons[i].ShowMask(false);
                            icons[i].ShowServantInfo(null, 0);
                        }
                    }
                    else
                    {
                        // A slot with no configured condition is masked, cleared and labelled with
                        // the config error text.
                        icons[i].SetWindow(curWindow);
                        icons[i].ShowMask(true);
                        icons[i].ShowServantInfo(null, 0);
                        defendLabels[i].text = "配置错误";
                    }
                    
                }


                // With build data, every slot is first cleared and then defenders are placed.
                // Because itemId stays 0, key 0 fills the first slot and key 1 the second. This
                // pass leaves the masks set above unchanged.
                if (buildData != null)
                {
                    defendItems[(sbyte)buildType - 1].buildingLevel.text = buildData.level_.ToString();
                    UIGridItem[] gridItems = defendItems[(sbyte)buildType - 1]
                    .gameObject.GetComponentsInChildren<UIGridItem>(true);
                    // Clearing first keeps a slot emptied since the last Flush from still showing
                    // its old servant.
                    for(int i = 0;i < gridItems.Length;i++)
                    {
                        gridItems[i].SetWindow(curWindow);
                        gridItems[i].ShowServantInfo(null, 0);
                    }

                    int itemId = 0;
                    itemId = 0;
                    buildData.defend_servants_.Begin();
                    while (buildData.defend_servants_.Next())
                    {
                        if (buildData.defend_servants_.Key == 0) //守城将
                        {
                            // The defender's guid is resolved to the player's ServantItemData
                            // before it is displayed.
                            long id = buildData.defend_servants_.Value.guid_;
                            ServantItemData data =
                                DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(id);
                            gridItems[itemId].SetWindow(curWindow);
                            gridItems[itemId].ShowName(true);
                            gridItems[itemId].ShowServantInfo(data, 0);
                            defendLabels[itemId].gameObject.SetActive(false);
                        }
                        else if(buildData.defend_servants_.Key == 1)//增援将
                        {
                            long id = buildData.defend_servants_.Value.guid_;
                            ServantItemData data =
                                DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(id);
                            gridItems[itemId+1].SetWindow(curWindow);
                            gridItems[itemId+1].ShowName(true);
                            gridItems[itemId+1].ShowServantInfo(data, 0);
                            defendLabels[itemId+1].gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    // Without build data, the level label falls back to 1.
                    defendItems[(sbyte)buildType - 1].buildingLevel.text = "1";
                }

                // The row's defender count is the number of entries in defend_servants_ out of 2,
                // and the same count is added to the panel total. The row's reinforcement text is
                // a fixed 0/1.
                if(buildData!=null)
                {
                    defendItems[(sbyte)buildType - 1].defendHeroLabel.text = "[fffeac]守将：[-]"+ buildData.defend_servants_.Count
                        + "/2";
                    defendItems[(sbyte)buildType - 1].reforceHeroLabel.text = "[fffeac]增援：[-]0/1";
                    defendHeroNum += buildData.defend_servants_.Count;
                }
                else
                {
                    defendItems[(sbyte)buildType - 1].defendHeroLabel.text = "[fffeac]守将：[-]0/2";
                    defendItems[(sbyte)buildType - 1].reforceHeroLabel.text = "[fffeac]增援：[-]0/1";
                }
                
            }
        }
		/// <summary>
		/// Pairs a servant guid with a slot position, as stored in mapInfo.
		/// </summary>
		public class iconInfo
		{
			public Int64 guid = 0;
			public sbyte pos = 0;
		}
	}
}
