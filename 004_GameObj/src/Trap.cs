/*
 * Makes an NPC act as a floor trap for the scene's active servant. OnUpdate watches the distance:
 * when the servant comes within one unit after being away, the trap stops it and runs the trap's
 * events. OnBePick runs the same events for a picker. IsAlreadyOnTrap starts true, so a servant
 * already standing on the trap must leave before it fires.
 */
using UnityEngine;
using System;
using GameData.DataDefs;
using CoreSystem.Basis;
using GameObj.Assistant;
using GameObj.Configs;

namespace GameObj
{
    public class Trap : Npc
    {
        public TrapCfgHelper cfg = null;
        public bool IsAlreadyOnTrap = true;
        /// <summary>
        /// Countdown before checks start. After the first 0.2 s of updates it stays at or below
        /// zero, so the check runs on every later update.
        /// </summary>
        float checkInterval = 0.2f;
        public Trap(TrapCfgHelper cfg,NpcInfo data)
            :base(data)
        {
            this.cfg = cfg;
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            checkInterval -= Time.deltaTime;
            if (checkInterval > 0)
            {
                return;
            }
            LocalServant servant = CurrScene.GetActivedServant();
            if (servant == null)
            {
                return;
            }
            //已经离开陷阱,重设触发标识
            if (Vector3.SqrMagnitude(Pos - servant.Pos) > 1.0f)
            {
                IsAlreadyOnTrap = false;
                return;
            }
            if(IsAlreadyOnTrap)
            {
                return;
            }
            IsAlreadyOnTrap = true;
            // Movement is cancelled before the events run. The move target is cleared afterwards
            // only when it lies in this scene.
            servant.CancelMove();

            DoTriggerEvents(servant);
            //处理完陷阱,且主角移动目的在场景内,主角就取停下
            if (servant.GetMoveTargetInfo().sceneNo == CurrScene.GetSceneNo())
            {
                servant.ClearMoveTarget();
            }
        }

        public override void OnBePick(Creature picker)
        {
            IsAlreadyOnTrap = true;
            DoTriggerEvents(picker);
        }
        void DoTriggerEvents(Creature tiggeredCreature)
        {
            // One-shot events set through OnBePickEvents take priority and are dropped after one
            // run, so later triggers use the configured events.
            if (OnBePickEvents != null)
            {
                runParams.self = tiggeredCreature;
                OnBePickEvents.Execute(runParams);
                runParams.Reset();
                OnBePickEvents = null;
                return;
            }
            if (cfg == null)
            {
                return;
            }
            runParams.self = tiggeredCreature;
            //有条件？
            bool runEvents = (cfg.conditions == null || Convert.ToBoolean(cfg.conditions.Execute(runParams)));
            if (runEvents)
            {
                if(cfg.events != null)
                {
                    cfg.events.Execute(runParams);
                }
            }
            else
            {
                if(cfg.elseEvents != null)
                {
                    cfg.elseEvents.Execute(runParams);
                }
            }
            // runParams is reset after each run, so the triggered creature is not kept.
            runParams.Reset();
        }
    }
}
