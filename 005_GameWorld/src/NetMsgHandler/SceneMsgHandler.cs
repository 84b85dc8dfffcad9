/*
 * Routes scene-related server messages to the client world and UI once Init has registered them
 * with NetManager. Every handler takes a pooled message object for its opcode, fills it from the
 * packet with MsgHeader.GetMsg, and returns silently when parsing fails. Replies to requests
 * (enter scene, change scene, back to role select) hide the wait panel and stop on a non-zero
 * result. Pushed messages (AOI changes, operations, RPC calls, mission and PVP results) are
 * checked against the current scene before acting. OperationEvent is the one piece of shared
 * state, letting other code observe other players' operations.
 */
using GameData.NetMsgDef;
using CoreSystem.Assistant;
using Thrift.Transport;
using GameCommon.Net;
using GameCommon.Pool;
using GameData;
using GameWorld.Scene;
using UnityEngine;

namespace GameWorld.NetMsgHandler
{
    internal static class SceneMsgHandler
    {
        /// <summary>
        /// Signature for listeners of other players' scene operations; OnOperation does not read
        /// the bool they return.
        /// </summary>
        public delegate bool SceneOperationHandler(MsgSceneOperationGC msg);

        /// <summary>
        /// Set by outside code; while it is null, OnOperation drops every operation message. As a
        /// delegate it may hold several listeners, and invoking it calls all of them.
        /// </summary>
        public static SceneOperationHandler OperationEvent = null;

        /// <summary>
        /// Must run before the matching messages arrive, because NetManager can only dispatch
        /// opcodes registered here; each opcode is bound to exactly one handler.
        /// </summary>
        public static void Init()
        {
            NetManager.Instance.RegMsgHandler(MsgScenePlayerEnterSceneRespone.opCode, OnEnterSceneRsp);
            NetManager.Instance.RegMsgHandler(MsgPlayerEnterAoi.opCode, OnEnterAoi);
            NetManager.Instance.RegMsgHandler(MsgCreatureLeaveAoiGC.opCode, OnLeaveAoi);
            NetManager.Instance.RegMsgHandler(MsgScenePlayerBackToRoleSelectRespone.opCode, OnBackToRoleSelectRsp);
            NetManager.Instance.RegMsgHandler(MsgScenePlayerChangeSceneRespone.opCode, OnChangeSceneRsp);
            NetManager.Instance.RegMsgHandler(MsgSceneRpcCallGC.opCode, OnRpcCall);
            NetManager.Instance.RegMsgHandler(MsgSceneMissionRewardGC.opCode, OnMissionReward);
            NetManager.Instance.RegMsgHandler(MsgSceneMissionScoresGC.opCode, OnMissionScores);
            NetManager.Instance.RegMsgHandler(MsgSceneMissionRenewScoreGC.opCode, OnMissionRenewScore);
            NetManager.Instance.RegMsgHandler(MsgSceneOperationGC.opCode, OnOperation);
            NetManager.Instance.RegMsgHandler(MsgScenePlayerMatchInstanceSuccessGC.opCode, OnMatchInstanceSuccess);
            NetManager.Instance.RegMsgHandler(MsgScenePvpOverGC.opCode, OnPvpOver);
        }

