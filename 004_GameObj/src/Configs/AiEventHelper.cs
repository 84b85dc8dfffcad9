using GameData.DataDefs;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 常用的Ai事件
    /// </summary>
    public delegate byte AiEventCallType(EventParams envParams, params object[] parametors);
}
