/*
 * Runs the login flow. It loads the login map behind a progress window and builds preview servant
 * models. Once every model has finished loading, it either signs in through the SDK proxy, when
 * one is present, or connects straight to the account server. After the game server's version
 * check and login, it sends the player to role creation, first-servant selection or the game
 * itself. Window references and their callbacks are bound in UIWindowBindFunc whenever a window
 * refreshes, so loginWindow, selectWindow and createWindow stay null until those windows have been
 * shown. Server replies come in through the public On... methods, and Uninitialize undoes the
 * subscriptions and destroys the models.
 */
using UnityEngine;
using System;
using System.Net;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.App;
using CoreSystem.Asset;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using EngineCommon.Basis;
using UserInterface;
using UserInterface.Windows;
using static UserInterface.Data.DataProvider;
using UserInterface.Basis;
using GameObj;
using GameObj.Assistant;
using GameObj.Interfaces;
using GameObj.Configs;
using GameData;
using GameCommon;
using GameStage = PlayerGameStage;
using PlayReason = EngineCommon.Components.AnimationLayer;

namespace GameWorld.Scene
{
    /// <summary>
    /// 登录场景
    /// </summary>
    public class LoginScene : IScene, IObjectResController
    {
        private int waitRspRefCount = 0;
        /// <summary>
        /// Set while the reconnect message box is open, so RequestReconnect ignores further
        /// requests; either button of the box clears it.
        /// </summary>
        protected bool isWaitingReconnect = false;
        private Camera mainCamera = null;
        private SceneCfgDataHelper sceneCfg = null;
        public AccountInfoBase accountInfo = new AccountInfoBase();
        public List<FullPlayerInfo> playerList = new List<FullPlayerInfo>();
        /// <summary>
        /// Index into showRoleModel of the model standing at the display point. It starts at 1, so
        /// a first SelectServant(0) takes the swap branch rather than the re-apply branch.
        /// </summary>
        private int servantIndex = 1;
        /// <summary>
        /// Countdown of preview models still initializing. CreateShowRoleModel sets it to the
        /// number of handsel entries, ServantInitComplete decrements it, and login starts when it
        /// reaches zero.
        /// </summary>
        private int showRoleNum = 0;
        private List<OtherServant> showRoleModel = new List<OtherServant>();
        private SpawnPointCfg showPosCfg = null;
        /// <summary>
        /// Off-stage position, copied from NPC spawn 1 of the scene config, where preview models
        /// wait until selected.
        /// </summary>
        private Coodinate2D hidePos = new Coodinate2D();
        private LoginWindow loginWindow = null;
        private SelectWindow selectWindow = null;
        private CreateWindow createWindow = null;
        private SceneLoadWindow sceneLoadWindow = null;

        /// <summary>
        /// Latest SDK login result; its username, userid and klsso values feed the account check,
        /// CD key registration and the game server login.
        /// </summary>
        SDKLoginInfo loginInfo = new SDKLoginInfo();

        /// <summary>
        /// Scene config 2 supplies everything the scene needs: the map path loaded in Initialize,
        /// the hidden position for models and spawn point 1, whose pt_ and direction_ give the
        /// display spot and facing.
        /// </summary>
        public LoginScene()
        {
            short sceneID = 2;
            sceneCfg = SceneCfgHelper.Instance.Get(sceneID);
            hidePos.Clone(sceneCfg.GetNpcSpawnCfg(1).pos_);

            showPosCfg = sceneCfg.GetSpawnPointCfg(1);
        }

        /// <summary>
        /// The result is stored before branching, so later steps read the newest values. A retCode
        /// of 0 opens the account server connection; any other code shows the relogin panel.
        /// </summary>
        void SDKLoginCallback(SDKLoginInfo info)
        {
            loginInfo = info;
            if (info.retCode == 0)
            {
                AccountConnect();
            }
            else
            {
                loginWindow.ShowSDKReLoginRoot();
            }
        }

        /// <summary>
        /// Serves both the login and the relogin buttons. The game server connection is closed
        /// first. The handler receives true only for retCode 0 and runs before SDKLoginCallback.
        /// Without an SDK proxy, the handler is never called.
        /// </summary>
        void OnUISDKLogin(Param1Handler<bool> handler)
        {
            GameServer.Instance.Close();
            UIManager.Show<LoginWindow>();
            if (AppInstance.sdkProxy != null)
            {
                AppInstance.sdkProxy.Login(info =>
                {
                    if (handler != null)
                    {
                        handler.Invoke(info.retCode == 0);
                    }
                    SDKLoginCallback(info);
                });
            }
        }

