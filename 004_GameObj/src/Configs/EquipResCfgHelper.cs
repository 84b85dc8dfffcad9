/*
 * Lazily created singleton over the EquipResCfg record that loads a map from resource ID to path
 * string out of Thrift binary data. The map can be read whole through Datas or one entry at a time
 * through GetPath.
 */
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using CSSystem = System;

namespace GameObj.Configs
{
    public class EquipResCfgHelper : EquipResCfg, IBinCfgLoader
    {
        static EquipResCfgHelper instance = null;
        public static EquipResCfgHelper Instance
        {
            get
            {
                if (null == instance)
                {
                    instance = new EquipResCfgHelper();
                }
                return instance;
            }
            // The setter can swap or clear the shared instance; after null, the next get creates
            // an unloaded one.
            set
            {
                instance = value;
            }
        }

        /// <summary>
        /// This returns the inherited map object itself, so it shows whatever the last Read put
        /// there.
        /// </summary>
        public CoreSystem.Basis.Map<int, string> Datas
        {
            get { return res_map_; }
        }

		/// <summary>
		/// Returns null when resID has no path, because TryGetValue leaves value at its default on
		/// a miss.
		/// </summary>
		public string GetPath(int resID)
		{
			string value = null;
		
			res_map_.TryGetValue(resID, out value);

			return value;
		}

        public void Load()
        {
			BinCfgManager.Load("DataConfig/EquipResCfg.bytes", this);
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
