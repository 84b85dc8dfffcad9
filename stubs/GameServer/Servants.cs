// Stand-in game server: a role's servants (fight and assist slots, training, skills, stars, rank, power transfer, covenant recruit, smelting) from the game's own config tables.
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using Data;
using GameCommon.Serialize;
using GameData.NetMsgDef;

namespace GameServer
{
    /// <summary>
    /// Keeps each servant's level, star grade, rank, training and skills in the role's info, takes
    /// the costs that ServantCfg, SkillLearnCfg and GlobalConstCfg give (silver, gold, items,
    /// covenant), refuses what the role can't pay or the config forbids, and tells the client by
    /// MsgMiscServantDataChangeGC and the replies its RPC handlers read.
    /// </summary>
    public static class Servants
    {
        /// <summary>
        /// A servant's potential (fabric) in thousandths: 1000 is the factor 1 of the client's
        /// attribute formulas.
        /// </summary>
        const short StartFabric = 1000;

        static ServantCfg Cfg { get { return Configs.Get<ServantCfg>("ServantCfg"); } }
        static ServantMiscData Misc { get { return Cfg.servant_misc_cfg_; } }

        public static void Register(Store store)
        {
            GameSide.OnRpc("SetFightServant", (link, role, args) =>
                GameSide.SendRpc(link, "SetServantFightRsp", SetSlot(link, role, true, args.Length > 1 ? Convert.ToInt32(args[0]) : 0, Convert.ToInt64(args[args.Length - 1]))));
            GameSide.OnRpc("SetPrepareServant", (link, role, args) =>
                GameSide.SendRpc(link, "SetPrepareServantRsp", SetSlot(link, role, false, Convert.ToInt32(args[0]), Convert.ToInt64(args[1]))));
            GameSide.OnRpc("ServantSwitch", (link, role, args) =>
            {
                long guid = Convert.ToInt64(args[0]);
                Console.WriteLine("ServantSwitch to " + guid + (SlotOf(role.Info.servant_bag_data_.fight_servant_guid_, guid) < 0 ? ": not a fighting servant" : ""));
            });
            GameSide.OnRpc("ServantTrain", (link, role, args) =>
                GameSide.SendRpc(link, "ServantTrainRsp", Convert.ToInt32(args[1]), Train(link, role, Convert.ToInt64(args[0]), Convert.ToInt32(args[1]), Convert.ToBoolean(args[2]))));
            GameSide.OnRpc("ServantReSetTrain", (link, role, args) =>
                GameSide.SendRpc(link, "ServantReSetTrainRsp", Convert.ToInt32(args[1]), ResetTrain(link, store, role, Convert.ToInt64(args[0]), Convert.ToInt32(args[1]))));
            GameSide.OnRpc("ServantLevelUpSkill", (link, role, args) =>
                GameSide.SendRpc(link, "ServantLevelUpSkillRsp", Convert.ToInt32(args[1]), LevelUpSkill(link, role, Convert.ToInt64(args[0]), Convert.ToInt32(args[1]))));
            GameSide.OnRpc("ServantGradeLevelUp", (link, role, args) => GameSide.SendRpc(link, "ServantGradeLevelUpRsp", GradeUp(link, role, Convert.ToInt64(args[0]))));
            GameSide.OnRpc("ServantUpGradation", (link, role, args) => Inherit(link, role, args, false));
            GameSide.OnRpc("ServantUpGradationByCovenant", (link, role, args) => Inherit(link, role, args, true));
            GameSide.OnRpc("ServantTransPower", (link, role, args) =>
                GameSide.SendRpc(link, "ServantTransPowerRsp", TransPower(link, store, role, Convert.ToInt64(args[0]), Convert.ToInt64(args[1]), Convert.ToInt32(args[2]))));
            GameSide.OnRpc("ClearServantEquipAndTalent", (link, role, args) => GameSide.SendRpc(link, "ClearServantEquipAndTalentRsp", ClearEquips(link, role, Convert.ToInt64(args[0]))));
            GameSide.OnRpc("ServantInfernalSoul", (link, role, args) => Smelt(link, role, (VarParamList)args[0], false));
            GameSide.OnRpc("ConvenantInfernalSoul", (link, role, args) => Smelt(link, role, (VarParamList)args[0], true));
            GameSide.OnRpc("OnSkillTrainComplete", (link, role, args) =>
            {
                int opType = Convert.ToInt32(args[0]);
                if (opType >= 0 && opType < (int)SkillOpTypes.MAX)
                    role.Info.skills_train_flag_ |= (short)(1 << opType);
                Console.WriteLine("Skill training of operation " + opType + " done for role " + role.Info.id_);
            });
        }

