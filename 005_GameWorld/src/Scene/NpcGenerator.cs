/*
 * Turns static spawn entries keyed by org id into Monster and FuncNpc objects, or builds one from
 * a class id or a trap config alone. Every path runs the same pipeline: find the class data, build
 * a MonsterInfo or FunctionNpcInfo in MakeNpcData, wrap it in CreateByData, then set batch,
 * position and direction from the spawn entry. The bulk methods also pass each NPC to a skill
 * setup callback. Monster stats come from class base values, or from level tables and the class's
 * attribute fix rates when the spawn entry has a positive level.
 */
using System;
using Thrift.Collections;
using CoreSystem.Basis;
using GameData;
using GameObj;
using GameObj.Configs;
using GameObj.Interfaces;

namespace GameWorld.Scene
{
    public class NpcGenerator : NpcGeneratorHelper
    {
        #region 数据层
        /// <summary>
        /// Spawn entries keyed by org id. Init sets them and the methods read them without null
        /// checks, so Init must run first.
        /// </summary>
        Map<short, NpcSpawnCfg> npcSpawnData;
        #endregion

        //cache
        NpcSpawnCfg LevelspawnCfg = new NpcSpawnCfg();

        /// <summary>
        /// Counter for NPCs with org id 0. It is pre-incremented, so the first such NPC gets 1. It
        /// belongs to the instance, so two generators can hand out the same value.
        /// </summary>
        short dynamicBaseID = 0;
 
        public NpcGenerator()
        {

        }

        public void Init(Map<short, NpcSpawnCfg> npcSpawnData)
        {
            this.npcSpawnData = npcSpawnData;
        }

        /// <summary>
        /// Returns null, not an exception, when orgID has no entry.
        /// </summary>
        public NpcSpawnCfg GetNpcSpawnData(short orgID)
        {
            NpcSpawnCfg data = null;
            npcSpawnData.TryGetValue(orgID, out data);
            return data;
        }

        /// <summary>
        /// Batch and position are taken from cfg after CreateByData. effectsHandler is called
        /// directly whenever npcClassData is not null, so callers must pass a handler.
        /// </summary>
        public Npc CreateNpcByData(PrepareSkillEffectsHandler effectsHandler, NpcClassData npcClassData, NpcSpawnCfg cfg)
        {
            NpcInfo data = MakeNpcData(npcClassData, cfg);
            if (data == null)
            {
                return null;
            }

            Npc npc = CreateByData(data, npcClassData);
            npc.BatchID = cfg.batch_id_;
            
            npc.pos_.Clone(cfg.pos_);
            npc.direction_ = System.Math.PI * cfg.direction_ / 180;

            //init skills
            if (npc != null)
            {
                AiCfgDataHelper aiData = AiCfgHelper.Instance.Get(cfg.ai_id_);
                if (npcClassData != null)
                {
                    effectsHandler(npc, cfg.org_id_, aiData, npcClassData.skill_pool_);
                }
            }

            return npc;
        }

        /// <summary>
        /// Builds every spawn entry in map order and keys each NPC by its generated id. Entries
        /// with missing class data, or with a type other than MONSTER or FUNCNPC, are skipped.
        /// Skill setup runs only when class data is found, and the handler is called without a null
        /// check.
        /// </summary>
        public Map<long, Npc> CreateAll(PrepareSkillEffectsHandler effectsHandler)
        {
            Map<long, Npc> npcMP = new Map<long, Npc>();

            npcSpawnData.Begin();
            while (npcSpawnData.Next())
            {
                NpcSpawnCfg cfg = npcSpawnData.Value;
                
                Npc npc = CreateBySpawnData(cfg);
                if (npc != null)
                {
                    npcMP[npc.NpcData.id_] = npc;

                    //init skills
                    NpcClassData npcClass = NpcCfgHelper.Instance.Get(cfg.class_id_);
                    AiCfgDataHelper aiData = AiCfgHelper.Instance.Get(cfg.ai_id_);
                    if (npcClass != null)
                    {
                        effectsHandler(npc, cfg.org_id_, aiData, npcClass.skill_pool_);
                    }
                }
            }
            return npcMP;
        }

