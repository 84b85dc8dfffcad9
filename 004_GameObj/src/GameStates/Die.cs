/*
 * Death game state. Init stores the killer, the timeout, the die policy and the respawn settings,
 * and OnEnter relies on them. Entering locks movement, skills and items, cancels the current move
 * and skill, and switches the AI to the Die policy. It also turns off navmesh obstacle avoidance
 * and plays either a random death event or a fallback animation. A timer is started unless the
 * owner is flagged for removal. When the timer fires, it forwards the respawn and recovery types
 * to the owner. Leaving cancels any pending timer and undoes the limits and the BaTi level. From
 * Die, only IDLE can follow.
 */
using System;

using GameCommon.Timer;
using GameData;
using GameObj;
using GameObj.Components;
using GameObj.Configs;
using GameObj.Interfaces;
using YingZhiLevel = GameObj.Components.YingZhiTypes;

namespace GameObj.GameStates
{
    /// <summary>
    /// ËÀÍö×´Ì¬
    /// </summary>
    class Die : GameStateBase
    {
        private DiePolicyCfgDataHelper diePolicy;

        /// <summary>
        /// Handle of the pending timer, with 0 meaning none. It is cleared when the timer fires and
        /// when the state is left, so a handle that has already fired is never deleted.
        /// </summary>
        private UInt64 dieTimer;

        /// <summary>
        /// Scaled by 1000 when the timer is scheduled; for example, 2.5 becomes 2500.
        /// </summary>
        private float timeOut;

        private RespawnTypes respawnType;

        private RespawnRecoveryTypes recoveryType;

        private BaseObjectInfo killerData;

        public Die()
        {
            id = (byte)GameStateTypes.DIE;

            validStates[(byte)GameStateTypes.IDLE] = true;
        }

        /// <summary>
        /// Must be called before the state is entered, since OnEnter reads every one of these
        /// fields. The killer is kept as data and is resolved to a live creature only on entry.
        /// </summary>
        public void Init(BaseObjectInfo killer, float timeOut, DiePolicyCfgDataHelper diePolicy, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            this.diePolicy = diePolicy;
            this.respawnType = respawnType;
            this.recoveryType = recoveryType;
            this.timeOut = timeOut;
            killerData = killer;
        }

        #region ·­¸²·½·¨

        public override void OnEnter(System.Object obj)
        {
            Creature owner = (Creature)obj;

            // °ÑÄÚ²¿×´Ì¬ÉèÎªËÀÍö£¬Ö®ºóµÄ±»Ð§¹û²»±»Ó¦ÓÃ
            owner.AddLimit(LimitTypes.MOVE);
            owner.AddLimit(LimitTypes.PLAY_SKILL);
            owner.AddLimit(LimitTypes.USE_ITEM);

            // ×´Ì¬Ç°²Ù×÷
            // ½ûÖ¹ÉÏ°î£¬ÉÏÑá£¬ÒÆ¶¯£¬½ûÖ¹Ê¹ÓÃ¼¼ÄÜ£¬»ù´¡¶¯×÷¸ÄÎªËÀÍö¶¯×÷
            owner.AddBaTi(BatiLevel.HURT_FASTMOVE);
            owner.ForceCancelMove();
            owner.ForceCancelSkill();

            owner.AiSetPolicy("Die", "Default");

            // If the killer is no longer in the scene, the owner stands in as the killer. The
            // event direction then becomes owner.Pos minus owner.Pos, which is the zero vector.
            Creature killer = owner.CurrScene.GetCreature(killerData);
            if (killer == null)
                killer = owner;


            //ÉèÖÃÑ°Â·×èµ²
            UnityEngine.NavMeshAgent agent = owner.GetNavMeshAgent();
            // Only creatures that have a NavMeshAgent are adjusted.
            if (agent != null)
            {
                agent.obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.NoObstacleAvoidance;
                agent.avoidancePriority = 100;
            }

            // Èç¹û¸úËæ¶¯×÷£¬¹Ø±Õ(Ó¦ÓÃÒ¥Ö¢Í³Ò»¹¦ÄÜ)
            if (!owner.HasYingZhi((byte)YingZhiLevel.JINZHI_DONGZUO) &&
                !owner.HasYingZhi((byte)YingZhiLevel.JINZHI_DAZUO) &&
                !owner.HasYingZhi((byte)YingZhiLevel.JINZHI_YIDONG) )
            {
                // With no policy, no event rolled, or an event whose dead type the owner lacks,
                // the fallback along-animation 1 is played instead.
                DieEventInfoHelper dieData = null;
                if (diePolicy != null)
                {
                    dieData = diePolicy.RandDieEvent();
                }
                if (dieData == null || !owner.HasDeadType(dieData.data.dead_type_))
                {
                    owner.PlayAlongAnimation(1);
                }
                else
                {
                    // É±ËÀÌØÐ§
                    EventParams runParams = new EventParams();
                    runParams.self = killer;
                    runParams.other = owner;

                    // The direction points from the killer to the owner.
                    runParams.direction = owner.Pos - killer.Pos;
                    dieData.Execute(runParams);
                    runParams.Reset();

                    // ´ò×é, »ò×ÔÉíÓÐ×é
                    if (dieData.data.dead_type_ == 0)
                    {
                        // Dead type 0 plays along-animation 1 as well as running the event's
                        // effects.
                        owner.PlayAlongAnimation(1);
                    }
                }
            }

            // Creatures already flagged for removal get no timer, so OnDieTimeOut is never reached
            // for them.
            if (!owner.RemoveFlag)
                dieTimer = TimerManager.Instance.AddTimer((double)(timeOut * 1000), OnDieTimeOut, new object[] { owner });
        }

        public override void OnLeave(System.Object obj)
        {
            //ÆäËûÈÎÎñÈç¸´»î¡¢³ö³¡¾°Õý³£Á÷³Ìµ÷ÓÃ±¾ÈÎÎñ£¬Á¢¼´ÖÐ¶Ï¼ÆÊ±Æ÷
            if (dieTimer != 0)
                TimerManager.Instance.DeleteTimer(dieTimer);
            // Reset even when no timer existed, so the next entry starts from no pending timer.
            dieTimer = 0;

            Creature owner = (Creature)obj;
            //»Ö¸´ÊôÐÔ
            //´ÓÆ½³ÖÐÐ¶¯ÖÐÒÆ³ý

            owner.RemoveLimit(LimitTypes.MOVE);
            owner.RemoveLimit(LimitTypes.PLAY_SKILL);
            owner.RemoveLimit(LimitTypes.USE_ITEM);

            owner.RemoveBaTi(BatiLevel.HURT_FASTMOVE);
        }

        private void OnDieTimeOut(object[] parameters)
        {
            // Cleared before calling the owner, so a state change triggered by OnDieTimeOut does
            // not try to delete this timer again.
            dieTimer = 0;
            Creature owner = (Creature)parameters[0];
            owner.OnDieTimeOut(respawnType, recoveryType);
        }

        #endregion
    }
}
