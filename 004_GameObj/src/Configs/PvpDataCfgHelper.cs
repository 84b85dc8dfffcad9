/*
 * Loads the PVP configuration from a Thrift binary file and serializes it back. There is no lookup
 * or derived data, so callers read the inherited fields directly.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;
namespace GameObj.Configs
{
	public class PvpDataCfgHelper : PvpCfgData, IBinCfgLoader
	{
		public PvpDataCfgHelper()
		{
		}
		
		private static PvpDataCfgHelper instance = null;
		/// <summary>
		/// Created lazily; all callers share this loaded instance.
		/// </summary>
		public static PvpDataCfgHelper Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new PvpDataCfgHelper ();
				}
				
				return instance;
			}
			
		}

        public void Load()
        {
            BinCfgManager.Load("DataConfig/PvpDataCfg.bytes", this);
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
        /// Empty, since nothing is derived from the loaded fields.
        /// </summary>
        public void Prepare()
        {
        }
	}

}
