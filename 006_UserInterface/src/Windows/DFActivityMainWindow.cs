/*
 * Main panel of the tower-defense activity between floors. It shows the player's stone count,
 * current floor, bought attribute bonuses, HP rate, the advance option, and up to four
 * stone-priced attribute purchases. OnPreShow and OnUpdate both lead to FlushAll; OnUpdate polls
 * the player's defend data each frame and refreshes only when a bonus or the HP rate has changed.
 * Purchase buttons raise DF_BUG_ATTR with a commodity type. OnNext hides the panel and sets the
 * static isEnterDefend, OnExit leaves the room, and OnDFActivityMatch opens DFActivityAniWindow to
 * advance.
 */
using UnityEngine;

using GameObj;
using GameObj.Configs;
using CoreSystem;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;

namespace UserInterface.Windows
{
	/// <summary>
	/// Per-offer UI references; FlushAll finds each offer by its GameObject name, aAttrList to
	/// dAttrList.
	/// </summary>
	public class AttrList : MonoBehaviour
	{
		public UILabel 				buttonLabel 		= null;
		public UILabel 				dimNum 				= null;
		public UILabel 				statusLabel 		= null;
		public UIButtonControl 		btnObject 			= null;
	}

	[AddComponentMenu("SylaNo/UIWindows/DFActivityMainWindow")]
	public class DFActivityMainWindow : UIWindow
	{
		/// <summary>
		/// Last values shown, compared in OnUpdate to detect changes. The bonus caches are shorts,
		/// so the player values are cast down when they are stored.
		/// </summary>
		private short 			signHp 				= 0;
		private short			signAttack			= 0;
		private short			signDefend			= 0;
		private double			curHp				= 0;

		public UILabel 			attackRate 			= null;
		public UILabel 			defendRate 			= null;
		public UILabel 			hpRate 				= null;
		public UILabel 			currentDimNum 		= null;
		public UILabel 			currentLayer 		= null;
		public UISlider 		sliderObject 		= null;
		public UILabel 			sliderRate 			= null;
		
		/// <summary>
		/// Static so that other windows can read and reset it: OnNext sets it, while OnExit and
		/// DFActivityDieWindow.OnExit clear it.
		/// </summary>
		public static bool 		isEnterDefend 		= false;

		public GameObject		runTimeObject 		= null;

		private bool			isPress1			= false;
		private bool			isPress2			= false;
		private bool			isPress3			= false;
		private bool			isPress4			= false;

		public UILabel 			matchLabel 			= null;
		public UISprite			matchBtn			= null;

		/// <summary>
		/// Each purchase handler only raises the request with its commodity type. The labels change
		/// only when OnUpdate sees the player's bonus values change.
		/// </summary>
		private void OnPressHp(UIEventDispatcher sender)
		{
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.DF_BUG_ATTR, (short)ECommodityType.ECT_MAXHP);
			isPress4 = true;
		}

