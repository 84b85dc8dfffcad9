/*
 * Game state ids are bytes 0 to 3, and MAX (4) sizes each state's transition table. The base class
 * checks a transition in order. A blocked target is refused and the same id is always accepted. An
 * out-of-range id is refused. Otherwise the answer comes from validStates, which each derived
 * state fills in its constructor.
 */
using System;

using GameCommon;

namespace GameObj.GameStates
{
    public class GameStateTypes
    {
        public const byte PREPARE   = 0;
        public const byte IDLE      = 1;
        public const byte FIGHT     = 2;
        public const byte DIE       = 3;

        public const byte MAX       = 4;
        /// <summary>
        /// JUST_IN is another name for IDLE, with the value 1.
        /// </summary>
        public const byte JUST_IN   = IDLE;
    }

    public class GameStateBase : StateBase
    {
        public const byte STATE_ID_IDLE = GameStateTypes.IDLE;
        public const byte STATE_ID_FIGHT = GameStateTypes.FIGHT;
        public const byte STATE_ID_DIE = GameStateTypes.DIE;
        // ÕâÀï²»×ö²Ù×÷£¬ÓÉ¾ßÌåµÄ×´Ì¬¶îÍâ´¦Àí
        protected bool[] validStates = new bool[(UInt32)GameStateTypes.MAX];

        /// <summary>
        /// For example, going from Die to Fight: the target is a Creature, so it is not blocked.
        /// The ids 3 and 2 differ, and 2 is in range. Die's validStates[2] was never set, so the
        /// transition is refused.
        /// </summary>
        public override bool Transition(System.Object obj, StateBase targetState)
        {
            if (targetState.IsBlocked(obj))
                return false;

            int stateId = targetState.ID;
            //Èç¹û×´Ì¬Ïàµ¼£¬´Ë×´Ì¬¿ÉÒÔÁ¢¼´½øÈë
            if (id == stateId)
                return true;

            if (stateId < 0 || stateId >= (int)GameStateTypes.MAX)
                return false;

            return validStates[stateId];
        }

        public override bool IsBlocked(System.Object obj)
        {
            //×÷ÓÃÔÚÄ³¸ö¶ÔÏóÉÏ£¬²»Âú×ãÌõ¼þÔòÌøÎª×èÈû
            if (!(obj is Creature))
                return true;

            return false;
        }
    }
}
