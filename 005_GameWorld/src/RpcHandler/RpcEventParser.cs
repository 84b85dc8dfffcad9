/*
 * Turns an RPC name and its Thrift-encoded argument bytes into an event call. The one reused 16 KB
 * buffer is reset to the incoming bytes, the binary protocol on top of it reads an object array,
 * and the base parser's GetFunc binds the name to those arguments. Because all calls share the
 * buffer and protocol, two calls must not run at the same time.
 */
using Thrift.Transport;
using Thrift.Protocol;
using GameCommon.Serialize;

namespace GameWorld.RpcHandler
{
	/// <summary>
	/// RPC 特殊状态事件解析器
	/// </summary>
	public class RpcEventParser : GameObj.Configs.EventParserBase
	{
		private static RpcEventParser instance = null;

		public static RpcEventParser Instance
		{
			get
			{
				if ( instance == null )
				{
					instance = new RpcEventParser( );
				}

				return instance;
			}
		}

		TMemoryBufferEx buffer = new TMemoryBufferEx( 1 << 14 );
		TProtocol protocol = null;

		public RpcEventParser()
		{
			protocol = new TBinaryProtocol( buffer );
		}

		public GameObj.Configs.EventCall GetRpcFunc( string funcName, TBinaryData paramsData )
		{
			buffer.Reset( paramsData );

			object[] param = null;
			VarParam.ReadArray( ref param, protocol );

			return GetFunc( funcName, param );
		}
	}
}