        /// <summary>
        /// A new servant of the class at level 1 with its potential, its role's starting skills and
        /// the attributes they give.
        /// </summary>
        public static ServantItemData Create(Store store, short classId)
        {
            ServantItemData servant = new ServantItemData();
            servant.guid_ = store.NewId();
            servant.class_id_ = classId;
            servant.level_ = 1;
            servant.fabric_ = StartFabric;
            ServantAttrCfg attr;
            if (Cfg.attr_base_cfgs_.TryGetValue(classId, out attr))
                servant.quality_ = attr.quality_;
            Entering.LearnRoleSkills(servant);
            Reckon(servant);
            return servant;
        }

        /// <summary>
        /// A servant's fragment item (ServantAttrCfg.fragment_item_id), as the client shows a
        /// covenant gain (GetPromptPopUpWindow.AddGetCovenant), is given as that servant's covenant;
        /// with a link the client gets the covenant map and the gain (AddCovenantRsp). False when
        /// the item is no servant's fragment.
        /// </summary>
        public static bool GiveFragments(Link link, Role role, int itemId, int count, DataChangeReasons reason)
        {
            foreach (ServantAttrCfg attr in Cfg.attr_base_cfgs_.Values)
            {
                if (attr.fragment_item_id != 0 && attr.fragment_item_id == itemId)
                {
                    AddCovenant(role.Info, attr.class_id_, count);
                    if (link != null)
                    {
                        Send(link, role, reason);
                        GameSide.SendRpc(link, "AddCovenantRsp", attr.class_id_, (short)count, (sbyte)reason);
                    }
                    return true;
                }
            }
            return false;
        }

        static void AddCovenant(FullPlayerInfo player, short classId, int count)
        {
            int have;
            player.servant_bag_data_.covenant_.TryGetValue(classId, out have);
            player.servant_bag_data_.covenant_[classId] = have + count;
        }

        static bool TakeCovenant(FullPlayerInfo player, short classId, int count)
        {
            int have;
            if (count <= 0 || !player.servant_bag_data_.covenant_.TryGetValue(classId, out have) || have < count)
                return false;
            player.servant_bag_data_.covenant_[classId] = have - count;
            return true;
        }

        /// <summary>
        /// Puts the servant into a fight or assist slot (the role's level opens the slots, as
        /// ServantCfg.servant_rune_cfg_ gives), taking it out of any other slot; a slot below 0 takes
        /// it out. The last fighting servant stays.
        /// </summary>
        static int SetSlot(Link link, Role role, bool fight, int index, long guid)
        {
            ServantBagData bag = role.Info.servant_bag_data_;
            ServantItemData servant = Find(role, guid);
            if (servant == null)
                return (int)ErrorNoDefs.RSP_SERVANT_NOT_EXCIST;
            Map<sbyte, ServantRune> slots = fight ? bag.fight_servant_guid_ : bag.assist_servant_guid_;
            ServantRuneCfgData limit = RuneLimit(role.Info.level_);
            if (index >= (fight ? limit.fight_out_count_ : limit.assist_out_count_))
                return fight ? (int)ErrorNoDefs.RSP_SERVANT_REACH_MAX_FIGHT : (int)ErrorNoDefs.RET_SERVANT_ASSIST_POS_ERROR;
            int fightSlot = SlotOf(bag.fight_servant_guid_, guid);
            // The only fighting servant can't leave the fight slots.
            if (fightSlot >= 0 && bag.fight_servant_guid_.Count == 1 && !(fight && index >= 0))
                return (int)ErrorNoDefs.RSP_SERVANT_STATUS_IS_BUSY;
            List<ServantItemData> changed = new List<ServantItemData> { servant };
            ServantRune held;
            if (index >= 0 && slots.TryGetValue((sbyte)index, out held) && held.guid_ != guid)
            {
                ServantItemData other = Find(role, held.guid_);
                if (other != null)
                {
                    other.status_ = (sbyte)ServantStatus.SERVANT_FREE;
                    changed.Add(other);
                }
            }
            if (fightSlot >= 0)
                bag.fight_servant_guid_.Remove((sbyte)fightSlot);
            int assistSlot = SlotOf(bag.assist_servant_guid_, guid);
            if (assistSlot >= 0)
                bag.assist_servant_guid_.Remove((sbyte)assistSlot);
            servant.status_ = (sbyte)ServantStatus.SERVANT_FREE;
            if (index >= 0)
            {
                ServantRune slot = new ServantRune();
                slot.guid_ = guid;
                slot.class_id_ = servant.class_id_;
                slots[(sbyte)index] = slot;
                servant.status_ = (sbyte)(fight ? ServantStatus.SERVANT_FIGHTTING : ServantStatus.SERVANT_ASSIST);
            }
            Console.WriteLine((fight ? "Fight" : "Assist") + " slot " + index + " takes servant " + guid + " of role " + role.Info.id_);
            Send(link, role, DataChangeReasons.OTHER_OP, changed.ToArray());
            return 0;
        }

