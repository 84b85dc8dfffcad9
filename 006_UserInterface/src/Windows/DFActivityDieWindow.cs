/*
 * Death screen for the tower-defense activity, offering to give up, to leave, or to pay for a
 * respawn. OnPreShow sets the static isDie flag and fills the labels from the local player's
 * defend data and the activity config. OnRecover repeats the same cost lookup to check the
 * player's money before raising DF_RECOVER. OnExit gives up, while OnTemExit either leaves the
 * room or, when the static isSafe is set, just hides this window. When the player has no
 * defend-activity status, both the cost check and the display fall back to the first respawn
 * entry.
 */
using UnityEngine;
using System;

using GameObj.Configs;
using CoreSystem;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/DFActivityDieWindow")]
	public class DFActivityDieWindow : UIWindow
	{
		public UILabel 			attackRate 			= null;
		public UILabel 			defendRate 			= null;
		public UILabel 			hpRate 				= null;
		public UILabel 			currentDimNum 		= null;
		public UILabel 			currentLayer 		= null;
		public UISlider 		sliderObject 		= null;
		public UILabel 			sliderRate 			= null;

		public UILabel 			recoverNum 			= null;
		public UILabel 			recoverCost 		= null;
		public UILabel 			myGold 				= null;
		public UILabel 			mySilver 			= null;
		public UILabel 			rewardDim 			= null;

		public GameObject 		goldTex 		= null;
		public GameObject 		sliderTex 		= null;

		/// <summary>
		/// Static flags shared across windows: OnPreShow and OnTemExit set isDie, and isSafe
		/// decides which path OnTemExit takes.
		/// </summary>
		public static bool 		isDie 				= false;
		public static bool 		isSafe 				= false;
		
		private void OnExit(UIEventDispatcher sender)
		{
			// Giving up marks the activity window as open again and clears the entered-defend flag
			// before DF_GIVEUP is raised.
			DFActivityMainWindow.isEnterDefend = false;
			ActivityWindow.isDFActivityOpen = true;
			Hide();
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.DF_GIVEUP);
		}
		
		private void OnTemExit(UIEventDispatcher sender)
		{
			if(!isSafe)
			{
				UIManager.ClearRollback();
				
				isDie = true;
				ActivityWindow.isDFActivityOpen = false;
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
			}
			else if(null != UIManager.Window<DFActivityDieWindow>())
			{
				UIManager.Window<DFActivityDieWindow>().Hide();
			}
		}
		
		private void OnNext(UIEventDispatcher sender)
		{
		}

		private void OnRecover(UIEventDispatcher sender)
		{
			// 判断复活次数剩余情况
			ActivityDefendData setting_data = ActivityCfgHelper.Instance.Get(1).activity as ActivityDefendData;
			DefendActivityData data = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;
			// Stops with a tip once the respawn count has reached the configured maximum.
			if(data.respawn_count_ == setting_data.respawn_data_.max_respawn_count_)
			{
				FlyTipsWindow.PushFlyTips ("复活次数已达上限");
				return;
			}

			// 取钱属性
			ActivityInfo player_data = DataProvider.ActivityPlayerData;
			ActivityStatus temp_status = null;
			if (player_data.activity_info.TryGetValue((short)ACTIVITY_CLASS_ID.DEFEND_ACTIVITY, out temp_status))
			{
				// The cost entry is keyed by the number of the next respawn, so a player with 2
				// respawns pays entry 3.
				RespawnExpendData _data = setting_data.respawn_data_.respawn_expends_[(short)(data.respawn_count_+1)];

				// The larger of the two prices decides the currency. Gold 0 and silver 5000 checks
				// silver against 5000, while equal prices check gold.
				long need_money = Math.Max(_data.gold_, _data.silver_);
				if (need_money == _data.gold_)
				{
					if (DataProvider.LocalFullPlayerData.gold_money_ < need_money)
					{
						FlyTipsWindow.PushFlyTips ("元宝不足");
						return;
					}
				}
				else
				{
					if (DataProvider.LocalFullPlayerData.silver_money_ < need_money)
					{
						FlyTipsWindow.PushFlyTips ("银币不足");
						return;
					}
				}
			}
			else // 获得默认复活属性
			{
				// Without a status, the first respawn's cost is used and checked in the same way.
				RespawnExpendData setting = setting_data.respawn_data_.respawn_expends_[1];
				long need_money = Math.Max(setting.gold_, setting.silver_);
				if (need_money == setting.gold_)
				{
					if (DataProvider.LocalFullPlayerData.gold_money_ < need_money)
					{
						FlyTipsWindow.PushFlyTips ("元宝不足");
						return;
					}
				}
				else
				{
					if (DataProvider.LocalFullPlayerData.silver_money_ < need_money)
					{
						FlyTipsWindow.PushFlyTips ("银币不足");
						return;
					}
				}
			}
			
			Hide();
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.DF_RECOVER);
		}
		
		protected override void OnPreShow()
		{
			isDie = true;

			FlushAll();
			
			base.OnPreShow();
		}

		private void FlushAll()
		{
			// 获取玩家数据
			DefendActivityData player_data = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;
			currentDimNum.text = player_data.stone_.ToString();
			
			ActivityDefendData setting_data = ActivityCfgHelper.Instance.Get(1).activity as ActivityDefendData;
			
			// 显示属性
			ActivityInfo data = DataProvider.ActivityPlayerData;
			ActivityStatus temp_status = null;
			goldTex.SetActive(false);
			sliderTex.SetActive(false);
			if (data.activity_info.TryGetValue((short)ACTIVITY_CLASS_ID.DEFEND_ACTIVITY, out temp_status))
			{
				currentLayer.text = "当前 " + temp_status.cur_count_.ToString() + " 层";
				recoverNum.text = player_data.respawn_count_.ToString() + "/" + setting_data.respawn_data_.max_respawn_count_.ToString();

				RespawnExpendData _data = setting_data.respawn_data_.respawn_expends_[(short)(player_data.respawn_count_+1)];
				recoverCost.text = "X" + Math.Max(_data.gold_, _data.silver_).ToString();

				// The icon follows whether gold_ is nonzero. This matches OnRecover's choice of
				// currency whenever only one of the two prices is set.
				if (_data.gold_ != 0)
				{
					goldTex.SetActive(true);
				}
				else
				{
					sliderTex.SetActive(true);
				}
			}
			else // 获得默认复活属性
			{
				currentLayer.text = "当前 0 层";
				recoverNum.text = "0/" + setting_data.respawn_data_.max_respawn_count_.ToString();

				RespawnExpendData setting = setting_data.respawn_data_.respawn_expends_[1];
				recoverCost.text = "X" + Math.Max(setting.gold_, setting.silver_).ToString();

				if (setting.gold_ != 0)
				{
					goldTex.SetActive(true);
				}
				else
				{
					sliderTex.SetActive(true);
				}
			}
			
			sliderRate.text = "0%";
			
			//属性文字显示
			double attack_temp = player_data.atk_addition_ / 100.0;
			double defend_temp = player_data.def_addition_ / 100.0;
			double hp_temp = player_data.hp_addition_ / 100.0;
			
			string out_a = string.Format("{0:F}", attack_temp);
			attackRate.text = "攻击 + " + out_a + "%";
			
			string out_d = string.Format("{0:F}", defend_temp);
			defendRate.text = "防御 + " + out_d + "%";
			
			string out_h = string.Format("{0:F}", hp_temp);
			hpRate.text = "气血上限 + " + out_h + "%";
			
			// 收获
			myGold.text = "X" + DataProvider.LocalFullPlayerData.gold_money_.ToString();
			mySilver.text = "X" + DataProvider.LocalFullPlayerData.silver_money_.ToString();
			// The stone reward label comes from the config, not from the player's state.
			rewardDim.text = setting_data.respawn_data_.respawn_reward_stone_.ToString() + "个";
		}
	}
}
