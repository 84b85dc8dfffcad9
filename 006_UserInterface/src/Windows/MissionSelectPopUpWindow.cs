/*
 * Popup for one selected mission. OnRefresh takes the mission id from the request data, and
 * RefreshData fills the bound display strings, the cost nodes, the recommended fighting capacity
 * and the reward cells. RefreshData also stores in errorType the last entry condition that failed.
 * OnUpdate refreshes again while mission or money data is flagged dirty. The enter and auto
 * buttons check errorType and open the matching quick-buy prompt instead of sending the request.
 * The reward cells and the needed-item icon are gathered by the duplicate callbacks, which must
 * run before RefreshData indexes them.
 */
namespace UserInterface.Windows
{
	using System;
	using System.Collections.Generic;
	using CoreSystem;
	using CoreSystem.Assistant;
	using CoreSystem.Basis;
	using GameData;
	using GameObj;
	using GameObj.Assistant;
	using GameObj.Configs;
	using UserInterface.Assistant;
	using UserInterface.Basis;
	using UserInterface.Controls;
	using UserInterface.Data;
	using UserInterface.Events;
	using UserInterface.Windows;
	using UserInterface.Windows.Common;
	using UnityEngine;

	/// <summary>
	    /// 关卡选择弹出框
	    /// </summary>
	    [AddComponentMenu("SylaNo/UIWindows/MissionSelectPopUpWindow")]
	    public class MissionSelectPopUpWindow : UIWindow
		{
	        #region 私有字段

	        // Binding Windows
	        [UnityEngine.HideInInspector] [UnityEngine.SerializeField] internal string binderNameStr = string.Empty;
	        /// <summary>
	        /// RefreshData writes each display string into these serialized fields, not into
	        /// labels. A failing value is prefixed with the color string that ColorCfgHelper
	        /// returns for "条件不足".
	        /// </summary>
	        [UnityEngine.HideInInspector] [UnityEngine.SerializeField] internal string binderCostEnergyStr = string.Empty;
	        [HideInInspector] [SerializeField] internal string binderCostItemStr = string.Empty;
	        [SerializeField] [HideInInspector] internal string binderLostCountStr = string.Empty;
	        [SerializeField] [HideInInspector] internal string binderDescriptionStr = string.Empty;

	        [SerializeField] private GameObject costItemNode = null;
	        [SerializeField] private GameObject costEnergyNode = null;
            [SerializeField] private UILabel fightingCapacity = null;

	        /// <summary>
	        /// Colors for the recommended fighting capacity label: defColor when the player meets
	        /// the recommendation or no level data exists, warringColor when the player falls
	        /// short.
	        /// </summary>
	        [SerializeField] private Color defColor = Color.white;
	        [SerializeField] private Color warringColor = Color.red;

	        /// <summary>
	        /// Filled in duplicate order by OnDuplicateEnd. RefreshData uses the first cells for
	        /// nonzero money and experience rewards and the rest for preview items.
	        /// </summary>
	        private List<UIGridItem> rewardItemCells = new List<UIGridItem>();      // 掉落物显示格子

	        /// <summary>
	        /// 0 means no mission is selected, and both mission buttons return early.
	        /// </summary>
	        private short curMissionId = 0;

	        /// <summary>
	        /// Set only when an elite mission lacks its required item. It is the item that the
	        /// errorType 3 prompt offers.
	        /// </summary>
	        private int needItemClassId = 0;
	        /*=================需求道具====================*/
	        private UIGridItem needItemIcon = null;
	        /// <summary>
	        /// 0 means entry is possible, 1 means not enough energy, 2 means no attempts left and 3
	        /// means not enough of the required item. Checks run in order and each failure
	        /// overwrites the last, so an elite mission short of both items and attempts ends up
	        /// with 2.
	        /// </summary>
	        private int errorType = 0;

            private int GuideWindowID = "MissionSelectPopUpWindow".GetHashCode();
	        #endregion 私有字段

	        #region 常用接口

	        protected override bool OnPrepared()
	        {
	            return base.OnPrepared();
	        }

	        protected override bool OnInitialized()
	        {
	            return base.OnInitialized();
	        }

	        protected override void OnRefresh()
	        {
	            if (this.requestDataArray != null)
	            {
	                // Convert.ToInt16 accepts any boxed numeric type but throws OverflowException
	                // above 32767. When there is no request data, the previous mission id is shown
	                // again.
	                curMissionId = System.Convert.ToInt16(this.requestDataArray[0]);
	            }
	          
	            this.RefreshData(curMissionId);
	            base.OnRefresh();
	        }