        /// <summary>
        /// Like CreateAll, but every monster is built at the given level instead of its entry's
        /// own. A level of 0 or below keeps class base stats.
        /// </summary>
        public Map<long, Npc> CreateAllWithLevel(short level, PrepareSkillEffectsHandler effectsHandler)
        {
            Map<long, Npc> npcMP = new Map<long, Npc>();


            npcSpawnData.Begin();
            while (npcSpawnData.Next())
            {
                // This writes the level into the shared config object itself for this spawn,
                // and the previous level is put back right after.
                LevelspawnCfg = npcSpawnData.Value;
                var prevLevel = LevelspawnCfg.level_;
                LevelspawnCfg.level_ = level;

                // MakeMonsterData reads level_ only during this call, which is why restoring it
                // right afterwards is enough.
                Npc npc = CreateBySpawnData(LevelspawnCfg);
                LevelspawnCfg.level_ = prevLevel;
                if (npc != null)
                {
                    npcMP[npc.NpcData.id_] = npc;

                    //init skills
                    NpcClassData npcClass = NpcCfgHelper.Instance.Get(LevelspawnCfg.class_id_);
                    AiCfgDataHelper aiData = AiCfgHelper.Instance.Get(LevelspawnCfg.ai_id_);
                    if (npcClass != null)
                    {
                        effectsHandler(npc, LevelspawnCfg.org_id_, aiData, npcClass.skill_pool_);
                    }
                }
            }
            return npcMP;
        }

        /// <summary>
        /// No skill setup happens here. The caller gets a bare NPC, or null with a console message
        /// when the org id is unknown.
        /// </summary>
        public Npc CreateByOrgID(short orgID)
        {
            NpcSpawnCfg cfg = GetNpcSpawnData(orgID);
            if (cfg == null)
            {
                System.Console.WriteLine("指定的刷怪项不存在:{0}", orgID);
                return null;
            }

            return CreateBySpawnData(cfg);
        }

        public Npc CreateByClassID(short classID)
        {
            NpcClassData classData = NpcCfgHelper.Instance.Get(classID);
            if (classData == null)
            {
                System.Console.WriteLine("指定的怪物类型配置项不存在:{0}", classID);
                return null;
            }

            // A new NpcSpawnCfg supplies camp, position, AI and org id, so the NPC id is built
            // from whatever org id a new entry holds. At 0, GenID takes the counter path.
            NpcInfo data = MakeNpcData(classData, new NpcSpawnCfg());
            if (data == null)
            {
                return null;
            }

            return CreateByData(data, classData);
        }

        /// <summary>
        /// Traps get a temporary spawn entry. Its org id comes from the static
        /// TransporterDefaultOrgID, decremented on each call (-1000, then -1001), and its batch id
        /// is fixed at -1000. Because that org id is non-zero, GenID does not use the counter path.
        /// </summary>
        public Trap CreateTrap(TrapCfgHelper cfg)
        {
            NpcClassData classData = NpcCfgHelper.Instance.Get(cfg.data.class_id_);
            if (classData == null)
            {
                System.Console.WriteLine("指定的怪物类型配置项不存在:{0}", cfg.data.class_id_);
                return null;
            }
            NpcSpawnCfg spawnCfg = new NpcSpawnCfg();
            spawnCfg.org_id_ = TransporterDefaultOrgID--;
            spawnCfg.batch_id_ = TransporterDefaultBatchID;
            spawnCfg.ai_id_ = cfg.data.ai_id_;

            NpcInfo data = MakeNpcData(classData, spawnCfg);
            if (data == null)
            {
                return null;
            }
            // Position and direction are written both to the info passed to the Trap and to the
            // Trap itself, converted from degrees in the same way as for spawns.
            data.pos_.Clone(cfg.data.pt_);
            data.direction_ = Math.PI * cfg.data.direction_ / 180;
            Trap trap = new Trap(cfg, data);
            trap.BatchID = TransporterDefaultBatchID;
            trap.pos_.Clone(cfg.data.pt_);
            trap.direction_ = Math.PI * cfg.data.direction_ / 180;
            trap.IdleSpeed = classData.idle_speed_;
            trap.FightSpeed = classData.fight_speed_;
            trap.WeaponResIDLeft = classData.weapon_res_id_left_;
            trap.WeaponResIDRight = classData.weapon_res_id_left_;

            //为怪物设置允许死亡类型,关卡会根据这个属性来控制不同条件怪物的回收方式,改变怪物的状态
            trap.AllowDeadType = (byte)classData.allow_dead_type_;

            return trap;
        }

