/*
 * Holds the fate introduction config as one lazily created shared instance. OnDataLoaded wraps the
 * bytes in a Thrift memory buffer and binary protocol and reads them into the inherited fields;
 * ToBytes writes those fields back the same way. Prepare does nothing, so lookups go straight to
 * the inherited data_ table.
 */
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    public class FateIntroductionCfgDataHelper : FateIntroductionCfgData, IBinCfgLoader
    {
        private static FateIntroductionCfgDataHelper instance;
        public FateIntroductionCfgDataHelper() { }

        public static FateIntroductionCfgDataHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FateIntroductionCfgDataHelper();
                }
                return instance;
            }
        }
        /// <summary>
        /// Any exception from the lookup, such as an absent key, is caught: a message is logged and
        /// null is returned, so callers must check for null.
        /// </summary>
        public List<FateIntroduction> Get(int key)
        {
            try
            {
                return this.data_[key];
            }
            catch
            {
                CoreSystem.Assistant.DebugHelper.Log("情义引导配档中找不到相应的物品ID");
                return null;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/FateIntroductionCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] byteBuff)
        {
            TMemoryBuffer buf = new TMemoryBuffer(byteBuff);
            TBinaryProtocol protocol = new TBinaryProtocol(buf);
            this.Read(protocol);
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
