// Stand-in game server: rooms (a role's stay in a fight scene entered from the city) and the missions played in them: entering, winning, failing, reliving, rewards, sweeping and daily limits, from SceneCfg, ChapterCfg and GlobalConstCfg.
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameData.NetMsgDef;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>
        /// The room the role stands in, null in the city.
        /// </summary>
        public Room Room;
    }

    /// <summary>
    /// A role's stay in a fight scene: where in the city it left from, and what happened in it.
    /// </summary>
    public class Room
    {
        public short SceneNo;
        public int CitySceneId;
        public Coodinate2D CityPos = new Coodinate2D();
        public double CityDirection;
        public bool Started;
        public bool Over;
        public int Respawns;
        /// <summary>
        /// The monsters the client put into the scene (MonsterHasBeenAdded): org id to npc id.
        /// </summary>
        public Dictionary<short, long> Monsters = new Dictionary<short, long>();
    }

    /// <summary>
    /// Entering and leaving rooms, for every kind of fight scene: a kind registers what its scene
    /// starts with once the client has loaded it.
    /// </summary>
    public static class Rooms
    {
        static readonly Dictionary<sbyte, Action<Link, Role>> starters = new Dictionary<sbyte, Action<Link, Role>>();

        public static void Register(Store store)
        {
            GameSide.SceneLoaded += (link, role) =>
            {
                Room room = role.Room;
                Action<Link, Role> start;
                if (room == null || room.Started || !starters.TryGetValue(role.SceneType, out start))
                    return;
                room.Started = true;
                // The role is alone in its room, so its client hosts the scene's monsters.
                GameSide.SendRpc(link, "SetHostPlayer");
                start(link, role);
            };
            // A room holds one player, so the operations its client reports go to no one else.
            Program.On<MsgSceneOperationCG>(MsgSceneOperationCG.opCode, (link, msg) => { });
            GameSide.OnRpc("MonsterHasBeenAdded", (link, role, args) =>
            {
                if (role.Room != null && args.Length >= 2)
                    role.Room.Monsters[Convert.ToInt16(args[0])] = Convert.ToInt64(args[1]);
            });
            GameSide.OnRpc("LeaveRoom", (link, role, args) =>
            {
                if (role.Room == null)
                {
                    GameSide.SendRpc(link, "LeaveRoomRsp", (short)ErrorNoDefs.RET_SCENE_HAS_NO_ROOM);
                    return;
                }
                GameSide.SendRpc(link, "LeaveRoomRsp", (short)0);
                Leave(link, role);
            });
        }

        /// <summary>
        /// What a scene of this type starts with once loaded.
        /// </summary>
        public static void OnStart(sbyte sceneType, Action<Link, Role> start)
        {
            starters[sceneType] = start;
        }

        /// <summary>
        /// Moves the role from the city into a new room of the scene, at the scene's spawn point.
        /// </summary>
        public static Room Enter(Link link, Role role, short sceneNo, sbyte sceneType, SpawnPointCfg spawn)
        {
            FullPlayerInfo info = role.Info;
            Room room = new Room();
            room.SceneNo = sceneNo;
            room.CitySceneId = info.scene_id_;
            room.CityPos.Clone(info.pos_);
            room.CityDirection = info.direction_;
            role.Room = room;
            info.scene_id_ = Store.SceneId(Store.LineNo(info.scene_id_), sceneNo);
            role.SceneType = sceneType;
            if (spawn != null)
            {
                info.pos_.Clone(spawn.pt_);
                info.direction_ = spawn.direction_;
            }
            Console.WriteLine("Role " + info.id_ + " enters room " + sceneNo);
            GameSide.SendSceneChange(link, role);
            return room;
        }

        /// <summary>
        /// Takes the role back to where it left the city.
        /// </summary>
        public static void Leave(Link link, Role role)
        {
            Room room = role.Room;
            FullPlayerInfo info = role.Info;
            role.Room = null;
            info.scene_id_ = room.CitySceneId;
            info.pos_.Clone(room.CityPos);
            info.direction_ = room.CityDirection;
            role.SceneType = Store.SafeSceneType;
            Console.WriteLine("Role " + info.id_ + " leaves room " + room.SceneNo);
            GameSide.SendSceneChange(link, role);
        }
    }

    /// <summary>
    /// Missions: the levels of ChapterCfg's battles, each a mission scene of SceneCfg whose entry
    /// config gives its energy cost and daily limit, and whose mission config its rewards.
    /// </summary>
    public static class Missions
    {
        public const sbyte MissionSceneType = 2;

        public static void Register(Store store)
        {
            Rooms.Register(store);
            Rooms.OnStart(MissionSceneType, (link, role) => GameSide.SendRpc(link, "MissionEnterStageRsp", (int)role.Room.SceneNo, (short)0));
            GameSide.OnRpc("EnterRoom", EnterRoom);
            // The client's statistics of a first pass go to the server's log.
            Program.On<MsgLogFirstPassMissionCG>(MsgLogFirstPassMissionCG.opCode, (link, msg) =>
                Console.WriteLine("First pass of mission " + msg.body_.scene_no_ + " at level " + msg.body_.level_ + ", fight point " + msg.body_.total_fight_point_ + ", " + msg.body_.dead_count_ + " servants fallen"));
            GameSide.OnRpc("CheckMissionComplete", (link, role, args) =>
            {
                if (role.SceneType == (sbyte)SceneTypes.SCENE_HEGEMONY)
                {
                    Hegemony.Finish(link, store, role);
                    return;
                }
                bool passed = args.Length > 0 && Convert.ToBoolean(args[0]);
                if (role.SceneType == (sbyte)SceneTypes.SCENE_PVP)
                {
                    Pvp.Finish(link, store, role, passed);
                    return;
                }
                short code = Finish(link, store, role, passed);
                GameSide.SendRpc(link, passed ? "MissionCompletedRsp" : "MissionFailedRsp", code);
            });
            GameSide.OnRpc("MissionFailed", (link, role, args) => GameSide.SendRpc(link, "MissionFailedRsp", Finish(link, store, role, false)));
            GameSide.OnRpc("RespawnReq", Respawn);
            GameSide.OnRpc("PlayAutoMission", (link, role, args) => Sweep(link, store, role, Convert.ToInt16(args[0])));
            GameSide.OnRpc("ReSetMissionLimit", (link, role, args) => ResetLimit(link, role, Convert.ToInt16(args[0])));
        }

        /// <summary>
        /// A new role finds the first battle of the chapters open.
        /// </summary>
        public static void OpenFirstBattle(FullPlayerInfo info)
        {
            List<BattleCfgData> battles = Battles();
            if (battles.Count > 0)
                Open(info, battles[0]);
        }

        static void Open(FullPlayerInfo info, BattleCfgData battle)
        {
            if (battle.open_flag_ != 0 && !info.mission_track_.mission_data_.ContainsKey(battle.battle_id_))
                info.mission_track_.mission_data_[battle.battle_id_] = new MissionRecord();
        }

        /// <summary>
        /// The battles of every chapter, in the order the client numbers them.
        /// </summary>
        static List<BattleCfgData> Battles()
        {
            List<BattleCfgData> battles = new List<BattleCfgData>();
            foreach (ChapterCfgData chapter in Configs.Get<ChapterCfg>("ChapterCfg").chapters_data_.Values)
                battles.AddRange(chapter.battles_data_.Values);
            return battles;
        }

        /// <summary>
        /// The battle whose normal levels hold the mission, and the level's index in them.
        /// </summary>
        static BattleCfgData Find(short missionId, out int index)
        {
            foreach (BattleCfgData battle in Battles())
            {
                index = battle.normal_level_.FindIndex(l => l.scene_id_ == missionId);
                if (index >= 0)
                    return battle;
            }
            index = -1;
            return null;
        }

        /// <summary>
        /// The hero mission of that scene, or null: a level of no battle that opens with the role's
        /// stars and costs items.
        /// </summary>
        static HeroMissionInfo Hero(short missionId)
        {
            HeroMissionInfo hero;
            return Configs.Get<ChapterCfg>("ChapterCfg").hero_missions_.TryGetValue(missionId, out hero) ? hero : null;
        }

        static SceneCfgData Scene(short missionId)
        {
            SceneCfgData scene;
            return Configs.Get<SceneCfg>("SceneCfg").datas_.TryGetValue(missionId, out scene) && scene.type_ == MissionSceneType ? scene : null;
        }

        /// <summary>
        /// Why the role may not play the mission now, or 0: the mission must be a level of an open
        /// battle whose earlier levels are passed, within its daily limit, with energy enough.
        /// </summary>
        static short Refusal(Role role, short missionId, SceneCfgData scene, int energy)
        {
            FullPlayerInfo info = role.Info;
            int index;
            BattleCfgData battle = Find(missionId, out index);
            HeroMissionInfo hero = Hero(missionId);
            MissionRecord record;
            if (scene == null || (battle == null && hero == null))
                return (short)ErrorNoDefs.RET_SCENE_NOT_EXIST;
            if (hero != null ? info.mission_track_.stars_count_ < hero.need_stars_
                : !info.mission_track_.mission_data_.TryGetValue(battle.battle_id_, out record) || index > record.level_general_.Count)
                return (short)ErrorNoDefs.RET_INSTANCE_RIGHT_LIMITED;
            if (hero != null && Goods.Count(role, hero.need_item_classid_) < hero.need_item_count_)
                return (short)ErrorNoDefs.RET_INSTANCE_ITEM_LIMITED;
            if (Tries(info, missionId) >= scene.entry_cfg_.max_reenter_count_)
                return (short)ErrorNoDefs.RET_SCENE_NO_ENOUGH_ENTER_TIMES;
            if (info.energy_ < energy)
                return (short)ErrorNoDefs.RET_INSTANCE_NO_ENOUGH_ENEGRY;
            return 0;
        }

        static int Tries(FullPlayerInfo info, short missionId)
        {
            MissionLimit limit;
            return info.mission_track_.mission_limit_.TryGetValue(missionId, out limit) ? limit.try_times_ + limit.auto_try_times_ : 0;
        }

        /// <summary>
        /// EnterRoom(sceneNo, x, y[, direction]) from the city: EnterRoomRsp(sceneNo, code), then the
        /// scene change into the mission.
        /// </summary>
        static void EnterRoom(Link link, Role role, object[] args)
        {
            short missionId = Convert.ToInt16(args[0]);
            SceneCfgData scene = Scene(missionId);
            short code = role.Room != null ? (short)ErrorNoDefs.RET_SCENE_ALREADY_HAS_ROOM
                : Refusal(role, missionId, scene, scene == null ? 0 : scene.entry_cfg_.expend_energy_);
            Console.WriteLine("EnterRoom " + missionId + ": " + code);
            GameSide.SendRpc(link, "EnterRoomRsp", missionId, code);
            if (code != 0)
                return;
            SpawnPointCfg spawn;
            scene.entry_cfg_.spawn_point_data_.TryGetValue(1, out spawn);
            Rooms.Enter(link, role, missionId, MissionSceneType, spawn);
        }

        /// <summary>
        /// The end of the role's mission: a win takes the energy, counts the try, records the level's
        /// stars and grants the rewards; a loss grants nothing. Either way the client gets the result.
        /// </summary>
        static short Finish(Link link, Store store, Role role, bool passed)
        {
            Room room = role.Room;
            if (room == null || room.Over || Scene(room.SceneNo) == null)
                return (short)ErrorNoDefs.RET_SCENE_HAS_NO_ROOM;
            room.Over = true;
            SceneCfgData scene = Scene(room.SceneNo);
            MsgSceneMissionRewardGC result = new MsgSceneMissionRewardGC();
            result.body_.is_passed_ = passed;
            if (passed)
            {
                // Three stars for a win without reliving, one less for each relive.
                sbyte stars = (sbyte)Math.Max(1, 3 - room.Respawns);
                Goods.Pay(link, role, SelfLookingDataTypes.ENERGY_UPDATE, scene.entry_cfg_.expend_energy_);
                HeroMissionInfo hero = Hero(room.SceneNo);
                if (hero != null)
                    Goods.TakeItem(link, role, hero.need_item_classid_, hero.need_item_count_, DataChangeReasons.MISSION_REWARD);
                Count(link, role, room.SceneNo, false);
                Tasks.Progress(link, role, Data.TaskConditionTypes.TC_PASS_MISSION, room.SceneNo, 1, false);
                if (Record(role.Info, room.SceneNo, stars))
                    GameSide.SendRpc(link, "FirstPassMission", room.SceneNo);
                result.body_.rewards_ = Grant(link, store, role, scene.mission_cfg_);
                result.body_.rewards_.level_ = stars;
            }
            Console.WriteLine("Mission " + room.SceneNo + (passed ? " won" : " lost") + " by role " + role.Info.id_);
            link.Send(result);
            return 0;
        }

        /// <summary>
        /// Keeps the level's best stars; a level passed for the first time opens the next, and the
        /// last level of a battle opens the next battle. True on the first pass.
        /// </summary>
        static bool Record(FullPlayerInfo info, short missionId, sbyte stars)
        {
            MissionTrack track = info.mission_track_;
            MissionScoreInfo score = Score(info, missionId);
            if (score != null)
            {
                track.stars_count_ += Math.Max(0, stars - score.most_value_grade);
                score.most_value_grade = Math.Max(score.most_value_grade, stars);
                return false;
            }
            MissionScoreInfo first = new MissionScoreInfo();
            first.scene_no_ = missionId;
            first.most_value_grade = stars;
            track.stars_count_ += stars;
            int index;
            BattleCfgData battle = Find(missionId, out index);
            if (battle == null)
            {
                track.hero_mission_[missionId] = first;
                return true;
            }
            MissionRecord record = track.mission_data_[battle.battle_id_];
            record.level_general_.Add(first);
            List<BattleCfgData> battles = Battles();
            int next = battles.IndexOf(battle) + 1;
            if (record.level_general_.Count == battle.normal_level_.Count && next < battles.Count)
                Open(info, battles[next]);
            return true;
        }

        /// <summary>
        /// The role's best pass of the level, or null before its first pass.
        /// </summary>
        static MissionScoreInfo Score(FullPlayerInfo info, short missionId)
        {
            int index;
            BattleCfgData battle = Find(missionId, out index);
            MissionRecord record;
            MissionScoreInfo score;
            if (battle == null)
                return info.mission_track_.hero_mission_.TryGetValue(missionId, out score) ? score : null;
            return info.mission_track_.mission_data_.TryGetValue(battle.battle_id_, out record) && index < record.level_general_.Count ? record.level_general_[index] : null;
        }

        /// <summary>
        /// The mission config's rewards: its gold, silver, exp, the servant exp of the servants that
        /// fought, and its items.
        /// </summary>
        static MissionRewardInfo Grant(Link link, Store store, Role role, MissionCfgData mission)
        {
            MissionRewardInfo rewards = new MissionRewardInfo();
            rewards.gold_ = (int)mission.max_reward_gold_;
            rewards.silver_ = (int)mission.max_reward_silver_;
            rewards.exp_ = (int)mission.max_reward_exp_;
            rewards.servant_exp_ = (int)mission.max_reward_servant_exp_;
            Goods.Earn(link, role, SelfLookingDataTypes.GOLD_UPDATE, rewards.gold_);
            Goods.Earn(link, role, SelfLookingDataTypes.SILVER_UPDATE, rewards.silver_);
            Goods.AddExp(link, role, rewards.exp_);
            Servants.AddFightExp(link, role, rewards.servant_exp_);
            foreach (MissionStaticReward item in mission.static_rewards_.Values)
            {
                MissionRewradItemInfo got = new MissionRewradItemInfo();
                got.count_ = item.count_;
                got.quality_ = (sbyte)item.quality_;
                rewards.reward_items_[item.class_id_] = got;
                Goods.AddItem(link, store, role, item.class_id_, item.count_, DataChangeReasons.MISSION_REWARD);
            }
            return rewards;
        }

        /// <summary>
        /// Counts a try (or a sweep) of the mission today and tells the client its limit.
        /// </summary>
        static void Count(Link link, Role role, short missionId, bool auto)
        {
            Map<short, MissionLimit> limits = role.Info.mission_track_.mission_limit_;
            MissionLimit limit;
            if (!limits.TryGetValue(missionId, out limit))
                limits[missionId] = limit = new MissionLimit();
            if (auto)
                limit.auto_try_times_++;
            else
                limit.try_times_++;
            SendLimit(link, role, missionId);
        }

        static void SendLimit(Link link, Role role, short missionId)
        {
            MsgMiscAutoMissionChanges msg = new MsgMiscAutoMissionChanges();
            MissionTrack track = role.Info.mission_track_;
            MissionLimit limit;
            short resets;
            msg.body_.mission_limit_changes_[missionId] = track.mission_limit_.TryGetValue(missionId, out limit) ? limit : new MissionLimit();
            if (track.reset_limit_.TryGetValue(missionId, out resets))
                msg.body_.mission_reset_limit_changes_[missionId] = resets;
            link.Send(msg);
        }

        /// <summary>
        /// The VIP row of the role's level, whose deltas add to the base counts (none for a level
        /// without a row).
        /// </summary>
        static VipLevelUpCfgData Vip(Role role)
        {
            VipLevelUpCfgData vip;
            return Configs.Get<VipLevelUpCfg>("VipLevelUpCfg").data_.TryGetValue(role.Info.vip_level_, out vip) ? vip : new VipLevelUpCfgData();
        }

        /// <summary>
        /// RespawnReq(type, recovery): a relive costs GlobalConstCfg's respawn items, one more for
        /// each relive before it, up to the relive count of a mission.
        /// </summary>
        static void Respawn(Link link, Role role, object[] args)
        {
            int type = Convert.ToInt32(args[0]);
            int recovery = Convert.ToInt32(args[1]);
            GlobalConstCfg cfg = Configs.Get<GlobalConstCfg>("GlobalConstCfg");
            Room room = role.Room;
            short code = 0;
            if (room == null || room.Over)
                code = (short)ErrorNoDefs.RET_SCENE_HAS_NO_ROOM;
            else if (room.Respawns >= cfg.mission_respawn_count_ + Vip(role).mission_respawn_count_)
                code = (short)ErrorNoDefs.RET_MISSION_RESPAWN_NO_COUNT;
            else if (!Goods.TakeItem(link, role, cfg.respawn_item_id_, cfg.respawn_item_count_ + room.Respawns * cfg.respawn_item_increase_count_, DataChangeReasons.MISSION_RESPAWN))
                code = (short)ErrorNoDefs.RET_SKILL_NO_ENOUGH_ITEM;
            else
                room.Respawns++;
            Console.WriteLine("Respawn in room of role " + role.Info.id_ + ": " + code);
            GameSide.SendRpc(link, "RespawnRsp", (short)type, (short)recovery, code);
        }

        /// <summary>
        /// PlayAutoMission(missionId): a mission passed with full stars is swept without a fight,
        /// for its sweep energy and within its daily limit, and grants its rewards.
        /// </summary>
        static void Sweep(Link link, Store store, Role role, short missionId)
        {
            SceneCfgData scene = Scene(missionId);
            MissionScoreInfo score = Score(role.Info, missionId);
            short code = score == null || score.most_value_grade < 3 ? (short)ErrorNoDefs.RET_MISSION_CANNOT_AUTODONE
                : Refusal(role, missionId, scene, scene.entry_cfg_.auto_mission_expend_energy_);
            Console.WriteLine("PlayAutoMission " + missionId + ": " + code);
            if (code == 0)
            {
                Goods.Pay(link, role, SelfLookingDataTypes.ENERGY_UPDATE, scene.entry_cfg_.auto_mission_expend_energy_);
                Count(link, role, missionId, true);
                MsgSceneMissionRewardGC result = new MsgSceneMissionRewardGC();
                result.body_.is_passed_ = true;
                result.body_.rewards_ = Grant(link, store, role, scene.mission_cfg_);
                result.body_.rewards_.level_ = score.most_value_grade;
                link.Send(result);
            }
            GameSide.SendRpc(link, "PlayAutoMissionRsp", missionId, code);
        }

        /// <summary>
        /// ReSetMissionLimit(missionId): clears the mission's tries of the day for the gold that
        /// GlobalConstCfg asks for its kind of level, as often a day as its reset count allows.
        /// </summary>
        static void ResetLimit(Link link, Role role, short missionId)
        {
            GlobalConstCfg cfg = Configs.Get<GlobalConstCfg>("GlobalConstCfg");
            MissionTrack track = role.Info.mission_track_;
            short resets;
            track.reset_limit_.TryGetValue(missionId, out resets);
            long price;
            cfg.mission_reset_cost_.TryGetValue((short)BattleLevelTypes.NORMAL, out price);
            short code = 0;
            int index;
            if (Scene(missionId) == null || Find(missionId, out index) == null)
                code = (short)ErrorNoDefs.RET_SCENE_NOT_EXIST;
            else if (resets >= cfg.mission_reset_normal_count_ + Vip(role).delta_mission_reset_times_normal_)
                code = (short)ErrorNoDefs.RET_MISSION_NO_ENOUGH_RESET;
            else if (!Goods.Pay(link, role, SelfLookingDataTypes.GOLD_UPDATE, price))
                code = (short)ErrorNoDefs.RET_INSTANCE_NO_ENOUGH_MONEY;
            Console.WriteLine("ReSetMissionLimit " + missionId + ": " + code);
            if (code != 0)
                return;
            track.reset_limit_[missionId] = (short)(resets + 1);
            track.mission_limit_.Remove(missionId);
            SendLimit(link, role, missionId);
        }
    }
}
