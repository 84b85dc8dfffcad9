/*
 * Holds the activity config as a lazily created singleton driven by BinCfgManager. Load queues its
 * bytes file, and OnDataLoaded reads the Thrift data into the inherited fields through the shared
 * protocol. Prepare then wraps each record of datas_ in an ActivityCfgDataHelp keyed by its
 * activity_id_, so Get finds entries only after Prepare has run.
 */
using CoreSystem.Basis;
using System;
using UnityEngine;
using GameData;
using CoreSystem;
using Thrift.Protocol;

namespace GameObj.Configs
{
    public class ActivityCfgHelper : ActivityCfg, IBinCfgLoader
    {
        public enum Index { ACTIVITY_SIGN = ActivityType.SignActivity }
        static ActivityCfgHelper instance;

        public Map<Int16, ActivityCfgDataHelp> activitys = new Map<Int16, ActivityCfgDataHelp>();

        public ActivityCfgHelper()
        {
            
        }

        public static ActivityCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ActivityCfgHelper();
                }

                return instance;
            }
        }

        public ActivityCfgDataHelp Get(Int16 Activity_ID)
        {
            ActivityCfgDataHelp ret = null;

            activitys.TryGetValue(Activity_ID, out ret);

            return ret;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/ActivityCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        /// <summary>
        /// Serializes the current inherited fields back into Thrift binary bytes, the reverse of
        /// OnDataLoaded.
        /// </summary>
        public byte[] ToBytes()
        {
            var buffer            = new Thrift.Transport.TMemoryBuffer();
            var binaryProtocol    = new Thrift.Protocol.TBinaryProtocol(buffer);
            Write(binaryProtocol);
            return buffer.GetBuffer();
        }

        public void Prepare()
        {
            datas_.Begin();
            while (datas_.Next())
            {
                // Each helper's own Prepare runs before it is stored, so anything Get returns is
                // already prepared.
                var cur = new ActivityCfgDataHelp(datas_.Value);
                cur.Prepare();
                activitys.Add(datas_.Value.activity_id_, cur);
            }
        }
    }
}
