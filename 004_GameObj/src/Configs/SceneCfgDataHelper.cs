/*
 * Wraps one scene's raw config record and, in Prepare, builds lookups from it: a mission helper,
 * trap helpers whose condition and event strings are parsed once and then cleared, and a routing
 * table that records which scene each reachable scene is entered from. The routing table comes
 * from a depth-first walk over transport links, reading other scenes' raw records through
 * SceneCfgHelper.Instance.GetData. GetDestSceneWay replays that table backwards to produce a path.
 * NPC spawn lookups fall back to pool entries, which NpcPoolCfgHelper turns into spawn configs on
 * demand. Prepare must run before any trap or route query, because both maps start empty.
 */
using CoreSystem;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameObj.Configs
{
    public class SceneCfgDataHelper
    {
        public SceneCfgData data;

        public MissionCfgDataHelper missionCfg;

        public Map<short, TrapCfgHelper> trapCfgs = new Map<short, TrapCfgHelper>();

        /// <summary>
        /// Maps each destination scene reached during the walk to the scene it was first reached
        /// from. The home scene (data.scene_no_) is never stored as a key.
        /// </summary>
        private Map<short, short> ways = new Map<short, short>();
        /// <summary>
        /// This one buffer is returned by every GetDestSceneWay call, so each call overwrites the
        /// list that the previous caller received.
        /// </summary>
        private List<short> destWayOut = new List<short>();

        public SceneCfgDataHelper(SceneCfgData cfg)
        {
            data = cfg;
        }

        public void Prepare()
        {
            missionCfg = new MissionCfgDataHelper(data.mission_cfg_);
            missionCfg.Prepare();

            var it = data.traps_.GetEnumerator();
            while (it.MoveNext())
            {
                var trapCfg = new TrapCfgHelper(it.Current.Value);
                // Each string is parsed before the raw field is set to null below. After that, the
                // parsed fields on trapCfg are the only copy, and a second Prepare over the same
                // record would pass nulls to the parsers.
                trapCfg.conditions = ConditionParser.Instance.Parse(trapCfg.data.conditions_str_);
                trapCfg.events = EventParser.Instance.Parse(trapCfg.data.events_str_);
                trapCfg.elseEvents = EventParser.Instance.Parse(trapCfg.data.else_events_str_);
                trapCfgs.Add(it.Current.Key, trapCfg);

                trapCfg.data.conditions_str_ = null;
                trapCfg.data.events_str_ = null;
                trapCfg.data.else_events_str_ = null;
            }

            PrepareSceneWay();
        }

        /// <summary>
        /// Looks up a trap helper by the key it was stored under in Prepare. On a miss it logs and
        /// returns null.
        /// </summary>
        public TrapCfgHelper GetTrapCfg(short sceneNo)
        {
            TrapCfgHelper cfg = null;
            if (!trapCfgs.TryGetValue(sceneNo, out cfg))
            {
                DebugHelper.Log("Trap:  " + sceneNo + "not found.");
            }
            return cfg;
        }

        public SpawnPointCfg GetSpawnPointCfg(int idx)
        {
            return InstanceEntryCfgHelper.GetSpawnPointCfg(data.entry_cfg_, idx);
        }

        /// <summary>
        /// Expansion runs only when npc_spawn_data_ has no entries at all. Each pool entry is then
        /// produced through its pool helper and stored under the same key. Later calls return the
        /// filled map unchanged.
        /// </summary>
        public Map<short, NpcSpawnCfg> GetNpcSpawns()
        {
            if (data.npc_spawn_data_.Count == 0)
            {
                NpcPoolHelper npcPoolHelper = null;
                data.npc_pool_spawn_data_.Begin();
                while(data.npc_pool_spawn_data_.Next())
                {
                    npcPoolHelper = NpcPoolCfgHelper.Instance.Get(data.npc_pool_spawn_data_.Value.npc_pool_id_);
                    data.npc_spawn_data_[data.npc_pool_spawn_data_.Key] = npcPoolHelper.PerduceNpc(data.npc_pool_spawn_data_.Value);
                }
            }
            return data.npc_spawn_data_;
        }

        /// <summary>
        /// A stored spawn config is preferred. Otherwise one is produced from the pool entry, but
        /// it is not written into npc_spawn_data_, so every such call produces it again.
        /// </summary>
        public NpcSpawnCfg GetNpcSpawnCfg(short orgID)
        {
            NpcSpawnCfg cfg = null;
            if (!data.npc_spawn_data_.TryGetValue(orgID, out cfg))
            {
                NpcPoolSpawnCfg _cfg = GetNpcPoolSpawnCfg(orgID);
                if(_cfg != null)
                {
                    var helper = NpcPoolCfgHelper.Instance.Get(_cfg.npc_pool_id_);
                    cfg = helper.PerduceNpc(_cfg);
                }
                else
                {
                    DebugHelper.Log("orgID  " + orgID + "not found.");
                }
            }
            return cfg;
        }

        public NpcPoolSpawnCfg GetNpcPoolSpawnCfg(short orgID)
        {
            NpcPoolSpawnCfg cfg = null;
            if(!data.npc_pool_spawn_data_.TryGetValue(orgID, out cfg))
            {
                DebugHelper.Log("orgID  " + orgID + "not found.");
            }
            return cfg;
        }

        /// <summary>
        /// Returns the batch's org id list itself, or null after logging when the batch id is
        /// unknown.
        /// </summary>
        public List<short> GetNpcBatchCfg(int batchID)
        {
            NpcBatchCfg cfg = null;
            if (!data.npc_batch_org_ids_.TryGetValue(batchID, out cfg))
            {
                DebugHelper.Log("batchID  " + batchID + "not found.");
                return null;
            }
            return cfg.org_ids_;
        }

        /// <summary>
        /// Depth-first walk. A destination is skipped when it is the current scene, the home scene,
        /// or already recorded. That check stops cycles and keeps the first predecessor found,
        /// which is not necessarily the shortest. Example: home 1 links to 2, and 2 links to 1 and
        /// 3. This gives ways[2]=1, then inside 2 the link to 1 is skipped and ways[3]=2.
        /// </summary>
        internal void PrepareSceneWay(short sceneNo, Map<short, Coodinate2D> transports)
        {
            var it = transports.GetEnumerator();
            while(it.MoveNext())
            {
                short destSceneNo = it.Current.Key;
                if (destSceneNo == sceneNo || destSceneNo == data.scene_no_ || ways.ContainsKey(destSceneNo))
                {
                    continue;
                }
                ways[destSceneNo] = sceneNo;
                var destCfg = SceneCfgHelper.Instance.GetData(destSceneNo);
                PrepareSceneWay(destSceneNo, destCfg.transports_);
            }
        }

        internal void PrepareSceneWay()
        {
            PrepareSceneWay(data.scene_no_, data.transports_);
        }

        /// <summary>
        /// Builds the chain of scenes from the home scene to sceneNo, excluding home. With ways
        /// {2:1, 3:2}, GetDestSceneWay(3) collects [2], reverses it and appends 3, giving [2,3]. A
        /// scene absent from ways yields just [sceneNo].
        /// </summary>
        public List<short> GetDestSceneWay(short sceneNo)
        {
            destWayOut.Clear();
            GenDestSceneWay(sceneNo, destWayOut);
            destWayOut.Reverse();
            destWayOut.Add(sceneNo);
            return destWayOut;
        }

        /// <summary>
        /// Adds predecessors from the target back toward home. It stops without adding the home
        /// scene, or when a scene has no recorded predecessor.
        /// </summary>
        private void GenDestSceneWay(short sceneNo, List<short> wayOut)
        {
            short prevSceneNo = 0;
            if (!ways.TryGetValue(sceneNo, out prevSceneNo))
            {
                return;
            }
            if (prevSceneNo != data.scene_no_)
            {
                wayOut.Add(prevSceneNo);
                GenDestSceneWay(prevSceneNo, wayOut);
            }
        }
    }
}