        /// <summary>
        /// Same reset as OnUISDKLogin, but with no button handler to notify.
        /// </summary>
        public void ReturnLogin()
        {
            GameServer.Instance.Close();
            UIManager.Show<LoginWindow>();
            if (AppInstance.sdkProxy != null)
            {
                AppInstance.sdkProxy.Login(SDKLoginCallback);
            }
        }

        public void OnPrevSceneHasPrepareingObjs(List<BaseObject> objs)
        { }

        /// <summary>
        /// The SDK logout callback drops the game server connection and reopens the login window in
        /// its relogin state. Input stays disabled until Uninitialize. The refresh handler is
        /// subscribed before LoginWindow is shown, so UIWindowBindFunc already holds loginWindow
        /// when the map load starts.
        /// </summary>
        public bool Initialize()
        {
            if (AppInstance.sdkProxy != null)
            {
                AppInstance.sdkProxy.SetLogoutCallback(retMsg =>
                {
                    GameServer.Instance.Close();
                    UIManager.Window<LoginWindow>(delegate(UIWindow win, object data)
                    {
                        win.Show();
                        (win as LoginWindow).ShowSDKReLoginRoot();
                    });
                });
            }

            InputManager.Instance.enableInput = false;
            UIManager.WindowRefreshEvent += UIWindowBindFunc;
            UIManager.Show<LoginWindow>(delegate(UIWindow win1, object data1)
            {
                AssetEventHandler onSceneLoaded = null;
                AssetEventHandler onSceneLoading = null;
                // The map load starts only once LoginWindow is shown. Both handlers compare each
                // event's handleId with this load's handle, so events from other asset loads are
                // ignored.
                int handleId = 0;
                // On the matching completion, both handlers unsubscribe themselves so a later
                // event cannot rebuild the preview models.
                onSceneLoaded = (args) =>
                {
                    if (args.handleId != handleId) { return; }
                    AssetManager.AssetLoadedEvent -= onSceneLoaded;
                    AssetManager.AssetLoadingEvent -= onSceneLoading;
                    OnSceneLoaded();
                };
                AssetManager.AssetLoadedEvent += onSceneLoaded;

                onSceneLoading = (args) =>
                {
                    if (args.handleId != handleId) { return; }
                    OnSceneLoading(args.percentage);
                };
                AssetManager.AssetLoadingEvent += onSceneLoading;

                // Assigning handleId after subscribing still works, because the lambdas read the
                // captured variable when they are called, not when they are created.
                handleId = AssetManager.LoadScene(sceneCfg.data.map_path_);
            });
            return true;
        }

        static Param1Handler<string> hReloginVersionInvalid = null;

        /// <summary>
        /// Reverses Initialize: it re-enables input, drops the refresh handler, shuts down the
        /// popup, HUD and window groups, clears UI rollback and destroys every preview model before
        /// emptying the list.
        /// </summary>
        public bool Uninitialize(PrevScenePrepareingObjsHandler handler, int newSceneID)
        {
            InputManager.Instance.enableInput = true;
            UIManager.WindowRefreshEvent -= UIWindowBindFunc;
            UIManager.ShutdownGroup(UIWindowGroup.Popup);
            UIManager.ShutdownGroup(UIWindowGroup.HUD);
            UIManager.ShutdownGroup(UIWindowGroup.Window);

            UIManager.ClearRollback();

            for (int i = 0; i < showRoleModel.Count; ++i)
            {
                showRoleModel[i].Destroy();
            }
            showRoleModel.Clear();

            return true;
        }

        /// <summary>
        /// Each frame, any queued object asset requests are started, then every preview model is
        /// updated.
        /// </summary>
        public void Update()
        {
            if (ObjAssetManager.Instance.HasNewRequest)
            {
                ObjAssetManager.Instance.BeginLoad();
            }

            for (int i = 0; i < showRoleModel.Count; ++i)
            {
                showRoleModel[i].Update();
            }
        }

        /// <summary>
        /// Ignored if the create window has not been shown yet, since createWindow is only set in
        /// UIWindowBindFunc.
        /// </summary>
        public void ShowRandName(string str)
        {
            if (createWindow != null)
            {
                createWindow.RoleName = str;
            }
        }

