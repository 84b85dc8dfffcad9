/*
 * Holds the hot-activity table read from a Thrift binary file and looks entries up by int key.
 * Load hands the path and this loader to BinCfgManager, and OnDataLoaded reads the fields straight
 * from a memory buffer with the binary protocol.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;
using CoreSystem.Basis;

namespace GameObj.Configs
{
	public class HotActivityCfgDataHelper : HotActivityCfgData, IBinCfgLoader
	{
        static private HotActivityCfgDataHelper instance = null;

        public HotActivityCfgDataHelper ()
        {
        }
        static public HotActivityCfgDataHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new HotActivityCfgDataHelper();
                }

                return instance;
            }
        }

        public HotActivity Get(int key)
        {
            try
            {
                // Any exception from the lookup, such as a missing key, is swallowed and reported
                // as null, so callers must check for null.
                return data_[key];
            }
            catch
            {
                return null;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/HotActivityCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] byteBuff)
        {
            TMemoryBuffer buf = new TMemoryBuffer(byteBuff);
            TBinaryProtocol proto = new TBinaryProtocol(buf);
            Read(proto);
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer buf = new TMemoryBuffer();
            TBinaryProtocol proto = new TBinaryProtocol(buf);
            Write(proto);
            return buf.GetBuffer();
        }

        /// <summary>
        /// Nothing is derived here; the table is used as read.
        /// </summary>
        public void Prepare()
        {
        }
	}
}
