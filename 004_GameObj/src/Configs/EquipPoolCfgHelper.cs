/*
 * Lazily created singleton over the EquipPoolCfg record that supports loading from and saving to
 * Thrift binary data. It offers no lookups of its own, so callers read the inherited fields
 * directly.
 */
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using CSSystem = System;

namespace GameObj.Configs
{
    public class EquipPoolCfgHelper : EquipPoolCfg, IBinCfgLoader
    {
        static EquipPoolCfgHelper instance = null;
        public static EquipPoolCfgHelper Instance
        {
            get
            {
                if (null == instance)
                {
                    instance = new EquipPoolCfgHelper();
                }

                return instance;
            }
        }
        
        public void Load()
        {
			BinCfgManager.Load("DataConfig/EquipPoolCfg.bytes", this);
        }
        
        public void OnDataLoaded(byte[] bytes)
        {
			// Read consumes the protocol that BinCfgManager builds over the given bytes and fills
			// the inherited fields.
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
