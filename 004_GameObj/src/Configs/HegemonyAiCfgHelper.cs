/*
 * Holds the hegemony AI config as one lazily created shared instance. Load passes the config path
 * and this loader to BinCfgManager. OnDataLoaded reads the bytes into the inherited fields through
 * the protocol BinCfgManager supplies, and ToBytes writes them back with Thrift's binary protocol.
 * Prepare builds no derived tables.
 */
using Thrift.Protocol;
using Thrift.Transport;
using GameData;
using GameData.DataDefs;

namespace GameObj.Configs
{
    public class HegemonyAiCfgHelper : HegemonyAiCfg, IBinCfgLoader
    {
        public HegemonyAiCfgHelper() { }
        private static HegemonyAiCfgHelper instance = null;
        public static HegemonyAiCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new HegemonyAiCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/HegemonyAiCfg.bytes", this);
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
