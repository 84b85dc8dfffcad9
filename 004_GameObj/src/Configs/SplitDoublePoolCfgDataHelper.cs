/*
 * Loads the split double reward pool data from a Thrift binary file and can serialize it back. It
 * offers no lookups, so callers use the inherited fields.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;

namespace GameObj.Configs
{
	public class SplitDoublePoolCfgDataHelper : SplitDoubleRewardPoolData, IBinCfgLoader
	{
		public SplitDoublePoolCfgDataHelper()
		{
		}
		
		private static SplitDoublePoolCfgDataHelper instance = null;
		/// <summary>
		/// Created lazily and shared by all callers.
		/// </summary>
		public static SplitDoublePoolCfgDataHelper Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new SplitDoublePoolCfgDataHelper ();
				}
				
				return instance;
			}
			
		}

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SplitDoublePoolData.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        /// <summary>
        /// Writes the current fields with Thrift's binary protocol, mirroring the read in
        /// OnDataLoaded.
        /// </summary>
        public byte[] ToBytes()
        {
            TMemoryBuffer buf = new TMemoryBuffer();
            TBinaryProtocol proto = new TBinaryProtocol(buf);
            Write(proto);
            return buf.GetBuffer();
        }

        public void Prepare()
        {
        }
	}
}
