using GameData.DataDefs;
using CoreSystem.Basis;
using EngineCommon.Basis;
using Thrift.Transport;
using Thrift.Protocol;

namespace GameObj.Configs
{
}
