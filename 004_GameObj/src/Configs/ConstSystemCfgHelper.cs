/*
 * Lazily created singleton over the ConstSystemData record that fills its fields from Thrift
 * binary data and serves system message text by ID. Instance has no setter, so the first created
 * object stays for the program's life.
 */
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using CSSystem = System;

namespace GameObj.Configs
{
    public class ConstSystemCfgHelper : ConstSystemData, IBinCfgLoader
    {
        static ConstSystemCfgHelper instance = null;
        public static ConstSystemCfgHelper Instance
        {
            get
            {
            	if (null == instance)
            	{
					instance = new ConstSystemCfgHelper();
				}

				return instance;
            }
        }

        public void Load()
        {
			BinCfgManager.Load("DataConfig/ConstSystemData.bytes", this);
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

        /// <summary>
        /// Any exception thrown by the lookup is swallowed and turned into null, so an unknown ID
        /// reaches the caller as null rather than as an error.
        /// </summary>
        public string GetConstSystemMsg(long id)
        {
            try
            {
                return system_tips_[id];
            }
            catch
            {
                return null;
            }
        }
        
        public void Prepare()
        {
        }
    }
}
