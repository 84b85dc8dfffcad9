/*
 * Shows the WuCan and WanCan states of the eat-chicken activity and computes whether it needs a
 * tag. Every time test starts from a seconds count: the player's login time plus the realtime
 * elapsed since the local login. That count becomes a local clock hour plus 8 and a minute,
 * compared with the start and end hour and minute of GetEatData entries 0 (WuCan) and 1 (WanCan).
 * Claims come from gived_reward_items_, value 0 for WuCan and 1 for WanCan. FlushAllData resets
 * both panels and then shows one state and status text per meal; the press handlers raise
 * EatMeatActivity only while a window is open.
 */
using System;
using UnityEngine;
using CoreSystem.Basis;
using GameObj;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Controls;
using UserInterface.Basis;
using UserInterface.Assistant;
using GameData;
using CoreSystem.Assistant;
using GameObj.Configs;
using UserInterface.Windows;

namespace UserInterface.Windows.Common
{
	public class EatActivityManager : UIDataSource
	{
		/// <summary>
		/// 保存所有的活动配置
		/// </summary>
		public ActivityCfgData activityData = null;
		public FoodTextureStatus WuCan = null;
		public FoodTextureStatus WanCan = null;
		public UILabel WuCanStatusLabel = null;
		public UILabel WanCanStatusLabel = null;
		public UILabel wuCanCfgTime = null ;
		public UILabel wanCanCfgTime = null ;
	    public UIWindow mainWindow = null;
		/// <summary>
		/// Returns true only when a config exists, the time falls in a window, and that window's
		/// meal is unclaimed. Example: claims [0] at a time inside the WanCan window give true.
		/// Inside only the WuCan window they give false.
		/// </summary>
		public static bool CheckTag()
		{
			ActivityCfgData activityData = null;
			bool isWuCan =false;
			bool isWanCan = false;
			ActivityInfo info = DataProvider.ActivityPlayerData;
			ActivityStatus state = null;
			if(info.activity_info.TryGetValue((short)ACTIVITY_TYPE.EAT_CHICKEN,out state))
		    {
			   // A value of 0 marks WuCan as claimed and 1 marks WanCan; other values are ignored.
			   for(int i = 0 ;i < state.gived_reward_items_.Count; i++)
			   {
				   if(state.gived_reward_items_[i] == 0)
				   {
					   isWuCan = true;
				   }
				   else if(state.gived_reward_items_[i] == 1)
				   {
					   isWanCan = true ;
				   }
			   }
		    }
			// The whole activity table is scanned and the last entry keyed by EAT_CHICKEN wins.
			// With no such entry, CheckTag returns false.
			ActivityCfgHelper.Instance.activitys.Begin();
		    while(ActivityCfgHelper.Instance.activitys.Next())
			{
				if(ActivityCfgHelper.Instance.activitys.Key == (short)UserInterface.ACTIVITY_TYPE.EAT_CHICKEN)
				{
					activityData = ActivityCfgHelper.Instance.activitys.Value.data;
				}
			}
			if(activityData != null)
			{
			  // The map's keys 0 and 1 match the claim values used above.
			  Map<short,EatChicken> eatChickenMap = ActivityCfgDataHelp.GetEatData(activityData);
			  EatChicken eatChickenW = null;
			  EatChicken eatChickenWan = null;
			  eatChickenMap.TryGetValue(0,out eatChickenW);
			  eatChickenMap.TryGetValue(1,out eatChickenWan);
			  GameObj.LocalPlayer localplayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			  // Login time plus realtime since the local login, rounded by Convert.ToInt64 rather
			  // than truncated. For example, 1000 plus 12.6 elapsed gives 1013.
			  long sec = localplayer.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
		      // Outside both windows the claim flags are never consulted.
		      if (!isActivityOpenEx_s(sec, eatChickenW.time_, eatChickenWan.time_)) // 如果不在活动时间(不需要检测)
			  {
				  return false;
			  }		
			}
			else
			{
				return false;
			}
			
			// With both meals claimed there is nothing left to flag.
			if(!isWanCan || !isWuCan)
			{
				GameObj.LocalPlayer localplayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
				long sec = localplayer.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
				Map<short,EatChicken> eatChickenMap = ActivityCfgDataHelp.GetEatData(activityData);
				EatChicken eatChickenW = null;
				EatChicken eatChickenWan = null;
				eatChickenMap.TryGetValue(0,out eatChickenW);
				eatChickenMap.TryGetValue(1,out eatChickenWan);
				
			    // Each unclaimed meal is checked against its own window only.
			    if(isActivityOpenEx_s(sec,eatChickenW.time_)  && isWuCan == false)
				 {
					return true;
				 }
			    if(isActivityOpenEx_s(sec,eatChickenWan.time_)  && isWanCan == false)
				 {
					return true;
				 }
			}
			else
			{
			   return false;
			}
		    return false;
		}
		/// <summary>
		/// The epoch is taken in local time before the seconds are added, so Hour is the device's
		/// local hour. Adding 8 gives the value every window comparison uses: a local 3:40 compares
		/// as hour 11, minute 40.
		/// </summary>
		int GetCurHour(long sec)
		{
			
						     DateTime tmpTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
						     tmpTime = tmpTime.ToLocalTime();

							DateTime tmpNewTime = tmpTime.AddSeconds(sec);
							return  tmpNewTime.Hour + 8;  // 确认格式 GMT+1  , 所以需要加8 来保证是 GMT +9
		}
		/// <summary>
		/// Minute of the same local-time conversion; the hour shift does not touch it.
		/// </summary>
		int  GetCurMinute(long sec)
		{
			DateTime tmpTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			tmpTime = tmpTime.ToLocalTime();

			DateTime tmpNewTime = tmpTime.AddSeconds(sec);
			return  tmpNewTime.Minute ;
		}