	        protected override void OnUpdate()
	        {
                if (DataProvider.LocalPlayerDataMgr != null)
                {
					// Calls Refresh on every update while either flag stays set.
					if (DataProvider.LocalPlayerDataMgr.MissionDataDirty || DataProvider.LocalPlayerDataMgr.MoneyDataDirty)
	                {
	                    this.Refresh();
	                }
                }
	            base.OnUpdate();
	        }

			#region 界面打开/隐藏相关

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

	        #endregion 常用接口

	        #region 刷新数据

	        private void RefreshData(short missionId)
	        {
	            // Cleared first, so a refresh that returns early on missing config leaves entry
	            // allowed for the buttons.
	            errorType = 0;
	            var player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
	            var playerData = DataProvider.LocalFullPlayerData;
	            var sceneCfgHelper = SceneCfgHelper.Instance.Get(missionId);
	            if (sceneCfgHelper == null)
	            {
	                DebugHelper.Log("读取关卡配置失败，关卡ID： " + missionId);
	                return;
	            }

				MissionBattleData data;
				if (!GameObj.Configs.ChapterCfgHelper.Instance.missiondataList.TryGetValue(missionId, out data))
	            {
	                DebugHelper.Log("读取关卡配置失败，关卡ID： " + missionId);
	                return;
	            }
                       

				binderNameStr = sceneCfgHelper.data.name_;
	            binderDescriptionStr = sceneCfgHelper.data.desc_;
	    
				var entryData = sceneCfgHelper.data.entry_cfg_;
	            // Elite missions cost an item and show the item node. All other types cost energy
	            // and show the energy node.
	            if (data.types_ == (BattleLevelTypes.ELITE))
	            {
	                if (!costItemNode.activeSelf)
	                {
	                    costItemNode.SetActive(true);
	                }
	                if (costEnergyNode.activeSelf)
	                {
	                    costEnergyNode.SetActive(false);
	                }

	                HeroMissionInfo heroInfo = null;
					// Returning here skips the attempt count, fighting capacity and rewards, which
					// keep their earlier values.
					if (!((ChapterCfg)GameObj.Configs.ChapterCfgHelper.Instance).hero_missions_.TryGetValue(missionId, out heroInfo))
	                {
	                    DebugHelper.Log("精英关卡数据读取失败： " + missionId);
	                    return;
	                }

	                needItemIcon.ShowItem(this, heroInfo.need_item_classid_);
	                int itemCount = player.GetItemCount(heroInfo.need_item_classid_);
	                // The needed-item icon is shown even when enough are held. Only a shortage
	                // colors the count and records the item for the prompt.
	                if (itemCount < heroInfo.need_item_count_)
	                {
	                    errorType = 3;
	                    needItemClassId = heroInfo.need_item_classid_;
	                    binderCostItemStr = ColorCfgHelper.Instance.Get("条件不足") + itemCount.ToString() + " / " + heroInfo.need_item_count_.ToString() + "[-]";
	                }
	                else
	                    binderCostItemStr = itemCount.ToString() + " / " + heroInfo.need_item_count_.ToString();

	                if (playerData.mission_track_.mission_limit_.ContainsKey(missionId))
	                {
	                    var missionStruct = playerData.mission_track_.mission_limit_[missionId];
				        // Remaining attempts = max - manual tries - auto tries. For example, 3 - 1
				        // - 1 = 1. Only exactly 0 is flagged; a negative result is displayed
				        // without setting errorType.
				        int restTimes = (int)entryData.max_reenter_count_ - missionStruct.try_times_ - missionStruct.auto_try_times_;
	                    if (restTimes == 0)
	                    {
	                        binderLostCountStr = ColorCfgHelper.Instance.Get("条件不足") + restTimes.ToString() + " / " + entryData.max_reenter_count_.ToString();
	                        errorType = 2;
	                    }
	                    else
	                        binderLostCountStr = restTimes.ToString() + " / " + entryData.max_reenter_count_.ToString();
	                }
	                else
	                {
	                    // With no tracking record for the mission yet, every attempt counts as
	                    // remaining.
	                    binderLostCountStr = entryData.max_reenter_count_.ToString() + " / " + entryData.max_reenter_count_.ToString();              
	                }
	            }
	            else
	            {
	                if (!costEnergyNode.activeSelf)
	                {
	                    costEnergyNode.SetActive(true);
	                }
	                if (costItemNode.activeSelf)
	                {
	                    costItemNode.SetActive(false);
	                }
					if(playerData.mission_track_.mission_limit_.ContainsKey(missionId))
					{
						var missionStruct = playerData.mission_track_.mission_limit_[missionId];
	                	int restTimes = (int)entryData.max_reenter_count_ - missionStruct.try_times_ - missionStruct.auto_try_times_;
	                	if (restTimes == 0)
	                	{
	                    	binderLostCountStr = ColorCfgHelper.Instance.Get("条件不足") + restTimes.ToString() + " / " + entryData.max_reenter_count_.ToString();
	                    	errorType = 2;
	                	}
	                	else
	                    	binderLostCountStr = restTimes.ToString() + " / " + entryData.max_reenter_count_.ToString();
					}
	                else
	                {
	                	binderLostCountStr = entryData.max_reenter_count_.ToString() + " / " + entryData.max_reenter_count_.ToString();              
	                }
	                // Displayed as cost/current energy. For example, a cost of 6 with 5 energy
	                // gives a warning and errorType 1, which replaces an attempts failure found
	                // just before.
	                if (playerData.energy_ >= entryData.expend_energy_)
	                {
	                    binderCostEnergyStr = entryData.expend_energy_.ToString() + "/" + playerData.energy_.ToString();
	                }
	                else
	                {
	                    binderCostEnergyStr = ColorCfgHelper.Instance.Get("条件不足") + entryData.expend_energy_.ToString() + "/" + playerData.energy_.ToString();
	                    errorType = 1;
	                }
	            }

	            //推荐战力
	            var levelAttr = LevelAttrCfgHelper.Instance.Get(entryData.recommend_level_);
	            // With no level data for the recommended level, the label shows 0 in the default
	            // color.
	            if (levelAttr == null)
	            {
	                if (this.fightingCapacity != null)
	                {
	                    this.fightingCapacity.text = "0";
						fightingCapacity.color = defColor;                  
	                }
	            }
	            else
	            {
	                // Assist attributes are totalled before the fight point is computed, so the
	                // comparison uses current helper data. The label always shows the recommended
	                // value, not the player's.
	                CalcFunctionHelper.Instance.CalcTotalAssistData(player.FullPlayerData.servant_bag_data_.items_, player.TotalAssistAttrs);
	                int fighting = CalcFunctionHelper.Instance.GetPlayerFightPoint(player.FullPlayerData, player.TotalAssistAttrs);
	                int stardard = (int)levelAttr.base_fighting_capacity_;
	                if (fighting >= stardard)
	                {
	                    if (this.fightingCapacity != null)
	                    {
	                        this.fightingCapacity.color = defColor;
	                    }
	                }
	                else if (this.fightingCapacity != null)
	                {
	                    this.fightingCapacity.color = warringColor;
	                }
	                if (this.fightingCapacity != null)
	                {
	                    this.fightingCapacity.text = stardard.ToString();
	                }
	            }
	            // Nonzero gold, silver, servant experience and experience each take the next cell
	            // in that order. For example, if only gold and experience are nonzero, they use
	            // cells 0 and 1 and items start at cell 2. There must be at least as many cells as
	            // nonzero amounts, or indexing throws.
	            int index = 0;
	            if (sceneCfgHelper.missionCfg.data.max_reward_gold_ != 0)
	            {
	                rewardItemCells[index].ShowMoney(this, sceneCfgHelper.missionCfg.data.max_reward_gold_, 1);
					rewardItemCells[index].NameLabel.text = "x" + sceneCfgHelper.missionCfg.data.max_reward_gold_;
	                ++index;
	            }
	            if (sceneCfgHelper.missionCfg.data.max_reward_silver_ != 0)
	            {
	                rewardItemCells[index].ShowMoney(this, sceneCfgHelper.missionCfg.data.max_reward_silver_, 0);
						rewardItemCells[index].NameLabel.text = "x" + sceneCfgHelper.missionCfg.data.max_reward_silver_;
	                ++index;
	            }
	            if (sceneCfgHelper.missionCfg.data.max_reward_servant_exp_ != 0)
	            {
	                rewardItemCells[index].ShowExp(this, sceneCfgHelper.missionCfg.data.max_reward_servant_exp_, 1);
						rewardItemCells[index].NameLabel.text = "x" + sceneCfgHelper.missionCfg.data.max_reward_servant_exp_;
	                ++index;
	            }
	            if (sceneCfgHelper.missionCfg.data.max_reward_exp_ != 0)
	            {
	                rewardItemCells[index].ShowExp(this, sceneCfgHelper.missionCfg.data.max_reward_exp_, 0);
						rewardItemCells[index].NameLabel.text = "x" + sceneCfgHelper.missionCfg.data.max_reward_exp_;
	                ++index;
	            }
	            var items = sceneCfgHelper.missionCfg.data.reward_item_preview_;
	            int itemIdx = 0;


	            // Cells past the last preview item are hidden. Preview items beyond the number of
	            // cells are not shown.
	            for (int i = index; i < rewardItemCells.Count; ++i)
	            {
	                if (items.Count > itemIdx)
	                {
	                    var temp = new ItemDataBase();
	                    temp.class_id_ = items[itemIdx].id_;
	                    temp.count_ = items[itemIdx].count_;
	                    var equipConfig = ItemCfgHelper.Instance.Get(temp.class_id_);
	                    // Equipment previews get an extra attribute of type 2 carrying the preview
	                    // quality. Other items are shown with only class and count.
	                    if (equipConfig.equipData != null)
	                    {
	                        var info = new ItemExtraAttrChangeInfo();
	                        info.attr_type_ = 2;
	                        info.val_ = items[itemIdx].quality_;
	                        temp.extra_attrs_.Add(info);
	                    }

	                    rewardItemCells[i].ShowItem(this, temp);
	                    rewardItemCells[i].gameObject.SetActive(true);
	                    ++itemIdx;
	                }
	                else
	                {
	                    rewardItemCells[i].gameObject.SetActive(false);
	                }
	            }
	        }

