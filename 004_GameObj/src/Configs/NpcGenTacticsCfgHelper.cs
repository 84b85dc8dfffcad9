/*
 * Loads NPC generation tactics grouped by spawn pool, and in Prepare flattens them into
 * poolTactics, keyed by a combined pool and tactic id. Prepare must run after the fields are read,
 * because it walks npc_tactics_ and each pool's npcspawns_.
 */
using System;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;
using CoreSystem.Basis;

namespace GameObj.Configs
{
	public class NpcGenTacticsCfgHelper : NpcGeneratorTacticsCfg, IBinCfgLoader
	{
		private static NpcGenTacticsCfgHelper instance;
		private Map<int, NpcGenTactic> poolTactics = new Map<int, NpcGenTactic>(0);
		public NpcGenTacticsCfgHelper()
		{
		}

		public static NpcGenTacticsCfgHelper Instance 
        {
			get
            {
			    if(instance == null)
                    instance = new NpcGenTacticsCfgHelper();

                return instance;
			}
		}

        public void Load()
        {
            BinCfgManager.Load("DataConfig/NpcGenTacticsCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read (BinCfgManager.GetProtocol (bytes));
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer buf = new TMemoryBuffer();
            TBinaryProtocol proto = new TBinaryProtocol(buf);
            Write(proto);
            return buf.GetBuffer();
        }

        public int MakePoolTacticsKey(short poolID, short tacticID)
        {
            int key = 0;
            // The pool id goes into the high 16 bits and the tactic id into the low 16 bits. For
            // pool 3 and tactic 5: 3 << 16 = 196608, and OR 5 gives 196613. This split holds for
            // non-negative ids.
            key = (key | Convert.ToInt32(poolID)) << 16 | Convert.ToInt32(tacticID);
            return key;
        }

        public void Prepare()
        {
            Map<short, TacticsNpcSpawnPool>.Enumerator pool = npc_tactics_.GetEnumerator();
            while (pool.MoveNext())
            {
                Map<short, NpcGenTactic>.Enumerator pst = pool.Current.Value.npcspawns_.GetEnumerator();
                while (pst.MoveNext())
                {
                    int key = MakePoolTacticsKey(pool.Current.Key, pst.Current.Key);
                    poolTactics[key] = pst.Current.Value;
                }
            }
        }
	}
}
