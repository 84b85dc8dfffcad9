/*
 * Handles the server's replies in the login phase: account login, random name generation,
 * character creation, first-servant choice, character deletion and forced disconnect. Init
 * registers one handler per opcode with NetManager, so it must run before these replies arrive.
 * Each handler gets a pooled message object from MsgPool and decodes the packet into it with
 * MsgHeader.GetMsg, and does nothing if decoding fails. Failures become fly tips, message boxes or
 * log lines. Successes go to World, the current LoginScene or GameServer, and most handlers hide
 * the wait panel that the request opened.
 */
using CoreSystem.Assistant;
using GameData.NetMsgDef;
using GameObj.Interfaces;
using GameWorld.Scene;
using Thrift.Transport;
using UnityEngine;
using UserInterface.Windows;
namespace GameWorld.NetMsgHandler
{
    internal static class LoginMsgHandler
    {
        public static void Init()
        {
            GameCommon.Net.NetManager.Instance.RegMsgHandler(MsgLoginRespone.opCode, OnLoginRsp);
            GameCommon.Net.NetManager.Instance.RegMsgHandler(MsgLoginCreatePlayerResponeGC.opCode, OnCreatePlayerRsp);
            GameCommon.Net.NetManager.Instance.RegMsgHandler(MsgLoginSelectFirstServantResponeGC.opCode, OnSelectFirstServantRsp);
            GameCommon.Net.NetManager.Instance.RegMsgHandler(MsgLoginDeletePlayerResponeGC.opCode, OnDeletePlayerRsp);
            GameCommon.Net.NetManager.Instance.RegMsgHandler(MsgLoginPlayerDisconnectGC.opCode, OnDisconnect);
            GameCommon.Net.NetManager.Instance.RegMsgHandler(MsgGenRandNameResponeGC.opCode, OnGenRandNameRsp);
        }

        #region 确认对话框

        private static void OnDisconnect(ulong linkID, TMemoryBufferEx packetBuff)
        {
            var msg = MsgPool.Instance.Get<MsgLoginPlayerDisconnectGC>(MsgLoginPlayerDisconnectGC.opCode);
            if (!GameCommon.Net.MsgHeader.GetMsg<MsgLoginPlayerDisconnectGC>(packetBuff, ref msg))
            {
                return;
            }
            // A disconnect notice from any link other than the current game server link is ignored
            // after decoding.
            if (!GameServer.Instance.IsServerLink(linkID))
            {
                return;
            }
            GameServer.Instance.Close();
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            MsgBoxInfo info = new MsgBoxInfo();
            info.message = "MsgBox_Message_Sever_Disconnect";
            info.type = MsgBoxInfo.ButtonType.OkCancel;
            info.retry = "MsgBox_LoginRetry";
            // The message starts as a localization key, and two kick reasons replace it with
            // literal text; any other result keeps the generic key.
            switch ((int)msg.body_.result_)
            {
                case (int)ErrorNoDefs.RET_CLIENT_KICKED_BY_OTHER_LOGIN:
                    info.message = "帐号已在其它地方登录.";
                    break;
                case (int)ErrorNoDefs.RET_CLIENT_KICKED_BY_SCENE_SERVER:
                    info.message = "服务器已断开与你的连接.";
                    break;
            }

            // Pressing retry in the box returns the current scene to login rather than
            // reconnecting in place.
            MsgBoxWindow.OnRetryEvent += (itemObject, itemData) =>
            {
                World.Instance.CurrentScene.ReturnLogin();
            };
            MsgBoxWindow.Show("HOkCanel", "Warning", info);
        }

        #endregion 确认对话框

        #region login

        private static void OnLoginRsp(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgLoginRespone msg = MsgPool.Instance.Get<MsgLoginRespone>(MsgLoginRespone.opCode);
            if (!GameCommon.Net.MsgHeader.GetMsg<MsgLoginRespone>(packetBuff, ref msg))
            {
                return;
            }
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            if (msg.body_.result_ != 0)
            {
                MsgBoxInfo info = new MsgBoxInfo();
                // The raw error code is always shown as a fly tip. The box then shows a mapped
                // key: a too-short password and a wrong account or password both give the same
                // password-error key, and any code not listed gives the generic failure key.
                FlyTipsWindow.PushFlyTips("帐号登录失败:Code" + msg.body_.result_);

                switch ((int)msg.body_.result_)
                {
                    case (int)ErrorNoDefs.LOGIN_PWD_TOO_SHORT:
                        info.message = "MsgBox_Message_Login_Pwd_Error";
                        break;

                    case (int)ErrorNoDefs.RET_LOGIN_ACCOUNT_PWD_ERROR:
                        info.message = "MsgBox_Message_Login_Pwd_Error";
                        break;

                    case (int)ErrorNoDefs.RET_LOGIN_ACCOUNT_COUNT_LIMITED:
                        info.message = "MsgBox_Message_Login_Account_Count_Limit";
                        break;

                    default:
                        info.message = "MsgBox_Message_Login_Fail";
                        break;
                }
                info.type = MsgBoxInfo.ButtonType.OkCancel;
                MsgBoxWindow.Show("HOkCanel", "Warning", info);

                return;
            }
            DebugHelper.Log("帐号登录成功");

            // A login reply while the LoginScene is current is a first login. In any other scene
            // it is a reconnect after a drop, and the player goes back into their scene.
            if (World.Instance.CurrentScene is LoginScene)
            {
                World.Instance.OnLoginSuccess(msg.body_.account_info_, msg.body_.player_list_);
            }
            else
            {
                // 断线重连
                FlyTipsWindow.PushFlyTips("重新登录成功.");

                // Reconnect uses only the first entry in player_list_.
                FullPlayerInfo full_info = msg.body_.player_list_[0];
                if (full_info.game_stage_ == -2)
                {
                    // If the intro is entered, the handler returns before SetSessionInfo, so the
                    // session account is not set on that path.
                    if (LoginScene.EnterIntro(full_info))
                    {
                        return;
                    }
                }
                World.Instance.CurrentScene.ShowWaitRspPanel(true);
                // The wait panel is shown again while entering the scene, with the line number
                // taken from the saved scene ID.
                GameServer.Instance.EnterScene(full_info.account_id_, GameObj.SceneIDPolicy.GetLineNo(full_info.scene_id_), full_info.id_);
            }
            GameServer.Instance.SetSessionInfo(msg.body_.account_info_.account_id_);
        }

