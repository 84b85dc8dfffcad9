/*
 * Builds a guidance window with two parts: a first page showing the player's deployed servant
 * slots, and tabs whose entries come from the EnhanceFighting config map, where each entry jumps
 * to another window or event. OnPreShow takes the starting tab from the first request argument and
 * calls Init, which fills the slots, loads the map and selects that tab. Selecting a tab copies
 * its entries into curSelectEnhanceFighting, and the item binder and click handler both index that
 * list. Entries whose target CheckTargetSkipOpen rejects are greyed with their collider off, and
 * TargetSkip performs the jump. FirstPartTemplate loads its textures through this window's loader.
 */
using System.Collections.Generic;
using CoreSystem.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UnityEngine;
using CoreSystem.Basis;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using UserInterface.Events;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/EnhanceWindow")]
	public sealed class EnhanceWindow : UIWindow
	{
		/// <summary>
		/// 外部赋予的资源路径
		/// </summary>
		private string iconPath = "Textures/UI/Icon/";

		/// <summary>
		/// 数据字典
		/// </summary>
		private Map<sbyte, List<EnhanceFighting>> enhanceFighting = null;
		/// <summary>
		/// Copy of the selected tab's entries. The item list count is set from it, so the row
		/// indices in the binder and the click handler map straight onto it. It stays empty while
		/// tab 0, the servant page, is shown.
		/// </summary>
		private List<EnhanceFighting> curSelectEnhanceFighting = new List<EnhanceFighting>();
		/// <summary>
		/// Tab currently shown. It is also the map key for that tab's entries and decides which tab
		/// has its mask active.
		/// </summary>
		private int selectTabIndex = 0;

		#region Inspector

		[SerializeField]
		private UIListView tab_UIListView = null;

		[SerializeField]
		private UIListView item_UIListView = null;

		[SerializeField]
		private GameObject firstPagePart = null;

		[SerializeField]
		private UILabel meterName = null;

		[SerializeField]
		private UILabel meterDes = null;

		#endregion

		#region 窗口接口

		/// <summary>
		/// 当窗口初始化完
		/// </summary>
		protected override bool OnInitialized()
		{
			// The handlers are attached only once here. Later calls only refresh the lists, which
			// then call back into these handlers.
			tab_UIListView.dataBinder += TabUIDataBindHandler;
			tab_UIListView.selectItemEvent += TabViewListSelectItem;

			item_UIListView.dataBinder += ItemUIDataBindHandler;
			item_UIListView.selectItemEvent += ItemViewListSelectItem;
			return base.OnInitialized();
		}

		/// <summary>
		/// 当窗口显示前
		/// </summary>
		protected override void OnPreShow()
		{
			UIManager.ClearRollback();
			//调用基类
			var type = (sbyte)0;
			// With no request arguments the window opens on tab 0, the servant page.
			if(requestDataArray!=null)
				type = (sbyte)requestDataArray[0];
			Init(type);
			base.OnPreShow();
		}


		#endregion

		#region　初始化

		/// <summary>
		/// Tab indices double as map keys, so the config groups must be keyed 0 to Count-1. The
		/// title always comes from the first entry of group 0, whichever tab is selected. Storing
		/// the type in selectTabIndex makes a later click on the same tab a no-op.
		/// </summary>
		private void Init(sbyte type)
		{
			FillFristPartData();
			enhanceFighting = ((EnhanceFightingCfgData)EnhanceFightingCfgDataHelper.Instance).data_;
			tab_UIListView.Refresh(type, enhanceFighting.Count);
			tab_UIListView.SelectIndex = type;
			meterName.text = enhanceFighting[0][0].title_;
			meterDes.text = Localization.Get("EnhanceTips");
			selectTabIndex = type;
		}

		#endregion

		#region 按钮响应
		private void OnPressForge(UIEventDispatcher sender)
		{
			Hide();
			UIManager.Show<BackPackWindow>(false);
		}

		private void OnPressServant(UIEventDispatcher sender)
		{
			// Both servant buttons use the first servant in the list; with an empty list the
			// window stays open.
			var servants= DataProvider.SceneObjProvider.GetRealLocalPlayer().GetAllServant();
			if (servants.Count == 0) return;
			Hide();
			var data= DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(servants[0].guid_);
			if (null != data)
			{
				UIManager.Show<ServantInfoWindow>(data, 0, 0);
			}

		}

		/// <summary>
		/// Uses the same first-servant lookup as OnPressServant, but passes 1 instead of 0 as
		/// ServantInfoWindow's second argument.
		/// </summary>
		private void OnPressSkill(UIEventDispatcher sender)
		{

			var servants = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetAllServant();
			if (servants.Count == 0) return;
			Hide();
			var data = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(servants[0].guid_);
			if (null != data)
			{
				UIManager.Show<ServantInfoWindow>(data, 1, 0);
			}
	
		}
		#endregion

		#region 页签刷新
		/// <summary>
		/// Reselecting the current tab returns early. Tab 0 swaps the item list for the servant
		/// page and leaves the entry copy empty. Any other tab copies its group and shows the list.
		/// </summary>
		private void TabViewListSelectItem(GameObject obj, int index)
		{
			if (selectTabIndex == index) return;

			selectTabIndex = index;
			curSelectEnhanceFighting.Clear();
			if (index == 0)
			{
				item_UIListView.gameObject.SetActive(false);
				firstPagePart.SetActive(true);
			}
			else
			{
				firstPagePart.SetActive(false);
				item_UIListView.gameObject.SetActive(true);
				curSelectEnhanceFighting.AddRange(enhanceFighting[(sbyte)index]);
			}
			// Setting the count, which is 0 on the servant page, drives the item binder.
			// Refreshing the tabs rebinds each one so the mask follows the selection.
			item_UIListView.Count = curSelectEnhanceFighting.Count;
			tab_UIListView.Refresh();
		}

		/// <summary>
		/// Each tab takes its name and icon from the first entry of the group keyed by its index.
		/// The mask is shown only on the selected tab.
		/// </summary>
		private bool TabUIDataBindHandler(UIListView sender, GameObject go, int index)
		{
			DebugHelper.Log(index);
			var data = go.GetComponent<EnhanceTabTemplate>();
			data.enhanceName.text = enhanceFighting[(sbyte) index][0].type_name_;

			if (selectTabIndex == index)
			{
				data.maskSprite.SetActive(true);
			}
			else
			{
				data.maskSprite.SetActive(false);
			}

			// The path is the icon folder plus tab_icon_path_ plus ".png", so a value X loads
			// Textures/UI/Icon/X.png. RequestLoad queues the load and BeginLoad starts it.
			string iconPagePath = iconPath + enhanceFighting[(sbyte)index][0].tab_icon_path_ + ".png";
			RequestLoad(iconPagePath, data.iconTexture);
			BeginLoad();
		
			return true;
		}

		#endregion

		#region 列表刷新

		/// <summary>
		/// The index is a row in curSelectEnhanceFighting, so item_UIListView.Count must have been
		/// set from that list.
		/// </summary>
		private void ItemViewListSelectItem(GameObject obj, int index)
		{
			TargetSkip(curSelectEnhanceFighting[index].target_type_);
		}

		/// <summary>
		/// 列表数据绑定
		/// </summary>
		private bool ItemUIDataBindHandler(UIListView sender,GameObject go, int index)
		{
			//获取模板
			var data = go.GetComponent<EnhanceItemTemplate>();

			data.titleLabel.text = curSelectEnhanceFighting[index].title_;
			data.desLabel.text = curSelectEnhanceFighting[index].describe_;
			
			string iconPagePath = iconPath + curSelectEnhanceFighting[index].icon_path_ + ".png";
			RequestLoad(iconPagePath, data.iconTexture);
			BeginLoad();
			
			// The check runs on every bind, so a function unlocked later shows as open only after
			// the list rebinds.
			if (CheckTargetSkipOpen(curSelectEnhanceFighting[index].target_type_))
			{
				data.targetSprite.color = Color.white;
				data.targetCollider.enabled = true;
			}
			else
			{
				data.targetSprite.color = Color.gray;
				data.targetCollider.enabled = false;
			}

			return true;
		}

		#endregion

		#region 头部信息

		/// <summary>
		/// There is one FirstPartTemplate per slot, taken in child order.
		/// </summary>
		private void FillFristPartData()
		{
			var templates = firstPagePart.GetComponentsInChildren<FirstPartTemplate>();
			//出战卡数量
			var fullData = DataProvider.LocalFullPlayerData;
			var runeCfg = ServantCfgHelper.Instance.GetServantRuneLimit(fullData.level_);
			// This is the number of unlocked slots at the player's level. An unlocked slot whose
			// index is a key in fight_servant_guid_ shows that servant, or is left untouched if no
			// servant data is found. An unlocked slot without a key is shown empty, and later
			// slots are locked. Example: with count 3 and five templates, slots 0 to 2 are filled
			// or emptied and slots 3 and 4 are locked.
			sbyte count = runeCfg.fight_out_count_;

			for (int i = 0; i < templates.Length; i++)
			{
				var index = (sbyte)i;
				var temple = templates[i];
				if (i < count)
				{
					if (fullData.servant_bag_data_.fight_servant_guid_.ContainsKey(index))
					{
						var guid = fullData.servant_bag_data_.fight_servant_guid_[index].guid_;
						var servant = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(guid);
						if (null != servant)
						{
							temple.FillData(servant);
						}
					}
					else
					{
						temple.FillData(null);
					}
				}
				else
				{
					temple.SetMask(i);
				}
			}
		}

		#endregion

		#region 页签跳转

		/// <summary>
		/// 检查跳转入口是否开启
		/// </summary>
		private bool CheckTargetSkipOpen(sbyte type)
		{
			// Types 7 and 10 to 18 are gated by IsGameFunctionEnable with the function type cast
			// here. Types 10 and 12 to 15 share one gate, and 16 and 17 share another. The other
			// listed types are always open. An unlisted type keeps open false, so its row is
			// greyed.
			var player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			var open = false;
			switch (type)
			{
				case 0://武将背包
					open = true;
					break;
				case 1://武将培养
					open = true;
					break;
				case 2://强化
					open = true;
					break;
				case 3://道具图鉴
					open = true;
					break;
				case 4://武将图鉴
					open = true;
					break;
				case 5:// MAP图鉴界面
					open = true;
					break;
				case 6: // 宝物图鉴
					open = true;
					break;
				case 7: // 活动界面
					open = player.IsGameFunctionEnable((GameFunctionTypes)5);
					break;
				case 8:
					open = true;
					break;
				case 9://每日任务
					open = true;
					break;

				case 10: //霸业
					open = player.IsGameFunctionEnable((GameFunctionTypes)17);
					break;

				case 11: //惊喜活动
					open = player.IsGameFunctionEnable((GameFunctionTypes)16);
					break;

				case 12: // 武力切磋
					open = player.IsGameFunctionEnable((GameFunctionTypes)17);
					break;

				case 14: // 玩法列表
					open = player.IsGameFunctionEnable((GameFunctionTypes)17);
					break;

				case 15: // 挑战本
					open = player.IsGameFunctionEnable((GameFunctionTypes)17);
					break;
				case 13: // 战役
					open = player.IsGameFunctionEnable((GameFunctionTypes)17);
					break;

				case 16: // 碰运气
					open = player.IsGameFunctionEnable((GameFunctionTypes)18);
					break;

				case 17: // 奇遇
					open = player.IsGameFunctionEnable((GameFunctionTypes)18);
					break;

				case 18: // 所有抽卡界面
					open = player.IsGameFunctionEnable((GameFunctionTypes)4);
					break;
				case 19: // 每日副本
					open = true;
					break;
				case 20: // 使魔商店
					open = true;
					break;
				case 21: // 董卓乱世
					open = true;
					break;
				default:
					break;
			}
			return open;
		}

		/// <summary>
		/// 跳转功能
		/// </summary>
		private void TargetSkip(sbyte type)
		{
			// Opens the target without hiding this window. Types 10 and 12 to 15 all open
			// HegemonyWindow, type 6 only pushes a fly tip, and unknown types do nothing.
			switch (type)
			{
				case 0://武将背包
					UIManager.Show<ServantPackWindow>(MESSAGE_TYPE.NONE, -1, -1, EXE_TYPE.NORMAL);
					break;
				case 1://武将培养
					UIManager.Show<TalentWindow>(new TalentWindowLevelUpData(1));
					break;
				case 2://强化
					UIManager.Show<BackPackWindow>(false);
					break;
				case 3://道具图鉴
					UIManager.Show<AtlasHandBookWindow>(0);
					break;
				case 4://武将图鉴
					UIManager.Show<AtlasHandBookWindow>(2);
					break;
				case 5:// MAP图鉴界面
					UIManager.Show<AtlasHandBookWindow>(1);
					break;
				case 6: // 宝物图鉴
					FlyTipsWindow.PushFlyTips("敬请期待……");
					break;
				case 7: // 活动界面
					UIManager.Show<ActivityWindow>((short)0);
					break;
				case 8:
					UIManager.Show<TaskWindow>(0);
					break;
				case 9://每日任务
					UIManager.Show<TaskWindow>(1);
					break;
				case 10://霸业
					UIManager.Show<HegemonyWindow>();
					break;
				case 11://各种爆炸
					UIManager.Show<ActivityWindow>((short)1);
					break;

				case 12: // 武力切磋
					UIManager.Show<HegemonyWindow>();
					break;

				case 14: // 玩法列表
					UIManager.Show<HegemonyWindow>();
					break;

				case 15: // 挑战本
					UIManager.Show<HegemonyWindow>();
					break;

				case 13: // 战役
					UIManager.Show<HegemonyWindow>();
					break;

				case 16: // 碰运气
					// 标签页号 是 shopData_.PageIndex 对应页签
					MysteryShopWindow._index = 0;
					// The static shop index is set to 0 or 2 before MYSTERY_ENTER_SHOP is raised
					// with the player's commodity update time.
					var serverTimeStamp = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_;
					UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_ENTER_SHOP, serverTimeStamp);
					break;

				case 17: // 奇遇
					// 标签页号 是 shopData_.PageIndex 对应页签
					MysteryShopWindow._index = 2;
					serverTimeStamp = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_;
					UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_ENTER_SHOP, serverTimeStamp);
					break;

				case 18: // 所有抽卡
					UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
					break;

				case 19: // 每日副本
					UIManager.Show<HeroMissionSelectWindow>();
					break;
				case 20: // 商店
					UIManager.Show<HeroShopWindow>();
					break;
				case 21: // 董卓乱世
					UIManager.Show<BattleSelectWindow>();
					break;
				default:
					break;
			}

		}

		#endregion
	}

	/// <summary>
	/// Widget references for one tab, filled by TabUIDataBindHandler.
	/// </summary>
	public class EnhanceTabTemplate : UIListViewItem
	{
		public UILabel enhanceName = null;
		public GameObject maskSprite = null;
		public UITexture iconTexture = null;
	}

	/// <summary>
	/// Widget references for one entry row. targetSprite and targetCollider form the jump button
	/// that the item binder greys and disables.
	/// </summary>
	public class EnhanceItemTemplate : UIListViewItem
	{
		public UILabel titleLabel = null;
		public UILabel desLabel = null;
		public UISprite targetSprite = null;
		public Collider targetCollider = null;
		public UITexture iconTexture = null;
	}


	/// <summary>
	/// Shows one servant slot of the first page in one of three states: a servant, an empty slot,
	/// or a locked slot. Textures are queued on the EnhanceWindow returned by UIManager.Window, so
	/// that window must exist when these methods run.
	/// </summary>
	public class FirstPartTemplate : UIDataSource
	{
		[SerializeField]
		private UILabel servantFightPoint = null;

		[SerializeField]
		private UILabel servantName = null;

		[SerializeField]
		private UILabel servantLv = null;

		[SerializeField]
		private UILabel maskLabel = null;

		[SerializeField]
		private GameObject Info = null;

		[SerializeField]
		private UITexture icon = null;

		[SerializeField]
		private GameObject maskObj = null;
		[SerializeField]
		private UISprite servantJob = null;

		/// <summary>
		/// 外部赋予
		/// 资源路径
		/// </summary>
		private string iconPath = "Textures/UI/Icon/";
		private string headPath = "Textures/UI/Head/";
		public void ShowMask(bool tag)
		{
			maskObj.SetActive(tag);
		}

		/// <summary>
		/// An empty head-icon lookup falls back to a fixed image in the icon folder. BeginLoad then
		/// starts the queued load.
		/// </summary>
		public void ShowServantInfo(ServantItemData servantData)
		{

			var ItemCfg = ServantCfgHelper.Instance.GetAttrCfg(servantData.class_id_);
			string headiconpath = HeadResCfgHelper.Instance.Get(ItemCfg.icon_id_);
			if (headiconpath != string.Empty)
			{
				UIManager.Window<EnhanceWindow>().RequestLoad(headPath + headiconpath, icon);
			}
			else
			{
				UIManager.Window<EnhanceWindow>().RequestLoad(iconPath + "UI_Icon_09.png", icon);
			}
			UIManager.Window<EnhanceWindow>().BeginLoad();
		}

		/// <summary>
		/// A null servant gives an empty slot, with info and job hidden, a blank head and the
		/// not-set text.
		/// </summary>
		public void FillData(ServantItemData servantdata)
		{
			if (null == servantdata)
			{
				servantJob.gameObject.SetActive(false);
				Info.SetActive(false);
				maskLabel.gameObject.SetActive(true);
				ShowMask(false);
				UIManager.Window<EnhanceWindow>().RequestLoad(iconPath + "UI_ItemIcon_HeadBlack.png", icon);
				maskLabel.text = Localization.Get("EnhanceMask_NotSetServant");
			}
			else
			{
				servantJob.gameObject.SetActive(true);
				Info.SetActive(true);
				maskLabel.gameObject.SetActive(false);
				ShowMask(false);
				ShowServantInfo(servantdata);
				var servantCfg = ServantCfgHelper.Instance.GetAttrCfg(servantdata.class_id_);
				var player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
				// Assist totals over the whole servant bag are recomputed into TotalAssistAttrs
				// first, because the fight point is computed from them.
				CalcFunctionHelper.Instance.CalcTotalAssistData(player.FullPlayerData.servant_bag_data_.items_, player.TotalAssistAttrs);
				var fightPoint = CalcFunctionHelper.Instance.GetServantFightPoint(servantdata, player.TotalAssistAttrs);
				servantFightPoint.text = ("战斗力：") + fightPoint;
				servantName.text = ColorCfgHelper.Instance.GetQualityColor(servantdata.quality_) + servantCfg.name_;
				servantLv.text = "等级：" + servantdata.level_;
				servantJob.spriteName = "UI_Panels_Jobs_" + servantCfg.job_;
			}
		}

		/// <summary>
		/// count is the 0-based slot index and GetLimitOpenLevel receives count + 1, so slot 3 asks
		/// with 4. The result fills the placeholder of the not-open text.
		/// </summary>
		public void SetMask(int count)
		{
			servantJob.gameObject.SetActive(false);
			Info.SetActive(false);
			maskLabel.gameObject.SetActive(true);
			ShowMask(true);
			var level =ServantCfgHelper.Instance.GetLimitOpenLevel(count + 1,0);
			maskLabel.text = string.Format(Localization.Get("EnhanceMask_NotOpen"), level);
		}
	}
}