	    /// <summary>
	    /// True in three cases: the shifted hour equals the start hour and the minute has reached
	    /// the start minute; the hour lies strictly between the start and end hours; or the hour
	    /// equals the end hour with the minute at most the end minute. For an 11:30 to 13:30
	    /// window, 11:40, 12:05 and 13:30 pass, while 11:10 and 13:31 fail.
	    /// </summary>
	    public static bool isActivityOpenEx_s(long sec ,OpenTime val)
		{
			DateTime tmpTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			tmpTime = tmpTime.ToLocalTime();
           
			DateTime tmpNewTime = tmpTime.AddSeconds(sec);
			var hour =tmpNewTime.Hour +8;
			var min = tmpNewTime.Minute;
			if(hour == val.start_time_.hour_)
		    {
				if(min >= val.start_time_.minute_)
				{
					return true;
				}
		    }
		    else
		    {
				if((hour > val.start_time_.hour_ && hour < val.end_time_.hour_))
				{
					return true;
				}
				if((hour == val.end_time_.hour_ && min <=  val.end_time_.minute_))
				{
					return true;
				}
		    }
			return false;
		}

        /// <summary>
        /// Applies the single-window test to wu and then to wan, and is true if either contains the
        /// time.
        /// </summary>
        public static bool isActivityOpenEx_s(long sec, OpenTime wu, OpenTime wan)
        {
			
			DateTime tmpTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			tmpTime = tmpTime.ToLocalTime();

			DateTime tmpNewTime = tmpTime.AddSeconds(sec);
			var hour =tmpNewTime.Hour +8;
			var min = tmpNewTime.Minute;
			if(hour == wu.start_time_.hour_)
		    {
				if(min >= wu.start_time_.minute_)
				{
				    return true;
				}
		    }
		    else
		    {
				if((hour > wu.start_time_.hour_ && hour < wu.end_time_.hour_))
				{
					return true;
				}
				if((hour == wu.end_time_.hour_ && min <=  wu.end_time_.minute_))
				{
					return true;
				}
		    }
			if(hour == wan.start_time_.hour_)
		    {
				if(min >= wan.start_time_.minute_)
				{
				   return true;
				}
		    }
		    else
		    {
				if((hour > wan.start_time_.hour_ && hour < wan.end_time_.hour_))
				{
					return true;
				}
				if((hour == wan.end_time_.hour_ && min <=wan.end_time_.minute_))
				{
					return true;
				}
		    }
			return false;
           
        }
        /// <summary>
        /// Instance copy of the two-window test, called by the press handlers.
        /// </summary>
        bool isActivityOpenEx(long sec, OpenTime wu, OpenTime wan)
        {
			
			DateTime tmpTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			tmpTime = tmpTime.ToLocalTime();

			DateTime tmpNewTime = tmpTime.AddSeconds(sec);
			var hour =tmpNewTime.Hour +8;
			var min = tmpNewTime.Minute;
			if(hour == wu.start_time_.hour_)
		    {
				if(min >= wu.start_time_.minute_)
				{
				    return true;
				}
		    }
		    else
		    {
				if((hour > wu.start_time_.hour_ && hour < wu.end_time_.hour_))
				{
					return true;
				}
				if((hour == wu.end_time_.hour_ && min <=  wu.end_time_.minute_))
				{
					return true;
				}
		    }
			if(hour == wan.start_time_.hour_)
		    {
				if(min >= wan.start_time_.minute_)
				{
				   return true;
				}
		    }
		    else
		    {
				if((hour > wan.start_time_.hour_ && hour < wan.end_time_.hour_))
				{
					return true;
				}
				if((hour == wan.end_time_.hour_ && min <=wan.end_time_.minute_))
				{
					return true;
				}
		    }
			return false;
           
        }