        static ServantRuneCfgData RuneLimit(short level)
        {
            ServantRuneCfgData limit = new ServantRuneCfgData();
            foreach (ServantRuneCfgData row in Cfg.servant_rune_cfg_)
            {
                if (row.level_ <= level && row.level_ >= limit.level_)
                    limit = row;
            }
            return limit;
        }

        static int SlotOf(Map<sbyte, ServantRune> slots, long guid)
        {
            foreach (KeyValuePair<sbyte, ServantRune> slot in slots)
            {
                if (slot.Value.guid_ == guid)
                    return slot.Key;
            }
            return -1;
        }

        /// <summary>
        /// Trains one attribute (0 attack, 1 defence, 2 health) for the configured training items;
        /// a strengthened training also costs gold and counts strengthen_train_rate_ times. A
        /// servant trains each attribute level_train_point_ times a level.
        /// </summary>
        static int Train(Link link, Role role, long guid, int place, bool strengthen)
        {
            ServantItemData servant = Find(role, guid);
            if (servant == null || place < 0 || place > 2)
                return (int)ErrorNoDefs.RSP_SERVANT_NOT_EXCIST;
            TrainRecord record = Record(servant, place);
            int cap = servant.level_ * Configs.Get<GlobalConstCfg>("GlobalConstCfg").level_train_point_;
            if (record.ordinary_point_ + record.strengthen_point_ >= cap)
                return (int)ErrorNoDefs.RSP_NOT_ENOUGH_TRAIN_POINT;
            if (Goods.Count(role, Misc.train_item_classid_) < Misc.train_item_count_)
                return (int)ErrorNoDefs.RET_SERVANT_TRAIN_ITEM_NOT_FOUND;
            if (strengthen && Goods.Get(role.Info, SelfLookingDataTypes.GOLD_UPDATE) < Misc.strengthen_train_cost_)
                return (int)ErrorNoDefs.RSP_NOT_ENOUGH_MONEY;
            Goods.TakeItem(link, role, Misc.train_item_classid_, Misc.train_item_count_, DataChangeReasons.SERVANT_TRAIN);
            if (strengthen)
            {
                Goods.Pay(link, role, SelfLookingDataTypes.GOLD_UPDATE, Misc.strengthen_train_cost_);
                record.strengthen_point_++;
            }
            else
                record.ordinary_point_++;
            servant.training_point_[(sbyte)place] = (short)(record.ordinary_point_ + record.strengthen_point_ * Misc.strengthen_train_rate_);
            Reckon(servant);
            Console.WriteLine("Servant " + guid + " trained attribute " + place + " to " + servant.training_point_[(sbyte)place]);
            Send(link, role, DataChangeReasons.SERVANT_TRAIN, servant);
            Tasks.Progress(link, role, TaskConditionTypes.TC_TRAIN_SERVANT, 0, 1, false);
            return 0;
        }

        static TrainRecord Record(ServantItemData servant, int place)
        {
            TrainRecord record;
            if (!servant.train_record_.TryGetValue((sbyte)place, out record))
                servant.train_record_[(sbyte)place] = record = new TrainRecord();
            return record;
        }

        /// <summary>
        /// Undoes one attribute's training for a reset item: the training items come back, and the
        /// gold of strengthened trainings (TrainConfirmWindow shows the same sums).
        /// </summary>
        static int ResetTrain(Link link, Store store, Role role, long guid, int place)
        {
            ServantItemData servant = Find(role, guid);
            TrainRecord record;
            if (servant == null || !servant.train_record_.TryGetValue((sbyte)place, out record) || record.ordinary_point_ + record.strengthen_point_ == 0)
                return (int)ErrorNoDefs.RET_SERVANT_INVALID_OPERATION;
            if (!Goods.TakeItem(link, role, Misc.reset_train_item_classid_, 1, DataChangeReasons.SERVANT_TRAIN))
                return (int)ErrorNoDefs.RSP_LACK_ITEM_TO_SEVANT_MGT;
            Goods.AddItem(link, store, role, Misc.train_item_classid_, Misc.train_item_count_ * (record.ordinary_point_ + record.strengthen_point_), DataChangeReasons.SERVANT_TRAIN);
            if (record.strengthen_point_ > 0)
                Goods.Earn(link, role, SelfLookingDataTypes.GOLD_UPDATE, (long)Misc.strengthen_train_cost_ * record.strengthen_point_);
            servant.train_record_.Remove((sbyte)place);
            servant.training_point_.Remove((sbyte)place);
            Reckon(servant);
            Console.WriteLine("Servant " + guid + " training of attribute " + place + " reset");
            Send(link, role, DataChangeReasons.SERVANT_TRAIN, servant);
            return 0;
        }

