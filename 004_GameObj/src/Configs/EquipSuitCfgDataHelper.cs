/*
 * Wraps one equipment suit record. On Prepare, it turns each of the record's suit property entries
 * into a helper whose event chain has been parsed, and keeps them in the record's order.
 */
using System.Collections.Generic;
using GameData;
using GameData.DataDefs;
namespace GameObj.Configs
{
    public class EquipSuitCfgDataHelper
    {
        public EquipSuitCfgData data;
        public List<SuitPropertyDataHelper> suitPropertyData = new List<SuitPropertyDataHelper>();

        public EquipSuitCfgDataHelper(EquipSuitCfgData cfg)
        {
            data = cfg;
        }

        /// <summary>
        /// Each call appends to the list, so calling it twice lists every property twice.
        /// </summary>
        public void Prepare()
        {
            for (int t = 0; t < data.suit_property_data_.Count; t++)
            {
                SuitPropertyData spData = data.suit_property_data_[t];
                SuitPropertyDataHelper newPropertyData = new SuitPropertyDataHelper(spData);
                newPropertyData.Prepare();
                this.suitPropertyData.Add(newPropertyData);
            }
        }
    }
}