        /// <summary>
        /// The casts depend on type_flag_ having been generated by GenType from the same
        /// classData.type_ that chose MakeMonsterData or MakeFuncNpcData.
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

        /// <summary>
        /// Returns null on missing class data or an unsupported type. Otherwise it returns the NPC
        /// with batch, position and direction from cfg, with degrees converted to radians, so 180
        /// gives PI.
        /// </summary>
        private Npc CreateBySpawnData(NpcSpawnCfg cfg)
        {
            NpcClassData classData = NpcCfgHelper.Instance.Get(cfg.class_id_);
            if (classData == null)
            {
                System.Console.WriteLine("指定的怪物类型配置项不存在:{0}", cfg.class_id_);
                return null;
            }

            NpcInfo data = MakeNpcData(classData, cfg);
            if (data == null)
            {
                return null;
            }
            Npc npc = CreateByData(data, classData);
            npc.BatchID = cfg.batch_id_;

            npc.pos_.Clone(cfg.pos_);
            npc.direction_ = System.Math.PI * cfg.direction_ / 180;

            return npc;
        }

        private NpcInfo MakeNpcData(NpcClassData classData, NpcSpawnCfg cfg)
        {
            switch ((NpcTypes)classData.type_)
            {
                case NpcTypes.MONSTER:
                    return MakeMonsterData(classData, cfg);
                case NpcTypes.FUNCNPC:
                    return MakeFuncNpcData(classData, cfg);
                default:
                    return null;
            }
        }

        private MonsterInfo MakeMonsterData(NpcClassData classData, NpcSpawnCfg cfg)
        {
            MonsterInfo monster = new MonsterInfo();
            monster.id_ = GenID(classData, cfg.org_id_);
            monster.type_flag_ = GenType(classData, (byte)classData.type_);
            monster.elite_type_ = classData.elite_type_;
            monster.can_be_attack_ = (sbyte)(classData.attackable_ ? 1 : 0);

            monster.camp_ = cfg.camp_;

            monster.name_ = classData.name_;
            if (cfg.level_ <= 0)//不设置怪物等级就取怪物基础数据
            {
                monster.level_ = classData.level_;
                monster.hp_ = classData.hp_;
                monster.max_hp_ = classData.max_hp_;
                monster.atk_ = classData.atk_;
                monster.def_ = classData.def_;
                monster.hit_ = classData.hit_;

            }
            else
            {
                // Both the level table row and the class's attribute fix row are needed. If either
                // is missing, the monster falls back to class base stats as if no level were set.
                LevelAttrData levelAttriData = LevelAttrCfgHelper.Instance.Get(cfg.level_);
                NpcAttrFixCfg NpcAttrFixCfg = NpcCfgHelper.Instance.GetNpcAttrFixData(classData.attr_fix_id_);
               
                if (levelAttriData == null || NpcAttrFixCfg == null)//这里是意外的情况，SB了
                {
                    monster.level_ = classData.level_;
                    monster.hp_ = classData.hp_;
                    monster.max_hp_ = classData.max_hp_;
                    monster.atk_ = classData.atk_;
                    monster.def_ = classData.def_;
                    monster.hit_ = classData.hit_;

                }
                else
                {
                    // Example: base_def_ 100 and def_rate_ 1 give def_ 100. Base_hp_ 1200,
                    // hurt_rate_ 0.5, alive_time_ 3, skill_hurt_rate_ 1, GConst 2 and DConst 0.5
                    // give atk_ 1200 * 0.5 / 3 / 1 / 2 + 100 * 0.5 = 150. Base_atk_ 500 gives
                    // max_hp_ (500 - 100 * 0.5) * 2 * 3 * 1 = 2700. Each int cast truncates.
                    double GConst = (GlobalConstCfgHelper.Instance as GlobalConstCfg).init_hurt_effrate_;   // 全局常量
                    double DConst = (GlobalConstCfgHelper.Instance as GlobalConstCfg).coefficient_def_;   // 全局常量

                    monster.level_ = cfg.level_;
                    monster.def_ = (int)(levelAttriData.base_def_ * NpcAttrFixCfg.def_rate_);
                    monster.atk_ = (int)((levelAttriData.base_hp_ * NpcAttrFixCfg.hurt_rate_ / NpcAttrFixCfg.alive_time_ / levelAttriData.skill_hurt_rate_ / GConst) + (levelAttriData.base_def_ * DConst));
                    monster.max_hp_ = (int)(((levelAttriData.base_atk_ - (monster.def_ * DConst)) * GConst * NpcAttrFixCfg.alive_time_ * levelAttriData.skill_hurt_rate_));
                    // Monsters built from a level start at full health.
                    monster.hp_ = monster.max_hp_;
                    monster.hit_ = classData.hit_;
                }
            }

            monster.atk_float_ = classData.atk_float_;
            monster.speed_ = (short)(classData.idle_speed_ * 100);
            monster.ai_id_ = cfg.ai_id_;
            monster.res_id_ = classData.res_id_;
            monster.pos_.Clone(cfg.pos_);
            monster.direction_ = Math.PI * cfg.direction_ / 180;
            monster.job_type_ = classData.job_type_;

            return monster;
        }
       
