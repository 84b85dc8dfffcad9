/*
 * Loads the system email text configuration from a Thrift binary file and can serialize it back.
 * It adds no lookups, so callers read the inherited fields.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;

namespace GameObj.Configs
{
    public class SystemEmailTextCfgHelper : SystemEmailTextCfg, IBinCfgLoader
    {
        public SystemEmailTextCfgHelper()
        {
        }

        private static SystemEmailTextCfgHelper instance = null;
        /// <summary>
        /// Created lazily on first access; every caller gets the same loaded instance.
        /// </summary>
        public static SystemEmailTextCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SystemEmailTextCfgHelper();
                }

                return instance;
            }

        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SystemEmailText.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        /// <summary>
        /// Serializes the current fields with Thrift's binary protocol, the reverse of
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
