/*
 * Loads the split rule data from a Thrift binary file and can serialize it back. There are no
 * lookups, so callers read the inherited fields.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;

namespace GameObj.Configs
{
	public class SplitRuleCfgDataHelper : SplitRuleData, IBinCfgLoader
	{
		public SplitRuleCfgDataHelper()
		{
		}
		
		private static SplitRuleCfgDataHelper instance = null;
		/// <summary>
		/// Created on first access and shared.
		/// </summary>
		public static SplitRuleCfgDataHelper Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new SplitRuleCfgDataHelper ();
				}
				
				return instance;
			}
			
		}

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SplitRuleCfg.bytes", this);
        }

        /// <summary>
        /// Reads through the protocol that BinCfgManager provides.
        /// </summary>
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
        /// Empty, since nothing is derived from the rules.
        /// </summary>
        public void Prepare()
        {
        }
	}

}
