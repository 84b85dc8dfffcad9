/*
 * Two value types: a client buff paired with its duration value, and an event callback stored
 * together with the argument array to call it with.
 */
using CoreSystem.Basis;
using EngineCommon.Basis;
using GameData.DataDefs;
using GameObj.Components;
using GameObj.Configs;
using GameObj.Interfaces;
using UnityEngine;

namespace GameObj.Components
{
    //回合类型的预缓冲，完结后挂载到creature上
    public struct BuffRoundGuest
    {
        public int val; //buff时长
        public ClientBuffData buff;
    }

    //保存最新的时间轴事件
    public struct EventRestoreInfo
    {
        public EventCallType func;
        public object[] parameters;
    }
}