        private bool CheckWaitRspRefCount(bool flag)
        {
            return true;
        }

        static WindowAsynHandler hFirstShowSelectWin = null;

        /// <summary>
        /// Both short overloads forward with the "WaitWin_Connecting_Msg" key; this one also uses a
        /// 1-second delay.
        /// </summary>
        public bool ShowWaitRspPanel(bool flag)
        {
            return ShowWaitRspPanel(flag, 1.0f, "WaitWin_Connecting_Msg");
        }

        public bool ShowWaitRspPanel(bool flag, float delaytime)
        {
            return ShowWaitRspPanel(flag, delaytime, "WaitWin_Connecting_Msg");
        }

        /// <summary>
        /// When flag is true, the waiting overlay is queued to appear after delaytime seconds with
        /// the given message; when false, any overlay is stopped. The method returns false only
        /// when CheckWaitRspRefCount refuses.
        /// </summary>
        public bool ShowWaitRspPanel(bool flag, float delaytime, string message)
        {
            if (!CheckWaitRspRefCount(flag)) return false;
            DebugHelper.Log("ShowWaitRspPanel" + flag);

            if (flag)
            {
                UIManager.Wait(delaytime, -1, message, "", 0, null, null);
            }
            else
            {
                UIManager.StopWaitting();
            }

            return true;
        }

        /// <summary>
        /// Only one prompt can be open at a time. The flag stays set until the player picks
        /// reconnect or cancel, and both paths clear it.
        /// </summary>
        public void RequestReconnect(string message)
        {
            if (isWaitingReconnect) return;
            isWaitingReconnect = true;
            DebugHelper.LogWarning("WaitMsgBox");
            UIManager.WaitMsgBox(message, 5,
                () =>
                {
                    ReConnect();
                },
                () =>
                {
                    OnCancelConnect();
                }
            );
        }

        protected void OnCancelConnect()
        {
            isWaitingReconnect = false;
        }
        protected void ReConnect()
        {
            isWaitingReconnect = false;
            GameServer.Instance.ReConnect();
        }

        /// <summary>
        /// When the server rejects reuse of the old session, a full relogin on the game server
        /// follows.
        /// </summary>
        public void OnReuseSessionFailed()
        {
            GameServer.Instance.ReLogin();
        }

        /// <summary>
        /// With an SDK, a pending CD key takes priority: it is sent and cleared, and the login
        /// check is skipped this time. Otherwise the username is split on '@'. With exactly two
        /// parts, such as "abc@xyz", the account field becomes "abc"; with no '@' or with two or
        /// more '@', the whole name is kept. Convert.ToInt64 throws on a non-numeric userid.
        /// Without an SDK, a fixed local account with ID 0 is checked.
        /// </summary>
        public void AccountServerConnected()
        {
            if (AppInstance.sdkProxy != null)
            {
                if (loginWindow.CDKey != "")
                {
                    SendCDKey(loginWindow.CDKey);
                    loginWindow.CDKey = "";
                    return;
                }

                string[] usernames = loginInfo.username.Split('@');
                if (usernames.Length == 2)
                {
                    loginWindow.Account = usernames[0];
                }
                else
                {
                    loginWindow.Account = loginInfo.username;
                }

                loginWindow.PassWord = loginInfo.klsso;

                long userId = Convert.ToInt64(loginInfo.userid);
                ShowWaitRspPanel(true, 0.5f, "WaitWin_Connecting_Msg");

                AccountServer.Instance.OnCheckLogin(loginInfo.username, userId);
            }
            else
            {
                AccountServer.Instance.OnCheckLogin("local@test", 0);
            }
        }

