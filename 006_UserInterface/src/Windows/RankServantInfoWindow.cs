/*
 * Shows one servant's detail card and lets a horizontal swipe on the portrait step through a list
 * of servants. OnRefresh takes that list from the request data and shows its first entry.
 * RefreshData fills the serialized string fields, loads the portrait and status textures, sets the
 * experience bar, and passes the same servant to the embedded creature info part. The drag
 * listener sums horizontal movement, and the press listener uses that sum on release to move to a
 * neighbouring servant, matched by guid.
 */
using System.Collections.Generic;
using GameCommon;
using GameData;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UnityEngine;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/RankServantInfoWindow")]
	public class RankServantInfoWindow : UIWindow
	{
		/// <summary>
		/// Servants that swipe navigation walks through; replaced on each OnRefresh.
		/// </summary>
		public List<ServantItemData> listServant = null;
		[SerializeField]
		protected GameObject starRoot = null;
		[SerializeField]
		private UITexture servantIcon = null;
		[SerializeField]
		private UITexture servantStateFlag = null;
		[SerializeField]
		private UIProgressBar expProgress = null;
		[SerializeField]
		private List<UISprite> dragObject = new List<UISprite>();

		// binding data
		[SerializeField, HideInInspector]
		protected string servantName = string.Empty;
		[SerializeField, HideInInspector]
		protected string servantLevel = string.Empty;
		[SerializeField, HideInInspector]
		protected string servantJob = string.Empty;
		[SerializeField, HideInInspector]
		protected string servantExp = string.Empty;
		[SerializeField, HideInInspector]
		protected string servantFightPoint = string.Empty;


		private CreatureInfoTemplate creatureInfoPart = null;
		[HideInInspector]
		public Common.MergeServantTemplatecs mergeServantPart = null;

		private string iconPath = "Textures/UI/Head/";
		/// <summary>
		/// Horizontal drag distance summed since the last reset; its sign picks the direction on
		/// release.
		/// </summary>
		private float dragdelta = 0f;
		public ServantItemData servantItemData = null;

		protected override bool OnInitialized()
		{
			if (servantIcon != null)
			{
				UIEventListener.Get(servantIcon.gameObject).onDrag = this.OnDragServantIcon;
				UIEventListener.Get(servantIcon.gameObject).onPress = this.OnChangeServantInfo;
			}
			return base.OnInitialized();
		}

		protected override void OnPreShow()
		{
			base.OnPreShow();
		}
		
		protected override void OnPostShow()
		{
			base.OnPostShow();
		}
		
		protected override void OnRefresh()
		{

			// Slot 0 of the request data must be a List<ServantItemData>. An empty list leaves the
			// current display as it was.
			List<ServantItemData> lstServant = requestDataArray[0] as List<ServantItemData>;
			listServant = lstServant;
			if (listServant.Count != 0)
			{
				RefreshData(lstServant[0]);
			}
			
			base.OnRefresh();
		}
		
		protected override void OnUpdate()
		{
			base.OnUpdate();
		}
		
		protected override void OnPreHide()
		{
			base.OnPreHide();
		}
		
		protected override void OnPostHide()
		{
			base.OnPostHide();
		}

		public void RefreshData(ServantItemData servantItemData)
		{
			this.servantItemData = servantItemData;

			ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);

			string ResPath = "";

			if (cfg != null)
			{
				string headPath = HeadResCfgHelper.Instance.Get(cfg.portrait_id_);
				if (headPath != string.Empty)
					RequestLoad(iconPath + headPath, servantIcon);
			}

			if (servantItemData.status_ == (int)MergeServantState.MergeServantState_Mustache)
			{
					servantStateFlag.gameObject.SetActive(true);
					ResPath = "Textures/UI/Text/T_UI_Text_06.png";
					RequestLoad(ResPath, servantStateFlag);
			}
			else if (servantItemData.status_ == (int)MergeServantState.MergeServantState_Support)
			{
					servantStateFlag.gameObject.SetActive(true);
					ResPath = "Textures/UI/Text/T_UI_Text_05.png";
					RequestLoad(ResPath, servantStateFlag);
			}
			else
			{
				servantStateFlag.gameObject.SetActive(false);
			}

			// Shows current over required experience, e.g. "30/120"; the same required value
			// divides the progress bar below.
			servantExp = servantItemData.level_expr_ + "/" + GameObj.Configs.LevelExpCfgHelper.Instance.GetServantExp(servantItemData);

			// Assist attributes are recomputed from the whole servant bag before the fight point
			// is derived from them.
			LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			CalcFunctionHelper.Instance.CalcTotalAssistData(player.FullPlayerData.servant_bag_data_.items_, player.TotalAssistAttrs);

			servantFightPoint = CalcFunctionHelper.Instance.GetServantFightPoint(servantItemData, player.TotalAssistAttrs).ToString();
			servantJob = Localization.Get("JobName" + cfg.job_);
			servantLevel = "Lv. " + servantItemData.level_;
			// A nonzero gradation is appended to the quality-colored name; gradation 2 adds "+2".
			if (servantItemData.gradation_ != 0)
				servantName = GameObj.Configs.ColorCfgHelper.Instance.GetQualityColor((short)cfg.quality_) + cfg.name_ + "+" + servantItemData.gradation_;
			else
				servantName = GameObj.Configs.ColorCfgHelper.Instance.GetQualityColor((short)cfg.quality_) + cfg.name_;

			// 显示星级
			ShowStar(servantItemData.grade_, starRoot);

			// 处理拖拽按钮的显示和隐藏
			List<ServantItemData> lstServant = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetAllServant();

			// Both arrows start visible. They are hidden at the ends of the player's full servant
			// list, matched by class_id_, so the first servant has no left arrow and the last has
			// no right arrow.
			dragObject[0].gameObject.SetActive(true);
			dragObject[1].gameObject.SetActive(true);
			if (lstServant[0].class_id_ == servantItemData.class_id_)
			{
				dragObject[0].gameObject.SetActive(false);
			}
			if (lstServant[lstServant.Count - 1].class_id_ == servantItemData.class_id_)
			{
				dragObject[1].gameObject.SetActive(false);
			}
			BeginLoad();
			// With one float operand the ratio stays fractional; 30 of 120 experience sets the bar
			// to 0.25.
			expProgress.value = servantItemData.level_expr_ / System.Convert.ToSingle(GameObj.Configs.LevelExpCfgHelper.Instance.GetServantExp(servantItemData));
			// Pushes the string fields assigned above into their bound labels, so it must come
			// after those assignments.
			RefreshDataBinders(UIDataRefreshRate.WindowRefresh);

			// 刷新信息
			creatureInfoPart.RefreshData(servantItemData);
			creatureInfoPart.gameObject.SetActive(true);
		}

		public GameObject GetGuideEquipByPos(int index)
		{
			return creatureInfoPart.GetGuideObj(index);
		}
		
		/// <summary>
		/// Initialises the CreatureInfoTemplate of each GameObject among the loaded items and
		/// attaches this window. If there are several items, the last one stays in
		/// creatureInfoPart.
		/// </summary>
		private void CreatureInfoInit(Object[] items)
		{
			if (items == null)
				return;
			for (int i = 0; i < items.Length; ++i)
			{
				GameObject part = items[i] as GameObject;

				if (part == null)
					continue;
				creatureInfoPart = part.GetComponent<CreatureInfoTemplate>();

				creatureInfoPart.Init();
				creatureInfoPart.SetWindow(this);
				// 切断CreatureHead的点击交互
				BoxCollider[] coliders = creatureInfoPart.GetComponentsInChildren<BoxCollider>(true);
				for (int j = 0; j < coliders.Length; ++j)
				{
					coliders[j].enabled = false;
				}
			}
		}

		private void OnDragServantIcon(GameObject go, Vector2 delta)
		{
			dragdelta += delta.x;
		}

		/// <summary>
		/// flag is false on release. While IsCompleted() is false the swipe is discarded. A sum
		/// above 10 finds the shown servant by guid_ in listServant: a positive sum shows the
		/// previous servant, a negative sum shows the next, and at either end nothing changes. The
		/// sum is then cleared. A sum of 10 or less is kept and adds to the next drag.
		/// </summary>
		private void OnChangeServantInfo(GameObject go, bool flag)
		{
			if (flag == false)
			{
				if (!IsCompleted())
				{
					dragdelta = 0f;
					return;
				}
				if (Mathf.Abs(dragdelta) > 10)
				{
					for (int i = 0; i < listServant.Count; ++i)
					{
						if (listServant[i].guid_ == servantItemData.guid_)
						{
							if (dragdelta > 0f && i - 1 >= 0)
							{
								RefreshData(listServant[i - 1]);
								creatureInfoPart.RefreshData(listServant[i - 1]);
							}
							else if (dragdelta < 0f && i + 1 < listServant.Count)
							{
								RefreshData(listServant[i + 1]);
								creatureInfoPart.RefreshData(listServant[i + 1]);
							}
							break;
						}
					}
					dragdelta = 0;
				}
			}
		}

		// 抽离星级显示
		private void ShowStar(int num, GameObject starRoot)
		{
			if (starRoot == null)
				return;
			ServantMiscData miscData = ServantCfgHelper.Instance.servant_misc_cfg_;
			UISprite[] starSprite = starRoot.GetComponentsInChildren<UISprite>(true);
			string starLight = string.Empty;
			string starDim = string.Empty;
			int flag = 0;
			for (int j = 0; j < miscData.max_servant_grade_ / 5; ++j)
			{
				if (num <= j * 5 + 5)
				{
					starDim = "UI_Common_Star_0" + (j + 1);
					starLight = "UI_Common_Star_0" + (j + 2);
					flag = j;
					break;
				}
			}
			
			for (int i = 0; i < starSprite.Length; ++i)
			{
				if (i + flag * 5 < num)
					starSprite[i].spriteName = starLight;
				else
					starSprite[i].spriteName = starDim;
			}
		}
	}
}
