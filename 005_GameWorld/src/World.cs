/*
 * Drives the game client's life cycle: it boots settings, logic parsers, network handlers,
 * configuration tables, prefab pools and the UI; it runs the per-frame update loop; and it owns
 * the local player and the current scene. Start-up is a chain of asynchronous callbacks.
 * Initialize loads the settings prefab, and OnSettingLoaded wires the subsystems and starts two
 * parallel branches, one loading the UI and one loading configs and then building pools. Whichever
 * branch finishes last switches to the login scene. Scene changes replace currentScene at once,
 * but the old scene is torn down and the new one initialised only after the scene-load window has
 * shown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.App;
using CoreSystem.Asset;
using CoreSystem.Components;
using CoreSystem.Basis;
using EngineCommon.Assistant;
using EngineCommon.Components;
using EngineCommon.Basis;
using UserInterface.Windows;
using UserInterface.Controls;
using static UserInterface.Data.DataProvider;
using GameData.DataDefs;
using GameWorld.Conditions;
using GameWorld.IOManager;
using GameWorld.Scene;
using GameWorld.UiEvents;
using GameWorld.RpcHandler;
using GameWorld.NetMsgHandler;
using GameObj;
using GameObj.Configs;
using GameObj.Assistant;
using GameCommon.Net;
using GameCommon.Log;
using GameCommon.Timer;
using UnityEngine;
using BagConsts = BlockType;

namespace GameWorld
{
    public class World : AppInstance
    {
        /// <summary>
        /// ChangeScene and CreateScene treat this ID as the login scene, the only scene that can be
        /// created before a local player exists.
        /// </summary>
        public const int LoginSceneID = 0;
        public const int LoadingSceneID = -1;
        public const int MinBarrierSceneID = 1;
        public const int MaxBarrierSceneID = 100;

        public const String settingPath = "Assets/Resources/Templates/AppSetting.prefab"; // 应用配置

        /// <summary>
        /// Owned by World: CreateLocalPlayer replaces it, and scene changes and RequestChangeScene
        /// read it.
        /// </summary>
        private LocalPlayer localPlayer;

        public bool loginSuccess = false;                               //登录成功            
        public AccountInfoBase accountInfo = new AccountInfoBase();     //账户信息
        public List<FullPlayerInfo> playerList = new List<FullPlayerInfo>(); //账户下的角色列表

        /// <summary>
        /// Counts calls to Update, and is incremented once per frame even before any scene exists.
        /// </summary>
        public int currFrame = 0;                                       //当前帧

        /// <summary>
        /// Replaced in ChangeScene before the new scene is initialised, so during the load window
        /// it already refers to the incoming scene.
        /// </summary>
        private IScene currentScene = null;                             //当前场景

        public string accountServerURL = string.Empty;                  //账号服务器地址
        /// <summary>
        /// Together with isPoolBuildCompleted, this gates the first switch to the login scene: each
        /// completion callback sets its own flag and checks the other, so only the later of the two
        /// triggers the change.
        /// </summary>
        private bool uiInitCompleted = false;              //UI初始化完成
        private bool isPoolBuildCompleted = false;          //资源初始化

        public World()
        {
        }

        /// <summary>
        /// Assigned only in OnSettingLoaded after the setting prefab loads, so Instance is null
        /// until then and stays null if that load fails.
        /// </summary>
        static private World instance = null;

        #region 公用属性
        public LocalPlayer RealLocalPlayer
        {
            set { localPlayer = value; }
            get { return localPlayer; }
        }

        static public World Instance { get { return instance; } }

        public IScene CurrentScene { get { return currentScene; } }
        /// <summary>
        /// Null while the login scene, or any other IScene that is not a GameSceneBase, is current;
        /// callers must check before use.
        /// </summary>
        public GameSceneBase GameScene { get { return (currentScene is GameSceneBase) ? (currentScene as GameSceneBase) : null; } }
        #endregion

        #region 初始化 ////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Only the settings load is started here; the rest of start-up continues in
        /// OnSettingLoaded once the asset callback fires, so base.Initialize returns before the
        /// game is ready.
        /// </summary>
        public override bool Initialize()
        {
            // On iPhone the frame rate is pinned to 60; other platforms keep the engine default.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Application.targetFrameRate = 60;
            }
            AssetManager.LoadObjectWrapper(settingPath, (int)AssetBundleTag.UI, null, OnSettingLoaded);

            return base.Initialize();
        }

        private void ShowInfoLog(string str)
        {
            DebugHelper.Log(str);
        }

        private void ShowDebugLog(string str)
        {
            DebugHelper.Log(str);
        }

        private void ShowWarning(string str)
        {
            DebugHelper.LogWarning(str);
        }

        private void ShowError(string str)
        {
            DebugHelper.LogError(str);
        }

        /// <summary>
        /// On a missing prefab or missing AppSetting component this logs and returns, leaving
        /// Instance null and halting start-up entirely.
        /// </summary>
        private void OnSettingLoaded(AssetEventArgs args)
        {
            GameObject templateGO = args.result as GameObject;
            if (templateGO == null)
            {
                DebugHelper.LogException(new FileNotFoundException("Can not load app setting file: " + args.name));
                return;
            }
            // The loaded template is detached to the scene root before its settings are read.
            templateGO.transform.parent = null;
            AppSetting setting = templateGO.GetComponent<AppSetting>();

            if (setting == null)
            {
                DebugHelper.LogException(new FileNotFoundException("Can not load app setting file: " + args.name));
                return;
            }

            accountServerURL = setting.accountServer;
            // Instance is published before the subsystems below initialise, so they can already
            // reach World.Instance.
            instance = this;

            // Each function manager is initialised before the parser that receives it, so the
            // parser is handed an already-prepared manager.
            ConditionsFuncMgr.Instance.Init();
            GameObj.Configs.ConditionParser.Instance.Init(ConditionsFuncMgr.Instance);

            GameEvents.EventsFuncMgr.Instance.Init();
            GameObj.Configs.EventParser.Instance.Init(GameEvents.EventsFuncMgr.Instance);

            AiEvents.AiEventsFuncMgr.Instance.Init();
            GameObj.Configs.AiEventParser.Instance.Init(AiEvents.AiEventsFuncMgr.Instance);

            RpcHandleFuncsMgr.Instance.Init();
            RpcEventParser.Instance.Init(RpcHandleFuncsMgr.Instance);

            // NetManager is initialised before the message handlers register themselves.
            NetManager.Instance.Init();

            ValidMsgHandler.Init();
            LoginMsgHandler.Init();
            SceneMsgHandler.Init();
            MiscMsgHandler.Init();

            // Only warning and error levels are routed and switched on here; other log levels keep
            // whatever state LogManager gives them.
            LogManager.Instance.WarningLogHandler = ShowWarning;
            LogManager.Instance.ErrorLogHandler = ShowError;
            LogManager.Instance.SwitchLog(LogLevels.WARNING, true);
            LogManager.Instance.SwitchLog(LogLevels.ERROR, true);

            // This starts the asynchronous config branch; its completion continues in
            // OnAllCfgsLoadCompleted, independent of the UI branch below.
            if (InitConfigs() == false)
            {
                DebugHelper.Log("配置加载失败!");
            }

            InputManager inputManager = InputManager.Instance;
            // Input timing thresholds come straight from the settings prefab, and input is enabled
            // only after they are applied.
            inputManager.clickInterval = setting.inputSetting.clickInterval;
            inputManager.doubleClickInterval = setting.inputSetting.doubleClickInterval;
            inputManager.slidingMinTime = setting.inputSetting.slidingMinTime;
            inputManager.slidingMinPixel = setting.inputSetting.slidingMinPixel;
            inputManager.holdingMinTime = setting.inputSetting.holdingMinTime;
            inputManager.holdingTosliding = setting.inputSetting.holdingTosliding;
            inputManager.debugMessage = setting.inputSetting.debugMessage;
            inputManager.enableInput = true;

            // pool parent node
            HangPointHelper.Initialize(setting.hangPointMap);
            CategoryHelper.Initialize(setting.categoryList);
            // A pool root already assigned elsewhere is kept; only a missing one is looked up
            // under the category tree.
            if (EffectPoolManager.Instance.parentNode == null)
            {
                EffectPoolManager.Instance.parentNode = CategoryHelper.GetObject("_Effects/PoolRoot");
            }

            // When a UI root is already in the scene, it is wrapped in a synthetic AssetEventArgs
            // so that both paths reach OnUIRootLoaded with the same argument shape.
            if (UserInterface.Basis.UIManager.sceneObject != null) // 场景中已经添加UI
            {
                AssetEventArgs targs = new AssetEventArgs((int)AssetEventType.NONE, null, null, new UnityEngine.Object[] { UserInterface.Basis.UIManager.sceneObject }, null, 0f);
                OnUIRootLoaded(targs);
            }
            else
            {
                AssetManager.LoadObjectWrapper(setting.uiRootPath, (int)AssetBundleTag.UI, null, OnUIRootLoaded);
            }
        }
        /// <summary>
        /// The UI root is attached under the "UserInterface" category node and its transform
        /// normalised before UIManager.Setup. The model-view root is assigned only when Setup
        /// reports success, yet the event handler and the completion step run either way.
        /// </summary>
        private void OnUIRootLoaded(AssetEventArgs args)
        {
            GameObject uiRootGO = args.result as GameObject;
            if (uiRootGO == null)
            {
                DebugHelper.LogException(new FileNotFoundException("Can not load user interface root file: " + args.name));
                return;
            }
            Transform ui = CategoryHelper.GetObject("UserInterface");
            TransformHelper.AttachChild(ui, uiRootGO.transform);
            TransformHelper.NormalizeTransform(uiRootGO);

            if (UserInterface.Basis.UIManager.Setup(ui, uiRootGO.transform, typeof(WaittingWindow)))
            {
                UserInterface.Basis.UIManager.Instance.modelViewRoot = CategoryHelper.GetObject("UserInterface/ModelViewRoot");
            }

            UiEventsHandler.Instance.Init();

            OnStaticUIInitCompleted();
        }

        /// <summary>
        /// It may run directly or as a PendingCompletedEvent handler; it removes itself from that
        /// event in both cases, so it cannot fire twice from the event. The login switch happens
        /// here only if configs and pools already finished; otherwise OnAllPoolBuildComplete
        /// performs it.
        /// </summary>
        private void OnAllUIInitCompleted()
        {
            InputHandler.Initialize();
            AssetLoaderComponent.PendingCompletedEvent -= OnAllUIInitCompleted;
            uiInitCompleted = true;
            // Unused asset bundles are released once the UI is fully loaded.
            AssetManager.UnloadUnusedAssets(true);   //将所有丢弃的assetbundle对象全部释放
            if (BinCfgManager.IsAllCompleted() && isPoolBuildCompleted)
            {
                ChangeScene(LoginSceneID);
            }
        }


        /// <summary>
        /// 静态UI初始化完成，继续动态UI的初始化（对话框）
        /// </summary>
        private void OnStaticUIInitCompleted()
        {
            // If dialog assets are still loading, completion waits for the loader's event;
            // otherwise it continues at once.
            if (AssetLoaderComponent.HasPending)
            { // wait for dialog load
                AssetLoaderComponent.PendingCompletedEvent += OnAllUIInitCompleted;
            }
            else
            {
                OnAllUIInitCompleted();
            }
        }

        /// <summary>
        /// Closes the game server connection and clears networking before the base shutdown.
        /// </summary>
        protected override void Shutdown()
        {
            GameServer.Instance.Close();
            NetManager.Instance.Clear();
            base.Shutdown();
        }

        /// <summary>
        /// Registers every table loader with BinCfgManager, sets the completion callback, then
        /// starts loading. The callback must be set before LoadAll so completion cannot be missed.
        /// Loading advances frame by frame through BinCfgManager.Update in Update.
        /// </summary>
        public bool InitConfigs()
        {
            BinCfgManager.AddLoader(GlobalConstCfgHelper.Instance);
            BinCfgManager.AddLoader(BulletCfgHelper.Instance);
            BinCfgManager.AddLoader(SkillCfgHelper.Instance);
            BinCfgManager.AddLoader(SkillLearnCfgHelper.Instance);
            BinCfgManager.AddLoader(SkillComboCfgHelper.Instance);
            BinCfgManager.AddLoader(PowerStoreCfgHelper.Instance);
            BinCfgManager.AddLoader(BuffCfgHelper.Instance);
            BinCfgManager.AddLoader(BuffEffectCacheCfgHelper.Instance);
            BinCfgManager.AddLoader(ClassfiedEffectCfgHelper.Instance);
            BinCfgManager.AddLoader(AniResCfgHelper.Instance);
            BinCfgManager.AddLoader(EquipResCfgHelper.Instance);
            BinCfgManager.AddLoader(EquipCfgHelper.Instance);
            BinCfgManager.AddLoader(EquipGrowCfgHelper.Instance);
            BinCfgManager.AddLoader(EquipStarUpCfgHelper.Instance);
            BinCfgManager.AddLoader(ItemResCfgHelper.Instance);
            BinCfgManager.AddLoader(ItemCfgHelper.Instance);
            BinCfgManager.AddLoader(RoleResCfgHelper.Instance);
            BinCfgManager.AddLoader(NpcCfgHelper.Instance);
            BinCfgManager.AddLoader(AiCfgHelper.Instance);
            BinCfgManager.AddLoader(JobRoleCfgHelper.Instance);
            BinCfgManager.AddLoader(JobAttrCfgHelper.Instance);
            BinCfgManager.AddLoader(ServantCfgHelper.Instance);
            BinCfgManager.AddLoader(MissionRewardsLibHelper.Instance);
            BinCfgManager.AddLoader(MissionGradeFitCfgHelper.Instance);
            BinCfgManager.AddLoader(NpcPoolCfgHelper.Instance);
            BinCfgManager.AddLoader(SceneCfgHelper.Instance);
            BinCfgManager.AddLoader(ChapterCfgHelper.Instance);
            BinCfgManager.AddLoader(EquipSuitCfgHelper.Instance);
            BinCfgManager.AddLoader(TalkCfgHelper.Instance);
            BinCfgManager.AddLoader(TaskCfgHelper.Instance);
            BinCfgManager.AddLoader(TaskTextCfgHelper.Instance);
            BinCfgManager.AddLoader(LocalPlayerCfgHelper.Instance);
            BinCfgManager.AddLoader(PanelGuideCfgDataHelper.Instance);
            BinCfgManager.AddLoader(GuideCfgDataHelper.Instance);
            BinCfgManager.AddLoader(ColorCfgHelper.Instance);
            BinCfgManager.AddLoader(HeadResCfgHelper.Instance);
            BinCfgManager.AddLoader(MissionTalkCfgHelper.Instance);
            BinCfgManager.AddLoader(TalentCfgHelper.Instance);
            BinCfgManager.AddLoader(LevelExpCfgHelper.Instance);
            BinCfgManager.AddLoader(VipLevelUpCfgHelper.Instance);
            BinCfgManager.AddLoader(LevelAttrCfgHelper.Instance);
            BinCfgManager.AddLoader(SkillUpgradeCfgHelper.Instance);
            BinCfgManager.AddLoader(AttrMarkCfgHelper.Instance);
            BinCfgManager.AddLoader(ActivityCfgHelper.Instance);
            BinCfgManager.AddLoader(MessageCfgHelper.Instance);
            BinCfgManager.AddLoader(ConstSystemCfgHelper.Instance);
            BinCfgManager.AddLoader(DifficultCapacityHelper.Instance);
            BinCfgManager.AddLoader(NpcAttDefHpHelper.Instance);
            BinCfgManager.AddLoader(HandselCfgDataHelper.Instance);
            BinCfgManager.AddLoader(ServersCfgHelper.Instance);
            BinCfgManager.AddLoader(FateRelationCfgDataHelper.Instance);
            BinCfgManager.AddLoader(FateIntroductionCfgDataHelper.Instance);
            BinCfgManager.AddLoader(GiftCfgHelper.Instance);
            BinCfgManager.AddLoader(PvpDataCfgHelper.Instance);
            BinCfgManager.AddLoader(SkillOpenCfgHelper.Instance);
            BinCfgManager.AddLoader(FuncLimitCfgHelper.Instance);
            BinCfgManager.AddLoader(HegemonyCfgHelper.Instance);
            BinCfgManager.AddLoader(RechargeCfgHelper.Instance);
            BinCfgManager.AddLoader(CommodityCfgHelper.Instance);
            BinCfgManager.AddLoader(ItemBuyConditionsCfgDataHelper.Instance);
            BinCfgManager.AddLoader(GameTipsCfgHelper.Instance);
            BinCfgManager.AddLoader(NoticeConfigHelper.Instance);
            BinCfgManager.AddLoader(PvpRankRewardCfgDataHelper.Instance);
            BinCfgManager.AddLoader(EnhanceFightingCfgDataHelper.Instance);
            BinCfgManager.AddLoader(SoundCfgDataHelper.Instance);
            BinCfgManager.AddLoader(AtlasFateCfgDataHelper.Instance);
            BinCfgManager.AddLoader(SecretCommodityCfgDataHelper.Instance);
            BinCfgManager.AddLoader(FuncEnableCfgHelper.Instance);
            BinCfgManager.AddLoader(HotActivityCfgDataHelper.Instance);
            BinCfgManager.AddLoader(SplitDoublePoolCfgDataHelper.Instance);
            BinCfgManager.AddLoader(SplitRuleCfgDataHelper.Instance);
            BinCfgManager.OnAllCfgsLoadCompleted = OnAllCfgsLoadCompleted;
            BinCfgManager.LoadAll();
            return true;
        }

        /// <summary>
        /// Configs are loaded before the pool is built; 20 bullet template instances are prebuilt
        /// under the "Bullet" pool, and OnAllPoolBuildComplete is called when the build ends.
        /// </summary>
        private void OnAllCfgsLoadCompleted()
        {
            PrefabPoolManager.Instance.CompleteEvent = OnAllPoolBuildComplete;
            PrefabPoolManager.Instance.Build("Templates/P_T_Bullet.prefab", 20, "Bullet", true);
        }

        private void OnAllPoolBuildComplete()
        {
            // The early return makes repeated completion events harmless, so TouchInitialized and
            // the login switch run at most once.
            if (isPoolBuildCompleted)
            return;
            isPoolBuildCompleted = true;
            TouchInitialized();

            // The login switch happens here only if the UI branch already finished; otherwise
            // OnAllUIInitCompleted performs it.
            if (uiInitCompleted)
            {
                ChangeScene(LoginSceneID);
            }
        }
        #endregion //////////////////////////////////////////////////////////////////////////////////////////////

        public override void Update()
        {
            // Any exception in the frame is logged by message and stack trace and swallowed, so
            // later frames still run, but the steps after the failing one are skipped for that
            // frame.
            try
            {
                base.Update();

                // The scene camera stays enabled only while no Popup-group window is shown.
                if (AppInstance.sceneCamera != null)
                {
                    // 弹出UI的时候关闭场景摄像机
                    int count = UserInterface.Basis.UIManager.GetShowCount(UserInterface.Basis.UIWindowGroup.Popup);
                    AppInstance.sceneCamera.enabled = (count == 0);
                }

                // The server connection is pumped before the scene update, and timers, network,
                // logs and countdowns follow it, so scene logic sees the previous frame's network
                // results.
                GameServer.Instance.Update();
                if (!BinCfgManager.IsAllCompleted())
                {
                    // While configs are still loading, the inherited initalProgress field is
                    // refreshed with the load fraction for progress display.
                    initalProgress = BinCfgManager.LoadProgress();
                }

                currFrame++;
                if (currentScene != null)
                {
                    currentScene.Update();
                }

                // 定时器
                TimerManager.Instance.Execute(); // 定时器
                // 网络发送接收
                NetManager.Instance.Execute();
                // 日志
                LogManager.Instance.Execute();
                //倒计时
                CountDownManager.Instance.Execute();
                // Each frame does exactly one of these: environment data updates only after all
                // configs are loaded; before that, the frame advances config loading instead.
                if (BinCfgManager.IsAllCompleted())
                {
                    EnvDataMgr.Update();
                }
                else
                {
                    BinCfgManager.Update();
                }
            }
            catch (System.Exception e)
            {
                DebugHelper.LogError(e.Message);
                DebugHelper.LogError(e.StackTrace);
            }
        }


        #region 角色处理
        /// <summary>
        /// Builds offline player data from the job-2 role config, with fixed stats, bags, one test
        /// servant and a spawn position. It throws if that role config is missing. The servantID
        /// argument is passed to ServantItemDataHelper.Create to build the fighting servant.
        /// </summary>
        public SceneFullPlayerInfo CreateTestPlayerData(short servantID)
        {
            sbyte DEFAULT_JOBID = 2;
            RoleCfgData roleCfg = GameObj.Configs.JobRoleCfgHelper.Instance.Get(DEFAULT_JOBID);
            if (roleCfg == null)
            {
                throw new System.Exception("指定的默认本地玩家角色配置不存在:");
            }
            SceneFullPlayerInfo result = new SceneFullPlayerInfo();

            result.type_flag_ = BaseTypePolicy.GenType(0, 1, 0);
            // 0xFFF sets the low twelve bits, switching on and marking as trained every skill
            // those bits cover.
            result.skills_switch_ = 0xFFF;
            result.skills_train_flag_ = 0xFFF;

            result.hp_ = result.max_hp_ = 100000;
            result.atk_ = 300;
            result.def_ = 3000;
            result.job_ = DEFAULT_JOBID;
            result.handsel_servants_id_ = -1;

            // Two bag blocks, common and equipment, are keyed by their block type in blocks_, each
            // with 20 slots.
            BagBlockData commonBlockData = new BagBlockData();
            commonBlockData.items_ = new Map<long, ItemDataBase>();
            commonBlockData.block_type_ = (int)BagConsts.SMALL_BLOCK;
            commonBlockData.capacity_ = 20;
            result.bag_data_.blocks_[commonBlockData.block_type_] = commonBlockData;

            BagBlockData equipBlockData = new BagBlockData();
            equipBlockData.items_ = new Map<long, ItemDataBase>();
            equipBlockData.block_type_ = (int)BagConsts.EQUIP_BLOCK;
            equipBlockData.capacity_ = 20;
            result.bag_data_.blocks_[equipBlockData.block_type_] = equipBlockData;


            // Initial items of item_type_ 1 are created as equipment in the equip block; every
            // other type goes into the common block with its configured count. Both are keyed by
            // their guid_.
            for (int i = 0; i < roleCfg.init_items_.Count; i++)
            {
                RoleInitItemData initItem = roleCfg.init_items_[i];
                ItemCfgDataHelper itemCfg = GameObj.Configs.ItemCfgHelper.Instance.Get(initItem.class_id_);
                sbyte itemType = itemCfg.data.item_type_;
                if (itemType == 1)
                {
                    ItemDataBase item = ItemFactory.CreateEquip(initItem.class_id_, 0);
                    item.owner_guid_ = 0;
                    equipBlockData.items_[item.guid_] = item;
                }
                else
                {
                    ItemDataBase item = DefsHelper.ItemDataBaseHelper.Create(initItem.class_id_, initItem.count_, null, null);
                    commonBlockData.items_[item.guid_] = item;
                }
            }

            ServantItemData testServant = GameData.DataDefs.DefsHelper.ServantItemDataHelper.Create(servantID);
            testServant.hp_ = 10000;
            testServant.atk_ = 3000;
            testServant.def_ = 3000;
            // The servant is added to the servant bag and registered as fighting at slot 0,
            // through a rune that shares its guid.
            result.servant_bag_data_.items_.Add(testServant);
            testServant.status_ = 1;

            ServantRune testServantRune = new ServantRune();
            testServantRune.guid_ = testServant.guid_;
            result.servant_bag_data_.fight_servant_guid_.Add(0, testServantRune);

            // The spawn scene is the configured local-mode scene, and spawn point 1 of that scene
            // is preferred.
            short scene_id = LocalPlayerCfgHelper.Instance.localModeSceneNo;
            result.scene_id_ = scene_id;
            SpawnPointCfg spawn = null;
            SceneCfgDataHelper sceneCfg = SceneCfgHelper.Instance.Get(scene_id);
            if (sceneCfg != null)
            {
                // 城镇和安全区域默认出生点是相同的
                spawn = sceneCfg.GetSpawnPointCfg(1);
            }
            // Without a spawn point, the configured coordinates are scaled by 100 into integers
            // and the direction is converted from degrees to radians. For example, x 12.5 becomes
            // 1250, and direction 90 becomes PI/2.
            if (spawn == null)
            {
                //如果没有配置出生点，使用默认属性
                result.pos_.x_ = (int)(LocalPlayerCfgHelper.Instance.x * 100);
                result.pos_.y_ = (int)(LocalPlayerCfgHelper.Instance.y * 100);
                result.direction_ = Math.PI * LocalPlayerCfgHelper.Instance.direction / 180;
            }
            else
            {
                result.pos_.Clone(spawn.pt_);
                result.direction_ = spawn.direction_;
            }
            return result;
        }

        /// <summary>
        /// 创建指定数据的主角
        /// </summary>
        public void CreateLocalPlayer(FullPlayerInfo playerData)
        {
            // Null input is ignored, leaving any existing local player in place.
            if (playerData == null)
            {
                return;
            }

            MoveTargetInfo keepMoveInfo = null;
            // The old player is removed from its scene before being dropped. Its pending move
            // target is kept and reapplied to the new player only when needKeepMove is set, so a
            // scene transition does not cancel a walk in progress.
            if (localPlayer != null)
            {                                
                localPlayer.CurrScene.RemoveObject(localPlayer);
                keepMoveInfo = localPlayer.GetMoveTargetInfo();
                localPlayer = null;
            }

            // The new player is built on a FullPlayerInfo constructed from playerData rather than
            // on playerData itself, and is activated at once.
            FullPlayerInfo fullPlayerData = new FullPlayerInfo(playerData);
            localPlayer = new LocalPlayer(fullPlayerData);
            localPlayer.Active = true;
            if ((keepMoveInfo != null) && keepMoveInfo.needKeepMove)
            {
                localPlayer.SetMoveTargetInfo(keepMoveInfo);
            }
        }
        #endregion

        #region 场景切换请求 ////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// In local mode the scene changes directly. Online, a request is sent to the server
        /// through RPC, and the actual switch happens when the reply arrives elsewhere.
        /// </summary>
        public void RequestChangeScene(Int16 sceneNo, SByte sceneType)
        {
            if (LocalPlayerCfgHelper.Instance.localMode)
            {
                // 本地模式,离线模式下
                ChangeScene(sceneNo, sceneType);
            }
            else
            {
                // Going to a safe scene from a mission sends only LeaveRoom, with no wait panel;
                // from any other scene it requests ChangeScene and shows the wait panel until the
                // server responds.
                if ((SceneTypes)sceneType == SceneTypes.SAFE)
                { // 切换到安全场景
                    if (instance.currentScene is MissionScene)
                    {
                        GameServer.Instance.SendRpcCall("LeaveRoom");
                    }
                    else
                    {
                        CurrentScene.ShowWaitRspPanel(true);
                        GameServer.Instance.SendRpcCall("ChangeScene", sceneNo);
                    }
                }
                else if (instance.currentScene is SafeScene)
                {
                    Coodinate2D playerPos = localPlayer.CreatureData.pos_;
                    CurrentScene.ShowWaitRspPanel(true);
                    GameServer.Instance.SendRpcCall("EnterRoom", sceneNo, playerPos.x_, playerPos.y_);
                }
                else
                {
                    // From any other non-safe scene, the current room is left first and the new
                    // room entered; both RPCs are sent in this order within the same call.
                    GameServer.Instance.SendRpcCall("LeaveRoom");
                    CurrentScene.ShowWaitRspPanel(true);
                    GameServer.Instance.SendRpcCall("EnterRoom", sceneNo);
                }
            }
        }
        #endregion

        #region 登录处理 ////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Stores the account and role list so they can be replayed later, and forwards them to the
        /// login scene if it is current.
        /// </summary>
        public void OnLoginSuccess(AccountInfoBase accountInfo, List<FullPlayerInfo> playerList)
        {
            loginSuccess = true;
            this.accountInfo = accountInfo;
            this.playerList = playerList;

            if (currentScene is LoginScene)
            {
                (currentScene as LoginScene).OnLoginSuccess(accountInfo, playerList);
            }
        }

        /// <summary>
        /// Replays the stored login result to the login scene, for example after returning to it.
        /// It does nothing until a login has succeeded.
        /// </summary>
        public void OnLoginSuccess()
        {
            if (loginSuccess)
            {
                if (currentScene is LoginScene)
                {
                    DebugHelper.Log("重新载入角色列表");
                    (currentScene as LoginScene).OnLoginSuccess(accountInfo, playerList);
                }
            }
        }

        // 把LocalPlayer中的数据更新到列表中
        public void UpdatePlayerList()
        {
            // Copies the local player's data into the first list entry with the same id and stops.
            // With no match, the list is unchanged. It requires localPlayer to be set.
            for (int i = 0; i < playerList.Count; ++i)
            {
                if (playerList[i].id_ == localPlayer.FullPlayerData.id_)
                {
                    playerList[i].Clone(localPlayer.PlayerData);
                    break;
                }
            }
        }
        #endregion ////////////////////////////////////////////////////////////////////////////////////////////

        #region 场景处理 ////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// The overloads default sceneType to 0 and playerdata to null; CreateScene ignores the
        /// type for the login scene.
        /// </summary>
        public void ChangeScene(int sceneID)
        {
            ChangeScene(sceneID, 0, null);
        }

        public void ChangeScene(int sceneID, sbyte sceneType)
        {
            ChangeScene(sceneID, sceneType, null);
        }

        public void ChangeScene(int sceneID, sbyte sceneType, SceneFullPlayerInfo playerdata)
        {
            // Switching to the scene that is already active is only logged; the switch still
            // proceeds and rebuilds the scene.
            if (GameScene != null && GameScene.GetSceneID() == sceneID)
            {
                DebugHelper.Log("切换到相同ID的场景");
            }

            if (GameScene != null)
            {
                GameScene.OnPrepareUninitialize();
            }
            // The local player must be created before CreateScene, because every non-login scene
            // throws when localPlayer is null.
            if (playerdata != null)
            { //创建主角
                CreateLocalPlayer(playerdata);
            }

            IScene tscene = CreateScene(sceneID, sceneType);
            // A scene type that CreateScene does not handle yields null; currentScene is then left
            // as it was, and no load window is shown.
            if (tscene == null)
            {
                return;
            }

            // currentScene is swapped immediately, while the old scene is kept in the closure so
            // it can be torn down once the load window is visible.
            IScene oldScene = currentScene;
            currentScene = tscene;

            UserInterface.Basis.UIManager.Show<SceneLoadWindow>((win, data) =>
            {
                SceneLoadWindow sceneLoadWin = win as SceneLoadWindow;
                if (sceneLoadWin != null)
                {
                    int tempsceneID = sceneID;
                    sbyte tempsceneType = sceneType;
                    DefaultHandler StartChangeScene = null;
                    // Runs when the scene-load window finishes showing. The old scene is
                    // uninitialised with the new scene's callback for objects still being
                    // prepared, then the new scene is initialised. The handler unsubscribes
                    // itself, so it runs once per change. It reads currentScene when the event
                    // fires.
                    StartChangeScene = delegate ()
                    {
                        if (oldScene != null)
                        {
                            oldScene.Uninitialize(currentScene.OnPrevSceneHasPrepareingObjs, sceneID);
                        }
                        currentScene.Initialize();
                        if (currentScene is LoginScene)
                        {
                            // 可能主角尚未创建
                        }
                        else
                        {
                            if (localPlayer != null)
                            {// 根据场景，设置主角出生点
                                FullPlayerInfo fullPlayerData = localPlayer.FullPlayerData;
                                // In local mode, or when game_stage_ is -2, the player is moved to
                                // spawn point 1 of the target scene; otherwise the position
                                // already in the player data is kept.
                                if (LocalPlayerCfgHelper.Instance.localMode || fullPlayerData.game_stage_ == -2)
                                {
                                    SpawnPointCfg spawn = null;
                                    short scene_no = SceneIDPolicy.GetSceneNo(tempsceneID);
                                    SceneCfgDataHelper scene = SceneCfgHelper.Instance.Get(scene_no);
                                    spawn = scene.GetSpawnPointCfg(1);

                                    if (spawn != null)
                                    {
                                        fullPlayerData.pos_.Clone(spawn.pt_);
                                        fullPlayerData.direction_ = spawn.direction_;
                                    }
                                }
                            }

                            SceneAddLocalPlayer();
                        }
                        sceneLoadWin.PostShowEvent -= StartChangeScene;
                    };
                    sceneLoadWin.PostShowEvent += StartChangeScene;
                }
            });
        }

        /// <summary>
        /// The player is registered as a preparing object in the new game scene; if its assets are
        /// already ready, it re-enters the scene at once instead of waiting.
        /// </summary>
        private void SceneAddLocalPlayer()
        {
            GameScene.AddPreparingOjbect(localPlayer);
            if (localPlayer.IsReady())
            {
                localPlayer.ReEnterScene();
            }
        }
 
        /// <summary>
        /// Maps a scene ID and type to a scene instance. The login ID always yields a LoginScene.
        /// Other IDs need a local player and a scene config, found through the scene number that
        /// SceneIDPolicy derives from the ID, and throw if either is missing.
        /// </summary>
        private IScene CreateScene(int sceneID, sbyte sceneType)
        {
            IScene tscene = null;
            if (sceneID == LoginSceneID)
            {
                tscene = new LoginScene();
                return tscene;
            }

            if (localPlayer == null)
            {
                throw new System.Exception("主角为NULL");
            }

            short scene_no = SceneIDPolicy.GetSceneNo(sceneID);
            SceneCfgDataHelper sceneCfg = SceneCfgHelper.Instance.Get(scene_no);
            if (sceneCfg == null)
            {
                throw new System.Exception("场景配置不存在:" + scene_no);
            }

            // MISSION and TOWER share MissionScene; any type not listed returns null, which
            // ChangeScene treats as a request to abort.
            switch ((SceneTypes)sceneType)
            {
                case SceneTypes.NORMAL:
                    tscene = new GameSceneBase(sceneID, sceneCfg);
                    break;
                case SceneTypes.SAFE:
                    tscene = new SafeScene(sceneID, sceneCfg);
                    break;
                case SceneTypes.MISSION:
                case SceneTypes.TOWER:
                    tscene = new MissionScene(sceneID, sceneCfg);
                    break;
                case SceneTypes.PVP:
                    tscene = new PvpScene(sceneID, sceneCfg);
                    break;
                case SceneTypes.ACTIVITY:
                    tscene = new ActivityScene(sceneID, sceneCfg);
                    break;
                case SceneTypes.HEGEMONY:
                    tscene = new HegemonyScene(sceneID, sceneCfg);
                    break;
                default:
                    break;
            }
            return tscene;
        }
        #endregion ////////////////////////////////////////////////////////////////////////////////////////////      

    }
}
