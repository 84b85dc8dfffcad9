/*
 * Receives the game server's miscellaneous push and reply messages and applies each one to the
 * local player's data, static rank and activity holders, or the open windows. Init registers one
 * static handler per opcode with NetManager, so it has to run before these messages arrive for the
 * handlers to receive them. Every handler takes a pooled message object from MsgPool by its
 * opcode, asks MsgHeader.GetMsg to fill it from the packet buffer, and returns at once when that
 * fails. Most handlers then write the body into World.Instance.RealLocalPlayer and raise a dirty
 * flag so other code redraws. Others refresh a window only when it exists and is shown, or send an
 * RPC back to the server.
 */
using System.Collections.Generic;

using CoreSystem.Basis;
using CoreSystem.Assistant;

using UnityEngine;
using Thrift.Transport;
using Thrift.Protocol;

using GameCommon.Net;
using GameCommon.Pool;

using GameObj;
using GameObj.Configs;
using GameObj.Components;
using GameData.NetMsgDef;

using GameWorld.Scene;

using UserInterface.Data;
using UserInterface.Windows;
using UserInterface.Windows.Common;
using UserInterface.Basis;

namespace GameWorld.NetMsgHandler
{
	/// <summary>
	/// Holds no state of its own: each handler reads the decoded message and writes into shared
	/// singletons such as World, UIManager, RankComponent and the DataProvider managers, so
	/// handlers can run in any order.
	/// </summary>
	static class MiscMsgHandler
	{
		#region 系统方法
		/// <summary>
		/// Binds each opcode to its handler; a message type not listed here never reaches this
		/// class. The two constant spellings (opCode and OpCode) are used as each message type
		/// declares them.
		/// </summary>
		public static void Init()
		{
			//自身数据改变消息
			NetManager.Instance.RegMsgHandler(MsgMiscUpdatePlayerSelfLookingDataGC.opCode, OnSelfLookingDataChange);
			//活动数据变化消息
			NetManager.Instance.RegMsgHandler(MsgMiscActivityChangeGC.OpCode, OnActivityDataChange);
            // Bag pushes carry a change list plus a reason code, applied by OnBagChanges.
            NetManager.Instance.RegMsgHandler(MsgMiscBagDataChangeGC.opCode, OnBagChanges);
			// Servant attribute change push
			NetManager.Instance.RegMsgHandler(MsgMiscServantDataChangeGC.opCode, OnServantChanges);
			// adh change push
			NetManager.Instance.RegMsgHandler(MsgMiscCreatureADHChanges.opCode, OnCreatureADHChanges);
			// Full replacement of the local employ library, handled by
			// OnMiscServantEmployLibUpdates.
			NetManager.Instance.RegMsgHandler(MsgMiscServantEmployLibUpdates.opCode, OnMiscServantEmployLibUpdates);
			//自身所有数据改变消息
			NetManager.Instance.RegMsgHandler(MsgMiscUpdatePlayerSelfLookingAllDataGC.opCode, OnSelfLookingAllDataChange);

			// Auto mission changes are passed through to the local player unchanged.
			NetManager.Instance.RegMsgHandler(MsgMiscAutoMissionChanges.opCode, OnAutoMissionChange);

			// Dirty-flag broadcasts are answered with an RPC to the server rather than a local
			// update.
			NetManager.Instance.RegMsgHandler(MsgMiscBroadCastDirtyFlagUpdateToPlayer.opCode, OnDirtyFlagUpdate);
			NetManager.Instance.RegMsgHandler(MsgMiscBroadCastMessage.opCode, OnBroadCastMessage);

            // mystery shop
            NetManager.Instance.RegMsgHandler(MsgMiscShopInfoGC.opCode, OnRecvShopInfo);
            // Double split data replaces the matching field on the full player data.
            NetManager.Instance.RegMsgHandler(MsgMiscSendDoubleSplitInfoMsgGC.opCode, OnUpdateDoubleSplitData);

			// purchase track
            NetManager.Instance.RegMsgHandler(MsgMiscPurchaseTrackChangeGC.opCode, OnPurchaseTrackChange);

			//排行榜
			NetManager.Instance.RegMsgHandler(MsgMiscRankListGC.opCode,OnGetRankList);
			// Detail reply that opens the servant info window for one ranked target.
			NetManager.Instance.RegMsgHandler(MsgMiscRankDetailDataGC.opCode,OnGetRankDetailData);

			//充值信息
			NetManager.Instance.RegMsgHandler(MsgMiscRechargeDatatGC.opCode,OnUpdateRechargeData);
			// 领地数据改变
			NetManager.Instance.RegMsgHandler(MsgMiscHegeMonyChangeGC.opCode,OnHegemonyUpdateData);
			// Chat broadcasts go to ChatWindow's static handler when one is set.
			NetManager.Instance.RegMsgHandler(MsgMiscBroadCastChatMessageGC.opCode,OnChatMessage);
			//进入领地场景
			NetManager.Instance.RegMsgHandler(MsgMiscHegemonyEnterSceneGC.opCode,OnHegemonyEnterScene);
			//进入領地pk时候匹配到侧a手同步消息
			NetManager.Instance.RegMsgHandler(MsgMiscHegemonyConfirmMatchGC.opCode,OnHegemonyConfirmMatch);

            //公告信息
            NetManager.Instance.RegMsgHandler(MsgMiscNoticeDataGC.opCode, OnNoticeData);

			// System messages are looked up by id in the constant system message config.
			NetManager.Instance.RegMsgHandler(MsgMiscConstSystemMsgGC.opCode, OnConstSystemMsg);

            NetManager.Instance.RegMsgHandler(MsgMiscHegemonyDataSyncGC.opCode, OnHegemonyDataSync);

            // Recruit reply, dispatched by its return code.
            NetManager.Instance.RegMsgHandler(MsgMiscServantEmployRspMsgGC.opCode, OnServantEmployRsp);

			// Commodity data for the mystery shop, stored directly on the full player data.
			NetManager.Instance.RegMsgHandler(MsgMiscSendCommodityInfoMsgGC.opCode, OnRecvCommodityData);
			// Stores only the local player's hegemony rank number.
			NetManager.Instance.RegMsgHandler(MsgMiscHegemonyRankingDataMsgGC.opCode, OnHegemonyRankingValueRsp);
		
			// Email handlers: a notice that triggers a fetch RPC, the send result, the full list,
			// a single added or changed mail, a mail body, and the delete result.
			NetManager.Instance.RegMsgHandler(MsgMiscGetCommonEmailGC.opCode, OnInformGetCommonEmail);
			NetManager.Instance.RegMsgHandler(MsgMiscSendEmailResultGC.opCode, OnSendEmailResult);
			NetManager.Instance.RegMsgHandler(MsgMiscReceiveEmailListGC.opCode, OnGetEmailList);
			NetManager.Instance.RegMsgHandler(MsgMiscAddOrUpdateEmailGC.opCode, OnAddOrUpdateEmail);
			NetManager.Instance.RegMsgHandler(MsgMiscSendEmailBodyGC.opCode, OnGetEmailBody);
			

			// Seek reply drives the recruit window's new-player templates.
			NetManager.Instance.RegMsgHandler(MsgMiscServantSeekHeroRspGC.opCode, OnServantSeekHeroRsp);
			NetManager.Instance.RegMsgHandler(MsgMiscDeleteEmailResultGC.opCode, OnDeleteEmailResult);
		}

