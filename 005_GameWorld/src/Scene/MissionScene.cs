using System;
using System.Collections.Generic;
using UnityEngine;
using GameObj;
using GameObj.Configs;
using GameObj.Interfaces;
using UserInterface.Basis;
using UserInterface.Windows;

namespace GameWorld.Scene
{
    /// <summary>
    /// A fight scene played as a mission: the stages of the scene's mission config run one at a
    /// time from the start of the game, each with its enter and leave events; the mission's global
    /// triggers and the current stage's triggers are checked every frame and each fires once.
    /// </summary>
    public class MissionScene : FightScene
    {
        private MissionStageCfgHelper currentStage = null;
        private float stageStartTime = 0f;
        private HashSet<TriggerInfoHelper> firedTriggers = new HashSet<TriggerInfoHelper>();
        private EventParams runParams = new EventParams();

        public MissionScene(int sceneID, SceneCfgDataHelper sceneCfg) : base(sceneID, sceneCfg)
        {
        }

        public MissionStageCfg CurrentStage
        {
            get { return currentStage == null ? null : currentStage.data; }
        }

        public float GetStageElapseTime()
        {
            return Time.time - stageStartTime;
        }

        public virtual void InitPlayerCamp(Player player)
        {
        }

        /// <summary>
        /// A fight scene shows the fight HUD in place of the city's.
        /// </summary>
        public override bool Initialize()
        {
            base.Initialize();
            UIManager.Show<UnsafeHUDWindow>();
            return true;
        }

        /// <summary>
        /// In a fight, creatures of different camps are enemies.
        /// </summary>
        public override EnemyResult IsEnemy(Creature creature, Creature target)
        {
            return creature.GetCamp() != target.GetCamp() ? EnemyResult.IS_ENEMY : EnemyResult.NOT_ENEMY;
        }

        /// <summary>
        /// A fallen servant hands over to the next living fight servant; when none is left, the
        /// relive window offers a relive for GlobalConstCfg's respawn items, one more for each
        /// relive before.
        /// </summary>
        protected override void OnLocalServantDie(LocalServant servant, BaseObjectInfo killer)
        {
            base.OnLocalServantDie(servant, killer);
            LocalPlayer player = GetRealLocalPlayer();
            foreach (var slot in player.FullPlayerData.servant_bag_data_.fight_servant_guid_)
            {
                LocalServant next = GetLocalServant(slot.Value.guid_);
                if (next != null && next != servant && next.IsAlive())
                {
                    player.FlushSwitchCD();
                    servant.PlaySwitchSkill(true, next.CreatureData.id_);
                    return;
                }
            }
            player.IsAllServantDie = true;
            GlobalConstCfgHelper cfg = GlobalConstCfgHelper.Instance;
            int relived = EventCounter.RespawnTimes;
            UIManager.Show<ReliveWindow>(cfg.respawn_item_count_ + relived * cfg.respawn_item_increase_count_, relived);
        }

        protected override void OnStartGame()
        {
            base.OnStartGame();
            UnsafeHUDWindow hud = UIManager.Window<UnsafeHUDWindow>();
            if (hud != null)
            {
                // The servants stand in the scene now, so the HUD can show them.
                hud.InitFightHeadData();
                hud.InitAssistSkill();
            }
            MissionCfgDataHelper missionCfg = sceneCfg.missionCfg;
            if (missionCfg != null && missionCfg.stages.Count > 0)
            {
                int first = int.MaxValue;
                foreach (var kv in missionCfg.stages)
                {
                    first = Math.Min(first, kv.Key);
                }
                ChangeStage(first);
            }
        }

        /// <summary>
        /// Leaves the current stage, running its leave events, and enters the stage of that number;
        /// an unknown number only leaves.
        /// </summary>
        public void ChangeStage(int stageNo)
        {
            if (currentStage != null)
            {
                RunEvents(currentStage.leaveEvents);
                currentStage = null;
            }
            MissionStageCfgHelper next = null;
            if (sceneCfg.missionCfg == null || !sceneCfg.missionCfg.stages.TryGetValue(stageNo, out next))
            {
                return;
            }
            currentStage = next;
            stageStartTime = Time.time;
            RunEvents(currentStage.enterEvents);
        }