        static void OnEnterSceneRsp(ulong linkID, TMemoryBufferEx packetBuff)
        {
            // The message object comes from a pool keyed by opcode and is filled in place by
            // GetMsg.
            MsgScenePlayerEnterSceneRespone msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgScenePlayerEnterSceneRespone>(MsgScenePlayerEnterSceneRespone.opCode);
            if (!MsgHeader.GetMsg<MsgScenePlayerEnterSceneRespone>(packetBuff, ref msg))
                return;

            // Hidden before the result check, so the panel goes away on failure as well as on
            // success.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            if (msg.body_.result_ != 0)
            {
                // Only this result code adds a message box; every non-zero code is logged and ends
                // the handler before any scene change.
                if (msg.body_.result_ == 1102)
                {
                    UserInterface.Windows.MsgBoxInfo tp = new UserInterface.Windows.MsgBoxInfo();
                    tp.message = "MsgBox_Message_Player_Exist";
                    tp.type = UserInterface.Windows.MsgBoxInfo.ButtonType.Ok;
                    UserInterface.Windows.MsgBoxWindow.Show("HOkCanel", "Warning", tp);
                }
                DebugHelper.Log("进入场景失败:Code" + msg.body_.result_);
                return;
            }

            // Transit data and the local login time are reset before ChangeScene builds the new
            // scene from scene_player_info_.
            UserInterface.Data.DataProvider.EnvDataMgr.InitTransitData();
            UserInterface.Data.DataProvider.EnvDataMgr.LocalLoginTime = UnityEngine.Time.realtimeSinceStartup;
            World.Instance.ChangeScene(msg.body_.scene_id_, msg.body_.scene_type_, msg.body_.scene_player_info_);
            // Each restore time is an absolute realtimeSinceStartup value for when the stat is
            // full. It is the server's milliseconds until the next point divided by 1000, plus one
            // restore interval for each further missing point. Example: ticks 30000, max 100,
            // current 95 and interval 360 give 30 + 4 × 360 = 1470 seconds from now. The player is
            // read after ChangeScene has received the player info.
            GameObj.LocalPlayer player = World.Instance.RealLocalPlayer;
            // 设置能量恢复时间
            UserInterface.Data.DataProvider.EnvDataMgr.EnergyRestoreTime =
                msg.body_.scene_player_info_.energy_restore_ticks_ / 1000f +
                (player.PlayerDataComponent.MaxEnergy - player.FullPlayerData.energy_ - 1) * GameObj.Configs.GlobalConstCfgHelper.Instance.energy_restore_time_ +
                Time.realtimeSinceStartup;
            // 设置体力恢复时间
            UserInterface.Data.DataProvider.EnvDataMgr.PowerRestoreTime =
                msg.body_.scene_player_info_.power_restore_ticks_ / 1000f +
                (player.PlayerDataComponent.MaxPower - player.FullPlayerData.power_ - 1) * GameObj.Configs.GlobalConstCfgHelper.Instance.power_restore_time_ +
                Time.realtimeSinceStartup;
            UserInterface.Data.DataProvider.EnvDataMgr.ShowBulletinBoard = true;
            // Given the local player only after the scene change and the restore times are set.
            GameObj.UseableDataManager.Instance.Init(player);

            DebugHelper.Log("进入场景成功");
        }


        static void OnEnterAoi(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgPlayerEnterAoi msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgPlayerEnterAoi>(MsgPlayerEnterAoi.opCode);
            if (!MsgHeader.GetMsg<MsgPlayerEnterAoi>(packetBuff, ref msg))
                return;

            // 加入玩家
            long self_id = 0;
            // With no local player, self_id stays 0, so only an entry with id 0 would be skipped.
            if (World.Instance.RealLocalPlayer != null)
            {
                self_id = World.Instance.RealLocalPlayer.CreatureData.id_;
            }

            for (int i = 0; i < msg.body_.player_infos_.Count; ++i)
            {
                ScenePlayerInfo info = msg.body_.player_infos_[i];
                // The local player is already in the scene, so its own entry is not re-created as
                // an OtherPlayer.
                if (info.id_ == self_id)
                    continue;
                GameObj.OtherPlayer player = new GameObj.OtherPlayer(info);
                player.FightServantItems = info.fight_servants_;
                player.AssistServantItems = info.assist_servants_;
                // Each other player gets its fight and assist servant lists before it is queued as
                // a preparing object, rather than being placed directly.
                World.Instance.GameScene.AddPreparingOjbect(player);
            }
        }

        static void OnLeaveAoi(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgCreatureLeaveAoiGC msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgCreatureLeaveAoiGC>(MsgCreatureLeaveAoiGC.opCode);
            if (!MsgHeader.GetMsg<MsgCreatureLeaveAoiGC>(packetBuff, ref msg))
                return;

            GameSceneBase scene = World.Instance.GameScene;
            // Leave notices that arrive with no game scene loaded are ignored.
            if (World.Instance.GameScene == null)
                return;

            for (int i = 0; i < msg.body_.creature_infos_.Count; ++i)
            {
                // Each creature entry is handed to the scene, which does the removal.
                World.Instance.GameScene.OnCreatureLeave(msg.body_.creature_infos_[i]);
            }
        }

