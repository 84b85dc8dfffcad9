/*
 * Counts active restrictions per limit type for one creature, so several sources can restrict the
 * same action at once. Add increments a counter, and for move and skill limits it also cancels
 * what the creature is doing unless it has HURT_FASTMOVE BaTi. Remove decrements and Get returns
 * the current count. Unknown limit types are ignored and read as 0.
 */
using CoreSystem.Basis;
using GameObj.Configs;
using GameObj.Assistant;
using UnityEngine;

namespace GameObj.Components
{
    public class LimitComponent
    {
        /// <summary>
        /// Each counter holds the number of outstanding Add calls for its type: two MOVE adds and
        /// one remove leave 1.
        /// </summary>
        private int moveLimitCount = 0;
        private int skillLimitCount = 0;
        private int useItemLimitCount = 0;
        private int hurtLimitCount = 0;
        private int recoveryLimitCount = 0;

        public LimitComponent()
        {
        }

        public int Get(LimitTypes limitType)
        {
            switch (limitType)
            {
                case LimitTypes.MOVE:
                    return moveLimitCount;
                case LimitTypes.PLAY_SKILL:
                    return skillLimitCount;
                case LimitTypes.USE_ITEM:
                    return useItemLimitCount;
                case LimitTypes.HURT:
                    return hurtLimitCount;
                case LimitTypes.RECOVERY:
                    return recoveryLimitCount;
                default:
                    return 0;
            }
        }

        public void Add(Creature creature, LimitTypes limitType)
        {
            switch (limitType)
            {
                case LimitTypes.MOVE:
                    moveLimitCount++;
                    // A new move limit stops a move already in progress. A creature holding
                    // HURT_FASTMOVE BaTi keeps moving, but the count still rises.
                    if (!creature.HasBaTi(BatiLevel.HURT_FASTMOVE))
                        creature.ForceCancelMove();
                    break;
                case LimitTypes.PLAY_SKILL:
                    skillLimitCount++;
                    if (!creature.HasBaTi(BatiLevel.HURT_FASTMOVE))
                        creature.ForceCancelSkill();
                    break;
                case LimitTypes.USE_ITEM:
                    useItemLimitCount++;
                    break;
                case LimitTypes.HURT:
                    hurtLimitCount++;
                    break;
                case LimitTypes.RECOVERY:
                    recoveryLimitCount++;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Counters never go below 0, so an unmatched Remove is absorbed instead of making a later
        /// Add leave the count at 0.
        /// </summary>
        public void Remove(Creature creature, LimitTypes limitType)
        {
            switch (limitType)
            {
                case LimitTypes.MOVE:
                    if (moveLimitCount > 0)
                    {
                        moveLimitCount--;
                    }
                    break;
                case LimitTypes.PLAY_SKILL:
                    if (skillLimitCount > 0)
                    {
                        skillLimitCount--;
                    }
                    break;
                case LimitTypes.USE_ITEM:
                    if (useItemLimitCount > 0)
                    {
                        useItemLimitCount--;
                    }
                    break;
                case LimitTypes.HURT:
                    if (hurtLimitCount > 0)
                    {
                        hurtLimitCount--;
                    }
                    break;
                case LimitTypes.RECOVERY:
                    if (recoveryLimitCount > 0)
                    {
                        recoveryLimitCount--;
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
