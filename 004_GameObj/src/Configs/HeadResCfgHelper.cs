/*
 * Singleton wrapper over the head resource table, loaded from DataConfig/HeadResCfg.bytes through
 * BinCfgManager. Get turns a head resource id into its string from head_res_data_.
 */
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;

// **注意* 不要修改此类内容 会被工具冲掉

namespace GameObj.Configs
{
    public class HeadResCfgHelper : HeadResCfg, IBinCfgLoader
    {
        public HeadResCfgHelper()
        {

        }
        private static HeadResCfgHelper instance = null;
        public static HeadResCfgHelper Instance
        {
            get
            {
                if (HeadResCfgHelper.instance == null)
                {
                    HeadResCfgHelper.instance = new HeadResCfgHelper();
                }
                return HeadResCfgHelper.instance;
            }
        }

        /// <summary>
        /// Looks the id up in head_res_data_. On a miss it logs the id and returns string.Empty, so
        /// a missing id gives an empty string rather than null.
        /// </summary>
        public string Get(int key)
        {
            string result = string.Empty;
            if (this.head_res_data_.TryGetValue(key, out result))
            {
                return result;
            }
            result = string.Empty;
            DebugHelper.Log("HeadResID  " + key + "not found");
            return result;
        }
        
        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/HeadResCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            // Fills the inherited fields from the raw bytes, using the protocol that
            // BinCfgManager.GetProtocol builds for them.
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            Thrift.Transport.TMemoryBuffer tMemBuf = new Thrift.Transport.TMemoryBuffer();
            Thrift.Protocol.TBinaryProtocol tProtocol = new Thrift.Protocol.TBinaryProtocol(tMemBuf);
            Write(tProtocol);
            return tMemBuf.GetBuffer();
        }

        public void Prepare()
        {
        }
    }
}
