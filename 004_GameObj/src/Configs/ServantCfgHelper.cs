/*
 * Singleton over the deserialized servant table. It offers keyed lookups by class id, by quality
 * and level, by recruit index and by role id, plus two in-order scans of the rune table. A missed
 * lookup returns null or 0, some of them after logging. Loading and serialization go through
 * BinCfgManager and the Thrift binary protocol.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    public class ServantCfgHelper : ServantCfg, IBinCfgLoader
    {
        private static ServantCfgHelper instance;

        public ServantCfgHelper() { }

        static public ServantCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ServantCfgHelper();
                }
                return instance;
            }
        }

        public ServantAttrCfg GetAttrCfg(short classID)
        {
            ServantAttrCfg item = null;
            attr_base_cfgs_.TryGetValue(classID, out item);
            if (item == null)
            {
                DebugHelper.Log("servant class ID = " + classID + "attr tabel not find");
            }
            return item;
        }

        /// <summary>
        /// Returns 0 when the class has no offline entry.
        /// </summary>
        public int GetAI(short classID)
        {
            ServantOfflineData item;
            if(servants_offline_.TryGetValue(classID, out item))
            {
                return item.ai_id_;
            }
            return 0;
        }

        public int GetLevelUpExpr(byte quality, ushort level)
        {
            // Packs quality into bits 16 and up and level into the low 16 bits. For example,
            // quality 3 and level 25 give (3<<16)|25 = 196633. Because level is a ushort, the two
            // parts never overlap. A missing key leaves the result at 0.
            int key = (quality << 16) | level;
            int item = 0;
            level_up_expr_cfgs_.TryGetValue(key, out item);
            return item;
        }

        /// <summary>
        /// Scans the rows in order and keeps the last one whose level_ is at or below level,
        /// stopping at the first row above it. With row levels [1,10,20], level 15 returns the row
        /// for 10. Row 0 is returned whenever level is below row 1, and the list must hold at least
        /// one row.
        /// </summary>
        public ServantRuneCfgData GetServantRuneLimit(short level)
        {
            ServantRuneCfgData data = servant_rune_cfg_[0];
            for(int i = 1; i < servant_rune_cfg_.Count;i++)
            {
                if(level >= servant_rune_cfg_[i].level_)
                {
                    data = servant_rune_cfg_[i];
                }
                else
                {
                    return data;
                }
            }
            return data;
        }

        /// <summary>
        /// Returns level_ from the first row whose fight_out_count_ (type 0) or assist_out_count_
        /// (type 1) equals count. Any other type, or no match, gives 0.
        /// </summary>
        public short GetLimitOpenLevel(int count, int type)
        {
            for(int i = 0; i < servant_rune_cfg_.Count; ++i)
            {
                if(type == 0)
                {             
                       if(servant_rune_cfg_[i].fight_out_count_ == count)
                       return servant_rune_cfg_[i].level_;
                }
                else if(type == 1)
                {
                      if(servant_rune_cfg_[i].assist_out_count_ == count)
                       return servant_rune_cfg_[i].level_;
                }
            }
            return 0;
        }

        public ServantRecruitData GetServantRecruitData(sbyte index)
        {
            ServantRecruitData data = null;
            recruit_data_cfg_.TryGetValue(index, out data);
            if(data == null)
            {
                DebugHelper.Log("servant recruit data =" + index  + "is not found");
            }
            return data;
        }

        /// <summary>
        /// Linear scan that returns the first entry with a matching class_id_, or null.
        /// </summary>
        public ServantExtraDetail GetServantExtraDetail(short classID)
        {
            for(int i = 0; i < servant_extra_detail_.Count; i++)
            {
                if(servant_extra_detail_[i].class_id_ == classID)
                {
                    return servant_extra_detail_[i];
                }
            }
            return null;
        }

        public ServantRoleCfgData GetRoleCfg(int roleID)
        {
            ServantRoleCfgData data = null;
            role_cfgs_.TryGetValue(roleID, out data);      
            return data;
        }

        public void Load() 
        {
            BinCfgManager.Load("DataConfig/ServantCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {           
            TProtocol iprot = BinCfgManager.GetProtocol(bytes);
            Read(iprot);
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer trans = new TMemoryBuffer();
            TBinaryProtocol tp = new TBinaryProtocol(trans);
            Write(tp);
            return trans.GetBuffer();
        }

        public void Prepare()
        {
        }
    }
}
