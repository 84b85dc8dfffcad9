/*
 * Task states stored in one byte, with three base values 0, 1 and 2; every later name is an alias
 * of one of them.
 */
using CoreSystem.Basis;
using EngineCommon.Basis;
using GameCommon;
using GameObj.Configs;
using GameObj.Interfaces;
using UnityEngine;

namespace GameObj.Components
{
    public enum ObtainTaskTypeEnum : byte{

        CAN_RECEIVE,
        OBTAIND,
        CAN_DELIVER,
        /// <summary>
        /// Aliases share numbers, so Accepted and Can_Accept both equal CAN_RECEIVE, zero, and
        /// cannot be told apart at run time.
        /// </summary>
        Accepted = CAN_RECEIVE,
        Submit = CAN_DELIVER,
        Can_Accept = CAN_RECEIVE,
        Can_Complete = OBTAIND,
        Can_Submit = CAN_DELIVER,
    }
}
