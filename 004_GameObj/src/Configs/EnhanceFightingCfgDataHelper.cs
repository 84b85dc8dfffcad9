/*
 * Lazily created singleton over the EnhanceFightingCfgData record that loads its fields from
 * Thrift binary data and returns the list of EnhanceFighting entries stored under a signed byte
 * key. Unlike its sibling helpers, OnDataLoaded builds its own memory transport and protocol
 * instead of asking BinCfgManager for one.
 */
using System.Collections.Generic;
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using CSSystem = System;

namespace GameObj.Configs
{
    public class EnhanceFightingCfgDataHelper : EnhanceFightingCfgData, IBinCfgLoader
    {
        static EnhanceFightingCfgDataHelper instance = null;

        public static EnhanceFightingCfgDataHelper Instance
        {
            get
            {
                if (null == instance)
                {
                    instance = new EnhanceFightingCfgDataHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Any exception from the lookup, such as one for an absent key, is caught, and null is
        /// returned, so callers see null rather than an error.
        /// </summary>
        public List<EnhanceFighting> Get(sbyte key)
        {
            try
            {
                return data_[key];
            }
            catch
            {
                return null;
            }
        }
		
		public void Load()
		{
			BinCfgManager.Load("DataConfig/EnhanceFightingCfg.bytes", this);
		}
        
        public void OnDataLoaded(byte[] byteBuff)
		{
			// The bytes are read directly through an in-memory Thrift transport wrapped in a
			// binary protocol, which Read then consumes.
			TMemoryBuffer m_Buffer = new TMemoryBuffer(byteBuff);
			TBinaryProtocol proto = new TBinaryProtocol(m_Buffer);
			Read(proto);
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
