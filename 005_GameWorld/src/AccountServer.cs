/*
 * Runs a single shared client connection to one remote server endpoint, with a timeout, automatic
 * retry and a wait panel shown while connecting. Connect(ip, port) stores the endpoint and opens a
 * link through NetManager, then arms a timeout timer. If that timer fires first, ConnectTimeOut
 * drops the link and starts again at once. A failed OnConnected cancels the timeout and schedules
 * ReConnect, while a successful one tells the current LoginScene. Send and the two request
 * builders go through the current link, and ConnectOver cancels both timers and tears the link
 * down.
 */
using UnityEngine;

using GameCommon;
using GameCommon.Net;
using GameCommon.Timer;

using CoreSystem.Assistant;

namespace GameWorld
{
    public class AccountServer : IServerListenner
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static AccountServer instance = null;

        private string Ip;
        private ushort Port;
        private NetServer server = null;
        public RequestServersList ServerList = new RequestServersList();

        /// <summary>
        /// Keeps Connect from starting a second attempt while one is in flight. It is cleared by
        /// ConnectTimeOut, OnConnected and ConnectOver.
        /// </summary>
        private bool isConnecting = false;

        /// <summary>
        /// Zero means no timer is pending. Each path that fires or deletes a timer puts its id back
        /// to zero.
        /// </summary>
        private ulong requestReconnectTimerID = 0;
        private ulong connectTimeOutTimerID = 0;

        /// <summary>
        /// These are the delays passed to TimerManager.AddTimer, in whatever unit it uses.
        /// TimeOutTime is how long one attempt may wait, and ReConnectTime is the pause before
        /// retrying after a refused connect.
        /// </summary>
        private double TimeOutTime = 5000;
        private double ReConnectTime = 3000;

        public AccountServer() { }
        public static AccountServer Instance
        {
            get
            {
                if (instance == null)
                    instance = new AccountServer();
                return instance;
            }
        }

        /// <summary>
        /// The endpoint is kept in fields so that timeout and reconnect retries call the
        /// parameterless Connect with the same address.
        /// </summary>
        public void Connect(string ip, ushort port)
        {
            this.Ip = ip;
            this.Port = port;
            this.Connect();
        }

        /// <summary>
        /// Every attempt arms a new timeout timer. That timer is removed by OnConnectFinish, by a
        /// failed OnConnected or by ConnectOver, and otherwise it ends in ConnectTimeOut.
        /// </summary>
        private void Connect()
        {
            if (isConnecting)
                return;

            World.Instance.CurrentScene.ShowWaitRspPanel(true, 0.5f, "WaitWin_Connecting_Msg");

            DebugHelper.Log("准备连接到游戏服务器(" + Ip + ":" + Port + ").");
            server = NetManager.Instance.ConnectEx(Ip, Port, this, false);
            isConnecting = true;

            connectTimeOutTimerID = TimerManager.Instance.AddTimer(TimeOutTime, ConnectTimeOut, null);
        }

        internal bool IsConnected()
        {
            return server != null && server.IsConnected();
        }

        /// <summary>
        /// Returns false when there is no link, and otherwise returns whatever the link's Send
        /// reports.
        /// </summary>
        internal bool Send<T>(T msg) where T : MsgHeader
        {
            if (server == null)
                return false;

            return server.Send<T>(msg);
        }

        /// <summary>
        /// Cancels both timers first so no retry can fire after teardown. The link must still exist
        /// here, because Disconnect is called on it directly.
        /// </summary>
        public void ConnectOver()
        {
            isConnecting = false;

            TimerManager.Instance.DeleteTimer(connectTimeOutTimerID);
            connectTimeOutTimerID = 0;

            TimerManager.Instance.DeleteTimer(requestReconnectTimerID);
            requestReconnectTimerID = 0;

            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            server.Disconnect(); server = null;
        }

        /// <summary>
        /// Hides the panel and stops the timeout, but leaves isConnecting unchanged.
        /// </summary>
        public void OnConnectFinish()
        {
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            TimerManager.Instance.DeleteTimer(connectTimeOutTimerID);
            connectTimeOutTimerID = 0;
        }

        /// <summary>
        /// The flag is cleared before Connect is called, otherwise Connect would return early and
        /// no retry would start.
        /// </summary>
        private void ConnectTimeOut(object[] parameters)
        {
            this.connectTimeOutTimerID = 0;

            server.ForceDisconnect();
            isConnecting = false;
            Connect();
        }

        public void ReConnect(object[] parameters)
        {
            this.requestReconnectTimerID = 0;

            Connect();
        }

        /// <summary>
        /// Callbacks from a link that a retry has already replaced are ignored. A failure schedules
        /// ReConnect after ReConnectTime, and success only notifies the scene when it is a
        /// LoginScene.
        /// </summary>
        public void OnConnected(ulong linkID, bool isOk)
        {
            if (linkID != server.LinkID)
                return;

            isConnecting = false;
            if (!isOk)
            {
                TimerManager.Instance.DeleteTimer(connectTimeOutTimerID);
                connectTimeOutTimerID = 0;

                DebugHelper.Log("准备重新连接到账号服务器(" + Ip + ":" + Port + ").");
                requestReconnectTimerID = TimerManager.Instance.AddTimer(ReConnectTime, ReConnect, null);

                return;
            }

            DebugHelper.Log("已连接到账号服务器.");
            Scene.LoginScene scene = World.Instance.CurrentScene as Scene.LoginScene;
            if (scene != null)
                scene.AccountServerConnected();
        }

        public bool OnCheckLogin(string account_name, long account_id)
        {
            // The message comes from MsgPool and goes back to it right after Send, whether or not
            // the send worked, so it must not be kept after this call.
            GameData.NetMsgDef.MsgRequestValiLoginCA message = GameData.NetMsgDef.MsgPool.Instance.Get<GameData.NetMsgDef.MsgRequestValiLoginCA>(GameData.NetMsgDef.MsgRequestValiLoginCA.opCode);
            message.body_.account_id_ = account_id;
            message.body_.account_name_ = account_name;

            bool result = this.Send<GameData.NetMsgDef.MsgRequestValiLoginCA>(message);
            GameData.NetMsgDef.MsgPool.Instance.Free(message.GetOpCode(), message);
            return result;
        }

        public bool RegisterCDKey(string account_name, long account_id, string cdkey)
        {
            GameData.NetMsgDef.MsgRequestRegisterCDKeyCA message = GameData.NetMsgDef.MsgPool.Instance.Get<GameData.NetMsgDef.MsgRequestRegisterCDKeyCA>(GameData.NetMsgDef.MsgRequestRegisterCDKeyCA.opCode);
            message.body_.account_id_ = account_id;
            message.body_.account_name_ = account_name;
            message.body_.cd_key_ = cdkey;

            bool result = this.Send<GameData.NetMsgDef.MsgRequestRegisterCDKeyCA>(message);
            GameData.NetMsgDef.MsgPool.Instance.Free(message.GetOpCode(), message);
            return result;
        }

        #region IServerListenner 成员

        /// <summary>
        /// These listener callbacks do nothing in this class.
        /// </summary>
        public void OnDestory(ulong linkID)
        {
        }

        public void OnDisconnected(ulong linkID)
        {
        }

        public void OnReuseSessionFailed(ulong linkID, ulong otherSessionKey)
        {
        }

        public void OnReuseSessionSuccess(ulong linkID, ulong otherSessionKey)
        {
        }

        public void OnSendRequest(NetServer server)
        {
        }

        #endregion
    }
}
