/*
 * Singleton for the handbook fate config. It is read from its bytes file when BinCfgManager
 * reaches it and looked up by item type and item id through a two-level table.
 */
using GameData;
using CoreSystem;
using Thrift.Protocol;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace GameObj.Configs
{
    public class AtlasFateCfgDataHelper : AtlasHandBookFateCfgData, IBinCfgLoader
    {
        static AtlasFateCfgDataHelper instance;

        public AtlasFateCfgDataHelper()
        {

        }

        public static AtlasFateCfgDataHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AtlasFateCfgDataHelper();
                }

                return instance;
            }
        }

        public AtlasHandBookFate Get(sbyte itemtype, int itemid)
        {
            // Any exception from either indexer, such as a type or id missing from the table, is
            // logged with both values and turned into a null result.
            try
            {
                return data_[itemtype][itemid];
            }
            catch
            {
                DebugHelper.Log(string.Format("图鉴缘分配档配置错误：类型{0} 物品ID{1} 没有配置",itemtype,itemid));
                return null;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/AtlasHandBookFate.bytes", this);
        }

        public void OnDataLoaded(byte[] byteBuff)
        {
            // Reads through a fresh memory buffer of its own instead of the protocol shared
            // through BinCfgManager.GetProtocol.
            var transport = new Thrift.Transport.TMemoryBuffer(byteBuff);
            var binProtocol = new Thrift.Protocol.TBinaryProtocol(transport);
            Read(binProtocol);
        }

        public  byte[] ToBytes()
        {
            var buffer = new Thrift.Transport.TMemoryBuffer();
            var binaryProtocol = new Thrift.Protocol.TBinaryProtocol(buffer);
            Write(binaryProtocol);
            return buffer.GetBuffer();
        }

        

        public void Prepare()
        {

        }
    }
}
