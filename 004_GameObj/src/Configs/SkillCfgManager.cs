using GameData.DataDefs;
using GameData.Definition;
using CoreSystem.Basis;
using EngineCommon.Basis;
using EngineCommon.Log;
using GameCommon.Configs;
using Thrift.Transport;
using Thrift.Protocol;

namespace GameObj.Configs
{
}
