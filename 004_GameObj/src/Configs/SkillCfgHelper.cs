/*
 * Singleton config tables for skills. SkillCfgHelper lazily wraps raw skill records into prepared
 * SkillCfgDataHelper objects and prepares sub-skills recursively. The other five helpers (combo,
 * power store, learn, open, upgrade) are plain keyed lookups over their deserialized tables. Each
 * class loads its own file under DataConfig through BinCfgManager, reads with the protocol from
 * BinCfgManager.GetProtocol, and writes back with the Thrift binary protocol. The parameterless
 * Prepare of each of these six classes is empty.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    public class SkillCfgHelper : SkillCfg, IBinCfgLoader
    {
        private static SkillCfgHelper instance;
        private Map<int, SkillCfgDataHelper> Datas = new Map<int, SkillCfgDataHelper>();

        public SkillCfgHelper() { }

        static public SkillCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SkillCfgHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// On a miss this prepares the skill and looks again. For an unknown id, GetData logs and
        /// null is returned, and the lookup and log repeat on every call.
        /// </summary>
        public SkillCfgDataHelper Get(int skillID)
        {
            SkillCfgDataHelper cfg = null ;
            if (!Datas.TryGetValue(skillID, out cfg))
            {
                Prepare(skillID);
                Datas.TryGetValue(skillID, out cfg);
            }
            return cfg;
        }

        private SkillCfgData GetData(int skillID)
        {
            SkillCfgData crv = null;
            if (!skills_data_.TryGetValue(skillID, out crv))
            {
                DebugHelper.Log("skillID  " + skillID + "not found.");
            }
            return crv;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SkillCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            TProtocol iprot = BinCfgManager.GetProtocol(bytes);
            Read(iprot);
        }

        /// <summary>
        /// Prepared helpers share records with skills_data_, so an already prepared skill
        /// serializes with its effect, die-policy and level collections cleared and its stage
        /// strings nulled.
        /// </summary>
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

        public void Prepare(int skillID)
        {
            if (Datas.ContainsKey(skillID))
            {
                return;
            }
            var cfg = GetData(skillID);
            if (cfg == null)
            {
                return;
            }
            var cfgHelper = new SkillCfgDataHelper(cfg);
            // The skill is cached before its sub-skills are prepared. This lets the ContainsKey
            // check above end cycles. If A lists B and B lists A, Prepare(A) adds A, recurses into
            // B, adds B, and the recursive Prepare(A) returns at once.
            Datas.Add(skillID, cfgHelper);
            cfgHelper.Prepare();
            // 子技能
            {
                // Only the keys of sub_skills_ are used, as skill ids; the values are ignored.
                var it = cfgHelper.data.sub_skills_.GetEnumerator();
                while(it.MoveNext())
                {
                    Prepare(it.Current.Key);
                }
            }
        }
    }

    public class SkillComboCfgHelper : SkillComboCfg, IBinCfgLoader
    {
        private static SkillComboCfgHelper instance;
        public SkillComboCfgHelper() { }

        /// <summary>
        /// Unlike the other helpers here, this instance can be replaced through the setter.
        /// Assigning null makes the next get create a new, empty helper.
        /// </summary>
        public static SkillComboCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SkillComboCfgHelper();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }


        public SkillComboCfgData Get(int skillID)
        {
            SkillComboCfgData crv = null ;
            skill_combos_data_.TryGetValue(skillID, out crv);
            return crv;
        }

        /// <summary>
        /// Returns the follow-up skill id for an op type, or 0 when the skill has no combo record
        /// or no entry for that type.
        /// </summary>
        public int GetNextSkill(int skillID, SkillOpTypes nextType)
        {
            SkillComboCfgData cfg = Get(skillID);
            if (cfg == null)
            {
                return 0;
            }
            int nextSkillID;
            // The enum is cast through int to sbyte to match the map's key type. An underlying
            // value outside -128..127 would wrap to a different key.
            if (!cfg.next_skills_.TryGetValue((sbyte)(int)nextType, out nextSkillID))
            {
                return 0;
                   
            }
            return nextSkillID;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SkillComboCfg.bytes", this);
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

    public class PowerStoreCfgHelper : PowerStoreCfg, IBinCfgLoader
    {
        private static PowerStoreCfgHelper instance;
        public PowerStoreCfgHelper() { }

        public static PowerStoreCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PowerStoreCfgHelper();
                }
                return instance;
            }
        }

        public PowerStoreCfgData Get(int skillID)
        {
            PowerStoreCfgData crv = null;
            power_store_data_.TryGetValue(skillID, out crv);
            return crv;
        }

        /// <summary>
        /// Same pattern as the combo lookup, but keyed by power store level. It returns 0 on either
        /// kind of miss.
        /// </summary>
        public int GetNextSkill(int skillID, sbyte powerStoreLevel)
        {
            PowerStoreCfgData cfg = Get(skillID);
            if (cfg == null)
            {
                return 0;
            }
            int nextSkillID;
            if (!cfg.next_skills_.TryGetValue(powerStoreLevel, out nextSkillID))
            {
                return 0;
            }
            return nextSkillID;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/PowerStoreCfg.bytes", this);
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

    public class SkillLearnCfgHelper : SkillLearnCfg, IBinCfgLoader
    {
        private static SkillLearnCfgHelper instance;
        public SkillLearnCfgHelper() { }

        public static SkillLearnCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SkillLearnCfgHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// The miss is logged only when DebugHelper.IsDebugMode is set; the null is returned either
        /// way.
        /// </summary>
        public SkillLearnCfgData Get(int skillID)
        {
            SkillLearnCfgData crv = null;
            if (!learnup_data_.TryGetValue(skillID, out crv))
            {
                if(DebugHelper.IsDebugMode)
                {
                    CoreSystem.Assistant.DebugHelper.Log("SkillLearnCfg  " + skillID + "not found.");
                }
            }
            return crv;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SkillLearnCfg.bytes", this);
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

    public class SkillOpenCfgHelper : SkillOpenCfg, IBinCfgLoader
    {
        private static SkillOpenCfgHelper instance;
        public SkillOpenCfgHelper() { }

        public static SkillOpenCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SkillOpenCfgHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Keyed by the skill op value; it logs on a miss and returns null.
        /// </summary>
        public SkillOpenCfgData Get(sbyte skillOp)
        {
            SkillOpenCfgData crv = null;
            if (!data_.TryGetValue(skillOp, out crv))
            {
                DebugHelper.Log("SkillOpenCfg  " + skillOp + "not found.");
            }
            return crv;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SkillOpenCfg.bytes", this);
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

    public class SkillUpgradeCfgHelper : SkillUpgradeCfg, IBinCfgLoader
    {
        private static SkillUpgradeCfgHelper instance;

        public SkillUpgradeCfgHelper() { }

        static public SkillUpgradeCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SkillUpgradeCfgHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Logs on a miss and returns null. Note that this table loads from SkillUpgrade.bytes.
        /// </summary>
        public SkillUpgradeCfgData Get(int skillID)
        {
            SkillUpgradeCfgData crv = null;
            if (!upgrade_data_.TryGetValue(skillID, out crv))
            {
                CoreSystem.Assistant.DebugHelper.Log("skillID  " + skillID + "not found.");
            }
            return crv;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SkillUpgrade.bytes", this);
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
