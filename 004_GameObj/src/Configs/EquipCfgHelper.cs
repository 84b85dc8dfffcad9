/*
 * Lazily created singleton over the EquipCfg record that fills its fields from Thrift binary data.
 * It returns the EquipCfgData for a class ID, and ToBytes serializes the current fields back out.
 */
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using CSSystem = System;

namespace GameObj.Configs
{
    public class EquipCfgHelper : EquipCfg, IBinCfgLoader
    {
        static EquipCfgHelper instance = null;
        public static EquipCfgHelper Instance
        {
            get
            {
                if (null == instance)
                {
                    instance = new EquipCfgHelper();
                }

                return instance;
            }
        }


        /// <summary>
        /// An unknown class ID gives null, since TryGetValue leaves value at its default on a miss.
        /// </summary>
        public EquipCfgData Get(int classID)
        {
            EquipCfgData value = null;

            datas_.TryGetValue(classID, out value);

            return value;
        }
        

        public void Load()
        {
			BinCfgManager.Load("DataConfig/EquipCfg.bytes", this);
        }
        
        public void OnDataLoaded(byte[] bytes)
        {
			Read(BinCfgManager.GetProtocol(bytes));
        }

		/// <summary>
		/// ToBytes writes the inherited fields through the binary protocol and returns the memory
		/// buffer's bytes.
		/// </summary>
		public byte[] ToBytes()
		{
			TMemoryBuffer m_Buffer = new TMemoryBuffer();
			TBinaryProtocol proto = new TBinaryProtocol(m_Buffer);
			Write(proto);

			return m_Buffer.GetBuffer();
		}
		
        public void Prepare()
        {
        }
    }
}
