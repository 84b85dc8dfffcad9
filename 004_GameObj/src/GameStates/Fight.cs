/*
 * Combat state. Entering switches the AI to the Fight policy, stops movement and applies the fight
 * speed. Leaving restores the idle speed whatever the next state is. An optional time limit sends
 * the creature back to IDLE once the state has lasted longer than that limit. IDLE and DIE are the
 * allowed next states.
 */
using System;

using GameObj;
using GameObj.Interfaces;
using GameObj.Components;

namespace GameObj.GameStates
{
    /// <summary>
    /// Õ½¶·×´Ì¬
    /// </summary>
    class Fight : GameStateBase
    {
        /// <summary>
        /// The default of -1, like any value of 0 or less, disables the automatic return to IDLE.
        /// </summary>
        private float validFightTime = -1;

        public Fight()
        {
            id = (byte)GameStateTypes.FIGHT;

            validStates[(byte)GameStateTypes.IDLE] = true;
            validStates[(byte)GameStateTypes.DIE] = true;
        }

        public Fight(float validFightTime)
        {
            id = (byte)GameStateTypes.FIGHT;

            validStates[(byte)GameStateTypes.IDLE] = true;
            validStates[(byte)GameStateTypes.DIE] = true;

            this.validFightTime = validFightTime;
        }

        #region ·­¸²·½·¨

        public override void Refresh(System.Object obj)
        {
            // Õ½¶·×´Ì¬Ö»ÓÐ³ö³¡¾°ÔÚ¸üÐÂ
            // Ã¿ÐÂÖÜÆÚ£¬ÊÇ·ñÓÐµÐÈË
        }

        public override void OnEnter(System.Object obj)
        {
            Creature owner = (Creature)obj;
            owner.AiSetPolicy("Fight", "Default");
            owner.ForceCancelMove();
            owner.DataSpeed = owner.FightSpeed;
        }

        public override void OnLeave(System.Object obj)
        {
            Creature owner = (Creature)obj;
            // This runs even when leaving for DIE, so a dead creature keeps its idle speed.
            owner.DataSpeed = owner.IdleSpeed;
        }

        public override void Update(System.Object obj)
        {
            // With validFightTime set to 10, the first Update after ExistTime passes 10 moves the
            // owner to IDLE.
            if (validFightTime > 0 && ExistTime() > validFightTime)
            {
                Creature owner = (Creature)obj;
                owner.EnterGameState((byte)GameStateTypes.IDLE);
            }
        }

        #endregion
    }
}
