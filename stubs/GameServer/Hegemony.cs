// Stand-in game server: a role's hegemony (buildings, their gains, defending, resident and practising servants, matching and attacking another role, battle records) from the game's own HegemonyCfg.
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameData;
using GameData.NetMsgDef;
using GameObj.Configs;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>
        /// The servants living in the role's buildings, by building and place; the hegemony data the
        /// client reads has no field for them, they only raise the buildings' production.
        /// </summary>
        public readonly Dictionary<sbyte, Dictionary<sbyte, long>> Residents = new Dictionary<sbyte, Dictionary<sbyte, long>>();
        /// <summary>
        /// The role this one has been matched against, the building it attacks once confirmed, and
        /// the day (of the Unix epoch) its day's match count is of.
        /// </summary>
        public Role Opponent;
        public sbyte Target;
        public long MatchDay;
        /// <summary>
        /// When the attack began.
        /// </summary>
        public long AttackTime;
    }

    public partial class Store
    {
        public IEnumerable<Role> AllRoles()
        {
            foreach (Account account in accounts.Values)
            {
                foreach (Role role in account.Roles)
                    yield return role;
            }
        }
    }

    /// <summary>
    /// Keeps each role's hegemony in its info (hegemony_data_, which the client gets with the role):
    /// the buildings open at its level, what they have produced since they were last reckoned (the
    /// level's production an hour, up to its limit, more for each resident servant), the defend
    /// servants, the practice places of the command hall, the points, matches and battle records.
    /// It takes what HegemonyCfg asks (timber, silver, gold, tokens, power), refuses what it forbids,
    /// and tells the client by MsgMiscHegeMonyChangeGC, MsgMiscHegemonyDataSyncGC and the replies
    /// its RPC handlers read.
    /// </summary>
    public static class Hegemony
    {
        const sbyte CommandHall = (sbyte)HegemonyBuildType.BaseCamp;

        static HegemonyCfg Cfg { get { return Configs.Get<HegemonyCfg>("HegemonyCfg"); } }
        static HegemonyMiscData Misc { get { return Cfg.misc_data_; } }
        static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

        public static void Register(Store store)
        {
            GameSide.OnRpc("UpdateHegemonyData", (link, role, args) =>
            {
                Reckon(role);
                Show(link, store, role);
                GameSide.SendRpc(link, "UpdateHegemonyDataRsp");
            });
            Answer("HegemonyBuildLevelUp", (link, role, args) => LevelUp(link, role, Convert.ToSByte(args[0])));
            Answer("HegemonyGainResource", (link, role, args) => Gain(link, store, role, Convert.ToSByte(args[0])));
            Answer("SetDefendServant", (link, role, args) => Place(link, role, true, Convert.ToSByte(args[0]), Convert.ToSByte(args[1]), Convert.ToInt64(args[2]), Convert.ToSByte(args[3]), Convert.ToSByte(args[4])));
            Answer("CancelDefendServant", (link, role, args) => Remove(link, role, true, Convert.ToSByte(args[0]), Convert.ToSByte(args[1])));
            Answer("SetResidenceServant", (link, role, args) => Place(link, role, false, Convert.ToSByte(args[0]), Convert.ToSByte(args[1]), Convert.ToInt64(args[2]), Convert.ToSByte(args[3]), Convert.ToSByte(args[4])));
            Answer("CancelResidenceServant", (link, role, args) => Remove(link, role, false, Convert.ToSByte(args[0]), Convert.ToSByte(args[1])));
            Answer("PracticeServant", (link, role, args) => Practise(link, role, Convert.ToSByte(args[0]), Convert.ToInt64(args[1])));
            Answer("PracticeServantFinish", (link, role, args) => EndPractice(link, role, Convert.ToSByte(args[0]), false));
            Answer("PracticeServantFinishImmediately", (link, role, args) => EndPractice(link, role, Convert.ToSByte(args[0]), true));
            Answer("HegemonyMatchPlayer", (link, role, args) => Match(link, store, role));
            Answer("CancelHegemonyMatch", (link, role, args) => CancelMatch(role));
            Answer("ComfirmHegemonyMatch", (link, role, args) => Confirm(link, role, Convert.ToSByte(args[0])), Attack);
            // Once the client has placed the attacked building and loaded the scene, the fight starts.
            Rooms.OnStart((sbyte)SceneTypes.SCENE_HEGEMONY, (link, role) => GameSide.SendRpc(link, "MissionEnterStageRsp", (int)Cfg.scene_no_, (short)0));
        }

        /// <summary>
        /// Registers an RPC whose reply, "<name>Rsp", carries the code the handler returns, and what
        /// follows the reply when the code is 0; the server's log shows each call and its code.
        /// </summary>
        static void Answer(string funcName, Func<Link, Role, object[], short> handler, Action<Link, Role> then = null)
        {
            GameSide.OnRpc(funcName, (link, role, args) =>
            {
                short code = handler(link, role, args);
                Console.WriteLine(funcName + "(" + string.Join(", ", args) + ") of role " + role.Info.id_ + ": " + code);
                GameSide.SendRpc(link, funcName + "Rsp", code);
                if (code == 0 && then != null)
                    then(link, role);
            });
        }

        /// <summary>
        /// The link of a role that is in the game, or null.
        /// </summary>
        public static Link LinkOf(Role role)
        {
            foreach (Session session in Program.Sessions)
            {
                if (session.Role == role)
                    return session.Link;
            }
            return null;
        }

        /// <summary>
        /// A new role's hegemony: the starting points and the buildings open at its level.
        /// </summary>
        public static void Open(Role role)
        {
            role.Info.hegemony_data_.status_ = (sbyte)HegemonyStatus.DONE;
            role.Info.hegemony_data_.point_ = Misc.battle_cfg_.init_point_;
            Reckon(role);
        }

        /// <summary>
        /// Opens the buildings the role's level has reached and adds what each has produced since it
        /// was last reckoned.
        /// </summary>
        static void Reckon(Role role)
        {
            FullPlayerInfo info = role.Info;
            long now = Now;
            foreach (KeyValuePair<sbyte, HegemonyBuildCfgData> cfg in Cfg.build_data_)
            {
                HegemonyBuildData build;
                if (!info.hegemony_data_.builds_.TryGetValue(cfg.Key, out build))
                {
                    if (cfg.Value.open_build_level_ > info.level_)
                        continue;
                    build = new HegemonyBuildData();
                    build.level_ = 1;
                    build.last_update_time_ = now;
                    info.hegemony_data_.builds_[cfg.Key] = build;
                }
                BuildProduceData row;
                if (cfg.Value.level_data_.TryGetValue(build.level_, out row))
                {
                    Dictionary<sbyte, long> living;
                    int residents = role.Residents.TryGetValue(cfg.Key, out living) ? living.Count : 0;
                    foreach (KeyValuePair<sbyte, double> unit in row.produce_unit_)
                    {
                        double have, bonus;
                        int limit;
                        build.resources_warehouse_.TryGetValue(unit.Key, out have);
                        row.servant_produce_.TryGetValue(unit.Key, out bonus);
                        row.produce_limit_.TryGetValue(unit.Key, out limit);
                        double made = unit.Value * (1 + bonus * residents) * (now - build.last_update_time_) / 3600.0;
                        build.resources_warehouse_[unit.Key] = Math.Max(have, Math.Min(limit, have + made));
                    }
                }
                build.last_update_time_ = now;
            }
        }

        /// <summary>
        /// The role's whole hegemony (MsgMiscHegemonyDataSyncGC) and its place among all roles by
        /// points (MsgMiscHegemonyRankingDataMsgGC).
        /// </summary>
        static void Show(Link link, Store store, Role role)
        {
            HegemonyData data = role.Info.hegemony_data_;
            data.rank_ = 1;
            foreach (Role other in store.AllRoles())
            {
                if (other.Info.hegemony_data_.point_ > data.point_)
                    data.rank_++;
            }
            if (link == null)
                return;
            MsgMiscHegemonyDataSyncGC sync = new MsgMiscHegemonyDataSyncGC();
            sync.body_.player_id_ = role.Info.id_;
            sync.body_.scene_id_ = role.Info.scene_id_;
            sync.body_.hegemony_data_ = Full(role);
            link.Send(sync);
            MsgMiscHegemonyRankingDataMsgGC rank = new MsgMiscHegemonyRankingDataMsgGC();
            rank.body_.rank_ = data.rank_;
            link.Send(rank);
        }

        /// <summary>
        /// The role's hegemony as another role sees it: its name, id and defend servants as they
        /// stand now, and the team fight point of those servants (AttributeMark ratios).
        /// </summary>
        static HegemonyFullData Full(Role role)
        {
            HegemonyFullData full = new HegemonyFullData();
            full.Clone(role.Info.hegemony_data_);
            full.player_name_ = role.Info.name_;
            full.player_id_ = role.Info.id_;
            double point = 0;
            foreach (HegemonyBuildData build in full.builds_.Values)
            {
                foreach (sbyte place in new List<sbyte>(build.defend_servants_.Keys))
                {
                    ServantItemData servant = Find(role, build.defend_servants_[place].guid_);
                    if (servant == null)
                    {
                        build.defend_servants_.Remove(place);
                        continue;
                    }
                    build.defend_servants_[place] = Guard(servant);
                    point += Point(build.defend_servants_[place].attr_);
                }
            }
            full.team_fight_point_ = (int)point;
            return full;
        }

        static ServantGuardData Guard(ServantItemData servant)
        {
            ServantGuardData guard = new ServantGuardData();
            guard.guid_ = servant.guid_;
            guard.classid_ = servant.class_id_;
            guard.status_ = servant.status_;
            guard.level_ = servant.level_;
            guard.attr_[(sbyte)AttrTypes.ATTR_ATK] = servant.atk_;
            guard.attr_[(sbyte)AttrTypes.ATTR_DEF] = servant.def_;
            guard.attr_[(sbyte)AttrTypes.ATTR_HP] = servant.hp_;
            foreach (KeyValuePair<int, LearnedSkill> skill in servant.learned_skills_)
                guard.learned_skills_[skill.Key] = skill.Value;
            guard.talents_ = servant.talents_;
            return guard;
        }

        static ServantItemData Find(Role role, long guid)
        {
            return role.Info.servant_bag_data_.items_.Find(s => s.guid_ == guid);
        }

        /// <summary>
        /// MsgMiscHegeMonyChangeGC: the role's lock, status and points, with the buildings and
        /// practice places given (whole, as the client takes them in place of its own).
        /// </summary>
        static void Changed(Link link, Role role, IEnumerable<sbyte> builds, params sbyte[] places)
        {
            if (link == null)
                return;
            HegemonyData data = role.Info.hegemony_data_;
            MsgMiscHegeMonyChangeGC msg = new MsgMiscHegeMonyChangeGC();
            msg.body_.player_id_ = role.Info.id_;
            msg.body_.lock_ = data.lock_;
            msg.body_.point_ = data.point_;
            msg.body_.status_ = data.status_;
            if (builds != null)
            {
                foreach (sbyte type in builds)
                    msg.body_.builds_changes_[type] = data.builds_[type];
            }
            foreach (sbyte place in places)
            {
                PracticePos pos;
                if (!data.base_camp_.practice_pos_.TryGetValue(place, out pos))
                    pos = new PracticePos();
                msg.body_.train_pos_changes_[place] = pos;
            }
            link.Send(msg);
        }

        /// <summary>
        /// Whether a place's condition (PlayerNeedLevel(n), PlayerNeedVipLevel(n), read by the
        /// client's own parser) holds for the role; an empty condition holds.
        /// </summary>
        static bool Allowed(Role role, string condition)
        {
            ConditionParser parser = new ConditionParser();
            parser.Init(new Conditions(role));
            ExprBase expr = parser.Parse(condition);
            return expr == null || expr.Execute(new EventParams()) != 0;
        }

        class Conditions : IConditionPool
        {
            readonly Role role;

            public Conditions(Role role)
            {
                this.role = role;
            }

            public void Add(ExprCall func)
            {
            }

            ExprCall IConditionPool.Get(string funcName)
            {
                if (funcName == "PlayerNeedLevel")
                    return (runParams, parameters) => role.Info.level_ >= parameters[0] ? 1 : 0;
                if (funcName == "PlayerNeedVipLevel")
                    return (runParams, parameters) => role.Info.vip_level_ >= parameters[0] ? 1 : 0;
                return null;
            }
        }

        /// <summary>
        /// Raises a building a level for the costs its level's row names (timber, silver, gold),
        /// while it is below its top level and the role has the level the next row asks.
        /// </summary>
        static short LevelUp(Link link, Role role, sbyte type)
        {
            HegemonyBuildData build;
            HegemonyBuildCfgData cfg;
            if (!role.Info.hegemony_data_.builds_.TryGetValue(type, out build) || !Cfg.build_data_.TryGetValue(type, out cfg))
                return (short)ErrorNoDefs.RSP_HEGEMONG_BUILD_CLOSE;
            BuildProduceData row, next;
            if (build.level_ >= cfg.max_level_ || !cfg.level_data_.TryGetValue(build.level_, out row) || !cfg.level_data_.TryGetValue((short)(build.level_ + 1), out next))
                return (short)ErrorNoDefs.RET_HEGEMONY_BUILD_MAX_LEVEL;
            if (next.need_player_level_ > role.Info.level_)
                return (short)ErrorNoDefs.RET_MISC_NO_ENOUGH_LEVEL;
            int timber, silver, gold;
            row.level_up_expend_.TryGetValue((sbyte)HegemonyLevelExpendType.WOOD, out timber);
            row.level_up_expend_.TryGetValue((sbyte)HegemonyLevelExpendType.SILVER, out silver);
            row.level_up_expend_.TryGetValue((sbyte)HegemonyLevelExpendType.GOLD, out gold);
            if (Goods.Count(role, Misc.produce_item_class_id_[(sbyte)HegemonyProduceType.WOOD]) < timber)
                return (short)ErrorNoDefs.RSP_HEGEMONY_NO_MONEY;
            if (role.Info.silver_money_ < silver)
                return (short)ErrorNoDefs.RSP_CHARACTOR_NO_ENOUGH_MONEY;
            if (role.Info.gold_money_ < gold)
                return (short)ErrorNoDefs.RSP_NOT_ENOUGH_GOLD_NOTE;
            Goods.TakeItem(link, role, Misc.produce_item_class_id_[(sbyte)HegemonyProduceType.WOOD], timber, DataChangeReasons.OTHER_OP);
            Goods.Pay(link, role, SelfLookingDataTypes.SILVER_UPDATE, silver);
            Goods.Pay(link, role, SelfLookingDataTypes.GOLD_UPDATE, gold);
            Reckon(role);
            build.level_++;
            Changed(link, role, new sbyte[] { type });
            return 0;
        }

        /// <summary>
        /// Hands the role what a building holds, each kind as the item HegemonyCfg names for it
        /// (silver as silver), once its gain cooldown (hours) has passed since the last gain.
        /// </summary>
        static short Gain(Link link, Store store, Role role, sbyte type)
        {
            HegemonyBuildData build;
            HegemonyBuildCfgData cfg;
            if (!role.Info.hegemony_data_.builds_.TryGetValue(type, out build) || !Cfg.build_data_.TryGetValue(type, out cfg))
                return (short)ErrorNoDefs.RSP_BUILD_CLOSE;
            Reckon(role);
            if (build.last_gain_time_ + cfg.gain_cd_limit_ * 3600L > Now || build.resources_warehouse_.Count == 0)
                return (short)ErrorNoDefs.RSP_HEGEMONY_NO_GATHER;
            foreach (sbyte kind in new List<sbyte>(build.resources_warehouse_.Keys))
            {
                int count = (int)build.resources_warehouse_[kind];
                int classId;
                if (count > 0 && Misc.produce_item_class_id_.TryGetValue(kind, out classId))
                    Goods.Give(link, store, role, classId, count, DataChangeReasons.OTHER_OP);
                build.resources_warehouse_[kind] -= count;
            }
            build.last_gain_time_ = Now;
            Changed(link, role, new sbyte[] { type });
            return 0;
        }

        /// <summary>
        /// The places of a building: its defend servants (the client's data) or its residents.
        /// </summary>
        static IDictionary<sbyte, long> Places(Role role, bool defend, sbyte type)
        {
            HegemonyBuildData build;
            if (!role.Info.hegemony_data_.builds_.TryGetValue(type, out build))
                return null;
            if (!defend)
            {
                Dictionary<sbyte, long> living;
                if (!role.Residents.TryGetValue(type, out living))
                    role.Residents[type] = living = new Dictionary<sbyte, long>();
                return living;
            }
            Dictionary<sbyte, long> guards = new Dictionary<sbyte, long>();
            foreach (KeyValuePair<sbyte, ServantGuardData> guard in build.defend_servants_)
                guards[guard.Key] = guard.Value.guid_;
            return guards;
        }

        static void Set(Role role, bool defend, sbyte type, sbyte place, ServantItemData servant)
        {
            if (!defend)
            {
                if (servant == null)
                    role.Residents[type].Remove(place);
                else
                    role.Residents[type][place] = servant.guid_;
                return;
            }
            Map<sbyte, ServantGuardData> guards = role.Info.hegemony_data_.builds_[type].defend_servants_;
            if (servant == null)
                guards.Remove(place);
            else
                guards[place] = Guard(servant);
        }

        /// <summary>
        /// Puts a servant in a building's defend or residence place that the config opens for the
        /// role (count limit, place condition); from another place (fromType, fromPlace) it moves
        /// from there, else it must hold no other place of the kind. A servant already in the place
        /// makes way. Refused while the role is being attacked.
        /// </summary>
        static short Place(Link link, Role role, bool defend, sbyte fromType, sbyte fromPlace, long guid, sbyte type, sbyte place)
        {
            HegemonyBuildCfgData cfg;
            IDictionary<sbyte, long> places = Places(role, defend, type);
            if (places == null || !Cfg.build_data_.TryGetValue(type, out cfg))
                return (short)ErrorNoDefs.RSP_HEGEMONG_BUILD_CLOSE;
            if (role.Info.hegemony_data_.lock_ != 0)
                return (short)ErrorNoDefs.RSP_IS_BE_SEIZE;
            PosConditionCfgData condition;
            Map<sbyte, PosConditionCfgData> conditions = defend ? cfg.defend_pos_condition_ : cfg.residence_pos_condition_;
            if (place < 0 || place >= (defend ? cfg.defend_count_limit_ : cfg.residence_count_limit_) || !conditions.TryGetValue(place, out condition) || !Allowed(role, condition.condition_str_))
                return (short)ErrorNoDefs.RET_HEGEMONY_CONDITION_ERROR;
            ServantItemData servant = Find(role, guid);
            if (servant == null)
                return (short)ErrorNoDefs.RSP_SERVANT_NOT_EXCIST;
            IDictionary<sbyte, long> from = fromType >= 0 ? Places(role, defend, fromType) : null;
            long held;
            if (from != null ? !from.TryGetValue(fromPlace, out held) || held != guid : Holds(role, defend, guid))
                return (short)ErrorNoDefs.RSP_SERVANT_STATUS_IS_BUSY;
            Reckon(role);
            List<sbyte> changed = new List<sbyte>();
            if (from != null)
            {
                Set(role, defend, fromType, fromPlace, null);
                changed.Add(fromType);
            }
            Set(role, defend, type, place, servant);
            if (!changed.Contains(type))
                changed.Add(type);
            Changed(link, role, changed);
            return 0;
        }

        static bool Holds(Role role, bool defend, long guid)
        {
            foreach (sbyte type in role.Info.hegemony_data_.builds_.Keys)
            {
                if (Places(role, defend, type).Values.Contains(guid))
                    return true;
            }
            return false;
        }

        static short Remove(Link link, Role role, bool defend, sbyte type, sbyte place)
        {
            IDictionary<sbyte, long> places = Places(role, defend, type);
            if (places == null)
                return (short)ErrorNoDefs.RSP_HEGEMONG_BUILD_CLOSE;
            if (role.Info.hegemony_data_.lock_ != 0)
                return (short)ErrorNoDefs.RSP_IS_BE_SEIZE;
            if (!places.ContainsKey(place))
                return (short)ErrorNoDefs.RET_HEGEMONY_BUILD_NONE_SERVANT;
            Reckon(role);
            Set(role, defend, type, place, null);
            Changed(link, role, new sbyte[] { type });
            return 0;
        }

        /// <summary>
        /// The command hall's row of the base camp's practice levels.
        /// </summary>
        static TrainingLevelData PracticeLevel(Role role)
        {
            HegemonyBuildData hall;
            TrainingLevelData row;
            if (!role.Info.hegemony_data_.builds_.TryGetValue(CommandHall, out hall) || !Cfg.base_camp_.level_data_.TryGetValue(hall.level_, out row))
                return null;
            return row;
        }

        /// <summary>
        /// Sends a servant to practise in a free place of the command hall whose condition holds,
        /// while fewer than max_training_count_ practise, for the hall level's silver.
        /// </summary>
        static short Practise(Link link, Role role, sbyte place, long guid)
        {
            TrainingLevelData level = PracticeLevel(role);
            Map<sbyte, PracticePos> places = role.Info.hegemony_data_.base_camp_.practice_pos_;
            TrainingConditionCfgData condition;
            if (level == null)
                return (short)ErrorNoDefs.RSP_HEGEMONG_BUILD_CLOSE;
            if (!Cfg.base_camp_.data_.TryGetValue(place, out condition))
                return (short)ErrorNoDefs.RET_HEGEMONY_BASECAMP_PRACTICE_POS_NOT_EXIST;
            if (!Allowed(role, condition.condition_str_))
                return (short)ErrorNoDefs.RET_HEGEMONY_CONDITION_ERROR;
            if (places.ContainsKey(place) || places.Count >= Cfg.base_camp_.max_training_count_)
                return (short)ErrorNoDefs.RET_HEGEMONY_BASECAMP_CANNOT_TRAIN;
            if (Find(role, guid) == null)
                return (short)ErrorNoDefs.RSP_SERVANT_NOT_EXCIST;
            foreach (PracticePos other in places.Values)
            {
                if (other.servant_guid_ == guid)
                    return (short)ErrorNoDefs.RSP_SERVANT_STATUS_IS_BUSY;
            }
            if (!Goods.Pay(link, role, SelfLookingDataTypes.SILVER_UPDATE, level.silver_cost_))
                return (short)ErrorNoDefs.RSP_CHARACTOR_NO_ENOUGH_MONEY;
            PracticePos pos = new PracticePos();
            pos.servant_guid_ = guid;
            pos.begin_time_ = Now;
            pos.status_ = (sbyte)PracticeStatus.NORMAL;
            places[place] = pos;
            Changed(link, role, null, place);
            return 0;
        }

        /// <summary>
        /// Ends a practice: the servant gets the hall level's exp for each whole minute practised,
        /// up to the practice time, and the place is free. At once (for the level's tokens) only
        /// completes the practice time: the place shows it done (HegemonyShuaiYinTemplate) and the
        /// exp window's Ok ends it as any other (PracticeServantFinish) for the whole time's exp.
        /// </summary>
        static short EndPractice(Link link, Role role, sbyte place, bool atOnce)
        {
            TrainingLevelData level = PracticeLevel(role);
            PracticePos pos;
            if (level == null || !role.Info.hegemony_data_.base_camp_.practice_pos_.TryGetValue(place, out pos))
                return (short)ErrorNoDefs.RET_HEGEMONY_BASECAMP_PRACTICE_POS_NOT_EXIST;
            long limit = Cfg.base_camp_.training_time_limit_ * 60;
            if (atOnce && !Goods.TakeItem(link, role, level.item_class_id_, level.item_count_, DataChangeReasons.OTHER_OP))
                return (short)ErrorNoDefs.RSP_LACK_ITEM_TO_SEVANT_MGT;
            if (atOnce)
            {
                pos.begin_time_ = Now - limit;
                Changed(link, role, null, place);
                return 0;
            }
            long exp = Math.Min(limit, Now - pos.begin_time_) / 60 * level.exp_;
            role.Info.hegemony_data_.base_camp_.practice_pos_.Remove(place);
            ServantItemData servant = Find(role, pos.servant_guid_);
            if (servant != null)
            {
                Servants.AddExp(role, servant, exp);
                Servants.Send(link, role, DataChangeReasons.OTHER_OP, servant);
            }
            Changed(link, role, null, place);
            return 0;
        }

        /// <summary>
        /// Matches the role, for the day's match cost, against the role nearest its points within
        /// match_down_point_ below and match_up_point_ above that has defend servants and is not
        /// being attacked or protected; the opponent's hegemony goes to the client
        /// (MsgMiscHegemonyConfirmMatchGC). The role needs need_build_count_ open buildings; matching
        /// ends its own protection.
        /// </summary>
        static short Match(Link link, Store store, Role role)
        {
            HegemonyData data = role.Info.hegemony_data_;
            if (data.lock_ != 0)
                return (short)ErrorNoDefs.RSP_IS_BE_SEIZE;
            if (data.match_status_ != (sbyte)HegemonyMatchStatus.NONE)
                return (short)ErrorNoDefs.RSP_IS_MATCH;
            if (data.builds_.Count < Misc.battle_cfg_.need_build_count_)
                return (short)ErrorNoDefs.RSP_HEGEMONG_BUILD_CLOSE;
            long today = Now / 86400;
            if (role.MatchDay != today)
            {
                role.MatchDay = today;
                data.day_match_count_ = 0;
            }
            // A match_cost_ row is the cost from that match of the day on.
            HegemonyCost cost = null;
            short from = short.MinValue;
            foreach (KeyValuePair<short, HegemonyCost> row in Misc.match_cost_)
            {
                if (row.Key <= data.day_match_count_ + 1 && row.Key >= from)
                {
                    from = row.Key;
                    cost = row.Value;
                }
            }
            if (cost != null && (role.Info.silver_money_ < cost.silver_cost_ || role.Info.gold_money_ < cost.gold_cost_))
                return (short)ErrorNoDefs.RSP_HEGEMONY_NO_MONEY;
            Role opponent = null;
            foreach (Role other in store.AllRoles())
            {
                HegemonyData theirs = other.Info.hegemony_data_;
                if (other == role || theirs.lock_ != 0 || theirs.protect_time_ > Now || !Defended(theirs)
                    || theirs.point_ < data.point_ - Misc.match_down_point_ || theirs.point_ > data.point_ + Misc.match_up_point_)
                    continue;
                if (opponent == null || Math.Abs(theirs.point_ - data.point_) < Math.Abs(opponent.Info.hegemony_data_.point_ - data.point_))
                    opponent = other;
            }
            if (opponent == null)
                return (short)ErrorNoDefs.RSP_HEGEMONY_NO_PLAYER;
            if (cost != null)
            {
                Goods.Pay(link, role, SelfLookingDataTypes.SILVER_UPDATE, cost.silver_cost_);
                Goods.Pay(link, role, SelfLookingDataTypes.GOLD_UPDATE, cost.gold_cost_);
            }
            data.day_match_count_++;
            data.protect_time_ = 0;
            data.match_status_ = (sbyte)HegemonyMatchStatus.MATCHED;
            role.Opponent = opponent;
            Reckon(opponent);
            Show(link, store, role);
            MsgMiscHegemonyConfirmMatchGC msg = new MsgMiscHegemonyConfirmMatchGC();
            msg.body_.hegemony_data_ = Full(opponent);
            link.Send(msg);
            Console.WriteLine("Role " + role.Info.id_ + " matched against " + opponent.Info.name_ + " (" + opponent.Info.id_ + ")");
            return 0;
        }

        static bool Defended(HegemonyData data)
        {
            foreach (HegemonyBuildData build in data.builds_.Values)
            {
                if (build.defend_servants_.Count > 0)
                    return true;
            }
            return false;
        }

        static short CancelMatch(Role role)
        {
            HegemonyData data = role.Info.hegemony_data_;
            if (data.match_status_ != (sbyte)HegemonyMatchStatus.MATCHED)
                return (short)ErrorNoDefs.RSP_HEGEMONY_ERR_STATE;
            data.match_status_ = (sbyte)HegemonyMatchStatus.NONE;
            role.Opponent = null;
            return 0;
        }

        /// <summary>
        /// Confirms the attack on one building of the matched opponent for the entry cost
        /// (enter_pay_type_ names the value paid, enter_pay_val_ the amount): the opponent is locked
        /// while the attack lasts.
        /// </summary>
        static short Confirm(Link link, Role role, sbyte target)
        {
            HegemonyData data = role.Info.hegemony_data_;
            Role opponent = role.Opponent;
            if (data.match_status_ != (sbyte)HegemonyMatchStatus.MATCHED || opponent == null)
                return (short)ErrorNoDefs.RSP_HEGEMONY_ERR_STATE;
            if (!opponent.Info.hegemony_data_.builds_.ContainsKey(target))
                return (short)ErrorNoDefs.RSP_HEGEMONG_BUILD_CLOSE;
            if (opponent.Info.hegemony_data_.lock_ != 0)
                return (short)ErrorNoDefs.RSP_IS_BE_SEIZE;
            if (!Goods.Pay(link, role, (SelfLookingDataTypes)Misc.enter_pay_type_, Misc.enter_pay_val_))
                return (short)ErrorNoDefs.RSP_HEGEMONY_NO_ENERGY;
            data.match_status_ = (sbyte)HegemonyMatchStatus.CONFIRMED;
            role.Target = target;
            opponent.Info.hegemony_data_.lock_ = 1;
            Changed(LinkOf(opponent), opponent, null);
            Console.WriteLine("Role " + role.Info.id_ + " attacks building " + target + " of " + opponent.Info.name_);
            return 0;
        }

        /// <summary>
        /// Takes the role into a room of the hegemony scene (HegemonyCfg.scene_no_, at the scene's
        /// first spawn point) and sends what the scene places there (MsgMiscHegemonyEnterSceneGC),
        /// which the scene keeps until its level has loaded: the attacked building of the opponent
        /// with its defend servants, and for each servant the npcs its building's type brings
        /// (gen_npc_type_) in the batches of its place (servant_gen_).
        /// </summary>
        static void Attack(Link link, Role role)
        {
            SceneCfgData scene;
            SpawnPointCfg spawn = null;
            if (Configs.Get<SceneCfg>("SceneCfg").datas_.TryGetValue(Cfg.scene_no_, out scene))
                scene.entry_cfg_.spawn_point_data_.TryGetValue(1, out spawn);
            role.AttackTime = Now;
            Rooms.Enter(link, role, Cfg.scene_no_, (sbyte)SceneTypes.SCENE_HEGEMONY, spawn);

            MsgMiscHegemonyEnterSceneGC msg = new MsgMiscHegemonyEnterSceneGC();
            HegemonyFullData full = Full(role.Opponent);
            HegemonyBuildData target = full.builds_[role.Target];
            full.builds_.Clear();
            full.builds_[role.Target] = target;
            msg.body_.hegemony_data_ = full;
            msg.body_.gen_pos_ = role.Target;
            HegemonyBuildCfgData cfg = Cfg.build_data_[role.Target];
            List<HegemonyGenNpcTypeCfg> kinds;
            Misc.gen_npc_type_.TryGetValue(role.Target, out kinds);
            short org = 0;
            foreach (sbyte place in target.defend_servants_.Keys)
            {
                foreach (HegemonyNpcGenCfgData gen in cfg.servant_gen_[place].npcs_gen_)
                {
                    List<SceneNpcSpawnOrg> orgs = new List<SceneNpcSpawnOrg>();
                    foreach (HegemonyGenNpcTypeCfg kind in kinds ?? new List<HegemonyGenNpcTypeCfg>())
                    {
                        SceneNpcSpawnOrg one = new SceneNpcSpawnOrg();
                        one.org_id_ = ++org;
                        one.class_id_ = kind.class_id_;
                        one.ai_id_ = kind.ai_id_;
                        orgs.Add(one);
                    }
                    msg.body_.npcs_.npcs_[gen.batch_id_] = orgs;
                }
            }
            link.Send(msg);
        }

        /// <summary>
        /// The attack's end, when the scene reports it: the attacker wins when its fighting
        /// servants' attributes (AttributeMark ratios) outweigh the attacked building's defenders
        /// and the building's own, within battle_time_. A win takes own_rate_ (per ten thousand) of
        /// what the attacked building holds and other_rate_ of the opponent's other buildings;
        /// points move by point_k_ as the chance of winning by points had it (Elo), not below
        /// lowest_point_; a beaten defender is protected for protect_rate_ seconds. Both roles
        /// keep the record (type 0 the attacker's, 1 the defender's), up to battle_record_count_.
        /// The reward goes to the scene (MsgSceneMissionRewardGC: the new points as its gold, which
        /// the window sets against the points the client still holds, and the spoils by kind); the
        /// defender, if in the game, gets its hegemony, the attacker with its next UpdateHegemonyData.
        /// </summary>
        public static void Finish(Link link, Store store, Role role)
        {
            HegemonyData mine = role.Info.hegemony_data_;
            Role opponent = role.Opponent;
            if (mine.match_status_ != (sbyte)HegemonyMatchStatus.CONFIRMED || opponent == null || role.Room == null || role.Room.Over)
                return;
            role.Room.Over = true;
            HegemonyData theirs = opponent.Info.hegemony_data_;
            Reckon(opponent);
            HegemonyFullData defence = Full(opponent);
            HegemonyBuildData target = defence.builds_[role.Target];
            double attack = 0, defend = 0;
            foreach (ServantRune slot in role.Info.servant_bag_data_.fight_servant_guid_.Values)
            {
                ServantItemData servant = Find(role, slot.guid_);
                if (servant != null)
                    attack += Point(Guard(servant).attr_);
            }
            foreach (ServantGuardData guard in target.defend_servants_.Values)
                defend += Point(guard.attr_);
            BuildProduceData row;
            if (Cfg.build_data_[role.Target].level_data_.TryGetValue(target.level_, out row))
                defend += Point(row.build_attr_);
            bool won = attack > defend && Now - role.AttackTime <= Misc.battle_time_;

            Map<sbyte, int> spoils = new Map<sbyte, int>();
            if (won)
            {
                foreach (KeyValuePair<sbyte, HegemonyBuildData> build in theirs.builds_)
                {
                    int rate = build.Key == role.Target ? Misc.own_rate_ : Misc.other_rate_;
                    foreach (sbyte kind in new List<sbyte>(build.Value.resources_warehouse_.Keys))
                    {
                        int taken = (int)(build.Value.resources_warehouse_[kind] * rate / 10000);
                        int had;
                        spoils.TryGetValue(kind, out had);
                        spoils[kind] = had + taken;
                        build.Value.resources_warehouse_[kind] -= taken;
                    }
                }
                foreach (KeyValuePair<sbyte, int> kind in spoils)
                {
                    int classId;
                    if (kind.Value > 0 && Misc.produce_item_class_id_.TryGetValue(kind.Key, out classId))
                        Goods.Give(link, store, role, classId, kind.Value, DataChangeReasons.OTHER_OP);
                }
                theirs.protect_time_ = Now + Misc.protect_rate_;
            }
            double chance = Rankings.Chance(mine.point_, theirs.point_);
            short moved = (short)Math.Round(Misc.point_k_ * (won ? 1 - chance : chance));
            short before = mine.point_;
            mine.point_ = (short)Math.Max(Misc.lowest_point_, mine.point_ + (won ? moved : -moved));
            theirs.point_ = (short)Math.Max(Misc.lowest_point_, theirs.point_ + (won ? -moved : moved));
            mine.winning_streak_ = (short)(won ? mine.winning_streak_ + 1 : 0);
            Record(mine, 0, opponent, spoils);
            Record(theirs, 1, role, spoils);
            mine.match_status_ = (sbyte)HegemonyMatchStatus.NONE;
            theirs.lock_ = 0;
            role.Opponent = null;
            Console.WriteLine("Role " + role.Info.id_ + (won ? " won " : " lost ") + "against " + opponent.Info.name_ + " (" + (int)attack + " to " + (int)defend + "): points " + before + " -> " + mine.point_);

            MsgSceneMissionRewardGC reward = new MsgSceneMissionRewardGC();
            reward.body_.is_passed_ = won;
            reward.body_.rewards_.gold_ = mine.point_;
            foreach (KeyValuePair<sbyte, int> kind in spoils)
            {
                MissionRewradItemInfo item = new MissionRewradItemInfo();
                item.count_ = kind.Value;
                reward.body_.rewards_.reward_items_[kind.Key] = item;
            }
            link.Send(reward);
            Show(LinkOf(opponent), store, opponent);
        }

        static double Point(Map<sbyte, int> attrs)
        {
            Map<sbyte, AttributeMarkData> marks = Configs.Get<AttributeMarkCfg>("AttributeMark").attribute_mark_map;
            double point = 0;
            foreach (KeyValuePair<sbyte, int> attr in attrs)
            {
                AttributeMarkData mark;
                if (marks.TryGetValue(attr.Key, out mark))
                    point += attr.Value * mark.attr_value_ratio;
            }
            return point;
        }

        static void Record(HegemonyData data, sbyte type, Role other, Map<sbyte, int> spoils)
        {
            BattleRecord record = new BattleRecord();
            record.type_ = type;
            record.target_guid_ = other.Info.id_;
            record.target_name_ = other.Info.name_;
            foreach (KeyValuePair<sbyte, int> kind in spoils)
                record.spoils_[kind.Key] = kind.Value;
            record.time_ = Now;
            data.battle_record_.Add(record);
            while (data.battle_record_.Count > Misc.battle_record_count_)
                data.battle_record_.RemoveAt(0);
        }
    }
}
