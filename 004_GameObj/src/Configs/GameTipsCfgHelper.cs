/*
 * Holds the game tips config as one lazily created shared instance with no derived tables, since
 * Prepare is empty. OnDataLoaded builds its own Thrift memory buffer and binary protocol around
 * the bytes and reads the inherited fields from them. ToBytes writes those fields back through the
 * same protocol into a fresh buffer.
 */
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    public class GameTipsCfgHelper : GameTipsCfg, IBinCfgLoader
    {
        private static GameTipsCfgHelper instance;
        public GameTipsCfgHelper() { }

        public static GameTipsCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameTipsCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/GameTipsCfg.bytes", this);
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
