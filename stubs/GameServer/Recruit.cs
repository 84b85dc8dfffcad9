// Stand-in game server's recruiting: the recruit hall's heroes (UpdateEmployLib), recruits paid in wine or free (Employ), souls sought with tokens and gold (SeekHero, SeekHeroSetColumn), servants bought with souls (ServantCovenantEmploy), and game functions that open at their FuncLimitDataCfg level.
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using Data;
using GameData.NetMsgDef;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>
        /// The heroes the recruit hall shows the role (by ServantBagGridType, fight and assist) and
        /// when it last drew them.
        /// </summary>
        public Map<sbyte, List<short>> EmployLib;
        public long EmployLibTime;
    }

    public static class Recruit
    {
        static readonly Random random = new Random();

        /// <summary>
        /// The hall shows up to six fight and two assist heroes, the places its window has.
        /// </summary>
        static readonly int[] libSizes = { 6, 2 };

        public static void Register(Store store)
        {
            Goods.LevelUp += OpenFunctions;

            GameSide.OnRpc("UpdateEmployLib", (link, role, args) => SendLib(link, role));

            // Employ(cost type, recruit type): 0 asks for a free recruit, 1 pays the type's wine.
            GameSide.OnRpc("Employ", (link, role, args) =>
            {
                sbyte costType = Convert.ToSByte(args[0]);
                sbyte type = Convert.ToSByte(args[1]);
                MsgMiscServantEmployRspMsgGC rsp = new MsgMiscServantEmployRspMsgGC();
                rsp.body_.player_id_ = role.Info.id_;
                rsp.body_.cost_type_ = costType;
                rsp.body_.type_ = type;
                rsp.body_.ret_code_ = Employ(link, store, role, costType, type, rsp.body_.classids_);
                Console.WriteLine("Employ type " + type + " cost " + costType + " by role " + role.Info.id_ + ": " + rsp.body_.ret_code_ + " [" + string.Join(", ", rsp.body_.classids_.ConvertAll(d => d.class_id_ + (d.type_code_ == (short)ErrorNoDefs.RET_SERVANT_EMPLOY_SUCCESS ? " joins" : " souls"))) + "]");
                link.Send(rsp);
            });

            // SeekHero(seek type, count): souls of the heroes found, paid in tokens and the type's gold.
            GameSide.OnRpc("SeekHero", (link, role, args) =>
            {
                short type = Convert.ToInt16(args[0]);
                int count = Convert.ToInt32(args[1]);
                MsgMiscServantSeekHeroRspGC rsp = new MsgMiscServantSeekHeroRspGC();
                rsp.body_.player_id_ = role.Info.id_;
                rsp.body_.ret_code_ = Seek(link, role, type, count, rsp.body_.classid_);
                Console.WriteLine("SeekHero type " + type + " x" + count + " by role " + role.Info.id_ + ": " + rsp.body_.ret_code_ + " (gold " + role.Info.gold_money_ + ")");
                link.Send(rsp);
            });

            // SeekHeroSetColumn(column, servant guid): a custom column seeks that servant's class.
            GameSide.OnRpc("SeekHeroSetColumn", (link, role, args) =>
            {
                sbyte column = Convert.ToSByte(args[0]);
                long guid = Convert.ToInt64(args[1]);
                int code = SetColumn(role, column, guid);
                Console.WriteLine("SeekHeroSetColumn " + column + " to " + guid + " by role " + role.Info.id_ + ": " + code);
                GameSide.SendRpc(link, "SeekHeroSetColumnRsp", column, guid, code);
            });

            // ServantCovenantEmploy(class): the class's expend_covenant_ souls buy the servant.
            GameSide.OnRpc("ServantCovenantEmploy", (link, role, args) =>
            {
                short classId = Convert.ToInt16(args[0]);
                int code = CovenantEmploy(link, store, role, classId);
                Console.WriteLine("ServantCovenantEmploy " + classId + " by role " + role.Info.id_ + ": " + code);
                GameSide.SendRpc(link, "ServantCovenantEmployRsp", code);
            });

            // ServantSummon(guid, x, y, z): the client brings out an assist servant in a fight; the
            // server has only to know it is the role's.
            GameSide.OnRpc("ServantSummon", (link, role, args) =>
            {
                long guid = Convert.ToInt64(args[0]);
                Console.WriteLine("ServantSummon " + guid + " by role " + role.Info.id_ + ": " + (Servant(role, guid) != null ? 0 : (int)ErrorNoDefs.RET_SERVANT_NOT_EXIST));
            });
        }

        static ServantCfg Cfg()
        {
            return Configs.Get<ServantCfg>("ServantCfg");
        }

        static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>
        /// After a level-up, each game function whose FuncLimitDataCfg row opens it at a level
        /// (open_type_ 1) the role has reached opens, and the client is told (OnEnableGameFunction);
        /// the role gets its recruit records then, which the city reads once recruiting is open.
        /// </summary>
        static void OpenFunctions(Link link, Role role)
        {
            foreach (FuncLimitData limit in Configs.Get<FuncLimitCfgData>("FuncLimitDataCfg").func_limit_items_)
            {
                int bit = 1 << limit.func_type_;
                if (limit.open_type_ != 1 || limit.value_ > role.Info.level_ || (role.Info.functions_switch_ & bit) != 0)
                    continue;
                role.Info.functions_switch_ |= bit;
                KeepRecords(role);
                Console.WriteLine("Game function " + limit.func_type_ + " opened for role " + role.Info.id_ + " at level " + role.Info.level_);
                GameSide.SendRpc(link, "OnEnableGameFunction", (sbyte)limit.func_type_);
            }
        }

        /// <summary>
        /// The role's record of each recruit type that has a row: its free recruits (max_recruit_
        /// a day, counted again on a new day) and when it last took one.
        /// </summary>
        static void KeepRecords(Role role)
        {
            Map<sbyte, ServantRecruit> records = role.Info.servant_bag_data_.servant_recruit_;
            foreach (KeyValuePair<sbyte, ServantRecruitData> row in Cfg().recruit_data_cfg_)
            {
                ServantRecruit record;
                if (!records.TryGetValue(row.Key, out record))
                {
                    record = new ServantRecruit();
                    records[row.Key] = record;
                }
                if (DateTimeOffset.FromUnixTimeSeconds(record.recruit_time_).UtcDateTime.Date != DateTime.UtcNow.Date)
                    record.recruit_leftcount_ = (sbyte)row.Value.max_recruit_;
            }
        }

        /// <summary>
        /// Sends the role's recruit records and the hall's heroes, drawn again from
        /// servant_rand_employ_lib_ once update_interval_time_ has passed; the client opens its
        /// recruit window on them.
        /// </summary>
        static void SendLib(Link link, Role role)
        {
            KeepRecords(role);
            Servants.Send(link, role, DataChangeReasons.SERVANT_EMPLOY);
            ServantCfg cfg = Cfg();
            if (role.EmployLib == null || Now() >= role.EmployLibTime + cfg.servant_misc_cfg_.update_interval_time_)
            {
                role.EmployLib = new Map<sbyte, List<short>>(0);
                foreach (KeyValuePair<sbyte, List<short>> pool in cfg.servant_rand_employ_lib_)
                {
                    List<short> left = new List<short>(pool.Value);
                    List<short> shown = new List<short>();
                    while (left.Count > 0 && pool.Key < libSizes.Length && shown.Count < libSizes[pool.Key])
                    {
                        int i = random.Next(left.Count);
                        shown.Add(left[i]);
                        left.RemoveAt(i);
                    }
                    role.EmployLib[pool.Key] = shown;
                }
                role.EmployLibTime = Now();
            }
            MsgMiscServantEmployLibUpdates msg = new MsgMiscServantEmployLibUpdates();
            msg.body_.servant_map_ = role.EmployLib;
            msg.body_.update_time_ = role.EmployLibTime;
            link.Send(msg);
            Console.WriteLine("Recruit hall of role " + role.Info.id_ + " sent");
        }

        /// <summary>
        /// A free recruit takes one of the type's free recruits once its cooling time (minutes)
        /// has passed; a paid one takes cost_item_count_ of cost_item_. The type draws its
        /// servant_employ_rand_count_ servants from its servant_employ_lib_ pool.
        /// </summary>
        static short Employ(Link link, Store store, Role role, sbyte costType, sbyte type, List<ServantEmployOutData> drawn)
        {
            ServantCfg cfg = Cfg();
            ServantRecruitData row;
            List<short> pool;
            KeepRecords(role);
            ServantRecruit record;
            if (!cfg.recruit_data_cfg_.TryGetValue(type, out row) || !cfg.servant_employ_lib_.TryGetValue(type, out pool) || pool.Count == 0
                || !role.Info.servant_bag_data_.servant_recruit_.TryGetValue(type, out record))
                return (short)ErrorNoDefs.RET_SERVANT_CONFIG_NOT_EXIT;
            if (costType == (sbyte)EmployCostType.FreeEmploy)
            {
                if (row.max_recruit_ == 0 || record.recruit_leftcount_ <= 0 || Now() - record.recruit_time_ <= row.recruit_cooling_time_ * 60L)
                    return (short)ErrorNoDefs.RET_SERVANT_EMPLOY_CD;
                record.recruit_leftcount_--;
                record.recruit_time_ = Now();
            }
            else if (!Goods.TakeItem(link, role, row.cost_item_, row.cost_item_count_, DataChangeReasons.SERVANT_EMPLOY))
                return (short)ErrorNoDefs.RET_SERVANT_NOT_ENOUGH_WINE;

            sbyte count;
            if (!cfg.servant_misc_cfg_.servant_employ_rand_count_.TryGetValue(type, out count) || count <= 0)
                count = 1;
            List<ServantItemData> joined = new List<ServantItemData>();
            for (int i = 0; i < count; ++i)
            {
                short classId = pool[random.Next(pool.Count)];
                ServantEmployOutData one = new ServantEmployOutData();
                one.class_id_ = classId;
                one.type_code_ = (short)(Owns(role, classId) ? ErrorNoDefs.RET_SERVANT_COVENANT_SUCCESS : ErrorNoDefs.RET_SERVANT_EMPLOY_SUCCESS);
                if (one.type_code_ == (short)ErrorNoDefs.RET_SERVANT_EMPLOY_SUCCESS)
                    joined.Add(Goods.NewServant(store, role, classId));
                else
                    AddSouls(role, classId, cfg.attr_base_cfgs_[classId].expend_covenant_);
                drawn.Add(one);
            }
            Servants.Send(link, role, DataChangeReasons.SERVANT_EMPLOY, joined.ToArray());
            Tasks.Progress(link, role, TaskConditionTypes.TC_RECRUIT, 0, count, false);
            return (short)ErrorNoDefs.RET_SERVANT_EMPLOY_SUCCESS;
        }

        static bool Owns(Role role, short classId)
        {
            return role.Info.servant_bag_data_.items_.Exists(s => s.class_id_ == classId);
        }

        static ServantItemData Servant(Role role, long guid)
        {
            return role.Info.servant_bag_data_.items_.Find(s => s.guid_ == guid);
        }

        static void AddSouls(Role role, short classId, int souls)
        {
            Map<short, int> covenant = role.Info.servant_bag_data_.covenant_;
            int have;
            covenant.TryGetValue(classId, out have);
            covenant[classId] = have + souls;
        }

        /// <summary>
        /// Each of count seeks takes the type's seek_item_count_ tokens and, for a gold type
        /// (cost_type_ 1), cost_ gold; it finds a hero in one of the open columns at random: a
        /// custom column open at the role's VIP level seeks the class set in it, a green or blue
        /// one a servant of servants_ of its produce_quality_. The hero's souls, produce_count_
        /// times the type's run_count_, join the role's covenant.
        /// </summary>
        static short Seek(Link link, Role role, short type, int count, Map<short, short> found)
        {
            ServantSeekHeroCfg cfg = Cfg().servant_seek_hero_cfg_;
            ServantSeekHeroType row;
            if (count <= 0 || !cfg.servant_seek_type_.TryGetValue(type, out row))
                return (short)ErrorNoDefs.RET_SERVANT_SEEK_HERO_CONFIG_ERROR;
            if (Goods.Count(role, row.seek_item_classid_) < row.seek_item_count_ * count)
                return (short)ErrorNoDefs.RET_SERVANT_SEEK_HERO_ERROR;
            if (row.cost_type_ != 0 && role.Info.gold_money_ < (long)row.cost_ * count)
                return (short)ErrorNoDefs.RET_SERVANT_NO_ENOUGH_MONEY;

            List<KeyValuePair<short, ServantSeekHeroColumnData>> open = new List<KeyValuePair<short, ServantSeekHeroColumnData>>();
            foreach (ServantSeekHeroColumnData column in cfg.servant_seek_column_)
            {
                short held;
                if (!column.custom_ && cfg.servants_.Exists(c => Cfg().attr_base_cfgs_[c].quality_ == column.produce_quality_))
                    open.Add(new KeyValuePair<short, ServantSeekHeroColumnData>(0, column));
                else if (column.custom_ && column.open_vip_level_ <= role.Info.vip_level_ && role.Info.servant_bag_data_.seek_hero_column_.TryGetValue(column.id_, out held))
                    open.Add(new KeyValuePair<short, ServantSeekHeroColumnData>(held, column));
            }
            if (open.Count == 0)
                return (short)ErrorNoDefs.RET_SERVANT_SEEK_HERO_CONFIG_ERROR;

            Goods.TakeItem(link, role, row.seek_item_classid_, row.seek_item_count_ * count, DataChangeReasons.SEEK_HERO);
            if (row.cost_type_ != 0)
                Goods.Pay(link, role, SelfLookingDataTypes.GOLD_UPDATE, (long)row.cost_ * count);
            for (int i = 0; i < count; ++i)
            {
                KeyValuePair<short, ServantSeekHeroColumnData> pick = open[random.Next(open.Count)];
                short classId = pick.Key;
                if (classId == 0)
                {
                    List<short> heroes = cfg.servants_.FindAll(c => Cfg().attr_base_cfgs_[c].quality_ == pick.Value.produce_quality_);
                    classId = heroes[random.Next(heroes.Count)];
                }
                short souls = (short)(pick.Value.produce_count_ * row.run_count_);
                short had;
                found.TryGetValue(classId, out had);
                found[classId] = (short)(had + souls);
                AddSouls(role, classId, souls);
            }
            Servants.Send(link, role, DataChangeReasons.SEEK_HERO);
            return 0;
        }

        static int SetColumn(Role role, sbyte column, long guid)
        {
            ServantSeekHeroColumnData row = Cfg().servant_seek_hero_cfg_.servant_seek_column_.Find(c => c.id_ == column);
            ServantItemData servant = Servant(role, guid);
            if (row == null || !row.custom_ || row.open_vip_level_ > role.Info.vip_level_)
                return (int)ErrorNoDefs.RET_SERVANT_SEEK_HERO_COLUMN_CAN_NOT_CUSTOM;
            if (servant == null)
                return (int)ErrorNoDefs.RET_SERVANT_NOT_EXIST;
            role.Info.servant_bag_data_.seek_hero_column_[column] = servant.class_id_;
            return 0;
        }

        static int CovenantEmploy(Link link, Store store, Role role, short classId)
        {
            ServantAttrCfg attr;
            int souls;
            if (!Cfg().attr_base_cfgs_.TryGetValue(classId, out attr))
                return (int)ErrorNoDefs.RET_SERVANT_CONFIG_NOT_EXIT;
            if (Owns(role, classId))
                return (int)ErrorNoDefs.RET_SERVANT_IS_EXIST;
            if (!role.Info.servant_bag_data_.covenant_.TryGetValue(classId, out souls) || souls < attr.expend_covenant_)
                return (int)ErrorNoDefs.RET_SERVANT_NOT_ENOUGH_COVENANT;
            role.Info.servant_bag_data_.covenant_[classId] = souls - attr.expend_covenant_;
            Goods.AddServant(link, store, role, classId, DataChangeReasons.SERVANT_ADD);
            Tasks.Progress(link, role, TaskConditionTypes.TC_RECRUIT, 0, 1, false);
            return 0;
        }
    }
}
