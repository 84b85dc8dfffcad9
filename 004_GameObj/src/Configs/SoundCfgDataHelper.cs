/*
 * Loads a table that maps each sound type to a string, and returns the string for a given type.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;

namespace GameObj.Configs
{
	public class SoundCfgDataHelper : SoundCfg, IBinCfgLoader
	{
		public SoundCfgDataHelper()
		{
		}

		private static SoundCfgDataHelper m_Instance = null;
		/// <summary>
		/// Shared instance, created on first access.
		/// </summary>
		public static SoundCfgDataHelper Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new SoundCfgDataHelper ();
				}

				return m_Instance;
			}
			
		}

        /// <summary>
        /// An unconfigured type returns string.Empty, not null, so callers can use the result
        /// without a null check but must test for an empty string.
        /// </summary>
        public string Get(sbyte type)
        {
            string value;
            if (sounds_cfg_.TryGetValue(type, out value))
            {
                return value;
            }
            return string.Empty;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SoundCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] byteBuff)
        {
            // Reads Thrift binary directly from the bytes through a memory buffer.
            TMemoryBuffer buf = new TMemoryBuffer(byteBuff);
            TBinaryProtocol proto = new TBinaryProtocol(buf);
            Read(proto);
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
        }
	}
}