	        #endregion 刷新数据

	        #region 组件事件

	        private void OnDuplicateEnd(GameObject[] gos)
	        {
	            // Appends each duplicated object that has a UIGridItem and skips the rest. Because
	            // it appends, a second duplication would add more cells after the first set.
	            for (int i = 0; i < gos.Length; ++i)
	            {
	                UIGridItem temp = gos[i].GetComponent<UIGridItem>();
	                if (temp == null)
	                    continue;
	                temp.ShowName(true);
	                rewardItemCells.Add(temp);
	            }
	        }

	        private void OnCostItemCellDuplicateEnd(GameObject[] gos)
	        {
	            // Only the first duplicated object becomes the needed-item icon; an empty batch
	            // leaves it unchanged.
	            if (gos.Length <= 0)
	                return;
	            this.needItemIcon = gos[0].GetComponent<UIGridItem>();
	        }

	        private void OnRecoveryEnergy(UIEventDispatcher sender)
			{
                QuickBuyManager.Instance.ShowBuyEnergy();
	        }

            private void OnAutoMission(UIEventDispatcher sender)
            {
                if (this.curMissionId == 0)
                {
                    return;
                }

                // Only energy and attempt failures block auto mode. errorType 3 does not, so an
                // item shortage still raises AUTO_MISSION.
                if (errorType == 1)
                {
                    QuickBuyManager.Instance.ShowBuyEnergy();
                    return;
                }
				else if (errorType == 2)
				{
                    QuickBuyManager.Instance.ShowBuyMissionCount(this.curMissionId);
					return;
				}

                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.AUTO_MISSION, new object[] { curMissionId });
            }

	        private void OnEnterMission(UIEventDispatcher sender)
	        {
	            if (this.curMissionId == 0)
	            {
	                return;
	            }

	            if (errorType == 1)
	            {
                    QuickBuyManager.Instance.ShowBuyEnergy();
                    return;
	            }
				else if (errorType == 2)
				{
                    QuickBuyManager.Instance.ShowBuyMissionCount(this.curMissionId);
					return;
				}
				else if (errorType == 3)
				{
											                    
					// When the not-enough-items flow invokes its callback, this popup is hidden.
					QuickBuyManager.Instance.ShowItemsNotEnough(this.needItemClassId,
                            (int id) =>
							{
								UIManager.Hide<MissionSelectPopUpWindow>();
							});
	                    return;
	            }

				// Rollback history is cleared before the enter-room request is raised.
				UIManager.ClearRollback();
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ENTER_ROOM, new object[] { curMissionId });
        
			}
	        #endregion 组件事件
	    }
}