        /// <summary>
        /// The server checks the result and answers with the mission's end.
        /// </summary>
        public virtual void SetMissionCompleted(bool isPassed)
        {
            ShowWaitRspPanel(true);
            GameServer.Instance.SendRpcCall("CheckMissionComplete", isPassed);
        }

        /// <summary>
        /// parameters: the MissionTargetTypeEnum value, then the boss class ids (KILL_BOSS), the
        /// class id and count (KILL_MONSTER), the count (KILL_ALL) or the class id to protect.
        /// </summary>
        public void SetMissionTarget(object[] parameters)
        {
            UnsafeHUDWindow hud = UIManager.Window<UnsafeHUDWindow>();
            if (hud == null)
            {
                return;
            }
            MissionTargetElementDataBase data = null;
            switch ((MissionTargetTypeEnum)Convert.ToInt32(parameters[0]))
            {
                case MissionTargetTypeEnum.KILL_BOSS:
                    List<short> ids = new List<short>();
                    for (int i = 1; i < parameters.Length; ++i)
                    {
                        ids.Add(Convert.ToInt16(parameters[i]));
                    }
                    data = new MissionTargetElementKillBossData(ids);
                    break;
                case MissionTargetTypeEnum.KILL_MONSTER:
                    data = new MissionTargetElementKillMonsterData(Convert.ToInt16(parameters[1]), Convert.ToInt32(parameters[2]));
                    break;
                case MissionTargetTypeEnum.KILL_ALL:
                    data = new MissionTargetElementKillNumData(Convert.ToInt32(parameters[1]));
                    break;
                case MissionTargetTypeEnum.PROTECT_MONSTER:
                    data = new MissionTargetElementProtectData(Convert.ToInt16(parameters[1]));
                    break;
            }
            if (data != null)
            {
                hud.RegionTargerInfo(data);
            }
        }

        public void ShowPauseButton(bool enable)
        {
            UnsafeHUDWindow hud = UIManager.Window<UnsafeHUDWindow>();
            if (hud != null)
            {
                hud.ShowPauseButton(enable);
            }
        }

        public void OnComboChange(int count)
        {
            UnsafeHUDWindow hud = UIManager.Window<UnsafeHUDWindow>();
            if (hud != null)
            {
                hud.AddComboCount(count);
            }
        }

        protected override void OnNpcDie(Npc npc, BaseObjectInfo killer)
        {
            base.OnNpcDie(npc, killer);
            UnsafeHUDWindow hud = UIManager.Window<UnsafeHUDWindow>();
            if (hud != null)
            {
                hud.RegionDie((short)NpcIDPolicy.GetClassID(npc.CreatureData.id_));
            }
        }

        public override void Update()
        {
            base.Update();
            if (sceneCfg.missionCfg == null || currentStage == null)
            {
                return;
            }
            CheckTriggers(sceneCfg.missionCfg.globalTriggers);
            if (currentStage != null)
            {
                CheckTriggers(currentStage.triggers);
            }
        }

        private void CheckTriggers(List<TriggerInfoHelper> triggers)
        {
            for (int i = 0; i < triggers.Count; ++i)
            {
                TriggerInfoHelper trigger = triggers[i];
                if (firedTriggers.Contains(trigger))
                {
                    continue;
                }
                runParams.self = World.Instance.RealLocalPlayer;
                bool fire = trigger.conditions == null || Convert.ToBoolean(trigger.conditions.Execute(runParams));
                runParams.Reset();
                if (fire)
                {
                    firedTriggers.Add(trigger);
                    RunEvents(trigger.events);
                }
            }
        }

        private void RunEvents(EventCall events)
        {
            if (events == null)
            {
                return;
            }
            runParams.self = World.Instance.RealLocalPlayer;
            events.Execute(runParams);
            runParams.Reset();
        }
    }
}
