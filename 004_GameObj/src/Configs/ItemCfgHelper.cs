/*
 * Loads the item table from DataConfig/ItemCfg.bytes. In Prepare, each raw ItemCfgData becomes an
 * ItemCfgDataHelper that carries its parsed condition expression, its parsed event call and the
 * equip config with the same class id. After Prepare the helpers live in itemDatas and the raw
 * item_datas_ map is emptied, so lookups go through Get. Prepare has to run after the bytes are
 * read and after EquipCfgHelper has its data.
 */
using CoreSystem.Assistant;
using System.Collections.Generic;

// **注意* 不要修改此类内容 会被工具冲掉

namespace GameObj.Configs
{
    /// <summary>
    /// Pairs one raw item row with the objects derived from it. The derived fields stay null until
    /// Prepare runs.
    /// </summary>
    public class ItemCfgDataHelper
    {
        public ItemCfgData data = null;
        public EquipCfgData equipData = null;
        public ExprBase conditionCall = null;
        public EventCall eventCall = null;

        public ItemCfgDataHelper(ItemCfgData cfg)
        {
            this.data =cfg;
        }

        public void Prepare()
        {
            // The condition and event strings are parsed first, and only then is the condition
            // string dropped from the raw row, because the parser reads it from there.
            conditionCall = ConditionParser.Instance.Parse(data.conditions_str_);
            eventCall = EventParser.Instance.Parse(data.events_str_);
            equipData = EquipCfgHelper.Instance.Get(data.class_id_);
            data.conditions_str_ = null;
        }
    }

    public class ItemCfgHelper : ItemCfg, IBinCfgLoader
    {
        public enum ItemGridType { IGT_ITEM }
        public Dictionary<int, ItemCfgDataHelper> itemDatas = new Dictionary<int, ItemCfgDataHelper>();
        private static ItemCfgHelper instance = null;
        public ItemCfgHelper()
        {

        }
        public static ItemCfgHelper Instance
        {
            get
            {
                if (ItemCfgHelper.instance == null)
                {
                    ItemCfgHelper.instance = new ItemCfgHelper();
                }
                return ItemCfgHelper.instance;
            }
        }

        /// <summary>
        /// Returns the prepared helper for a class id, or logs and returns null when Prepare has
        /// not added one for it.
        /// </summary>
        public ItemCfgDataHelper Get(int classID)
        {
            ItemCfgDataHelper obj = null;
            if (false == itemDatas.TryGetValue(classID, out obj))
            {
                DebugHelper.Log("Item class id = " + classID + " NotFind");
            }
            return obj;
        }

        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/ItemCfg.bytes", this);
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
            foreach (var data in item_datas_)
            {
                ItemCfgDataHelper helper = new ItemCfgDataHelper(data.Value);
                helper.Prepare();
                itemDatas.Add(data.Key, helper);
            }
            
            // After this clear, itemDatas is the only place the item rows can be found.
            item_datas_.Clear();
        }
    }
}
