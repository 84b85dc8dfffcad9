/*
 * Builds the NPCs for one level of a tower defend activity from three configs given to Init: a
 * tactic spawn pool, the activity's tactic list with class ids, and per-level and per-class tower
 * tables. CreateThisLevel looks up the level's tower row and stores it in monsterGenData. It then
 * runs CreateNpc for each class id of each tactic: find the spawn entry, build MonsterInfo or
 * FunctionNpcInfo stats from the tower tables, and wrap the result in a Monster or FuncNpc. Init
 * must run first, and the stat code reads monsterGenData, so NPCs are only built correctly inside
 * a CreateThisLevel call.
 */
using System;
using Thrift.Collections;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData;
using GameObj;
using GameObj.Configs;
using GameObj.Interfaces;

namespace GameWorld.Scene
{
    public class ActivityNpcGenerator : NpcGeneratorHelper
    {
        TacticsNpcSpawnPool npcGeneratorStrategy;
        DefendActivityData npcGenData;
        /// <summary>
        /// Tower row of the level being built. CreateThisLevel sets it, and
        /// DragonTowerMakeMonsterData reads it for every NPC of that level.
        /// </summary>
        DragonTowerData monsterGenData = null;

        private ActivityDefendData DragonCfgData = null;
        public ActivityNpcGenerator()
        {
        }

        /// <summary>
        /// Must be called before CreateThisLevel, which dereferences all three configs without null
        /// checks.
        /// </summary>
        public void Init(TacticsNpcSpawnPool cfg, DefendActivityData data, ActivityDefendData DragonCfg)
        {
            npcGeneratorStrategy = cfg;

            npcGenData = data;
            DragonCfgData = DragonCfg;
        }

        /// <summary>
        /// Linear search that returns the first entry whose class_id_ matches. On a miss it logs
        /// and returns a new entry holding only the class id, so the NPC is still built, with
        /// whatever ai_id_ a new TacticsNpcSpawnNpc has.
        /// </summary>
        public TacticsNpcSpawnNpc GetTacticsNpcSpawnNpc(NpcGenTactic cfg, short classid)
        {
            for (int i = 0; i < cfg.npcs_.Count; ++i)
            {
                if (cfg.npcs_[i].class_id_ == classid)
                {
                    return cfg.npcs_[i];
                }
            }
            DebugHelper.Log("没有该怪物的TacticsNpcSpawnNpc数据！GetTacticsNpcSpawnNpc()");
            return new TacticsNpcSpawnNpc
            {
                class_id_ = classid
            };
        }

        /// <summary>
        /// Returns an empty map when the tower table has no row for Curr. Curr is cast to short
        /// before the lookup, so values outside the short range wrap.
        /// </summary>
        public Map<long, Npc> CreateThisLevel(int Curr, PrepareSkillEffectsHandler effectsHandler)
        {

            // Cleared first so that, if the lookup fails, a row from an earlier level can't carry
            // over into this one.
            monsterGenData = null;
            Map<long, Npc> npcMP = new Map<long, Npc>();
            if (!DragonCfgData.tower_datas_.TryGetValue((short)Curr, out monsterGenData))
            {
                return npcMP;
            }

            // Each class id listed under each tactic yields one NPC at that tactic's spawn point.
            // Results are keyed by NpcData.id_, so an NPC with a repeated id overwrites the
            // earlier one.
            for (int i = 0, length = npcGenData.gen_npc_.tactics_.Count; i < length; i++)
            {
                NpcGenTacticData npctacticcfg = npcGenData.gen_npc_.tactics_[i];
                NpcGenTactic tacticscfg = npcGeneratorStrategy.npcspawns_[npctacticcfg.tactic_id_];
                for (int j = 0; j < npctacticcfg.class_id_.Count; j++)
                {
                    short classid = npctacticcfg.class_id_[j];
                    Npc npc = CreateNpc(tacticscfg, classid);
                    // Class types other than MONSTER and FUNCNPC come back null and are skipped.
                    if (npc == null)
                        continue;

                    AiCfgDataHelper aiData = AiCfgHelper.Instance.Get(npc.CreatureData.ai_id_);
                    NpcClassData npcClassData = NpcCfgHelper.Instance.Get(classid);
                    // The skill hook is optional here. It receives the org id taken back out of
                    // the generated NPC id, the AI config and the class's skill pool.
                    if (effectsHandler != null)
                        effectsHandler(npc, NpcIDPolicy.GetOrgID(npc.CreatureData.id_), aiData, npcClassData.skill_pool_);

                    npc.BatchID = tacticscfg.batch_id_;
                    npc.pos_.Clone(tacticscfg.spawn_point_.pos_);
                    // Spawn direction is stored in degrees and converted to radians: 90 gives PI *
                    // 90 / 180, about 1.5708.
                    npc.direction_ = System.Math.PI * tacticscfg.spawn_point_.direction_ / 180;
                    npcMP[npc.NpcData.id_] = npc;
                }
            }
            return npcMP;
        }

