/*
 * Registry of RPC handler delegates looked up by function name. Init has each RpcHandlerPool group
 * register its handlers through Add. Get later finds one by name, or writes a console message and
 * returns null when nothing is registered.
 */
using System;
using CoreSystem.Basis;

using GameObj.Configs;

namespace GameWorld.RpcHandler
{
	/// <summary>
	/// RPC 函数池
	/// </summary>
	class RpcHandleFuncsMgr : IEventPoolMgr
	{
		private static RpcHandleFuncsMgr instance = null;
		private Map<int, EventCallType> funcsMap = new Map<int, EventCallType>( );

		public RpcHandleFuncsMgr()
		{
		}

		public static RpcHandleFuncsMgr Instance
		{
			get
			{
				if ( instance == null )
				{
					instance = new RpcHandleFuncsMgr( );
				}

				return instance;
			}
		}

		public EventCallType Get( string funcName )
		{
			EventCallType fun = null;
			if ( funcsMap.TryGetValue( funcName.GetHashCode( ), out fun ) )
			{
			}
			else
			{
				Console.WriteLine( "RPC函数未实现:{0}", funcName );
			}

			return fun;
		}

		public void Add( EventCallType func )
		{
			// The key is the hash of the delegate's method name, so Get finds a handler only when
			// the RPC name equals that method name; a later delegate with the same name, or with a
			// colliding hash, replaces the earlier one.
			funcsMap[func.Method.Name.GetHashCode( )] = func;
		}

		public void Init()
		{
			RpcHandlerPool.InitActivityRpc( this );
			RpcHandlerPool.InitBagRpc( this );
			RpcHandlerPool.InitEquipGrowRpc( this );
			RpcHandlerPool.InitPlayerMatureRpc( this );
			RpcHandlerPool.InitSceneRpc( this );
			RpcHandlerPool.InitServantRpc( this );
			RpcHandlerPool.InitSkillRpc( this );
			RpcHandlerPool.InitTaskRpc( this );
			RpcHandlerPool.InitShopRpc( this );
			RpcHandlerPool.InitHegemonyRpc( this );
			RpcHandlerPool.InitCommodityRpc( this );
			RpcHandlerPool.InitEmailRpc( this );
		}
	}
}