        /// <summary>
        /// Raises a learned skill one level up to its limit for silver (level³ × need_silver_initial_,
        /// rounded up to tens) and level × need_item_count_ of its item, as SkillPopUpWindow shows.
        /// </summary>
        static int LevelUpSkill(Link link, Role role, long guid, int skillId)
        {
            ServantItemData servant = Find(role, guid);
            LearnedSkill skill;
            SkillLearnCfgData cfg;
            if (servant == null || !servant.learned_skills_.TryGetValue(skillId, out skill) || !Configs.Get<SkillLearnCfg>("SkillLearnCfg").learnup_data_.TryGetValue(skillId, out cfg))
                return (int)ErrorNoDefs.RET_SERVANT_INVALID_OPERATION;
            if (skill.skill_level_ >= cfg.level_up_limit_)
                return (int)ErrorNoDefs.RET_SERVANT_INVALID_OPERATION;
            long silver = (long)Math.Ceiling(Math.Pow(skill.skill_level_, 3) * cfg.need_silver_initial_ / 10.0) * 10;
            int items = skill.skill_level_ * cfg.need_item_count_;
            if (Goods.Get(role.Info, SelfLookingDataTypes.SILVER_UPDATE) < silver)
                return (int)ErrorNoDefs.RET_SKILL_NO_ENOUGH_MONEY1;
            if (cfg.need_item_ != 0 && Goods.Count(role, cfg.need_item_) < items)
                return (int)ErrorNoDefs.RET_SKILL_NO_ENOUGH_ITEM;
            Goods.Pay(link, role, SelfLookingDataTypes.SILVER_UPDATE, silver);
            if (cfg.need_item_ != 0)
                Goods.TakeItem(link, role, cfg.need_item_, items, DataChangeReasons.SKILL_OP);
            skill.skill_level_++;
            Console.WriteLine("Skill " + skillId + " of servant " + guid + " raised to level " + skill.skill_level_);
            Send(link, role, DataChangeReasons.SKILL_OP, servant);
            return 0;
        }

        /// <summary>
        /// One more star: breakthrough_const_^grade × expend_covenant_ of the servant's own covenant
        /// and servant_grade_silver_cost_base_ × (grade + 1)² silver, as CreaturePromoteTemplate
        /// shows; the star's row of servant_grade_level_up_ evolves the skills of its operations.
        /// </summary>
        static int GradeUp(Link link, Role role, long guid)
        {
            ServantItemData servant = Find(role, guid);
            ServantAttrCfg attr;
            if (servant == null || !Cfg.attr_base_cfgs_.TryGetValue(servant.class_id_, out attr))
                return (int)ErrorNoDefs.RSP_SERVANT_NOT_EXCIST;
            if (servant.grade_ >= Misc.max_servant_grade_)
                return (int)ErrorNoDefs.RET_SERVANT_GRADE_MAX;
            int covenant = (int)(Math.Pow(Misc.breakthrough_const_, servant.grade_) * attr.expend_covenant_ + 0.5);
            long silver = (long)(Misc.servant_grade_silver_cost_base_ * Math.Pow(servant.grade_ + 1, 2));
            int have;
            role.Info.servant_bag_data_.covenant_.TryGetValue(servant.class_id_, out have);
            if (have < covenant)
                return (int)ErrorNoDefs.RET_SERVANT_NOT_ENOUGH_COVENANT;
            if (!Goods.Pay(link, role, SelfLookingDataTypes.SILVER_UPDATE, silver))
                return (int)ErrorNoDefs.RET_SERVANT_NO_ENOUGH_MONEY;
            TakeCovenant(role.Info, servant.class_id_, covenant);
            servant.grade_++;
            ServantGradeLevelUpData row;
            if (Cfg.servant_grade_level_up_.datas_.TryGetValue(servant.grade_, out row))
                Evolve(servant, row.evolution_skill_type_);
            Reckon(servant);
            Console.WriteLine("Servant " + guid + " rises to star " + servant.grade_);
            Send(link, role, DataChangeReasons.OTHER_OP, servant);
            return 0;
        }

