/*
 * Lazily created singleton over the EquipGrowCfg record with only the load and save path. Load
 * names the data file, OnDataLoaded reads the given bytes into the inherited fields, and ToBytes
 * writes them back out.
 */
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using CSSystem = System;

namespace GameObj.Configs
{
    public class EquipGrowCfgHelper : EquipGrowCfg, IBinCfgLoader
    {
        private static EquipGrowCfgHelper instance = null;
        public static EquipGrowCfgHelper Instance
        {
            get
            {
                if (null == instance)
                {
                    instance = new EquipGrowCfgHelper();
                }

                return instance;
            }
        }

        public void Load()
        {
            // The path is relative; BinCfgManager receives this object as the loader for that
            // file.
            BinCfgManager.Load("DataConfig/EquipGrowCfg.bytes", this);
        }


        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        /// <summary>
        /// ToBytes builds a fresh memory transport each call, so repeated calls do not share a
        /// buffer.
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
