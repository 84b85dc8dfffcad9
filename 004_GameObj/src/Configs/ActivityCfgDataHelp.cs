/*
 * Wraps an activity config record and decodes its serialized activity_list_ payload into typed
 * activity data with the Thrift binary protocol. The static Get methods each read one payload kind
 * on demand. Prepare reads the kind named by activity_type_ and keeps the result in activity.
 * Every read resets one shared static buffer and protocol, so reads must not overlap.
 */
using CoreSystem.Basis;
using System.Collections.Generic;

using Thrift.Transport;
using Thrift.Protocol;

namespace GameObj.Configs
{
    public class ActivityCfgDataHelp
    {
        /// <summary>
        /// SERVANT_TYPE takes its value from ActivityRewardItemType.SERVANT.
        /// </summary>
        public enum ActivityRewardType { SERVANT_TYPE = ActivityRewardItemType.SERVANT }
        public ActivityCfgData data;
        /// <summary>
        /// Holds an empty ACTVBase until Prepare replaces it, and keeps it for activity types
        /// Prepare does not handle.
        /// </summary>
        public ACTVBase activity = new ACTVBase();

        public ActivityCfgDataHelp(ActivityCfgData cfg)
        {
            data = cfg;
        }

        /// <summary>
        /// Shared by every instance; each read points it at a new payload with Reset before
        /// decoding.
        /// </summary>
        static TMemoryBufferEx serBuffOut = new TMemoryBufferEx();
        static TBinaryProtocol protocolOut = new TBinaryProtocol(serBuffOut);

        /// <summary>
        /// Returns only the data_ map from the decoded record.
        /// </summary>
        public static Map<short, EatChicken> GetEatData(ActivityCfgData cfg)
        {
            ActivityEatChickenData eatdata = new ActivityEatChickenData();
            serBuffOut.Reset(cfg.activity_list_);
            eatdata.Read(protocolOut);
            return eatdata.data_;
        }

        public static ActivitySignData GetSignData(ActivityCfgData cfg)
        {
            ActivitySignData signdata = new ActivitySignData();
            serBuffOut.Reset(cfg.activity_list_);
            signdata.Read(protocolOut);
            return signdata;
        }

        /// <summary>
        /// Returns the scene list nested inside the decoded record.
        /// </summary>
        public static List<SceneInfoCfgData> GetJBP(ActivityCfgData cfg)
        {
            ActivityJBPData jbpdata = new ActivityJBPData();
            serBuffOut.Reset(cfg.activity_list_);
            jbpdata.Read(protocolOut);
            return jbpdata.scene_list.scene_list_;
        }

        public static List<DragonTowerSceneInfo> GetDefend(ActivityCfgData cfg)
        {
            ActivityDefendData defenddata = new ActivityDefendData();
            serBuffOut.Reset(cfg.activity_list_);
            defenddata.Read(protocolOut);
            return defenddata.scene_list_;
        }

        public static List<TaskData> GetTasks(ActivityCfgData cfg)
        {
            ActivityTaskData taskdata = new ActivityTaskData ();
            serBuffOut.Reset(cfg.activity_list_);
            taskdata.Read(protocolOut);
            return taskdata.task_list.task_list_;
        }

        /// <summary>
        /// Decodes the payload into the class matching activity_type_; any other type leaves
        /// activity unchanged.
        /// </summary>
        public void Prepare()
        {
            switch ((ActivityType)data.activity_type_)
            {
                case ActivityType.JBP:
                    ActivityJBPData jbpdata = new ActivityJBPData();
                    serBuffOut.Reset(data.activity_list_);
                    jbpdata.Read(protocolOut);

                    this.activity = jbpdata;
                    break;
                case ActivityType.DEFEND_GATE:
                    ActivityDefendData defenddata = new ActivityDefendData();
                    serBuffOut.Reset(data.activity_list_);
                    defenddata.Read(protocolOut);

                    this.activity = defenddata;
                    break;
                case ActivityType.TASK:
                    ActivityTaskData taskdata = new ActivityTaskData();
                    serBuffOut.Reset(data.activity_list_);
                    taskdata.Read(protocolOut);

                    this.activity = taskdata;
                    break;
                case ActivityType.SIGN:
                    ActivitySignData signdata = new ActivitySignData();
                    serBuffOut.Reset(data.activity_list_);
                    signdata.Read(protocolOut);

                    this.activity = signdata;
                    break;
                case ActivityType.EAT:
                    ActivityEatChickenData eatdata = new ActivityEatChickenData();
                    serBuffOut.Reset(data.activity_list_);
                    eatdata.Read(protocolOut);

                    this.activity = eatdata;
                    break;
            }
        }
    }
}
