/*
 * Holds the role initialization table from DataConfig/JobRoleInitCfg.bytes as a singleton keyed by
 * role id, plus a static helper that picks a role's skill by operation type. The two work
 * together: Get returns a RoleCfgData, and RoleCfgDataHelper.GetOpSkill scans that row's skill
 * list.
 */
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;

// **注意* 不要修改此类内容 会被工具冲掉

namespace GameObj.Configs
{
    public class RoleCfgDataHelper
    {
        /// <summary>
        /// Scans skill_datas_ in list order and returns the id of the first skill whose op_type_
        /// equals the requested type, with the enum cast to sbyte before comparing. If several
        /// skills match, only the first counts. No match, or an empty list, gives 0.
        /// </summary>
        public static int GetOpSkill(RoleCfgData cfg,SkillOpTypes opType)
        {
            for (int i = 0; i < cfg.skill_datas_.Count; i++)
            {
                RoleSkillData data = cfg.skill_datas_[i];
                if (data.op_type_ == (sbyte)opType)
                {
                    return data.id_;
                }
            }
            return 0;
        }
    }


    public class JobRoleCfgHelper : JobRoleCfg, IBinCfgLoader
    {
        private static JobRoleCfgHelper instance = null;
        public JobRoleCfgHelper()
        {

        }
        public static JobRoleCfgHelper Instance
        {
            get
            {
                if (JobRoleCfgHelper.instance == null)
                {
                    JobRoleCfgHelper.instance = new JobRoleCfgHelper();
                }
                return JobRoleCfgHelper.instance;
            }
        }

        /// <summary>
        /// Logs and returns null for an unknown role id.
        /// </summary>
        public RoleCfgData Get(int roleID)
        {
            RoleCfgData roleCfgData = null;
            if (false == datas_.TryGetValue(roleID, out roleCfgData))
            {
                DebugHelper.Log("role id = " + roleID + "not found.");
            }
            return roleCfgData;
        }

        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/JobRoleInitCfg.bytes", this);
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
