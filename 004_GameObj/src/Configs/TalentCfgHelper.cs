/*
 * Singleton over the talent table from DataConfig/TalentCfg.bytes that also builds and reads
 * talent items. CreateTalentItemData makes an ItemDataBase whose level is stored as an EAT_LEVEL
 * extra attribute, and GetLevel reads that attribute back, so the two have to agree on the
 * attribute type. Creating an item depends on ItemCfgHelper having been prepared, since the class
 * id is checked there first.
 */
using CoreSystem.Assistant;
using ExtraAttrType = ExtraAttr;

// **注意* 不要修改此类内容 会被工具冲掉

namespace GameObj.Configs
{
    public class TalentCfgHelper : TalentCfg, IBinCfgLoader
    {
        private static TalentCfgHelper instance = null;

        public TalentCfgHelper()
        {

        }
        public static TalentCfgHelper Instance
        {
            get
            {
                if (TalentCfgHelper.instance == null)
                {
                    TalentCfgHelper.instance = new TalentCfgHelper();
                }
                return TalentCfgHelper.instance;
            }
        }

        /// <summary>
        /// Logs and returns null for an unknown talent id.
        /// </summary>
        public TalentCfgData Get(int talentID)
        {
            TalentCfgData obj = null;
            if (false == talent_.TryGetValue(talentID, out obj))
            {
                DebugHelper.Log("talent id = " + talentID + "not found.");
            }
            return obj;
        }
        /// <summary>
        /// Returns null when the class id is not in ItemCfgHelper. Otherwise it returns a single
        /// unowned item: count 1, owner guid 0, and one extra attribute carrying the level.
        /// </summary>
        public ItemDataBase CreateTalentItemData(int class_id, short level)
        {
            ItemCfgDataHelper data = ItemCfgHelper.Instance.Get(class_id);
            if (null == data)
            {
                return null;
            }

            ItemDataBase retData = new ItemDataBase();
            retData.count_ = 1;
            retData.class_id_ = class_id;
            retData.owner_guid_ = 0;

            var extraAttr = new ItemExtraAttrChangeInfo();
            extraAttr.val_ = level;
            extraAttr.attr_type_ = (int)ExtraAttrType.EAT_LEVEL;

            retData.extra_attrs_.Add(extraAttr);

            return retData;
        }

        /// <summary>
        /// Scans extra_attrs_ for the first EAT_LEVEL entry and returns its value; an item with no
        /// such entry counts as level 1. An item created above with level 4 reads back as 4.
        /// </summary>
        public short GetLevel(ItemDataBase item)
        {
            short level = 1;
            for (int i = 0; i < item.extra_attrs_.Count; ++i)
            {
                var extraAttr = item.extra_attrs_[i];
                if (extraAttr.attr_type_ == (int)ExtraAttrType.EAT_LEVEL)
                {
                    level = extraAttr.val_;
                    break;
                }
            }
            return level;
        }

        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/TalentCfg.bytes", this);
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
