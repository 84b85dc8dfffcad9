/*
 * Drives the panel for finding a hegemony opponent, drawing whichever of three match states the
 * static curStatus holds. Flush() redraws the local player's counters, costs and fight power, with
 * the opponent area hidden or filled with placeholders. Flush(HegemonyFullData) shows the matched
 * opponent's name, defending servants and resource figures, but only in MATCH_AFTER. The button
 * handlers raise match or cancel events according to curStatus and reset elapseTime, and
 * UpdateClock moves MATCH_PROCESS to MATCH_AFTER once waitSeconds have passed. OnBeginBattle, and
 * matching while under protection, are refused with a tip while hegemony_data.lock_ is non-zero.
 */
using UnityEngine;
using System;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Windows.Common;
using GameObj;
using GameObj.Assistant;
using GameData;
using UserInterface.Data;
using GameObj.Configs;
using CoreSystem;
using UserInterface.Events;

namespace UserInterface.Windows.Common
{
	[AddComponentMenu("SylaNo/UIElement/HegemonyDepartTemplate")]
	public class HegemonyDepartTemplate : UIDataSource
	{
		public UILabel myBattlePoint					= null;
        public UILabel opponentBattlePoint              = null;
        public UILabel resMoney                         = null;
        public UILabel resWood                          = null;
        /// <summary>
        /// Static, so every instance and every other class shares one match state; UpdateClock is
        /// the only transition made in this file, from MATCH_PROCESS to MATCH_AFTER.
        /// </summary>
        public static DEPART_STATUS curStatus           = DEPART_STATUS.MATCH_BEFORE;
		public GameObject heroContainer					= null;
        public GameObject beginBattle                   = null;
        public GameObject abortMatch                    = null;
		
		public UILabel costSP 		     				= null;
		public UILabel battleNum		 				= null;
		public UILabel costMatch							= null;
		public UILabel opponentName						= null;
		public GameObject objectLen						= null;
        public UIWindow curWindow                       = null;

        public GameObject opponentObject                = null;
		
		public GameObject matchAnimation						= null;

		/// <summary>
		/// Static flag that OnMatchPlayer sets true only when cancelling from MATCH_AFTER, and
		/// false for a fresh match or for a cancel from MATCH_PROCESS.
		/// </summary>
		public static bool isAutoSearch					= false;
		
		[HideInInspector]
		public float waitSeconds						= 10.0f;
		
		[HideInInspector]
		public float elapseTime							= 0.0f;
		
		[HideInInspector]
		public int opponentPoint						= 0;
        
        [HideInInspector]
        public HegemonyFullData hegemonyFullData        = null;

        public UILabel playerPoint                      = null;

        public void Init()
        {

        }

        public void Show(bool flag)
        {
            if( this.gameObject.activeSelf != flag )
            {
                this.gameObject.SetActive(flag);
            }
        }

