/*
 * Singleton over the item resource table from DataConfig/ItemResCfg.bytes. It maps a short class
 * id to a resource path held in res_map_.
 */
using CoreSystem.Assistant;
// **注意* 不要修改此类内容 会被工具冲掉

namespace GameObj.Configs
{
    public class ItemResCfgHelper : ItemResCfg, IBinCfgLoader
    {
        public ItemResCfgHelper()
        {

        }
        private static ItemResCfgHelper instance = null;
        public static ItemResCfgHelper Instance
        {
            get
            {
                if (ItemResCfgHelper.instance == null)
                {
                    ItemResCfgHelper.instance = new ItemResCfgHelper();
                }
                return ItemResCfgHelper.instance;
            }
        }

        /// <summary>
        /// Returns the path for the class id. On a miss it logs and returns null, so callers have
        /// to check the result before using it as a path.
        /// </summary>
        public string GetPath(short classID)
        {
            string resPath = null;
            if (false == res_map_.TryGetValue(classID, out resPath))
            {
                DebugHelper.Log("item res id = " + classID + "not found.");
            }
            return resPath;

        }
        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/ItemResCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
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
