/*
 * Assembly-internal value pairing a timer's ulong ID with a uint effect ID.
 */
using CoreSystem.Basis;
using EngineCommon.Basis;
using GameData.DataDefs;
using GameObj.Assistant;
using GameObj.Configs;
using GameObj.Interfaces;
using UnityEngine;

namespace GameObj.Components
{
    struct SkillEffectInfo
    {
        public ulong timerID;
        public uint effectID;
    }
}