        /// <summary>
        /// Redraws the panel from the local player and config for the current curStatus. All three
        /// branches recompute the fight power, blank the opponent labels and clear every hero slot.
        /// They differ in which buttons and indicator objects are active and in the text of the
        /// action button.
        /// </summary>
        public void Flush()
        {
			battleNum.text = "[fffeac]征次：" + DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.day_match_count_.ToString() + "[-]";


			// The loop overwrites the label on every pass, so it ends up showing the silver cost
			// of the last entry the match_cost_ iteration visits; with no entries the label keeps
			// its old text.
			HegemonyCfgHelper.Instance.misc_data_.match_cost_.Begin();
			while(HegemonyCfgHelper.Instance.misc_data_.match_cost_.Next())
			{
				costMatch.text = HegemonyCfgHelper.Instance.misc_data_.match_cost_.Value.silver_cost_.ToString();
			}

			costSP.text = "[fffeac]消耗耐力：[-] : " + HegemonyCfgHelper.Instance.misc_data_.enter_pay_val_.ToString(); 

            playerPoint.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.point_.ToString();
			
			// Puts the indicator back to no rotation before it is shown or hidden below.
			objectLen.gameObject.transform.rotation = Quaternion.identity;
			objectLen.gameObject.transform.eulerAngles = new Vector3 (0.0f,0.0f,0.0f);

            if( curStatus == DEPART_STATUS.MATCH_BEFORE )
            {
                LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                // The assist totals must be recalculated into player.TotalAssistAttrs before
                // GetPlayerFightPoint reads them.
                CalcFunctionHelper.Instance.CalcTotalAssistData(player.FullPlayerData.servant_bag_data_.items_, player.TotalAssistAttrs);
                myBattlePoint.text = "本方战力 " + CalcFunctionHelper.Instance.GetPlayerFightPoint(player.FullPlayerData, player.TotalAssistAttrs).ToString();
				objectLen.SetActive(true);
                beginBattle.GetComponent<UISprite>().color = Color.gray;
                abortMatch.GetComponent<UISprite>().color = Color.white;
				// Index 0 is the first UILabel under the button, inactive ones included, so the
				// button needs at least one label.
				abortMatch.GetComponentsInChildren<UILabel>(true)[0].text = "匹配对手";

                opponentName.text = "[fffeac]匹配对手：?????[-]";
                resMoney.text = "?????";
                resWood.text = "?????";

                // Every grid slot gets an empty servant, which clears any opponent defenders shown
                // earlier.
                UIGridItem[] itemArray = heroContainer.GetComponentsInChildren<UIGridItem>(true);
                for( int i = 0; i < itemArray.Length; i++ )
                {
                    itemArray[i].SetWindow(this.curWindow);
                    itemArray[i].ShowServantInfo(null,0);
                }

                opponentObject.SetActive(false);


                StopSearchPlayerAnimation();

            }
            else if( curStatus == DEPART_STATUS.MATCH_PROCESS )
            {
                LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                CalcFunctionHelper.Instance.CalcTotalAssistData(player.FullPlayerData.servant_bag_data_.items_, player.TotalAssistAttrs);
                myBattlePoint.text = "本方战力 " + CalcFunctionHelper.Instance.GetPlayerFightPoint(player.FullPlayerData, player.TotalAssistAttrs).ToString();

                //Rotate Animation
				PlaySearchPlayerAnimation();


				objectLen.SetActive(false);
                beginBattle.GetComponent<UISprite>().color = Color.gray;
                abortMatch.GetComponent<UISprite>().color = Color.white;
				abortMatch.GetComponentsInChildren<UILabel>(true)[0].text = "中断匹配";

                opponentName.text = "[fffeac]匹配对手：?????[-]";
                resMoney.text = "?????";
                resWood.text = "?????";

                UIGridItem[] itemArray = heroContainer.GetComponentsInChildren<UIGridItem>(true);
                for( int i = 0; i < itemArray.Length; i++ )
                {
                    itemArray[i].SetWindow(this.curWindow);
                    itemArray[i].ShowServantInfo(null,0);
                }
                opponentObject.SetActive(false);
            }
            else if( curStatus == DEPART_STATUS.MATCH_AFTER )
            {
                LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                CalcFunctionHelper.Instance.CalcTotalAssistData(player.FullPlayerData.servant_bag_data_.items_, player.TotalAssistAttrs);
                myBattlePoint.text = "本方战力 " + CalcFunctionHelper.Instance.GetPlayerFightPoint(player.FullPlayerData, player.TotalAssistAttrs).ToString();
				StopSearchPlayerAnimation();

                objectLen.SetActive(false);
                // The begin-battle sprite is drawn white only in MATCH_AFTER, the one state in
                // which OnBeginBattle acts.
                beginBattle.GetComponent<UISprite>().color = Color.white;
                abortMatch.GetComponent<UISprite>().color = Color.white;
				abortMatch.GetComponentsInChildren<UILabel>(true)[0].text = "中断匹配";

                opponentName.text = "[fffeac]匹配对手：?????[-]";
                resMoney.text = "?????";
                resWood.text = "?????";

                UIGridItem[] itemArray = heroContainer.GetComponentsInChildren<UIGridItem>(true);
                for( int i = 0; i < itemArray.Length; i++ )
                {
                    itemArray[i].SetWindow(this.curWindow);
                    itemArray[i].ShowServantInfo(null,0);
                }

                opponentObject.SetActive(true);
                opponentObject.GetComponentsInChildren<UILabel>(true)[0].text = "对手战力 " + opponentPoint.ToString();
                // Notifies the guide system that matching is complete; both Flush overloads do
                // this in MATCH_AFTER.
                GuideManager.Instance.OnHegemonyMatchingComplete();
            }
        }