        /// <summary>
        /// Rebuilds the static server list from AccountServer.Instance.ServerList, then picks the
        /// default server. That is the last-used ID stored in PlayerPrefs, or else the first entry.
        /// For example, a stored 7 against list IDs {3, 5} is not found, so 3 is used. A port of 0
        /// from the window is also treated as not found and falls back to the first entry.
        /// </summary>
        public void SetLoginData(
            List<Announcement> noticeInfo, Map<int, ServerData> serverData
            )
        {
            UserInterface.Windows.Popup.ServerSelectWindow.ServerList.Clear();
            // Walks the server map with its Begin/Next cursor, copying address, name and port and
            // using the map key as the server ID.
            AccountServer.Instance.ServerList.servers_.Begin();
            while (AccountServer.Instance.ServerList.servers_.Next())
            {
                var serverInfo = new UserInterface.Windows.Popup.ServerCfgDataEx();
                serverInfo.server_ip_ = AccountServer.Instance.ServerList.servers_.Value.ip_;
                serverInfo.server_name_ = AccountServer.Instance.ServerList.servers_.Value.name_;
                serverInfo.server_port_ = AccountServer.Instance.ServerList.servers_.Value.port_;
                serverInfo.server_id_ = AccountServer.Instance.ServerList.servers_.Key;
                UserInterface.Windows.Popup.ServerSelectWindow.ServerList.Add(serverInfo);
            }

            // GetInt returns the supplied default, -1, when the key has never been saved.
            int serverId = UnityEngine.PlayerPrefs.GetInt("UI_WINDOW_SERVER_LOGIN_LAST", -1);
            if (serverId == -1 && UserInterface.Windows.Popup.ServerSelectWindow.ServerList.Count != 0)
            {
                serverId = UserInterface.Windows.Popup.ServerSelectWindow.ServerList[0].server_id_;
            }

            bool bExits = false;
            for (int i = 0; i < UserInterface.Windows.Popup.ServerSelectWindow.ServerList.Count; ++i)
            {
                if (UserInterface.Windows.Popup.ServerSelectWindow.ServerList[i].server_id_ == serverId)
                {
                    bExits = true;
                    break;
                }
            }
            if (!bExits)
            {
                serverId = UserInterface.Windows.Popup.ServerSelectWindow.ServerList[0].server_id_;  // 确保不空
            }

            int port = loginWindow.FindPortById(serverId);
            if (port == 0)
            {
                serverId = UserInterface.Windows.Popup.ServerSelectWindow.ServerList[0].server_id_;  // 确保不空
                port = loginWindow.FindPortById(serverId);
            }

            string name = loginWindow.FindNameById(serverId);
            loginWindow.SetDefaultServer(loginWindow.FindIpById(serverId), port, name, serverId);

            // When notices exist, the login part is shown only from the NoticeWindow callback,
            // after the notices appear.
            if (noticeInfo.Count == 0)
            {
                loginWindow.ShowLoginPart();
            }
            else
            {
                UIManager.Show<NoticeWindow>(delegate(UIWindow win, object data)
                {
                    loginWindow.ShowLoginPart();
                }, noticeInfo);
            }

            // The CD key panel starts hidden; ShowCDKey opens it.
            loginWindow.ShowCDKeyRoot(false);
        }

        public void ShowCDKey()
        {
            loginWindow.ShowCDKeyRoot(true);
        }

        //绑定UIWindow回调函数
        private void UIWindowBindFunc(UIWindow window)
        {
            //设置窗体回调
            if (window is LoginWindow)
            {
                // Runs on every window refresh. The callbacks are assigned with "=", so refreshing
                // the same window replaces them rather than stacking duplicates.
                loginWindow = window as LoginWindow;
                loginWindow.SDKLoginEvent = OnUISDKLogin;
                loginWindow.SDKReloginEvent = OnUISDKLogin;
                // Sending a CD key first connects to the account server; AccountServerConnected
                // then finds the non-empty CDKey and registers it.
                loginWindow.SendCDKeyEvent = AccountConnect;
                loginWindow.LoginServerEvent = ConnectServer;
            }
            else if (window is SelectWindow)
            {
                selectWindow = window as SelectWindow;
                selectWindow.CreateServantEvent = ApplyCreateServant;
                selectWindow.SelectRoleEvent = SelectServant;
            }
            else if (window is CreateWindow)
            {
                createWindow = window as CreateWindow;
                createWindow.CreateRoleEvent = ApplyCreateRole;
                createWindow.RandomNameEvent = ApplyRandomName;
            }
        }

        private void OnSceneLoaded()
        {
            CreateShowRoleModel();
        }

        /// <summary>
        /// The window is looked up once and cached. per is a fraction; for example 0.456 becomes
        /// 45.6, truncated by the int cast to "45%".
        /// </summary>
        private void OnSceneLoading(float per)
        {
            if (sceneLoadWindow == null)
            {
                sceneLoadWindow = UIManager.Window<SceneLoadWindow>();
            }

            if (sceneLoadWindow != null)
            {
                sceneLoadWindow.PercentValue = per;

                var text = string.Format("{0}%", (int)(per * 100.0f));
                sceneLoadWindow.PercentText = text;
            }
        }

