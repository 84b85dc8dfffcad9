/*
 * Drives a panel where the player picks up to five servants, or five covenant entries, to consume
 * for a soul resource, and previews the soul they would yield. RefreshData is the central step: it
 * rebuilds the candidate lists from player data, redraws the five selection slots and recomputes
 * the preview. The list view, slot clicks, the auto-fill button and the cancel button each change
 * the static beSelectItem index list and then call RefreshData. Selections are positions in
 * remoteServantList on tab 0 and in remoteCovenantList on tab 1, so switching tabs clears them.
 * Init subscribes handlers, including one on a static delegate, and ShutdownEvent removes them, so
 * the two calls must be paired.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon;
using GameCommon.Serialize;
using GameData;
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows.Common
{
	[AddComponentMenu("SylaNo/UIElement/MysterySoulTemplate")]
	public class MysterySoulTemplate : UIDataSource
	{
		/// <summary>
		/// Signature of the static callback that SelectAddItem is attached to, so an outside caller
		/// can finish a selection that waited on unequipping.
		/// </summary>
		public delegate void ClearServantEquip();

		private string iconPath = "Textures/UI/Icon/";

		/// <summary>
		/// Static, so it keeps a reference to every instance that ran Init until ShutdownEvent
		/// removes it.
		/// </summary>
		public static MysterySoulTemplate.ClearServantEquip clearServantEquip = null;

		/// <summary>
		/// Tab 0 candidates, rebuilt and sorted by ascending quality on each RefreshData;
		/// beSelectItem values index into this list.
		/// </summary>
		public static List<ServantItemData> remoteServantList = new List<ServantItemData>();

		/// <summary>
		/// Tab 1 candidates, rebuilt on each RefreshData and sorted by quality, then class id.
		/// </summary>
		public static List<MysterySoulTemplate.ServantCovenant> remoteCovenantList = new List<MysterySoulTemplate.ServantCovenant>();

		/// <summary>
		/// Selected positions in the current tab's list, in selection order; the handlers keep it
		/// at five or fewer.
		/// </summary>
		public static List<int> beSelectItem = new List<int>();

		/// <summary>
		/// Maps a slot number (0–4) to the list position shown in that slot, filled by
		/// UpdateMergeInfo and read when a slot is clicked.
		/// </summary>
		public static Map<int, int> beSelectMap = new Map<int, int>();

		/// <summary>
		/// Class ids that earn double soul; 0 means no bonus for that pool slot.
		/// </summary>
		public static int double_class_id1 = 0;

		public static int double_class_id2 = 0;

		public static bool isClearEquip = false;

		public GameObject beServantListContainer = null;

		public List<UIGridItem> beServantList = new List<UIGridItem>();

		public UIListView beServantListView = null;

		public UILabel NoHeroLabel = null;

		public GameObject doubleItem = null;

		[SerializeField]
		public UITabControl m_UITabControl = null;

		public UILabel cur_res = null;

		public UITexture res_icon1 = null;

		public UITexture res_icon2 = null;

		public UILabel res_preview = null;

		/// <summary>
		/// Index waiting for an unequip confirmation, or -1 when nothing is pending.
		/// </summary>
		private int selectItemIndex = -1;

		/// <summary>
		/// One covenant candidate: the servant id and how many covenants the player holds for it.
		/// </summary>
		public struct ServantCovenant
		{
			public short servantID;

			public int covenantNum;
		}

		public void Init()
		{
			// Passing true includes inactive children, so every slot is collected even when
			// hidden.
			UIGridItem[] slotItems = this.beServantListContainer.GetComponentsInChildren<UIGridItem>(true);
			this.beServantList.Clear();
			this.beServantList.AddRange(slotItems);
			for (int i = 0; i < this.beServantList.Count; i++)
			{
				// Each slot learns its own index, which its click event passes back to
				// OnPressBeSelectList.
				this.beServantList[i].Solt = i;
				this.beServantList[i].onClickEvent += new Param1Handler<int>(this.OnPressBeSelectList);
			}
			this.beServantListView.selectItemEvent += new Param2Handler<GameObject, int>(this.OnItemSelectListView);
			// Adds this instance to the shared static callback; several instances can be attached
			// at once.
			MysterySoulTemplate.clearServantEquip = (MysterySoulTemplate.ClearServantEquip)Delegate.Combine(MysterySoulTemplate.clearServantEquip, new MysterySoulTemplate.ClearServantEquip(this.SelectAddItem));
		}

		public void ShutdownEvent()
		{
			if (this.beServantList.Count > 0)
			{
				for (int i = 0; i < this.beServantList.Count; i++)
				{
					this.beServantList[i].onClickEvent -= new Param1Handler<int>(this.OnPressBeSelectList);
				}
			}
			// Delegate.Remove matches by target and method, so a new delegate built from
			// this.SelectAddItem removes the one Init added.
			if (MysterySoulTemplate.clearServantEquip != null)
			{
				MysterySoulTemplate.clearServantEquip = (MysterySoulTemplate.ClearServantEquip)Delegate.Remove(MysterySoulTemplate.clearServantEquip, new MysterySoulTemplate.ClearServantEquip(this.SelectAddItem));
			}
			this.beServantListView.selectItemEvent -= new Param2Handler<GameObject, int>(this.OnItemSelectListView);
		}

		private void SelectAddItem()
		{
			// The pending index is added only if it is valid, not already chosen and a slot is
			// free; either way the pending state is cleared afterwards.
			if (this.selectItemIndex >= 0 && !MysterySoulTemplate.beSelectItem.Contains(this.selectItemIndex) && MysterySoulTemplate.beSelectItem.Count < 5)
			{
				MysterySoulTemplate.beSelectItem.Add(this.selectItemIndex);
			}
			this.selectItemIndex = -1;
			this.RefreshData();
		}

		private void OnPressInherit(UIEventDispatcher sender)
		{
			// Tab 0 sends servant guids with MYSTERY_EAT_SERVANT; tab 1 sends servant ids with
			// MYSTERY_EAT_SOUL. Any other tab index sends nothing.
			if (this.m_UITabControl.selectIndex == 0)
			{
				if (MysterySoulTemplate.beSelectItem.Count == 0)
				{
					FlyTipsWindow.PushFlyTips("请选择副将");
					return;
				}
				VarParamList guids = new VarParamList();
				for (int i = 0; i < MysterySoulTemplate.beSelectItem.Count; i++)
				{
					// The stored positions are valid only if the list has not been rebuilt in a
					// different order since they were selected.
					ServantItemData servantItemData = MysterySoulTemplate.remoteServantList[MysterySoulTemplate.beSelectItem[i]];
					guids.Add(servantItemData.guid_);
				}
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_EAT_SERVANT, new object[]
				{
					guids
				});
			}
			else if (this.m_UITabControl.selectIndex == 1)
			{
				if (MysterySoulTemplate.beSelectItem.Count == 0)
				{
					FlyTipsWindow.PushFlyTips("请选择副将");
					return;
				}
				VarParamList servantIds = new VarParamList();
				for (int j = 0; j < MysterySoulTemplate.beSelectItem.Count; j++)
				{
					MysterySoulTemplate.ServantCovenant servantCovenant = MysterySoulTemplate.remoteCovenantList[MysterySoulTemplate.beSelectItem[j]];
					servantIds.Add(servantCovenant.servantID);
				}
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_EAT_SOUL, new object[]
				{
					servantIds
				});
			}
		}

		private bool IsHegemonyHero(long guid)
		{
			// Walks every hegemony building and its defending servants with the Map's Begin/Next
			// cursor, returning on the first guid match.
			Map<sbyte, HegemonyBuildData> builds_ = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
			builds_.Begin();
			while (builds_.Next())
			{
				HegemonyBuildData build = builds_.Value;
				build.defend_servants_.Begin();
				while (build.defend_servants_.Next())
				{
					ServantGuardData guard = build.defend_servants_.Value;
					if (guid == guard.guid_)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// A covenant qualifies only if its servant's quality is at least 2 and the held count
		/// covers the configured cost.
		/// </summary>
		private bool IsUserforConvant(short servantid)
		{
			int heldCount = 0;
			int expendCount = 0;
			Map<short, int> covenants = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;
			ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantid);
			if (attrCfg.quality_ < 2)
			{
				return false;
			}
			if (covenants.ContainsKey(servantid))
			{
				heldCount = covenants[servantid];
			}
			expendCount = attrCfg.expend_covenant_;
			// Example: holding 5 covenants with an expend cost of 3 gives true; holding 2 gives
			// false, and an absent key counts as 0.
			return heldCount >= expendCount;
		}

		private void LoadServantList()
		{
			MysterySoulTemplate.remoteServantList.Clear();
			FullPlayerInfo localFullPlayerData = DataProvider.LocalFullPlayerData;
			for (int i = 0; i < localFullPlayerData.servant_bag_data_.items_.Count; i++)
			{
				// Skips servants whose status is 1, 2 or 3, those below quality 2, and those
				// defending a hegemony building.
				if (localFullPlayerData.servant_bag_data_.items_[i].status_ != 1 && localFullPlayerData.servant_bag_data_.items_[i].status_ != 3 && localFullPlayerData.servant_bag_data_.items_[i].status_ != 2)
				{
					if (localFullPlayerData.servant_bag_data_.items_[i].quality_ < 2)
					{
						continue;
					}
					if (!this.IsHegemonyHero(localFullPlayerData.servant_bag_data_.items_[i].guid_))
					{
						MysterySoulTemplate.remoteServantList.Add(localFullPlayerData.servant_bag_data_.items_[i]);
					}
				}
			}
			// SortServantList empties the passed list down to one leftover item, so the field is
			// reassigned to the new list.
			MysterySoulTemplate.remoteServantList = this.SortServantList(MysterySoulTemplate.remoteServantList);
			MysterySoulTemplate.remoteCovenantList.Clear();
			Map<short, int> covenants = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;
			covenants.Begin();
			while (covenants.Next())
			{
				if (this.IsUserforConvant(covenants.Key))
				{
					MysterySoulTemplate.ServantCovenant covenant;
					covenant.servantID = covenants.Key;
					covenant.covenantNum = covenants.Value;
					MysterySoulTemplate.remoteCovenantList.Add(covenant);
				}
			}
			// Orders by quality first and class id second, both ascending.
			MysterySoulTemplate.remoteCovenantList.Sort((MysterySoulTemplate.ServantCovenant a, MysterySoulTemplate.ServantCovenant b) => 
			{
				ServantAttrCfg cfgA = ServantCfgHelper.Instance.GetAttrCfg(a.servantID);
				ServantAttrCfg cfgB = ServantCfgHelper.Instance.GetAttrCfg(b.servantID);
				int byQuality = cfgA.quality_.CompareTo(cfgB.quality_);
				int byClass = cfgA.class_id_.CompareTo(cfgB.class_id_);
				if (byQuality != 0)
				{
					return byQuality;
				}
				if (byClass != 0)
				{
					return byClass;
				}
				return 0;
			});
		}

		/// <summary>
		/// Finds the first item with the lowest quality and removes it when at least two remain. A
		/// single item is returned but left in the list, and an empty list gives null.
		/// </summary>
		private ServantItemData GetMinGeServantAndRemove(List<ServantItemData> data)
		{
			// The strict comparison keeps the earliest item among equal qualities.
			if (data.Count >= 2)
			{
				int count = data.Count;
				ServantItemData lowest = data[0];
				for (int i = 0; i < count; i++)
				{
					if (lowest.quality_ > data[i].quality_)
					{
						lowest = data[i];
					}
				}
				data.Remove(lowest);
				return lowest;
			}
			if (data.Count != 0)
			{
				return data[0];
			}
			return null;
		}

		/// <summary>
		/// Mirror of the minimum search: returns the first item with the highest quality, removing
		/// it only when at least two remain.
		/// </summary>
		private ServantItemData GetMaxGeServantAndRemove(List<ServantItemData> data)
		{
			if (data.Count >= 2)
			{
				int count = data.Count;
				ServantItemData highest = data[0];
				for (int i = 0; i < count; i++)
				{
					if (highest.quality_ < data[i].quality_)
					{
						highest = data[i];
					}
				}
				data.Remove(highest);
				return highest;
			}
			if (data.Count != 0)
			{
				return data[0];
			}
			return null;
		}

		/// <summary>
		/// Selection sort by ascending quality. For qualities [3,2,2] the calls take the first 2,
		/// then the other 2, and the last call returns the remaining 3 without removing it.
		/// </summary>
		private List<ServantItemData> SortServantList(List<ServantItemData> target)
		{
			List<ServantItemData> sorted = new List<ServantItemData>();
			int count = target.Count;
			for (int i = 0; i < count; i++)
			{
				sorted.Add(this.GetMinGeServantAndRemove(target));
			}
			return sorted;
		}

		private void UpdateMergeInfo()
		{
			int i;
			// First resets every slot to an empty, untagged state so slots from a previous, longer
			// selection are cleared.
			for (i = 0; i < this.beServantList.Count; i++)
			{
				this.beServantList[i].SetWindow(UIManager.Window<MysteryShopWindow>());
				this.beServantList[i].gameObject.SetActive(true);
				this.beServantList[i].ShowServantInfo(null, 0);
				this.beServantList[i].ShowConvantTag(false);
			}
			// Rebuilt from scratch so slot numbers match the current order of beSelectItem.
			MysterySoulTemplate.beSelectMap.Clear();
			for (i = 0; i < MysterySoulTemplate.beSelectItem.Count; i++)
			{
				this.beServantList[i].SetWindow(UIManager.Window<MysteryShopWindow>());
				this.beServantList[i].gameObject.SetActive(true);
				if (this.m_UITabControl.selectIndex == 0)
				{
					// Displays a copy of the list entry rather than the entry itself.
					ServantItemData servantItemData = new ServantItemData(MysterySoulTemplate.remoteServantList[MysterySoulTemplate.beSelectItem[i]]);
					if (servantItemData.class_id_ == MysterySoulTemplate.double_class_id1 || servantItemData.class_id_ == MysterySoulTemplate.double_class_id2)
					{
						this.beServantList[i].ShowEffect(true);
					}
					else
					{
						this.beServantList[i].ShowEffect(false);
					}
					this.beServantList[i].ShowServantInfo(servantItemData, 0);
				}
				else
				{
					// Covenant slots show a placeholder servant carrying only the class id, plus
					// the configured covenant cost as the count.
					ServantItemData covenantServant = new ServantItemData();
					covenantServant.class_id_ = MysterySoulTemplate.remoteCovenantList[MysterySoulTemplate.beSelectItem[i]].servantID;
					if (covenantServant.class_id_ == MysterySoulTemplate.double_class_id1 || covenantServant.class_id_ == MysterySoulTemplate.double_class_id2)
					{
						this.beServantList[i].ShowEffect(true);
					}
					else
					{
						this.beServantList[i].ShowEffect(false);
					}
					covenantServant.class_id_ = MysterySoulTemplate.remoteCovenantList[MysterySoulTemplate.beSelectItem[i]].servantID;
					ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(covenantServant.class_id_);
					this.beServantList[i].ShowConvantTag(true);
					this.beServantList[i].ShowNum(true);
					this.beServantList[i].ShowServantInfo(covenantServant, 0);
					this.beServantList[i].Num = "x" + attrCfg.expend_covenant_;
				}
				// Slot i now shows list position beSelectItem[i]; OnPressBeSelectList relies on
				// this mapping.
				MysterySoulTemplate.beSelectMap.Add(i, MysterySoulTemplate.beSelectItem[i]);
			}
			// Turns off the effect on unused slots, counting down from slot 4. With 2 selected,
			// slots 4, 3 and 2 are cleared. This assumes five slots exist.
			for (i = 0; i < 5 - MysterySoulTemplate.beSelectItem.Count; i++)
			{
				this.beServantList[4 - i].ShowEffect(false);
			}
		}

		private void OnItemSelectListView(GameObject obj, int index)
		{
			// Clicking an item that is already selected removes it, so the list view toggles
			// selection.
			for (int i = 0; i < MysterySoulTemplate.beSelectItem.Count; i++)
			{
				if (MysterySoulTemplate.beSelectItem[i] == index)
				{
					MysterySoulTemplate.beSelectItem.RemoveAt(i);
					this.RefreshData();
					return;
				}
			}
			// Checked after the toggle-off case, so a full selection can still be reduced.
			if (MysterySoulTemplate.beSelectItem.Count == 5)
			{
				FlyTipsWindow.PushFlyTips("升阶槽已满");
				return;
			}
			if (this.m_UITabControl.selectIndex == 0)
			{
				// A servant with equipment is not selected at once: its index is held and a
				// confirmation box is shown.
				if (MysterySoulTemplate.remoteServantList[index].equips_.Count != 0)
				{
					this.selectItemIndex = index;
					MsgBoxInfo msgBoxInfo = new MsgBoxInfo();
					msgBoxInfo.message = "MsgBox_Message_Unload_AllEquip";
					msgBoxInfo.type = MsgBoxInfo.ButtonType.OkCancel;
					// Adds a new handler on each prompt. OK marks isClearEquip and asks for the
					// equipment to be removed; selection completes only when clearServantEquip
					// runs SelectAddItem.
					MsgBoxWindow.OnOkEvent += delegate(MsgBoxObject itemObject, object itemData)
					{
						MysterySoulTemplate.isClearEquip = true;
						UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SERVANT_INHENIT_DOWNEQUIP, new object[]
						{
							MysterySoulTemplate.remoteServantList[index].guid_
						});
					};
					MsgBoxWindow.Show("HOkCanel", "Warning", msgBoxInfo);
					return;
				}
				MysterySoulTemplate.beSelectItem.Add(index);
				this.RefreshData();
			}
			else
			{
				MysterySoulTemplate.beSelectItem.Add(index);
				this.RefreshData();
			}
		}

		private void OnAutoInherit(UIEventDispatcher sender)
		{
			// Remembered so RefreshData runs only if auto-fill actually added something.
			int selectedBefore = MysterySoulTemplate.beSelectItem.Count;
			List<ServantItemData> allItems = new List<ServantItemData>();
			List<ServantItemData> unselectedItems = new List<ServantItemData>();
			// Set when any candidate is below quality 2; OnAutoAddInherit then skips quality-2
			// items.
			bool hasLowerQuality = false;
			if (MysterySoulTemplate.beSelectItem.Count == 5)
			{
				FlyTipsWindow.PushFlyTips("升阶槽已满");
				return;
			}
			if (this.m_UITabControl.selectIndex == 0)
			{
				for (int i = 0; i < MysterySoulTemplate.remoteServantList.Count; i++)
				{
					if (MysterySoulTemplate.remoteServantList[i].quality_ < 2)
					{
						hasLowerQuality = true;
					}
					bool isSelected = false;
					// Builds the unselected subset while allItems keeps every candidate in list
					// order, so an allItems index equals a list position.
					for (int j = 0; j < MysterySoulTemplate.beSelectItem.Count; j++)
					{
						if (i == MysterySoulTemplate.beSelectItem[j])
						{
							isSelected = true;
						}
					}
					if (!isSelected)
					{
						unselectedItems.Add(MysterySoulTemplate.remoteServantList[i]);
					}
					allItems.Add(MysterySoulTemplate.remoteServantList[i]);
				}
			}
			else if (this.m_UITabControl.selectIndex == 1)
			{
				for (int k = 0; k < MysterySoulTemplate.remoteCovenantList.Count; k++)
				{
					bool isSelected = false;
					// Covenant candidates are turned into placeholder items that carry only class
					// id and quality, so both tabs can share the same selection logic.
					ServantItemData servantItemData = new ServantItemData();
					ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(MysterySoulTemplate.remoteCovenantList[k].servantID);
					servantItemData.class_id_ = attrCfg.class_id_;
					servantItemData.quality_ = attrCfg.quality_;
					if (servantItemData.quality_ < 2)
					{
						hasLowerQuality = true;
					}
					for (int l = 0; l < MysterySoulTemplate.beSelectItem.Count; l++)
					{
						if (k == MysterySoulTemplate.beSelectItem[l])
						{
							isSelected = true;
						}
					}
					if (!isSelected)
					{
						unselectedItems.Add(servantItemData);
					}
					allItems.Add(servantItemData);
				}
			}
			this.OnAutoAddInherit(selectedBefore, allItems, unselectedItems, hasLowerQuality);
		}

		/// <summary>
		/// Auto-fill picks only quality 2 items without equipment, and only when no lower quality
		/// exists. The lookup finds the index of the same item in the full list. The number added
		/// is capped so the total stays at most
		/// five.
		/// </summary>
		private void OnAutoAddInherit(int selectedBefore, List<ServantItemData> allItems, List<ServantItemData> unselectedItems, bool hasLowerQuality)
		{
			List<int> picked = new List<int>();
			for (int i = 0; i < unselectedItems.Count; i++)
			{
				ServantItemData servantItemData = unselectedItems[i];
				// Candidates are kept in the order of unselectedItems, which follows the sorted
				// list, so lower positions come first.
				if ((servantItemData.quality_ != 2 || !hasLowerQuality) && servantItemData.quality_ != 3 && servantItemData.quality_ != 4 && servantItemData.quality_ != 5 && servantItemData.equips_.Count == 0)
				{
					for (int j = 0; j < allItems.Count; j++)
					{
						if (object.ReferenceEquals(allItems[j], servantItemData))
						{
							picked.Add(j);
							break;
						}
					}
				}
			}
			int addCount;
			// Example: with 3 already selected and 4 picked, 3 + 4 ≥ 5 gives addCount = 2, so only
			// the first two picked are added.
			if (picked.Count + MysterySoulTemplate.beSelectItem.Count >= 5)
			{
				addCount = 5 - MysterySoulTemplate.beSelectItem.Count;
			}
			else
			{
				addCount = picked.Count;
			}
			for (int k = 0; k < addCount; k++)
			{
				MysterySoulTemplate.beSelectItem.Add(picked[k]);
			}
			// Skips the full refresh when nothing was added.
			if (selectedBefore != MysterySoulTemplate.beSelectItem.Count)
			{
				this.RefreshData();
			}
		}

		private void InitMisc()
		{
		}

		public void RefreshData()
		{
			// Order matters: the lists must be rebuilt before the slots read positions from them.
			this.LoadServantList();
			this.UpdateMergeInfo();
			// Set again below from the active tab's list, which replaces this value on tab 1.
			this.beServantListView.Count = MysterySoulTemplate.remoteServantList.Count;
			if (this.m_UITabControl.selectIndex == 0)
			{
				if (MysterySoulTemplate.remoteServantList.Count == 0)
				{
					this.NoHeroLabel.gameObject.SetActive(true);
				}
				else
				{
					this.NoHeroLabel.gameObject.SetActive(false);
				}
			}
			else if (MysterySoulTemplate.remoteCovenantList.Count == 0)
			{
				this.NoHeroLabel.gameObject.SetActive(true);
			}
			else
			{
				this.NoHeroLabel.gameObject.SetActive(false);
			}
			UIGridItem[] doubleSlots = this.doubleItem.GetComponentsInChildren<UIGridItem>(true);
			this.cur_res.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.soul_num_.ToString();
			// Each double-reward slot is filled only when the player's split servant id is a key
			// in the pool; otherwise the slot is masked and its class id set to 0.
			if (SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id1_))
			{
				SplitDoubleReward doubleReward = SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id1_];
				ServantItemData doubleServant = new ServantItemData();
				doubleServant.class_id_ = (short)doubleReward.class_id_;
				doubleSlots[0].SetWindow(UIManager.Window<MysteryShopWindow>());
				doubleSlots[0].ShowName(true);
				doubleSlots[0].ShowServantInfo(doubleServant, 0);
				MysterySoulTemplate.double_class_id1 = doubleReward.class_id_;
			}
			else
			{
				MysterySoulTemplate.double_class_id1 = 0;
				doubleSlots[0].SetWindow(UIManager.Window<MysteryShopWindow>());
				doubleSlots[0].ShowMask(true);
				doubleSlots[0].ShowServantInfo(null, 0);
			}
			if (SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id2_))
			{
				SplitDoubleReward doubleReward = SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id2_];
				ServantItemData doubleServant = new ServantItemData();
				doubleServant.class_id_ = (short)doubleReward.class_id_;
				doubleSlots[1].SetWindow(UIManager.Window<MysteryShopWindow>());
				doubleSlots[1].ShowName(true);
				doubleSlots[1].ShowServantInfo(doubleServant, 0);
				MysterySoulTemplate.double_class_id2 = doubleReward.class_id_;
			}
			else
			{
				MysterySoulTemplate.double_class_id2 = 0;
				doubleSlots[1].SetWindow(UIManager.Window<MysteryShopWindow>());
				doubleSlots[1].ShowMask(true);
				doubleSlots[1].ShowServantInfo(null, 0);
			}
			if (this.m_UITabControl.selectIndex == 0)
			{
				this.beServantListView.Count = MysterySoulTemplate.remoteServantList.Count;
			}
			else if (this.m_UITabControl.selectIndex == 1)
			{
				this.beServantListView.Count = MysterySoulTemplate.remoteCovenantList.Count;
			}
			// The icon path is iconPath plus the item's icon id plus ".png", loaded into both
			// resource icons through MysteryShopWindow.
			ItemCfgDataHelper itemCfgDataHelper = ItemCfgHelper.Instance.Get(GlobalConstCfgHelper.Instance.soul_item_id_);
			if (itemCfgDataHelper != null)
			{
				string iconFile = this.iconPath + itemCfgDataHelper.data.icon_id_;
				iconFile += ".png";
				UIManager.Window<MysteryShopWindow>().RequestLoad(iconFile, this.res_icon1);
				UIManager.Window<MysteryShopWindow>().RequestLoad(iconFile, this.res_icon2);
				UIManager.Window<MysteryShopWindow>().BeginLoad();
			}
			// Keeps the soul value of type-1 entries for qualities 1 to 3; a later matching entry
			// overwrites an earlier one, and a quality with no entry stays 0.
			List<SplitReward> splitRewards = SplitRuleCfgDataHelper.Instance.double_reward_.split_reward_list_;
			int quality1Soul = 0;
			int quality2Soul = 0;
			int quality3Soul = 0;
			for (int i = 0; i < splitRewards.Count; i++)
			{
				if (splitRewards[i].type_ == 1 && splitRewards[i].quality_ == 1)
				{
					quality1Soul = splitRewards[i].soul_;
				}
				else if (splitRewards[i].type_ == 1 && splitRewards[i].quality_ == 2)
				{
					quality2Soul = splitRewards[i].soul_;
				}
				else if (splitRewards[i].type_ == 1 && splitRewards[i].quality_ == 3)
				{
					quality3Soul = splitRewards[i].soul_;
				}
			}
			int totalSoul = 0;
			// Tracks, per item, whether its class matches either double-reward class; it is reset
			// at the end of each pass.
			bool isDoubled = false;
			int j = 0;
			while (j < MysterySoulTemplate.beSelectItem.Count)
			{
				short quality = -1;
				if (this.m_UITabControl.selectIndex == 0)
				{
					ServantItemData servant = MysterySoulTemplate.remoteServantList[MysterySoulTemplate.beSelectItem[j]];
					quality = servant.quality_;
					// Only tab 0 applies the double bonus; covenant items are never doubled.
					if (SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id1_))
					{
						SplitDoubleReward doubleReward = SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id1_];
						if (doubleReward.class_id_ == servant.class_id_)
						{
							isDoubled = true;
						}
					}
					if (SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id2_))
					{
						SplitDoubleReward doubleReward = SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id2_];
						if (doubleReward.class_id_ == servant.class_id_)
						{
							isDoubled = true;
						}
					}
				}
				else if (this.m_UITabControl.selectIndex == 1)
				{
					ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(MysterySoulTemplate.remoteCovenantList[MysterySoulTemplate.beSelectItem[j]].servantID);
					quality = attrCfg.quality_;
				}
				// Example: with quality2Soul = 10 and two quality-2 servants, one of them doubled,
				// the total is 10 + 20 = 30. Qualities outside 1 to 3 add nothing.
				if (quality == 1)
				{
					if (!isDoubled)
					{
						totalSoul += quality1Soul;
					}
					else
					{
						totalSoul += quality1Soul * 2;
					}
				}
				else if (quality == 2)
				{
					if (!isDoubled)
					{
						totalSoul += quality2Soul;
					}
					else
					{
						totalSoul += quality2Soul * 2;
					}
				}
				else if (quality == 3)
				{
					if (!isDoubled)
					{
						totalSoul += quality3Soul;
					}
					else
					{
						totalSoul += quality3Soul * 2;
					}
				}
				isDoubled = false;
				j++;
			}
			// The preview shows the summed soul for the current selection.
			this.res_preview.text = totalSoul.ToString();
		}

		public void CancelSelect(UIEventDispatcher sender)
		{
			// Clears all selections and refreshes; with nothing selected it only shows a tip.
			if (MysterySoulTemplate.beSelectItem.Count != 0)
			{
				MysterySoulTemplate.beSelectItem.Clear();
				this.RefreshData();
				return;
			}
			FlyTipsWindow.PushFlyTips("无选择副将");
		}

		public void Show(bool flag)
		{
			// Changes the active state only when it differs from the requested one.
			if (base.gameObject.activeSelf != flag)
			{
				base.gameObject.SetActive(flag);
			}
		}

		private void OnPressBeSelectList(int slot)
		{
			int listIndex;
			// Remove takes a value, not a position, so it deletes the matching list index.
			// Clicking an empty slot, which has no map entry, only refreshes.
			if (MysterySoulTemplate.beSelectMap.TryGetValue(slot, out listIndex))
			{
				MysterySoulTemplate.beSelectItem.Remove(listIndex);
			}
			this.RefreshData();
		}

		public void OnTabChange()
		{
			// Reacts only to the tab being switched on. It clears the selection because stored
			// positions refer to the other tab's list.
			if (UITabControl.current.value && this.m_UITabControl != null)
			{
				this.beServantListView.Refresh(0, 0);
				MysterySoulTemplate.beSelectItem.Clear();
				MysterySoulTemplate.beSelectMap.Clear();
				this.RefreshData();
				if (this.m_UITabControl.selectIndex == 0)
				{
					DebugHelper.Log("选择副将升阶");
				}
				else if (this.m_UITabControl.selectIndex == 1)
				{
					DebugHelper.Log("选择盟约升阶");
				}
			}
		}
	}
}