        #endregion login

        #region 创建角色

        private static void OnGenRandNameRsp(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgGenRandNameResponeGC msg = MsgPool.Instance.Get<MsgGenRandNameResponeGC>(MsgGenRandNameResponeGC.opCode);
            if (!GameCommon.Net.MsgHeader.GetMsg<MsgGenRandNameResponeGC>(packetBuff, ref msg))
            {
                return;
            }
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            // The direct cast throws if the current scene is not a LoginScene, so this reply is
            // expected only during login.
            LoginScene iscene = (LoginScene)World.Instance.CurrentScene;
            iscene.ShowRandName(msg.body_.rand_name);
        }

        private static void OnCreatePlayerRsp(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgLoginCreatePlayerResponeGC msg = MsgPool.Instance.Get<MsgLoginCreatePlayerResponeGC>(MsgLoginCreatePlayerResponeGC.opCode);
            if (!GameCommon.Net.MsgHeader.GetMsg<MsgLoginCreatePlayerResponeGC>(packetBuff, ref msg))
            {
                return;
            }

            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            if (msg.body_.result_ != 0)
            {
                // A duplicate name gets a message box and a blocked name gets a fly tip; any other
                // code is shown raw in a fly tip.
                if (msg.body_.result_ == (int)ErrorNoDefs.RET_LOGIN_PLAYER_ALREADY_EXIST)
                {
                    MsgBoxInfo info = new MsgBoxInfo();
                    info.message = "MsgBox_Message_Name_Exist";
                    info.type = MsgBoxInfo.ButtonType.OkCancel;
                    MsgBoxWindow.Show("HOkCanel", "Warning", info);
                }
                else if (msg.body_.result_ == (int)ErrorNoDefs.RET_LOGIN_PLAYER_NAME_ERROR)
                {
                    FlyTipsWindow.PushFlyTips("创建角色失败,名字包含敏感词!");
                }
                else
                {
                    FlyTipsWindow.PushFlyTips("创建角色失败:Code" + msg.body_.result_);
                }

                return;
            }
            DebugHelper.Log("角色创建成功");

            // A successful creation is passed on only while the LoginScene is current, and is
            // dropped silently in any other scene.
            if (World.Instance.CurrentScene is LoginScene)
            {
                FullPlayerInfo info = msg.body_.player_info_;
                LoginScene iscene = (LoginScene)World.Instance.CurrentScene;
                iscene.OnRoleCreateSuccess(info);
            }
        }

        private static void OnSelectFirstServantRsp(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgLoginSelectFirstServantResponeGC msg = MsgPool.Instance.Get<MsgLoginSelectFirstServantResponeGC>(MsgLoginSelectFirstServantResponeGC.opCode);
            if (!GameCommon.Net.MsgHeader.GetMsg<MsgLoginSelectFirstServantResponeGC>(packetBuff, ref msg))
            {
                return;
            }
            // The scene check comes before the result check, so outside the LoginScene neither a
            // success nor a failure is shown.
            if (!(World.Instance.CurrentScene is LoginScene))
            {
                return;
            }

            if (msg.body_.result_ == 0)
            {
                LoginScene iscene = (LoginScene)World.Instance.CurrentScene;
                iscene.OnFirstServantSelected(msg.body_.servant_item_);
            }
            else
            {
                FlyTipsWindow.PushFlyTips("首个副将选择失败:Code" + msg.body_.result_);
            }
        }

        #endregion 创建角色

        #region 删除角色

        private static void OnDeletePlayerRsp(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgLoginDeletePlayerResponeGC msg = MsgPool.Instance.Get<MsgLoginDeletePlayerResponeGC>(MsgLoginDeletePlayerResponeGC.opCode);
            if (!GameCommon.Net.MsgHeader.GetMsg<MsgLoginDeletePlayerResponeGC>(packetBuff, ref msg))
            {
                return;
            }

            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            // Success and failure are only written to the log here; no UI is shown beyond hiding
            // the wait panel.
            if (msg.body_.result_ != 0)
            {
                DebugHelper.Log("删除角色失败:Code" + msg.body_.result_);

                return;
            }
            DebugHelper.Log("角色删除成功");
        }

        #endregion 删除角色
    }
}
