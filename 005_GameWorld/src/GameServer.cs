/*
 * Manages the client's single link to the game server. Connect opens a pending link in
 * connectingServer, and Update watches a tick deadline for it. OnConnected then either promotes
 * that link to server and sends a version check, or asks it to reuse the old session, which ends
 * in OnReuseSessionSuccess or OnReuseSessionFailed. Disconnects and timeouts go through
 * EnsureConnect, which asks the current scene to request a reconnect, after a timer delay when a
 * connect timeout is still pending. Each request method takes a pooled message, fills it, sends it
 * through Send and returns it to the pool.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.App;
using CoreSystem.Assistant;
using GameCommon.Log;
using GameCommon.Net;
using GameData.NetMsgDef;
using GameObj;
using Thrift.Protocol;
using Thrift.Transport;
using GameCommon.Timer;
using GameCommon.Serialize;
using UserInterface.Windows;

namespace GameWorld
{
    public class GameServer : IServerListenner
    {
        private static GameServer instance;
        private string ip;
        private ushort port;
        private NetServer server;

		/// <summary>
		/// Zero means no session: OnConnected then treats the next link as a first connect, and
		/// LogOut sends nothing.
		/// </summary>
		private long accountID = 0;
		private int platformID = 0;
        private string accountName = "";
        private string password = "";
		private int connectTryCount = 0;
        /// <summary>
        /// The link still being set up; while it is non-null, IsConnecting reports true and Connect
        /// and EnsureConnect return early.
        /// </summary>
        private NetServer connectingServer = null;
        /// <summary>
        /// Non-zero only while a delayed reconnect request is scheduled; IsConnecting counts it as
        /// an attempt in progress.
        /// </summary>
        private ulong requestReconnectTimerID = 0;

        /// <summary>
        /// Deadline in Environment.TickCount milliseconds, set by Connect to now plus
        /// connectTimeOutDelay and checked by Update only while connectTimeOutPending is true.
        /// </summary>
        private int connectTimeOutTimeTick = -1;
        private bool connectTimeOutPending = false;
        private int connectTimeOutDelay = 6000;

        public static GameServer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameServer();
                }
                return instance;
            }
        }

		/// <summary>
		/// Clearing the timers first stops a pending connect timeout from tearing down the link
		/// that just gained a session.
		/// </summary>
		public void SetSessionInfo(long accountID)
		{
            //先清除断线的timer
            ClearTimers();
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            this.accountID = accountID;
		}

		/// <summary>
		/// LogOut must run before Disconnect and ResetSessionData, because it needs a connected
		/// server to send on and a non-zero accountID.
		/// </summary>
		public void Close()
		{
            ClearTimers();
            if (connectingServer != null)
            {
                connectingServer.ForceDisconnect();
            }
            connectingServer = null;
            if (server != null && server.IsConnected())
			{
				LogOut();
                server.Disconnect();
            }
            ResetSessionData();
            server = null;
		}

		public void ResetSessionData()
		{
            connectTryCount = 0;
            accountID = 0;
		}

        public void OnConnected(ulong linkID, bool isOk)
        {
            // A success or failure report for a link that is no longer the pending one is dropped,
            // and that link is closed.
            if (!IsServerLink(linkID, connectingServer))
            {
                //过时的连接建立成功消息
                NetManager.Instance.Disconnect(linkID);
                return;
            }
            //是否第一次建立
            bool isFirstTimeConnect = accountID == 0 || server == null;
            //如果server connect 使用同样的端口和IP则可以调用Reconnect功能
            ClearTimers();
            if (isOk)
            {
                if (isFirstTimeConnect ||
                    !connectingServer.Reusable)
                {
                    // server is set before CheckVersion because Send only sends when server is
                    // non-null.
                    server = connectingServer;
                    connectingServer = null;
                    CheckVersion();
                    return;
                }
                //原有的连接需要释放, 同时原有的连接需要切换linkID
                if (connectingServer.Reuse(server))
                {
                    //等待回应，回应后设置
                    return;
                }
                DebugHelper.LogError("重用连接失败");
            }
            // Reached when the connect failed or Reuse returned false; connectingServer is cleared
            // first so EnsureConnect's IsConnecting check lets a retry through.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            connectingServer = null;
            EnsureConnect("WaitWin_Connecting_Error");
        }

        /// <summary>
        /// Clearing the pending flag turns off the timeout check in Update. The timer ID is zeroed so
        /// IsConnecting no longer counts a pending reconnect request.
        /// </summary>
        private void ClearTimers()
        {
            connectTimeOutPending = false;
            if (requestReconnectTimerID != 0)
            {
                TimerManager.Instance.DeleteTimer(requestReconnectTimerID);
            }
            requestReconnectTimerID = 0;
            
        }

        /// <summary>
        /// Reuses the address stored by the last Connect; before any Connect, ip is null and port
        /// is 0.
        /// </summary>
        public void ReConnect()
        {
            Connect(ip, port);
        }

        //是否本次链接
        public bool IsServerLink(ulong linkID, NetServer compareServer = null)
        {
            if (compareServer == null)
            {
                compareServer = server;
            }
            return compareServer != null && compareServer.LinkID == linkID;
        }

        /// <summary>
        /// Tells apart three cases: the established link dropped, the pending link dropped, or a
        /// stale link whose report is only closed and logged.
        /// </summary>
        public void OnDisconnected(ulong linkID)
        {
            if (IsServerLink(linkID, server))
            {
                FlyTipsWindow.PushFlyTips("游戏连接断开.");
                ClearTimers();
                World.Instance.CurrentScene.ShowWaitRspPanel(false);
                EnsureConnect("WaitWin_Disconnected");
            }
            else if (IsServerLink(linkID, connectingServer))
            {
                FlyTipsWindow.PushFlyTips("准备中的连接断开.");
                ClearTimers();
                World.Instance.CurrentScene.ShowWaitRspPanel(false);
                // 只有正在中的链接出现这个事情，再重连接
                connectingServer.Disconnect();
                // Cleared before EnsureConnect so the pending link no longer counts as a
                // connection attempt in progress.
                connectingServer = null;
                EnsureConnect("WaitWin_Disconnected");
            }
            else
            {
                NetManager.Instance.Disconnect(linkID);
                DebugHelper.LogWarning("过时的连接断开:OnDisconnected:" + linkID);
            }
        }

        //连接重连功能, 在碰到cache数据不一致等启用
        public void EnsureConnect()
        {
            EnsureConnect(null);
        }

        /// <summary>
        /// Does nothing while a link is connected or an attempt is in progress, so repeated calls
        /// from Send do not stack reconnect requests.
        /// </summary>
        public void EnsureConnect(string message)
        {
            //如果已经连接就不再需要连接
            if (IsConnected() ||
                IsConnecting())
            {
                return;
            }
            if (message == null)
            {
                message = "WaitWin_Disconnected";
            }
            // A timeout cleared by ClearTimers skips the delay.
            if (connectTimeOutPending)
            {
                World.Instance.CurrentScene.ShowWaitRspPanel(true);
                // dt is the time left before the deadline, so the timer waits as long as the
                // attempt has already run. For example, if Connect ran 2000 ms ago, dt is 6000 -
                // 2000 = 4000, and the timer waits 6000 - 4000 = 2000 ms.
                int dt = connectTimeOutTimeTick - Environment.TickCount;
                requestReconnectTimerID = TimerManager.Instance.AddTimer(
                    connectTimeOutDelay - dt,
                    e =>
                    {
                        // The ID is zeroed first so IsConnecting is false again by the time the
                        // scene's reconnect request runs.
                        requestReconnectTimerID = 0;
                        World.Instance.CurrentScene.ShowWaitRspPanel(false);
                        World.Instance.CurrentScene.RequestReconnect(message);
                    }, new object[0]);
            }
            else
            {
                World.Instance.CurrentScene.RequestReconnect(message);
            }
        }

        public void OnReuseSessionSuccess(ulong linkID, ulong otherSessionKey)
        {
            // Reads server.SessionKey, so server must still be set; replies whose key does not
            // match the current session are ignored.
            if (otherSessionKey != server.SessionKey)
            {
                return;
            }
            ClearTimers();
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            LogManager.Instance.LogInfo("重新连接到服务器成功");
            FlyTipsWindow.PushFlyTips("重新连接到服务器成功.");
            // The reused link takes over as server; connectTryCount is reset because the attempt
            // succeeded.
            server = connectingServer;
            connectingServer = null;
            connectTryCount = 0;
        }

        public void OnReuseSessionFailed(ulong linkID, ulong otherSessionKey)
        {
            ClearTimers();
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            FlyTipsWindow.PushFlyTips("连接重用时间超过服务器允许范围,准备重新登录.");
            // Zeroing accountID makes the next OnConnected take the first-connect path, while the
            // new link is still kept as server.
            ResetSessionData();
            server = connectingServer;
            connectingServer = null;
            World.Instance.CurrentScene.OnReuseSessionFailed();
        }

        /// <summary>
        /// Clears session data when the established link is destroyed, or forgets the pending link
        /// when that one is, so IsConnecting can become false.
        /// </summary>
        public void OnDestory(ulong linkID)
        {
            DebugHelper.Log("连接已销毁." + linkID);
            if (IsServerLink(linkID, server))
            {
                ResetSessionData();
            }
            else if (IsServerLink(linkID, connectingServer))
            {
                connectingServer = null;
            }
        }

        public void OnSendRequest(NetServer thisServer)
        {
        }

        /// <summary>
        /// Arms the timeout before calling ConnectEx, so even when ConnectEx returns null, Update
        /// later reaches OnConnectTimeOut and a retry through EnsureConnect.
        /// </summary>
        internal void Connect(string ip, ushort port)
        {
            //如果已经连接就不再需要连接
            if (IsConnected() ||
                IsConnecting())
            {
                return;
            }
            connectTimeOutPending = true;
            // unchecked lets the sum wrap past int.MaxValue instead of throwing in a checked
            // build; Update compares by difference to match.
            connectTimeOutTimeTick = unchecked(Environment.TickCount + connectTimeOutDelay);
            World.Instance.CurrentScene.ShowWaitRspPanel(true, 0.5f, "WaitWin_Connecting_Msg");
            this.ip = ip;
            this.port = port;
            ++connectTryCount;
            //连接服务器地址
            DebugHelper.Log("准备连接到游戏服务器(" + ip + ":" + port + ").");
            connectingServer = NetManager.Instance.ConnectEx(ip, port, this, true);
            if (connectingServer == null)
            {
                DebugHelper.Log("连接到游戏服务器失败(" + ip + ":" + port + ").");
            }
        }

        internal bool IsConnecting()
        {
            return connectingServer != null || requestReconnectTimerID != 0;
        }

        internal bool IsConnected()
        {
            return (server != null && server.IsConnected());
        }

        /// <summary>
        /// A link that connected just before the deadline is left alone. Otherwise the link is
        /// dropped and cleared before EnsureConnect, whose IsConnecting check would otherwise stop
        /// the retry.
        /// </summary>
        private void OnConnectTimeOut()
        {
            connectTimeOutPending = false;
            if (connectingServer != null &&
                connectingServer.IsConnected())
            {
                return;
            }
            DebugHelper.LogWarning("创建连接超时.");
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            //强制断线, 再重试
            if (connectingServer != null)
            {
                connectingServer.ForceDisconnect();
            }
            connectingServer = null;
            ClearTimers();
            EnsureConnect("WaitWin_Connecting_Error");
        }

        public void Update()
        {
            if (!connectTimeOutPending)
            {
                return;
            }
            // TickCount can wrap negative, so the deadline is compared by wrapped difference.
            if (unchecked(Environment.TickCount - connectTimeOutTimeTick) > 0)
            {
                // Example: Connect at TickCount int.MaxValue - 1000 wraps the deadline to
                // int.MinValue + 4999; at TickCount int.MinValue + 5000 the difference is 1, which
                // fires the timeout, whereas a direct comparison would not.
                OnConnectTimeOut();
            }
        }

        //网络接口
        internal bool Send<T>(T msg) where T : MsgHeader
        {
            if (server != null)
            {
                EnsureConnect("WaitWin_Disconnected");
                return server.Send<T>(msg);
            }
            return false;
        }

        /// <summary>
        /// The message goes back to the pool right after Send, whatever the result, so req must not
        /// be touched afterwards; every request method below follows the same pattern.
        /// </summary>
        public bool CheckVersion()
        {
            MsgVersionCheckRequest req = MsgPool.Instance.Get<MsgVersionCheckRequest>(MsgVersionCheckRequest.opCode);
            req.body_.version_ = msg_base_defConstants.MESSAGE_VERSION_CG;
            DebugHelper.Log("CheckVersion");
            var ret = Send(req);
            MsgPool.Instance.Free(req.GetOpCode(), req);
            return ret;
        }

        /// <summary>
        /// 设置需要心跳
        /// </summary>
        /// <param name="flag"></param>
        public void SetNeedKeepAlive(bool flag)
        {
            NetServer.NeedKeepAlive = flag;
        }

        public bool Login(int platformID, string accountName, string password)
        {
            return Login(platformID, accountName, password, false);
        }

		/// <summary>
		/// Credentials are stored only when Send succeeds, and ReLogin resends these stored values.
		/// </summary>
		public bool Login(int platformID, string accountName, string password, bool isRelogin)
		{
            MsgLoginRequest req = MsgPool.Instance.Get<MsgLoginRequest>(MsgLoginRequest.opCode);
			req.body_.platform_id_ = platformID;
            req.body_.account_name_ = accountName;
            req.body_.account_password_ = password;
            req.body_.device_model_ = AppInstance.deviceInfo.deviceModel;
			req.body_.is_relogin_ = isRelogin;
            DebugHelper.Log("Login");
            var ret = Send(req);
            if (ret)
            {
				this.platformID = platformID;
                this.accountName = accountName;
                this.password = password;
            }
            MsgPool.Instance.Free(req.GetOpCode(), req);
            return ret;
        }

		public bool LogOut()
		{
			// With no session there is nothing to log out of, so no message is sent.
			if (accountID == 0) 
			{
				return false;
			}
			//登出服务器
            MsgLogoutRequest req = MsgPool.Instance.Get<MsgLogoutRequest>(MsgLogoutRequest.opCode);
			req.body_.account_id_ = accountID;
            var ret = Send(req);
            MsgPool.Instance.Free(req.GetOpCode(), req);
            return ret;
		}

		//进入场景
		public bool EnterScene(long accountID, short lineNo, long playerID)
		{
            MsgScenePlayerEnterSceneRequest req = MsgPool.Instance.Get<MsgScenePlayerEnterSceneRequest>(MsgScenePlayerEnterSceneRequest.opCode);
			req.body_.account_id_ = accountID;
			req.body_.line_no_ = lineNo;
			req.body_.player_id_ = playerID;
            var ret = Send(req);
            MsgPool.Instance.Free(req.GetOpCode(), req);
            return ret;
		}

		//返回角色选择
		public bool BackToRoleSelect(int sceneID, long playerID)
		{
            MsgScenePlayerBackToRoleSelectRequest req = MsgPool.Instance.Get<MsgScenePlayerBackToRoleSelectRequest>(MsgScenePlayerBackToRoleSelectRequest.opCode);
			req.body_.scene_id_ = sceneID;
			req.body_.player_id_ = playerID;
            // The wait panel is shown before sending, even if Send then returns false.
            World.Instance.CurrentScene.ShowWaitRspPanel(true);
            var ret = Send(req);
            MsgPool.Instance.Free(req.GetOpCode(), req);
            return ret;
        }

		//进入场景：场景初始化完成
		public bool SendSceneInitComplete(int sceneID, long playerID)
		{
            MsgScenePlayerSceneInitComplete req = MsgPool.Instance.Get<MsgScenePlayerSceneInitComplete>(MsgScenePlayerSceneInitComplete.opCode);
			req.body_.scene_id_ = sceneID;
			req.body_.player_id_ = playerID;
            var ret = Send(req);
            MsgPool.Instance.Free(req.GetOpCode(), req);
            return ret;
        }

        //Rpc调用
        public bool SendRpcCall(string funcName, params object[] parameters)
        {
            if (rpcSerProtocol == null)
            {
                // The protocol is created lazily once and wraps the shared static buffer, so every
                // RPC call writes through the same objects.
                rpcSerProtocol = new TBinaryProtocol(rpcSerBuffer);
            }
            LocalPlayer player = World.Instance.RealLocalPlayer;
            MsgSceneRpcCallCG req = MsgPool.Instance.Get<MsgSceneRpcCallCG>(MsgSceneRpcCallCG.opCode);
            req.body_.scene_id_ = player.PlayerData.scene_id_;
            req.body_.player_id_ = player.PlayerData.id_;
            req.body_.func_name_ = funcName;
            rpcSerBuffer.Reset();
            VarParam.WriteArray(parameters, rpcSerProtocol);
            req.body_.parameters_data_.Reset(rpcSerBuffer);
            var ret = Send(req);
            MsgPool.Instance.Free(req.GetOpCode(), req);

            return ret;
        }
        /// <summary>
        /// Created with an initial capacity of 16384 bytes (1024 * 16).
        /// </summary>
        static TMemoryBufferEx rpcSerBuffer = new TMemoryBufferEx(1024 * 16);
        static TBinaryProtocol rpcSerProtocol = null;
        
        /// <summary>
		/// 创建角色
		/// </summary>
		public bool SendCreateRole(long accountID, byte jobID, string roleName)
		{
            MsgLoginCreatePlayerRequestCG req = MsgPool.Instance.Get<MsgLoginCreatePlayerRequestCG>(MsgLoginCreatePlayerRequestCG.opCode);
			req.body_.account_id_ = accountID;
            // The cast keeps the low 8 bits as a signed value, so job IDs above 127 go negative;
            // for example, 200 becomes -56.
            req.body_.job_ = (sbyte)jobID;
			req.body_.name_ = roleName;
            var ret = Send(req);
            MsgPool.Instance.Free(req.GetOpCode(), req);
            return ret;
        }

		/// <summary>
		/// 请求创建玩家时给的第一个宠物(随从)
		/// </summary>
		public bool SendSelectFirstServant(long accountID, long playerID, short servantClassID)
		{
            MsgLoginSelectFirstServantRequestCG req = MsgPool.Instance.Get<MsgLoginSelectFirstServantRequestCG>(MsgLoginSelectFirstServantRequestCG.opCode);
			req.body_.account_id_ = accountID;
			req.body_.player_id_ = playerID;
			req.body_.class_id_ = servantClassID;
            var ret = Send(req);
            MsgPool.Instance.Free(req.GetOpCode(), req);
            return ret;
        }

		/// <summary>
		/// 请求生成角色的随机名字
		/// </summary>
		public bool SendGenRandName(long accountID)
		{
            MsgGenRandNameRequestCG req = MsgPool.Instance.Get<MsgGenRandNameRequestCG>(MsgGenRandNameRequestCG.opCode);
			req.body_.account_id_ = accountID;
            var ret = Send(req);
            MsgPool.Instance.Free(req.GetOpCode(), req);
            return ret;
        }

		/// <summary>
		/// 删除角色
		/// </summary>
		public bool SendDeleteRole(long accountID, long playerID)
		{
            MsgLoginDeletePlayerRequestCG req = MsgPool.Instance.Get<MsgLoginDeletePlayerRequestCG>(MsgLoginDeletePlayerRequestCG.opCode);
			req.body_.account_id_ = accountID;
			req.body_.player_id_ = playerID;
            var ret = Send(req);
            MsgPool.Instance.Free(req.GetOpCode(), req);
            return ret;
        }
        /// <summary>
        /// 请求提升天赋技能
        /// </summary>
        /// <param name="talent"></param>
        /// <param name="talents"></param>
        /// <returns></returns>
        public bool SendLevelUpTalent(TalentMark talent, List<TalentMark> talents)
        {
            MsgMiscTalentLevelUpInfo req = MsgPool.Instance.Get<MsgMiscTalentLevelUpInfo>(MsgMiscTalentLevelUpInfo.opCode);
            // Scene and player IDs come from the current local player, which must exist.
            LocalPlayer player = World.Instance.RealLocalPlayer;
            req.body_.scene_id_ = player.PlayerData.scene_id_;
            req.body_.player_id_ = player.PlayerData.id_;
            req.body_.talent_ = talent;
            req.body_.need_talents_ = talents;
            var ret = Send(req);
            MsgPool.Instance.Free(req.GetOpCode(), req);
            return ret;
        }

        public bool LogFirstPassMission(short scene_no, int level, int total_fight_point, int max_fight_point, short dead_count, string memo_str)
        {
            var req = MsgPool.Instance.Get<MsgLogFirstPassMissionCG>(MsgLogFirstPassMissionCG.opCode);
            var body = req.body_;
            // Account and channel come from the stored session: accountID from SetSessionInfo and
            // platformID from the last successful Login.
            body.account_id_ = accountID;
            body.channel_id_ = platformID;
            body.scene_no_ = scene_no;
            body.level_ = level;
            body.total_fight_point_ = total_fight_point;
            body.max_fight_point_ = max_fight_point;
            body.dead_count_ = dead_count;
            body.memo_str_ = memo_str;
            var ret = Send(req);
            MsgPool.Instance.Free(req.GetOpCode(), req);
            return ret;
        }

        //测试重新登录
        internal void ReLogin()
        {
            Login(platformID, accountName, password);
        }

        internal void TestDisconnect()
        {
            // Does nothing when there is no established link; a pending connectingServer is not
            // touched.
            if (server != null)
            {
                server.ForceDisconnect();
            }
        }
    }
}
