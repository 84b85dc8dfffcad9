/*
 * Runs the client side of the safe-zone scene. Initialize caches the real local player, opens the
 * zone's HUD windows and routes server operation events into this scene's network manager;
 * Uninitialize removes those subscriptions and destroys the NPC quest markers the scene created.
 * Loading happens in stages: map data (traps, PvP state reset, red-dot flags), then render data
 * (start-of-game popups and NPC batches), then each object as it becomes ready. The player's
 * MainTaskDirty flag drives both the HUD's pathfinding NPC head and the per-NPC markers kept in
 * npcTagsDic. Start-up popups are chained through window show and hide events, so ExecutionGuide
 * runs only after the previous popup closes, and scene changes, room entries and servant swaps are
 * checked locally before being sent to the server as RPC calls.
 */
using TaskStates = Data.TaskStates;
namespace GameWorld.Scene
{
    using CoreSystem.Assistant;
    using CoreSystem.Asset;
    using CoreSystem.Basis;
    using EngineCommon.Components;
    using GameData;
    using TaskTypes = Data.TaskTypes;
    using TaskConditionType = Data.TaskConditionTypes;
    using TaskEventType = GameObj.Components.ObtainTaskTypeEnum;
    using NpcTaskStates = GameObj.Components.ObtainTaskTypeEnum;
    using GameObj;
    using GameObj.Configs;
    using GameObj.Interfaces;
    using GameWorld.Activity;
    using GameWorld.NetMsgHandler;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UserInterface.Basis;
    using static UserInterface.Data.DataProvider;
    using UserInterface.Events;
    using UserInterface.Windows;
    using UserInterface.Windows.Common;
    
    /// <summary>
    /// SafeSence代表安全区的场景
    /// </summary>
    public class SafeScene : FightScene
    {
        /// <summary>
        /// Receives operation events from SceneMsgHandler between Initialize and Uninitialize. The
        /// same instance is used to subscribe and to unsubscribe, so the handler really is removed.
        /// </summary>
        private NetOperationMgrGameScene netOperationMgr = new NetOperationMgrGameScene();

        /// <summary>
        /// 当前玩家对象引用
        /// </summary>
        private LocalPlayer localPlayer = null;
        
        /// <summary>
        /// Quest-marker objects keyed by NPC instance id. A key holding null is a slot that
        /// ResetNpcTag reserved or cleared, waiting for LoadNpcTagAsset to fill it. Uninitialize
        /// destroys every non-null entry.
        /// </summary>
        private Map<long, GameObject> npcTagsDic = new Map<long, GameObject>();

        /// <summary>
        /// 构建
        /// </summary>
        /// <param name="sceneID">场景ID</param>
        /// <param name="sceneCfg">场景配置</param>
        public SafeScene(int sceneID, SceneCfgDataHelper sceneCfg)
            : base(sceneID, sceneCfg)
        {
        }

        #region 覆盖Scene

        /// <summary>
        /// 初始化场景
        /// </summary>
        /// <returns>初始化成功时返回true, 否则返回false</returns>
        public override bool Initialize()
        {
            // Cached before base initialization runs. Update, OnStartGame, ExecutionGuide and
            // UpDateFuncNpcTag read this field instead of looking the player up again.
            this.localPlayer = World.Instance.RealLocalPlayer;
            base.Initialize();

            // Every window refresh passes through UIWindowBindFunc, which wires this scene's
            // panel-opening methods into the window. Uninitialize removes this handler.
            UIManager.WindowRefreshEvent += this.UIWindowBindFunc;
            UIManager.Show<SafeHUDWindow>();
            UIManager.Show<RoleInfoWindow>();
            UIManager.Show<ToolBarWindow>(new object[] { 11, 255 });
            UIManager.Show<GetPromptPopUpWindow>();

            // Server operation events reach netOperationMgr only while this scene is initialized.
            // Uninitialize detaches it before anything else.
            SceneMsgHandler.OperationEvent += this.netOperationMgr.OnOperationFromNet;
            return true;
        }

        /// <summary>
        /// 加载地图数据完毕后的回调方法
        /// </summary>
        public override void OnSceneLoaded()
        {
            // Hurt effect and hurt sound counters restart at zero for each loaded map, before the
            // base handler runs.
            hurtEffectCount = 0;
            hurtSoundEffectCount = 0;

            base.OnSceneLoaded();

            // Each configured trap is built by the NPC generator. A null result is skipped, and
            // the rest are queued as preparing objects so they load together with the scene.
            Map<short, TrapCfgHelper> trapCfgs = this.sceneCfg.trapCfgs;
            trapCfgs.Begin();
            while (trapCfgs.Next())
            {
                Npc t = this.npcGenerator.CreateTrap(trapCfgs.Value);
                if (t != null)
                {
                    AddPreparingOjbect(t);
                }
            }

            // 场景状态复位
            PvpWindow.curStatus = PVP_STATUS.IDLE;
            PvpWindow.curType = PVPTYPE.IDLE;
            PvpWindow.pvpTime = 0;
            PvpWindow.isUpdate = true;
            // The HUD may not be shown, or may not have a PvP float window yet, so both are
            // checked before the float window is hidden.
            SafeHUDWindow wnd = UIManager.Window<SafeHUDWindow>();            
            ActivityBase.isShow = false;
            HegemonyDepartTemplate.curStatus = DEPART_STATUS.MATCH_BEFORE;
            if (null != wnd && null != wnd.pvpFloatWindow)
            {
                wnd.pvpFloatWindow.SetActive(false);
            }

            //活动+武将重置标识判断
            if (RecruitWindow.CheckTag())
                GameObj.UseableDataManager.Instance.SetServantRcruitFlag(true);
            else
                GameObj.UseableDataManager.Instance.SetServantRcruitFlag(false);
            // The activity red-dot flag is set when any of the three activity managers reports a
            // tag, and cleared only when none does. The recruit flag just above follows
            // RecruitWindow.CheckTag in the same way.
            if (EatActivityManager.CheckTag() || JBPActivityManager.CheckTag() || DFActivityManager.CheckTag())
            {
                GameObj.UseableDataManager.Instance.SetActivityFlag(true);
            }
            else
            {
                GameObj.UseableDataManager.Instance.SetActivityFlag(false);
            }
            // A pending JBP request raises the InvokeGMCMD UI event once and then clears isJBP, so
            // loading the map again does not repeat it.
            if (JBPActivityManager.isJBP)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.InvokeGMCMD, new object[] { 3 });
                JBPActivityManager.isJBP = false;
            }

