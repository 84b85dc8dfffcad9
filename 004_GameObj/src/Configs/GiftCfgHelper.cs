/*
 * Holds the gift config as one lazily created shared instance. Bytes are read into the inherited
 * fields through BinCfgManager.GetProtocol and written back by ToBytes with Thrift's binary
 * protocol, and Prepare builds nothing extra.
 */
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    public class GiftCfgHelper : GiftCfg ,IBinCfgLoader
    {
        private static GiftCfgHelper instance;
        public GiftCfgHelper() { }

        public static GiftCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GiftCfgHelper();
                }
                return instance;
            }
        }
        /// <summary>
        /// Looks the key up in gift_cfg_map; any exception there, such as a missing key, is
        /// swallowed and null is returned, so callers must check for null.
        /// </summary>
        public GiftCfgData Get(int key_) {
            try
            {
                return gift_cfg_map[key_];
            }
            catch {
                return null;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/GiftCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer memoryBuffer = new TMemoryBuffer();
            TBinaryProtocol protocol = new TBinaryProtocol(memoryBuffer);
            Write(protocol);
            return memoryBuffer.GetBuffer();
        }

        public void Prepare()
        {
        }
    }
}
