/*
 * Drives the defend activity. It takes the Defend config and, once the scene has loaded, spawns
 * that level's NPCs if the player's defend data says the player is in a defend. After a mission
 * reward it updates flags shared with the defend windows, shows the reward or main window, and
 * spawns the transporter batch. Leaving the activity hides the defend windows, and changing scene
 * is left to a server RPC.
 */
using UnityEngine;

using CoreSystem.Basis;

using GameObj;
using GameObj.Interfaces;
using GameObj.Configs;

using GameWorld.Scene;

using GameCommon.Timer;
using CoreSystem.Assistant;
using UserInterface.Basis;
using UserInterface.Common;
using UserInterface.Windows;


namespace GameWorld.Activity
{
    class ActivityDefend : ActivityBase
    {
        protected ActivityDefendData DragonTowerCfg = null;
        public ActivityDefend(ActivityScene scene, ActivityNpcGenerator activitynpcgenerator, NpcGenerator npcgenerator, ActivityStatus activityStatus, PrepareSkillEffectsHandler Handler)
            : base(scene, activitynpcgenerator, npcgenerator, activityStatus, Handler)
        {
            cfgData = ActivityCfgHelper.Instance.Get((short)ActivityType.Defend);
            // The as cast gives null when the stored config is not ActivityDefendData.
            DragonTowerCfg = cfgData.activity as ActivityDefendData;
        }

        public override void OnInitialize()
        {
        }
        /// <summary>
        /// Each window is hidden only if it exists.
        /// </summary>
        public override void OnUnIntialize()
        {
            if (UIManager.Window<DFActivityMainWindow>())
                UIManager.Hide<DFActivityMainWindow>();

            if (UIManager.Window<DFActivityDieWindow>())
                UIManager.Hide<DFActivityDieWindow>();
        }
        /// <summary>
        /// Finds each fight servant's scene object by guid and calls DragonTowerAttrInit on it. The
        /// cast assumes every one of them is a LocalServant.
        /// </summary>
        public override void OnLocalPlayerServantInit()
        {
            Map<sbyte, ServantRune> servants = World.Instance.RealLocalPlayer.GetServantComponent().FightServants;
            var oe = servants.GetEnumerator();
            while (oe.MoveNext())
            {
                Servant servant = Scene.GetServant(oe.Current.Value.guid_);
                (servant as LocalServant).DragonTowerAttrInit();
            }
        }

        public override void OnSceneNpcCreate()
        {
            Scene.OnBaseSceneNpcCreate();
        }

        public override void PrepareCreature(Creature creature)
        { }
        public override void OnAddNpc(Creature creature)
        { }

        /// <summary>
        /// Because isShow is static, the main window is shown on the first call only, across all
        /// instances.
        /// </summary>
        public override void OnInitActivity()
        {
            if (!isShow)
            {
                isShow = true;
                UIManager.Show<DFActivityMainWindow>();
            }
        }

        public override void StartActivityOver(long time)
        {}


        /// <summary>
        /// A linear search where the first entry whose scene_id_ matches wins. It returns null when
        /// the scene is not listed.
        /// </summary>
        private TacticsNpcSpawnPool GetTacticsNpcSpawnPool(ActivityDefendData defenddata, short scene_no)
        {
            for (int i = 0; i < defenddata.scene_list_.Count; ++i)
            {
                DragonTowerSceneInfo info = defenddata.scene_list_[i];
                if (info.scene_id_ == scene_no)
                    return info.npc_pool_;
            }
            return null;
        }
        /// <summary>
        /// NPCs are spawned only in the InDefend state. status.cur_count_ picks the level to build,
        /// and the NPCs are queued as preparing objects rather than added directly.
        /// </summary>
        public override void OnAcitivitySceneLoaded()
        {
            DefendActivityData defendData = World.Instance.RealLocalPlayer.GetActivityComponent().GetActivityInfo().defend_data_;
            if (defendData.state_ == (short)DefendActivityData.StateType.InDefend)
            {
                activityNpcGenerator.Init(GetTacticsNpcSpawnPool(DragonTowerCfg, Scene.GetSceneNo()), defendData, DragonTowerCfg);
                Map<long, Npc> npcs = activityNpcGenerator.CreateThisLevel(status.cur_count_, effectsHandler);
                npcs.Begin();
                while (npcs.Next())
                    Scene.AddPreparingOjbect(npcs.Value);
            }
        }

        /// <summary>
        /// openNum counts the calls. On the first call isFirstOpen is left as it is and openNum
        /// becomes 1, and from the second call on isFirstOpen is set to false.
        /// </summary>
        public override void OnMissionReward()
        {
            if (DFActivityRewardWindow.openNum != 0)
                DFActivityRewardWindow.isFirstOpen = false;
            DFActivityRewardWindow.openNum++;

            DFActivityDieWindow.isDie = false;

            // After entering a defend, the reward window appears only once it is no longer the
            // first open. Otherwise the main window is shown if it is missing or hidden.
            if (DFActivityMainWindow.isEnterDefend)
            {
                if (!DFActivityRewardWindow.isFirstOpen)
                {
                    DFActivityMainWindow.isEnterDefend = false;
                    UIManager.Show<DFActivityRewardWindow>();
                }
            }
            else
            {
                if (!UIManager.Window<DFActivityMainWindow>())
				   UIManager.Show<DFActivityMainWindow>();
                else
                {
                    if (!UIManager.Window<DFActivityMainWindow>().IsShow())
                        UIManager.Show<DFActivityMainWindow>();
                }
            }
            // The transporter batch is created in both branches.
            Scene.CreateNpcByBatch((short)NpcGeneratorHelper.TransporterDefaultBatchID);
        }
        /// <summary>
        /// sceneNo is not used. The RPC carries no arguments.
        /// </summary>
        public override void ChangeScene(short sceneNo)
        {
            GameServer.Instance.SendRpcCall("TransportDragonActivityRoom", new object[0]);
        }    
}
}
