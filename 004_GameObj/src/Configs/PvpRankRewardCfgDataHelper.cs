/*
 * Loads PVP rank reward bands and finds the band that contains a given rank.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;
using CoreSystem.Basis;
namespace GameObj.Configs
{
	public class PvpRankRewardCfgDataHelper : PvpRankRewardCfgData, IBinCfgLoader
	{
		public PvpRankRewardCfgDataHelper()
		{
		}
		
		private static PvpRankRewardCfgDataHelper instance = null;
		public static PvpRankRewardCfgDataHelper Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new PvpRankRewardCfgDataHelper ();
				}
				
				return instance;
			}
			
		}

        /// <summary>
        /// Scans the bands in order, with inclusive bounds, and returns the first one containing
        /// the rank. With bands 1-10 and 11-50, rank 10 gets the first band and rank 11 the second.
        /// Overlapping bands resolve to the earlier one. No match logs a message and returns null.
        /// </summary>
        public PvpRankRewardData Get(short rank)
        {
            for (int i = 0; i < data_.Count; i++)
            {
                if (rank >= data_[i].min_rank_ && rank <= data_[i].max_rank_)
                {
                    return data_[i];
                }
            }
            DebugHelper.Log("未配置此Pvp排名的奖励");
            return null;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/PvpRankRewardCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] byteBuff)
        {
            // Reads Thrift binary straight from the bytes rather than through
            // BinCfgManager.GetProtocol.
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