        private Npc CreateNpc(NpcGenTactic cfg, short classid)
        {
            TacticsNpcSpawnNpc npccfg = GetTacticsNpcSpawnNpc(cfg, classid);
            NpcClassData classData = NpcCfgHelper.Instance.Get(classid);
            NpcInfo data = MakeNpcData(classData, npccfg, cfg);
            if (data == null)
                return null;
            return CreateByData(data, classData);
        }

        /// <summary>
        /// Picks the runtime class from the sub-type packed into type_flag_. The casts depend on
        /// MakeNpcData having built the matching info type, since the flag is generated from the
        /// same classData.type_ that chose it.
        /// </summary>
        public Npc CreateByData(NpcInfo data, NpcClassData classData)
        {
            NpcTypes type = (NpcTypes)BaseTypePolicy.SubType(data.type_flag_);
            Npc npc = null;
            switch (type)
            {
                case NpcTypes.MONSTER:

                    npc = new Monster((MonsterInfo)data);
                    break;
                case NpcTypes.FUNCNPC:
                    npc = new FuncNpc((FunctionNpcInfo)data);
                    break;
                default:
                    return null;
            }

            npc.IdleSpeed = classData.idle_speed_;
            npc.FightSpeed = classData.fight_speed_;
            npc.WeaponResIDLeft = classData.weapon_res_id_left_;
            npc.WeaponResIDRight = classData.weapon_res_id_right_;
            //将npc的回收时间改为使用配置数据,不再随机
            npc.RecycleDelay = classData.recycle_delay_;

            //为怪物设置允许死亡类型,关卡会根据这个属性来控制不同条件怪物的回收方式,改变怪物的状态
            npc.AllowDeadType = (byte)classData.allow_dead_type_;

            return npc;
        }

