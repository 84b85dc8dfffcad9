/*
 * Loads the per-level attribute table from a Thrift binary file and looks up a level's attributes.
 * Only the loader methods and Get act on the table; Prepare derives nothing.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;
using CoreSystem.Basis;
namespace GameObj.Configs
{
	public class LevelAttrCfgHelper : LevelAttrCfg, IBinCfgLoader
	{
		public LevelAttrCfgHelper()
		{
		}

		private static LevelAttrCfgHelper instance = null;
		/// <summary>
		/// Shared instance, created lazily.
		/// </summary>
		public static LevelAttrCfgHelper Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new LevelAttrCfgHelper ();
				}

				return instance;
			}
			
		}

        public void Load()
        {
            BinCfgManager.Load("DataConfig/LevelAttrCfg.bytes", this);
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

        public void Prepare()
        {
        }

        public LevelAttrData Get(short level)
        {
            LevelAttrData retValue=null;
            // TryGetValue leaves retValue null when the level is absent, so an unconfigured level
            // returns null rather than throwing.
            data_.TryGetValue(level, out retValue);
            return retValue;
        }
	}
}