        /// <summary>
        /// Gives the same header refresh as Flush() and adds a colour for the stamina cost, then
        /// fills in the opponent only when curStatus is MATCH_AFTER. In the other states it leaves
        /// the opponent area, hero slots and buttons as they were. fullData is read only in that
        /// branch, where it must not be null.
        /// </summary>
        public void Flush( HegemonyFullData fullData )
        {
			battleNum.text = "[fffeac]征次：" + DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.day_match_count_.ToString() + "[-]";
			
			HegemonyCfgHelper.Instance.misc_data_.match_cost_.Begin();
			while(HegemonyCfgHelper.Instance.misc_data_.match_cost_.Next())
			{
				costMatch.text = HegemonyCfgHelper.Instance.misc_data_.match_cost_.Value.silver_cost_.ToString();
			}
			objectLen.gameObject.transform.rotation = Quaternion.identity;
			objectLen.gameObject.transform.eulerAngles = new Vector3 (0.0f,0.0f,0.0f);

			//consume energy text
			if( HegemonyCfgHelper.Instance.misc_data_.enter_pay_val_ > DataProvider.SceneObjProvider.GetRealLocalPlayer().PlayerDataComponent.MaxPower)
			{
				costSP.color = Color.red;
			}
			else
			{
				costSP.color = Color.white;
			}
			
			costSP.text = "[fffeac]消耗耐力：[-] : " + HegemonyCfgHelper.Instance.misc_data_.enter_pay_val_.ToString();


			playerPoint.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.point_.ToString();

			if( curStatus == DEPART_STATUS.MATCH_AFTER )
			{
				LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
				CalcFunctionHelper.Instance.CalcTotalAssistData(player.FullPlayerData.servant_bag_data_.items_, player.TotalAssistAttrs);
				myBattlePoint.text = "本方战力 " + CalcFunctionHelper.Instance.GetPlayerFightPoint(player.FullPlayerData, player.TotalAssistAttrs).ToString();
				StopSearchPlayerAnimation();
				
				objectLen.SetActive(false);
				beginBattle.GetComponent<UISprite>().color = Color.white;
				abortMatch.GetComponent<UISprite>().color = Color.white;
				abortMatch.GetComponentsInChildren<UILabel>(true)[0].text = "匹配对手";
				
				opponentName.text = "[fffeac]匹配对手：" + fullData.player_name_.ToString() + "[-]";

				// Defenders of the buildings keyed 1 to 4 are laid into the grid in key order,
				// with n running on across buildings. The grid must hold at least as many items as
				// there are defenders in total, and slots after the last defender are not cleared
				// here.
				UIGridItem[] itemArray = heroContainer.GetComponentsInChildren<UIGridItem>(true);

				int n = 0;

				//---
				if(fullData.builds_.ContainsKey((sbyte)1) == true) {
					fullData.builds_[(sbyte)1].defend_servants_.Begin();
					while(fullData.builds_[(sbyte)1].defend_servants_.Next() == true) {
						// Only class_id_ is copied from the defender into the new ServantItemData.
						ServantItemData itemData = new ServantItemData();
						itemData.class_id_ = fullData.builds_[(sbyte)1].defend_servants_.Value.classid_;
						itemArray[n].SetWindow(this.curWindow);
						itemArray[n].ShowName(true);
						itemArray[n].ShowServantInfo(itemData,0);

						++n;
					}
				}
				//---
				if(fullData.builds_.ContainsKey((sbyte)2) == true) {
					fullData.builds_[(sbyte)2].defend_servants_.Begin();
					while(fullData.builds_[(sbyte)2].defend_servants_.Next() == true) {
						ServantItemData itemData = new ServantItemData();
						itemData.class_id_ = fullData.builds_[(sbyte)2].defend_servants_.Value.classid_;
						itemArray[n].SetWindow(this.curWindow);
						itemArray[n].ShowName(true);
						itemArray[n].ShowServantInfo(itemData,0);
						
						++n;
					}
					
				}
				//---
				if(fullData.builds_.ContainsKey((sbyte)3) == true) {
					fullData.builds_[(sbyte)3].defend_servants_.Begin();
					while(fullData.builds_[(sbyte)3].defend_servants_.Next() == true) {
						ServantItemData itemData = new ServantItemData();
						itemData.class_id_ = fullData.builds_[(sbyte)3].defend_servants_.Value.classid_;
						itemArray[n].SetWindow(this.curWindow);
						itemArray[n].ShowName(true);
						itemArray[n].ShowServantInfo(itemData,0);
						
						++n;
					}
				}

				//---
				if(fullData.builds_.ContainsKey((sbyte)4) == true) {
					fullData.builds_[(sbyte)4].defend_servants_.Begin();
					while(fullData.builds_[(sbyte)4].defend_servants_.Next() == true) {
						ServantItemData itemData = new ServantItemData();
						itemData.class_id_ = fullData.builds_[(sbyte)4].defend_servants_.Value.classid_;
						itemArray[n].SetWindow(this.curWindow);
						itemArray[n].ShowName(true);
						itemArray[n].ShowServantInfo(itemData,0);
						
						++n;
					}
				}


				double resGoldCount = 0.0;

				double resWoodCount = 0.0;

				// Rates are stored in ten-thousandths, so an own_rate_ of 3000 becomes 0.3.
				double ownRate = (double)HegemonyCfgHelper.Instance.misc_data_.own_rate_ / 10000.0;
				double otherRate = (double)HegemonyCfgHelper.Instance.misc_data_.other_rate_ / 10000.0;



				// Sums over every building, multiplying each warehouse amount by ownRate plus
				// otherRate; key 0 feeds the money label and key 1 the wood label. With rates 3000
				// and 2000 and 1000 in key 0, the money total gains 1000*0.3 + 1000*0.2 = 500.
				fullData.builds_.Begin();
				while(fullData.builds_.Next() == true)
				{
					if(fullData.builds_.Value.resources_warehouse_.ContainsKey( (sbyte)0) == true)
					{
						resGoldCount += (double)fullData.builds_.Value.resources_warehouse_[(sbyte)0] * ownRate + (double)fullData.builds_.Value.resources_warehouse_[(sbyte)0] * otherRate;
					}

					if(fullData.builds_.Value.resources_warehouse_.ContainsKey( (sbyte)1) == true)
					{
						resWoodCount += (double)fullData.builds_.Value.resources_warehouse_[(sbyte)1] * ownRate + (double)fullData.builds_.Value.resources_warehouse_[(sbyte)1] * otherRate;
					}
				}
				
				// The cast truncates toward zero, so 499.9 is shown as 499.
				resMoney.text = ((int)resGoldCount).ToString();
				resWood.text = ((int)resWoodCount).ToString();

				opponentObject.SetActive(true);
				opponentObject.GetComponentsInChildren<UILabel>(true)[0].text = "对手战力 " + opponentPoint.ToString();
				GuideManager.Instance.OnHegemonyMatchingComplete();
			}
        }