        /// <summary>
        /// Registers the CD key against the SDK identity, with the waiting overlay shown until a
        /// reply arrives.
        /// </summary>
        private void SendCDKey(string cdkey)
        {
            long userId = Convert.ToInt64(loginInfo.userid);
            ShowWaitRspPanel(true, 0.5f, "WaitWin_Connecting_Msg");
            AccountServer.Instance.RegisterCDKey(loginInfo.username, userId, cdkey);
        }

        /// <summary>
        /// Expects accountServerURL as "host:port"; for example "host:9000" connects to host on
        /// port 9000. Convert.ToUInt16 throws on a non-numeric port or one above 65535. An empty
        /// URL only logs a message.
        /// </summary>
        private void AccountConnect()
        {
            string serverURL = World.Instance.accountServerURL;;

            if (serverURL != "")
            {
                string[] url = serverURL.Split(':');
                AccountServer.Instance.Connect(url[0], Convert.ToUInt16(url[1]));
                Debug.Log("Ip " + url[0] + "port" + url[1]);
            }
            else
            {
                Debug.Log("please input server address !");
            }
        }

        private void ConnectServer(string ip, int port)
        {
            if (loginWindow != null)
            {
                if (loginWindow.Account == "" && loginWindow.PassWord == "")
                {
                    if (DebugHelper.IsInEditor)
                    {
                        LocalPlayerCfgHelper.Instance.localMode = true;
                        UIManager.ShowHide<CreateWindow, LoginWindow>();
                    }
                    return;
                }

                if (GameServer.Instance.IsConnected())
                {
                    GameServer.Instance.CheckVersion();
                    return;
                }

                if (ip == "127.0.0.1")
                {
                    GameServer.Instance.SetNeedKeepAlive(false);
                }
                else
                {
                    GameServer.Instance.SetNeedKeepAlive(true);
                }

                LocalPlayerCfgHelper.Instance.localMode = false;
                IPAddress addr = null;
                if (!IPAddress.TryParse(ip, out addr))
                {
                    IPHostEntry entry = Dns.GetHostEntry(ip);
                    addr = entry.AddressList[0];
                }

                // Session data is reset and the account ID recorded before connecting, so the new
                // session does not carry state from an earlier one.
                GameServer.Instance.ResetSessionData();
                EnvDataMgr.accountID = loginInfo.userid;
                GameServer.Instance.Connect(addr.ToString(), (ushort)port);
            }
        }

        /// <summary>
        /// Throws if the active scene is no longer the login scene. SDK logins use the SDK username
        /// with the klsso token stored as the password in AccountServerConnected; otherwise the
        /// typed account and password are sent.
        /// </summary>
        public void OnVersionCheckSuccess()
        {
            if (!(World.Instance.CurrentScene is LoginScene))
            {
                throw new System.Exception("版本验证通过,但所处场景并非登录场景");
            }
            DebugHelper.Log("版本验证通过");
            if (loginWindow != null)
            {
                if (AppInstance.sdkProxy != null)
                {
                    GameServer.Instance.Login((int)GameData.AccountType.ACCOUNT_T_SDK, loginInfo.username, loginWindow.PassWord);
                }
                else
                {
                    GameServer.Instance.Login((int)GameData.AccountType.ACCOUNT_T_NORMAL, loginWindow.Account, loginWindow.PassWord);
                }
            }
        }

        /// <summary>
        /// With no roles, role creation opens. If the first role already owns servants, the game is
        /// entered at once, and the early return skips reporting the server ID to the SDK.
        /// Otherwise the select window opens for choosing a first servant.
        /// </summary>
        public void OnLoginSuccess(AccountInfoBase accountInfo, List<FullPlayerInfo> playerList)
        {
            this.accountInfo = accountInfo;
            this.playerList = playerList;

            if (playerList.Count == 0)
            {
                UIManager.ShowHide<CreateWindow, LoginWindow>();
            }
            else
            {
                if (playerList[0].servant_bag_data_.items_.Count > 0)
                {
                    EnterGame();
                    return;
                }

                UIManager.ShowHide<SelectWindow, LoginWindow>();
            }

            if (AppInstance.sdkProxy != null)
            {
                AppInstance.sdkProxy.SetServerId(EnvDataMgr.selectServerID.ToString());
            }
        }

