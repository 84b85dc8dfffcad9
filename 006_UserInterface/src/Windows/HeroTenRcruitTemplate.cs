/*
 * Shows or hides a result panel for a ten-count recruit and handles its two buttons. The repeat
 * button checks the recruit window's selected tab to choose which recruit event to raise; the
 * leave button clears the window's gray mask, re-enables the two newTemplatePart buttons and hides
 * the panel.
 */
using UnityEngine;
using System.Collections.Generic;

using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Windows.Common;
using GameObj;
using GameObj.Configs;
using GameCommon;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIElement/HeroTenRcruitTemplate")]
	public class HeroTenRcruitTemplate : UIDataSource
	{
		enum RECRUIT_TYPE
		{
			FREE,
			COST
		}
		public GameObject show_object = null;

		[HideInInspector]
		public List<ServantEmployOutData> servant_list = null;

		public UserInterface.Basis.UIWindow curWin = null;
		public void ShowTemplate()
		{

			show_object.SetActive (true);
		}
		public void HideTemplate()
		{

			show_object.SetActive (false);
		}

		void OnTenRcurit(UIEventDispatcher sender)
		{
			// On tab 0, the recruit window decides whether type 0 may be recruited and which cost
			// type to send; when it may not, a fly tip is shown instead.
			if (UIManager.Window<RecruitWindow> ().tabControl.selectIndex == 0) {
				if(UIManager.Window<RecruitWindow>().isRecruitAllow(0))
				{
					UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_TEST,(byte)0 ,(byte)UIManager.Window<RecruitWindow>().GetRecruitCostType(0));
				}
				else
				{
					FlyTipsWindow.PushFlyTips("美酒不足");
				}
			} else {

				// Any other tab repeats a count-10 recruit using temp_id, which
				// RecruitNewTemplate.OnPressTen sets to the last chosen seek type.
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_SOUL_ONE,(sbyte)RecruitNewTemplate.temp_id,(sbyte)10);


			}

		}

		void OnLeave(UIEventDispatcher sender)
		{
			UIManager.Window<RecruitWindow> ().gray_mask.SetActive (false);
			UIManager.Window<RecruitWindow> ().newTemplatePart._btn_ctrl_1.Disabled = false;
			UIManager.Window<RecruitWindow> ().newTemplatePart._btn_ctrl_2.Disabled = false;
			HideTemplate ();
		}
	}
}