        /// <summary>
        /// A learned skill of each operation becomes its next skill (SkillLearnCfg.next_skill_id_) at
        /// the same level.
        /// </summary>
        static void Evolve(ServantItemData servant, List<sbyte> opTypes)
        {
            Map<int, SkillLearnCfgData> learn = Configs.Get<SkillLearnCfg>("SkillLearnCfg").learnup_data_;
            foreach (LearnedSkill skill in new List<LearnedSkill>(servant.learned_skills_.Values))
            {
                SkillLearnCfgData cfg;
                if (!opTypes.Contains(skill.op_type_) || !learn.TryGetValue(skill.skill_id_, out cfg) || cfg.next_skill_id_ == 0)
                    continue;
                servant.learned_skills_.Remove(skill.skill_id_);
                skill.skill_id_ = cfg.next_skill_id_;
                servant.learned_skills_[skill.skill_id_] = skill;
            }
        }

        /// <summary>
        /// ServantUpGradation / ServantUpGradationByCovenant(guid, fed): RankUp, whose code goes to the
        /// client (ServantUpGradationRsp) and to the log.
        /// </summary>
        static void Inherit(Link link, Role role, object[] args, bool byCovenant)
        {
            int code = RankUp(link, role, Convert.ToInt64(args[0]), (VarParamList)args[1], byCovenant);
            Console.WriteLine("Inherit into servant " + args[0] + (byCovenant ? " by covenant: " : ": ") + code);
            GameSide.SendRpc(link, "ServantUpGradationRsp", code);
        }

        /// <summary>
        /// Raises the servant's rank with the rank exp of the servants fed to it (their quality's
        /// servant_quality_expr_ × breakthrough_const_^star, plus their own rank exp), or of whole
        /// covenants (their quality's exp each), for silver in proportion to the rank's span, as
        /// MergeServantTemplatecs shows. Fed servants leave the role.
        /// </summary>
        static int RankUp(Link link, Role role, long guid, VarParamList fed, bool byCovenant)
        {
            ServantItemData core = Find(role, guid);
            Map<sbyte, Map<sbyte, ServantInheritanceData>> ranks = Cfg.servant_inheritance_.servant_inheritance_;
            if (core == null || fed.Count == 0)
                return (int)ErrorNoDefs.RET_SERVANT_INVALID_OPERATION;
            if (core.gradation_ >= ranks.Count - 1)
                return (int)ErrorNoDefs.RET_SERVANT_INHERITANCE_MAX;
            ServantBagData bag = role.Info.servant_bag_data_;
            List<ServantItemData> eaten = new List<ServantItemData>();
            Dictionary<short, int> covenants = new Dictionary<short, int>();
            long exp = 0;
            foreach (object id in fed)
            {
                if (byCovenant)
                {
                    short classId = Convert.ToInt16(id);
                    ServantAttrCfg attr;
                    int have, taken;
                    covenants.TryGetValue(classId, out taken);
                    if (!Cfg.attr_base_cfgs_.TryGetValue(classId, out attr) || !bag.covenant_.TryGetValue(classId, out have) || have < taken + attr.expend_covenant_)
                        return (int)ErrorNoDefs.RET_SERVANT_NOT_ENOUGH_COVENANT;
                    covenants[classId] = taken + attr.expend_covenant_;
                    exp += Misc.servant_quality_expr_[attr.quality_];
                    continue;
                }
                ServantItemData servant = Find(role, Convert.ToInt64(id));
                if (servant == null || servant == core || eaten.Contains(servant))
                    return (int)ErrorNoDefs.RSP_SERVANT_NOT_EXCIST;
                if (servant.status_ != (sbyte)ServantStatus.SERVANT_FREE || servant.equips_.Count > 0)
                    return (int)ErrorNoDefs.RSP_SERVANT_STATUS_IS_BUSY;
                eaten.Add(servant);
                exp += (long)(Misc.servant_quality_expr_[servant.quality_] * Math.Pow(Misc.breakthrough_const_, servant.grade_)) + servant.gradation_expr_;
            }
            ServantInheritanceData rank = ranks[core.gradation_][core.quality_];
            long span = core.gradation_ == 0 ? rank.expr_ : rank.expr_ - ranks[(sbyte)(core.gradation_ - 1)][core.quality_].expr_;
            long silver = (long)((float)exp / span * rank.cost_);
            if (!Goods.Pay(link, role, SelfLookingDataTypes.SILVER_UPDATE, silver))
                return (int)ErrorNoDefs.RET_SERVANT_NO_ENOUGH_MONEY;
            foreach (KeyValuePair<short, int> taken in covenants)
                TakeCovenant(role.Info, taken.Key, taken.Value);
            foreach (ServantItemData servant in eaten)
            {
                bag.items_.Remove(servant);
                servant.status_ = (sbyte)ServantStatus.Eliminator;
            }
            core.gradation_expr_ += exp;
            while (core.gradation_ < ranks.Count - 1 && core.gradation_expr_ >= ranks[core.gradation_][core.quality_].expr_)
                core.gradation_++;
            Reckon(core);
            Console.WriteLine("Servant " + guid + " takes " + exp + " rank exp, rank " + core.gradation_);
            eaten.Insert(0, core);
            Send(link, role, DataChangeReasons.SERVANT_INHERITANCE, eaten.ToArray());
            return 0;
        }

