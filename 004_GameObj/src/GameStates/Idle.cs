/*
 * Idle state. Entering stops along-animation slot 0 and resets the AI to the Idle policy, and
 * Renew repeats both steps when the state is renewed. From Idle, FIGHT, DIE and PREPARE are
 * allowed, and it is the only one of these states that can lead to PREPARE.
 */
using System;

using GameObj;

namespace GameObj.GameStates
{
    /// <summary>
    /// ´ý»ú×´Ì¬
    /// </summary>
    class Idle : GameStateBase
    {
        public Idle()
        {
            id = (byte)GameStateTypes.IDLE;

            validStates[(byte)GameStateTypes.FIGHT] = true;
            validStates[(byte)GameStateTypes.DIE] = true;
            validStates[(byte)GameStateTypes.PREPARE] = true;
        }

        #region ·­¸²·½·¨

        public override void Refresh(System.Object obj)
        {
            // ´ý»ú×´Ì¬£¬
        }

        public override void OnEnter(System.Object obj)
        {
            Creature owner = (Creature)obj;
            // ½¥±äÔçÏë½øÈë´ý»ú¶¯×÷£¬ÏÖÔÚ²»Ðè´Ó½»»¥¶Ë½øÈëÁË
            owner.StopAlongAnimation(0);

            // Ö÷¶¯·ûµÄ×´Ì¬Ôò±ØÐò¸´Î»²ßÂÔ£¬±»¶¯·ûÓ¦¸Ãµ½±»¶¯·ûµÄÕ½¶·×´Ì¬²ÅÐË»î
            owner.AiSetPolicy("Idle", "Default");
        }

        public override void OnLeave(System.Object obj)
        {
        }

        public override void Renew(System.Object obj, StateBase newState)
        {
            // Renew repeats the work of OnEnter, whatever the new state is.
            Creature owner = (Creature)obj;
            owner.StopAlongAnimation(0);
            owner.AiSetPolicy("Idle", "Default");
        }

        #endregion
    }
}
