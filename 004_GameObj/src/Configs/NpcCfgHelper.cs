/*
 * Singleton over NPC configuration from DataConfig/NpcCfg.bytes. It exposes NPC class rows,
 * per-level skill damage rates and attribute fix records, each looked up in its own map.
 */
using CoreSystem.Assistant;

// **注意* 不要修改此类内容 会被工具冲掉

namespace GameObj.Configs
{
    public class NpcCfgHelper : NpcCfg, IBinCfgLoader
    {
        private static NpcCfgHelper instance = null;
        public NpcCfgHelper()
        {

        }
        public static NpcCfgHelper Instance
        {
            get
            {
                if (NpcCfgHelper.instance == null)
                {
                    NpcCfgHelper.instance = new NpcCfgHelper();
                }
                return NpcCfgHelper.instance;
            }
        }

        /// <summary>
        /// Returns the same map that Get reads from.
        /// </summary>
        public CoreSystem.Basis.Map<short, NpcClassData> Datas
        {
            get { return npc_class_data_map_; }
        }

        /// <summary>
        /// A level missing from npc_skill_hurt_rate_ gives 1 rather than 0; a level that is present
        /// returns its stored rate.
        /// </summary>
        public double GetNpcSkillHurtRate(short level)
        {
            double relValue = 0;
            if (!npc_skill_hurt_rate_.TryGetValue(level, out relValue))
            {
                return 1;
            }
            return relValue;
        }

        /// <summary>
        /// Returns null without logging when the fix id is absent.
        /// </summary>
        public NpcAttrFixCfg GetNpcAttrFixData(short attr_fix_id)
        {
            NpcAttrFixCfg npcAttrFixCfg = null;
            this.npc_attr_fix_cfg_.TryGetValue(attr_fix_id, out npcAttrFixCfg);
            return npcAttrFixCfg;
        }

        /// <summary>
        /// Logs and returns null for an unknown NPC class id.
        /// </summary>
        public NpcClassData Get(short classID)
        {
            NpcClassData classData = null;
            if (false == this.npc_class_data_map_.TryGetValue(classID, out  classData))
            {
                DebugHelper.Log("npc class id = " + classID + "not found.");
            }
            return classData;
        }

        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/NpcCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            Thrift.Transport.TMemoryBuffer tMemBuf = new Thrift.Transport.TMemoryBuffer();
            Thrift.Protocol.TBinaryProtocol tProtocol = new Thrift.Protocol.TBinaryProtocol(tMemBuf);
            Write(tProtocol);
            return tMemBuf.GetBuffer();
        }

        public void Prepare()
        {
        }
    }
}