        /// <summary>
        /// The heir (first) takes per[0] % of the donor's whole exp, up to servant_float_level_ × the
        /// role's level, for one item of the transfer type; the role gets per[2] % of the donor's
        /// training items, per[1] % of its strengthening gold and per[3] % of its skill items, and
        /// the donor goes back to level 1, untrained, with its skills at level 1 (as
        /// CreatureTransEnergyTemplate shows).
        /// </summary>
        static int TransPower(Link link, Store store, Role role, long heirGuid, long donorGuid, int type)
        {
            ServantItemData heir = Find(role, heirGuid), donor = Find(role, donorGuid);
            if (heir == null || donor == null || heir == donor)
                return (int)ErrorNoDefs.RSP_SERVANT_NOT_EXCIST;
            if (type < 0 || type >= Misc.servant_transpower_data.Count)
                return (int)ErrorNoDefs.RET_SERVANT_TRANSPOWER_TYPE_NOT_FIND;
            if (donor.status_ != (sbyte)ServantStatus.SERVANT_FREE)
                return (int)ErrorNoDefs.RSP_TRANS_POWERS_FAILED_STATE_ERROR;
            Map<short, LevelExpCfgData> levels = Configs.Get<LevelExpCfg>("LevelExpr").data_;
            short maxLevel = (short)(Configs.Get<GlobalConstCfg>("GlobalConstCfg").servant_float_level_ * role.Info.level_);
            long donorExp = AllExp(donor, levels);
            if (donorExp == 0 || heir.level_ >= maxLevel)
                return (int)ErrorNoDefs.RSP_TRANS_POWERS_FAILED;
            ServantTranspowerData rule = Misc.servant_transpower_data[type];
            if (!Goods.TakeItem(link, role, rule.item_id, 1, DataChangeReasons.SERVANT_TRANSPOWER))
                return (int)ErrorNoDefs.RSP_TRANS_POWERS_FAILED_ITEM_ERROR;
            int trainings = 0, strengthened = 0, books = 0;
            foreach (TrainRecord record in donor.train_record_.Values)
            {
                trainings += record.ordinary_point_ + record.strengthen_point_;
                strengthened += record.strengthen_point_;
            }
            Map<int, SkillLearnCfgData> learn = Configs.Get<SkillLearnCfg>("SkillLearnCfg").learnup_data_;
            foreach (LearnedSkill skill in donor.learned_skills_.Values)
            {
                SkillLearnCfgData cfg;
                if (learn.TryGetValue(skill.skill_id_, out cfg))
                    books += cfg.need_item_count_ * skill.skill_level_ * (skill.skill_level_ - 1) / 2;
                skill.skill_level_ = 1;
            }
            AddExp(role, heir, donorExp * rule.per[0] / 100);
            donor.level_ = 1;
            donor.level_expr_ = 0;
            donor.train_record_.Clear();
            donor.training_point_.Clear();
            Reckon(donor);
            if (trainings * Misc.train_item_count_ * rule.per[2] / 100 > 0)
                Goods.AddItem(link, store, role, Misc.train_item_classid_, trainings * Misc.train_item_count_ * rule.per[2] / 100, DataChangeReasons.SERVANT_TRANSPOWER);
            if ((long)strengthened * Misc.strengthen_train_cost_ * rule.per[1] / 100 > 0)
                Goods.Earn(link, role, SelfLookingDataTypes.GOLD_UPDATE, (long)strengthened * Misc.strengthen_train_cost_ * rule.per[1] / 100);
            SkillLearnCfgData first;
            if (books * rule.per[3] / 100 > 0 && learn.TryGetValue(new List<int>(donor.learned_skills_.Keys)[0], out first))
                Goods.AddItem(link, store, role, first.need_item_, books * rule.per[3] / 100, DataChangeReasons.SERVANT_TRANSPOWER);
            Console.WriteLine("Servant " + donorGuid + " transfers its power to " + heirGuid + ", now level " + heir.level_);
            Send(link, role, DataChangeReasons.SERVANT_TRANSPOWER, heir, donor);
            return 0;
        }

        /// <summary>
        /// The exp of the levels a servant has passed (LevelExpr, by its quality) and of its level.
        /// </summary>
        static long AllExp(ServantItemData servant, Map<short, LevelExpCfgData> levels)
        {
            long exp = servant.level_expr_;
            for (short level = 1; level < servant.level_; ++level)
            {
                LevelExpCfgData row;
                if (levels.TryGetValue(level, out row))
                    exp += row.servant_exp_[servant.quality_];
            }
            return exp;
        }

