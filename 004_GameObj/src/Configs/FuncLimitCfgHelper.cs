/*
 * Holds the function unlock limits as a lazily created shared instance. Prepare indexes each item
 * of func_limit_items_ by its func_type_ into limitMaps, which Get reads. GetVauleText turns a
 * limit into display text according to its open type.
 */
using GameData;
using GameData.DataDefs;
using CoreSystem.Basis;
namespace GameObj.Configs
{
    public class FuncLimitCfgHelper : FuncLimitCfgData, IBinCfgLoader
    {
        public Map<int, FuncLimitData> limitMaps = new Map<int, FuncLimitData>();

        public FuncLimitCfgHelper() { }

        private static FuncLimitCfgHelper instance = null;

        public static FuncLimitCfgHelper Instance{get{
                if (instance == null) {
                    instance = new FuncLimitCfgHelper();
                }
                return instance;
            }
        }
        /// <summary>
        /// Returns null when no limit is registered for the type ID.
        /// </summary>
        public FuncLimitData Get(int typeId) {
            FuncLimitData data;
            if (limitMaps.TryGetValue(typeId, out data))
            {
                return data;
            }
            return null;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/FuncLimitDataCfg.bytes", this);
        }

        /// <summary>
        /// Reads through the shared Instance, not through this object. With open_type_ 1 it shows
        /// value_ as a number, with 2 the name of the scene with that ID, and with 3 the name of
        /// the task with that ID. For example, type 2 with value_ 12 looks up scene 12 and returns
        /// its name_. Any other type, or no limit at all, gives an empty string.
        /// </summary>
        public string GetVauleText(GameFunctionTypes type)
        {
            string value = string.Empty;
            FuncLimitData data = FuncLimitCfgHelper.Instance.Get((int)type);
            if (data != null) {
                if (data.open_type_ == 1)
                {
                    value = data.value_.ToString();
                }
                else if (data.open_type_ == 2)
                {
                    // value_ is narrowed to short for the scene and task lookups.
                    SceneCfgDataHelper scene = SceneCfgHelper.Instance.Get((short)data.value_);
                    value = scene.data.name_;
                }
                else if (data.open_type_ == 3)
                {
                    TaskDataHelper task = TaskCfgHelper.Instance.Get((short)data.value_);
                    value = task.data.name_;
                }
            }
            return value;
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

        public void Prepare()
        {
            func_limit_items_.ForEach((item) =>
            {
                limitMaps.Add(item.func_type_, item);
            });
        }
    }
}
