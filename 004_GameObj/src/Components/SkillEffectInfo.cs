using CoreSystem.Action;
using CoreSystem.Basis;
using CoreSystem.UnitFsm;
using EngineCommon.Basis;
using EngineCommon.Log;
using EngineCommon.Sound;
using GameData.DataDefs;
using GameData.Definition;
using GameObj.Assistant;
using GameObj.Configs;
using GameObj.Interfaces;
using UnityEngine;

namespace GameObj.Components
{
    struct SkillEffectInfo
    {
        /// <summary>
        /// Pairs a timer with the effect it plays, so the two can be cancelled together.
        /// </summary>
        public ulong timerID;
        public uint effectID;
    }
}