        static void OnBackToRoleSelectRsp(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgScenePlayerBackToRoleSelectRespone msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgScenePlayerBackToRoleSelectRespone>(MsgScenePlayerBackToRoleSelectRespone.opCode);
            if (!MsgHeader.GetMsg<MsgScenePlayerBackToRoleSelectRespone>(packetBuff, ref msg))
                return;

            // This handler hides the wait panel, like the others.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            if (msg.body_.result_ != 0)
            {
                DebugHelper.Log("返回到选人界面:Code" + msg.body_.result_);
                return;
            }

            // A reply for a scene other than the one currently loaded is ignored, so a stale
            // response does not send the client back to role select.
            if (World.Instance.GameScene == null || World.Instance.GameScene.GetSceneID() != msg.body_.scene_id_)
                return;

            //使LoginView不再跳动
            UserInterface.Data.DataProvider.EnvDataMgr.LoginType = (sbyte)UserInterface.Data.EnvDataManager.LOGIN_TYPE.LOGIN_BACK_TO_ROLE_PANEL;

            // 回到选人界面场景
            World.Instance.ChangeScene(0);
            // Runs after the switch to scene 0, with LoginType already set to the
            // back-to-role-panel value.
            World.Instance.OnLoginSuccess();

            DebugHelper.Log("返回到选人界面" + GameObj.SceneIDPolicy.GetSceneNo(msg.body_.scene_id_));
        }

        static void OnChangeSceneRsp(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgScenePlayerChangeSceneRespone msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgScenePlayerChangeSceneRespone>(MsgScenePlayerChangeSceneRespone.opCode);
            if (!MsgHeader.GetMsg<MsgScenePlayerChangeSceneRespone>(packetBuff, ref msg))
                return;

            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            if (msg.body_.result_ != 0)
            {
                DebugHelper.Log("切换场景失败:Code" + msg.body_.result_);
                return;
            }

            // On success the client switches to now_scene_id_ and now_scene_type_, building the
            // scene from the returned player info.
            World.Instance.ChangeScene(msg.body_.now_scene_id_, msg.body_.now_scene_type_, msg.body_.scene_player_info_);
        }

        
        static void OnOperation(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgSceneOperationGC msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgSceneOperationGC>(MsgSceneOperationGC.opCode);
            if (!MsgHeader.GetMsg<MsgSceneOperationGC>(packetBuff, ref msg))
                return;

            GameSceneBase scene = World.Instance.GameScene;
            // Operations for another scene, or arriving when no game scene is loaded, are dropped.
            if (scene == null || scene.GetSceneID() != msg.body_.scene_id_)
                return;

            // The local player's own operations are skipped, so listeners only see other players.
            // This comparison dereferences GetRealLocalPlayer, so a local player must exist
            // whenever a listener is set.
            if (OperationEvent == null || msg.body_.player_id_ == scene.GetRealLocalPlayer().CreatureData.id_)
                return;
            
            OperationEvent(msg);
        }

        static void OnRpcCall(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgSceneRpcCallGC msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgSceneRpcCallGC>(MsgSceneRpcCallGC.opCode);
            if (!MsgHeader.GetMsg<MsgSceneRpcCallGC>(packetBuff, ref msg))
                return;

            // The parser builds an EventCall from the function name and its serialized parameters;
            // a null result ends the handler.
            GameObj.Configs.EventCall eventCall = RpcHandler.RpcEventParser.Instance.GetRpcFunc(msg.body_.func_name_, msg.body_.parameters_data_);
            if (eventCall == null)
                return;
            GameObj.Configs.EventParams param = new GameObj.Configs.EventParams();
            // The call always runs with the local player as its self parameter.
            param.self = World.Instance.RealLocalPlayer;
            eventCall.Execute(param);
        }


