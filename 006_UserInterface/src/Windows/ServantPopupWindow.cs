/*
 * Popup that shows one servant's attributes. OnRefresh takes a ServantItemData and two ints from
 * the request data. It fills the cached strings (quality-colored name, power, attack, defense, HP,
 * job, description, obtain info and quality texture name), loads the state and head textures, and
 * chooses which of two button groups to show. Each button hides the window and raises an event:
 * one passes the servant's guid, the other passes back the two ints. Both handlers are dropped on
 * shutdown.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using GameObj;
using GameObj.Configs;

namespace UserInterface.Windows
{
	/// <summary>
	/// 武将属性界面
	/// </summary>
	[AddComponentMenu("SylaNo/UIWindows/ServantPopupWindow")]
	public sealed class ServantPopupWindow: UIWindow
	{	
		/// <summary>
		/// A value of -1 means no formation context. OnRefresh overwrites both from the request
		/// data, and OnChangeServant hands them back.
		/// </summary>
		private int m_OpenServantFlag = -1;
		private int m_LastSelectIndex = -1;
		
		[SerializeField]
		private UITexture m_IconTexture = null;
		
		private ServantItemData m_ServantItemData = null;
		
		[SerializeField]
		private UITexture m_StateTexture = null;
		[SerializeField]
		private List<GameObject> m_Type = new List<GameObject>();
		
		/// <summary>
		/// Raised by OnChangeServant with the last select index first and the open flag second.
		/// </summary>
		public Param2Handler<int,int> SelectFormationServantEvent;
		/// <summary>
		/// Raised by OnLookoverServant with the guid of the servant shown.
		/// </summary>
		public Param1Handler<long> LookoverServantEvent;
		
		#region CachedData

		/// <summary>
		/// 武将职业
		/// </summary>
		[SerializeField, HideInInspector]
		internal string m_ServantJob = string.Empty;
		
		/// <summary>
		/// 获得方式
		/// </summary>
		[SerializeField, HideInInspector]
		internal string m_Information = string.Empty;
		
		/// <summary>
		/// 武将名字
		/// </summary>
		[SerializeField, HideInInspector]
		internal string m_ServantName = string.Empty;

		/// <summary>
		/// 武将品质
		/// </summary>
		[SerializeField, HideInInspector]
		internal string m_Quality = string.Empty;
		
		/// <summary>
		/// 攻击
		/// </summary>
		[SerializeField, HideInInspector]
		internal string m_Attack = string.Empty;
		
		/// <summary>
		/// 防御
		/// </summary>
		[SerializeField, HideInInspector]
		internal string m_Defense = string.Empty;
		
		/// <summary>
		/// 体力
		/// </summary>
		[SerializeField, HideInInspector]
		internal string m_HP = string.Empty;

		
		/// <summary>
		/// 武将描述
		/// </summary>
		[SerializeField, HideInInspector]
		internal string m_Description = string.Empty;
		
		/// <summary>
		/// 战力
		/// </summary>
		[SerializeField, HideInInspector]
		internal string m_Power = string.Empty;


		#endregion CachedData
		
		#region 交互
		
		/// <summary>
		/// Hides first, then reports the guid of the servant set by the last OnRefresh.
		/// </summary>
		void OnLookoverServant(UIEventDispatcher sender)
		{
			Hide ();
			if(LookoverServantEvent != null)
			{
				LookoverServantEvent.Invoke (m_ServantItemData.guid_);
			}
		}
		void OnChangeServant(UIEventDispatcher sender)
		{
			Hide ();
			if(SelectFormationServantEvent != null)
			{
				SelectFormationServantEvent.Invoke(m_LastSelectIndex,m_OpenServantFlag );
			}
		}
		

		#endregion 交互
		
		protected override void OnRefresh()
		{
			// The request data must hold a ServantItemData followed by two boxed ints; the int
			// casts throw if either slot holds another type.
			m_ServantItemData = requestDataArray[0] as ServantItemData;
			m_OpenServantFlag = (int)requestDataArray[1];
			m_LastSelectIndex = (int)requestDataArray[2];
			
			GameObj.Assistant.CalcFunctionHelper calcHelper = GameObj.Assistant.CalcFunctionHelper.Instance;
			ServantAttrCfg serAttrCfg = ServantCfgHelper.Instance.GetAttrCfg (m_ServantItemData.class_id_);
			// The name is prefixed with the quality color string from ColorCfgHelper.
			m_ServantName = ColorCfgHelper.Instance.GetQualityColor((short)serAttrCfg.quality_) + serAttrCfg.name_;
			string stateTexPath = string.Empty;
			// Status 1 and status 2 each load their own state label texture; any other status
			// hides that texture.
			if(m_ServantItemData.status_ == 1)
			{
				m_StateTexture.gameObject.SetActive(true);
				stateTexPath = "Textures/UI/Text/T_UI_Text_06.png";
				RequestLoad(stateTexPath,m_StateTexture);
			}
			else if(m_ServantItemData.status_ == 2)
			{
				m_StateTexture.gameObject.SetActive(true);
				stateTexPath = "Textures/UI/Text/T_UI_Text_05.png";
				RequestLoad(stateTexPath,m_StateTexture);
			}
			else
			{
				m_StateTexture.gameObject.SetActive(false);
			}
			

			string headHiroTextPath = HeadResCfgHelper.Instance.Get(serAttrCfg.portrait_id_);
			// An empty portrait path skips the head texture load.
			if (headHiroTextPath != string.Empty)
			{				
				this.RequestLoad("Textures/UI/Head/" + headHiroTextPath, m_IconTexture);
				this.BeginLoad();
			}
			LocalPlayer local = Data.DataProvider.SceneObjProvider.GetRealLocalPlayer ();
			// Assist attributes from all bag servants are summed into TotalAssistAttrs first,
			// because this servant's fight point is computed from them.
			calcHelper.CalcTotalAssistData (local.FullPlayerData.servant_bag_data_.items_, local.TotalAssistAttrs);
			m_Power = calcHelper.GetServantFightPoint (m_ServantItemData, local.TotalAssistAttrs).ToString();
			// Attack, defense and HP take no servant argument; they are read from the helper after
			// the fight-point call for this servant.
			m_Attack = calcHelper.GetAttrCalcResult (AttrTypes.Phy_Att).ToString();
			m_Defense = calcHelper.GetAttrCalcResult (AttrTypes.Phy_Def).ToString();
			m_HP = calcHelper.GetAttrCalcResult (AttrTypes.Hp_Max).ToString();
			m_ServantJob = Localization.Get("JobName" + serAttrCfg.job_.ToString());
			
			ServantExtraDetail extraDetail = ServantCfgHelper.Instance.GetServantExtraDetail(m_ServantItemData.class_id_);
			// Without an extra detail entry, description and information keep whatever values the
			// previous refresh left.
			if(extraDetail != null)
			{
				m_Description = extraDetail.description_;
				m_Information = extraDetail.feature_;
			}
			// Quality selects a texture name by suffix; for example, quality 2 gives T_UI_Text_32.
			m_Quality = "T_UI_Text_3" + serAttrCfg.quality_.ToString();
			// The pair (-1, -1) shows the m_Type[1] group; any other pair shows m_Type[0].
			if(m_OpenServantFlag == -1 && m_LastSelectIndex == -1)
			{
				m_Type[0].SetActive(false);
				m_Type[1].SetActive(true);
			}
			else
			{
				m_Type[0].SetActive(true);
				m_Type[1].SetActive(false);
			}
			
			base.OnRefresh();
		}
		
		
		/// <summary>
		/// Drops both handlers so a later opening does not call subscribers left from this one.
		/// </summary>
		protected override void OnShutdown ()
		{		
			SelectFormationServantEvent = null;
			LookoverServantEvent = null;
		}
	
	}
}
