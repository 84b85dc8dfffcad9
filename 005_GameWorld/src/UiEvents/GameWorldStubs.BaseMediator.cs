/*
 * Turns UI events into server requests and a few local scene actions. Init binds each handler to
 * its UiEventTypes value on UiEventsDispatcher.Instance; after that, each event's arguments arrive
 * as a params object[] and the handler reads them by position. Most handlers unbox those values
 * and forward them in a fixed order to GameServer.Instance.SendRpcCall under an RPC name. A few
 * act directly on the current scene, the local player or the HUD window instead. Several of these
 * check LocalPlayerCfgHelper's localMode flag and do the work on the client in local mode, sending
 * a server request otherwise.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon.Serialize;
using GameObj;
using GameWorld.Scene;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Windows;
using UserInterface.Data;

namespace GameWorld.UiEvents
{
    /// <summary>
    /// Holds one handler per UI event type; its methods keep no state of their own beyond the
    /// shared singleton reference.
    /// </summary>
    public class UiEventsHandler
    {
        #region 实现 UIEvent 的响应方法
        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static UiEventsHandler instance = null;
        /// <summary>
        /// Public, so objects other than Instance can be created; any such object only gets events
        /// if Init is called on it.
        /// </summary>
        public UiEventsHandler()
        {
        }
        /// <summary>
        /// Lazily created singleton accessor; the null check takes no lock, and every later read
        /// returns the same object.
        /// </summary>
        public static UiEventsHandler Instance
        {
            get
            {
                if (instance == null) instance = new UiEventsHandler();
                return instance;
            }
        }

        /// <summary>
        /// Each delegate registered here is bound to this object, so call Init on the instance that
        /// should receive the events, before the dispatcher raises them. Several event types map to
        /// handlers whose names differ from the event name, such as USE_GILF to OnUseGift and
        /// ABANDOM_TREATMENT to OnBandomTreatment.
        /// </summary>
        public void Init()
        {
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.LOGIN, OnLoginEvent);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SKILL_LEVELUP, OnSkillLevelUpEvent);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.TRAIN, OnTrainRequest);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.TRAIN_RESET, OnResetTrainRequest);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.TRANSENERGY, OnTransEnergyRequest);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.BUY_LIFE, OnBuyLife);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CHANGSERVANT, OnChangeServant);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CAST_SERVANT_SPELL, OnCastServantSpell);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.ABANDOM_TREATMENT, OnBandomTreatment);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CHECK_MISSION_COMPLETE, OnCheckMissionComplete);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.EXITACTIVIYSCENE, OnExitActiviyScene);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SERVANT_INHENIT, OnServantInherit);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CONVANT_INHENIT, OnConvantInherit);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SERVANT_PROMOTE, OnServantPromote);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.EQUIP_STRENGTHEN, OnEquipStrengthen);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.EQUIP_STARUP, OnEquipStarUp);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.EQUIP_FUSION, OnEquipFusion);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.LEAVE_ROOM, OnLeaveRoom);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.RETURN_SELECT, OnReturnSelectPlayerPanel);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.RECRUIT_TEST, OnRecruitPanel);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CHANGE_EQUIP, OnRequestChangeEquip);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.COVENANT_RECRUIT, OnCovenantRecruit);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.AUTO_MISSION, OnRequestAutoMission);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SELECT_MISSION_REWARD, OnSelectMissionReward);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SELECT_MISSION_REWARD_GOLD, OnSelectMissionRewardGold);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.USE_ITEM, OnUseItem);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.USE_GILF, OnUseGift);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HANDSEL_REQUESTSERVANT, OnRequestHandselServant);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.LEVEL_UP_TALENT, OnLevelUpTalent);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.REPLACE_TALENT, OnReplaceTalent);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.BUY_COMMODITY, OnBuyCommodity);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.BUY_COMMODITY_BYITEM, BuyCommodityByItem);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GETBATTLEREWARD, OnGetBattleReward);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.UI_PLAY_TWO_FINGER_SKILL, OnPlayTwoFingerSkill);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.DELIVER_DAILY_TASK, OnDeliverDailyTask);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.DELIVER_ACHIEVEMENT_TASK, OnDeliverAchievementTask);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SEND_CDKEY_EXCHANGE, OnSendCDKeyExchange);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.UI_EQUIPGROWUP, UIEquipGrowUp);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GUIDE_END, OnGuideEnd);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GETREWARD_ACTIVITY, OnGetReward);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SIGNUP, OnSignUp);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.OPEN_REMARK, OnOpenSignUp);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.ENTER_ACTIVITY, OnEnterJBPActivity);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GETREWARD_MAIN_ACTIVITY, OnGetMainReward);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.UI_SHOW_LEVEL_UP_PANEL, OnShowLevelUpPanel);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.FLUSH_RECRUIT, FlushRecruitData);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.UI_OPEN_SHOP_WINDOW, OnOpenShopWindow);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.UI_OPEN_BB_WINDOW, OnOpenBulletinBoardWindow);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MATCH_BEGIN, MatchBegin);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MATCH_CANCEL, MatchCancel);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MATCH_CONFIRM, MatchConfirm);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.ENTER_ROOM, OnEnterRoom);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.EatMeatActivity, OnEatActivity);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.BUG_VIP_BOX, OnBugVipBox);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.VIP_TEST_LEVEL, OnTestVipLevel);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.DF_RECOVER, OnDFRecover);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.DF_BUG_ATTR, OnDFBuyAttr);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GM_ORDER, OnGameOrder);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.DF_GIVEUP, OnDfGiveUp);

            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.QUERY_SHOP_ITEM_PRICE, OnQueryShopItemPrice);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.BUY_MISSION_INFO_ITEM, OnBuyMissionInfoItem);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.RESET_MISSION_LIMIT, OnResetMissionLimit);

            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CHAT_MESSAGE, OnSendChatMessage);

            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SUBIMIT_EMPEROR_TASK, OnSubmitEmperorTask);

            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.TEST_RECHARGE, OnTestRecharge);

            //霸业创建阵容系列
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_DEFEND_HERO_ADD, OnHegemonyDefendHeroAdd);
            // The hegemony handlers below share two RPCs: the "add" handlers and the "switch"
            // handlers both end in SetDefendServant or SetResidenceServant and differ only in
            // their first two arguments.
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_SHUAIYING_HERO_ADD, OnHegemonyShuaiYingHeroAdd);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_SHUAIYING_FINISH, OnHegemonyShuaiYingFinish);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_SHUAIYING_FINISH_IMMEDIATE, OnHegemonyShuaiYingFinishImmediately);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.UPDATE_RANK_LIST, OnUpdateRankList);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_SERVANT_RES, OnOnHegemonyResHeroAdd);

            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_DEPART_MATCH, OnHegemonyMatch);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_DEPART_MATCH_CONFIRM, OnHegemonyMatchConfirm);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_CANCEL_DEFEND, OnHegemonyCancelDefend);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_CANCEL_RES, OnHegemonyCancelRes);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_BUILD_LEVEL_UP, OnHegemonyBuildingLevelUp);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_GAIN_RES, OnHegemonyGainRes);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_DEPART_CANCEL, OnHegemonyCancelMatch);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_SWICH_SERVANT, OnHegemonySwitchServant);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_SWITCH_RES_SERVANT, OnHegemonySwitchResServant);

            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.COMMIT_PVP_DETAIL_DATA, OnCommitPvpDetailData);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.COMMIT_DF_DETAIL_DATA, OnCommitDfDetailData);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SERVANT_INHENIT_DOWNEQUIP, OnInheritDownEquip);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.COMMIT_HEGEMONY_DETAIL_DATA, OnCommitHegemonyDetailData);

            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MYSTERY_FLUSH_SHOP, OnMysterFlushShop);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MYSTERY_ENTER_SHOP, OnMysterEnterShop);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MYSTERY_BUY_ITEM, OnMysterBuyItem);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MYSTERY_EAT_EQUIP, OnMysterEatEquip);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MYSTERY_EAT_SERVANT, OnMysterEatServant);

            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_UPDATE_DATA, OnUpdateHegemonyData);

            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GET_EMAILBODY, OnGetEmailBody);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CLEAR_READEMAIL, OnClearReadEmail);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GET_EMAILATTACHMENT, OnGetEmailAttachment);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.COST_SIGN_UP, OnCostSignUp);

            //==========招募名将系列
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.RECRUIT_SOUL_ONE, OnRcruitSoulOne);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.RECRUIT_SOUL_SET_POS, OnRecruitSoulSetPosition);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MYSTERY_EAT_SOUL, OnMysterEatSoul);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.DF_ACTIVITY_MATCH, OnDFActivityMatch);
           
        }


        #endregion


        /// <summary>
        /// The VarParamList built by the caller is forwarded as is; parmeters[0] must be a
        /// VarParamList, or the cast throws InvalidCastException.
        /// </summary>
        public void OnMysterEatSoul(params object[] parmeters)
        {
            VarParamList vp = (VarParamList)parmeters[0];
            GameServer.Instance.SendRpcCall("ConvenantInfernalSoul", vp);
        }
        /// <summary>
        /// Reads no arguments and sends the RPC with no payload.
        /// </summary>
        public void OnDFActivityMatch(params object[] parmeters) //Vip试炼祈求匹配
        {
            GameServer.Instance.SendRpcCall("DragonTowerMoveForward");
        }
        /// <summary>
        /// These are unboxing casts, so parmeters[0] must be a boxed sbyte and parmeters[1] a boxed
        /// long; a boxed int 1 in slot 0 throws InvalidCastException.
        /// </summary>
        public void OnRecruitSoulSetPosition(params object[] parmeters)
        {
            sbyte type = (sbyte)parmeters[0];
            long guid = (long)parmeters[1];
            GameServer.Instance.SendRpcCall("SeekHeroSetColumn", type, guid);
        }
        /// <summary>
        /// Forwards the type and count as sbytes in the order the event supplied them.
        /// </summary>
        public void OnRcruitSoulOne(params object[] parmeters)
        {
            sbyte type = (sbyte)parmeters[0];
            sbyte num = (sbyte)parmeters[1];
            GameServer.Instance.SendRpcCall("SeekHero", type, num);
        }
        public void OnUpdateHegemonyData(params object[] parmeters)
        {
            GameServer.Instance.SendRpcCall("UpdateHegemonyData");
        }
        public void OnMysterEatEquip(params object[] parmeters)
        {
            VarParamList vp = (VarParamList)parmeters[0];
            GameServer.Instance.SendRpcCall("SplitEquip", vp);
        }
        public void OnMysterEatServant(params object[] parmeters)
        {
            VarParamList vp = (VarParamList)parmeters[0];
            GameServer.Instance.SendRpcCall("ServantInfernalSoul", vp);
        }
        public void OnMysterFlushShop(params object[] parmeters)
        {
            GameServer.Instance.SendRpcCall("RefreshSecretCommodity");
        }
        public void OnMysterEnterShop(params object[] parmeters)
        {
            // The long value is sent unchanged as the only RPC argument.
            long time = (long)parmeters[0];
            GameServer.Instance.SendRpcCall("GetSecretShopInfo", time);
        }
        public void OnMysterBuyItem(params object[] parmeters)
        {
            // The slot index must arrive as a boxed sbyte.
            sbyte pos = (sbyte)parmeters[0];
            GameServer.Instance.SendRpcCall("BuySecretCommodity", pos);
        }
        /// <summary>
        /// Sends the same RPC as OnCommitDfDetailData and OnCommitPvpDetailData. The three handlers
        /// differ only in the fixed sbyte code placed before the guid: 20 here, 0 and 8 in the
        /// other two.
        /// </summary>
        public void OnCommitHegemonyDetailData(params object[] parmeters)
        {
            long guid = (long)parmeters[0];
            // Declared as sbyte so that the code is boxed and sent as an sbyte rather than an int.
            sbyte type = 20;
            GameServer.Instance.SendRpcCall("SendRankListPlayerDetailReq", type, guid);
        }
        public void OnCommitDfDetailData(params object[] parmeters)
        {
            long guid = (long)parmeters[0];
            sbyte type = 0;
            GameServer.Instance.SendRpcCall("SendRankListPlayerDetailReq", type, guid);
        }
        public void OnCommitPvpDetailData(params object[] parmeters)
        {
            long guid = (long)parmeters[0];
            sbyte type = 8;
            GameServer.Instance.SendRpcCall("SendRankListPlayerDetailReq", type, guid);
        }
        /// <summary>
        /// Takes five positional arguments and sends them in the same order. OnOnHegemonyResHeroAdd
        /// uses the same RPC but fixes the first two values at -1.
        /// </summary>
        public void OnHegemonySwitchResServant(params object[] parmeters)
        {
            sbyte fpos = (sbyte)parmeters[0];
            sbyte fint = (sbyte)parmeters[1];
            long nGuid = (long)parmeters[2];
            sbyte type = (sbyte)parmeters[3];
            sbyte loc = (sbyte)parmeters[4];
            GameServer.Instance.SendRpcCall("SetResidenceServant", fpos, fint, nGuid, type, loc);
        }
        /// <summary>
        /// Same argument layout as OnHegemonySwitchResServant, but it targets the defend RPC
        /// instead of the residence RPC.
        /// </summary>
        public void OnHegemonySwitchServant(params object[] parmeters)
        {
            sbyte fpos = (sbyte)parmeters[0];
            sbyte fint = (sbyte)parmeters[1];
            long nGuid = (long)parmeters[2];
            sbyte type = (sbyte)parmeters[3];
            sbyte loc = (sbyte)parmeters[4];
            GameServer.Instance.SendRpcCall("SetDefendServant", fpos, fint, nGuid, type, loc);
        }
        /// <summary>
        /// Sends no arguments.
        /// </summary>
        public void OnHegemonyCancelMatch(params object[] parmeters)
        {
            GameServer.Instance.SendRpcCall("CancelHegemonyMatch");
        }
        /// <summary>
        /// The sbyte type is the only value the RPC receives.
        /// </summary>
        public void OnHegemonyGainRes(params object[] parmeters)
        {
            sbyte type = (sbyte)parmeters[0];
            GameServer.Instance.SendRpcCall("HegemonyGainResource", type);
        }
        public void OnHegemonyBuildingLevelUp(params object[] parmeters)
        {
            sbyte type = (sbyte)parmeters[0];
            GameServer.Instance.SendRpcCall("HegemonyBuildLevelUp", type);
        }
        /// <summary>
        /// Sends type, then position, both as sbytes, in the order they arrive.
        /// </summary>
        public void OnHegemonyCancelRes(params object[] parmeters)
        {
            sbyte type = (sbyte)parmeters[0];
            sbyte pos = (sbyte)parmeters[1];//谁调用的这个方法就传什么进来
            GameServer.Instance.SendRpcCall("CancelResidenceServant", type, pos);
        }
        public void OnHegemonyCancelDefend(params object[] parmeters)
        {
            sbyte type = (sbyte)parmeters[0];
            sbyte pos = (sbyte)parmeters[1];
            GameServer.Instance.SendRpcCall("CancelDefendServant", type, pos);
        }
        public void OnHegemonyMatchConfirm(params object[] parmeters)
        {
            // The confirm flag is unboxed as an sbyte, not a bool, and forwarded that way.
            sbyte isConfirm = (sbyte)parmeters[0];
            GameServer.Instance.SendRpcCall("ComfirmHegemonyMatch", isConfirm);
        }
        public void OnHegemonyMatch(params object[] parmeters)
        {
            GameServer.Instance.SendRpcCall("HegemonyMatchPlayer");
        }
        /// <summary>
        /// Reads only indices 2 to 4, so the array must still hold at least five elements. Indices
        /// 0 and 1 are ignored and replaced with -1.
        /// </summary>
        public void OnOnHegemonyResHeroAdd(params object[] parmeters)
        {
            sbyte type = (sbyte)parmeters[2];
            sbyte loc = (sbyte)parmeters[3];
            long nGuid = (long)parmeters[4];
            // The (sbyte) casts on -1 are needed: without them the literals would be boxed as int
            // and sent as a different argument type from the switch handlers' values.
            GameServer.Instance.SendRpcCall("SetResidenceServant", (sbyte)-1, (sbyte)-1, nGuid, type, loc);
        }
        public void OnUpdateRankList(params object[] parmeters)
        {
            // The rank list type is forwarded as an sbyte.
            sbyte type = (sbyte)parmeters[0];
            GameServer.Instance.SendRpcCall("SendGetRankListReq", type);
        }
        public void OnHegemonyShuaiYingFinish(params object[] parmeters)
        {
            sbyte type = (sbyte)parmeters[0];
            GameServer.Instance.SendRpcCall("PracticeServantFinish", type);
        }
        /// <summary>
        /// Same shape as OnHegemonyShuaiYingFinish; only the RPC name differs.
        /// </summary>
        public void OnHegemonyShuaiYingFinishImmediately(params object[] parmeters)
        {
            sbyte type = (sbyte)parmeters[0];
            GameServer.Instance.SendRpcCall("PracticeServantFinishImmediately", type);
        }
        /// <summary>
        /// Sends type first, then the servant guid.
        /// </summary>
        public void OnHegemonyShuaiYingHeroAdd(params object[] parmeters)
        {
            sbyte type = (sbyte)parmeters[0];
            long nGuid = (long)parmeters[1];
            GameServer.Instance.SendRpcCall("PracticeServant", type, nGuid);
        }
        /// <summary>
        /// Mirrors OnOnHegemonyResHeroAdd: it reads indices 2 to 4, sends -1 for the first two
        /// values and targets SetDefendServant.
        /// </summary>
        public void OnHegemonyDefendHeroAdd(params object[] parmeters)
        {
            sbyte type = (sbyte)parmeters[2];
            sbyte loc = (sbyte)parmeters[3];
            long nGuid = (long)parmeters[4];
            GameServer.Instance.SendRpcCall("SetDefendServant", (sbyte)-1, (sbyte)-1, nGuid, type, loc);
        }

        /// <summary>
        /// 发送聊天信息
        /// </summary>
        /// <param name="parmeters"></param>
        public void OnSendChatMessage(params object[] parmeters)
        {
            // The channel code must be a boxed sbyte and the content a string; the log line is
            // written after the RPC is handed to the server object.
            sbyte chatbycde = (sbyte)parmeters[0];
            string content = (string)parmeters[1];
            GameServer.Instance.SendRpcCall("SendWorldChatMessage", chatbycde, content);
            DebugHelper.Log("发送聊天信息");
        }
         
        /// <summary>
        /// Vip试炼放弃按钮
        /// </summary>
        /// <param name="parmeters"></param>
        public void OnDfGiveUp(params object[] parmeters)
        {
            // Sends no arguments.
            GameServer.Instance.SendRpcCall("GiveUpDragonTower");
        }
        /// <summary>
        /// Vip试炼购买属性
        /// </summary>
        /// <param name="parmeters"></param>
        public void OnDFBuyAttr(params object[] parmeters)
        {
            // The attribute id must arrive as a boxed short; a boxed int throws
            // InvalidCastException.
            short attrid = (short)parmeters[0];
            GameServer.Instance.SendRpcCall("DragonTowerBuyAttr", attrid);
        }
        
        /// <summary>
        /// Ignores its arguments and always sends the literal 60, boxed as an int.
        /// </summary>
        public void OnTestVipLevel(params object[] parmeters)
        {
          
            GameServer.Instance.SendRpcCall("VipTestRechargeGold",60);
        }
        public void OnBugVipBox(params object[] parmeters)
        {
            // The id must be a boxed short.
            short id = (short)parmeters[0];
      
            GameServer.Instance.SendRpcCall("VipBuyLevelGift", id);
        }
        /// <summary>
        /// Sends two int arguments. The byte index is widened, so index 3 produces the RPC
        /// arguments (4, 3), both boxed as int.
        /// </summary>
        public void OnEatActivity(params object[] parmeters)
        {
            byte index = (byte)parmeters[0];
            GameServer.Instance.SendRpcCall("EatChickenActivity", 4, (int)index);
        }
        public void MatchBegin(params object[] parmeters)
        {
            // The match type is forwarded as an sbyte.
            sbyte matchType = (sbyte)parmeters[0];
            GameServer.Instance.SendRpcCall("MatchInstance", matchType);
        }
        /// <summary>
        /// Neither cancel nor confirm takes arguments from the event.
        /// </summary>
        public void MatchCancel(params object[] parmeters)
        {
            GameServer.Instance.SendRpcCall("CancelMatchInstance");
        }
        public void MatchConfirm(params object[] parmeters)
        {
            GameServer.Instance.SendRpcCall("ConfirmMatchInstance");
        }
        /// <summary>
        /// 刷新名将殿数据
        /// </summary>
        /// <param name="parmeters"></param>
        public void FlushRecruitData(params object[] parmeters)
        {
            // Sends no arguments; the reply is left to whatever handles it on the receiving side.
            GameServer.Instance.SendRpcCall("UpdateEmployLib");
        }

        public void OnGetMainReward(params object[] parmeters)
        {
            // The level id must be a boxed short.
            short levelID = (short)parmeters[0];
            GameServer.Instance.SendRpcCall("SelectJBPReward", levelID);
        }
        
        /// <summary>
        /// Only writes a log line; no request is sent.
        /// </summary>
        public void OnLoginEvent(params object[] parmeters)
        {
            DebugHelper.Log("UiEventsHandler.OnLoginEvent");
        }

        /// <summary>
        /// Reads three values but sends the guid first and the type second, the reverse of the
        /// event's order. parmeters[0] must still be a boxed bool, because its cast runs.
        /// </summary>
        public void OnSkillLevelUpEvent(params object[] parmeters)
        {
            bool flag = (bool)parmeters[0];
            int type = (int)parmeters[1];
            long spirit_guid = (long)parmeters[2];
            GameServer.Instance.SendRpcCall("ServantLevelUpSkill", spirit_guid, type);
        }

        /// <summary>
        /// Reorders the arguments for the RPC as guid, place, free. The place must be a boxed int
        /// and free a boxed bool.
        /// </summary>
        public void OnTrainRequest(params object[] parmeters)
        {
            int place = (int)parmeters[0];
            long spiritGuid = (long)parmeters[1];
            bool free = (bool)parmeters[2];
            GameServer.Instance.SendRpcCall("ServantTrain", spiritGuid, place, free);
        }

        /// <summary>
        /// Returns without sending when no argument is given. Convert.ToString accepts any value
        /// type, so a numeric key is sent as its text.
        /// </summary>
        public void OnSendCDKeyExchange(params object[] parmeters)
        {
            if (parmeters.Length < 1) return;
            string cdkey = Convert.ToString(parmeters[0]);
            GameServer.Instance.SendRpcCall("SendCDKeyExchange", cdkey);
        }

        /// <summary>
        /// Same reordering as OnTrainRequest, without the free flag.
        /// </summary>
        public void OnResetTrainRequest(params object[] parmeters)
        {
            int place = (int)parmeters[0];
            long spiritGuid = (long)parmeters[1];
            GameServer.Instance.SendRpcCall("ServantReSetTrain", spiritGuid, place);
        }

        /// <summary>
        /// Sends source guid, target guid and amount, in event order.
        /// </summary>
        public void OnTransEnergyRequest(params object[] parmeters)
        {
            long from = (long)parmeters[0];
            long to = (long)parmeters[1];
            int num = (int)parmeters[2];
            GameServer.Instance.SendRpcCall("ServantTransPower", from, to, num);
        }

        /// <summary>
        /// Only type 0 sends SetFightServant; any other value, for example 1 or 2, sends
        /// SetPrepareServant. Both RPCs take the slot index first, then the guid.
        /// </summary>
        public void OnChangeServant(params object[] parmeters)
        {
            long servantGuid = (long)parmeters[0];
            int prepareIndex = (int)parmeters[1];
            int type = (int)parmeters[2];
            if (type == 0)
            {
                GameServer.Instance.SendRpcCall("SetFightServant", prepareIndex, servantGuid);
            }
            else
            {
                GameServer.Instance.SendRpcCall("SetPrepareServant", prepareIndex, servantGuid);
            }
        }

        /// <summary>
        /// Does nothing unless the game scene is a MissionScene. In local mode it revives the
        /// fighting servants on the client and updates the HUD. Otherwise it shows the wait panel
        /// and asks the server to respawn everyone at full recovery.
        /// </summary>
        public void OnBuyLife(params object[] parmeters)
        {
            if (!(World.Instance.GameScene is MissionScene)) return;
            GameSceneBase scene = World.Instance.GameScene;
            LocalPlayer player = scene.GetRealLocalPlayer();
            if ((GameObj.Configs.LocalPlayerCfgHelper.Instance).localMode)
            {
                UIManager.Hide<ReliveWindow>();
                ServantBagData data = player.FullPlayerData.servant_bag_data_;
                Map<sbyte, ServantRune> iter = data.fight_servant_guid_;
                // Begin is called before the loop so that Next starts from the first entry of the
                // fight servant map. Each entry's guid is looked up in the scene.
                iter.Begin();
                while (iter.Next())
                {
                    LocalServant selectServant = scene.GetLocalServant(iter.Value.guid_);
                    // A guid with no matching servant in the scene is skipped, so only the
                    // servants that exist are respawned.
                    if (selectServant == null) continue;
                    scene.OnCreatureRespawn(selectServant, RespawnTypes.ALL_DIE, RespawnRecoveryTypes.FULL);
                }
                // Runs after every respawn, so the switch cooldown and the all-dead flag are reset
                // only once the servants are back.
                player.FlushSwitchCD();
                player.IsAllServantDie = false;
                UnsafeHUDWindow hud = UIManager.Window<UnsafeHUDWindow>();
                // The HUD may not be open; it is notified only when UIManager returns a window.
                if (hud != null) hud.OnReviveServant();
            }
            else
            {
                // The mission-scene check above reads GameScene, while the wait panel is shown on
                // CurrentScene. The enum values are cast to int so they are sent as ints.
                World.Instance.CurrentScene.ShowWaitRspPanel(true);
                GameServer.Instance.SendRpcCall("RespawnReq", (int)RespawnTypes.ALL_DIE, (int)RespawnRecoveryTypes.FULL);
            }
        }

        /// <summary>
        /// In local mode it reuses OnLeaveRoom with the same arguments. Otherwise it reports
        /// mission failure to the server. Outside a MissionScene it does nothing.
        /// </summary>
        public void OnBandomTreatment(params object[] parmeters)
        {
            if (!(World.Instance.GameScene is MissionScene)) return;
            if ((GameObj.Configs.LocalPlayerCfgHelper.Instance).localMode)
            {
                OnLeaveRoom(parmeters);
            }
            else
            {
                GameServer.Instance.SendRpcCall("MissionFailed");
            }
        }

        public void OnCheckMissionComplete(params object[] parmeters)
        {
            if (!(World.Instance.GameScene is MissionScene)) return;
            // Sends a fixed true as the only argument.
            GameServer.Instance.SendRpcCall("CheckMissionComplete", true);
        }

        /// <summary>
        /// Proceeds only when the game scene passes both the MissionScene and ActivityScene checks.
        /// A Mission activity checks completion, a JingluManjuan activity leaves the room, and any
        /// other activity type does nothing.
        /// </summary>
        public void OnExitActiviyScene(params object[] parmeters)
        {
            if (!(World.Instance.GameScene is MissionScene)) return;
            if (!(World.Instance.GameScene is ActivityScene)) return;
            ActivityScene activityScene = (World.Instance.GameScene) as ActivityScene;
            if (activityScene.GetActitityType() == ActivityType.Mission)
            {
                // Called with no arguments, which gives an empty params array;
                // OnCheckMissionComplete reads none.
                OnCheckMissionComplete();
            }
            else if (activityScene.GetActitityType() == ActivityType.JingluManjuan)
            {
                // Passing null makes parmeters itself null; OnLeaveRoom never reads it, so this
                // works.
                OnLeaveRoom(null);
            }
        }

        /// <summary>
        /// The argument length is checked before the scene, so an empty call returns before the
        /// scene is examined. It needs a FightScene and an active servant; otherwise it returns
        /// without acting.
        /// </summary>
        public void OnCastServantSpell(params object[] parmeters)
        {
            if (parmeters.Length < 1) return;
            long spiritGuid = (long)parmeters[0];
            if (!(World.Instance.GameScene is FightScene)) return;
            GameSceneBase scene = World.Instance.GameScene;
            LocalServant fightServant = scene.GetActivedServant();
            if (fightServant == null) return;
            // The bool returned by SummonServant, called with the fixed 3f, is passed on to the
            // HUD's assist-skill mask for the same guid.
            bool sync = fightServant.SummonServant(spiritGuid, 3f);
            UnsafeHUDWindow hud = UIManager.Window<UnsafeHUDWindow>();
            if (hud != null) hud.SetAssisSkillMask(spiritGuid, sync);
        }

        /// <summary>
        /// Same payload as OnServantInherit, a guid plus a VarParamList; only the RPC name differs.
        /// </summary>
        public void OnConvantInherit(params object[] parmeters)
        {
            long servant_guid = (long)parmeters[0];
            VarParamList vp = (VarParamList)parmeters[1];
            GameServer.Instance.SendRpcCall("ServantUpGradationByCovenant", servant_guid, vp);
        }

        public void OnServantInherit(params object[] parmeters)
        {
            long servant_guid = (long)parmeters[0];
            VarParamList vp = (VarParamList)parmeters[1];
            GameServer.Instance.SendRpcCall("ServantUpGradation", servant_guid, vp);
        }

        /// <summary>
        /// Sends the servant guid only.
        /// </summary>
        public void OnServantPromote(params object[] parmeters)
        {
            long servant_guid = (long)parmeters[0];
            GameServer.Instance.SendRpcCall("ServantGradeLevelUp", servant_guid);
        }

        /// <summary>
        /// Acts only when CurrentScene is a MissionScene. Local mode fully respawns the player and
        /// switches to the configured local scene number, passing 1 as an sbyte. Online mode shows
        /// the wait panel and then either re-enters the scene or sends LeaveRoom.
        /// </summary>
        public void OnLeaveRoom(params object[] parmeters)
        {
            if (World.Instance.CurrentScene is MissionScene)
            {
                MissionScene scene = (World.Instance.CurrentScene) as MissionScene;
                LocalPlayer player = scene.GetRealLocalPlayer();
                FullPlayerInfo playerInfo = player.FullPlayerData;
                if ((GameObj.Configs.LocalPlayerCfgHelper.Instance).localMode)
                {
                    player.DoRespawn(RespawnRecoveryTypes.FULL);
                    World.Instance.ChangeScene((int)(GameObj.Configs.LocalPlayerCfgHelper.Instance).localModeSceneNo, (sbyte)1);
                }
                else
                {
                    scene.ShowWaitRspPanel(true);
                    // When game_stage_ is -2, no LeaveRoom is sent. Instead the player re-enters
                    // through EnterScene, with the line number derived from scene_id_ by
                    // SceneIDPolicy.GetLineNo.
                    if (playerInfo.game_stage_ == -2)
                        GameServer.Instance.EnterScene(playerInfo.account_id_,
                            SceneIDPolicy.GetLineNo(playerInfo.scene_id_), playerInfo.id_);
                    else GameServer.Instance.SendRpcCall("LeaveRoom");
                }
            }
        }

        public void OnEquipStrengthen(params object[] parmeters)
        {
            // Both guids must be boxed longs and are sent equipment first, then material.
            long equipGuid = (long)parmeters[0];
            long materialGuid = (long)parmeters[1];
            GameServer.Instance.SendRpcCall("EquipStrengthen", equipGuid, materialGuid);
        }

        public void OnEquipStarUp(params object[] parmeters)
        {
            long equipGuid = (long)parmeters[0];
            long materialGuid = (long)parmeters[1];
            // Adds a VarParamList as a third RPC argument after the two guids.
            VarParamList vp = (VarParamList)parmeters[2];
            GameServer.Instance.SendRpcCall("EquipUpStar", equipGuid, materialGuid, vp);
        }

        /// <summary>
        /// The list must hold at least five guids, or indexing throws ArgumentOutOfRangeException.
        /// Only the first five are sent, as separate arguments after the two main guids.
        /// </summary>
        public void OnEquipFusion(params object[] parmeters)
        {
            long readyGuid = (long)parmeters[0];
            long matchGuid = (long)parmeters[1];
            List<long> equipsGuid = (List<long>)parmeters[2];
            GameServer.Instance.SendRpcCall("EquipMix", readyGuid, matchGuid, equipsGuid[0], equipsGuid[1],
                equipsGuid[2], equipsGuid[3], equipsGuid[4]);
        }

        /// <summary>
        /// In local mode it changes to scene 0 and returns, skipping ReturnLogin and ClearRollback.
        /// Otherwise ReturnLogin runs only when a game scene exists, and the UI rollback is cleared
        /// in every case.
        /// </summary>
        public void OnReturnSelectPlayerPanel(params object[] parmeters)
        {
            if ((GameObj.Configs.LocalPlayerCfgHelper.Instance).localMode)
            {
                World.Instance.ChangeScene(0);
                return;
            }
            if (World.Instance.GameScene != null)
                World.Instance.GameScene.ReturnLogin();
            UIManager.ClearRollback();
        }

        public void OnRequestChangeEquip(params object[] parmeters)
        {
            long ownerGuid = (long)parmeters[0];
            long equipGuid = (long)parmeters[1];
            // The target comes from shared environment data, not from the event. When it holds -1,
            // nothing is sent.
            long targetGuid = DataProvider.EnvDataMgr.ChangeEquiper;
            if (targetGuid != -1)
            {
                GameServer.Instance.SendRpcCall("WearEquip", ownerGuid, equipGuid, targetGuid);
            }
        }

        public void OnCovenantRecruit(params object[] parmeters)
        {
            // The covenant id must be a boxed short.
            short covenantID = (short)parmeters[0];
            GameServer.Instance.SendRpcCall("ServantCovenantEmploy", covenantID);
        }

        /// <summary>
        /// The plain and the gold reward handlers send no arguments.
        /// </summary>
        public void OnSelectMissionReward(params object[] parmeters)
        {
            GameServer.Instance.SendRpcCall("SelectMissionReward");
        }
        public void OnSelectMissionRewardGold(params object[] parmeters)
        {
            GameServer.Instance.SendRpcCall("SelectMissionRewardGold");
        }
        /// <summary>
        /// Only recruitType 0 sends the flag 0. Any other value sends 1; for example, recruitType 2
        /// still sends (byte)1, id. The explicit byte casts keep the flag typed as byte.
        /// </summary>
        public void OnRecruitPanel(params object[] parmeters)
        {
            byte id = (byte)parmeters[0];
            byte recruitType = (byte)parmeters[1];
            if (recruitType == 0)
            {
                #region 免费
                UnityEngine.Debug.Log("Free Employ:" + id);
                GameServer.Instance.SendRpcCall("Employ", (byte)0, id);
                #endregion
            }
            else
            {
                #region 非免费
                UnityEngine.Debug.Log("Cost Employ:" + id);
                GameServer.Instance.SendRpcCall("Employ", (byte)1, id);
                #endregion
            }
        }

        public void OnRequestAutoMission(params object[] parmeters)
        {
            // The mission id must be a boxed short.
            short missionId = (short)parmeters[0];
            GameServer.Instance.SendRpcCall("PlayAutoMission", missionId);
        }

        public void OnUseItem(params object[] parmeters)
        {
            long guid = (long)parmeters[0];
            GameServer.Instance.SendRpcCall("UseItem", guid);
        }

        /// <summary>
        /// Sends the same UseItem RPC as OnUseItem with the item guid.
        /// </summary>
        public void OnUseGift(params object[] parmeters)
        {
            long guid = (long)parmeters[0];
            GameServer.Instance.SendRpcCall("UseItem", guid);
        }


        public void OnRequestHandselServant(params object[] parmeters)
        {
            // Both the item id and the index must be boxed shorts.
            short itemId = (short)parmeters[0];
            short index = (short)parmeters[1];
            GameServer.Instance.SendRpcCall("ChoseHandselServant", itemId, index);
        }

        /// <summary>
        /// Turns the chosen talent and its material items into TalentMark records that carry only
        /// the guid and owner, and sends them through the dedicated SendLevelUpTalent call. The
        /// "as" casts yield null on a type mismatch, which then throws NullReferenceException at
        /// main.guid_ or fodder.Count. An empty fodder list sends an empty material list.
        /// </summary>
        public void OnLevelUpTalent(params object[] parameters)
        {
            ItemDataBase main = parameters[0] as ItemDataBase;
            List<ItemDataBase> fodder = parameters[1] as List<ItemDataBase>;
            TalentMark readyTalent = new TalentMark();
            readyTalent.guid_ = main.guid_;
            readyTalent.owner_ = main.owner_guid_;
            List<TalentMark> material = new List<TalentMark>();
            // Material order follows the fodder list's order, one mark for each item.
            for (int i = 0; i < fodder.Count; i++)
            {
                TalentMark tmp = new TalentMark();
                tmp.guid_ = fodder[i].guid_;
                tmp.owner_ = fodder[i].owner_guid_;
                material.Add(tmp);
            }
            GameServer.Instance.SendLevelUpTalent(readyTalent, material);
        }
        /// <summary>
        /// Sends the current talent's owner and guid, then the window data's target guid and
        /// position. Either "as" cast yielding null throws before the send.
        /// </summary>
        public void OnReplaceTalent(params object[] parameters)
        {
            TalentWindowEquipData d = parameters[0] as TalentWindowEquipData;
            ItemDataBase curTalent = parameters[1] as ItemDataBase;
            GameServer.Instance.SendRpcCall("ReplaceTalent", curTalent.owner_guid_, curTalent.guid_, d.mTargetGuid, d.mPos);
        }
        public void OnTestRecharge(params object[] parameters)
        {
            // Convert.ToInt16 accepts any numeric or string input. A value above 32767 throws
            // OverflowException instead of wrapping.
            short goldNum = Convert.ToInt16(parameters[0]);
            GameServer.Instance.SendRpcCall("RequestOrder", goldNum);
        }
        /// <summary>
        /// Same three-value layout as BuyCommodityByItem; only the RPC name differs. The shop type,
        /// hash and currency must be a boxed sbyte, int and byte.
        /// </summary>
        public void OnBuyCommodity(params object[] parameters)
        {
            sbyte shop_type = (sbyte)parameters[0];
            int hashCode = (int)parameters[1];
            byte currency = (byte)parameters[2];
            GameServer.Instance.SendRpcCall("BuyCommodity", shop_type, hashCode, currency);
        }
        public void BuyCommodityByItem(params object[] parameters)
        {
            sbyte shop_type = (sbyte)parameters[0];
            int hashCode = (int)parameters[1];
            byte currency = (byte)parameters[2];
            GameServer.Instance.SendRpcCall("BuyCommodityByItem", shop_type, hashCode, currency);
        }
         

         
         
        public void OnGetBattleReward(params object[] parameters)
        {
            // Sends the id as a byte and the line as an sbyte, in that order.
            byte id = (byte)parameters[0];
            sbyte line = (sbyte) parameters[1];
            GameServer.Instance.SendRpcCall("GetBattlePassReward", id, line);
        }

        /// <summary>
        /// Gets the servant through DataProvider.SceneObjProvider rather than World and does not
        /// null-check it. The target point is position plus direction; for example, a servant at
        /// (2,0,5) facing (0,0,1) aims at (2,0,6).
        /// </summary>
        public void OnPlayTwoFingerSkill(params object[] parameters)
        {
            LocalServant localSrvant = DataProvider.SceneObjProvider.GetActivedServant();
            localSrvant.PlaySkill(SkillOpTypes.TwoFinger, localSrvant.Pos + localSrvant.Direction);
        }

        public void OnDeliverDailyTask(params object[] parameters)
        {
            // Convert.ToInt16 lets callers pass an int id; a value outside the short range throws
            // OverflowException.
            short taskid = Convert.ToInt16(parameters[0]);
            GameServer.Instance.SendRpcCall("DeliverDailyTask", taskid);
        }

        public void OnDeliverAchievementTask(params object[] parameters)
        {
            short taskid = Convert.ToInt16(parameters[0]);
            GameServer.Instance.SendRpcCall("DeliverAchievement", taskid);
        }
        public void OnQueryShopItemPrice(params object[] parameters)
        {
            // Converts rather than unboxes, so an int shop id such as 3 becomes sbyte 3, while 200
            // throws OverflowException.
            sbyte shopId = Convert.ToSByte(parameters[0]);
            int hash = Convert.ToInt32(parameters[1]);
            GameServer.Instance.SendRpcCall("GetCommodityPrice",shopId,hash);
        }
        //恢复增加体力和精力的接口
        public void OnBuyMissionInfoItem(params object[] parameters)
        {   
            // Both values go through Convert, so any numeric type is accepted when it fits sbyte
            // and int.
            sbyte type = Convert.ToSByte(parameters[0]);
            int cnt = Convert.ToInt32(parameters[1]);
            GameServer.Instance.SendRpcCall("RecoveryPowerOrEnergy",type,cnt);
        }

        public void OnResetMissionLimit(params object[] parameters)
        {
            // Converted to short before sending, so an int mission id is accepted.
            short missionId = Convert.ToInt16(parameters[0]);
            GameServer.Instance.SendRpcCall("ReSetMissionLimit",missionId);
        }
        
        /// <summary>
        /// Does not null-check the cast; when CurrentScene is not a SafeScene, the call throws
        /// NullReferenceException. The id and time must be boxed shorts.
        /// </summary>
        public void OnEnterJBPActivity(params object[] parmeters)
        {
            short id = (short)parmeters[0];
            short time = (short)parmeters[1];
            SafeScene safeScene = World.Instance.CurrentScene as SafeScene;
            safeScene.EnterActivityRoom(id,time);
             
        }

        /// <summary>
        /// Unboxes parmeters[0] as int, so that value must be a boxed int. The RPC always receives
        /// the fixed value 1.
        /// </summary>
        public void OnOpenSignUp(params object[] parmeters)
        {
            int pstId = (int)parmeters[0];
             
            GameServer.Instance.SendRpcCall("UpdateActivity", 1); 

        }

        /// <summary>
        /// The cost and plain sign-up handlers send no arguments.
        /// </summary>
        public void OnCostSignUp(params object[] parmeters)
        {
            GameServer.Instance.SendRpcCall("ActivityCostSignUp");
        }
        public void OnSignUp(params object[] parmeters)
        {
            GameServer.Instance.SendRpcCall("ActivitySignUp");
        }

        /// <summary>
        /// Both branches send rank unchanged, as a short.
        /// </summary>
        public void OnGetReward(params object[] parmeters)
        {
            short actvityID = (short) parmeters[0];
            short rank = (short) parmeters[1];
            if (rank == 100)
                GameServer.Instance.SendRpcCall("SelectActivityReward", actvityID, (short)100);
            else
                GameServer.Instance.SendRpcCall("SelectActivityReward", actvityID, rank);
        }

        /// <summary>
        /// Opens the growth panel only when CurrentScene is a SafeScene; any other scene is ignored
        /// silently.
        /// </summary>
        public void UIEquipGrowUp(params object[] parmeters)
        {
            long guid = (long)parmeters[0];
            SafeScene scene = World.Instance.CurrentScene as SafeScene;
            if (scene != null) scene.OpenEquipGrowUpPanel(guid);
        }

        /// <summary>
        /// With no arguments, first defaults to true. Convert.ToBoolean treats nonzero numbers and
        /// "True" as true. Scene type 1 opens the panel immediately; any other type only sets
        /// IsShowLevelUp in the environment data. The scene is not null-checked.
        /// </summary>
        public void OnShowLevelUpPanel(params object[] parmeters)
        {
            GameSceneBase scene = World.Instance.CurrentScene as GameSceneBase;
            bool first = parmeters.Length > 0 ? Convert.ToBoolean(parmeters[0]) : true;
            if(scene.GetSceneType() == 1)
                scene.OpenLevelUpPanel(first);
            else
            {
                DataProvider.EnvDataMgr.IsShowLevelUp = true;
            }
        } 

        public void OnEnterRoom(params object[] parmeters)
        {
            // Converted to short; the room is entered only when CurrentScene is a SafeScene.
            short id = Convert.ToInt16(parmeters[0]);
            SafeScene scene = World.Instance.CurrentScene as SafeScene;
            if (scene != null) scene.EnterRoom(id);
        }
        public void OnGetEmailBody(params object[] parmeters) //请求Email正文
        {
            // The email guid is converted to int, so long or string inputs work while they fit in
            // int.
            int emailGuid = Convert.ToInt32(parmeters[0]);
            GameServer.Instance.SendRpcCall("GetEmailBody", emailGuid);
            DebugHelper.Log("请求emailBody");
        }
        public void OnClearReadEmail(params object[] parmeters) //请求清楚已读Email
        {
            // The type flag must fit in sbyte, or Convert throws OverflowException.
            sbyte typeFlag = Convert.ToSByte(parmeters[0]);
            GameServer.Instance.SendRpcCall("DeleteReadedEmail", typeFlag);
        }
        public void OnGetEmailAttachment(params object[] parmeters) //一键领取Email附件
        {
            int emailGuid = Convert.ToInt32(parmeters[0]);
            GameServer.Instance.SendRpcCall("GetEmailAttachment", emailGuid);
        }

        /// <summary>
        /// Sends no arguments.
        /// </summary>
        public void OnDFRecover(params object[] parameters) //恢复Vip试炼界面
        {
            GameServer.Instance.SendRpcCall("DragonTowerRespawn");
        }

        public void OnGuideEnd(params object[] parameters)
        {
            // The guide number must be a boxed int. With no local player, the method returns
            // before both the local update and the RPC.
            int guideNO = (int)parameters[0];
            LocalPlayer localplayer = World.Instance.RealLocalPlayer;
            if (localplayer == null) return;
            // Marks the guide finished locally before telling the server.
            localplayer.SetGuideEnd(guideNO);
            GameServer.Instance.SendRpcCall("CompleteGuide", guideNO);
        }

        public void OnOpenShopWindow(params object[] parameters) //打开商店
        {
            // Logs and returns when no shop id is given.
            if (parameters.Length <= 0)
            {
                DebugHelper.Log("OpenShopWindow Error! parameters ShelfID is Null");
                return;
            }
            sbyte shopId = Convert.ToSByte(parameters[0]);
            LocalPlayer localPlayer = World.Instance.RealLocalPlayer;
            // The shop component's last update time is sent along with the shop id, and the player
            // is not null-checked.
            long lastUpdateTime = localPlayer.GetShopComponet().GetUpdateTime();
            GameServer.Instance.SendRpcCall("GetShopInfo", lastUpdateTime, shopId);
        }

        public void OnOpenBulletinBoardWindow(params object[] parameters)
        {
            GameServer.Instance.SendRpcCall("SendNoticeDataRequest");
        }

        public void OnInheritDownEquip(params object[] parameters)
        {
            long GUID = (long) parameters[0];
            GameServer.Instance.SendRpcCall("ClearServantEquipAndTalent", GUID);
            DebugHelper.Log("==========请求脱掉装备============");
        }

        /// <summary>
        /// parameters[1] must be an object[] whose first element is a function name. Type 0 runs
        /// locally, and only "GodBlessMe" is handled there. Any other type sends the name as an RPC
        /// with the remaining elements as its arguments.
        /// </summary>
        public void OnGameOrder(params object[] parameters)
        {
            int type = (int)parameters[0];
            object[] animArgs = (object[])parameters[1];
            string func = (string)animArgs[0];
            if (type == 0)
            {
                // Sets attack, defence and hp of the active servant from elements 1 to 3, then
                // sets max hp to the new hp. For example, {"GodBlessMe", 10, 5, 300} leaves hp and
                // max hp at 300.
                if (func == "GodBlessMe")
                {
                    ((GameSceneBase)World.Instance.CurrentScene).GetActivedServant().CreatureData.atk_ = Convert.ToInt32(animArgs[1]);
                    ((GameSceneBase)World.Instance.CurrentScene).GetActivedServant().CreatureData.def_ = Convert.ToInt32(animArgs[2]);
                    ((GameSceneBase)World.Instance.CurrentScene).GetActivedServant().CreatureData.hp_ = Convert.ToInt32(animArgs[3]);
                    ((GameSceneBase)World.Instance.CurrentScene).GetActivedServant().CreatureData.max_hp_ =
                        ((GameSceneBase)World.Instance.CurrentScene).GetActivedServant().CreatureData.hp_;
                }
            }
            else
            {
                // Copies everything after the name. For example, {"Foo", 5, "x"} becomes {5, "x"}
                // and is passed as the argument array of the RPC "Foo". A one-element array sends
                // the RPC with no arguments.
                object[] para = new object[animArgs.Length - 1];
                Array.ConstrainedCopy(animArgs, 1, para, 0, animArgs.Length - 1);
                GameServer.Instance.SendRpcCall(func, para);
            }
        }
        public void OnSubmitEmperorTask(params object[] parameters)
        {
            // The task id must be a boxed int; the log line follows the send.
            int taskId = (int)parameters[0];
            GameServer.Instance.SendRpcCall("DeliverEmperorTask", taskId);
            DebugHelper.Log("提交了皇榜任务");
        }
    }
}