        /// <summary>
        /// Adds exp to a servant, which levels up by LevelExpr (its quality's exp a level) up to
        /// servant_float_level_ × the role's level, and reckons its attributes again.
        /// </summary>
        public static void AddExp(Role role, ServantItemData servant, long exp)
        {
            Map<short, LevelExpCfgData> levels = Configs.Get<LevelExpCfg>("LevelExpr").data_;
            short maxLevel = (short)(Configs.Get<GlobalConstCfg>("GlobalConstCfg").servant_float_level_ * role.Info.level_);
            servant.level_expr_ += exp;
            LevelExpCfgData row;
            while (servant.level_ < maxLevel && levels.TryGetValue(servant.level_, out row) && servant.level_expr_ >= row.servant_exp_[servant.quality_])
            {
                servant.level_expr_ -= row.servant_exp_[servant.quality_];
                servant.level_++;
            }
            Reckon(servant);
        }

        /// <summary>
        /// A fight's servant exp goes to each servant of the role's fight and assist slots (those
        /// MissionRewardWindow shows), and the client is told.
        /// </summary>
        public static void AddFightExp(Link link, Role role, long exp)
        {
            List<ServantItemData> fought = role.Info.servant_bag_data_.items_.FindAll(s =>
                s.status_ == (sbyte)ServantStatus.SERVANT_FIGHTTING || s.status_ == (sbyte)ServantStatus.SERVANT_ASSIST);
            foreach (ServantItemData servant in fought)
            {
                AddExp(role, servant, exp);
                Console.WriteLine("Servant " + servant.guid_ + " gets " + exp + " exp, level " + servant.level_ + " (" + servant.level_expr_ + ")");
            }
            Send(link, role, DataChangeReasons.MISSION_REWARD, fought.ToArray());
        }

        /// <summary>
        /// The servant's equipment and talents go back to the bag, unowned.
        /// </summary>
        static int ClearEquips(Link link, Role role, long guid)
        {
            ServantItemData servant = Find(role, guid);
            if (servant == null)
                return (int)ErrorNoDefs.RSP_SERVANT_NOT_EXCIST;
            List<ItemDataBase> items = new List<ItemDataBase>(servant.equips_.Values);
            items.AddRange(servant.talents_.learned_talents_.Values);
            servant.equips_.Clear();
            servant.talents_.learned_talents_.Clear();
            foreach (ItemDataBase item in items)
            {
                BagBlockData block = Goods.Block(role, Goods.BlockOf(item.class_id_));
                item.owner_guid_ = 0;
                block.items_[item.guid_] = item;
                Goods.SendItems(link, role, DataChangeReasons.EQUIP_OP, block, item);
            }
            Reckon(servant);
            Console.WriteLine("Servant " + guid + " puts off " + items.Count + " equipment and talents");
            Send(link, role, DataChangeReasons.EQUIP_OP, servant);
            return 0;
        }

        /// <summary>
        /// Smelts free servants, or whole covenants, into souls: SplitRuleCfg's type-1 souls for
        /// their quality, doubled for a servant of the role's two double classes
        /// (SplitDoublePoolData); the reply tells whether one was doubled.
        /// </summary>
        static void Smelt(Link link, Role role, VarParamList ids, bool byCovenant)
        {
            List<SplitReward> rules = Configs.Get<SplitRuleData>("SplitRuleCfg").double_reward_.split_reward_list_;
            Map<int, SplitDoubleReward> doubles = Configs.Get<SplitDoubleRewardPoolData>("SplitDoublePoolData").double_rewrad_pool_;
            SplitItemData split = role.Info.split_data_;
            List<ServantItemData> eaten = new List<ServantItemData>();
            Dictionary<short, int> covenants = new Dictionary<short, int>();
            long souls = 0;
            bool doubled = false;
            foreach (object id in ids)
            {
                short classId;
                if (byCovenant)
                {
                    classId = Convert.ToInt16(id);
                    ServantAttrCfg attr;
                    int have, taken;
                    covenants.TryGetValue(classId, out taken);
                    if (!Cfg.attr_base_cfgs_.TryGetValue(classId, out attr) || !role.Info.servant_bag_data_.covenant_.TryGetValue(classId, out have) || have < taken + attr.expend_covenant_)
                    {
                        GameSide.SendRpc(link, "ServantInfernalSoulRsp", (short)ErrorNoDefs.RET_SERVANT_NOT_ENOUGH_COVENANT, (sbyte)0);
                        return;
                    }
                    covenants[classId] = taken + attr.expend_covenant_;
                    souls += Souls(rules, attr.quality_);
                    continue;
                }
                ServantItemData servant = Find(role, Convert.ToInt64(id));
                if (servant == null || eaten.Contains(servant) || servant.status_ != (sbyte)ServantStatus.SERVANT_FREE || servant.equips_.Count > 0)
                {
                    GameSide.SendRpc(link, "ServantInfernalSoulRsp", (short)ErrorNoDefs.RSP_SERVANT_STATUS_IS_BUSY, (sbyte)0);
                    return;
                }
                eaten.Add(servant);
                classId = servant.class_id_;
                bool twice = IsDouble(doubles, split.servant_id1_, classId) || IsDouble(doubles, split.servant_id2_, classId);
                doubled |= twice;
                souls += Souls(rules, servant.quality_) * (twice ? 2 : 1);
            }
            foreach (KeyValuePair<short, int> taken in covenants)
                TakeCovenant(role.Info, taken.Key, taken.Value);
            foreach (ServantItemData servant in eaten)
            {
                role.Info.servant_bag_data_.items_.Remove(servant);
                servant.status_ = (sbyte)ServantStatus.Eliminator;
            }
            Goods.Earn(link, role, SelfLookingDataTypes.SOUL_UPDATE, souls);
            Console.WriteLine("Smelted " + ids.Count + (byCovenant ? " covenants" : " servants") + " into " + souls + " souls");
            Send(link, role, DataChangeReasons.SECRETSHOP_OP, eaten.ToArray());
            GameSide.SendRpc(link, "ServantInfernalSoulRsp", (short)0, (sbyte)(doubled ? 1 : 0));
        }