        /// <summary>
        /// Appends the new role so that playerList[0] is available to EnterGame and
        /// ApplyCreateServant.
        /// </summary>
        public void OnRoleCreateSuccess(FullPlayerInfo playerInfo)
        {
            playerList.Add(playerInfo);

            UIManager.ShowHide<SelectWindow, CreateWindow>();
        }

        /// <summary>
        /// Does nothing in local mode. The first role's details are reported to the SDK. A role at
        /// the PrologNone stage goes to the intro scene when EnterIntro succeeds; otherwise entry
        /// falls through to a normal EnterScene request, whose line number comes from the role's
        /// scene ID.
        /// </summary>
        private void EnterGame()
        {
            if (LocalPlayerCfgHelper.Instance.localMode) return;

            FullPlayerInfo firstPlayerInfo = playerList[0];
            if (AppInstance.sdkProxy != null)
            {
                var sdkRoleInfo = new SDKRoleInfo();
                sdkRoleInfo.gang = "";
                sdkRoleInfo.id = EnvDataMgr.accountID;
                sdkRoleInfo.level = firstPlayerInfo.level_;
                sdkRoleInfo.money = Convert.ToInt32((firstPlayerInfo.gold_money_));
                sdkRoleInfo.name = firstPlayerInfo.name_;
                sdkRoleInfo.step = 0;
                sdkRoleInfo.vipLevel = firstPlayerInfo.vip_level_.ToString();
                sdkRoleInfo.zoneId = EnvDataMgr.selectServerID;
                sdkRoleInfo.zoneName = EnvDataMgr.selectServerName;

                AppInstance.sdkProxy.SetRoleInfo(sdkRoleInfo);
            }

            if (firstPlayerInfo.game_stage_ == (int)GameStage.PrologNone)
            {
                if (EnterIntro(firstPlayerInfo))
                {
                    return;
                }
            }

            World.Instance.CurrentScene.ShowWaitRspPanel(true);
            GameServer.Instance.EnterScene(accountInfo.account_id_, SceneIDPolicy.GetLineNo(firstPlayerInfo.scene_id_), firstPlayerInfo.id_);
        }

        /// <summary>
        /// The chosen servant is added to the first role's bag, so EnterGame and EnterIntro find it
        /// at items_[0].
        /// </summary>
        public void OnFirstServantSelected(ServantItemData firstServant)
        {
            FullPlayerInfo firstPlayerInfo = playerList[0];
            ServantBagData servantBagData = firstPlayerInfo.servant_bag_data_;

            servantBagData.items_.Add(firstServant);

            EnterGame();
        }

        /// <summary>
        /// Sends a random-name request with the wait overlay shown; local mode sends nothing.
        /// </summary>
        void ApplyRandomName()
        {
            if (!LocalPlayerCfgHelper.Instance.localMode)
            {
                World.Instance.CurrentScene.ShowWaitRspPanel(true);
                GameServer.Instance.SendGenRandName(accountInfo.account_id_);
            }
        }

        /// <summary>
        /// In local mode, test player data is built for the chosen servant and the intro starts
        /// directly, with no server involved. Online, the choice is sent for the first role.
        /// </summary>
        private void ApplyCreateServant(short servantID)
        {
            if (LocalPlayerCfgHelper.Instance.localMode)
            {
                short sceneId = LocalPlayerCfgHelper.Instance.localModeSceneNo;
                SceneFullPlayerInfo sceneInfo = (SceneFullPlayerInfo)World.Instance.CreateTestPlayerData(servantID);

                EnterIntro(sceneInfo);
            }
            else
            {
                PlayerInfo firstPlayerInfo = playerList[0];

                GameServer.Instance.SendSelectFirstServant(firstPlayerInfo.account_id_, firstPlayerInfo.id_, servantID);
            }
        }

