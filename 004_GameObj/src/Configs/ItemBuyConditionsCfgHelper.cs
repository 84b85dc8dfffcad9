/*
 * Loads item purchase conditions and turns each one into a helper that carries its item id, shelf
 * id and a ready-made explanation text. After the fields are read, Prepare wraps every entry of
 * buy_conditions_list_ in an ItemBuyConditionCfgDataHelper, whose constructor fills in the text by
 * substituting placeholders. Get then finds a helper by item and shelf. Mission names are looked
 * up through SceneCfgHelper when each helper is built, during Prepare.
 */
using System;
using Thrift.Protocol;
using Thrift.Transport;
using System.Collections.Generic;
using CoreSystem.Assistant;
using GameData;
using CoreSystem.Basis;

namespace GameObj.Configs
{
    public class ItemBuyConditionCfgDataHelper
    {
        public int itemID;
        public short shelfID;
        public string explainStr;
        public ItemBuyCondition dataBase;

        public ItemBuyConditionCfgDataHelper(ItemBuyCondition data)
        {
            dataBase = data;
            itemID = data.item_id_;
            shelfID = data.shelf_id_;
            explainStr = FormatDescStr(data);
        }

        /// <summary>
        /// Each condition replaces every "{index}" in the base text: type 0 inserts the mission
        /// name for value_, and any other type inserts an empty string and logs. For example, base
        /// "Clear {0}" with index 0, type 0 and value 12 becomes "Clear " followed by scene 12's
        /// name. Placeholders with no matching condition stay as written.
        /// </summary>
        private string FormatDescStr(ItemBuyCondition data)
        {
            string str = data.base_explain_str_;
            for (int i = 0; i < data.condition_data_list_.Count; i++)
            {
                switch (data.condition_data_list_[i].type_)
                {
                    case 0:
                        // Convert.ToInt16 throws if value_ can't be converted to a short, which
                        // aborts building this helper.
                        string missinName = GetMissionName(System.Convert.ToInt16(data.condition_data_list_[i].value_));
                        str = str.Replace("{"+data.condition_data_list_[i].index_.ToString()+"}", missinName);
                        break;
                    default:
                        str = str.Replace("{" + data.condition_data_list_[i].index_.ToString() + "}",  "");
                        DebugHelper.Log("ItemBuyCondition Type Error :" + data.condition_data_list_[i].value_);
                        break;
                }
            }
            return str;
        }
        private string GetMissionName(short missionId)
        {
            SceneCfgDataHelper sceneHelper = SceneCfgHelper.Instance.Get(missionId);
            if (sceneHelper != null) 
                return sceneHelper.data.name_;
            // An unknown scene id appears as the number itself, such as "12", rather than leaving
            // an empty gap.
            return missionId.ToString();
        }

    }
	public class ItemBuyConditionsCfgDataHelper : ItemBuyConditions, IBinCfgLoader
	{
        public List<ItemBuyConditionCfgDataHelper> dataList = new List<ItemBuyConditionCfgDataHelper>();

		public ItemBuyConditionsCfgDataHelper()
		{
		}

		private static ItemBuyConditionsCfgDataHelper instance = null;
		public static ItemBuyConditionsCfgDataHelper Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ItemBuyConditionsCfgDataHelper();
				}

				return instance;
			}
		}

        /// <summary>
        /// Linear scan in which the first entry matching both item and shelf wins; returns null
        /// when none matches.
        /// </summary>
        public ItemBuyConditionCfgDataHelper Get(int classId, short shelfId)
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i].itemID == classId && dataList[i].shelfID == shelfId)
                {
                    return dataList[i];
                }
            }
            return null;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/ItemBuyConditionsCfg.bytes", this);
        }

		public void OnDataLoaded(byte[] bytes)
		{
		    Read(BinCfgManager.GetProtocol(bytes));
		}

        public byte[] ToBytes()
        {
            TMemoryBuffer buf = new TMemoryBuffer();
            TBinaryProtocol proto = new TBinaryProtocol(buf);
            Write(proto);
            return buf.GetBuffer();
        }

        public void Prepare()
        {
            // Appends to dataList in list order, without clearing it first.
            for (int i = 0; i < buy_conditions_list_.Count; i++)
            {
                ItemBuyConditionCfgDataHelper dataHelper = new ItemBuyConditionCfgDataHelper(buy_conditions_list_[i]);
                dataList.Add(dataHelper);
            }      
        }
	}
}
