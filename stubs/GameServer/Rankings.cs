// Stand-in game server's rank lists: the roles it holds, ranked by the value each list names, and a ranked role's servants.
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameData.NetMsgDef;

namespace GameServer
{
    public static class Rankings
    {
        public static void Register(Store store)
        {
            // SendGetRankListReq(type): every role the server holds, ranked on the list's value, with the
            // asker's own place from 1 (a list the server does not rank comes empty, the place 0).
            GameSide.OnRpc("SendGetRankListReq", (link, role, args) =>
            {
                sbyte type = args.Length > 0 ? Convert.ToSByte(args[0]) : (sbyte)-1;
                MsgMiscRankListGC msg = new MsgMiscRankListGC();
                msg.body_.rank_type_ = type;
                List<Role> ranked = Rank(store, type);
                foreach (Role r in ranked)
                    msg.body_.rank_list_.Add(Entry(r, type));
                msg.body_.rank_number_ = ranked.IndexOf(role) + 1;
                link.Send(msg);
                Console.WriteLine("Rank list " + type + " for role " + role.Info.id_ + ": " + string.Join(", ", ranked.ConvertAll(r => r.Info.name_)));
            });

            // SendRankListPlayerDetailReq(type, guid): the servants of the role with that id; a role the
            // server no longer holds (deleted) has none, and the client then opens nothing.
            GameSide.OnRpc("SendRankListPlayerDetailReq", (link, role, args) =>
            {
                long guid = args.Length > 1 ? Convert.ToInt64(args[1]) : 0;
                MsgMiscRankDetailDataGC msg = new MsgMiscRankDetailDataGC();
                msg.body_.servants_data_.target_id_ = guid;
                Role target = store.FindRole(guid);
                if (target != null)
                {
                    foreach (ServantItemData servant in target.Info.servant_bag_data_.items_)
                        msg.body_.servants_data_.servants_[servant.guid_] = servant;
                }
                link.Send(msg);
                Console.WriteLine("Rank detail of role " + guid + " for role " + role.Info.id_ + ": " + msg.body_.servants_data_.servants_.Count + " servants" + (target == null ? " (no such role)" : ""));
            });
        }

        /// <summary>
        /// The value a list ranks by: the dragon tower's layer reached this round, PvP points, the
        /// hegemony's points; null for a list the server does not rank.
        /// </summary>
        static int? Key(FullPlayerInfo p, sbyte type)
        {
            switch (type)
            {
                case (sbyte)RankTypes.RANK_DRAGONTOWER:
                    ActivityStatus tower;
                    return p.activity_stats_.activity_info.TryGetValue((short)ActivityType.ACTIVITY_TYPE_DRAGON_TOWER, out tower) ? tower.cur_count_ : 0;
                case (sbyte)RankTypes.RANK_PVP:
                    return p.pvp_point_;
                case (sbyte)RankTypes.RANK_HEGEMONY:
                    return p.hegemony_data_.point_;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Higher value first; on equal values the higher level, then the higher fight power, then the
        /// older role.
        /// </summary>
        public static List<Role> Rank(Store store, sbyte type)
        {
            List<Role> ranked = new List<Role>();
            foreach (Role r in store.Roles())
            {
                if (Key(r.Info, type) != null)
                    ranked.Add(r);
            }
            ranked.Sort((a, b) =>
            {
                int c = Key(b.Info, type).Value.CompareTo(Key(a.Info, type).Value);
                if (c == 0)
                    c = b.Info.level_.CompareTo(a.Info.level_);
                if (c == 0)
                    c = FightPoint(b.Info).CompareTo(FightPoint(a.Info));
                return c != 0 ? c : a.Info.id_.CompareTo(b.Info.id_);
            });
            return ranked;
        }

        static RankInfo Entry(Role role, sbyte type)
        {
            FullPlayerInfo p = role.Info;
            RankInfo entry = new RankInfo();
            entry.player_ = new PlayerInfo(p);
            entry.player_.fight_point_ = FightPoint(p);
            entry.rank_keys_ = Key(p, type).Value;
            entry.fight_servants_ = Fighting(p);
            return entry;
        }

        /// <summary>
        /// The role's fighting servants by their fight slot.
        /// </summary>
        public static Map<sbyte, ServantItemData> Fighting(FullPlayerInfo p)
        {
            Map<sbyte, ServantItemData> fighting = new Map<sbyte, ServantItemData>(0);
            foreach (KeyValuePair<sbyte, ServantRune> slot in p.servant_bag_data_.fight_servant_guid_)
            {
                ServantItemData servant = p.servant_bag_data_.items_.Find(s => s.guid_ == slot.Value.guid_);
                if (servant != null)
                    fighting[slot.Key] = servant;
            }
            return fighting;
        }

        /// <summary>
        /// The chance, by Elo, that a side of these points beats a side of those.
        /// </summary>
        public static double Chance(double points, double against)
        {
            return 1 / (1 + Math.Pow(10, (against - points) / 400.0));
        }

        /// <summary>
        /// A role's fight power: the sum over its fighting servants of their attack, defence and hp,
        /// each weighed by its AttributeMark ratio as the client weighs them (an attribute without a
        /// row counts nothing).
        /// </summary>
        public static int FightPoint(FullPlayerInfo p)
        {
            Map<sbyte, AttributeMarkData> marks = Configs.Get<AttributeMarkCfg>("AttributeMark").attribute_mark_map;
            double sum = 0;
            foreach (ServantItemData s in Fighting(p).Values)
            {
                AttributeMarkData mark;
                if (marks.TryGetValue((sbyte)BaseAttrType.ATK, out mark))
                    sum += s.atk_ * mark.attr_value_ratio;
                if (marks.TryGetValue((sbyte)BaseAttrType.DEF, out mark))
                    sum += s.def_ * mark.attr_value_ratio;
                if (marks.TryGetValue((sbyte)BaseAttrType.HP, out mark))
                    sum += s.hp_ * mark.attr_value_ratio;
            }
            return (int)sum;
        }
    }

    public partial class Store
    {
        /// <summary>
        /// Every role of every account.
        /// </summary>
        public IEnumerable<Role> Roles()
        {
            foreach (Account account in accounts.Values)
            {
                foreach (Role role in account.Roles)
                    yield return role;
            }
        }

        /// <summary>
        /// The role with this id, of whichever account; null where no account holds it.
        /// </summary>
        public Role FindRole(long playerId)
        {
            foreach (Role role in Roles())
            {
                if (role.Info.id_ == playerId)
                    return role;
            }
            return null;
        }
    }
}