        /// <summary>
        /// Function NPCs always use class base stats, whatever the level. They are the only type
        /// here that takes a talk script id from the spawn entry.
        /// </summary>
        private FunctionNpcInfo MakeFuncNpcData(NpcClassData classData, NpcSpawnCfg cfg)
        {
            FunctionNpcInfo npc = new FunctionNpcInfo();
            npc.id_ = GenID(classData, cfg.org_id_);
            npc.type_flag_ = GenType(classData, (byte)classData.type_);
            npc.elite_type_ = classData.elite_type_;
            npc.can_be_attack_ = (sbyte)(classData.attackable_ ? 1 : 0);

            npc.camp_ = cfg.camp_;

            npc.name_ = classData.name_;
            npc.hp_ = classData.hp_;
            npc.max_hp_ = classData.max_hp_;
            npc.atk_ = classData.atk_;
            npc.def_ = classData.def_;
            npc.hit_ = classData.hit_;
            npc.speed_ = (short)(classData.idle_speed_ * 100);
            npc.ai_id_ = cfg.ai_id_;
            npc.atk_float_ = classData.atk_float_;
            npc.res_id_ = classData.res_id_;
            npc.pos_.Clone(cfg.pos_);
            npc.direction_ = Math.PI * cfg.direction_ / 180;
            npc.talk_script_id_ = cfg.talk_id_;
            npc.job_type_ = classData.job_type_;

            return npc;
        }
       
        /// <summary>
        /// Non-zero org ids map to a fixed id with 0 in the last slot, so rebuilding the same entry
        /// gives the same id. Org id 0 uses the counter instead, which makes each call distinct
        /// until the short wraps.
        /// </summary>
        private long GenID(NpcClassData cfg, short orgID)
        {
            //对于动态刷出来的npc, 由于他们不属于任意一个刷怪点，所以没有OrgID
            //def_locol_id为0的npc全部是动态刷出来的
            if (orgID == 0)
            {
                return NpcIDPolicy.GenID(cfg.class_id_, 0, ++dynamicBaseID);
            }


            short classId = cfg.class_id_;
            return NpcIDPolicy.GenID(classId, orgID, 0);
        }

        private short GenType(NpcClassData cfg, byte subType)
        {
            return BaseTypePolicy.GenType((byte)0, (byte)2, subType);
        }
    }
}
