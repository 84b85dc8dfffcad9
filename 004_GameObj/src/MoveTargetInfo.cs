/*
 * Holds a pending move toward an NPC or a position, possibly across scenes, and advances it one
 * step per Execute call. While the creature is in the wrong scene or still far away, each call
 * reissues the move, and scene hops are removed from sceneNoList as they are reached. On arrival
 * it picks the NPC or runs the stored events, then clears the creature's target.
 */
namespace GameObj
{
	using System.Collections.Generic;
	using UnityEngine;
	using CoreSystem.Assistant;
	using GameData;
    using GameObj.Configs;
    using GameObj.Interfaces;

	public class MoveTargetInfo
    {
        /// <summary>
        /// Shared by all instances; it is filled with the creature before events run and reset
        /// straight after.
        /// </summary>
        protected static EventParams runParams = new EventParams();

        public MoveTargetInfo()
        {
        }

        /// <summary>
        /// Detaches the stored NPC's pick events before dropping it; sceneNo, npcClassID, targetPos
        /// and needKeepMove are left as they are.
        /// </summary>
        public void Reset()
        {
            if (npc != null)
            {
                npc.OnBePickEvents = null;
            }
            this.npc = null;
            this.events = null;
            this.sceneNoList = null;
            targetType = MoveTargetType.NONE;
        }

        /// <summary>
        /// Does nothing without a scene or outside the GAME scene stage.
        /// </summary>
        public void Execute( Creature creature )
        {
            if ( creature.CurrScene == null
                || creature.CurrScene.GetSceneStage() != SceneStageTypes.GAME )
            {
                return;
            }
            switch (targetType)
            {
                case MoveTargetType.NPC:
                    ExecuteNpcTarget(creature);
                    break;
                case MoveTargetType.POS:
                    ExecutePosTarget(creature);
                    break;

                default:
                    return;
            }
        }

        public void ExecuteNpcTarget( Creature creature )
        {
            if (sceneNo != creature.CurrScene.GetSceneNo())
            {
                if (!creature.IsMoving())
                {
                    creature.MoveToNpc(sceneNo, npcClassID, events);
                }
                return;
            }

            // Reaching the first hop removes it; if hops remain, the move continues to the next
            // one.
            if (null != sceneNoList 
                && sceneNoList.Count > 0 
                && sceneNoList[0] == creature.CurrScene.GetSceneNo())
            {
                sceneNoList.RemoveAt(0);
                if (sceneNoList.Count > 0)
                {
                    creature.MoveToNpc(sceneNoList[0], npcClassID, events);
                    return;
                }
            }

            if (npc == null)
            {
                if (!creature.IsMoving())
                {
                    creature.MoveToNpc(sceneNo, npcClassID, events);
                }
                // If npc is still null after that call, no target NPC is available and the move
                // target is dropped.
                if (npc == null)
                {
                    DebugHelper.Log("场景内无目标类型的NPC,ClassID: " + (ushort)npcClassID);
                    creature.ClearMoveTarget();
                }
                return;
            }

            // talkableSqrDistanceToNpc is squared, so 1.0 means within 1 unit.
            if ( Vector3.SqrMagnitude(npc.Pos - creature.Pos) > Npc.talkableSqrDistanceToNpc )
            {
                if (!creature.IsMoving())
                {
                    creature.MoveToNpc(npc, events);
                }
                return;
            }
            creature.CancelMove();
            // An NPC is picked at most once per 3 seconds of Time.time; a repeat inside that
            // window keeps the target for a later Execute.
            if (Time.time - npc.LastBePickTick < 3)
            {
                return;
            }
            npc.LastBePickTick = Time.time;
            npc.OnBePick(creature);
            creature.ClearMoveTarget();
        }

        public void ExecutePosTarget( Creature creature )
        {
            if (sceneNo != creature.CurrScene.GetSceneNo())
            {
                if (!creature.IsMoving())
                {
                    creature.MoveToPos(sceneNo, targetPos, needKeepMove, events);
                }
                return;
            }

            if (null != sceneNoList
                && sceneNoList.Count > 0
                && sceneNoList[0] == creature.CurrScene.GetSceneNo())
            {
                sceneNoList.RemoveAt(0);
                if (sceneNoList.Count > 0)
                {
                    creature.MoveToPos(sceneNoList[0], targetPos, needKeepMove, events);
                    return;
                }
            }
            // Arrival means a squared distance within 0.5, about 0.71 units.
            if ( Vector3.SqrMagnitude(targetPos - creature.Pos) > 0.5f )
            {
                if (!creature.IsMoving())
                {
                    creature.MoveToPos(sceneNo, targetPos, needKeepMove, events);
                }
                return;
            }

            // The target is cleared before the events run, so a target set by those events is not
            // wiped.
            creature.ClearMoveTarget();
            if (events == null)
            {
                return;
            }
            runParams.self = creature;
            events.Execute( runParams );
            runParams.Reset();
        }

        public List<short> sceneNoList = null;
        public EventCall events;
        public short sceneNo;
		public MoveTargetType targetType;

        public bool needKeepMove;

		public short npcClassID;
        public Npc npc;
		public Vector3 targetPos;
    }
}
