using GameData.DataDefs;
using GameData.Definition;
using CoreSystem.Basis;
using EngineCommon.Log;
using GameCommon.Configs;
using Thrift.Transport;
using Thrift.Protocol;

namespace GameObj.Configs
{
    /// <summary>
    /// 获取特效回调
    /// </summary>
    public delegate EffectCfgDataHelper GetEffectHandler(int id);

}
