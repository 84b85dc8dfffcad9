/*
 * Holds the handsel config as one lazily created shared instance, read and written through
 * Thrift's binary protocol like the other config helpers. Prepare builds nothing, so
 * GetServantHandsel reads the inherited gain_servants_lib_ table directly.
 */
using GameData;
using GameData.DataDefs;
using Thrift.Protocol;
using Thrift.Transport;
namespace GameObj.Configs
{
    public class HandselCfgDataHelper : HandselCfgData, IBinCfgLoader
    {
        public HandselCfgDataHelper() { }

        private static HandselCfgDataHelper instance = null;

        public static HandselCfgDataHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new HandselCfgDataHelper();
                }
                return instance;
            }
        }
        /// <summary>
        /// Returns null for an unknown ID after logging that ID. A stored null value is logged the
        /// same way, because only the result is checked.
        /// </summary>
        public HandselServantCfgData GetServantHandsel(short id) {
            HandselServantCfgData handsel =null;
            gain_servants_lib_.TryGetValue(id,out handsel);
            if (handsel == null)
            {
                CoreSystem.Assistant.DebugHelper.Log("Handsel tabel ID =" + id + "Not Found");
            }

            return handsel;

        }
        public void Load()
        {
            BinCfgManager.Load("DataConfig/HandselCfgData.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            Thrift.Transport.TMemoryBuffer memoryBuffer = new Thrift.Transport.TMemoryBuffer();
            Thrift.Protocol.TBinaryProtocol protocol = new Thrift.Protocol.TBinaryProtocol(memoryBuffer);
            Write(protocol);
            return memoryBuffer.GetBuffer();
        }

        public void Prepare(){
        }
    }
}
