// Stand-in game server: the PvP arena: asking for a match, its rival (a role of another account), cancelling, confirming, the fight's room, its result by the client's report, PvP points and the rank rewards of PvpRankRewardCfg.
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameData.NetMsgDef;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>
        /// The PvP match the role waits in or was matched in, null while it asks for none.
        /// </summary>
        public PvpMatch Pvp;
    }

    public class PvpMatch
    {
        /// <summary>
        /// The row of PvpDataCfg's pvp_datas_ asked for, and the stake it took.
        /// </summary>
        public sbyte Type;
        public int Cost;
        /// <summary>
        /// The matched role, null while the match is waited for.
        /// </summary>
        public Role Rival;
        public bool Confirmed;
        public DateTime Started;
    }

    /// <summary>
    /// MatchInstance(type) pays the type's cost_ (gold for GOLD1 and GOLD2, silver for SLIDER1 and
    /// SLIDER2) and waits (MatchInstanceRsp(sceneNo, MATCH_WAITING, code, type)); a rival is the
    /// nearest in PvP points of the roles of other accounts that have fighting servants and stand in
    /// no fight, a role waiting for its own match first (it is matched with this one), and the match
    /// is told by MsgScenePlayerMatchInstanceSuccessGC (to both roles where the rival waited). Leaving the match
    /// (CancelMatchInstance, MATCH_CANCEL) gives back the stake less a fifth, as the leave box
    /// shows; ConfirmMatchInstance (MATCH_CONFIRM) takes the role into the arena, the first scene of
    /// SceneCfg whose type is SCENE_PVP, where the rival's servants stand (MsgPlayerEnterAoi). The
    /// client reports the end (CheckMissionComplete); a win gives the stake back with four fifths
    /// more and the points of the chance it had (Elo), a loss gives four fifths of the stake back and
    /// no points; then the role's place among all roles by points gives the rank reward: the
    /// reward_item_classid_ of PvpDataCfg, one for each band of PvpRankRewardCfg from the place's
    /// band down to the last.
    /// </summary>
    public static class Pvp
    {
        const sbyte PvpSceneType = (sbyte)SceneTypes.SCENE_PVP;
        /// <summary>
        /// The points a win against an equal rival is worth twice over (the Elo factor).
        /// </summary>
        const int PointFactor = 32;

        public static void Register(Store store)
        {
            GameSide.OnRpc("MatchInstance", (link, role, args) => Match(link, store, role, Convert.ToSByte(args[0])));
            GameSide.OnRpc("CancelMatchInstance", (link, role, args) => Cancel(link, role));
            GameSide.OnRpc("ConfirmMatchInstance", (link, role, args) => Confirm(link, role));
            Rooms.OnStart(PvpSceneType, (link, role) =>
            {
                PvpMatch match = role.Pvp;
                if (match == null || match.Rival == null)
                    return;
                match.Started = DateTime.Now;
                MsgPlayerEnterAoi msg = new MsgPlayerEnterAoi();
                msg.body_.player_infos_.Add(Seen(match.Rival, role));
                link.Send(msg);
                // The loaded arena starts as a mission does.
                GameSide.SendRpc(link, "MissionEnterStageRsp", (int)role.Room.SceneNo, (short)0);
            });
        }

        static PvpCfgData Cfg
        {
            get { return Configs.Get<PvpCfgData>("PvpDataCfg"); }
        }

        static SceneCfgData Arena()
        {
            foreach (SceneCfgData scene in Configs.Get<SceneCfg>("SceneCfg").datas_.Values)
            {
                if (scene.type_ == PvpSceneType)
                    return scene;
            }
            return null;
        }

        static void Answer(Link link, InstanceMatchStatuses status, short code, sbyte type)
        {
            SceneCfgData arena = Arena();
            GameSide.SendRpc(link, "MatchInstanceRsp", arena == null ? (short)0 : arena.scene_no_, (byte)status, code, type);
        }

        static SelfLookingDataTypes Currency(sbyte type)
        {
            return type <= 2 ? SelfLookingDataTypes.GOLD_UPDATE : SelfLookingDataTypes.SILVER_UPDATE;
        }

        static void Match(Link link, Store store, Role role, sbyte type)
        {
            PvpData row = null;
            short code = 0;
            if (Arena() == null || !Cfg.pvp_datas_.TryGetValue(type, out row))
                code = (short)ErrorNoDefs.RSP_SCENE_DATA_NOT_EXIST;
            else if (role.Room != null)
                code = (short)ErrorNoDefs.RSP_FLY_SCENE_CAN_NOT_SEEK_PATH;
            else if (role.Pvp != null)
                code = (short)ErrorNoDefs.RSP_SCENE_PK_PREPARING;
            else if (!Goods.Pay(link, role, Currency(type), row.cost_))
                code = (short)ErrorNoDefs.RSP_CHARACTOR_NO_ENOUGH_MONEY;
            Console.WriteLine("MatchInstance " + type + " of role " + role.Info.id_ + ": " + code);
            Answer(link, InstanceMatchStatuses.MATCH_WAITING, code, type);
            if (code != 0)
                return;
            PvpMatch match = new PvpMatch();
            match.Type = type;
            match.Cost = row.cost_;
            role.Pvp = match;
            match.Rival = Rival(store, role);
            if (match.Rival == null)
            {
                Console.WriteLine("No rival for role " + role.Info.id_ + ": it waits");
                return;
            }
            MsgScenePlayerMatchInstanceSuccessGC found = new MsgScenePlayerMatchInstanceSuccessGC();
            found.body_.matched_players_.Add(Seen(role, role));
            found.body_.matched_players_.Add(Seen(match.Rival, role));
            link.Send(found);
            Console.WriteLine("Role " + role.Info.id_ + " matched against " + match.Rival.Info.name_ + " (" + match.Rival.Info.id_ + ")");
            if (!Waits(match.Rival))
                return;
            match.Rival.Pvp.Rival = role;
            Link rivalLink = Hegemony.LinkOf(match.Rival);
            if (rivalLink != null)
                rivalLink.Send(found);
            Console.WriteLine("Role " + match.Rival.Info.id_ + " matched against " + role.Info.name_ + " (" + role.Info.id_ + ")");
        }

        /// <summary>
        /// Whether the role asked for a match that has no rival yet.
        /// </summary>
        static bool Waits(Role role)
        {
            return role.Pvp != null && role.Pvp.Rival == null;
        }

        /// <summary>
        /// The nearest in points of the roles of other accounts with fighting servants and in no fight,
        /// those waiting for a match of their own first.
        /// </summary>
        static Role Rival(Store store, Role role)
        {
            Role rival = null;
            foreach (Role other in store.Roles())
            {
                if (other.Info.account_id_ == role.Info.account_id_ || other.Room != null || Rankings.Fighting(other.Info).Count == 0)
                    continue;
                if (rival == null || (Waits(other) != Waits(rival) ? Waits(other) : Math.Abs(other.Info.pvp_point_ - role.Info.pvp_point_) < Math.Abs(rival.Info.pvp_point_ - role.Info.pvp_point_)))
                    rival = other;
            }
            return rival;
        }

        static void Cancel(Link link, Role role)
        {
            PvpMatch match = role.Pvp;
            short code = match == null || match.Confirmed ? (short)ErrorNoDefs.RSP_ROLE_STATUS_ERR : (short)0;
            Console.WriteLine("CancelMatchInstance of role " + role.Info.id_ + ": " + code);
            Answer(link, InstanceMatchStatuses.MATCH_CANCEL, code, match == null ? (sbyte)0 : match.Type);
            if (code != 0)
                return;
            role.Pvp = null;
            Goods.Earn(link, role, Currency(match.Type), match.Cost - match.Cost / 5);
        }

        static void Confirm(Link link, Role role)
        {
            PvpMatch match = role.Pvp;
            short code = match == null || match.Rival == null || match.Confirmed || role.Room != null ? (short)ErrorNoDefs.RSP_ROLE_STATUS_ERR : (short)0;
            Console.WriteLine("ConfirmMatchInstance of role " + role.Info.id_ + ": " + code);
            Answer(link, InstanceMatchStatuses.MATCH_CONFIRM, code, match == null ? (sbyte)0 : match.Type);
            if (code != 0)
                return;
            match.Confirmed = true;
            SceneCfgData arena = Arena();
            SpawnPointCfg spawn;
            arena.entry_cfg_.spawn_point_data_.TryGetValue(1, out spawn);
            Rooms.Enter(link, role, arena.scene_no_, PvpSceneType, spawn);
        }

        /// <summary>
        /// A role as the viewer's scene holds it: its fight power, and for a rival its fighting and
        /// assisting servants, at the arena's second spawn point in the other camp.
        /// </summary>
        static ScenePlayerInfo Seen(Role role, Role viewer)
        {
            ScenePlayerInfo info = new ScenePlayerInfo();
            ((PlayerInfo)info).Clone(role.Info);
            info.fight_point_ = Rankings.FightPoint(role.Info);
            if (role == viewer)
                return info;
            info.scene_id_ = viewer.Info.scene_id_;
            info.camp_ = (sbyte)(viewer.Info.camp_ + 1);
            SceneCfgData arena = Arena();
            SpawnPointCfg spawn;
            if (arena != null && arena.entry_cfg_.spawn_point_data_.TryGetValue(2, out spawn))
            {
                info.pos_.Clone(spawn.pt_);
                info.direction_ = spawn.direction_;
            }
            info.fight_servants_ = Rankings.Fighting(role.Info);
            ServantBagData bag = role.Info.servant_bag_data_;
            foreach (KeyValuePair<sbyte, ServantRune> slot in bag.assist_servant_guid_)
            {
                ServantItemData servant = bag.items_.Find(s => s.guid_ == slot.Value.guid_);
                if (servant != null)
                    info.assist_servants_[slot.Key] = servant;
            }
            return info;
        }

        /// <summary>
        /// The fight's end as the client reports it (CheckMissionComplete(passed) from the arena):
        /// the money and points of the result, the rank reward, and MsgScenePvpOverGC with both
        /// roles' shares.
        /// </summary>
        public static void Finish(Link link, Store store, Role role, bool passed)
        {
            PvpMatch match = role.Pvp;
            Room room = role.Room;
            if (match == null || !match.Confirmed || room == null || room.Over)
                return;
            room.Over = true;
            role.Pvp = null;
            Role rival = match.Rival;
            Role winner = passed ? role : rival;
            Role loser = passed ? rival : role;
            double chance = Rankings.Chance(winner.Info.pvp_point_, loser.Info.pvp_point_);
            int points = (int)Math.Round(PointFactor * (1 - chance));
            winner.Info.pvp_point_ += points;

            int money = passed ? match.Cost * 4 / 5 : -(match.Cost / 5);
            Goods.Earn(link, role, Currency(match.Type), match.Cost + money);
            MsgScenePvpOverGC over = new MsgScenePvpOverGC();
            over.body_.winner_id_ = winner.Info.id_;
            over.body_.pvp_rewards_[role.Info.id_] = Share(role, passed ? points : 0, match, money);
            over.body_.pvp_rewards_[rival.Info.id_] = Share(rival, passed ? 0 : points, match, 0);
            link.Send(over);
            Console.WriteLine("PvP of role " + role.Info.id_ + " against " + rival.Info.name_ + (passed ? " won" : " lost") + ": " + (passed ? points : 0) + " points, now " + role.Info.pvp_point_);
            RankReward(link, store, role);
        }

        static PvpPlayerRewardInfo Share(Role role, int points, PvpMatch match, int money)
        {
            PvpPlayerRewardInfo share = new PvpPlayerRewardInfo();
            share.name_ = role.Info.name_;
            share.pvp_point_ = points;
            share.duration_ = (int)(DateTime.Now - match.Started).TotalSeconds;
            if (Currency(match.Type) == SelfLookingDataTypes.GOLD_UPDATE)
                share.gold_ = money;
            else
                share.silver_ = money;
            return share;
        }

        /// <summary>
        /// The band of PvpRankRewardCfg that holds the role's place among all roles by PvP points
        /// gives reward_item_classid_, one for it and each band after it; a place in no band nothing.
        /// </summary>
        static void RankReward(Link link, Store store, Role role)
        {
            List<PvpRankRewardData> bands = Configs.Get<PvpRankRewardCfgData>("PvpRankRewardCfg").data_;
            int place = Rankings.Rank(store, (sbyte)RankTypes.RANK_PVP).IndexOf(role) + 1;
            int band = bands.FindIndex(b => place >= b.min_rank_ && place <= b.max_rank_);
            if (band < 0 || Cfg.reward_item_classid_ == 0)
                return;
            Goods.Give(link, store, role, Cfg.reward_item_classid_, bands.Count - band, DataChangeReasons.PVP_OP);
            Console.WriteLine("Rank reward of role " + role.Info.id_ + " at place " + place + ": " + (bands.Count - band) + " of item " + Cfg.reward_item_classid_);
        }
    }
}
