/*
 * Singleton over the mission grade fitting table from DataConfig/MissionGradeFitCfg.bytes. It has
 * private lookups for the weight config of a mission type and for the grade band that a value
 * falls into.
 */
using CoreSystem.Assistant;

// **注意* 不要修改此类内容 会被工具冲掉

namespace GameObj.Configs
{
    public class MissionGradeFitCfgHelper : MissionGradeFitCfg, IBinCfgLoader
    {
        private static MissionGradeFitCfgHelper instance = null;
        public MissionGradeFitCfgHelper()
        {

        }
        public static MissionGradeFitCfgHelper Instance
        {
            get
            {
                if (MissionGradeFitCfgHelper.instance == null)
                {
                    MissionGradeFitCfgHelper.instance = new MissionGradeFitCfgHelper();
                }
                return MissionGradeFitCfgHelper.instance;
            }
        }

        /// <summary>
        /// Logs and returns null when weight_datas_ has no entry for the mission type.
        /// </summary>
        private MissionGradeFitWeightCfg GetWeightCfg(sbyte missionType)
        {
            MissionGradeFitWeightCfg cfg = null;
            if (false == this.weight_datas_.TryGetValue(missionType, out cfg))
            {
                DebugHelper.Log("missionType  " + missionType + "not found.");
            }
            return cfg;
        }

        /// <summary>
        /// Walks grade_datas_ in enumeration order, keeps the last entry whose key is not above
        /// val, and stops at the first key greater than val. With keys 0, 60 and 90 enumerated in
        /// ascending order, val 75 returns the 60 entry and a val below 0 returns null. This picks
        /// the right band only when the keys come out in ascending order.
        /// </summary>
        private MissionGradeCfg GetGrade(int val)
        {
            MissionGradeCfg cfg = null;
            foreach (var item in this.grade_datas_)
            {
                if (val < item.Key)
                {
                    break;
                }
                cfg = item.Value;
            }
            return cfg;
        }

        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/MissionGradeFitCfg.bytes", this);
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
