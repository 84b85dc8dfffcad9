/*
 * Singleton over the server list config loaded from DataConfig/ServersCfg.bytes. It has a settable
 * Instance, no lookups of its own, and a Prepare that does nothing.
 */
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    public class ServersCfgHelper : ServerCfg, IBinCfgLoader
    {
        private static ServersCfgHelper instance = null;
        public ServersCfgHelper()
        {

        }
        public static ServersCfgHelper Instance
        {
            get
            {
                if (ServersCfgHelper.instance == null)
                {
                    ServersCfgHelper.instance = new ServersCfgHelper();
                }
                return ServersCfgHelper.instance;
            }
            // Lets the whole shared instance be replaced.
            set { ServersCfgHelper.instance = value; }
        }

        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/ServersCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            // Writes the current fields with Thrift's binary protocol into a memory buffer and
            // returns its bytes.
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
