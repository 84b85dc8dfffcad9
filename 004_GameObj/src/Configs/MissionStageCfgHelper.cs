/*
 * Builds the runtime view of a mission. MissionCfgDataHelper.Prepare wraps each global trigger and
 * each stage of a MissionCfgData, and each MissionStageCfgHelper in turn parses its enter and
 * leave event strings and wraps its own triggers. Each raw list, map and string is cleared or
 * nulled once it has been converted, so the helper collections become the only copy of that data.
 * InstanceEntryCfgHelper is a separate static lookup of spawn points.
 */
using System.Collections.Generic;
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

namespace GameObj.Configs
{
    public class MissionStageCfgHelper
    {
        public MissionStageCfg data = null;
        public EventCall enterEvents = null;
        public EventCall leaveEvents = null;
        public List<TriggerInfoHelper> triggers = new List<TriggerInfoHelper>();

        public MissionStageCfgHelper(MissionStageCfg cfg)
	    {
	        this.data = cfg;
	    }
        public void Prepare()
        {
            // Both strings are parsed before they are nulled, because the parser reads them from
            // the raw row.
            this.enterEvents = EventParser.Instance.Parse(this.data.enter_events_str_);
            this.leaveEvents = EventParser.Instance.Parse(this.data.leave_events_str_);
            this.data.enter_events_str_ = null;
            this.data.leave_events_str_ = null;

            for (int i = 0;i < this.data.triggers_.Count; i++)
            {
                TriggerInfoHelper helper = new TriggerInfoHelper(this.data.triggers_[i]);
                helper.Prepare();
                this.triggers.Add(helper);
            }
            // Emptying the raw trigger list leaves the TriggerInfoHelper list as the only holder
            // of these triggers.
            this.data.triggers_.Clear();
        }
    }

    public class InstanceEntryCfgHelper
    {	
		/// <summary>
		/// Looks up a spawn point by index in the entry's spawn_point_data_, and logs and returns
		/// null on a miss.
		/// </summary>
		public static SpawnPointCfg GetSpawnPointCfg(InstanceEntryCfg cfg,int idx)
        {
            SpawnPointCfg result = null;
            if (false == cfg.spawn_point_data_.TryGetValue(idx, out result))
            {
                CoreSystem.Assistant.DebugHelper.Log("Respawn ID  " + idx + "not found.");
            }
            return result;
        }
    }

    public class MissionCfgDataHelper
    {
        public MissionCfgData data = null;
        public List<TriggerInfoHelper> globalTriggers = new List<TriggerInfoHelper>();
        public Map<int,MissionStageCfgHelper> stages = new Map<int, MissionStageCfgHelper>();

        public MissionCfgDataHelper(MissionCfgData cfg)
        {
            this.data = cfg;
        }

        public void Prepare()
        {
            for (int i = 0; i < this.data.global_triggers_.Count; i++)
            {
                TriggerInfo info = this.data.global_triggers_[i];
                TriggerInfoHelper helper = new TriggerInfoHelper(info);
                helper.Prepare();
                this.globalTriggers.Add(helper);
            }
            // Global triggers are converted and released before the stages are, and each stage
            // then handles its own triggers in its Prepare.
            this.data.global_triggers_.Clear();

            foreach(var kv in this.data.stages_)
            {
                MissionStageCfgHelper helper = new MissionStageCfgHelper(kv.Value);
                helper.Prepare();
                this.stages.Add(kv.Key, helper);
            }
            this.data.stages_.Clear();
        }
    }
}
