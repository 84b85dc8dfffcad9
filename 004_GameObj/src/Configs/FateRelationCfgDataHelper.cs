/*
 * Holds the fate relation config as one lazily created shared instance. It is read from its bytes
 * through the protocol that BinCfgManager.GetProtocol returns and written back by ToBytes with
 * Thrift's binary protocol. Prepare is empty, so Get reads the inherited data_ table directly.
 */
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    public class FateRelationCfgDataHelper : FateRelationCfgData, IBinCfgLoader
    {
        private static FateRelationCfgDataHelper instance;
        public FateRelationCfgDataHelper() { }

        public static FateRelationCfgDataHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FateRelationCfgDataHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/FateRelationCfg.bytes", this);
        }

        /// <summary>
        /// Any exception during the lookup, such as a missing key, yields null without logging
        /// anything.
        /// </summary>
        public FateRelation Get(short key)
        {
            try
            {
                return data_[key];
            }
            catch
            {
                return null;
            }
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