        /// <summary>
        /// Adds the real seconds elapsed since the local login to the login time. Convert.ToInt64
        /// rounds the float difference to the nearest whole number, so a login time of 1000 with
        /// 105.6 seconds elapsed gives 1106.
        /// </summary>
        private long GetServerTime()
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			return ( player.GetLoginTime() + System.Convert.ToInt64( Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime ) );
        }

        /// <summary>
        /// Handles the match button, which asks for confirmation first while protect_time_ is later
        /// than now and otherwise acts at once. In MATCH_BEFORE it raises HEGEMONY_DEPART_MATCH, in
        /// MATCH_PROCESS it raises HEGEMONY_DEPART_CANCEL, and in MATCH_AFTER it raises the same
        /// cancel with isAutoSearch set to true.
        /// </summary>
        private void OnMatchPlayer(UIEventDispatcher sender)
        {
            long nowTime = GetServerTime();

            long beginTime = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.protect_time_;
            if (beginTime > nowTime)
            {
                MsgBoxInfo msgInfo = new MsgBoxInfo();
				msgInfo.message = "MsgBox_Message_Warn_Protected";
                msgInfo.type = MsgBoxInfo.ButtonType.OkCancel;
                // The confirmed path makes the same state-based choice as the immediate path, but
                // it checks lock_ first and skips the stamina check.
                MsgBoxWindow.OnOkEvent += delegate(MsgBoxObject itemObject, object itemData)
                {
                    if (DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.lock_ == 0)
                    {
                        elapseTime = 0;
                        if( curStatus == DEPART_STATUS.MATCH_BEFORE )
                        {
                            isAutoSearch = false;
                            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_MATCH);
                        }
                        else if( curStatus == DEPART_STATUS.MATCH_PROCESS )
                        {
                            isAutoSearch = false;
                            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_CANCEL);
                        }
                        else if( curStatus == DEPART_STATUS.MATCH_AFTER )
                        {
                            isAutoSearch = true;
                            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_CANCEL);
                        }
                    }
                    else
                    {
                        FlyTipsWindow.PushFlyTips("你正在被攻击");
                    }
                };
                MsgBoxWindow.Show("HOkCanel", "Warning", msgInfo);
            }
            else
            {
                // Reset before the state check, so a press that is stopped for low stamina still
                // restarts the wait.
                elapseTime = 0;
                LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                if (curStatus == DEPART_STATUS.MATCH_BEFORE)
                {
					// On a shortfall of current power_ against the entry cost, it shows the
					// quick-buy popup and returns without raising any event.
					if(player.FullPlayerData.power_ < HegemonyCfgHelper.Instance.misc_data_.enter_pay_val_)
					{
						//如果玩家没有足够的耐力用来匹配，那么弹出购买耐力的界面
						QuickBuyManager.Instance.ShowItemsNotEnough(600008,null);


						return;
					}

                    isAutoSearch = false;
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_MATCH);
                }
                else if (curStatus == DEPART_STATUS.MATCH_PROCESS)
                {
                    isAutoSearch = false;
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_CANCEL);
                }
                else if (curStatus == DEPART_STATUS.MATCH_AFTER)
                {
                    isAutoSearch = true;
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_CANCEL);
                }
            }
        }

        /// <summary>
        /// Acts only when lock_ is zero and curStatus is MATCH_AFTER. It then re-enables every
        /// BoxCollider under the HegemonyWindow tab control, inactive children included, and opens
        /// HegemonyAttackTargetWindow. In MATCH_BEFORE or MATCH_PROCESS a press does nothing.
        /// </summary>
        private void OnBeginBattle(UIEventDispatcher sender)
        {
            if (DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.lock_ == 0)
            {
                if (curStatus == DEPART_STATUS.MATCH_AFTER)
                {
                    BoxCollider[] bcList = UIManager.Window<HegemonyWindow>().tabControl.gameObject.GetComponentsInChildren<BoxCollider>(true);
                    for( int i = 0; i < bcList.Length; i++ )
                    {
                        bcList[i].enabled = true;
                    }
                    UIManager.Show<HegemonyAttackTargetWindow>();
                }
            }
            else
            {
                FlyTipsWindow.PushFlyTips("你正在被攻击");
            }
        }

        /// <summary>
        /// Raises a cancel only when a search is running or finished. The tab colliders are
        /// re-enabled in every state before curWindow is hidden.
        /// </summary>
        private void OnCloseWindow(UIEventDispatcher sender)
        {
            if (curStatus == DEPART_STATUS.MATCH_PROCESS || curStatus == DEPART_STATUS.MATCH_AFTER)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_CANCEL);
            }
            BoxCollider[] bcList = UIManager.Window<HegemonyWindow>().tabControl.gameObject.GetComponentsInChildren<BoxCollider>(true);
            for( int i = 0; i < bcList.Length; i++ )
            {
                bcList[i].enabled = true;
            }
            curWindow.Hide();
        }
		
		/// <summary>
		/// Shows the search animation object; Flush() calls this only in MATCH_PROCESS.
		/// </summary>
		public void PlaySearchPlayerAnimation()
		{
			matchAnimation.gameObject.SetActive(true);


		} // end

		public void StopSearchPlayerAnimation()
		{
			matchAnimation.gameObject.SetActive(false);

		} // end
		
		/// <summary>
		/// Advances the search timer by Time.deltaTime, so it measures real seconds only if it is
		/// called once per frame. At 60 fps with waitSeconds 10, the switch happens after about 600
		/// calls. Once the state is MATCH_AFTER, further calls do nothing until it is MATCH_PROCESS
		/// again.
		/// </summary>
		public void UpdateClock()
		{
			if(curStatus == DEPART_STATUS.MATCH_PROCESS)
			{
				elapseTime += Time.deltaTime;
				
				if(elapseTime >= waitSeconds)
				{
					curStatus = DEPART_STATUS.MATCH_AFTER;
					// Redraws with the stored opponent data; elapseTime stays at or above
					// waitSeconds until OnMatchPlayer resets it.
					Flush(hegemonyFullData);
				}
				
			} // end if
		}
	}
}
