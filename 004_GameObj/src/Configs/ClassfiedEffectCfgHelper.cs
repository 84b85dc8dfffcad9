/*
 * Lazily created singleton that adds binary loading and lookup to the ClassfiedEffectCfg record it
 * extends. Load passes the data file path and this loader to BinCfgManager. OnDataLoaded fills the
 * inherited fields from the given bytes through Read. Get answers lookups by servant class ID, and
 * ToBytes writes the current fields back out with the Thrift binary protocol.
 */
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using GameObj;
using EngineCommon.Assistant;
using CSSystem = System;

namespace GameObj.Configs
{
    public class ClassfiedEffectCfgHelper : ClassfiedEffectCfg, IBinCfgLoader
    {
        static ClassfiedEffectCfgHelper instance = null;

        /// <summary>
        /// The setter can replace the shared instance; assigning null makes the next get build a
        /// fresh, unloaded one.
        /// </summary>
        public static ClassfiedEffectCfgHelper Instance
        {
            get
            {
                if (null == instance)
                {
                    instance = new ClassfiedEffectCfgHelper();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }


        /// <summary>
        /// A missing ID yields null, since TryGetValue leaves value at its default on a miss, so
        /// callers must null-check.
        /// </summary>
        public ClassfiedEffects Get(int servantClassID)
        {
            ClassfiedEffects value = null;

            effects_.TryGetValue(servantClassID, out value);

            return value;
        }
        

        public void Load()
        {
			BinCfgManager.Load("DataConfig/ClassfiedEffectCfg.bytes", this);
        }
        
        public void OnDataLoaded(byte[] bytes)
        {
			Read(BinCfgManager.GetProtocol(bytes));
        }

		public byte[] ToBytes()
		{
			TMemoryBuffer m_Buffer = new TMemoryBuffer();
			TBinaryProtocol proto = new TBinaryProtocol(m_Buffer);
			Write(proto);

			return m_Buffer.GetBuffer();
		}

        public void Prepare()
        {
        }
    }
}