		private void OnPressAttack(UIEventDispatcher sender)
		{
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.DF_BUG_ATTR, (short)ECommodityType.ECT_ATTACK);
			isPress2 = true;
		}
		
		private void OnPressDefend(UIEventDispatcher sender)
		{
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.DF_BUG_ATTR, (short)ECommodityType.ECT_DEFEND);
			isPress3 = true;
		}
		
		private void OnRecoverHp(UIEventDispatcher sender)
		{
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.DF_BUG_ATTR, (short)ECommodityType.ECT_CURHP);
			isPress1 = true;
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();

			// 判断文本是否刷新
			DefendActivityData player_data = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;
			// Checked every frame, so that FlushAll, which walks all offer buttons, runs only when
			// a bonus or the HP rate differs from the cached copy.
			if(signAttack != player_data.atk_addition_ || signDefend != player_data.def_addition_
			   || signHp != player_data.hp_addition_ || curHp != player_data.hp_rate_)
			{
				FlushAll();
				signAttack = (short)player_data.atk_addition_;
				signDefend = (short)player_data.def_addition_;
				signHp = (short)player_data.hp_addition_;
				curHp = player_data.hp_rate_;
			}
		}
		
		private void OnExit(UIEventDispatcher sender)
		{
			// Clears the rollback history and both activity flags before asking to leave the room.
			UIManager.ClearRollback();
			ActivityWindow.isDFActivityOpen = false;
			isEnterDefend = false;
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
		}
		
		private void OnNext(UIEventDispatcher sender)
		{
			isEnterDefend = true;
			UIManager.ClearRollback();
			Hide();
		}
		
		protected override void OnPreShow()
		{
			base.OnPreShow();
			
			isPress1 = false;
			isPress2 = false;
			isPress3 = false;
			isPress4 = false;
			
			ActivityWindow.isDFActivityOpen = true;

			FlushAll();
		}

		public void FlushAll()
		{
			DefendActivityData player_data = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;
			currentDimNum.text = player_data.stone_.ToString();
			
			ActivityInfo data = DataProvider.ActivityPlayerData;
			ActivityStatus temp_status = null;
			if (data.activity_info.TryGetValue((short)ACTIVITY_CLASS_ID.DEFEND_ACTIVITY, out temp_status))
			{
				currentLayer.text = "当前 " + temp_status.cur_count_.ToString() + " 层";
			}
			else
			{
				currentLayer.text = "当前 0 层";
			}
			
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
			
			// hp_rate_ is in hundredths of a percent and is truncated: 7550 shows 75% and sets the
			// slider to 0.75.
			int rate = player_data.hp_rate_;
			rate = rate / 100;
			sliderRate.text = rate.ToString() + "%";
			sliderObject.value = (float)rate / 100.0f;
			
			// 兑换列表判断匹配

			ActivityDefendData setting_data = ActivityCfgHelper.Instance.Get(1).activity as ActivityDefendData;
			DefendActivityData player_player = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;

			// Without an activity status none of the three branches runs, so the advance label and
			// button keep whatever they showed last.
			if (temp_status != null)
			{
				if (temp_status.done_count_ > setting_data.minimum_upper_floor_ && !player_player.has_move_forward_)
				{
					// The offered target is ten floors below the best floor reached, so with
					// done_count_ 25 the label reads 15. The button turns gray once the player has
					// advanced, or when done_count_ does not exceed minimum_upper_floor_.
					matchLabel.text = "推进至[00ff00]" + (temp_status.done_count_ - 10).ToString() + "[-]层";
					matchBtn.color = Color.white;
				}
				else if (temp_status.done_count_ <= setting_data.minimum_upper_floor_ && !player_player.has_move_forward_)
				{
					matchLabel.text = "推进至0层";
					matchBtn.color = Color.gray;
				}
				else if (player_player.has_move_forward_)
				{
					matchLabel.text = "已到达目标层数";
					matchBtn.color = Color.gray;
				}
			}
			
			// 显示兑换内容
			CoreSystem.Basis.Map<short, DragonTowerCommodityData> commodities = setting_data.commodities_;
			
			// Inactive children are included so that every offer slot is found even while it is
			// hidden.
			AttrList[] op_buttons = runTimeObject.GetComponentsInChildren<AttrList>(true);
			// Commodity keys 0 to 3 map to slots aAttrList to dAttrList, and keys from 4 on have
			// no slot and are skipped. The map is looked up by consecutive keys starting from 0.
			for (short i = 0; i < commodities.Count; ++i)
			{
				DragonTowerCommodityData commodity_data = commodities[i];
				if (i == 0)
				{
					for (int k=0; k < op_buttons.Length; ++k)
					{
						if (op_buttons[k].gameObject.name == "aAttrList")
						{
							op_buttons[k].statusLabel.text = commodity_data.name_;
							// An offer the player cannot afford gets a red price and a disabled
							// button; stone equal to the price counts as affordable.
							if (player_data.stone_ < commodity_data.price_)
							{
								op_buttons[k].dimNum.color = Color.red;
							}
							else
							{
								op_buttons[k].dimNum.color = Color.white;
							}
							op_buttons[k].dimNum.text = "X" + commodity_data.price_.ToString();
							
							if (player_data.stone_ < commodity_data.price_)
							{
								op_buttons[k].btnObject.Disabled = true;
							}
							else
							{
								op_buttons[k].btnObject.Disabled = false;
							}
							
							op_buttons[k].buttonLabel.text = "兑换";
						}
					}
				}
				else if (i == 1)
				{
					for (int k=0; k < op_buttons.Length; ++k)
					{
						if (op_buttons[k].gameObject.name == "bAttrList")
						{
							op_buttons[k].statusLabel.text = commodity_data.name_;
							if (player_data.stone_ < commodity_data.price_)
							{
								op_buttons[k].dimNum.color = Color.red;
							}
							else
							{
								op_buttons[k].dimNum.color = Color.white;
							}
							op_buttons[k].dimNum.text = "X" + commodity_data.price_.ToString();
							
							if (player_data.stone_ < commodity_data.price_)
							{
								op_buttons[k].btnObject.Disabled = true;
							}
							else
							{
								op_buttons[k].btnObject.Disabled = false;
							}
							
							op_buttons[k].buttonLabel.text = "兑换";
						}
					}
				}
				else if (i == 2)
				{
					for (int k=0; k < op_buttons.Length; ++k)
					{
						if (op_buttons[k].gameObject.name == "cAttrList")
						{
							op_buttons[k].statusLabel.text = commodity_data.name_;
							if (player_data.stone_ < commodity_data.price_)
							{
								op_buttons[k].dimNum.color = Color.red;
							}
							else
							{
								op_buttons[k].dimNum.color = Color.white;
							}
							op_buttons[k].dimNum.text = "X" + commodity_data.price_.ToString();
							
							if (player_data.stone_ < commodity_data.price_)
							{
								op_buttons[k].btnObject.Disabled = true;
							}
							else
							{
								op_buttons[k].btnObject.Disabled = false;
							}
							
							op_buttons[k].buttonLabel.text = "兑换";
						}
					}
				}
				else if (i == 3)
				{
					for (int k=0; k < op_buttons.Length; ++k)
					{
						if (op_buttons[k].gameObject.name == "dAttrList")
						{
							op_buttons[k].statusLabel.text = commodity_data.name_;
							if (player_data.stone_ < commodity_data.price_)
							{
								op_buttons[k].dimNum.color = Color.red;
							}
							else
							{
								op_buttons[k].dimNum.color = Color.white;
							}
							op_buttons[k].dimNum.text = "X" + commodity_data.price_.ToString();
							
							if (player_data.stone_ < commodity_data.price_)
							{
								op_buttons[k].btnObject.Disabled = true;
							}
							else
							{
								op_buttons[k].btnObject.Disabled = false;
							}
							
							op_buttons[k].buttonLabel.text = "兑换";
						}
					}
				}
			}
		}

		private void OnDFActivityMatch(UIEventDispatcher sender)
		{
			ActivityStatus temp_status = null;
			ActivityInfo data = DataProvider.ActivityPlayerData;
			ActivityDefendData setting_data = ActivityCfgHelper.Instance.Get(1).activity as ActivityDefendData;
			DefendActivityData play_data = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;

			// Opens the animation only if the status exists, done_count_ exceeds
			// minimum_upper_floor_, the player has not advanced yet, and the target is above the
			// current floor. For example, done 25 and current 12 pass with target 15, but current
			// 15 does not.
			if(data.activity_info.TryGetValue( (short)ACTIVITY_CLASS_ID.DEFEND_ACTIVITY, out temp_status ) && temp_status.done_count_ > setting_data.minimum_upper_floor_ && !play_data.has_move_forward_ && temp_status.done_count_-10 > temp_status.cur_count_)
			{
				UIManager.Show<DFActivityAniWindow>( new object[] { temp_status.done_count_-10 } );
			}
		}
	}
}
