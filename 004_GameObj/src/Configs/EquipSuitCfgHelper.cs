/*
 * Holds the equipment suit table as a lazily created shared instance. The serialized bytes are
 * read into the inherited fields, then Prepare moves each suit record into an
 * EquipSuitCfgDataHelper keyed by suit ID and empties the inherited table. Lookups after that go
 * through Get or EquipSuitData. ToBytes serializes the inherited fields with Thrift's binary
 * protocol, so after Prepare the suit table it writes is empty.
 */
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    public class EquipSuitCfgHelper : EquipSuitCfg, IBinCfgLoader
    {
        private static EquipSuitCfgHelper instance;
        public Dictionary<short, EquipSuitCfgDataHelper> equipSuitData = new Dictionary<short, EquipSuitCfgDataHelper>();

        public EquipSuitCfgHelper() { }

        public static EquipSuitCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EquipSuitCfgHelper();
                }
                return instance;
            }
        }
        public Dictionary<short, EquipSuitCfgDataHelper> EquipSuitData
        {
            get
            {
                return this.equipSuitData;
            }
        }
        /// <summary>
        /// Returns null for an unknown suit ID, because TryGetValue leaves the out value at its
        /// default.
        /// </summary>
        public EquipSuitCfgDataHelper Get(short suitID)
        {
            EquipSuitCfgDataHelper equipData = null;
            this.equipSuitData.TryGetValue(suitID, out equipData);
            return equipData;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/EquipSuitCfg.bytes", this);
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
            foreach (var pair in this.equips_suit_data_)
            {
                EquipSuitCfgDataHelper helper = new EquipSuitCfgDataHelper(pair.Value);
                helper.Prepare();
                equipSuitData.Add(pair.Key, helper);
            }
            // After this Clear, a second Prepare finds nothing to add, so the Dictionary.Add above
            // does not meet duplicate keys.
            this.equips_suit_data_.Clear();
        }
    }
}