		#endregion

		/// <summary>
		/// Chooses the recruit animation by how many entries the reply's classid_ map holds: none
		/// does nothing, one starts the single-draw template, more than one builds a servant list
		/// and plays the multi-result animation. The templates used here are the "new" ones, unlike
		/// OnServantEmployRsp.
		/// </summary>
		private static void OnServantSeekHeroRsp(ulong linkID, TMemoryBufferEx packetBuff)
		{
			// The pooled instance is filled in place through the ref argument.
			MsgMiscServantSeekHeroRspGC rspMsg = MsgPool.Instance.Get<MsgMiscServantSeekHeroRspGC>(MsgMiscServantSeekHeroRspGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscServantSeekHeroRspGC>(packetBuff, ref rspMsg)) {
				return ;
			}
			// Keys are class ids and values type codes, as the loop below copies them.
			Map<short, short> classid_map = rspMsg.body_.classid_;
			if (classid_map.Count == 0) {
				return ;
			}
			if (classid_map.Count == 1) {//新手单抽招募
				// Hands the whole reply body to the single-draw template before StartRound, which
				// reads it.
				UIManager.Window<RecruitWindow>().newPartMask.GetComponent<RecruitNewTemplate> ()._misc_data = rspMsg.body_;
				// Destroying the BoxCollider on both tab items removes their click colliders while
				// the draw plays.
				GameObject.Destroy (UIManager.Window<RecruitWindow> ()._tab_item_1.GetComponent<BoxCollider> ());
				GameObject.Destroy (UIManager.Window<RecruitWindow> ()._tab_item_2.GetComponent<BoxCollider> ());
				UIManager.Window<RecruitWindow> ().newPartMask.GetComponent<RecruitNewTemplate> ().StartRound ();
			}else if(classid_map.Count > 1){//延迟控制
				// Converts each map entry into a ServantEmployOutData, in the order Next yields
				// them.
				List<ServantEmployOutData> servants = new List<ServantEmployOutData>();
				// Begin resets the map's cursor; Next then advances it and exposes Key and Value
				// until it returns false.
				classid_map.Begin();
				while (classid_map.Next()){
					ServantEmployOutData servant = new ServantEmployOutData(); 
					servant.class_id_ = classid_map.Key;
					servant.type_code_ = classid_map.Value;
					servants.Add(servant);
				}

				var instance = UIManager.Window<RecruitWindow>();
				// The template is shown and bound to the window before its list view and animation
				// are set up.
				instance.newTenTemplates.ShowTemplate ();
				instance.newShowTemplate.SetWindow(instance);

				// A second list holds the same entries for the background list view, so the list
				// handed to PlayTenAnimation is a separate object.
				List<ServantEmployOutData> list = new List<ServantEmployOutData> ();
				list.AddRange (servants); //专门提供给背景刷新，与动画无关//为了拉霸模式
				HeroShowTemplateDataProvider.classidArray = list;
				// The list view gets one row per servant, e.g. 10 rows for a ten-draw.
				instance.newShowTemplate.targetListView.Count = servants.Count;
				instance.gray_mask.SetActive (true);
				// SetIsSeek(true) marks this path; the employ reply passes false.
				instance.newShowTemplate.SetIsSeek (true);
				instance.newShowTemplate.PlayTenAnimation (servants);
			}
		}
		private static void OnHegemonyRankingValueRsp(ulong linkID, TMemoryBufferEx packetBuff)
		{
			// Decodes the ranking reply; nothing else is updated here.
			MsgMiscHegemonyRankingDataMsgGC rspMsg = MsgPool.Instance.Get<MsgMiscHegemonyRankingDataMsgGC>(MsgMiscHegemonyRankingDataMsgGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscHegemonyRankingDataMsgGC>(packetBuff, ref rspMsg))
				return;
			// Overwrites the static hegemony rank number read by rank displays.
			RankComponent.RankNumber_Hegemony = rspMsg.body_.rank_;
		}


        /// <summary>
        /// Handles the recruit reply by ret_code_. Codes 1820 and 1824 both play results: a list
        /// whose count is not exactly 10 is played entry by entry through RecruitWindow.StartRound,
        /// and exactly 10 goes through the ten-draw template. Code 1822 shows a fly tip; any other
        /// code does nothing.
        /// </summary>
        private static void OnServantEmployRsp(ulong linkID, TMemoryBufferEx packetBuff)
        { 
            MsgMiscServantEmployRspMsgGC rspMsg = MsgPool.Instance.Get<MsgMiscServantEmployRspMsgGC>(MsgMiscServantEmployRspMsgGC.opCode);
            if (!MsgHeader.GetMsg<MsgMiscServantEmployRspMsgGC>(packetBuff, ref rspMsg))
                return;
            switch(rspMsg.body_.ret_code_)
            {
			case 1820://防只有一个数据
			    // Anything other than ten entries, including one, is played per entry.
			    if(rspMsg.body_.classids_.Count != 10) {
					foreach(ServantEmployOutData a in rspMsg.body_.classids_) {
						RecruitWindow instance = UIManager.Window<RecruitWindow>();
						// Removes the click colliders from both tab items for the duration of the
						// round.
						GameObject.Destroy (UIManager.Window<RecruitWindow> ()._tab_item_1.GetComponent<BoxCollider> ());
						GameObject.Destroy (UIManager.Window<RecruitWindow> ()._tab_item_2.GetComponent<BoxCollider> ());
						
						instance.isLastSoul = false;
						// After this test isLastSoul is false when type_code_ is 1820 and true for
						// any other code, and StartRound reads it.
						if(a.type_code_ == 1820) {//判断是否是灵魂石
							instance.isLastSoul = false;
						}else{
							instance.isLastSoul = true;
						}
						// StartRound gets only the class id; the type code reaches it through
						// isLastSoul.
						instance.StartRound(a.class_id_);
					}
			
				}else{//延迟控制
					RecruitWindow instance = UIManager.Window<RecruitWindow>();
					instance.gray_mask.SetActive (true);
					// The ten-draw template receives the message's own list, while the background
					// provider below gets a copy.
					instance.tenTemplate.servant_list = rspMsg.body_.classids_;
					instance.tenTemplate.ShowTemplate ();
					instance.showTemplate.SetWindow(instance);
					
					List<ServantEmployOutData> list = new List<ServantEmployOutData> ();
					list.AddRange (rspMsg.body_.classids_); //专门提供给背景刷新，与动画无关//为了拉霸模式
					// classidArray is static, so it keeps this list until the next recruit reply
					// replaces it.
					HeroShowTemplateDataProvider.classidArray = list;
					// Sets the list view row count to the entry count before the animation starts.
					instance.showTemplate.targetListView.Count = rspMsg.body_.classids_.Count;
					instance.gray_mask.SetActive (true);
					// False marks the employ path; the seek reply passes true.
					instance.showTemplate.SetIsSeek (false);
					instance.showTemplate.PlayTenAnimation (rspMsg.body_.classids_);
				}
                break;
            case 1824://防只有一个数据
			    // Same split as code 1820: not exactly 10 entries means one round per entry.
			    if(rspMsg.body_.classids_.Count != 10) {
					foreach(ServantEmployOutData a in rspMsg.body_.classids_) {
						RecruitWindow instance = UIManager.Window<RecruitWindow>();

						GameObject.Destroy (UIManager.Window<RecruitWindow> ()._tab_item_1.GetComponent<BoxCollider> ());
						GameObject.Destroy (UIManager.Window<RecruitWindow> ()._tab_item_2.GetComponent<BoxCollider> ());
						// isLastSoul is false for type code 1820 and true otherwise, read by
						// StartRound.
						if(a.type_code_ == 1820) {//判断是否是灵魂石
							instance.isLastSoul = false;
						}else{
							instance.isLastSoul = true;
						}
						instance.StartRound(a.class_id_);
					}
				}else{//延迟控制
					RecruitWindow instance = UIManager.Window<RecruitWindow>();
					
					// Ten results: the template gets the message list and the background provider
					// a copy.
					instance.tenTemplate.servant_list = rspMsg.body_.classids_;
					instance.tenTemplate.ShowTemplate ();
					instance.showTemplate.SetWindow(instance);
					
					List<ServantEmployOutData> list = new List<ServantEmployOutData> ();
					list.AddRange (rspMsg.body_.classids_); //专门提供给背景刷新，与动画无关//为了拉霸模式
					HeroShowTemplateDataProvider.classidArray = list;
					instance.showTemplate.targetListView.Count = rspMsg.body_.classids_.Count;
					instance.gray_mask.SetActive (true);
					instance.showTemplate.SetIsSeek (false);
					instance.showTemplate.PlayTenAnimation (rspMsg.body_.classids_);
				}
                break;
            // This code only shows a fixed tip text and touches no recruit state.
            case 1822:
                FlyTipsWindow.PushFlyTips("酒数量不够");
                break;
            }
            
        }
        