        static void OnPvpOver(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgScenePvpOverGC msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgScenePvpOverGC>(MsgScenePvpOverGC.opCode);
            if (!MsgHeader.GetMsg<MsgScenePvpOverGC>(packetBuff, ref msg))
                return;

            // Outside a PvpScene the result is discarded.
            if (!(World.Instance.CurrentScene is PvpScene))
                return;
            // 对方已投降, 己方不会收到投降消息 所以不等于本地玩家就是win
            PvpScene scene = (PvpScene)World.Instance.CurrentScene;
            // Winner id and rewards are passed on unchanged for the scene to resolve.
            scene.OnPvpOver(msg.body_.winner_id_, msg.body_.pvp_rewards_);
        }
        static void OnMissionReward(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgSceneMissionRewardGC msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgSceneMissionRewardGC>(MsgSceneMissionRewardGC.opCode);
            if (!MsgHeader.GetMsg<MsgSceneMissionRewardGC>(packetBuff, ref msg))
                return;

            // The scene is told about the reward and the HUD countdown is stopped before a reward
            // window is chosen.
            var cur_sceene = World.Instance.CurrentScene as GameSceneBase;
            cur_sceene.OnMissionReward();

            var hudW = UserInterface.Basis.UIManager.Window<UserInterface.Windows.UnsafeHUDWindow>();
            if (hudW != null)
            {
                hudW.StopCountDown();
            }

            // These checks use the exact runtime type, so a subclass of ActivityScene or
            // HegemonyScene falls through to the general GameSceneBase branch. An ActivityScene
            // itself shows no window.
            if (World.Instance.CurrentScene.GetType() == typeof(ActivityScene))
            {
                return;
            }
            else if (World.Instance.CurrentScene.GetType() == typeof(HegemonyScene))
            {
                UserInterface.Basis.UIManager.Show<UserInterface.Windows.HegemonyRewardWindow>(msg.body_);
            }
            else if (World.Instance.CurrentScene is GameSceneBase)
            {
                UserInterface.Basis.UIManager.Hide<UserInterface.Windows.FightGuideWindow>();//显示评分窗口会关闭战斗中的各个窗口，关闭指引(特殊的一个)
                UserInterface.Basis.UIManager.Hide<UserInterface.Windows.ReliveWindow>();
                // The guide and relive windows are hidden before the mission reward window opens
                // with the message body.
                UserInterface.Basis.UIManager.Show<UserInterface.Windows.MissionRewardWindow>(msg.body_);
            }
        }

        static void OnMissionScores(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgSceneMissionScoresGC msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgSceneMissionScoresGC>(MsgSceneMissionScoresGC.opCode);
            if (!MsgHeader.GetMsg<MsgSceneMissionScoresGC>(packetBuff, ref msg))
                return;
        }

        static void OnMissionRenewScore(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgSceneMissionRenewScoreGC msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgSceneMissionRenewScoreGC>(MsgSceneMissionRenewScoreGC.opCode);
            if (!MsgHeader.GetMsg<MsgSceneMissionRenewScoreGC>(packetBuff, ref msg))
                return;

            // The score is read directly from the message, not from body_, and goes to the local
            // player.
            World.Instance.RealLocalPlayer.MissionRenewScore(msg.score_);
        }

        static void OnMatchInstanceSuccess(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgScenePlayerMatchInstanceSuccessGC msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgScenePlayerMatchInstanceSuccessGC>(MsgScenePlayerMatchInstanceSuccessGC.opCode);
            if (!MsgHeader.GetMsg<MsgScenePlayerMatchInstanceSuccessGC>(packetBuff, ref msg))
                return;

            // The static PvpWindow state switches to battle, with its timer reset to 0 and updates
            // enabled.
            UserInterface.Windows.PvpWindow.curStatus = UserInterface.Windows.PVP_STATUS.BATTLE;
            UserInterface.Windows.PvpWindow.pvpTime = 0;
            UserInterface.Windows.PvpWindow.isUpdate = true;

            MsgScenePlayerMatchInstanceSuccessGC curMsg = msg;
            // The local player is identified by name among the first two matched players, and the
            // window receives the local fight point first. Example: entries [A 1200, B 900] with
            // local name B show (900, 1200). Only indexes 0 and 1 are read.
            if (curMsg.body_.matched_players_[0].name_ == UserInterface.Data.DataProvider.LocalFullPlayerData.name_)
            {
                UserInterface.Basis.UIManager.Show<UserInterface.Windows.PvpPopUpBattleWindow>(curMsg.body_.matched_players_[0].fight_point_,
                    curMsg.body_.matched_players_[1].fight_point_);
            }
            else
            {
                UserInterface.Basis.UIManager.Show<UserInterface.Windows.PvpPopUpBattleWindow>(curMsg.body_.matched_players_[1].fight_point_,
                    curMsg.body_.matched_players_[0].fight_point_);
            }
        }    
    }
}