		/// <summary>
		/// Uses fixed windows instead of config: shifted hour 11 from minute 30, all of 12, and 13
		/// before minute 30. The same pattern covers 17 from minute 30, 18, and 19 before minute
		/// 30.
		/// </summary>
		bool isActivityOpen(long sec, OpenTime wu, OpenTime wan)
		{
		   DateTime tmpTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		   tmpTime = tmpTime.ToLocalTime();

		   DateTime tmpNewTime = tmpTime.AddSeconds(sec);
		   if((tmpNewTime.Hour  + 8) == 11)   // 确认格式 GMT+1  , 所以需要加8 来保证是 GMT +9
		   {
			  if(tmpNewTime.Minute >= 30)
			  {
			  	return true;
			  }
			  return false;
		   }
		   if((tmpNewTime.Hour + 8) == 12)
		   {
				return true;
			}
		   if((tmpNewTime.Hour + 8) == 13)
		   {
			  if(tmpNewTime.Minute < 30)
			  {
				return true;
			  }
			  return false;
		   }

		   if((tmpNewTime.Hour + 8) == 17)
		   {
			  if(tmpNewTime.Minute >= 30)
			  {
			    return true;
			  }
			  return false;
		   }
		   if((tmpNewTime.Hour + 8) == 18)
		   {
			  return true;
		   }
		   if((tmpNewTime.Hour  + 8) == 19)
		   {
				if(tmpNewTime.Minute < 30)
				{
				 return true;
				}
				return false;
		   }
		   return false;
		}
		public void init()
		{
		}
		/// <summary>
		/// Hides all four state objects of both meals, so FlushAllData can switch on one state per
		/// meal.
		/// </summary>
		private void ReSetAll()
		{
			WuCan.FoodEaten.SetActive(false);
			WuCan.FoodEatenGray.SetActive(false);
		    WuCan.FoodNotEatGray.SetActive(false);
			WuCan.FoodNotEat.SetActive(false);

			WanCan.FoodEaten.SetActive(false);
			WanCan.FoodEatenGray.SetActive(false);
		    WanCan.FoodNotEatGray.SetActive(false);
			WanCan.FoodNotEat.SetActive(false);
			
		}