        /// <summary>
        /// Replaces the local player's hegemony data with the server's copy and rebuilds the
        /// hegemony component from the same object, so both hold one instance. The slider window
        /// refreshes only when it exists and is shown.
        /// </summary>
        private static void OnHegemonyDataSync(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscHegemonyDataSyncGC rspMsg = MsgPool.Instance.Get<MsgMiscHegemonyDataSyncGC>(MsgMiscHegemonyDataSyncGC.opCode);
            if (!MsgHeader.GetMsg<MsgMiscHegemonyDataSyncGC>(packetBuff, ref rspMsg))
                return;


			// 更新侧a信息领地信息
			World.Instance.RealLocalPlayer.FullPlayerData.hegemony_data_ = rspMsg.body_.hegemony_data_;
			// Init has to follow the assignment above so component state and full player data
			// start from the same message data.
			World.Instance.RealLocalPlayer.GetHegemonyComponent().Init(rspMsg.body_.hegemony_data_);
			// Logs the update for debugging; the log text marks it as sent after the player's
			// territory is attacked.
			DebugHelper.Log("被攻击之后更新数据");

		   // 发消息。去刷新布阵界面防守信息
			if( UIManager.Window<HegemonySliderWindow>() != null && UIManager.Window<HegemonySliderWindow>().IsShow()){
				UIManager.Window<HegemonySliderWindow>().Refresh();
			}
        }

		/// <summary>
		/// Turns a system message id into configured text plus extra argument strings.
		/// </summary>
		private static void OnConstSystemMsg(ulong linkID, TMemoryBufferEx packetBuff)
		{
			MsgMiscConstSystemMsgGC rspMsg = MsgPool.Instance.Get<MsgMiscConstSystemMsgGC>(MsgMiscConstSystemMsgGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscConstSystemMsgGC>(packetBuff, ref rspMsg))
				return;

			// A null lookup for msg_id_ ends the handler before the extra strings are read.
			string tempStr = ConstSystemCfgHelper.Instance.GetConstSystemMsg(rspMsg.body_.msg_id_);
			if (tempStr == null)
				return;

			//根据协议，推送什么样的类型的消息
			object[] tempArgs = new object[rspMsg.body_.extra_str_.Count];
			List<string>.Enumerator tempIter = rspMsg.body_.extra_str_.GetEnumerator();
			for (int i = 0; tempIter.MoveNext(); )
			{
				tempArgs[i] = tempIter.Current;
			}
		}

		
		/// <summary>
		/// On a match found while the depart panel is in MATCH_BEFORE, moves it to MATCH_PROCESS,
		/// locks the tabs and sets the opponent's shown fight points before flushing the panel. In
		/// any other status the message only logs the opponent's name.
		/// </summary>
		private static void OnHegemonyConfirmMatch(ulong linkID, TMemoryBufferEx packetBuff)
		{
			MsgMiscHegemonyConfirmMatchGC rspMsg = MsgPool.Instance.Get<MsgMiscHegemonyConfirmMatchGC>(MsgMiscHegemonyConfirmMatchGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscHegemonyConfirmMatchGC>(packetBuff, ref rspMsg))
				return;
			// Logs the opponent's player name for debugging.
			DebugHelper.Log("对手PlayerName:"+rspMsg.body_.hegemony_data_.player_name_);

			//更新Tab按钮为不可点击状态
			if(HegemonyDepartTemplate.curStatus == DEPART_STATUS.MATCH_BEFORE)
			{
				// Switching state first means a repeated match message will skip this block.
				HegemonyDepartTemplate.curStatus = DEPART_STATUS.MATCH_PROCESS;
				// Disables every BoxCollider under the tab control, inactive children included, so
				// no tab can be clicked during the match.
				foreach (BoxCollider item in UIManager.Window<HegemonyWindow>().tabControl.gameObject.GetComponentsInChildren<BoxCollider> (true)) {
					item.enabled = false;
				}


				// Accumulates, over every defender of every building, the ATK, DEF and HP
				// attributes each weighted by its AttrMarkCfgHelper ratio; an attribute with no
				// config entry adds nothing.
				double tmpTeamFightPoints = 0;
				rspMsg.body_.hegemony_data_.builds_.Begin();
				while (rspMsg.body_.hegemony_data_.builds_.Next())
				{
					rspMsg.body_.hegemony_data_.builds_.Value.defend_servants_.Begin();
					while (rspMsg.body_.hegemony_data_.builds_.Value.defend_servants_.Next())
					{
						// The three locals hold the ATK, DEF and HP attribute values in that
						// order, whatever their names say.
						int tempStrength    = rspMsg.body_.hegemony_data_.builds_.Value.defend_servants_.Value.attr_[(sbyte)AttrTypes.ATTR_ATK];
						int tempAgility     = rspMsg.body_.hegemony_data_.builds_.Value.defend_servants_.Value.attr_[(sbyte)AttrTypes.ATTR_DEF];
						int tempIntelligence= rspMsg.body_.hegemony_data_.builds_.Value.defend_servants_.Value.attr_[(sbyte)AttrTypes.ATTR_HP];
							
						AttrMarkCfgHelper attrMarkConfig = AttrMarkCfgHelper.Instance;
						AttributeMarkData config = attrMarkConfig.Get((sbyte)AttrTypes.ATTR_ATK);
						if (config != null)
						{
							// Example: ATK 100 with ratio 1 adds 100.
							tmpTeamFightPoints += tempStrength * config.attr_value_ratio;
						}
						
						config = attrMarkConfig.Get((sbyte)AttrTypes.ATTR_DEF);
						if (config != null)
						{
							// Example: DEF 50 with ratio 1 adds 50.
							tmpTeamFightPoints += tempAgility * config.attr_value_ratio;
						}
						
						config = attrMarkConfig.Get((sbyte)AttrTypes.ATTR_HP);
						if (config != null)
						{
							// Example: HP 1000 with ratio 0.1 adds 100, making 250 for that
							// defender.
							tmpTeamFightPoints += tempIntelligence * config.attr_value_ratio;
						}
					}
				}
				// Divides the total by 4; with the 250 above this gives 62.5.
				tmpTeamFightPoints = tmpTeamFightPoints / 4d;

				// Counts the local player's servants whose status is IN_BATTLE.
				int tmpDefCount = 0;
				FullPlayerInfo tmpPlayerData = UserInterface.Data.DataProvider.LocalFullPlayerData;
				for (int i = 0; i < tmpPlayerData.servant_bag_data_.items_.Count; ++i)
				{
					if (tmpPlayerData.servant_bag_data_.items_[i].status_ == (sbyte)ServantStatus.IN_BATTLE)
					{
						tmpDefCount++;
					}
				}

				// Scales by the local in-battle count; with 3 such servants 62.5 becomes 187.5.
				tmpTeamFightPoints = tmpTeamFightPoints * tmpDefCount;

				// Only an entry with an AI type and player id -1 uses the locally computed points;
				// any other opponent uses the server's team_fight_point_.
				if(rspMsg.body_.hegemony_data_.ai_type_ != -1 && rspMsg.body_.hegemony_data_.player_id_ == -1)
				{
					// The cast to int drops the fraction, so 187.5 is shown as 187.
					UIManager.Window<HegemonyWindow>().departPart.opponentPoint = (int)tmpTeamFightPoints;
				}
				else
				{
					UIManager.Window<HegemonyWindow>().departPart.opponentPoint = rspMsg.body_.hegemony_data_.team_fight_point_;
				}

				// The panel keeps the full opponent data, then Flush redraws from it and from
				// opponentPoint.
				UIManager.Window<HegemonyWindow>().departPart.hegemonyFullData = rspMsg.body_.hegemony_data_;
				UIManager.Window<HegemonyWindow>().departPart.Flush();
			}
		}
		
