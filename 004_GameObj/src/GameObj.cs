/*
 * Shared enumerations for game objects: how far an object's assets have loaded, which kind of
 * object it is, what a move heads for, NPC kinds, and the actions a limit can apply to.
 */
using CoreSystem.Asset;
using CoreSystem.Basis;
using EngineCommon.Basis;
using GameData.DataDefs;
using GameObj.Assistant;
using GameObj.Components;
using GameObj.Configs;
using GameObj.Interfaces;
using UnityEngine;

namespace GameObj
{
    /// <summary>
    /// 资源状态
    /// </summary>
    public enum AssetStatus
    {
        WAIT_LOAD = 0,		//等待加载
        LOADING = 1,	//加载中
        LOADED = 2,	//加载完成
    }

    /// <summary>
    /// 游戏对象类型
    /// </summary>
    public enum ObjectTypes
    {
        OBJECT_ITEM = 0,
        OBJECT_PLAYER = 1,//玩家
        OBJECT_NPC = 2,
        OBJECT_SERVANT = 3, //部将（怪物）
        /// <summary>
        /// MAX follows the last real type, so it equals the number of object types, four.
        /// </summary>
        MAX = 4,
    }

    /// <summary>
    /// 目标类型
    /// </summary>
    public enum MoveTargetType
    {
        NONE = 0,
        NPC = 1,
        POS = 2,
    }

    public enum NpcTypes
    {
        MONSTER = 0,
        FUNCNPC = 1,
        MAX = 2,
        /// <summary>
        /// FUNCTIONAL_NPC is an alias for FUNCNPC, value one. It is declared after MAX, so MAX
        /// still equals two.
        /// </summary>
        FUNCTIONAL_NPC = FUNCNPC,
    }

    public enum LimitTypes
    {
        MOVE = 0,
        PLAY_SKILL = 1,
        USE_ITEM = 2,
        HURT = 3,
        RECOVERY = 4,	//是否能回复
        /// <summary>
        /// MAX takes the next value, five, which is the count of limit kinds.
        /// </summary>
        MAX,
    }
}
