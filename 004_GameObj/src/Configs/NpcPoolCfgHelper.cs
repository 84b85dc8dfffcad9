/*
 * Loads NPC pools and picks random NPCs from them to fill in spawn settings. Prepare wraps each
 * npc_lib entry in an NpcPoolHelper and stores it in datas under the pool id. Get looks one up,
 * and calling PerduceNpc on it draws an NPC and merges it with a pool spawn entry.
 */
using System;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;
using CoreSystem.Basis;

namespace GameObj.Configs
{
	public class NpcPoolHelper : NpcPool
	{
		/// <summary>
		/// The pool the picks come from; the helper methods read this field rather than the
		/// inherited fields.
		/// </summary>
		public NpcPool data;

		private static readonly Random sharedRandom = new Random ();

		public NpcPoolHelper(NpcPool cfg)
		{
			data = cfg;
		}

		/// <summary>
		/// Uniform pick over npc_pool; an empty pool makes the indexer throw. One shared Random is
		/// used across calls.
		/// </summary>
		public NpcItem Perduce()
		{
			Random rd = sharedRandom;
			// The upper bound of Next is exclusive, so indices run from 0 to Count - 1.
			int index = rd.Next (0, data.npc_pool.Count);
			NpcItem retValue = data.npc_pool [index];
			return retValue;
		}

		public NpcSpawnCfg PerduceNpc(NpcPoolSpawnCfg npc)
		{
			NpcSpawnCfg spCfg = new NpcSpawnCfg ();
			NpcItem npcitem = Perduce ();
			// Only the AI and class ids come from the random pick; batch, camp, org, position,
			// talk and direction come from the spawn entry.
			spCfg.ai_id_ = npcitem.ai_id;
			spCfg.class_id_ = npcitem.class_id;
			spCfg.batch_id_ = npc.batch_id_;
			spCfg.camp_ = npc.camp_;
			spCfg.org_id_ = npc.org_id_;
			spCfg.pos_ = npc.pos_;
			spCfg.talk_id_ = npc.talk_id_;
			spCfg.direction_ = npc.direction_;
			return spCfg;
		}
	}

	public class NpcPoolCfgHelper : NpcLib, IBinCfgLoader
	{
		private static  NpcPoolCfgHelper instance;

	    public Map<short, NpcPoolHelper> datas = new Map<short, NpcPoolHelper>(0);

		public NpcPoolCfgHelper ()
		{
		}

		public static NpcPoolCfgHelper Instance 
        {
			get
            {
			    if(instance == null)
                    instance = new NpcPoolCfgHelper();

                return instance;
			}
		}

		public NpcPoolHelper Get(short PoolID)
		{
			NpcPoolHelper retValue = null;
			if(!datas.TryGetValue(PoolID, out retValue))
			{
				// A missing pool is logged and null is returned, so callers must check the result.
				DebugHelper.Log("npc pool id = " + PoolID + "not found.");
			}
			return retValue;
		}

        public void Load()
        {
            BinCfgManager.Load("DataConfig/NpcLib.bytes", this);
            
        }

		public void OnDataLoaded(byte[] bytes)
		{
		    Read(BinCfgManager.GetProtocol(bytes));
		}

        public byte[] ToBytes()
        {
            TMemoryBuffer buf = new TMemoryBuffer();
            TBinaryProtocol proto = new TBinaryProtocol(buf);
            Write(proto);
            return buf.GetBuffer();
        }

        public void Prepare()
        {
            npc_lib.Begin ();
            while(npc_lib.Next())
            {
                NpcPoolHelper hep = new NpcPoolHelper(npc_lib.Value);
                datas.Add(npc_lib.Key, hep);
            }
        }
	}
}