		/// <summary>
		/// Starts the hegemony scene from the message's data, NPCs and generated positions; if the
		/// current scene is not a HegemonyScene the message is dropped.
		/// </summary>
		private static void OnHegemonyEnterScene(ulong linkID, TMemoryBufferEx packetBuff)
		{
			MsgMiscHegemonyEnterSceneGC rspMsg = MsgPool.Instance.Get<MsgMiscHegemonyEnterSceneGC>(MsgMiscHegemonyEnterSceneGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscHegemonyEnterSceneGC>(packetBuff, ref rspMsg))
				return;
			if(World.Instance.GameScene is GameWorld.Scene.HegemonyScene)
			{
				GameWorld.Scene.HegemonyScene tmpHegemonyScene = (GameWorld.Scene.HegemonyScene)World.Instance.GameScene;
				tmpHegemonyScene.InitHegemonyScene(rspMsg.body_.hegemony_data_, rspMsg.body_.npcs_, rspMsg.body_.gen_pos_);
			}
			
		}
        /// <summary>
        /// 接收到聊天信息
        /// </summary>
        /// <param name="linkID"></param>
        /// <param name="packetBuff"></param>
        private static void OnChatMessage(ulong linkID, TMemoryBufferEx packetBuff)
        {
            // Forwards the chat info to ChatWindow's static handler; with no handler set the
            // message is dropped and not buffered.
            MsgMiscBroadCastChatMessageGC rspMsg = MsgPool.Instance.Get<MsgMiscBroadCastChatMessageGC>(MsgMiscBroadCastChatMessageGC.opCode);
            if (!MsgHeader.GetMsg<MsgMiscBroadCastChatMessageGC>(packetBuff, ref rspMsg))
                return;
            ChatInfo charInfo= rspMsg.body_.chat_info_;
            if (ChatWindow.GetChatMessageHander != null)
            {
                ChatWindow.GetChatMessageHander(charInfo);
            }
        }

        /// <summary>
        /// Applies a territory change to the local player, then refreshes the first open window in
        /// a fixed order. The first three windows checked are hidden and the slider refreshed, and
        /// each of those branches returns. So the trailing slider refresh and ServantDataDirty run
        /// only when none of those three windows is showing.
        /// </summary>
        private static void OnHegemonyUpdateData(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscHegeMonyChangeGC rspMsg = MsgPool.Instance.Get<MsgMiscHegeMonyChangeGC>(MsgMiscHegeMonyChangeGC.opCode);
            if (!MsgHeader.GetMsg<MsgMiscHegeMonyChangeGC>(packetBuff, ref rspMsg))
                return;//领地数据改变
            // The local player's data is updated before any window is touched, so the refreshes
            // below read the new values.
            World.Instance.RealLocalPlayer.OnHegeMonyDataChange(rspMsg.body_);
            if (UIManager.Window<ServantPackWindow>() != null && UIManager.Window<ServantPackWindow>().IsShow())
            {

                // Hiding the servant pack comes before the slider refresh so the slider redraws
                // after the pack closes.
                UIManager.Window<ServantPackWindow>().Hide();
                if (UIManager.Window<HegemonySliderWindow>() != null && UIManager.Window<HegemonySliderWindow>().IsShow())
                {
						UIManager.Window<HegemonySliderWindow>().Refresh();
                }
                return;
            }
            else if (UIManager.Window<HegemonyAbortProcessWindow>() != null && UIManager.Window<HegemonyAbortProcessWindow>().IsShow())
            {
               
                UIManager.Window<HegemonyAbortProcessWindow>().Hide();
                UIManager.Window<HegemonySliderWindow>().Refresh();
                return;
            }
            else if (UIManager.Window<HegemonyRewardGainWindow>() != null && UIManager.Window<HegemonyRewardGainWindow>().IsShow())
            {
               
                UIManager.Window<HegemonyRewardGainWindow>().Hide();
                UIManager.Window<HegemonySliderWindow>().Refresh();
                return;
            }
            else if (UIManager.Window<HegemonyWindow>() != null && UIManager.Window<HegemonyWindow>().IsShow())
            {//领地界面
                // Only the first active part, checked building, defend, then depart, is flushed.
                if (UIManager.Window<HegemonyWindow>().buildingPart.gameObject.activeSelf)
                {
                    UIManager.Window<HegemonyWindow>().buildingPart.Flush();
                }
                else if (UIManager.Window<HegemonyWindow>().defendPart.gameObject.activeSelf)
                {
                    UIManager.Window<HegemonyWindow>().defendPart.Flush();
                }
                else if (UIManager.Window<HegemonyWindow>().departPart.gameObject.activeSelf)
                {
                    UIManager.Window<HegemonyWindow>().departPart.Flush();
                }
            }
            // Runs after the HegemonyWindow branch or when no window matched.
            if (UIManager.Window<HegemonySliderWindow>() != null && UIManager.Window<HegemonySliderWindow>().IsShow())
            {
					UIManager.Window<HegemonySliderWindow>().Refresh();
            }
            //刷新领地状态

			UserInterface.Data.DataProvider.LocalPlayerDataMgr.ServantDataDirty = true;
        }