	    /// <summary>
	    /// Raises EatMeatActivity with EAT_W_CAN when the time lies in either the WuCan or the
	    /// WanCan window. Claim state is not checked here.
	    /// </summary>
	    void OnPressEatWuCan(UserInterface.Controls.UIEventDispatcher eventDispatcher)
		{
			GameObj.LocalPlayer localplayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			long sec = localplayer.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
			Map<short,EatChicken> eatChickenMap = ActivityCfgDataHelp.GetEatData(this.activityData);
			EatChicken eatChickenW = null;
			EatChicken eatChickenWan = null;
			eatChickenMap.TryGetValue(0,out eatChickenW);
			eatChickenMap.TryGetValue(1,out eatChickenWan);
			if(isActivityOpenEx(sec,eatChickenW.time_,eatChickenWan.time_))
		   {
			    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.EatMeatActivity, (byte)ACTIVITY_EAT_TYPE.EAT_W_CAN);
		   }
		}

		/// <summary>
		/// Same test as OnPressEatWuCan, but sends EAT_WAN_CAN.
		/// </summary>
		void OnPressEatWanCan(UserInterface.Controls.UIEventDispatcher eventDispatcher)
		{
			GameObj.LocalPlayer localplayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			long sec = localplayer.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
			Map<short,EatChicken> eatChickenMap = ActivityCfgDataHelp.GetEatData(this.activityData);
			EatChicken eatChickenW = null;
			EatChicken eatChickenWan = null;
			eatChickenMap.TryGetValue(0,out eatChickenW);
			eatChickenMap.TryGetValue(1,out eatChickenWan);
			if(isActivityOpenEx(sec,eatChickenW.time_,eatChickenWan.time_))
		   {
			    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.EatMeatActivity, (byte)ACTIVITY_EAT_TYPE.EAT_WAN_CAN);
		   }
		}
		/// <summary>
		/// 更新所有的控件的显示
		/// </summary>
		public void FlushAllData()
		{
			this.ReSetAll();

			// mainWindow must be an ActivityWindow, since the cast throws otherwise. Its activity
			// list is refreshed on every flush.
			var window = (ActivityWindow)mainWindow;
		    window.activityListPrefab.Refresh();
			GameObj.LocalPlayer localplayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			long sec = localplayer.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
        	bool isWuCan =false;
			bool isWanCan = false;
			ActivityInfo info = DataProvider.ActivityPlayerData;
			ActivityStatus state = null;
			// Same claim scan as CheckTag: value 0 sets isWuCan and value 1 sets isWanCan.
			if(info.activity_info.TryGetValue((short)ACTIVITY_TYPE.EAT_CHICKEN,out state))
		    {
			   for(int i = 0 ;i < state.gived_reward_items_.Count; i++)
			   {
				   if(state.gived_reward_items_[i] == 0)
				   {
					   isWuCan = true;
				   }
				   else if(state.gived_reward_items_[i] == 1)
				   {
					   isWanCan = true ;
				   }
			   }
		    }
			
			Map<short,EatChicken> eatChickenMap = ActivityCfgDataHelp.GetEatData(this.activityData);
			EatChicken eatChickenW = null;
			EatChicken eatChickenWan = null;
			eatChickenMap.TryGetValue(0,out eatChickenW);
			eatChickenMap.TryGetValue(1,out eatChickenWan);
			wuCanCfgTime.text = "";
			// Labels read hour:minute--hour:minute with only the minute padded. Start 11:5 and end
			// 13:30 give 11:05--13:30, and hour 9 stays 9.
			if(eatChickenW.time_.start_time_.minute_ < 10)
			{
				wuCanCfgTime.text = eatChickenW.time_.start_time_.hour_.ToString() + ":0" +  eatChickenW.time_.start_time_.minute_.ToString();
			}
			else{
				
				wuCanCfgTime.text = eatChickenW.time_.start_time_.hour_.ToString() + ":" +eatChickenW.time_.start_time_.minute_.ToString();
			}
            
			wuCanCfgTime.text += "--";

			if(eatChickenW.time_.end_time_.minute_ < 10)
			{
				wuCanCfgTime.text +=eatChickenW.time_.end_time_.hour_.ToString() + ":0" + eatChickenW.time_.end_time_.minute_.ToString();
			}
			else
			{
				wuCanCfgTime.text += eatChickenW.time_.end_time_.hour_.ToString() + ":"+ eatChickenW.time_.end_time_.minute_.ToString();
			}
			
			
			wanCanCfgTime.text = "";
			if(eatChickenWan.time_.start_time_.minute_ < 10)
			{
				wanCanCfgTime.text = eatChickenWan.time_.start_time_.hour_.ToString() + ":0" +  eatChickenWan.time_.start_time_.minute_.ToString();
			}
			else
			{
				
				wanCanCfgTime.text = eatChickenWan.time_.start_time_.hour_.ToString() + ":" +eatChickenWan.time_.start_time_.minute_.ToString();
			}
            
			wanCanCfgTime.text += "--";

			if(eatChickenWan.time_.end_time_.minute_ < 10)
			{
				wanCanCfgTime.text +=eatChickenWan.time_.end_time_.hour_.ToString() + ":0" + eatChickenWan.time_.end_time_.minute_.ToString();
			}
			else
			{
				wanCanCfgTime.text += eatChickenWan.time_.end_time_.hour_.ToString() + ":"+ eatChickenWan.time_.end_time_.minute_.ToString();
			}
			if(eatChickenW != null && eatChickenWan != null)
			{
			    // 计算当前时间是几点  
			    DateTime tmpTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			    tmpTime = tmpTime.ToLocalTime();

			    DateTime tmpNewTime = tmpTime.AddSeconds(sec);

			    int curHour = tmpNewTime.Hour + 8;   // 确认格式 GMT+1  , 所以需要加8 来保证是 GMT +9
			    // curHour and curMinute drive both branch chains below, which cover every hour:
			    // before the start hour, at it, between, at the end hour and after it.
			    int curMinute = tmpNewTime.Minute;
			    /************************************处理午餐***********************************/
			    if (curHour > eatChickenW.time_.start_time_.hour_ && curHour < eatChickenW.time_.end_time_.hour_)   //中间时间
			    {
				    if(isWuCan)  // 已经领取了
				    {
					// In the middle hours, a claimed meal shows FoodEaten and an unclaimed one
					// shows FoodNotEat with the open prompt.
					WuCan.FoodEaten.SetActive(true);
					WuCanStatusLabel.text = "已吃完";
				    }
				    else
				    {
					WuCan.FoodNotEat.SetActive(true);
					WuCanStatusLabel.text = "快开饭吧";
				    }
			    }
			    else if (curHour == eatChickenW.time_.start_time_.hour_)  // 起始小时
			    {
				    // Within the start hour, minutes before the start minute show the gray
				    // not-eaten state; later minutes show the claimed or open state.
				    if (curMinute < eatChickenW.time_.start_time_.minute_)
				    {
					WuCan.FoodNotEatGray.SetActive(true);
					WuCanStatusLabel.text = "还未到开饭时间";
				    }
				    else // curMinute >= eatChickenW.time_.start_time_.minute_
				    {
					   
					    if(isWuCan)  // 已经领取了
					    {
					    WuCan.FoodEaten.SetActive(true);
					    WuCanStatusLabel.text = "已吃完";
					    }
					    else
					    {
					    WuCan.FoodNotEat.SetActive(true);
					    WuCanStatusLabel.text = "快开饭吧";
					    }
				    }
			    }
			    else if (curHour == eatChickenW.time_.end_time_.hour_)	// 结束小时
			    {
				    // Within the end hour the window counts as open only before the end minute.
				    // From the end minute on, the panel shows the closed state.
				    if (curMinute < eatChickenW.time_.end_time_.minute_)
				    {
					     if(isWuCan)  // 已经领取了
					    {
					    WuCan.FoodEaten.SetActive(true);
					    WuCanStatusLabel.text = "已吃完";
					    }
					    else
					    {
					    WuCan.FoodNotEat.SetActive(true);
					    WuCanStatusLabel.text = "快开饭吧";
					    }
				    }
				    else // curMinute >= eatChickenW.time_.end_time_.minute_
				    {
					    if(isWuCan)  // 已经领取了
					    {
						// Once closed, a claimed meal shows the gray eaten sprite and an unclaimed
						// one shows the missed message.
						WuCan.FoodEatenGray.SetActive(true);
						WuCanStatusLabel.text = "已吃完";
					    }
					    else
					    {
						WuCan.FoodNotEatGray.SetActive(true);
						WuCanStatusLabel.text = "错过了诶，明天早点哟";
					    }
				    }
			    }
			    else if (curHour < eatChickenW.time_.start_time_.hour_)  // 起始小时之前
			    {
				    // Before the start hour, the gray not-eaten state shows whether or not the
				    // meal was claimed.
				    WuCan.FoodNotEatGray.SetActive(true);
				    WuCanStatusLabel.text = "还未到开饭时间";
			    }
			    else if (curHour > eatChickenW.time_.end_time_.hour_) // 结束小时之后
			    {
				     if(isWuCan)  // 已经领取了
					    {
						WuCan.FoodEatenGray.SetActive(true);
						WuCanStatusLabel.text = "已吃完";
					    }
					    else
					    {
						WuCan.FoodNotEatGray.SetActive(true);
						WuCanStatusLabel.text = "错过了诶，明天早点哟";
					    }
			    }

			    /****************************************处理晚餐*******************************/
			    if (curHour > eatChickenWan.time_.start_time_.hour_ && curHour < eatChickenWan.time_.end_time_.hour_)   //中间时间
			    {
				    // The WanCan chain repeats the WuCan rules with its own window and isWanCan.
				    if(isWanCan)  // 已经领取了
				    {
					WanCan.FoodEaten.SetActive(true);
					WanCanStatusLabel.text = "已吃完";
				    }
				    else
				    {
					WanCan.FoodNotEat.SetActive(true);
					WanCanStatusLabel.text = "快开饭吧";
				    }
			    }
			    else if (curHour == eatChickenWan.time_.start_time_.hour_)  // 起始小时
			    {
				    if (curMinute < eatChickenWan.time_.start_time_.minute_)
				    {
					WanCan.FoodNotEatGray.SetActive(true);
					WanCanStatusLabel.text = "还未到开饭时间";
				    }
				    else // curMinute >= eatChickenWan.time_.start_time_.minute_
				    {
					   
					    if(isWanCan)  // 已经领取了
					    {
					    WanCan.FoodEaten.SetActive(true);
					    WanCanStatusLabel.text = "已吃完";
					    }
					    else
					    {
					    WanCan.FoodNotEat.SetActive(true);
					    WanCanStatusLabel.text = "快开饭吧";
					    }
				    }
			    }
			    else if (curHour == eatChickenWan.time_.end_time_.hour_)	// 结束小时
			    {
				    if (curMinute < eatChickenWan.time_.end_time_.minute_)
				    {
					     if(isWanCan)  // 已经领取了
					    {
					    WanCan.FoodEaten.SetActive(true);
					    WanCanStatusLabel.text = "已吃完";
					    }
					    else
					    {
					    WanCan.FoodNotEat.SetActive(true);
					    WanCanStatusLabel.text = "快开饭吧";
					    }
				    }
				    else // curMinute >= eatChickenWan.time_.end_time_.minute_
				    {
					    if(isWanCan)  // 已经领取了
					    {
						WanCan.FoodEatenGray.SetActive(true);
						WanCanStatusLabel.text = "已吃完";
					    }
					    else
					    {
						WanCan.FoodNotEatGray.SetActive(true);
						WanCanStatusLabel.text = "错过了诶，明天早点哟";
					    }
				    }
			    }
			    else if (curHour < eatChickenWan.time_.start_time_.hour_)  // 起始小时之前
			    {
				    WanCan.FoodNotEatGray.SetActive(true);
				    WanCanStatusLabel.text = "还未到开饭时间";
			    }
			    else if (curHour > eatChickenWan.time_.end_time_.hour_) // 结束小时之后
			    {
				     if(isWanCan)  // 已经领取了
					    {
						WanCan.FoodEatenGray.SetActive(true);
						WanCanStatusLabel.text = "已吃完";
					    }
					    else
					    {
						WanCan.FoodNotEatGray.SetActive(true);
						WanCanStatusLabel.text = "错过了诶，明天早点哟";
					    }
			    }
			}
			
		}
	}
}
