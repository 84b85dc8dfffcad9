/*
 * Handles account-server replies during login: the version check, the server list and login
 * validation. Init binds each opcode to its handler, and every handler parses a pooled message and
 * returns if parsing fails. Results are stored in AccountServer.Instance, which keeps the server
 * list between replies. They also go to the LoginScene when it is current, and to the login and
 * server-select windows.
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
    internal static class ValidMsgHandler
    {
        /// <summary>
        /// Must be called before these replies arrive, so that NetManager can dispatch them.
        /// </summary>
        public static void Init()
        {
            NetManager.Instance.RegMsgHandler(MsgVersionCheckRespone.opCode, OnVersionCheckRsp);
            NetManager.Instance.RegMsgHandler(MsgRequestServersListAC.opCode, OnGetServerList);

            NetManager.Instance.RegMsgHandler(MsgRequestValiLoginRspAC.opCode, OnLoginCheckRsp);
        }

        static void OnLoginCheckRsp(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgRequestValiLoginRspAC msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgRequestValiLoginRspAC>(MsgRequestValiLoginRspAC.opCode);
            if (!MsgHeader.GetMsg<MsgRequestValiLoginRspAC>(packetBuff, ref msg))
                return;

            // The account connection is ended and the wait panel hidden for every parsed reply,
            // before the scene check, so both happen even when the login scene is no longer
            // current.
            AccountServer.Instance.ConnectOver();
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            short resultCode = msg.body_.ret_code_;
            LoginScene scene = World.Instance.CurrentScene as LoginScene;
            if (scene == null)
                return;

            // On success the returned servers replace the stored list's servers, and the
            // announcement and servers go to the login scene. On failure, 214 calls ShowCDKey, 216
            // pushes one tip, and any other code pushes a generic tip.
            if (resultCode == 0)
            {
                AccountServer.Instance.ServerList.servers_ = msg.body_.servers_;
                scene.SetLoginData(msg.body_.announcement_, msg.body_.servers_);
            }
            else
            {
                // 激活码错误
                if (resultCode == 214)
                    scene.ShowCDKey();
                else if (resultCode == 216)
                    UserInterface.Windows.FlyTipsWindow.PushFlyTips("激活码已被使用");
                else 
                    UserInterface.Windows.FlyTipsWindow.PushFlyTips("激活码错误");
            }
        }

        static void OnGetServerList(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgRequestServersListAC msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgRequestServersListAC>(MsgRequestServersListAC.opCode);
            if (!MsgHeader.GetMsg<MsgRequestServersListAC>(packetBuff, ref msg))
                return;

            // The whole body replaces the stored server list; names are logged before
            // OnConnectFinish runs.
            AccountServer.Instance.ServerList = msg.body_;
            msg.body_.servers_.Begin();
            while (msg.body_.servers_.Next()) {
                DebugHelper.Log(msg.body_.servers_.Value.name_);
            }

            AccountServer.Instance.OnConnectFinish();

            // 刷新界面
            UserInterface.Windows.Popup.ServerSelectWindow.ServerList.Clear();
            // The select window's list is rebuilt from scratch. Each entry takes its id from the
            // iterator key, and its ip, name and port from the value.
            AccountServer.Instance.ServerList.servers_.Begin();
            while (AccountServer.Instance.ServerList.servers_.Next())
            {
                UserInterface.Windows.Popup.ServerCfgDataEx info = new UserInterface.Windows.Popup.ServerCfgDataEx();
                info.server_ip_ = AccountServer.Instance.ServerList.servers_.Value.ip_;
                info.server_name_ = AccountServer.Instance.ServerList.servers_.Value.name_;
                info.server_port_ = AccountServer.Instance.ServerList.servers_.Value.port_;
                info.server_id_ = AccountServer.Instance.ServerList.servers_.Key;
                UserInterface.Windows.Popup.ServerSelectWindow.ServerList.Add(info);
            }
            // 寻找上次登录的服务器
            int lastUse = PlayerPrefs.GetInt("UI_WINDOW_SERVER_LOGIN_LAST", -1);
            // The saved id is the default. The first listed server is used instead if nothing was
            // saved, if the saved id is missing from the list, or if LoginWindow finds port 0 for
            // it. Example: saved id 7 with listed ids 3 and 5 falls back to 3.
            if (lastUse == -1 && UserInterface.Windows.Popup.ServerSelectWindow.ServerList.Count != 0)
            {
                lastUse = UserInterface.Windows.Popup.ServerSelectWindow.ServerList[0].server_id_;
            }
            bool findLastServer = false;
            for (int i = 0; i < UserInterface.Windows.Popup.ServerSelectWindow.ServerList.Count; ++i)
            {
                if (UserInterface.Windows.Popup.ServerSelectWindow.ServerList[i].server_id_ == lastUse)
                    findLastServer = true;
            }
            if (findLastServer == false)
            {
                lastUse = UserInterface.Windows.Popup.ServerSelectWindow.ServerList[0].server_id_;
            }
            int port = UserInterface.Basis.UIManager.Window<UserInterface.Windows.LoginWindow>().FindPortById(lastUse);
            if (port == 0)
            {
                lastUse = UserInterface.Windows.Popup.ServerSelectWindow.ServerList[0].server_id_;
                port = UserInterface.Basis.UIManager.Window<UserInterface.Windows.LoginWindow>().FindPortById(lastUse);
            }
            string name = UserInterface.Basis.UIManager.Window<UserInterface.Windows.LoginWindow>().FindNameById(lastUse);
            // The chosen id's ip, port and name are looked up through LoginWindow and set as its
            // default server.
            UserInterface.Basis.UIManager.Window<UserInterface.Windows.LoginWindow>().SetDefaultServer(UserInterface.Basis.UIManager.Window<UserInterface.Windows.LoginWindow>().FindIpById(lastUse), port, name, lastUse);
        }

        static void OnVersionCheckRsp(ulong linkID, TMemoryBufferEx packetBuff)
        {
            MsgVersionCheckRespone msg = GameData.NetMsgDef.MsgPool.Instance.Get<MsgVersionCheckRespone>(MsgVersionCheckRespone.opCode);
            if (!MsgHeader.GetMsg<MsgVersionCheckRespone>(packetBuff, ref msg))
                return;

            // Only a result of 0 counts as a match. A current LoginScene then continues with
            // OnVersionCheckSuccess; any other scene ignores the reply and the wait panel stays as
            // it is.
            if (msg.body_.result_ == 0)
            {
                if (World.Instance.CurrentScene is LoginScene)
                {
                    LoginScene scene = (LoginScene)World.Instance.CurrentScene;
                    scene.OnVersionCheckSuccess();
                }
            }
            else
            {
                // On a mismatch the wait panel is hidden, the game server connection is closed,
                // and a tip asks the player to pick another server.
                World.Instance.CurrentScene.ShowWaitRspPanel(false);

                GameServer.Instance.Close();
                UserInterface.Windows.FlyTipsWindow.PushFlyTips("目标服务器与客户端版本不一致. 请重新选择服务器.");
            }
                
        }
    }
}