        /// <summary>
        /// Stores new notices and opens the bulletin board with command 1. A non-empty notice_map_
        /// replaces the config's notice map first. An empty one leaves the stored notices as they
        /// were, and the window still opens.
        /// </summary>
        public static void OnNoticeData(ulong linkID, TMemoryBufferEx packetBuff)
        {
		  MsgMiscNoticeDataGC rspMsg = MsgPool.Instance.Get<MsgMiscNoticeDataGC>(MsgMiscNoticeDataGC.opCode);
	  	  if (!MsgHeader.GetMsg<MsgMiscNoticeDataGC>(packetBuff, ref rspMsg))
			return;
		  Map<int, NoticeInfo> tmpInfoMap = rspMsg.body_.notice_map_;
          if (tmpInfoMap.Count != 0)
          {
              NoticeConfigHelper.Instance.RefreshNoticeMap(tmpInfoMap);
			  UIManager.Command<BulletinBoardWindow>(1);
		 }
          else
          {
			  UIManager.Command<BulletinBoardWindow>(1); // 目前如果没有数据显示默认数据
          }
        }

		/// <summary>
		/// Collects every servant in the ranked target's servant map into a list and opens
		/// RankServantInfoWindow with it; an empty map opens nothing.
		/// </summary>
		public static void OnGetRankDetailData(ulong linkID, TMemoryBufferEx packetBuff)
		{
			MsgMiscRankDetailDataGC rspMsg = MsgPool.Instance.Get<MsgMiscRankDetailDataGC>(MsgMiscRankDetailDataGC.opCode);
			if(!MsgHeader.GetMsg<MsgMiscRankDetailDataGC>(packetBuff,ref rspMsg))
			{
				return;
			}
			long guid = rspMsg.body_.servants_data_.target_id_;
			Map <long,ServantItemData> data = rspMsg.body_.servants_data_.servants_;
			
			// Only the map values are kept; the long keys are dropped.
			List<ServantItemData> tmpChapterList = new List<ServantItemData>();
			data.Begin();
			while (data.Next())
			{
				tmpChapterList.Add(data.Value);
			}
			
			if (tmpChapterList.Count != 0)
			{
				// The window receives the list as its first argument in an object array.
				UIManager.Show<RankServantInfoWindow>(new object[]{tmpChapterList});
			}
		}
		/// <summary>
        /// 排行榜
        /// </summary>
        /// <param name="linkID"></param>
        /// <param name="packetBuff"></param>
		private static void OnGetRankList (ulong linkID, TMemoryBufferEx packetBuff)
		{
			// Stores a rank list by its rank_type_ into the static RankComponent fields, and for
			// two types opens the matching list window when its parent window is shown. Unknown
			// types are ignored.
			MsgMiscRankListGC rspMsg = MsgPool.Instance.Get<MsgMiscRankListGC>(MsgMiscRankListGC.opCode);
			if(!MsgHeader.GetMsg<MsgMiscRankListGC>(packetBuff,ref rspMsg))
			{
				return;
			}

			switch (rspMsg.body_.rank_type_)
			{
			case (sbyte)RankTypes.RANK_DRAGONTOWER:
				// The tower rank list also goes to ActivityComponent.Rank, so both holders share
				// one list object.
				RankComponent.RankNumber_Tower = rspMsg.body_.rank_number_;
				RankComponent.Rank_Tower = rspMsg.body_.rank_list_;
				ActivityComponent.Rank = rspMsg.body_.rank_list_;

				// The implicit truth test on the window and IsShow both have to pass before the
				// list window is opened.
				if ((UIManager.Window<ActivityWindow>()) && (UIManager.Window<ActivityWindow>().IsShow()))
					UIManager.Show<DFRankListWindow>();
				break;
			case (sbyte)RankTypes.RANK_PVP:
				RankComponent.RankNumber_Pvp = rspMsg.body_.rank_number_;
				// PVP ranks go to RankComponent only; the list window opens if PvpWindow is shown.
				RankComponent.Rank_Pvp = rspMsg.body_.rank_list_;

				if ((UIManager.Window<PvpWindow>()) && (UIManager.Window<PvpWindow>().IsShow()))
					UIManager.Show<PvpRankListWindow>();
				break;
			case (sbyte)RankTypes.RANK_HEGEMONY:
					// isOpen is set even when the list is empty; an empty list keeps the
					// previously stored hegemony ranks.
					HegemonyRankTemplate.isOpen = true;
					if(rspMsg.body_.rank_list_.Count != 0)
					{
						RankComponent.Rank_Hegemony = rspMsg.body_.rank_list_;
					}
				
				break;
			default:
				break;
			}
		}

        

        /// <summary>
        /// Shows the broadcast text as a fly tip, with no other state change.
        /// </summary>
        private static void OnBroadCastMessage(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscBroadCastMessage rspMsg = MsgPool.Instance.Get<MsgMiscBroadCastMessage>(MsgMiscBroadCastMessage.opCode);
            if (!MsgHeader.GetMsg<MsgMiscBroadCastMessage>(packetBuff, ref rspMsg))
                return;

            FlyTipsWindow.PushFlyTips(rspMsg.body_.msg_);
        }