        static int Souls(List<SplitReward> rules, sbyte quality)
        {
            SplitReward rule = rules.Find(r => r.type_ == 1 && r.quality_ == quality);
            return rule == null ? 0 : rule.soul_;
        }

        static bool IsDouble(Map<int, SplitDoubleReward> doubles, int poolId, short classId)
        {
            SplitDoubleReward reward;
            return doubles.TryGetValue(poolId, out reward) && reward.class_id_ == classId;
        }

        static ServantItemData Find(Role role, long guid)
        {
            return role.Info.servant_bag_data_.items_.Find(s => s.guid_ == guid);
        }

        /// <summary>
        /// The servant's attack, defence and health before equipment, talents and rate bonuses, as
        /// the client's CalcFunctionHelper reckons them (CalcAtkAttrInherit...): base and growth by
        /// potential and stars, training, rank.
        /// </summary>
        static void Reckon(ServantItemData s)
        {
            ServantAttrCfg a;
            if (!Cfg.attr_base_cfgs_.TryGetValue(s.class_id_, out a))
                return;
            double factor = s.fabric_ / 1000.0 + s.grade_ * Misc.servant_grade_rate_;
            short point;
            s.atk_ = (int)(a.base_atk_ * factor + a.growing_atk_ * factor * (s.level_ - 1) + a.train_growing_atk_ * (s.training_point_.TryGetValue(0, out point) ? point : 0) + a.gradation_atk_ * s.gradation_);
            s.def_ = (int)(a.base_def_ * factor + a.growing_def_ * factor * (s.level_ - 1) + a.train_growing_def_ * (s.training_point_.TryGetValue(1, out point) ? point : 0) + a.gradation_def_ * s.gradation_);
            s.hp_ = (int)(a.base_hp_ * factor + a.growing_hp_ * factor * (s.level_ - 1) + a.train_growing_hp_ * (s.training_point_.TryGetValue(2, out point) ? point : 0) + a.gradation_hp_ * s.gradation_);
        }

        /// <summary>
        /// MsgMiscServantDataChangeGC with the changed servants and the role's whole slot and
        /// covenant maps, which the client takes in place of its own.
        /// </summary>
        public static void Send(Link link, Role role, DataChangeReasons reason, params ServantItemData[] changed)
        {
            ServantBagData bag = role.Info.servant_bag_data_;
            MsgMiscServantDataChangeGC msg = new MsgMiscServantDataChangeGC();
            msg.body_.scene_id_ = role.Info.scene_id_;
            msg.body_.player_id_ = role.Info.id_;
            msg.body_.fight_servant_guid_ = bag.fight_servant_guid_;
            msg.body_.assist_servant_guid_ = bag.assist_servant_guid_;
            msg.body_.covenant_ = bag.covenant_;
            msg.body_.servant_recruit_ = bag.servant_recruit_;
            msg.body_.seek_hero_column_ = bag.seek_hero_column_;
            msg.body_.changes_.AddRange(changed);
            msg.body_.reason_ = (sbyte)reason;
            link.Send(msg);
        }
    }
}
