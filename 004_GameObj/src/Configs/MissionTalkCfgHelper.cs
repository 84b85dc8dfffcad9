/*
 * Singleton over mission dialogue groups from DataConfig/MissionTalkCfg.bytes. It returns a whole
 * talk group by id, or one step of a group by its position.
 */
using System;
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;

// **注意* 不要修改此类内容 会被工具冲掉

namespace GameObj.Configs
{
    public class MissionTalkCfgHelper : MissionTalkCfg, IBinCfgLoader
    {
        public MissionTalkCfgHelper()
        {

        }
        private static MissionTalkCfgHelper instance = null;
        public static MissionTalkCfgHelper Instance
        {
            get
            {
                if (MissionTalkCfgHelper.instance == null)
                {
                    MissionTalkCfgHelper.instance = new MissionTalkCfgHelper();
                }
                return MissionTalkCfgHelper.instance;
            }
        }

        /// <summary>
        /// Both branches return value, which is the stored group on a hit and null on a miss;
        /// nothing is logged.
        /// </summary>
        public MissionTalkCfgData Get(int key)
        {
            MissionTalkCfgData value = null;
            if (this.mission_talks_data_.TryGetValue(key, out value))
            {
                return value;
            }
            return value;
        }


        /// <summary>
        /// Resolves the group first, then indexes its step list. An unknown group, or a key equal
        /// to or past the step count, returns null; with 3 steps, keys 0 to 2 give steps and key 3
        /// gives null.
        /// </summary>
        public MissionTalkStepData GetStepData(int groupId,int key)
        {
            MissionTalkCfgData data = this.Get(groupId);
            if (null == data)
            {
                return null;
            }
            if (data.steps_data_.Count <= key)
            {
                return null;
            }
            return data.steps_data_[key];
        }
        

        //数据载入
        public void Load()
        {
            BinCfgManager.Load("DataConfig/MissionTalkCfg.bytes", this);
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