        /// <summary>
        /// Reacts to a dirty-flag broadcast by type. Type 0 asks the server for the employ library
        /// through an RPC and logs the type; other types are ignored.
        /// </summary>
        private static void OnDirtyFlagUpdate(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscBroadCastDirtyFlagUpdateToPlayer rspMsg = MsgPool.Instance.Get<MsgMiscBroadCastDirtyFlagUpdateToPlayer>(MsgMiscBroadCastDirtyFlagUpdateToPlayer.opCode);
            if (!MsgHeader.GetMsg<MsgMiscBroadCastDirtyFlagUpdateToPlayer>(packetBuff, ref rspMsg))
                return;

            switch (rspMsg.body_.dirty_flag_type_)
            {
                case 0:
                    GameServer.Instance.SendRpcCall("UpdateEmployLib");
                    DebugHelper.Log("我在广播 :"+rspMsg.body_.dirty_flag_type_);
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Passes the auto mission change body straight to the local player, which owns how changes
        /// are merged.
        /// </summary>
        private static void OnAutoMissionChange(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscAutoMissionChanges rspMsg = MsgPool.Instance.Get<MsgMiscAutoMissionChanges>(MsgMiscAutoMissionChanges.opCode);

            if (!MsgHeader.GetMsg<MsgMiscAutoMissionChanges>(packetBuff, ref rspMsg))
                return;

            World.Instance.RealLocalPlayer.AutoMissionChanges(rspMsg.body_);
        }

        /// <summary>
        /// 自身的所有数据改变
        ///  int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_LEVEL];  //等级
        ///  int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_VIP_LEVEL];  //vip等级
        /// int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_RESTORE_ENERGY];  //精力
        /// int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_RESTORE_POWER];  //体力
        /// int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_COINT];  //金钱
        /// int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_EXP];  //经验
        /// int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_VIP_EXP];  //VIP经验
        /// int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_TREASURE_PIECE];  //全民夺宝碎片
        /// int ref_value_ = rspMsg.body_.long_data_[AttributeClassMark.ATTR_SOUL_PIECE];  //登龙塔碎片
        /// int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_RP]];  //战功
        /// int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_GOLD]];  //金币
        /// int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_TIME_CARD]];  //点券
        /// int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_RESTORE_STRENGTH]];  //心情
        /// int ref_value_ = (int)rspMsg.body_.long_data_[AttributeClassMark.ATTR_WAKAN_NUM]];  //大雷音寺查看值

        /// </summary>
        /// <param name="linkID"></param>
        /// <param name="packetBuff"></param>
        private static void OnSelfLookingAllDataChange(ulong linkID, TMemoryBufferEx packetBuff)
        {
            // recorder holds the old power or energy value so the change can be computed after the
            // new value is stored.
            int recorder = 0; 
            MsgMiscUpdatePlayerSelfLookingAllDataGC rspMsg = MsgPool.Instance.Get<MsgMiscUpdatePlayerSelfLookingAllDataGC>(MsgMiscUpdatePlayerSelfLookingAllDataGC.opCode);
            if (!MsgHeader.GetMsg<MsgMiscUpdatePlayerSelfLookingAllDataGC>(packetBuff, ref rspMsg))
                return;
            // long_data_ carries the large counters keyed by SelfLookingDataTypes cast to sbyte;
            // keys not matched by a case are skipped.
            foreach (var pair in rspMsg.body_.long_data_)
            {
                switch (pair.Key)
                {
                    case (sbyte)SelfLookingDataTypes.GOLD_UPDATE:
                        // Each money-like case stores the value and sets MoneyDataDirty so the
                        // currency views redraw.
                        World.Instance.RealLocalPlayer.FullPlayerData.gold_money_ = pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)SelfLookingDataTypes.SILVER_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.silver_money_ = pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;

                    case (sbyte)SelfLookingDataTypes.EXP_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.exp_ = pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)SelfLookingDataTypes.VIP_EXP_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.vip_exp_ = pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)SelfLookingDataTypes.WAKAN_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.wakan_num_= pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;       //大雷音寺查看 值
                        break;
                        // ATTR_SOUL_PIECE
                    case (sbyte)SelfLookingDataTypes.SOUL_UPDATE:
                        World.Instance.RealLocalPlayer.FullPlayerData.soul_num_ = pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;       //登龙塔查看值
                        break;
                    default:
                        break;
                }
            }
            // short_data_ carries small values; most are cast to short or sbyte when stored, so a
            // value outside that range wraps.
            foreach (var pair in rspMsg.body_.short_data_)
            {
                switch (pair.Key)
                {
                    case (sbyte)SelfLookingDataTypes.DAILY_CHARGE:
                        World.Instance.RealLocalPlayer.FullPlayerData.daily_charge_ = pair.Value;
                        break;

                    case (sbyte)SelfLookingDataTypes.ENERGY_UPDATE_TIME_RESTORE:
                        // The TIME_RESTORE variants only store the value and do not change the
                        // restore timer, unlike POWER_UPDATE and ENERGY_UPDATE.
                        World.Instance.RealLocalPlayer.FullPlayerData.energy_ = (short)pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)SelfLookingDataTypes.POWER_UPDATE_TIME_RESTORE:
                        World.Instance.RealLocalPlayer.FullPlayerData.power_ = (short)pair.Value;                      
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)SelfLookingDataTypes.POWER_UPDATE:
                        // Example: old power 50 and new value 60 pass a delta of 10 to
                        // ChangeRestoreTime, with true selecting power.
                        recorder = World.Instance.RealLocalPlayer.FullPlayerData.power_;
                        World.Instance.RealLocalPlayer.FullPlayerData.power_ = (short)pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        // The delta comes from the raw value minus the old one, so it is computed
                        // before any short wrap of the stored value.
                        UserInterface.Data.DataProvider.EnvDataMgr.ChangeRestoreTime(pair.Value - recorder, true);
                        break;
                    case (sbyte)SelfLookingDataTypes.ENERGY_UPDATE:
                        // Same as power, with false selecting energy; 30 to 25 passes -5.
                        recorder = World.Instance.RealLocalPlayer.FullPlayerData.energy_;
                        World.Instance.RealLocalPlayer.FullPlayerData.energy_ = (short)pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
                        UserInterface.Data.DataProvider.EnvDataMgr.ChangeRestoreTime(pair.Value - recorder, false);
                        break;
                    case (sbyte)SelfLookingDataTypes.LEVEL_UPDATE:
						// OldLevel must be saved before level_ is overwritten, or the level-up
						// panel would show no rise.
						UserInterface.Data.DataProvider.EnvDataMgr.OldLevel = World.Instance.RealLocalPlayer.FullPlayerData.level_;
                        World.Instance.RealLocalPlayer.FullPlayerData.level_ = (short)pair.Value;
                        World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;
					// Re-checks servant fight settings against the new level.
					GameObj.UseableDataManager.Instance.CheckServantFightConfig(World.Instance.RealLocalPlayer);
					// The activity flag is set when any of the three activity managers reports its
					// tag, and cleared otherwise.
					if(EatActivityManager.CheckTag() || JBPActivityManager.CheckTag() || DFActivityManager.CheckTag()){
						GameObj.UseableDataManager.Instance.SetActivityFlag(true);
					}else{
						GameObj.UseableDataManager.Instance.SetActivityFlag(false);
					}
					// Raised before the level-up event so unread tags reflect the new level.
					UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.FlushUnreadTag);
					// The level-up panel shows the rise from OldLevel: at once in the city, else
					// when the city is entered again.
					UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.UI_SHOW_LEVEL_UP_PANEL);
                        break;
                    case (sbyte)SelfLookingDataTypes.VIP_LEVEL_UPDATE:
                        LocalPlayer tmpLocalPlayer = World.Instance.RealLocalPlayer;
				    PlayerDataComponent pdComponent = tmpLocalPlayer.PlayerDataComponent;
                        // MaxPower and MaxEnergy are read before and after vip_level_ changes, so
                        // the caps are expected to follow the VIP level; the snapshots have to
                        // come first.
                        short oldMaxPower = pdComponent.MaxPower;
                        short oldMaxEnergy = pdComponent.MaxEnergy;

                        ((PlayerInfo)tmpLocalPlayer.FullPlayerData).vip_level_ = (short)pair.Value;
				    // Example: a max power going from 120 to 130 passes +10; an unchanged cap
				    // passes 0.
				    UserInterface.Data.DataProvider.EnvDataMgr.ChangeMaxPower(pdComponent.MaxPower-oldMaxPower);
				    UserInterface.Data.DataProvider.EnvDataMgr.ChangeMaxEnergy(pdComponent.MaxEnergy-oldMaxEnergy);
				    pdComponent.MoneyDataDirty = true;
                        break;
                    case (sbyte)SelfLookingDataTypes.FIRST_REFRESH_STATUS:
                        // Stores the first refresh status as an sbyte flag.
                        World.Instance.RealLocalPlayer.FullPlayerData.first_refresh_ = (sbyte)pair.Value;
                        break;
                    
                    default:
                        break;
                }
            }
        }

		// Handle Servant employ lib updates
		private static void OnMiscServantEmployLibUpdates(ulong linkID, TMemoryBufferEx packetBuff)
		{
			// Replaces the whole employ library and its update time, marks servant data dirty, and
			// shows RecruitWindow when the current scene is exactly SafeScene.
			MsgMiscServantEmployLibUpdates rspMsg = MsgPool.Instance.Get<MsgMiscServantEmployLibUpdates>(MsgMiscServantEmployLibUpdates.opCode);
			if (!MsgHeader.GetMsg<MsgMiscServantEmployLibUpdates>(packetBuff, ref rspMsg))
				return;
				
			// Replaces the map object, not merging it with the old entries.
			World.Instance.RealLocalPlayer.servant_map_ = rspMsg.body_.servant_map_;
			World.Instance.RealLocalPlayer.update_time_ = rspMsg.body_.update_time_;
			UserInterface.Data.DataProvider.LocalPlayerDataMgr.ServantDataDirty = true;

            // GetType equality matches SafeScene itself and not a subclass, unlike the is test
            // used in OnServantChanges.
            if ((World.Instance.CurrentScene.GetType() == typeof(GameWorld.Scene.SafeScene)))
            {
                var window = UIManager.Window<RecruitWindow>();

                if (window != null)
                {
                    UIManager.Show<RecruitWindow>();
                }
                else
                {
                    UIManager.Show<RecruitWindow>();
                }
            }
		    
        }
		
        /// <summary>
        /// Copies attack, max HP, defence and hit from the message onto the full player data, then
        /// sets PlayAttrDirty.
        /// </summary>
        private static void OnCreatureADHChanges(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscCreatureADHChanges rspMsg = MsgPool.Instance.Get<MsgMiscCreatureADHChanges>(MsgMiscCreatureADHChanges.opCode);
            if (!MsgHeader.GetMsg<MsgMiscCreatureADHChanges>(packetBuff, ref rspMsg))
                return;

            World.Instance.RealLocalPlayer.FullPlayerData.atk_ = rspMsg.body_.atk_;
            World.Instance.RealLocalPlayer.FullPlayerData.max_hp_ = rspMsg.body_.max_hp_;
            World.Instance.RealLocalPlayer.FullPlayerData.def_ = rspMsg.body_.def_;
            World.Instance.RealLocalPlayer.FullPlayerData.hit_ = rspMsg.body_.hit_;
            // 主角属性刷新
            World.Instance.RealLocalPlayer.PlayerDataComponent.PlayAttrDirty = true;
        }

		/// <summary>
		/// Only silver and gold are copied from looking_data_; MoneyDataDirty then triggers the
		/// currency redraw.
		/// </summary>
		private static void OnSelfLookingDataChange(ulong linkID, TMemoryBufferEx packetBuff)
		{
			MsgMiscUpdatePlayerSelfLookingDataGC rspMsg = MsgPool.Instance.Get<MsgMiscUpdatePlayerSelfLookingDataGC>(MsgMiscUpdatePlayerSelfLookingDataGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscUpdatePlayerSelfLookingDataGC>(packetBuff, ref rspMsg))
				return;

			World.Instance.RealLocalPlayer.FullPlayerData.silver_money_ = rspMsg.body_.looking_data_.silver_money_;
			World.Instance.RealLocalPlayer.FullPlayerData.gold_money_ = rspMsg.body_.looking_data_.gold_money_;
			World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty = true;   //刷新金钱
		}

		/// <summary>
		/// Replaces the activity defend data with the message's dragon data, applies the change
		/// list, and marks activity data dirty.
		/// </summary>
		private static void OnActivityDataChange(ulong linkID, TMemoryBufferEx packetBuff)
		{
			MsgMiscActivityChangeGC rspMsg = MsgPool.Instance.Get<MsgMiscActivityChangeGC>(MsgMiscActivityChangeGC.OpCode);
			if (!MsgHeader.GetMsg<MsgMiscActivityChangeGC>(packetBuff, ref rspMsg))
				return;

			World.Instance.RealLocalPlayer.FullPlayerData.activity_stats_.defend_data_ = rspMsg.body_.dragon_data_;

			World.Instance.RealLocalPlayer.ApplyActiviyChanges(rspMsg.body_.changes_);

			World.Instance.RealLocalPlayer.PlayerDataComponent.ActivityDataDirty = true;

			// FlushAll runs whenever the window exists, shown or not.
			if ((UIManager.Window<DFActivityMainWindow>()))
				UIManager.Window<DFActivityMainWindow>().FlushAll();
		}


        /// <summary>
        /// Casts the reason byte to DataChangeReasons and applies the bag change list with it.
        /// </summary>
        private static void OnBagChanges(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscBagDataChangeGC rspMsg = MsgPool.Instance.Get<MsgMiscBagDataChangeGC>(MsgMiscBagDataChangeGC.opCode);
            if (!MsgHeader.GetMsg<MsgMiscBagDataChangeGC>(packetBuff, ref rspMsg))
                return;

            World.Instance.RealLocalPlayer.ApplyBagChanges(rspMsg.body_.changes_, (DataChangeReasons)rspMsg.body_.reason_);
        }

		/// <summary>
		/// Applies servant changes first, then tells a SafeScene so it can rebuild its servant
		/// display from the updated data.
		/// </summary>
		private static void OnServantChanges(ulong linkID, TMemoryBufferEx packetBuff)
		{
			MsgMiscServantDataChangeGC rspMsg = MsgPool.Instance.Get<MsgMiscServantDataChangeGC>(MsgMiscServantDataChangeGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscServantDataChangeGC>(packetBuff, ref rspMsg))
				return;
			World.Instance.RealLocalPlayer.ApplyServantChanges(rspMsg.body_);
            if (World.Instance.GameScene is GameWorld.Scene.SafeScene) {
				SafeScene scene = (GameWorld.Scene.SafeScene)World.Instance.GameScene;
				scene.OnLocalServantChange();
            }
		}

        /// <summary>
        /// Applies the shop commodity map and its update time through the local player.
        /// </summary>
        private static void OnRecvShopInfo(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscShopInfoGC rspMsg = MsgPool.Instance.Get<MsgMiscShopInfoGC>(MsgMiscShopInfoGC.opCode);
            if (!MsgHeader.GetMsg<MsgMiscShopInfoGC>(packetBuff, ref rspMsg))
                return;

            World.Instance.RealLocalPlayer.ApplyShopInfo(rspMsg.body_.commodity_map_, rspMsg.body_.update_time_);
        }
		/// <summary>
		/// Stores commodity data and update time directly on the full player data, then redraws the
		/// mystery shop window when it exists.
		/// </summary>
		private static void OnRecvCommodityData(ulong linkID, TMemoryBufferEx packetBuff){
			MsgMiscSendCommodityInfoMsgGC recvMsg = MsgPool.Instance.Get<MsgMiscSendCommodityInfoMsgGC>(MsgMiscSendCommodityInfoMsgGC.opCode);
			if(!MsgHeader.GetMsg<MsgMiscSendCommodityInfoMsgGC>(packetBuff, ref recvMsg)){
				return;
			}
			UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_datas_ = recvMsg.body_.commodity_data_;
			UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_ = recvMsg.body_.update_time_;

			if(UIManager.Window<MysteryShopWindow>()){
				UIManager.Window<MysteryShopWindow>().FlushShopData();
			}
		}

        /// <summary>
        /// Replaces the double split data; no dirty flag or window refresh follows.
        /// </summary>
        private static void OnUpdateDoubleSplitData(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscSendDoubleSplitInfoMsgGC recvMsg = MsgPool.Instance.Get<MsgMiscSendDoubleSplitInfoMsgGC>(MsgMiscSendDoubleSplitInfoMsgGC.opCode);
            if (!MsgHeader.GetMsg<MsgMiscSendDoubleSplitInfoMsgGC>(packetBuff, ref recvMsg))
                return;
            UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.split_data_ = recvMsg.body_.double_split_data_;
        }

        /// <summary>
        /// Passes the purchase track changes to the local player.
        /// </summary>
        private static void OnPurchaseTrackChange(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscPurchaseTrackChangeGC rspMsg = MsgPool.Instance.Get<MsgMiscPurchaseTrackChangeGC>(MsgMiscPurchaseTrackChangeGC.opCode);
            if (!MsgHeader.GetMsg<MsgMiscPurchaseTrackChangeGC>(packetBuff, ref rspMsg))
                return;

            World.Instance.RealLocalPlayer.ApplyPurchaseTrackChange(rspMsg.body_.changes_);
        }

        /// <summary>
        /// Replaces recharge card data and recharge time; nothing is redrawn here.
        /// </summary>
        private static void OnUpdateRechargeData(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgMiscRechargeDatatGC rspMsg = MsgPool.Instance.Get<MsgMiscRechargeDatatGC>(MsgMiscRechargeDatatGC.opCode);
            if (!MsgHeader.GetMsg<MsgMiscRechargeDatatGC>(packetBuff, ref rspMsg))
                return;
            World.Instance.RealLocalPlayer.FullPlayerData.recharge_card_data_ = rspMsg.body_.recharge_card_data_;
            World.Instance.RealLocalPlayer.FullPlayerData.recharge_time_ = rspMsg.body_.recharge_time_;
        }

		/// <summary>
		/// Answers a common email notice by requesting that email from the server by its id.
		/// </summary>
		private static void OnInformGetCommonEmail(ulong linkID, TMemoryBufferEx packetBuff){//通知获得资料库
			MsgMiscGetCommonEmailGC rspMsg = MsgPool.Instance.Get<MsgMiscGetCommonEmailGC>(MsgMiscGetCommonEmailGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscGetCommonEmailGC>(packetBuff, ref rspMsg))
				return;
			GameServer.Instance.SendRpcCall("GetCommonEmail",rspMsg.body_.common_email_id_);
		}

		private static void OnSendEmailResult(ulong linkID, TMemoryBufferEx packetBuff){//发送邮件的返回
			MsgMiscSendEmailResultGC rspMsg = MsgPool.Instance.Get<MsgMiscSendEmailResultGC>(MsgMiscSendEmailResultGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscSendEmailResultGC>(packetBuff, ref rspMsg))
				return;
		}
			
		/// <summary>
		/// Replaces the whole email list, sets EmailDirty, then re-checks the unread mail tag from
		/// the new list.
		/// </summary>
		private static void OnGetEmailList(ulong linkID, TMemoryBufferEx packetBuff){//得到email发过来的消息
			MsgMiscReceiveEmailListGC rspMsg = MsgPool.Instance.Get<MsgMiscReceiveEmailListGC>(MsgMiscReceiveEmailListGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscReceiveEmailListGC>(packetBuff, ref rspMsg))
				return;
			World.Instance.RealLocalPlayer.FullPlayerData.email_datas_ =rspMsg.body_.email_datas_;

			World.Instance.RealLocalPlayer.PlayerDataComponent.EmailDirty = true;

			GameObj.UseableDataManager.Instance.CheckEmailTag(World.Instance.RealLocalPlayer);
		}

		private static void OnAddOrUpdateEmail(ulong linkID, TMemoryBufferEx packetBuff){//服务器主动发送的email
			MsgMiscAddOrUpdateEmailGC rspMsg = MsgPool.Instance.Get<MsgMiscAddOrUpdateEmailGC>(MsgMiscAddOrUpdateEmailGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscAddOrUpdateEmailGC>(packetBuff, ref rspMsg))
				return;
				// The mail replaces the entry with the same id, or is appended if none matches, before the tag check.
				var tmpEmails = World.Instance.RealLocalPlayer.FullPlayerData.email_datas_;
				// Linear search by email_id_; only the first match is replaced. Example: ids 4, 7,
				// 9 with incoming id 7 replace index 1, while id 12 is appended as a fourth entry.
				int tmpIndex = -1;
				for(int i = 0; i < tmpEmails.Count; i++){
					if(tmpEmails[i].email_id_ == rspMsg.body_.email_info_.email_id_){
						tmpIndex = i;
						break;
					}
				}
				if(tmpIndex >= 0){
					tmpEmails[tmpIndex] = rspMsg.body_.email_info_;
				}else{
					tmpEmails.Add(rspMsg.body_.email_info_);
				}

			// Set after the list change so the mail views redraw with it.
			World.Instance.RealLocalPlayer.PlayerDataComponent.EmailDirty = true;

			GameObj.UseableDataManager.Instance.CheckEmailTag(World.Instance.RealLocalPlayer);
		}

		/// <summary>
		/// Marks every stored mail with the body's id as read (be_read_ = 1) and hands the body to
		/// EmailManager's handler. Both happen only when that handler is set; with no handler the
		/// read flag stays unchanged.
		/// </summary>
		private static void OnGetEmailBody(ulong linkID, TMemoryBufferEx packetBuff){//email body
			MsgMiscSendEmailBodyGC rspMsg = MsgPool.Instance.Get<MsgMiscSendEmailBodyGC>(MsgMiscSendEmailBodyGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscSendEmailBodyGC>(packetBuff, ref rspMsg))
				return;
			if(EmailManager.GetEmailBodyHander != null){
				for(int i = 0;i<World.Instance.RealLocalPlayer.FullPlayerData.email_datas_.Count;i++){
					if(World.Instance.RealLocalPlayer.FullPlayerData.email_datas_[i].email_id_ == rspMsg.body_.email_id_){
						World.Instance.RealLocalPlayer.FullPlayerData.email_datas_[i].be_read_ = 1;
					}
				}
				EmailManager.GetEmailBodyHander(rspMsg.body_);
			}
		}

		private static void OnDeleteEmailResult(ulong linkID, TMemoryBufferEx packetBuff){
			MsgMiscDeleteEmailResultGC rspMsg = MsgPool.Instance.Get<MsgMiscDeleteEmailResultGC>(MsgMiscDeleteEmailResultGC.opCode);
			if (!MsgHeader.GetMsg<MsgMiscDeleteEmailResultGC>(packetBuff, ref rspMsg))
				return;
		}
    }
}