            //邮件红点
            if (EmailManager.CheckTag())
            {
                // The email red dot is recomputed on every map load, so the flag from the previous
                // scene is overwritten either way.
                GameObj.UseableDataManager.Instance.SetEmailFlag(true);
            }
            else
            {
                GameObj.UseableDataManager.Instance.SetEmailFlag(false);
            }
        }

        /// <summary>
        /// 所有场景对象的渲染数据加载完毕的时候被回调
        /// </summary>
        public override void OnEffectsLoaded()
        {
            // Runs once all render data is ready. Base handling comes first, then the
            // start-of-game popups, then NPC batch 0 and then the transporter batch.
            base.OnEffectsLoaded();
            OnStartGame();
            CreateNpcByBatch(0);

            // Transporters come from their own batch id, separate from the default batch 0.
            CreateNpcByBatch(NpcGeneratorHelper.TransporterDefaultBatchID);
        }

        /// <summary>
        /// 添加副将，恢复其AI并关闭其避障
        /// </summary>
        /// <param name="servant">副将对象</param>
        public override void AddServant(Servant servant)
        {
            // After the base adds the servant, its AI is resumed. Its NavMesh agent is then set to
            // no obstacle avoidance, so it does not steer around other agents.
            base.AddServant(servant);
            servant.AiPauseAi(false);
            
            var agent = servant.GetNavMeshAgent();
            if (agent != null)
            {
                agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
                agent.avoidancePriority = 100;
            }
        }

        /// <summary>
        /// 添加玩家
        /// </summary>
        /// <param name="player">玩家对象，LocalPlayer对象或OtherPlayer对象</param>
        /// <returns>添加成功返回true, 失败返回false</returns>
        protected override bool DoAddPlayer(LocalPlayer player)
        {
            // Adds nothing beyond the base: the result of base.DoAddPlayer is passed straight
            // through.
            if (!base.DoAddPlayer(player))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 每有一个对象就绪时会调用
        /// </summary>
        public override void OnObjLoaded()
        {
            base.OnObjLoaded();

            // Each ready object marks the main task dirty, so the next Update and NPC tag refresh
            // recompute quest data with that object present.
            GetRealLocalPlayer().PlayerDataComponent.MainTaskDirty = true;
            
            // The HUD's pathfinding head is refreshed at once as well, without waiting for the
            // next Update.
            UpdateFindWayNpcHeadData();
        }

        /// <summary>
        /// 当场景清除渲染数据时被回调
        /// </summary>
        /// <param name="handler">用于处理清除前场景渲染数据队列中的渲染数据的处理器</param>
        /// <param name="newSceneID">即将进入的场景的编号</param>
        /// <returns>清除时的返回值未被使用</returns>
        public override bool Uninitialize(PrevScenePrepareingObjsHandler handler, int newSceneID)
        {
            // Both unsubscriptions happen before the base uninitializes, so no network operation
            // or window refresh reaches this scene while it is being torn down.
            SceneMsgHandler.OperationEvent -= this.netOperationMgr.OnOperationFromNet;

            UIManager.WindowRefreshEvent -= UIWindowBindFunc;
            // Every stored marker is destroyed. Null entries are empty slots and are skipped.
            npcTagsDic.Begin();
            while (npcTagsDic.Next())
            {
                if (npcTagsDic[npcTagsDic.Key] != null)
                {
                    CoreUtility.Destroy(npcTagsDic[npcTagsDic.Key]);
                }
            }
            // Clearing after destruction leaves no id behind, so a later ResetNpcTag call starts
            // again with a fresh empty slot.
            npcTagsDic.Clear();
            UIManager.ClearRollback();
            return base.Uninitialize(handler, newSceneID);
        }
        #endregion

        #region UI Reg 

        /// <summary>
        /// 页面加载完成后绑定方法
        /// </summary>
        /// <param name="window">UIWindow对象</param>
        private void UIWindowBindFunc(UIWindow window)
        {
            // Binds this scene's open-panel methods as click callbacks on the refreshed window.
            // The else-if chain binds only the first of these five window types that matches.
            if (window is BackPackWindow)
            {
                BackPackWindow targetWindow = window as BackPackWindow;
                targetWindow.ClickGrowUpEvent = this.OpenEquipGrowUpPanel;
            }
            else if (window is ServantPackWindow)
            {
                ServantPackWindow targetWindow = window as ServantPackWindow;
                targetWindow.ClickServantEvent = this.OpenServantInfoPanel;
            }
            else if (window is BattleSelectWindow)
            {
                BattleSelectWindow targetWindow = window as BattleSelectWindow;
                targetWindow.ClickBattleEvent = this.OpenMissionPanel;
            }
            else if (window is FightConfigWindow)
            {
                FightConfigWindow targetWindow = window as FightConfigWindow;
                targetWindow.SelectFormationServantEvent = this.OpenServantPackSelectPanel;
            }
            else if (window is ServantPopupWindow)
            {
                ServantPopupWindow targetWindow = window as ServantPopupWindow;
                targetWindow.SelectFormationServantEvent = this.OpenServantPackSelectPanel;
                // The servant popup reuses the formation-selection handler and the servant-info
                // handler that other windows also receive.
                targetWindow.LookoverServantEvent = this.OpenServantInfoPanel;
            }
            // The tool bar check is a separate if, so it runs even when an earlier branch matched.
            if (window is ToolBarWindow)
            {
                ToolBarWindow targetWindow = window as ToolBarWindow;
                // The tool bar's current scene id is taken again from the world's game scene on
                // every refresh.
                targetWindow.currentSceneID = World.Instance.GameScene.GetSceneID();
                // The scene select handler is attached once per window, however often it refreshes.
                targetWindow.OnSceneSelect -= this.OnToolBarSceneSelect;
                targetWindow.OnSceneSelect += this.OnToolBarSceneSelect;
            }
        }

        private void OnToolBarSceneSelect(string sceneName)
        {
            // Matches a tool bar selection against every configured scene, using the name "level_"
            // plus the scene key read as an unsigned short. For key 12 the name is "level_12"; a
            // negative key wraps, so -1 becomes "level_65535". The loop has no break, so every
            // matching configuration sends its own change request with that scene's type.
            Map<short, SceneCfgDataHelper> sceneCfgs = SceneCfgHelper.Instance.Datas;
            sceneCfgs.Begin();
            while (sceneCfgs.Next())
            {
                string mapName = "level_" + (ushort)sceneCfgs.Key;
                if (mapName == sceneName)
                {
                    World.Instance.RequestChangeScene(sceneCfgs.Key, sceneCfgs.Value.data.type_);
                }
            }
        }
        #endregion

        /// <summary>
        /// 打开技能操作提示面板
        /// </summary>
        /// <param name="skillID">技能编号</param>
        /// <param name="opType">技能操作类型</param>
        /// <param name="trainSceneNo">试炼场景编号</param>
        public override void OnOpenSkillOp(int skillID, sbyte opType, short trainSceneNo)
        {
            // The skill id, operation type and trial scene number are passed to the tips window in
            // that order. ExecutionGuide calls this to prompt an untrained skill operation.
            UIManager.Show<SkillOpenTipsWindow>(new object[] { skillID, opType, trainSceneNo });
        }
        
        /// <summary>
        /// 打开游戏功能指引
        /// </summary>
        /// <param name="functionType">游戏功能类型</param>
        public override void OnOpenGameFunction(GameFunctionTypes functionType)
        {
           
        }

        /// <summary>
        /// 判断两个生灵之间的敌对情况
        /// </summary>
        /// <param name="creature">发起攻击的生灵</param>
        /// <param name="target">攻击目标生灵</param>
        /// <returns>判断结果</returns>
        public override EnemyResult IsEnemy(Creature creature, Creature target)
        {
            // Every pair of creatures is reported as not enemies in the safe zone, whatever their
            // camps.
            return EnemyResult.NOT_ENEMY;
        }

        /// <summary>
        /// 每帧刷新时会被调用
        /// </summary>
        public override void Update()
        {
            // Polled each frame. This method does not clear MainTaskDirty, so the HUD head is
            // rebuilt on every frame while the flag stays set. The null checks cover frames before
            // the local player or its data component exists.
            if (null != localPlayer && null != localPlayer.PlayerDataComponent && localPlayer.PlayerDataComponent.MainTaskDirty)
            {
                UpdateFindWayNpcHeadData();
            }

            // The base update runs after the HUD refresh.
            base.Update();
        }

        /// <summary>
        /// 切换地图到下一个地图
        /// </summary>
        /// <param name="sceneNo">下一个地图编号</param>
        public override void ChangeScene(short sceneNo)
        {
            // The wait panel is shown before the RPC is sent. This method does not switch scenes
            // itself; it only sends the request.
            ShowWaitRspPanel(true);
            GameServer.Instance.SendRpcCall("ChangeScene", sceneNo);
        }

        /// <summary>
        /// 切换地图到下一个地图
        /// </summary>
        /// <param name="sceneNo">下一个地图编号</param>
        /// <param name="x">传送点x</param>
        /// <param name="y">传送点y</param>
        /// <param name="dir">传送点朝向</param>
        public override void ChangeScene(short sceneNo, int x, int y, double dir)
        {
            ShowWaitRspPanel(true);
            // Same as the single-argument form, but the arrival point and facing are sent to the
            // server as extra RPC arguments.
            GameServer.Instance.SendRpcCall("ChangeScene", sceneNo, x, y, dir);
        }

        protected override void OnStartGame()
        {
            // After base start-up the mail list is requested. A handsel window opens whenever
            // handsel_servants_id_ is not -1.
            base.OnStartGame();
            GameServer.Instance.SendRpcCall("GetPlayerEmailList");
            if (localPlayer.FullPlayerData.handsel_servants_id_ != -1)
            {
                UIManager.Show<HandselWindow>(new object[] { localPlayer.FullPlayerData.handsel_servants_id_ });
            }

            // In local mode none of the popups or guides below run. Otherwise exactly one branch
            // is taken, checked in this order: first login, notice board, power-up tips, level-up,
            // and finally a direct call to ExecutionGuide.
            if (!LocalPlayerCfgHelper.Instance.localMode)
            {
                if (localPlayer.FullPlayerData.game_stage_ == -1)             //game_stage_ == -1首次登入
                {
                    GuideManager.Instance.RaiseGuide((sbyte)1);
                    // Clearing the board flag means the notice-board branch is not taken on a
                    // later start either.
                    EnvDataMgr.ShowBulletinBoard = false;
                    // The base kept the loading window up for the notice board, which closes it;
                    // a first login opens no board.
                    UIManager.Hide<SceneLoadWindow>();
                }
                else if (EnvDataMgr.ShowBulletinBoard)
                {
                    // Showing the board also clears the power-up tips flag, so those tips do not
                    // follow it later. The show handler is attached before Show, and
                    // ExecutionGuide runs once the board window has shown and then hidden.
                    EnvDataMgr.ShowUpPowerTips = false;
                    EnvDataMgr.ShowBulletinBoard = false;
                    UIManager.WindowPostShowEvent += this.BulletinBoardWindowPostShowEvent;
                    UIManager.Show<BulletinBoardWindow>();
                    // A pending level-up is raised together with the board and its flag is
                    // cleared, so it does not take its own branch later.
                    if (EnvDataMgr.IsShowLevelUp)
                    {
                        EnvDataMgr.IsShowLevelUp = false;
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_SHOW_LEVEL_UP_PANEL, new object[] { false });
                    }
                }
                else if (EnvDataMgr.ShowUpPowerTips)
                {
                    EnvDataMgr.ShowUpPowerTips = false;
                    // The show handler is attached before Show so the EnhanceWindow's post-show
                    // event is not missed. The guide then waits for a hide event.
                    UIManager.WindowPostShowEvent += this.EnhanceWindowPostShowEvent;
                    UIManager.Show<EnhanceWindow>(new object[] { (sbyte)1 });
                    if (EnvDataMgr.IsShowLevelUp)
                    {
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_SHOW_LEVEL_UP_PANEL, new object[] { false });

                        EnvDataMgr.IsShowLevelUp = false;
                    }
                }
                else if (EnvDataMgr.IsShowLevelUp)
                {
                    // Only level-up is pending. The panel is requested through a UI event, and the
                    // guide waits for the LevelUpWindow to show and then hide.
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_SHOW_LEVEL_UP_PANEL, new object[] { false });
                    UIManager.WindowPostShowEvent += this.LevelUpWindowPostShowEvent;
                }
                else
                {
                    // Nothing needs showing, so the guide starts immediately.
                    this.ExecutionGuide();
                }
            }
        }

        /// <summary>
        /// First step of a two-step hook. Once the LevelUpWindow has shown, this handler detaches
        /// itself and starts waiting for that window to hide; other windows shown in the meantime
        /// are ignored.
        /// </summary>
        private void LevelUpWindowPostShowEvent(UIWindow win)
        {
            if (win is LevelUpWindow)
            {
                UIManager.WindowPostShowEvent -= this.LevelUpWindowPostShowEvent;
                UIManager.WindowPostHideEvent += this.LevelUpWindowPostHideEvent;
            }
        }

        /// <summary>
        /// Detaches itself before calling ExecutionGuide, so a level-up window opened again later
        /// does not start the guide a second time.
        /// </summary>
        private void LevelUpWindowPostHideEvent(UIWindow win)
        {
            if (win is LevelUpWindow)
            {
                UIManager.WindowPostHideEvent -= this.LevelUpWindowPostHideEvent;
                this.ExecutionGuide();
            }
        }

        /// <summary>
        /// Same show-then-hide chain as the level-up hook, here for the EnhanceWindow.
        /// </summary>
        private void EnhanceWindowPostShowEvent(UIWindow win)
        {
            if (win is EnhanceWindow)
            {
                UIManager.WindowPostShowEvent -= this.EnhanceWindowPostShowEvent;
                UIManager.WindowPostHideEvent += this.EnhanceWindowPostHideEvent;
            }
        }

        /// <summary>
        /// Detaches itself and runs ExecutionGuide on the first post-hide event it receives; it
        /// does not check the window type.
        /// </summary>
        private void EnhanceWindowPostHideEvent(UIWindow win)
        {
            UIManager.WindowPostHideEvent -= this.EnhanceWindowPostHideEvent;
            this.ExecutionGuide();
        }

        /// <summary>
        /// Same chain for the BulletinBoardWindow: wait for it to show, then wait for it to hide.
        /// </summary>
        private void BulletinBoardWindowPostShowEvent(UIWindow win)
        {
            if (win is BulletinBoardWindow)
            {
                UIManager.WindowPostShowEvent -= this.BulletinBoardWindowPostShowEvent;
                UIManager.WindowPostHideEvent += this.BulletinBoardWindowPostHideEvent;
            }
        }

        /// <summary>
        /// Starts the guide only when the notice board itself hides, after removing this handler.
        /// </summary>
        private void BulletinBoardWindowPostHideEvent(UIWindow win)
        {
            if (win is BulletinBoardWindow)
            {
                UIManager.WindowPostHideEvent -= this.BulletinBoardWindowPostHideEvent;
                this.ExecutionGuide();
            }
        }

        /// <summary>
        /// Prompts at most one skill operation per call. Only when no operation qualifies are
        /// guides 1, 2 and 3 raised, in that order.
        /// </summary>
        private void ExecutionGuide()
        {
            RoleCfgData roleCfgData = this.GetActivedServant().RoleData;
            // Walks every operation type from the enum default up to, but not including,
            // SOT_Number. A type qualifies when it is enabled but not trained, the current servant
            // has a non-zero skill for it, and SkillOpenCfgHelper has a config for it. Types
            // failing either of the last two checks are skipped and the loop continues.
            for (SkillOpTypes skillOpType = default(SkillOpTypes); skillOpType < SkillOpTypes.SOT_Number; ++skillOpType)
            {
                if (this.localPlayer.SkillOpIsEnable(skillOpType) && !this.localPlayer.SkillOpIsTrained(skillOpType))
                {
                    int skillID = this.localPlayer.CurrServant.GetSkillByOpType((sbyte)skillOpType);
                    if (skillID == 0)
                        continue;
                    SkillOpenCfgData cfgData = SkillOpenCfgHelper.Instance.Get((sbyte)skillOpType);
                    if (null == cfgData)
                        continue;
                    // The first qualifying type opens the tips window with its trial scene number
                    // and ends the method, so later types wait for another call.
                    this.OnOpenSkillOp(skillID, (sbyte)skillOpType, cfgData.train_scene_no_);
                    return;
                }
            }

            GuideManager.Instance.RaiseGuide((sbyte)1);
            GuideManager.Instance.RaiseGuide((sbyte)2);
            GuideManager.Instance.RaiseGuide((sbyte)3);
        }

        #region New Scene Open Function Define

        /// <summary>
        /// 打开副将选择包裹界面
        /// </summary>
        /// <param name="index">副将位置索引</param>
        /// <param name="type">副将排序类型</param>
        public void OpenServantPackSelectPanel(int index, int type)
        {
            // The servant pack opens with the ForOther message type, the slot index, the sort type
            // and the current player as target, in that argument order.
            UIManager.Show<ServantPackWindow>(new object[] { MESSAGE_TYPE.ForOther, index, type, EXE_TYPE.CURRENTPLAYER });
        }

        /// <summary>
        /// 打开副将信息界面
        /// </summary>
        /// <param name="guid">副将的唯一编号</param>
        public void OpenServantInfoPanel(long guid)
        {
            // Looks the servant up by guid on the real local player. An unknown guid opens
            // nothing.
            ServantItemData servant = World.Instance.RealLocalPlayer.GetServantData(guid);
            if (null != servant)
            {
                UIManager.Show<ServantInfoWindow>(new object[] { servant });
            }
        }

        /// <summary>
        /// 打开装备包裹界面
        /// </summary>
        public void OpenEquipTypePack()
        {
            UIManager.Show<BackPackWindow>(new object[] { true });
        }

        /// <summary>
        /// 打开装备成长界面
        /// </summary>
        /// <param name="guid">装备的唯一编号</param>
        public void OpenEquipGrowUpPanel(long guid)
        {
            UIManager.Show<EquipGrowUpWindow>(new object[] { guid });
        }

        /// <summary>
        /// 打开副本选择界面
        /// </summary>
        /// <param name="battleIndex">副本ui位置, 读数据buildcfg表中的玩家</param>
        public void OpenMissionPanel(int battleIndex)
        {
            // Equivalent to calling the two-argument overload with type 0.
            this.OpenMissionPanel(battleIndex, 0);
        }

        /// <summary>
        /// 打开副本选择界面
        /// </summary>
        /// <param name="battleIndex">副本ui位置, 读数据buildcfg表中的玩家</param>
        /// <param name="type">类型0：和普通一致 1：副本界面赏金</param>
        public void OpenMissionPanel(int battleIndex, int type)
        {
            UIManager.Show<MissionSelectWindow>(new object[] { battleIndex, type });
        }

        /// <summary>
        /// 进入活动室
        /// </summary>
        /// <param name="sceneNo">场景编号</param>
        /// <param name="activity_id">活动id</param>
        /// <returns>调用是否成功</returns>
        public bool EnterActivityRoom(short sceneNo, short activity_id)
        {
            // Checks run in order and stop at the first failure: player present, scene config,
            // entry config, level, time window. Every failure returns false, but only the level
            // and time failures show a tip to the player; the others only log.
            LocalPlayer player = World.Instance.RealLocalPlayer;
            if (player == null)
            {
                DebugHelper.Log("角色未进入场景");
                return false;
            }

            SceneCfgDataHelper sceneCfg = SceneCfgHelper.Instance.Get(sceneNo);
            if (sceneCfg == null)
            {
                DebugHelper.Log("目标关卡配置不存在:" + sceneNo);
                return false;
            }

            InstanceEntryCfg instanceCfg = sceneCfg.data.entry_cfg_;
            if (instanceCfg == null)
            {
                DebugHelper.Log("目标关卡配置不存在:" + sceneNo);
                return false;
            }

            // Both level bounds are inclusive. With min 10 and max 20, levels 10 and 20 pass while
            // 9 and 21 fail.
            if (player.PlayerData.level_ < instanceCfg.min_level_ || player.PlayerData.level_ > instanceCfg.max_level_)
            {
                FlyTipsWindow.PushFlyTips(
                    "角色等级不满足要求:" +
                    "当前等级"+player.PlayerData.level_+
                    "\n需求最小等级:" + instanceCfg.min_level_ +
                    "\n需求最大等级:" + instanceCfg.max_level_);
                return false;
            }

            // The current time comes from the device's local clock. DayOfWeek counts Sunday as 0,
            // so Sunday gives week_day_ 0 and Saturday gives 6, and each field is narrowed to
            // sbyte for TimeLimitHelper.CheckRange.
            TimeLimit cTime = new TimeLimit();
            cTime.week_day_ = (sbyte)DateTime.Now.DayOfWeek;
            cTime.hour_ = (sbyte)DateTime.Now.Hour;
            cTime.minute_ = (sbyte)DateTime.Now.Minute;
            cTime.second_ = (sbyte)DateTime.Now.Second;

            bool isInTimeRange = TimeLimitHelper.CheckRange(instanceCfg.begin_time_, instanceCfg.end_time_, cTime);
            if (!isInTimeRange)
            {
                FlyTipsWindow.PushFlyTips
                    (
                        "当前时间不可进入关卡.\n" + "开启时间:(星期"
                        + instanceCfg.begin_time_.week_day_ + ","
                        + instanceCfg.begin_time_.hour_ + "点"
                        + instanceCfg.begin_time_.minute_ + "分"
                        + instanceCfg.begin_time_.second_ + "秒)" + "\n截止时间:(星期"
                        + instanceCfg.end_time_.week_day_ + ","
                        + instanceCfg.end_time_.hour_ + "点"
                        + instanceCfg.end_time_.minute_ + "分"
                        + instanceCfg.end_time_.second_ + "秒)"
                    );
                return false;
            }

            // The activity window is hidden only after every check has passed and just before the
            // request is sent.
            ActivityWindow wnd = UIManager.Window<ActivityWindow>();
            wnd.Hide();

            // activity_id is widened to int for the RPC, and the method returns whatever
            // SendRpcCall returns.
            return GameServer.Instance.SendRpcCall("EnterActivityRoom", sceneNo, (int)activity_id);
        }

        #region UI Helper Methods
        
        /// <summary>
        /// 更新寻路头顶NPC头像
        /// </summary>
        private void UpdateFindWayNpcHeadData()
        {
            // The head path stays empty unless a main-task NPC is found below, and an empty path
            // is what the HUD then receives.
            string headStrPath = string.Empty;
            short findnpc = 0;
            // Only the first obtained main task is inspected.
            List<TaskStateInfo> mainTaskNpcInfo = World.Instance.RealLocalPlayer.GetAllObtainedTaskByType((sbyte)TaskTypes.Main);

            SafeHUDWindow safeHUDWindow = UIManager.Window<SafeHUDWindow>();
            if (mainTaskNpcInfo.Count > 0)
            {
                // While that task is unfinished there is no NPC to head for. Each PassMission
                // condition instead sets the HUD's task scene name and icon from its target scene,
                // or blanks them when that scene has no config, and findnpc stays 0.
                if (mainTaskNpcInfo[0].state_ != (sbyte)TaskStates.Complete)
                {
                    TaskDataHelper data = TaskCfgHelper.Instance.Get(mainTaskNpcInfo[0].task_id_);

                    data.conditions.ForEach(task =>
                    {
                        if (task.type == (sbyte)TaskConditionType.PassMission)
                        {
                                TCPassMission passMission = task as TCPassMission;

                            SceneCfgDataHelper sceneCfg = SceneCfgHelper.Instance.Get(passMission.sceneNo);

                                if (null != safeHUDWindow)
                                {
                                    if (sceneCfg == null)
                                    {
                                        safeHUDWindow.SetTaskSceneName(string.Empty, string.Empty);
                                    }
                                    else
                                    {
                                        safeHUDWindow.SetTaskSceneName(sceneCfg.data.name_, sceneCfg.data.icon_name_);
                                    }
                                }
                            }
                        });
                }
                else
                {
                    // A completed main task points at the NPC registered for its Submit event.
                    findnpc = TaskCfgHelper.Instance.GetTaskOperateNpcID(mainTaskNpcInfo[0].task_id_, (short)TaskEventType.Submit);
                }
            }
            else
            {                
                // With no obtained main task, the first main task the player can take is used, and
                // it points at the NPC for its Accepted event.
                List<TaskDataHelper> taskCfgs = World.Instance.RealLocalPlayer.GetAllObtainTaskByType((sbyte)TaskTypes.Main);
                if (taskCfgs.Count > 0)
                {
                    TaskDataHelper data = taskCfgs[0];
                    if (data != null)
                    {
                        findnpc = TaskCfgHelper.Instance.GetTaskOperateNpcID(data.data.id_, (short)TaskEventType.Accepted);
                    }
                }                
            }
            
            // findnpc 0 means no NPC was found, so the head path stays empty. Otherwise the NPC's
            // icon id is mapped to a head resource path.
            if (findnpc != 0)
            {
                NpcClassData npcClassData = NpcCfgHelper.Instance.Get(findnpc);
                headStrPath = HeadResCfgHelper.Instance.Get(npcClassData.icon_id_);
            }

            if (null != safeHUDWindow)
            {
                safeHUDWindow.SetNpcHeadTexture(headStrPath);
            }            
        }
        #endregion                

        /// <summary>
        /// 任务完成回调
        /// </summary>
        /// <param name="player">玩家对象</param>
        /// <param name="taskID">任务编号</param>
        public override void OnTaskComplete(LocalPlayer player, short taskID)
        {
            // Unknown task ids return here, before any flag or guide update.
            TaskDataHelper cfg = TaskCfgHelper.Instance.Get(taskID);
            if (cfg == null)
            {
                return;
            }

            // Each listed task type sets its own dirty flag. All of them except main tasks also
            // recompute their red-dot tag right away. Other types set no flag but still reach the
            // guide calls below.
            switch (cfg.data.type_)
            {
                case (sbyte)TaskTypes.Main:
                    World.Instance.RealLocalPlayer.PlayerDataComponent.MainTaskDirty = true;
                    break;
                case (sbyte)TaskTypes.HuangBang:
                    World.Instance.RealLocalPlayer.PlayerDataComponent.EmperorTaskDirty = true;//皇榜任务
                    UseableDataManager.Instance.RefreshEmperorTaskTag(localPlayer);
                    break;
                case (sbyte)TaskTypes.Daily:
                    World.Instance.RealLocalPlayer.PlayerDataComponent.DailyTaskDirty = true;
                    UseableDataManager.Instance.RefreshDailyTaskTag(localPlayer);
                    break;
                case (sbyte)TaskTypes.Achievement:
                    World.Instance.RealLocalPlayer.PlayerDataComponent.AchievementTaskDirty = true;
                    UseableDataManager.Instance.RefreshAchievementTaskTag(localPlayer);
                    break;
            }

            // 任务状态改变了，相关引导message要被角色设置为有效的
            GuideManager.Instance.OnTaskStateChange();
            // Guide 2 is raised after every completion whose task config exists.
            GuideManager.Instance.RaiseGuide((sbyte)2);
        }

        /// <summary>
        /// 刷新npc名字相关状态
        /// </summary>
        /// <param name="npc">npc实例</param>
        protected override void UpDateFuncNpcTag(GameObj.FuncNpc npc)
        {
            // Markers are rebuilt only while the main task is dirty, so most calls return here at
            // once.
            if (!this.localPlayer.PlayerDataComponent.MainTaskDirty){ return; }

            // Tags are keyed by NPC class id rather than instance id, so every instance of a class
            // shows the same state.
            Dictionary<short, byte> tags = World.Instance.RealLocalPlayer.GetNpcTaskTag();

            // NPCs without a talk script get no marker update and keep whatever they show.
            if (npc.FuncNpcData.talk_script_id_ == 0)
            {
                return;
            }
            // When the class has no tag entry, eTag is set to 255 before the switch.
            byte eTag = 255;
            if (!tags.TryGetValue(NpcIDPolicy.GetClassID(npc.NpcData.id_), out eTag))
            {
                eTag = 255;
            }

            // The marker is parented to the NPC's hang point when it has one, and to its root
            // transform otherwise.
            Transform ts = npc.Transform;
            HangPointComponent hpComponent = npc.Transform.GetComponent<HangPointComponent>();
            if (null != hpComponent && null != hpComponent.hangPoint)
            {
                ts = hpComponent.hangPoint;
            }

            // In each state case, ResetNpcTag returns false when the NPC already shows a marker
            // with that name, so the same prefab is not loaded twice. Otherwise the old marker is
            // gone and the new one loads under its name. The default case removes the NPC's
            // current marker.
            switch (eTag)
            {
                case (byte)NpcTaskStates.Can_Complete:
                    if (ResetNpcTag(npc, "obtaindTag"))
                    {
                        LoadNpcTagAsset(npc.NpcData.id_, "Effects/Skill/Npc/P_WenHao_02.prefab", "obtaindTag", ts);
                    }
                    break;
                case (byte)NpcTaskStates.Can_Submit:
                    if (ResetNpcTag(npc, "deliverTag"))
                    {
                        LoadNpcTagAsset(npc.NpcData.id_, "Effects/Skill/Npc/P_WenHao_01.prefab", "deliverTag", ts);
                    }
                    break;
                case (byte)NpcTaskStates.Can_Accept:
                    if (ResetNpcTag(npc, "receiveTag"))
                    {
                        LoadNpcTagAsset(npc.NpcData.id_, "Effects/Skill/Npc/P_TanHao_01.prefab", "receiveTag", ts);
                    }
                    break;
                default:
                    ResetNpcTag(npc, string.Empty);
                    break;
            }
        }

        /// <summary>
        /// Returns true when the caller should load a new marker named str. If the current marker
        /// already has that name, nothing changes and false is returned. A marker with another name
        /// is destroyed and its slot set to null, and an NPC with no entry gets a null slot.
        /// Example: an NPC showing "receiveTag" that becomes Can_Submit has that marker destroyed,
        /// and the call returns true so "deliverTag" loads.
        /// </summary>
        private bool ResetNpcTag(GameObj.FuncNpc npc, string str)
        {
            GameObject tag = null;
            if(npcTagsDic.TryGetValue(npc.NpcData.id_, out tag))
            {
                if(null != tag)
                {
                    if(tag.name == str)
                    {
                        return false;
                    }
                    else
                    {
                        CoreUtility.Destroy(tag);
                        npcTagsDic[npc.NpcData.id_] = null;
                    }
                }
            }
            else
            {
                npcTagsDic.Add(npc.NpcData.id_, null);
            }
            return true;
        }

        /// <summary>
        /// Loads the marker prefab asynchronously. The handler is subscribed before LoadObject runs
        /// and compares each completion's handleId with the id LoadObject returned, ignoring
        /// completions for other assets. On a match it unsubscribes itself, names the object,
        /// parents it at zero offset with unit scale, and stores it for npcId.
        /// </summary>
        private void LoadNpcTagAsset(long npcId, string path, string name, Transform t)
        {
            AssetEventHandler eh = null;
            int handleId = 0;
            eh = new AssetEventHandler(args =>
            {
                if (args.handleId != handleId)
                {
                    return;
                }
                AssetManager.AssetLoadedEvent -= eh;
                GameObject asGameObject = args.result as GameObject;
                asGameObject.name = name;
                asGameObject.transform.parent = t;
                asGameObject.transform.localPosition = Vector3.zero;
                asGameObject.transform.localScale = Vector3.one;
                GameObject previous = null;
                // If a marker is already stored for this NPC when this load finishes, it is
                // destroyed, so only the latest loaded marker remains.
                if (npcTagsDic.TryGetValue(npcId, out previous) && null != previous)
                {
                    CoreUtility.Destroy(previous);
                }
                npcTagsDic[npcId] = asGameObject;
            });
            AssetManager.AssetLoadedEvent += eh;
            handleId = AssetManager.LoadObject(path);
        }

        #endregion

        #region Scene Service Method
        /// <summary>
        /// 使用物品
        /// </summary>
        private void SortOutItem()
        {
            GameServer.Instance.SendRpcCall("ApplyItem", 4004, 1);
        }

        /// <summary>
        /// 副将切换
        /// </summary>
        /// <param name="servantGuid">副将ID</param>
        private void ChangeServantState(long servantGuid)
        {
            GameServer.Instance.SendRpcCall("SetFightServant", servantGuid);
        }

        /// <summary>
        /// 技能升级
        /// </summary>
        /// <param name="skillID">技能ID</param>
        /// <param name="servantID">副将实例id</param>
        private void RequestSkillLevelUp(int skillID, long servantID)
        {
            // The RPC takes the servant id first and the skill id second, the reverse of this
            // method's parameter order.
            GameServer.Instance.SendRpcCall("ServantLevelUpSkill", servantID, skillID);
        }
        #endregion

        public bool EnterRoom(short sceneNo)
        {
            // Same validation chain as EnterActivityRoom, but every failure is only logged; no tip
            // is shown to the player.
            LocalPlayer player = World.Instance.RealLocalPlayer;
            if (player == null)
            {
                DebugHelper.Log("角色未进入场景");
                return false;
            }

            SceneCfgDataHelper sceneCfg = SceneCfgHelper.Instance.Get(sceneNo);
            if (sceneCfg == null)
            {
                DebugHelper.Log("目标关卡配置不存在:" + sceneNo);
                return false;
            }
            InstanceEntryCfg instanceCfg = sceneCfg.data.entry_cfg_;
            if (instanceCfg == null)
            {
                DebugHelper.Log("目标关卡配置不存在:" + sceneNo);
                return false;
            }
            if (player.PlayerData.level_ < instanceCfg.min_level_
                || player.PlayerData.level_ > instanceCfg.max_level_)
            {
                DebugHelper.Log(
                    "角色等级不满足要求:"
                    + "当前等级" + player.PlayerData.level_
                    + "\n需求最小等级:" + instanceCfg.min_level_
                    + "\n需求最大等级:" + instanceCfg.max_level_);
                return false;
            }

            TimeLimit cTime = new TimeLimit();
            cTime.week_day_ = (sbyte)DateTime.Now.DayOfWeek;
            cTime.hour_ = (sbyte)DateTime.Now.Hour;
            cTime.minute_ = (sbyte)DateTime.Now.Minute;
            cTime.second_ = (sbyte)DateTime.Now.Second;

            bool isInTimeRange = TimeLimitHelper.CheckRange(instanceCfg.begin_time_, instanceCfg.end_time_, cTime);
            if (!isInTimeRange)
            {
                DebugHelper.Log
                    (
                        "当前时间不可进入关卡.\n"
                        + "开启时间:(星期"
                        + instanceCfg.begin_time_.week_day_ + ","
                        + instanceCfg.begin_time_.hour_ + "点" + instanceCfg.begin_time_.minute_ + "分" + instanceCfg.begin_time_.second_ + "秒)"
                        + "\n截止时间:(星期"
                        + instanceCfg.end_time_.week_day_ + ","
                        + instanceCfg.end_time_.hour_ + "点" + instanceCfg.end_time_.minute_ + "分" + instanceCfg.end_time_.second_ + "秒)"
                    );
                return false;
            }

            // The player's current position is sent with the request, and the wait panel is shown
            // just before sending.
            Coodinate2D cd = player.CreatureData.pos_;

            ShowWaitRspPanel(true);

            return GameServer.Instance.SendRpcCall("EnterRoom", sceneNo, cd.x_, cd.y_);
        }

        private void RequestEnterActivityMission(short sceneNo, short activity_id)
        {
            // The success result of EnterActivityRoom is discarded here.
            this.EnterActivityRoom(sceneNo, activity_id);
        }
        #region 覆盖方法

        /// <summary>
        /// 将生灵的移动和Buff动作发送到服务器
        /// </summary>
        /// <param name="creature">生灵对象</param>
        protected override void RegToLocalOperationListenner(Creature creature)
        {
            // Movement and buff changes of every creature registered here are both reported
            // through localOperationMgr.
            creature.MoveSyncer = localOperationMgr;
            creature.BuffSyncer = localOperationMgr;
        }

        /// <summary>
        /// 判断指定生灵的动作是否需要主控,是则返回true, 否则返回false
        /// </summary>
        /// <param name="creature">要判断的生灵</param>
        /// <returns>是则返回true, 否则返回false</returns>
        public override bool NeedHost(Creature creature)
        {
            // Every creature in this scene is reported as needing a host.
            return true;
        }

        /// <summary>
        /// 创建本身玩家的副将
        /// </summary>
        /// <param name="player">玩家对象指针</param>
        public override void CreateLocalPlayerServant(LocalPlayer player)
        {
                // The fight servant is the one in the smallest slot key below 100. Example: fight
                // slots 3, 1 and 2 select the servant in slot 1. If no key is below 100, the guid
                // stays 0 and is looked up as it is.
                ServantBagData bagData = player.FullPlayerData.servant_bag_data_;
            Map<sbyte, ServantRune> fightGuids = bagData.fight_servant_guid_;

                Map<sbyte, ServantRune>.Enumerator iterator = fightGuids.GetEnumerator();
                sbyte minCollectionIdx = 100;
                long minCollectionFightServantGuid = 0;
                while (iterator.MoveNext())
                {
                    if (iterator.Current.Key < minCollectionIdx)
                    {
                        minCollectionIdx = iterator.Current.Key;
                        minCollectionFightServantGuid = iterator.Current.Value.guid_;
                    }
                }

            // When the guid lookup returns null, an error is logged and no servant is created.
            ServantItemData fightServantItemData = player.GetServantData(minCollectionFightServantGuid);
            if (fightServantItemData == null)
                {
                    DebugHelper.LogError("没有出战副将.");
                    return;
                }

            // The servant class needs an attribute config to supply its role id; without one
            // nothing is created.
            ServantAttrCfg servantAttrCfg = ServantCfgHelper.Instance.GetAttrCfg(fightServantItemData.class_id_);
            if (servantAttrCfg == null)
                {
                    DebugHelper.Log("指定的副将配置不存在:" + fightServantItemData.class_id_);
                    return;
                }

            // The servant starts at the player's recorded position, facing and camp, carries the
            // player's name, and uses the servant guid as its object id.
            ServantInfo servantInfo = new ServantInfo();
                servantInfo.name_ = player.PlayerData.name_;
                servantInfo.pos_ = player.PlayerData.pos_;
                servantInfo.direction_ = player.PlayerData.direction_;
                servantInfo.camp_ = player.PlayerData.camp_;
                servantInfo.id_ = fightServantItemData.guid_;
                servantInfo.scene_id_ = this.sceneID;

            LocalServant localServant = new LocalServant(servantInfo, fightServantItemData, player);
                localServant.RoleID = servantAttrCfg.role_id_;
                localServant.InitAiID();
                // The servant is queued as a preparing object and set as the player's current
                // servant at once, before it finishes loading.
                AddPreparingOjbect(localServant);
            
                player.CurrServant = localServant;
            }

        /// <summary>
        /// 创建其他玩家的副将
        /// </summary>
        /// <param name="player">玩家对象指针</param>
        public override void CreateOtherPlayerServants(OtherPlayer player)
        {
            // Other players use the same lowest-slot-below-100 rule over FightServantItems,
            // keeping the item data directly instead of a guid.
            Map<sbyte, ServantItemData> fightServantItems = player.FightServantItems;
                Map<sbyte, ServantItemData>.Enumerator iterator = fightServantItems.GetEnumerator();
                sbyte minCollectionIdx = 100;
            ServantItemData fightServantItemData = null;
                while (iterator.MoveNext())
                {
                    if (iterator.Current.Key < minCollectionIdx)
                    {
                        minCollectionIdx = iterator.Current.Key;
                        fightServantItemData = iterator.Current.Value;
                    }
                }
            
                // An empty map, or one with no key below 100, logs an error and creates nothing.
                if (fightServantItemData == null)
                {
                    DebugHelper.LogError("没有出战副将");
                    return;
                }

            ServantAttrCfg servantAttrCfg = ServantCfgHelper.Instance.GetAttrCfg(fightServantItemData.class_id_);
            if (servantAttrCfg == null)
                {
                    DebugHelper.LogError("指定的副将配置不存在:" + fightServantItemData.class_id_);
                    return;
                }

                ServantInfo servantInfo = new ServantInfo();
                servantInfo.name_ = player.PlayerData.name_;
                servantInfo.pos_ = player.PlayerData.pos_;
                servantInfo.direction_ = player.PlayerData.direction_;
                servantInfo.camp_ = player.PlayerData.camp_;
                servantInfo.id_ = fightServantItemData.guid_;
                servantInfo.scene_id_ = this.sceneID;

            // Built the same way as the local servant, but as an OtherServant owned by the other
            // player.
            OtherServant otherServant = new OtherServant(servantInfo, fightServantItemData, player);
                otherServant.RoleID = servantAttrCfg.role_id_;
                otherServant.InitAiID();
                AddPreparingOjbect(otherServant);
            
                player.CurrServant = otherServant;
            }

        /// <summary>
        /// 当本地玩家的出战武将发生改变时
        /// 将在安全区和非副本场景执行
        /// </summary>
        public void OnLocalServantChange()
        {
            // Ignored once the scene has reached the OVER stage.
            if (sceneStage == SceneStageTypes.OVER)
            {
                return;
            }

            LocalPlayer player = this.GetRealLocalPlayer();
            ServantBagData bagData = player.FullPlayerData.servant_bag_data_;
            Map<sbyte, ServantRune> fightGuids = bagData.fight_servant_guid_;

                // Selects the new fight servant with the same lowest-slot rule used at creation.
                Map<sbyte, ServantRune>.Enumerator iterator = fightGuids.GetEnumerator();
                sbyte minCollectionIdx = 100;
                long minCollectionFightServantGuid = 0;
                while (iterator.MoveNext())
                {
                    if (iterator.Current.Key < minCollectionIdx)
                    {
                        minCollectionIdx = iterator.Current.Key;
                        minCollectionFightServantGuid = iterator.Current.Value.guid_;
                    }
                }

            ServantItemData fightServantItemData = player.GetServantData(minCollectionFightServantGuid);
            if (fightServantItemData == null)
                {
                    DebugHelper.LogError("没有出战副将.");
                    return;
                }

            LocalServant selectLocal = this.GetLocalServant(fightServantItemData.guid_);
            // Nothing changes when the selected servant is already the current one.
            if (object.ReferenceEquals(selectLocal, player.CurrServant)){ return; }

            // A servant already created in this scene is switched to through DoSwitchLocalServant
            // instead of being built again.
            if (selectLocal != null)
                {
                this.DoSwitchLocalServant(fightServantItemData.guid_);
                    return;
                }

            ServantAttrCfg servantAttrCfg = ServantCfgHelper.Instance.GetAttrCfg(fightServantItemData.class_id_);
            if (servantAttrCfg == null)
                {
                    DebugHelper.Log("指定的副将配置不存在:" + fightServantItemData.class_id_);
                    return;
                }

                ServantInfo servantInfo = new ServantInfo();
                servantInfo.name_ = player.PlayerData.name_;
                // The new servant appears where the current servant stands, facing the same way,
                // rather than at the player's stored position.
                servantInfo.pos_ = player.CurrServant.CreatureData.pos_;
                servantInfo.direction_ = player.CurrServant.CreatureData.direction_;
                servantInfo.camp_ = player.PlayerData.camp_;
                servantInfo.id_ = fightServantItemData.guid_;
                servantInfo.scene_id_ = this.sceneID;
                selectLocal = new LocalServant(servantInfo, fightServantItemData, player);
                selectLocal.RoleID = servantAttrCfg.role_id_;
                selectLocal.InitAiID();

                AddPreparingOjbect(selectLocal);
            // The old servant is deactivated, hidden and removed from the camp index, but this
            // method does not remove it from the scene.
            player.CurrServant.Active = false;
            player.CurrServant.Show(false);
            RemoveObjectCampIndex(player.CurrServant);
                player.CurrServant = selectLocal;
            }

        /// <summary>
        /// 请求重新连接
        /// </summary>
        /// <param name="message">提示语句</param>
        public override void RequestReconnect(string message)
        {
            // While a reconnect prompt is already waiting, further requests do nothing until
            // isWaitingReconnect is cleared.
            if (this.isWaitingReconnect)
            {
                return;
            }

            this.isWaitingReconnect = true;
            // The wait box is given ReConnect and OnCancelConnect as its two outcomes.
            UIManager.WaitMsgBox(message, 5, this.ReConnect, this.OnCancelConnect);            
        }

        /// <summary>
        /// 当对象激活状态改变时
        /// </summary>
        /// <param name="obj">对象实例</param>
        /// <param name="isActive">指示对象是否为激活状态, 为true时表示激活, 否则表示冻结</param>
        public override void OnObjectActive(BaseObject obj, bool isActive)
        {
            // Trap activation changes skip the base handling entirely.
            if (obj is Trap)
            {
                return;
            }
            base.OnObjectActive(obj, isActive);
        }

        /// <summary>
        /// 查看指定的副将指定的技能类型操作是否受限
        /// </summary>
        /// <param name="servant">副将</param>
        /// <param name="opType">技能类型操作</param>
        /// <returns>受限返回false, 否则返回true</returns>
        public override bool IsServantSkillLimited(Servant servant, SkillOpTypes opType)
        {
            // Only the move skill and the first passive skill return false; every other operation
            // type returns true.
            switch (opType)
            {
                case SkillOpTypes.SOT_MoveSkill:
                    return false;
                case SkillOpTypes.SOT_PassiveSkill1:
                    return false;
            }
            return true;
        }
        #endregion
    }
}
