/*
 * Singleton over the role resource table from DataConfig/RoleResCfg.bytes. It maps an int resource
 * id to its RoleResCfgData in res_map_.
 */
using CoreSystem.Assistant;

// **注意* 不要修改此类内容 会被工具冲掉

namespace GameObj.Configs
{
    public class RoleResCfgHelper : RoleResCfg, IBinCfgLoader
    {
        private static RoleResCfgHelper instance = null;

        public RoleResCfgHelper()
        {

        }
        public static RoleResCfgHelper Instance
        {
            get
            {
                if (RoleResCfgHelper.instance == null)
                {
                    RoleResCfgHelper.instance = new RoleResCfgHelper();
                }
                return RoleResCfgHelper.instance;
            }
        }

        /// <summary>
        /// Logs the missing id and returns null, so callers have to handle an absent resource.
        /// </summary>
        public RoleResCfgData Get(int resID)
        {
            RoleResCfgData resData = null;
            if (false == res_map_.TryGetValue(resID, out resData))
            {
                DebugHelper.Log("creature res id = " + resID + "not found.");
            }
            return resData;
        }
        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/RoleResCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            // Fills the inherited fields from the bytes, using the protocol that
            // BinCfgManager.GetProtocol supplies.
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
