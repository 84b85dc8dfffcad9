/*
 * Shows one equipment item, found by the guid in the first request argument, beside one of three
 * panels picked by a tab control: index 0 shows info and strengthen, 1 shows fusion and 2 shows
 * star-up. OnSwitchGuard can veto a switch with a fly tip. An allowed switch goes through
 * UpdateFunPart, which toggles the panels and calls RefreshData. OnUpdate polls three flags in
 * EnvDataMgr.UpdateSourceFlag, plays the matching effect, clears the flag and re-reads the
 * equipment by its cached guid. The guide manager is told when the window shows and hides.
 */
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UnityEngine;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using UserInterface.Events;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/EquipGrowUpWindow")]
	public class EquipGrowUpWindow : UIWindow
	{
		[SerializeField]
		private GameObject funBtnRoot = null;
		[SerializeField]
		private UILabel moneyText = null;
		[SerializeField]
		private EquipFusionTemplate equipFusion = null;
		[SerializeField]
		private EquipStrengthenTemplate equipStrengthen = null;
		[SerializeField]
		private EquipStarUpTemplate equipStarUp = null;
		[SerializeField]
		private EquipShowInfoTemplate equipInfo = null;
		[SerializeField]
		private GameObject listView = null;

		private UITabControl tabControl = null;

		/// <summary>
		/// 限制跳转提示框
		/// </summary>
		private LimitWarning limitWarningPart = null;

		//local cache -param data
		private ItemDataBase lastItemData = null;
		
		/// <summary>
		/// Hash of a fixed string, used as this window's guide id. The same value is passed on show
		/// and on hide.
		/// </summary>
		public int GuideWindowID = "EquipGrowUpWindow".GetHashCode();

		protected override bool OnInitialized()
		{
			if (funBtnRoot != null)
			{
				tabControl = funBtnRoot.GetComponent<UITabControl>();
				tabControl.onSwitchGuard += OnSwitchGuard;
			}
			if (equipStrengthen != null)
			{
				equipStrengthen.Init();
			}

			if (equipStarUp != null)
			{
				equipStarUp.Init();
			}

			if (equipFusion != null)
			{
				equipFusion.Init();
			}
			return base.OnInitialized();
		}

		/// <summary>
		/// The first request argument must be the equipment guid as a long. The item is cached in
		/// lastItemData, which UpdatePanel and the tab guard read later.
		/// </summary>
		protected override void OnRefresh()
		{
			//取出数据
			var guid = (long)requestDataArray[0];
			var itemData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetEquip(guid);
			//初始化客户端参数
			lastItemData = itemData;
			//刷新窗口
			UpdateFunPart(tabControl.defaultSelect);
			//调用基类
			base.OnRefresh();
		}
		/// <summary>
		/// Each opening starts on the first tab.
		/// </summary>
		protected override void OnPreShow()
		{
			tabControl.selectIndex = 0;
			base.OnPreShow();
		}
		protected override void OnPostShow()
		{
			GuideManager.Instance.OnWindowShow(GuideWindowID);
			base.OnPostShow();
		}
		protected override void OnUpdate()
		{
			// This is an else-if chain, so at most one flag is handled per frame and the others
			// wait for later frames. Each flag is cleared before UpdatePanel so it is not handled
			// twice. Only star-up and fusion also clear their panel data.
			if(DataProvider.EnvDataMgr.UpdateSourceFlag[0])
			{
				equipStrengthen.PlayEffect();
				DataProvider .EnvDataMgr.UpdateSourceFlag[0] = false;
				UpdatePanel();
			}
			else if(DataProvider.EnvDataMgr.UpdateSourceFlag[1])
			{
				equipStarUp.PlayEffect();
				equipStarUp.ClearData();
				DataProvider .EnvDataMgr.UpdateSourceFlag[1] = false;
				UpdatePanel();
			}
			else if(DataProvider.EnvDataMgr.UpdateSourceFlag[2])
			{
				equipFusion.PlayEffect();
				equipFusion.ClearData();
				DataProvider .EnvDataMgr.UpdateSourceFlag[2] = false;
				UpdatePanel();
			}
			base.OnUpdate();
		}
		protected override void OnPreHide()
		{
			base.OnPreHide();
		}
		/// <summary>
		/// Clears the fusion and star-up selections so the next opening starts without them.
		/// </summary>
		protected override void OnPostHide()
		{
			equipFusion.ClearData();
			equipStarUp.ClearData();
			
			GuideManager.Instance.OnWindowHide(GuideWindowID);
			
			base.OnPostHide();
		}

		protected override Transform DoSearch(string conditionType, object conditionValue)
		{
			// conditionValue is unboxed to int before the type is checked, so callers must pass a
			// boxed int for any condition. Only "Fusion" returns a transform.
			var index = (int)conditionValue;
			if (conditionType == "Fusion")
			{
				return equipFusion.DoSearch(index);
			}
			return null;
		}

		#region 外部接口

		//页签切换
		public void OnTabChanged()
		{
			if (UITabControl.current.value)
			{
				UpdateFunPart(tabControl.selectIndex);
			}
		}

		//显示星级
		public static void ShowStar(GameObject obj, int count, int max)
		{
			// max only works as a switch, and 0 hides every star. Otherwise the first count stars
			// use 03 and the rest use 01, except that a star whose index plus the star total is
			// still below count uses 04. Example: with 5 stars, count 7 gives 04, 04, 03, 03, 03
			// and count 3 gives 03, 03, 03, 01, 01.
			var allStar = obj.GetComponentsInChildren<UISprite>(true);
			int index = 3;
			for (int i = 0; i < allStar.Length; i++)
			{
				if (max == 0)
				{
					allStar[i].gameObject.SetActive(false);
					continue;
				}
				else
				{
					allStar[i].gameObject.SetActive(true);
					if (i < count)
					{
						if (i + allStar.Length < count)
						{
							allStar[i].spriteName = "UI_Common_Star_0" + (index + 1);
						}
						else
						{
							allStar[i].spriteName = "UI_Common_Star_0" + index;
						}

					}
					else
					{
						allStar[i].spriteName = "UI_Common_Star_01";
					}
				}
			}
		}

		public void RefreshData( ItemDataBase itemData)
		{
			// Info is always refreshed. Of the three function panels, only the first active one is
			// refreshed, checked in the order strengthen, star-up, fusion.
			moneyText.text = DataProvider.LocalFullPlayerData.silver_money_.ToString();
			equipInfo.RefreshData(itemData);
			if (equipStrengthen.gameObject.activeSelf)
			{
				equipStrengthen.RefreshData(itemData);
			}
			else if (equipStarUp.gameObject.activeSelf)
			{
				equipStarUp.RefreshData(itemData);
			}
			else if (equipFusion.gameObject.activeSelf)
			{
				equipFusion.RefreshData(itemData);
			}
		}

		public void UpdatePanel()
		{
			// lastItemData must already be set by OnRefresh. Its guid is used to read fresh data.
			var equipData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetEquip(lastItemData.guid_);
			lastItemData = equipData;
			RefreshData(lastItemData);
		}

		#endregion

		#region 内部实现

		//页签切换前调用
		private bool OnSwitchGuard(UITabItem item, int index)
		{
			// Returning false cancels the switch. Tab 1 needs EQUIP_USE. Tab 2 needs
			// EQUIP_STRENGTEN and a quality of at least 2, and its lock message uses the
			// EQUIP_STAR config. A blocked case with no FuncLimitCfg entry falls through, and the
			// switch is allowed.
			var player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			limitWarningPart.gameObject.SetActive(false);
			if (index == 1)	// 融合
			{
				if (false == player.IsGameFunctionEnable(GameFunctionTypes.EQUIP_USE))
				{
					var cfg = FuncLimitCfgHelper.Instance.Get((int)GameFunctionTypes.EQUIP_USE);
					if (null != cfg)
					{
						var text = Localization.Get("Level_Limit_Text" + cfg.open_type_);
						var valueText = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.EQUIP_USE);
						FlyTipsWindow.PushFlyTips(string.Format(text, valueText));
						return false;
					}
				}
			}
			else if (index == 2)	// 强化
			{
				var quality=CalcFunctionHelper.Instance.GetEquipExAttr(EquipAttrType.QUALITY, lastItemData);
				if (player.IsGameFunctionEnable(GameFunctionTypes.EQUIP_STRENGTEN))
				{
					if (quality < 2)
					{
						var cfg = FuncLimitCfgHelper.Instance.Get((int)GameFunctionTypes.EQUIP_STRENGTEN);
						if (null != cfg)
						{
							var text = Localization.Get("Equip_Limit_Text");
							var qualyText = ColorCfgHelper.Instance.GetQualityColor((short)EquipQualityType.GREEN)
							                + Localization.Get("Quality_Text_" + (short)EquipQualityType.GREEN)+"[-]";
							FlyTipsWindow.PushFlyTips(string.Format(text, qualyText));
							return false;
						}
					}
				}
				else
				{
					var cfg = FuncLimitCfgHelper.Instance.Get((int)GameFunctionTypes.EQUIP_STAR);
					if (null != cfg)
					{
						var text = Localization.Get("Level_Limit_Text" + cfg.open_type_);
						var valueText = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.EQUIP_STAR);
						FlyTipsWindow.PushFlyTips(string.Format(text, valueText));
						return false;
					}
				}
			}
			return true;
		}

		private void LimitWarningInit(Object[] items)
		{
			if (null == items)
				return;

			for (int i = 0; i < items.Length; i++)
			{
				// Each GameObject in the array reassigns limitWarningPart, so the last GameObject
				// sets it.
				var obj = items[i] as GameObject;
				if (null == obj)
					continue;
				limitWarningPart = obj.GetComponent<LimitWarning>();
			}
		}

		private void UpdateFunPart(int index)
		{
			// Panel states are set before RefreshData, which picks the panel to refresh by
			// activeSelf. Any index other than 0 to 2 changes no panel and only refreshes.
			limitWarningPart.gameObject.SetActive(false);
			if (index == 0)
			{
				equipInfo.gameObject.SetActive(true);
				listView.gameObject.SetActive(false);
				equipStrengthen.ChangeState(true);
				equipStarUp.ChangeState(false);
				equipFusion.ChangeState(false);
			}
			else if (index == 1)//融合
			{
				listView.gameObject.SetActive(true);
				equipFusion.ChangeState(true);
				equipInfo.gameObject.SetActive(false);
				equipStrengthen.ChangeState(false);
				equipStarUp.ChangeState(false);
			}
			else if (index == 2)//强化
			{
				listView.gameObject.SetActive(true);
				equipStarUp.ChangeState(true);
				equipInfo.gameObject.SetActive(false);
				equipStrengthen.ChangeState(false);
				equipFusion.ChangeState(false);
			}
			RefreshData(lastItemData);
		}
		#endregion
	}
}
