/*
 * Lazily created singleton over the EquipStarUpCfg record that loads its per-star list from Thrift
 * binary data. It returns the entry for a star level by list index, and ToBytes serializes the
 * current fields back out.
 */
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using CSSystem = System;

namespace GameObj.Configs
{
    public class EquipStarUpCfgHelper : EquipStarUpCfg, IBinCfgLoader
    {
        private static EquipStarUpCfgHelper instance = null;
        public static EquipStarUpCfgHelper Instance
        {
            get
            {
                if (null == instance)
                {
                    instance = new EquipStarUpCfgHelper();
                }

                return instance;
            }
        }


        /// <summary>
        /// The star level is used directly as a list index and is checked only against the count.
        /// With 5 entries, star 4 returns the last entry, and star 5 or higher returns null.
        /// </summary>
        public EquipStarUpData Get(short star)
        {
            if (equip_starup_data.Count > star)
            {
                return equip_starup_data[star];
            }

            return null;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/EquipStarUpCfg.bytes", this);
        }


        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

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
