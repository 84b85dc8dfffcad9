/*
 * Lazily created singleton over the DifficultCapacity record that loads its fields from Thrift
 * binary data. It looks up the FightCapacity for a difficulty level, and ToBytes serializes the
 * current fields back out.
 */
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using CSSystem = System;

namespace GameObj.Configs
{
    public class DifficultCapacityHelper : DifficultCapacity, IBinCfgLoader
    {
        static DifficultCapacityHelper instance = null;

        /// <summary>
        /// The setter lets the shared instance be swapped or cleared; after null, the next get
        /// creates an empty one that needs Load again.
        /// </summary>
        public static DifficultCapacityHelper Instance
        {
            get
            {
                if (null == instance)
                {
                    instance = new DifficultCapacityHelper();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }


        /// <summary>
        /// Returns null for a level with no entry, because TryGetValue leaves value at its default
        /// when the key is absent.
        /// </summary>
        public FightCapacity Get(short difficult_level)
        {
            FightCapacity value = null;

            difficult_lib.TryGetValue(difficult_level, out value);

            return value;
        }
        

        public void Load()
        {
            BinCfgManager.Load("DataConfig/DifficultCapacity.bytes", this);
        }
        
        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

		/// <summary>
		/// Writes the inherited fields through a binary protocol over an in-memory transport and
		/// returns the resulting buffer.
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
