/*
 * Loads the secret commodity data from a Thrift binary file and can write it back in the same
 * binary form. There are no lookups, so callers read the inherited fields.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;
using CoreSystem.Basis;

namespace GameObj.Configs
{
	public class SecretCommodityCfgDataHelper : SecretCommodityData, IBinCfgLoader
	{
        public SecretCommodityCfgDataHelper()
		{
		}

		private static SecretCommodityCfgDataHelper instance = null;
		/// <summary>
		/// Created on first access and shared by all callers.
		/// </summary>
		public static SecretCommodityCfgDataHelper Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new SecretCommodityCfgDataHelper ();
				}

				return instance;
			}
			
		}

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SecretCommodityCfg.bytes", this);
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

        /// <summary>
        /// Nothing is derived after reading.
        /// </summary>
        public void Prepare()
        {
        }
	}
}
