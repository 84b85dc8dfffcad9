/*
 * A single, lazily created instance of the recharge configuration that loads itself from a
 * Thrift-serialised binary file and can serialise itself back. Load hands the path and this object
 * to BinCfgManager, and the loader contract delivers the file's bytes to OnDataLoaded.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    public class RechargeCfgHelper : RechargeCfg,IBinCfgLoader
    {
        private static RechargeCfgHelper instance;

        public RechargeCfgHelper() { }

        public static RechargeCfgHelper Instance
        {
            get
            {
                // The first read of Instance creates the object without locking; every later read
                // returns that same object.
                if (null == instance)
                    instance = new RechargeCfgHelper();
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/RechargeCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            // The bytes are wrapped by BinCfgManager.GetProtocol, and the generated Read fills
            // this object's fields from that protocol.
            this.Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            // Serialises with Thrift's binary protocol into an in-memory buffer and returns that
            // buffer's bytes.
            TMemoryBuffer buff = new TMemoryBuffer();
            TBinaryProtocol protocall = new TBinaryProtocol(buff);
            this.Write(protocall);
            return buff.GetBuffer();
        }

        /// <summary>
        /// The recharge data needs no work after parsing, so this step of the loader contract is
        /// empty.
        /// </summary>
        public void Prepare()
        {
        }
    }
}
