/*
 * Singleton over the per-job attribute table loaded from DataConfig/PlayerAttribute.bytes. It
 * gives the JobAttrCfgData for a job id, which is kept as an sbyte key in datas_.
 */
using CoreSystem.Assistant;

// **注意* 不要修改此类内容 会被工具冲掉

namespace GameObj.Configs
{
    public class JobAttrCfgHelper : JobAttrCfg, IBinCfgLoader
    {
        private static JobAttrCfgHelper instance = null;
        public JobAttrCfgHelper()
        {

        }
        public static JobAttrCfgHelper Instance
        {
            get
            {
                if (JobAttrCfgHelper.instance == null)
                {
                    JobAttrCfgHelper.instance = new JobAttrCfgHelper();
                }
                return JobAttrCfgHelper.instance;
            }
        }

        /// <summary>
        /// Logs and returns null when the job has no row, which leaves it to the caller to deal
        /// with an unknown job.
        /// </summary>
        public JobAttrCfgData Get(sbyte job)
        {
            JobAttrCfgData attrTable = null;
            if (false == datas_.TryGetValue(job, out attrTable))
            {
                DebugHelper.Log("play job id = " + job + "attr tabel not found.");
            }
            return attrTable;
        }

        //数据载入
        public void Load()
        {
            // The asset is PlayerAttribute.bytes, so its name does not follow the class name.
            BinCfgManager.Load("DataConfig/PlayerAttribute.bytes", this);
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
