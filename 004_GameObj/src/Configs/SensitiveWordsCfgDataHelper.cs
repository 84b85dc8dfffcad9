/*
 * Loads the sensitive word data into an object derived from SensitiveWordsFactory, reading it from
 * a Thrift binary file and writing it back the same way. This loader adds no lookups of its own.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;
using CoreSystem.Basis;

namespace GameObj.Configs
{
    public class SensitiveWordsCfgDataHelper : SensitiveWordsFactory, IBinCfgLoader
    {
        static private SensitiveWordsCfgDataHelper instance;

        public SensitiveWordsCfgDataHelper()
        {
        }

        /// <summary>
        /// Created on first access, so all callers share one loaded word set.
        /// </summary>
        public static SensitiveWordsCfgDataHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SensitiveWordsCfgDataHelper();
                }

                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SensitiveWords.bytes", this);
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
        /// Empty: nothing is built from the loaded data.
        /// </summary>
        public void Prepare()
        {
        }
    }
}
