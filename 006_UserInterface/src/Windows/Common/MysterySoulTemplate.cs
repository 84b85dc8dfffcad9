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
		public delegate void ClearServantEquip();

		private string iconPath = "Textures/UI/Icon/";

		public static MysterySoulTemplate.ClearServantEquip clearServantEquip = null;

		public static List<ServantItemData> remoteServantList = new List<ServantItemData>();

		public static List<MysterySoulTemplate.ServantCovenant> remoteCovenantList = new List<MysterySoulTemplate.ServantCovenant>();

		/// <summary>
		/// Indices into remoteServantList on tab 0 or into remoteCovenantList on tab 1, never both;
		/// at most five entries, one for each slot.
		/// </summary>
		public static List<int> beSelectItem = new List<int>();

		/// <summary>
		/// Maps a slot position to the list index shown in it. It is rebuilt by UpdateMergeInfo so
		/// that a click on a slot can find the entry to remove.
		/// </summary>
		public static Map<int, int> beSelectMap = new Map<int, int>();

		/// <summary>
		/// Class ids that earn double souls this time. Set by RefreshData, and 0 when there is no
		/// double pool entry.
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

		private int selectItemIndex = -1;

		public struct ServantCovenant
		{
			public short servantID;

			public int covenantNum;
		}

		/// <summary>
		/// Numbers the slot items in child order so that a click reports its slot. It also adds
		/// SelectAddItem to the static clearServantEquip delegate; ShutdownEvent must remove both,
		/// or a destroyed panel stays subscribed.
		/// </summary>
		public void Init()
		{
			UIGridItem[] componentsInChildren = this.beServantListContainer.GetComponentsInChildren<UIGridItem>(true);
			this.beServantList.Clear();
			this.beServantList.AddRange(componentsInChildren);
			for (int i = 0; i < this.beServantList.Count; i++)
			{
				this.beServantList[i].Solt = i;
				this.beServantList[i].onClickEvent += new Param1Handler<int>(this.OnPressBeSelectList);
			}
			this.beServantListView.selectItemEvent += new Param2Handler<GameObject, int>(this.OnItemSelectListView);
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
			if (MysterySoulTemplate.clearServantEquip != null)
			{
				MysterySoulTemplate.clearServantEquip = (MysterySoulTemplate.ClearServantEquip)Delegate.Remove(MysterySoulTemplate.clearServantEquip, new MysterySoulTemplate.ClearServantEquip(this.SelectAddItem));
			}
			this.beServantListView.selectItemEvent -= new Param2Handler<GameObject, int>(this.OnItemSelectListView);
		}

		/// <summary>
		/// Invoked through clearServantEquip once a servant's equipment has been removed. It adds
		/// the item that was pending in OnItemSelectListView, which was never added while it still
		/// had equipment.
		/// </summary>
		private void SelectAddItem()
		{
			if (this.selectItemIndex >= 0 && !MysterySoulTemplate.beSelectItem.Contains(this.selectItemIndex) && MysterySoulTemplate.beSelectItem.Count < 5)
			{
				MysterySoulTemplate.beSelectItem.Add(this.selectItemIndex);
			}
			this.selectItemIndex = -1;
			this.RefreshData();
		}

		/// <summary>
		/// Sends the guids of the selected servants on tab 0, or the servant ids of the selected
		/// covenants on tab 1. The indices must still match the lists built by the last
		/// LoadServantList.
		/// </summary>
		private void OnPressInherit(UIEventDispatcher sender)
		{
			if (this.m_UITabControl.selectIndex == 0)
			{
				if (MysterySoulTemplate.beSelectItem.Count == 0)
				{
					FlyTipsWindow.PushFlyTips("请选择副将");
					return;
				}
				VarParamList varParamList = new VarParamList();
				for (int i = 0; i < MysterySoulTemplate.beSelectItem.Count; i++)
				{
					ServantItemData servantItemData = MysterySoulTemplate.remoteServantList[MysterySoulTemplate.beSelectItem[i]];
					varParamList.Add(servantItemData.guid_);
				}
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_EAT_SERVANT, new object[]
				{
					varParamList
				});
			}
			else if (this.m_UITabControl.selectIndex == 1)
			{
				if (MysterySoulTemplate.beSelectItem.Count == 0)
				{
					FlyTipsWindow.PushFlyTips("请选择副将");
					return;
				}
				VarParamList varParamList2 = new VarParamList();
				for (int j = 0; j < MysterySoulTemplate.beSelectItem.Count; j++)
				{
					MysterySoulTemplate.ServantCovenant servantCovenant = MysterySoulTemplate.remoteCovenantList[MysterySoulTemplate.beSelectItem[j]];
					varParamList2.Add(servantCovenant.servantID);
				}
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_EAT_SOUL, new object[]
				{
					varParamList2
				});
			}
		}

		/// <summary>
		/// True when the guid is assigned as a defender in any hegemony building. Such servants are
		/// kept out of the split list.
		/// </summary>
		private bool IsHegemonyHero(long guid)
		{
			Map<sbyte, HegemonyBuildData> builds_ = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
			builds_.Begin();
			while (builds_.Next())
			{
				HegemonyBuildData value = builds_.Value;
				value.defend_servants_.Begin();
				while (value.defend_servants_.Next())
				{
					ServantGuardData value2 = value.defend_servants_.Value;
					if (guid == value2.guid_)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// A covenant counts only when its quality is at least 2 and the player holds at least
		/// expend_covenant_ of it. For example, holding 3 against a cost of 5 excludes it.
		/// </summary>
		private bool IsUserforConvant(short servantid)
		{
			int num = 0;
			int expend_covenant_ = 0;
			Map<short, int> covenant_ = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;
			ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantid);
			if (attrCfg.quality_ < 2)
			{
				return false;
			}
			if (covenant_.ContainsKey(servantid))
			{
				num = covenant_[servantid];
			}
			expend_covenant_ = attrCfg.expend_covenant_;
			return num >= expend_covenant_;
		}

		/// <summary>
		/// Rebuilds both candidate lists from player data on every refresh. Any change in the bag
		/// shifts the indices that beSelectItem holds.
		/// </summary>
		private void LoadServantList()
		{
			MysterySoulTemplate.remoteServantList.Clear();
			FullPlayerInfo localFullPlayerData = DataProvider.LocalFullPlayerData;
			for (int i = 0; i < localFullPlayerData.servant_bag_data_.items_.Count; i++)
			{
				// Servants with status 1, 2 or 3 are skipped, as are those below quality 2 and
				// hegemony defenders.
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
			MysterySoulTemplate.remoteServantList = this.SortServantList(MysterySoulTemplate.remoteServantList);
			MysterySoulTemplate.remoteCovenantList.Clear();
			Map<short, int> covenant_ = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;
			covenant_.Begin();
			while (covenant_.Next())
			{
				if (this.IsUserforConvant(covenant_.Key))
				{
					MysterySoulTemplate.ServantCovenant item;
					item.servantID = covenant_.Key;
					item.covenantNum = covenant_.Value;
					MysterySoulTemplate.remoteCovenantList.Add(item);
				}
			}
			// Orders covenants by quality and then by class id, both ascending.
			MysterySoulTemplate.remoteCovenantList.Sort((MysterySoulTemplate.ServantCovenant a, MysterySoulTemplate.ServantCovenant b) => 
			{
				ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(a.servantID);
				ServantAttrCfg attrCfg2 = ServantCfgHelper.Instance.GetAttrCfg(b.servantID);
				int num = attrCfg.quality_.CompareTo(attrCfg2.quality_);
				int num2 = attrCfg.class_id_.CompareTo(attrCfg2.class_id_);
				if (num != 0)
				{
					return num;
				}
				if (num2 != 0)
				{
					return num2;
				}
				return 0;
			});
		}

		/// <summary>
		/// Takes out the first servant of the lowest quality. With exactly one element it returns
		/// that element without removing it.
		/// </summary>
		private ServantItemData GetMinGeServantAndRemove(List<ServantItemData> data)
		{
			if (data.Count >= 2)
			{
				int count = data.Count;
				ServantItemData servantItemData = data[0];
				for (int i = 0; i < count; i++)
				{
					if (servantItemData.quality_ > data[i].quality_)
					{
						servantItemData = data[i];
					}
				}
				data.Remove(servantItemData);
				return servantItemData;
			}
			if (data.Count != 0)
			{
				return data[0];
			}
			return null;
		}

		private ServantItemData GetMaxGeServantAndRemove(List<ServantItemData> data)
		{
			if (data.Count >= 2)
			{
				int count = data.Count;
				ServantItemData servantItemData = data[0];
				for (int i = 0; i < count; i++)
				{
					if (servantItemData.quality_ < data[i].quality_)
					{
						servantItemData = data[i];
					}
				}
				data.Remove(servantItemData);
				return servantItemData;
			}
			if (data.Count != 0)
			{
				return data[0];
			}
			return null;
		}

		/// <summary>
		/// Selection sort in ascending quality that empties target. It runs count times, so the
		/// single-element case ends the loop with nothing left to remove.
		/// </summary>
		private List<ServantItemData> SortServantList(List<ServantItemData> target)
		{
			List<ServantItemData> list = new List<ServantItemData>();
			int count = target.Count;
			for (int i = 0; i < count; i++)
			{
				ServantItemData minGeServantAndRemove = this.GetMinGeServantAndRemove(target);
				list.Add(minGeServantAndRemove);
			}
			return list;
		}

		/// <summary>
		/// Clears all slots first and then fills the first beSelectItem.Count slots, so a slot's
		/// position equals its order in the selection. This assumes at most five slots and five
		/// selections.
		/// </summary>
		private void UpdateMergeInfo()
		{
			int i;
			for (i = 0; i < this.beServantList.Count; i++)
			{
                MysteryShopWindow mysteryShopWindow = UIManager.Window<MysteryShopWindow>();
				this.beServantList[i].SetWindow(mysteryShopWindow);
				this.beServantList[i].gameObject.SetActive(true);
				this.beServantList[i].ShowServantInfo(null, 0);
				this.beServantList[i].ShowConvantTag(false);
			}
			MysterySoulTemplate.beSelectMap.Clear();
			for (i = 0; i < MysterySoulTemplate.beSelectItem.Count; i++)
			{
                MysteryShopWindow mysteryShopWindow2 = UIManager.Window<MysteryShopWindow>();
				this.beServantList[i].SetWindow(mysteryShopWindow2);
				this.beServantList[i].gameObject.SetActive(true);
				if (this.m_UITabControl.selectIndex == 0)
				{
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
					ServantItemData servantItemData2 = new ServantItemData();
					servantItemData2.class_id_ = MysterySoulTemplate.remoteCovenantList[MysterySoulTemplate.beSelectItem[i]].servantID;
					if (servantItemData2.class_id_ == MysterySoulTemplate.double_class_id1 || servantItemData2.class_id_ == MysterySoulTemplate.double_class_id2)
					{
						this.beServantList[i].ShowEffect(true);
					}
					else
					{
						this.beServantList[i].ShowEffect(false);
					}
					servantItemData2.class_id_ = MysterySoulTemplate.remoteCovenantList[MysterySoulTemplate.beSelectItem[i]].servantID;
					ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData2.class_id_);
					this.beServantList[i].ShowConvantTag(true);
					this.beServantList[i].ShowNum(true);
					this.beServantList[i].ShowServantInfo(servantItemData2, 0);
					// The covenant slot shows the amount a split consumes, such as "x5" for an
					// expend_covenant_ of 5.
					this.beServantList[i].Num = "x" + attrCfg.expend_covenant_;
				}
				MysterySoulTemplate.beSelectMap.Add(i, MysterySoulTemplate.beSelectItem[i]);
			}
			// Turns off the double-reward effect on the trailing empty slots. Slots 4 down to the
			// selection count are affected, which assumes exactly five slot items.
			for (i = 0; i < 5 - MysterySoulTemplate.beSelectItem.Count; i++)
			{
				this.beServantList[4 - i].ShowEffect(false);
			}
		}

		/// <summary>
		/// Clicking an item that is already selected removes it; otherwise the item is added. On
		/// tab 0, a servant that carries equipment opens a prompt to remove the equipment instead
		/// of being added, and SelectAddItem adds it later.
		/// </summary>
		private void OnItemSelectListView(GameObject obj, int index)
		{
			for (int i = 0; i < MysterySoulTemplate.beSelectItem.Count; i++)
			{
				if (MysterySoulTemplate.beSelectItem[i] == index)
				{
					MysterySoulTemplate.beSelectItem.RemoveAt(i);
					this.RefreshData();
					return;
				}
			}
			if (MysterySoulTemplate.beSelectItem.Count == 5)
			{
				FlyTipsWindow.PushFlyTips("升阶槽已满");
				return;
			}
			if (this.m_UITabControl.selectIndex == 0)
			{
				if (MysterySoulTemplate.remoteServantList[index].equips_.Count != 0)
				{
					this.selectItemIndex = index;
					MsgBoxInfo msgBoxInfo = new MsgBoxInfo();
					msgBoxInfo.message = "MsgBox_Message_Unload_AllEquip";
					msgBoxInfo.type = MsgBoxInfo.ButtonType.OkCancel;
					// The handler is attached to a static event each time this runs. It captures
					// index, which may be stale by the time OK is pressed.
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

		/// <summary>
		/// Builds the full candidate list and the list without the already selected entries, and
		/// records whether any candidate is below quality 2.
		/// </summary>
		private void OnAutoInherit(UIEventDispatcher sender)
		{
			int count = MysterySoulTemplate.beSelectItem.Count;
			List<ServantItemData> list = new List<ServantItemData>();
			List<ServantItemData> list2 = new List<ServantItemData>();
			bool ishaveOherColor = false;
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
						ishaveOherColor = true;
					}
					bool flag = false;
					for (int j = 0; j < MysterySoulTemplate.beSelectItem.Count; j++)
					{
						if (i == MysterySoulTemplate.beSelectItem[j])
						{
							flag = true;
						}
					}
					if (!flag)
					{
						list2.Add(MysterySoulTemplate.remoteServantList[i]);
					}
					list.Add(MysterySoulTemplate.remoteServantList[i]);
				}
			}
			else if (this.m_UITabControl.selectIndex == 1)
			{
				for (int k = 0; k < MysterySoulTemplate.remoteCovenantList.Count; k++)
				{
					bool flag2 = false;
					ServantItemData servantItemData = new ServantItemData();
					ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(MysterySoulTemplate.remoteCovenantList[k].servantID);
					servantItemData.class_id_ = attrCfg.class_id_;
					servantItemData.quality_ = attrCfg.quality_;
					if (servantItemData.quality_ < 2)
					{
						ishaveOherColor = true;
					}
					for (int l = 0; l < MysterySoulTemplate.beSelectItem.Count; l++)
					{
						if (k == MysterySoulTemplate.beSelectItem[l])
						{
							flag2 = true;
						}
					}
					if (!flag2)
					{
						list2.Add(servantItemData);
					}
					list.Add(servantItemData);
				}
			}
			this.OnAutoAddInherit(count, list, list2, ishaveOherColor);
		}

		/// <summary>
		/// Auto-fill picks only quality 2 items without equipment, and only when no lower quality
		/// exists. The lookup finds the index of the same item in the full list. The number added
		/// is capped so the total stays at most
		/// five.
		/// </summary>
		private void OnAutoAddInherit(int count, List<ServantItemData> tempServantItemData, List<ServantItemData> tempFilterData, bool ishaveOherColor)
		{
			List<int> list = new List<int>();
			for (int i = 0; i < tempFilterData.Count; i++)
			{
				ServantItemData servantItemData = tempFilterData[i];
				if ((servantItemData.quality_ != 2 || !ishaveOherColor) && servantItemData.quality_ != 3 && servantItemData.quality_ != 4 && servantItemData.quality_ != 5 && servantItemData.equips_.Count == 0)
				{
					for (int j = 0; j < tempServantItemData.Count; j++)
					{
						if (object.ReferenceEquals(tempServantItemData[j], servantItemData))
						{
							list.Add(j);
							break;
						}
					}
				}
			}
			int num;
			if (list.Count + MysterySoulTemplate.beSelectItem.Count >= 5)
			{
				num = 5 - MysterySoulTemplate.beSelectItem.Count;
			}
			else
			{
				num = list.Count;
			}
			for (int k = 0; k < num; k++)
			{
				MysterySoulTemplate.beSelectItem.Add(list[k]);
			}
			if (count != MysterySoulTemplate.beSelectItem.Count)
			{
				this.RefreshData();
			}
		}

		private void InitMisc()
		{
		}

		/// <summary>
		/// Reloads the lists, redraws the slots, shows the double-reward servants and recomputes
		/// the soul preview. The order matters: the slots and the preview index into the freshly
		/// loaded lists.
		/// </summary>
		public void RefreshData()
		{
			this.LoadServantList();
			this.UpdateMergeInfo();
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
			UIGridItem[] componentsInChildren = this.doubleItem.GetComponentsInChildren<UIGridItem>(true);
			this.cur_res.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.soul_num_.ToString();
			if (SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id1_))
			{
				SplitDoubleReward splitDoubleReward = SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id1_];
				ServantItemData servantItemData = new ServantItemData();
				servantItemData.class_id_ = (short)splitDoubleReward.class_id_;
				MysteryShopWindow mysteryShopWindow = UIManager.Window<MysteryShopWindow>();
				componentsInChildren[0].SetWindow(mysteryShopWindow);
				componentsInChildren[0].ShowName(true);
				componentsInChildren[0].ShowServantInfo(servantItemData, 0);
				MysterySoulTemplate.double_class_id1 = splitDoubleReward.class_id_;
			}
			else
			{
				MysterySoulTemplate.double_class_id1 = 0;
				MysteryShopWindow mysteryShopWindow2 = UIManager.Window<MysteryShopWindow>();
				componentsInChildren[0].SetWindow(mysteryShopWindow2);
				componentsInChildren[0].ShowMask(true);
				componentsInChildren[0].ShowServantInfo(null, 0);
			}
			if (SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id2_))
			{
				SplitDoubleReward splitDoubleReward2 = SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id2_];
				ServantItemData servantItemData2 = new ServantItemData();
				servantItemData2.class_id_ = (short)splitDoubleReward2.class_id_;
				MysteryShopWindow mysteryShopWindow3 = UIManager.Window<MysteryShopWindow>();
				componentsInChildren[1].SetWindow(mysteryShopWindow3);
				componentsInChildren[1].ShowName(true);
				componentsInChildren[1].ShowServantInfo(servantItemData2, 0);
				MysterySoulTemplate.double_class_id2 = splitDoubleReward2.class_id_;
			}
			else
			{
				MysterySoulTemplate.double_class_id2 = 0;
				MysteryShopWindow mysteryShopWindow4 = UIManager.Window<MysteryShopWindow>();
				componentsInChildren[1].SetWindow(mysteryShopWindow4);
				componentsInChildren[1].ShowMask(true);
				componentsInChildren[1].ShowServantInfo(null, 0);
			}
			if (this.m_UITabControl.selectIndex == 0)
			{
				this.beServantListView.Count = MysterySoulTemplate.remoteServantList.Count;
			}
			else if (this.m_UITabControl.selectIndex == 1)
			{
				this.beServantListView.Count = MysterySoulTemplate.remoteCovenantList.Count;
			}
			ItemCfgDataHelper itemCfgDataHelper = ItemCfgHelper.Instance.Get(GlobalConstCfgHelper.Instance.soul_item_id_);
			if (itemCfgDataHelper != null)
			{
				string text = this.iconPath + itemCfgDataHelper.data.icon_id_;
				text += ".png";
				UIManager.Window<MysteryShopWindow>().RequestLoad(text, this.res_icon1);
				UIManager.Window<MysteryShopWindow>().RequestLoad(text, this.res_icon2);
				UIManager.Window<MysteryShopWindow>().BeginLoad();
			}
			List<SplitReward> split_reward_list_ = SplitRuleCfgDataHelper.Instance.double_reward_.split_reward_list_;
			int soul = 0;
			int soul2 = 0;
			int soul3 = 0;
			// Only type 1 rules are read, one soul value each for quality 1, 2 and 3. Other
			// qualities add nothing to the preview.
			for (int i = 0; i < split_reward_list_.Count; i++)
			{
				if (split_reward_list_[i].type_ == 1 && split_reward_list_[i].quality_ == 1)
				{
					soul = split_reward_list_[i].soul_;
				}
				else if (split_reward_list_[i].type_ == 1 && split_reward_list_[i].quality_ == 2)
				{
					soul2 = split_reward_list_[i].soul_;
				}
				else if (split_reward_list_[i].type_ == 1 && split_reward_list_[i].quality_ == 3)
				{
					soul3 = split_reward_list_[i].soul_;
				}
			}
			int num = 0;
			bool flag = false;
			int j = 0;
			// Sums the souls of the selection and doubles an item that matches a double-reward
			// class. For example, quality 2 at 10 souls with one doubled item gives 20. Doubling
			// is checked only on tab 0, and the flag is reset for each item.
			while (j < MysterySoulTemplate.beSelectItem.Count)
			{
				short num2 = -1;
				if (this.m_UITabControl.selectIndex == 0)
				{
					ServantItemData servantItemData3 = MysterySoulTemplate.remoteServantList[MysterySoulTemplate.beSelectItem[j]];
					num2 = servantItemData3.quality_;
					if (SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id1_))
					{
						SplitDoubleReward splitDoubleReward3 = SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id1_];
						if (splitDoubleReward3.class_id_ == servantItemData3.class_id_)
						{
							flag = true;
						}
					}
					if (SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_.ContainsKey(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id2_))
					{
						SplitDoubleReward splitDoubleReward4 = SplitDoublePoolCfgDataHelper.Instance.double_rewrad_pool_[DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_.servant_id2_];
						if (splitDoubleReward4.class_id_ == servantItemData3.class_id_)
						{
							flag = true;
						}
					}
				}
				else if (this.m_UITabControl.selectIndex == 1)
				{
					ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(MysterySoulTemplate.remoteCovenantList[MysterySoulTemplate.beSelectItem[j]].servantID);
					num2 = attrCfg.quality_;
				}
				if (num2 == 1)
				{
					if (!flag)
					{
						num += soul;
					}
					else
					{
						num += soul * 2;
					}
				}
				else if (num2 == 2)
				{
					if (!flag)
					{
						num += soul2;
					}
					else
					{
						num += soul2 * 2;
					}
				}
				else if (num2 == 3)
				{
					if (!flag)
					{
						num += soul3;
					}
					else
					{
						num += soul3 * 2;
					}
				}
				flag = false;
				j++;
			}
			this.res_preview.text = num.ToString();
		}

		public void CancelSelect(UIEventDispatcher sender)
		{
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
			if (base.gameObject.activeSelf != flag)
			{
				base.gameObject.SetActive(flag);
			}
		}

		/// <summary>
		/// The map is read before RefreshData rebuilds it. List.Remove removes the first occurrence
		/// of that index.
		/// </summary>
		private void OnPressBeSelectList(int slot)
		{
			int item;
			if (MysterySoulTemplate.beSelectMap.TryGetValue(slot, out item))
			{
				MysterySoulTemplate.beSelectItem.Remove(item);
			}
			this.RefreshData();
		}

		/// <summary>
		/// A tab switch clears the selection, because indices from one tab mean nothing in the
		/// other's list.
		/// </summary>
		public void OnTabChange()
		{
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
