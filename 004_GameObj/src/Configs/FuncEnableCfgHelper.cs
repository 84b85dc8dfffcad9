/*
 * Holds the function-enable config as a lazily created shared instance. Once the bytes are read
 * into the inherited funcenable_data_ table, Prepare parses each entry's event string into an
 * EventCall chain and stores it in eventCall under the entry's func_id_. Get reads the raw
 * records, not the parsed chains.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace GameObj.Configs
{
    public class FuncEnableCfgHelper : FuncEnableCfg, IBinCfgLoader
    {
        private static FuncEnableCfgHelper instance;
        public Map<int, EventCall> eventCall = new Map<int, EventCall>();
        public FuncEnableCfgHelper() { }

        public static FuncEnableCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FuncEnableCfgHelper();
                }
                return instance;
            }
        }
        /// <summary>
        /// Checks for the key first, so an unknown index returns null.
        /// </summary>
        public FuncEnableDataCfg Get(int index)
        {
            if (funcenable_data_.ContainsKey(index))
            {
                return funcenable_data_[index];
            }
            return null;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/FuncEnableCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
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
            foreach (var pair in funcenable_data_)
            {
                // The chain is keyed by the record's own func_id_, not by the table key the record
                // was stored under.
                EventCall call = EventParser.Instance.Parse(pair.Value.event_);
                eventCall.Add(pair.Value.func_id_, call);
            }
        }
    }
}
