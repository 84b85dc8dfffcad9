/*
 * Preparation state. Entering only switches the owner's AI to the Prepare policy, and IDLE is the
 * single state that may follow.
 */
using System;

using GameObj;
using GameObj.Components;

namespace GameObj.GameStates
{
    /// <summary>
    /// ×¼±¸×´Ì¬
    /// </summary>
    class Prepare : GameStateBase
    {
        public Prepare()
        {
            id = (byte)GameStateTypes.PREPARE;

            validStates[(byte)GameStateTypes.IDLE] = true;
        }

        #region ·­¸²·½·¨

        public override void OnEnter(System.Object obj)
        {
            Creature owner = (Creature)obj;
            owner.AiSetPolicy("Prepare", "Default");
        }

        #endregion
    }
}
