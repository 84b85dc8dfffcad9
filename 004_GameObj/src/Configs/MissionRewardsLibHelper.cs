/*
 * Singleton over the mission reward library from DataConfig/MissionRewardsLib.bytes. It gives the
 * reward pool for a production id, and its Instance can also be reassigned.
 */
using CoreSystem.Assistant;

// **注意* 不要修改此类内容 会被工具冲掉

namespace GameObj.Configs
{
    public class MissionRewardsLibHelper : MissionRewardsLib, IBinCfgLoader
    {
        private static MissionRewardsLibHelper instance = null;
        public MissionRewardsLibHelper()
        {

        }
        public static MissionRewardsLibHelper Instance
        {
            get
            {
                if (MissionRewardsLibHelper.instance == null)
                {
                    MissionRewardsLibHelper.instance = new MissionRewardsLibHelper();
                }
                return MissionRewardsLibHelper.instance;
            }
            // Replaces the shared instance; after a null assignment, the next read creates a new
            // helper that has not been loaded.
            set { MissionRewardsLibHelper.instance = value; }
        }

        /// <summary>
        /// Unlike most lookups here, this one does not log a miss; an unknown production id just
        /// returns null.
        /// </summary>
        public MissionRewardPool Get(short productionID)
        {
            MissionRewardPool pool = null;
            datas_.TryGetValue(productionID, out pool);
            return pool;
        }

        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/MissionRewardsLib.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            Thrift.Transport.TMemoryBuffer tMemBuf = new Thrift.Transport.TMemoryBuffer();
            Thrift.Protocol.TBinaryProtocol tProtocol = new Thrift.Protocol.TBinaryProtocol(tMemBuf);
            Write(tProtocol);
            return tMemBuf.GetBuffer();
        }

        public void Prepare()
        {
        }
    }
}
