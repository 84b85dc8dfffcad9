using GameData.DataDefs;
using CoreSystem.Basis;
using Thrift.Transport;
using Thrift.Protocol;

namespace GameObj.Configs
{
    /// <summary>
    /// 获取特效回调
    /// </summary>
    public delegate EffectCfgDataHelper GetEffectHandler(int id);

}
