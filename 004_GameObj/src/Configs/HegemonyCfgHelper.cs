/*
 * Wraps the hegemony configuration read from a Thrift binary file and turns its building and
 * NPC-generation records into spawn settings and NPC stats. Load passes the file path and this
 * object to BinCfgManager, and OnDataLoaded reads the fields from the bytes. Prepare then builds
 * helpers over the training conditions, so it only produces entries once the fields have been
 * read. The spawn and stat methods index build_data_ through the shared Instance.
 */
using Thrift.Protocol;
using Thrift.Transport;
using System.Collections.Generic;
using CoreSystem.Assistant;
using GameData;
using CoreSystem.Basis;


namespace GameObj.Configs
{
	public class HegemonyCfgHelper : HegemonyCfg, IBinCfgLoader
	{
        /// <summary>
        /// Filled by Prepare with one prepared helper per base_camp_.data_ entry, stored under the
        /// same sbyte key.
        /// </summary>
        public Map<sbyte, TrainingConditionCfgDataHelper> ConditionCfgDataHepers = new Map<sbyte, TrainingConditionCfgDataHelper>(0);

		public HegemonyCfgHelper()
		{
		}

		private static HegemonyCfgHelper instance = null;
		/// <summary>
		/// Created lazily on first access; all callers share this object and whatever data has been
		/// read into it.
		/// </summary>
		public static HegemonyCfgHelper Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new HegemonyCfgHelper ();
				}

				return instance;
			}
			
		}

        public void Load()
        {
            BinCfgManager.Load("DataConfig/HegemonyCfg.bytes", this);
        }

		public void OnDataLoaded(byte[] bytes)
		{
		    Read(BinCfgManager.GetProtocol(bytes));
		}

        public BuildProduceData GetLevelData(HegemonyBuildCfgData build, short level)
        {
            return build.level_data_[level];
        }

        public NpcSpawnCfg GetBuildSpawn(sbyte build)
        {
            // Reads from Instance, not this, so even a separate HegemonyCfgHelper object builds
            // spawns from the singleton's data.
            HegemonyBuildCfgData build_data = Instance.build_data_[build];
            NpcSpawnCfg spawn = new NpcSpawnCfg();
            spawn.ai_id_ = build_data.ai_id_;
            spawn.class_id_ = build_data.build_class_id_;
            HegemonyNpcGenCfgData nbuild = build_data.build_gen_;
            spawn.batch_id_ = nbuild.batch_id_;
            spawn.camp_ = nbuild.camp_;
            // org_id_ carries the building id that was passed in, tying the spawned NPC back to
            // its building entry.
            spawn.org_id_ = build;
            spawn.direction_ = nbuild.direction_;
            spawn.pos_ = nbuild.pos_;

            return spawn;
        }

        /// <summary>
        /// Builds one spawn per generator entry, in list order, and stamps each with the given
        /// level; an empty list gives an empty result.
        /// </summary>
        public List<NpcSpawnCfg> GenNpcSpawnCfg(List<HegemonyNpcGenCfgData> npcs_gen, short level)
        {
            List<NpcSpawnCfg> retList = new List<NpcSpawnCfg>();
            for (int ix = 0; ix < npcs_gen.Count; ++ix)
            {
                HegemonyNpcGenCfgData hng = npcs_gen[ix];
                NpcSpawnCfg spawn = new NpcSpawnCfg();
                spawn.level_ = level;
                spawn.batch_id_ = hng.batch_id_;
                spawn.camp_ = hng.camp_;
                spawn.pos_ = hng.pos_;
                spawn.direction_ = hng.direction_;
                retList.Add(spawn);
            }

            return retList;
        }

        public NpcClassData GenBuildNpc(sbyte build, short level)
        {
            HegemonyBuildCfgData build_data = Instance.build_data_[build];
            NpcClassData ncd = NpcCfgHelper.Instance.Get(build_data.build_class_id_);
            BuildProduceData bpd = GetLevelData(build_data, level);

            // A stat missing from the level's build_attr_ falls back to 0; for example, a level
            // with only MAX_HP set yields atk 0 and def 0.
            int atk;
            if(!bpd.build_attr_.TryGetValue((sbyte)Attr.DEF_ATK, out atk))
                atk = 0;
            ncd.atk_ = atk;

            int def;
            if(!bpd.build_attr_.TryGetValue((sbyte)Attr.DEF_DEF, out def))
                def = 0;
            ncd.def_ = def;

            int maxhp;
            if(!bpd.build_attr_.TryGetValue((sbyte)Attr.MAX_HP, out maxhp))
                maxhp = 0;
            ncd.max_hp_ = maxhp;
            // hp starts equal to max_hp, so the building NPC spawns at full health.
            ncd.hp_ = ncd.max_hp_;

            return ncd;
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
            Map<sbyte, TrainingConditionCfgData>.Enumerator it = base_camp_.data_.GetEnumerator();
            while(it.MoveNext())
            {
                TrainingConditionCfgDataHelper dataHelper = new TrainingConditionCfgDataHelper(it.Current.Value);
                // Each helper is prepared before it is stored, so lookups in
                // ConditionCfgDataHepers get helpers that are ready to use.
                dataHelper.Prepare();
                ConditionCfgDataHepers[it.Current.Key] = dataHelper;
            }
        }
	}
}