        /// <summary>
        /// Local mode skips the server and goes straight to selection. An empty name shows a
        /// warning box and sends nothing. Otherwise the create request targets the nearest-city
        /// instance type, with the wait overlay shown.
        /// </summary>
        private void ApplyCreateRole()
        {
            if (createWindow != null)
            {
                if (LocalPlayerCfgHelper.Instance.localMode)
                {
                    UIManager.ShowHide<SelectWindow, CreateWindow>();
                }
                else
                {
                    if (createWindow.RoleName == "")
                    {
                        var message = new MsgBoxInfo();
                        message.message = "MsgBox_Message_Name_Empty";
                        message.type = MsgBoxInfo.ButtonType.Ok;

                        MsgBoxWindow.Show("HOkCanel", "Warning", message);
                    }
                    else
                    {
                        ShowWaitRspPanel(true);

                        GameServer.Instance.SendCreateRole(accountInfo.account_id_, (byte)InstanceType.NearestCityType, createWindow.RoleName);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one preview OtherServant per servant class in the handsel config for role 1. Each
        /// is placed at hidePos, facing the display spot. Entries without an attribute config are
        /// skipped, although showRoleNum still counts every entry.
        /// </summary>
        private void CreateShowRoleModel()
        {
            var roleID = 1;
            HandselServantCfgData handsellist = HandselCfgDataHelper.Instance.GetServantHandsel((short)roleID);
            CoreSystem.Basis.Map<short, HandselServantData> servants = handsellist.gain_servants_;

            showRoleNum = handsellist.gain_servants_.Count;

            foreach (var pair in servants)
            {
                var attrCfg = ServantCfgHelper.Instance.GetAttrCfg(pair.Key);
                if (attrCfg == null) continue;

                var servantInfo = new ServantItemData();
                servantInfo.class_id_ = pair.Key;

                ServantInfo showRoleCreatureInfo = new ServantInfo();

                showRoleCreatureInfo.pos_.Clone(hidePos);
                showRoleCreatureInfo.direction_ = showPosCfg.direction_;

                var otherServant = new OtherServant(showRoleCreatureInfo, servantInfo, null);
                otherServant.RoleID = attrCfg.role_id_;

                otherServant.InitAiID();
                otherServant.InitComplete += ServantInitComplete;
                otherServant.CurrObjectResController = this;
                showRoleModel.Add(otherServant);
            }
        }

        /// <summary>
        /// Each model is scaled uniformly to 220/100 = 2.2, its animation speed is set to -1, and
        /// it is activated. When the last model completes, the loading window closes and login
        /// begins: directly with the account server when there is no SDK, or through SDK login when
        /// there is one.
        /// </summary>
        private void ServantInitComplete(OtherServant servant)
        {
            float scale = 220.0f / 100.0f;
            servant.Transform.localScale = new Vector3(scale, scale, scale);
            servant.Animation.Speed = -1;
            servant.Active = true;

            showRoleNum--;
            if (showRoleNum == 0)
            {
                UIManager.Hide<SceneLoadWindow>();

                if (AppInstance.sdkProxy == null)
                {
                    AccountConnect();
                }
                else
                {
                    AppInstance.sdkProxy.Login(SDKLoginCallback);
                }
            }
        }

        private void SelectWindowPostShow()
        {
            SelectServant(0);
        }

        /// <summary>
        /// A new choice moves to the display point and the previous one moves to hidePos, each
        /// playing a skill from a flattened table. With 3 models, switching from 1 to 0 gives first
        /// = 0*3+1 = 1 and second = 1*3+1 = 4. Reselecting the current model plays no skill: it
        /// resets and force-applies the animation, then re-places the model.
        /// </summary>
        private void SelectServant(int index)
        {
            if (servantIndex != index)
            {
                int firstBeginIndex = index * showRoleModel.Count + servantIndex;
                int secondBeginIndex = servantIndex * showRoleModel.Count + servantIndex;

                // The new choice is moved to the display point and the old one to the hidden
                // position; both play the skill from the table.
                SetShowRoleModelPos(showRoleModel[index], showPosCfg.pt_);
                SetShowRoleModelPos(showRoleModel[servantIndex], hidePos);

                showRoleModel[index].Animation.ResetAnimation((int)(byte)PlayReason.PR_SKILL);
                showRoleModel[index].PlaySkill(ServantCfgHelper.Instance.servant_first_select_.skill_list[firstBeginIndex], (int)(byte)PlayReason.PR_SKILL, showRoleModel[index].Pos + showRoleModel[index].Direction);

                showRoleModel[servantIndex].Animation.ResetAnimation((int)(byte)PlayReason.PR_SKILL);
                showRoleModel[servantIndex].PlaySkill(ServantCfgHelper.Instance.servant_first_select_.skill_list[secondBeginIndex], (int)(byte)PlayReason.PR_SKILL, showRoleModel[servantIndex].Pos + showRoleModel[servantIndex].Direction);
            }
            else
            {
                showRoleModel[index].Animation.ResetAnimation((int)PlayReason.PR_SKILL);
                showRoleModel[index].Animation.ForceApply();
                SetShowRoleModelPos(showRoleModel[index], showPosCfg.pt_);
            }
            // Updated last, so both branches above still read the previous selection.
            servantIndex = index;
        }

        /// <summary>
        /// Config coordinates are divided by 100 into world units, and the config y becomes world
        /// z. The result goes through BaseObject.PickTerrainPos, which writes back into the same
        /// variable by ref.
        /// </summary>
        private void SetShowRoleModelPos(OtherServant play, Coodinate2D pos)
        {
            var teleportPos = play.Pos;
            teleportPos.x = pos.x_ / 100;
            teleportPos.z = pos.y_ / 100;

            BaseObject.PickTerrainPos(teleportPos, ref teleportPos);
            play.Pos = teleportPos;
        }

        /// <summary>
        /// Returns false, leaving playerInfo untouched, only when the intro scene config is
        /// missing. Otherwise it sets bit 0 of skills_switch_ and gives the first servant fixed
        /// starting stats. That servant learns every skill of its role at the initial level, keyed
        /// by skill ID. If no servant is fighting, it is registered under slot key 0. Finally the
        /// local player is created and the intro scene loaded. items_ must hold at least one
        /// servant.
        /// </summary>
        public static bool EnterIntro(FullPlayerInfo playerInfo)
        {
            var sceneId = LocalPlayerCfgHelper.Instance.intro_scene_no_;
            var sceneInfo = SceneCfgHelper.Instance.Get(sceneId);
            if (sceneInfo == null) return false;

            // 第一释放技能
            playerInfo.skills_switch_ |= 1;

            var servantBagData = playerInfo.servant_bag_data_;
            var firstServant = servantBagData.items_[0];
            firstServant.level_ = 1;
            firstServant.fabric_ = 1000;
            firstServant.status_ = (sbyte)(ServantStatus.SS_Fight);
            firstServant.atk_ = (short)CalcFunctionHelper.Instance.CalcAtkAttr(firstServant, 0, 0);
            firstServant.def_ = (short)CalcFunctionHelper.Instance.CalcDefAttr(firstServant, 0, 0);
            firstServant.hp_ = 10000;

            ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(firstServant.class_id_);
            if (attrCfg != null)
            {
                RoleCfgData roleCfg = ServantCfgHelper.Instance.GetRoleCfg(attrCfg.role_id_);
                if (roleCfg != null)
                {
                    for (int i = 0; i < roleCfg.skill_datas_.Count; ++i)
                    {
                        RoleSkillData skillData = roleCfg.skill_datas_[i];

                        LearnedSkill learnedSkill = new LearnedSkill();
                        learnedSkill.skill_id_ = skillData.id_;
                        learnedSkill.skill_level_ = (short)skillData.init_level_;
                        learnedSkill.op_type_ = skillData.op_type_;
                        firstServant.learned_skills_[skillData.id_] = learnedSkill;
                    }
                }
            }

            if (servantBagData.fight_servant_guid_.Count == 0)
            {
                var runeMatchData = new ServantRune();
                runeMatchData.guid_ = firstServant.guid_;

                servantBagData.fight_servant_guid_.Add(0, runeMatchData);
            }

            World.Instance.CreateLocalPlayer(playerInfo);
            World.Instance.ChangeScene((int)sceneId, (sbyte)SceneTypes.SCENE_T_INTRO);

            return true;
        }

        /// <summary>
        /// Players get 0 and no callbacks. Any other creature's animations count, and are passed to
        /// the handler, only when their type bits overlap the scene's load mask. With mask 0b0110,
        /// a type of 0b0010 is loaded and 0b1000 is skipped. A null handler still counts matches.
        /// </summary>
        public int RequestAnimation(Creature creature, int resID, RequestAnimationHandler handler)
        {
            if (creature is Player)
            {
                return 0;
            }

            List<AniResCfgData> aniList = AniResCfgHelper.Instance.GetAniList(resID);
            if (aniList == null) return 0;
            int count = 0;
            for (int i = 0; i < aniList.Count; ++i)
            {
                AniResCfgData ani = aniList[i];

                if ((ani.ani_type_ & sceneCfg.data.ani_load_type_) == 0) continue;
                ++count;

                if (handler == null) continue;
                handler(ani.ani_path_);
            }

            return count;
        }
    }
}