        private NpcInfo MakeNpcData(NpcClassData classData, TacticsNpcSpawnNpc npccfg, NpcGenTactic cfg)
        {
            switch ((NpcTypes)classData.type_)
            {
                case NpcTypes.MONSTER:
                    return MakeMonsterData(classData, npccfg, cfg);
                case NpcTypes.FUNCNPC:
                    return MakeFuncNpcData(classData, npccfg, cfg);
                default:
                    return null;
            }
        }
        /// <summary>
        /// Stats scale the level's tower row by per-class rates, and each int cast truncates.
        /// Example: tower def_ 100 with defend_rate_ 1.5 gives def_ 150. Tower atk_ 500,
        /// coefficient_def_ 1, init_hurt_effrate_ 2, skill_rate_ 1 and alive_time_ 3 give max_hp_
        /// (500 - 150) * 2 * 1 * 3 = 2100. Tower hp_ 1200 with hurt_rate_ 0.5 gives atk_ 1200 * 0.5
        /// / 3 / 1 / 2 + 150 = 250. Note that max_hp_ is derived from the tower atk_, and atk_ from
        /// the tower hp_.
        /// </summary>
        private void DragonTowerMakeMonsterData(NpcInfo npc, DragonTowerMonsterData data)
        {
            npc.def_ = (int)(monsterGenData.def_ * data.defend_rate_);
            npc.max_hp_ = (int)((monsterGenData.atk_ - (npc.def_ * (GlobalConstCfgHelper.Instance as GlobalConstCfg).coefficient_def_)) * (GlobalConstCfgHelper.Instance as GlobalConstCfg).init_hurt_effrate_ * monsterGenData.skill_rate_ * data.alive_time_);
            npc.hp_ = npc.max_hp_;
            npc.atk_ = (int)((monsterGenData.hp_ * data.hurt_rate_ / data.alive_time_ / monsterGenData.skill_rate_ / (GlobalConstCfgHelper.Instance as GlobalConstCfg).init_hurt_effrate_)
                + monsterGenData.def_ * data.defend_rate_);
            npc.level_ = monsterGenData.level_;
        }
        private MonsterInfo MakeMonsterData(NpcClassData classData, TacticsNpcSpawnNpc cfg, NpcGenTactic spawnPointCfg)
        {
            MonsterInfo monster = new MonsterInfo();
            // The camp goes into GenID's spawnPoint argument, so NPCs built here carry their camp
            // in that part of the id.
            monster.id_ = GenID(classData, spawnPointCfg.camp_);
            monster.type_flag_ = GenType(classData, (byte)classData.type_);
            monster.elite_type_ = classData.elite_type_;


            monster.camp_ = spawnPointCfg.camp_;

            monster.name_ = classData.name_;
            monster.can_be_attack_ = (sbyte)(classData.attackable_ ? 1 : 0);
            DragonTowerMonsterData data = null;
            // Without a per-class tower row, def_, hp_, max_hp_, atk_ and level_ stay as a new
            // MonsterInfo has them, and only a log line marks the gap.
            if (DragonCfgData.monster_datas_.TryGetValue(classData.class_id_, out data))
            {
                DragonTowerMakeMonsterData(monster, data);
            }
            else
            {
                DebugHelper.Log("ClassID:" + classData.class_id_ + "DragonTowerMonsterData未找到" );
            }
            monster.hit_ = classData.hit_;
            monster.atk_float_ = classData.atk_float_;
            // Speed is idle_speed_ scaled by 100 and narrowed to short, so 3 becomes 300.
            monster.speed_ = (short)(classData.idle_speed_ * 100);
            monster.ai_id_ = cfg.ai_id_;
            monster.res_id_ = classData.res_id_;
            monster.pos_.Clone(spawnPointCfg.spawn_point_.pos_);
            monster.direction_ = Math.PI * spawnPointCfg.spawn_point_.direction_ / 180;
            monster.job_type_ = classData.job_type_;

            return monster;
        }

        /// <summary>
        /// Mirrors MakeMonsterData for a FunctionNpcInfo, including the tower stats. No talk script
        /// id is set here.
        /// </summary>
        private FunctionNpcInfo MakeFuncNpcData(NpcClassData classData, TacticsNpcSpawnNpc cfg, NpcGenTactic spawnPointCfg)
        {
            FunctionNpcInfo npc = new FunctionNpcInfo();
            npc.id_ = GenID(classData, spawnPointCfg.camp_);
            npc.type_flag_ = GenType(classData, (byte)classData.type_);
            npc.elite_type_ = classData.elite_type_;

            npc.camp_ = spawnPointCfg.camp_;

            npc.name_ = classData.name_;
            npc.can_be_attack_ = (sbyte)(classData.attackable_ ? 1 : 0);
            DragonTowerMonsterData data = null;
            if (DragonCfgData.monster_datas_.TryGetValue(classData.class_id_, out data))
            {
                DragonTowerMakeMonsterData(npc, data);
            }
            else
            {
                DebugHelper.Log("ClassID:" + classData.class_id_ + "DragonTowerMonsterData未找到");
            }
            npc.hit_ = classData.hit_;
            npc.speed_ = (short)(classData.idle_speed_ * 100);
            npc.ai_id_ = cfg.ai_id_;
            npc.atk_float_ = classData.atk_float_;
            npc.res_id_ = classData.res_id_;
            npc.pos_.Clone(spawnPointCfg.spawn_point_.pos_);
            npc.direction_ = Math.PI * spawnPointCfg.spawn_point_.direction_ / 180;
            npc.job_type_ = classData.job_type_;

            return npc;
        }              

        /// <summary>
        /// Each call takes the next value of the static DefaultOrgID, which all generators share:
        /// -1, then -2, and so on. Because it is a short, it wraps to positive values after -32768.
        /// </summary>
        private long GenID(NpcClassData cfg, short spawnPoint)
        {
            short classId = cfg.class_id_;
            short orgId = DefaultOrgID--;
            return NpcIDPolicy.GenID(classId, orgId, spawnPoint);
        }

        private short GenType(NpcClassData cfg, byte subType)
        {
            return BaseTypePolicy.GenType((byte)0, (byte)2, subType);
        }
    }
}
