/*
 * Singleton over the local player config row loaded from DataConfig/LocalPlayerCfg.bytes. Unlike
 * most helpers here it derives from the data type itself, and its Instance can be replaced by
 * assignment.
 */
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    public class LocalPlayerCfgHelper : LocalPlayerCfgData, IBinCfgLoader
    {
        private static LocalPlayerCfgHelper instance = null;
        public LocalPlayerCfgHelper()
        {

        }
        public static LocalPlayerCfgHelper Instance
        {
            get
            {
                if (LocalPlayerCfgHelper.instance == null)
                {
                    LocalPlayerCfgHelper.instance = new LocalPlayerCfgHelper();
                }
                return LocalPlayerCfgHelper.instance;
            }
            // Assigning replaces the shared instance. Assigning null makes the next read create a
            // fresh helper that has not been loaded.
            set { LocalPlayerCfgHelper.instance = value; }
        }

        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/LocalPlayerCfg.bytes", this);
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
