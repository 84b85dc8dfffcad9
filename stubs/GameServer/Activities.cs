// Stand-in game server's activities (ActivityCfg rows, kept in the role's activity_stats_): the activity window, the feast, the treasure bowl's rewards and the rooms of the activity scenes.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CoreSystem.Basis;
using GameData.NetMsgDef;
using GameObj.Configs;

namespace GameServer
{
    /// <summary>
    /// Each activity's state is the role's ActivityStatus under the activity id (the dragon tower's
    /// run also in activity_stats_.defend_data_), started again on a new day of the server's clock;
    /// every change goes to the client in MsgMiscActivityChangeGC. Calls are answered by
    /// OnAddActivity(code), entering a room by EnterActivity(code).
    /// </summary>
    public static class Activities
    {
        public static void Register(Store store)
        {
            // The window opens on the reply, with the states of the day sent before it.
            GameSide.OnRpc("UpdateActivity", (link, role, args) =>
            {
                NewDay(link, role);
                GameSide.SendRpc(link, "ShowActivityPanelRsp");
            });
            GameSide.OnRpc("EatChickenActivity", (link, role, args) =>
                Answer(link, role, "EatChickenActivity", args, Eat(link, store, role, Convert.ToInt16(args[0]), Convert.ToInt16(args[1]))));
            GameSide.OnRpc("SelectJBPReward", (link, role, args) =>
                Answer(link, role, "SelectJBPReward", args, TakeChest(link, store, role, Convert.ToInt16(args[0]))));
            GameSide.OnRpc("SelectActivityReward", (link, role, args) =>
                Answer(link, role, "SelectActivityReward", args, TakeReward(link, store, role, Convert.ToInt16(args[0]), Convert.ToInt32(args[1]))));
            GameSide.OnRpc("EnterActivityRoom", (link, role, args) =>
            {
                short code = Enter(link, role, Convert.ToInt16(args[0]), Convert.ToInt16(args[1]));
                Console.WriteLine("EnterActivityRoom(" + string.Join(", ", args) + ") of role " + role.Info.id_ + ": " + code);
                GameSide.SendRpc(link, "EnterActivity", code);
            });
            // The activity scene skips its own load until the activity is set up there, so it
            // reports nothing once its level has loaded: the activity is set up a while after the
            // role moved in. Its objects loaded, the scene starts as a mission's does.
            Rooms.OnStart((sbyte)SceneTypes.ACTIVITY, (link, role) => GameSide.SendRpc(link, "MissionEnterStageRsp", (int)role.Room.SceneNo, (short)0));
            GameSide.OnRpc("CheckActivityComplete", (link, role, args) =>
                Answer(link, role, "CheckActivityComplete", args, Finish(link, store, role, true)));
            GameSide.OnRpc("ActivityFailed", (link, role, args) =>
                Answer(link, role, "ActivityFailed", args, Finish(link, store, role, false)));
            DragonTower.Register(store);
        }

        /// <summary>
        /// How long the client takes to load an activity scene's level, in milliseconds.
        /// </summary>
        const int LoadTime = 3000;

        /// <summary>
        /// Sets the activity up in the scene the role has moved into (ActivityNotifyInit), once the
        /// client has had time to load its level, if the role still stands there.
        /// </summary>
        public static void Init(Link link, Role role, short activityId)
        {
            Room room = role.Room;
            Task.Delay(LoadTime).ContinueWith(t =>
            {
                lock (Program.gate)
                {
                    if (role.Room == room && !room.Started)
                        GameSide.SendRpc(link, "ActivityNotifyInit", activityId);
                }
            });
        }

        /// <summary>
        /// The activity whose scenes hold the scene of the role's room, or -1.
        /// </summary>
        static short RoomActivity(Role role)
        {
            if (role.Room == null || role.SceneType != (sbyte)SceneTypes.ACTIVITY)
                return -1;
            foreach (ActivityCfgData cfg in Configs.Get<ActivityCfg>("ActivityCfg").datas_.Values)
            {
                if (Scenes(cfg).Contains(role.Room.SceneNo))
                    return cfg.activity_id_;
            }
            return -1;
        }

        /// <summary>
        /// CheckActivityComplete / ActivityFailed: the end of the run in the role's activity room,
        /// once (the bowl's gathering: Gathered; the tower's floor: DragonTower.Finish).
        /// </summary>
        static short Finish(Link link, Store store, Role role, bool passed)
        {
            short activityId = RoomActivity(role);
            if (activityId < 0 || role.Room.Over)
                return (short)ErrorNoDefs.RET_SCENE_HAS_NO_ROOM;
            ActivityCfgData cfg = Config(activityId);
            role.Room.Over = true;
            if (cfg.activity_type_ == (sbyte)ActivityType.JBPActivity)
                return Gathered(link, role, activityId, Data<ActivityJBPData>(cfg), passed);
            return DragonTower.Finish(link, store, role, Status(role, activityId), Data<ActivityDefendData>(cfg), passed);
        }

        /// <summary>
        /// The bowl's gathering over: a gathering more today, the day's first counting a day more
        /// of gathering (up to the chest's days); the silver of the role's level (jbp_rate_ times
        /// gold_rate_, by the percent of the days gathered, sign_in_reward) waits to be taken
        /// (SelectActivityReward) and goes to the client (ActivityJBPSilverRsp); the wait for the
        /// next gathering starts.
        /// </summary>
        static short Gathered(Link link, Role role, short activityId, ActivityJBPData jbp, bool passed)
        {
            ActivityStatus status = Status(role, activityId);
            if (status.done_count_ == 0 && status.cur_count_ < jbp.sign_in_reward.Count)
                status.cur_count_++;
            status.done_count_++;
            JBPParams rates;
            short dayRate;
            if (passed && jbp.level_rate_.TryGetValue((short)role.Info.level_, out rates) && jbp.sign_in_reward.TryGetValue((short)status.cur_count_, out dayRate))
                status.silver = rates.jbp_rate_ * rates.gold_rate_ * dayRate / 100;
            status.last_leave_time = Now();
            status.last_play_time = Now();
            Keep(link, role, activityId, status);
            GameSide.SendRpc(link, "ActivityJBPSilverRsp", status.silver);
            return 0;
        }

        public static void Answer(Link link, Role role, string call, object[] args, short code)
        {
            Console.WriteLine(call + "(" + string.Join(", ", args) + ") of role " + role.Info.id_ + ": " + code);
            GameSide.SendRpc(link, "OnAddActivity", code);
        }

        /// <summary>
        /// The ActivityCfg row of that activity id; null where there is none.
        /// </summary>
        public static ActivityCfgData Config(short activityId)
        {
            foreach (ActivityCfgData row in Configs.Get<ActivityCfg>("ActivityCfg").datas_.Values)
            {
                if (row.activity_id_ == activityId)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// The role's state of the activity, a new one (not kept yet) where it has none.
        /// </summary>
        public static ActivityStatus Status(Role role, short activityId)
        {
            ActivityStatus status;
            if (!role.Info.activity_stats_.activity_info.TryGetValue(activityId, out status))
                status = new ActivityStatus();
            return status;
        }

        /// <summary>
        /// Keeps the state and tells the client, with the dragon tower's run.
        /// </summary>
        public static void Keep(Link link, Role role, short activityId, ActivityStatus status)
        {
            ActivityInfo stats = role.Info.activity_stats_;
            stats.activity_info[activityId] = status;
            MsgMiscActivityChangeGC msg = new MsgMiscActivityChangeGC();
            msg.body_.changes_[activityId] = status;
            msg.body_.dragon_data_ = stats.defend_data_;
            link.Send(msg);
        }

        /// <summary>
        /// RET_ACTIVITY_NO_EXIT without a row of that type, RET_INSTANCE_LEVEL_LIMITED outside its
        /// levels (a max level of 0 has no top), RET_ACTIVITY_NOT_ALLOW outside its open times
        /// (weekday and time of the server's clock; no times is always open); else 0.
        /// </summary>
        public static short Open(Role role, ActivityCfgData cfg, ActivityType type)
        {
            if (cfg == null || cfg.activity_type_ != (sbyte)type)
                return (short)ErrorNoDefs.RET_ACTIVITY_NO_EXIT;
            if (role.Info.level_ < cfg.min_level_ || (cfg.max_level_ > 0 && role.Info.level_ > cfg.max_level_))
                return (short)ErrorNoDefs.RET_INSTANCE_LEVEL_LIMITED;
            DateTime now = DateTime.Now;
            if (cfg.open_time_.Count > 0 && !new List<OpenTime>(cfg.open_time_.Values).Exists(t => TimeLimitHelper.CheckRange(t.start_time_, t.end_time_, Time(now, now.Hour))))
                return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
            return 0;
        }

        /// <summary>
        /// The row's own data (activity_list_), read as the client's ActivityCfgDataHelp reads it.
        /// </summary>
        public static T Data<T>(ActivityCfgData cfg) where T : ACTVBase
        {
            ActivityCfgDataHelp help = new ActivityCfgDataHelp(cfg);
            help.Prepare();
            return help.activity as T;
        }

        static TimeLimit Time(DateTime now, int hour)
        {
            TimeLimit t = new TimeLimit();
            t.week_day_ = (sbyte)now.DayOfWeek;
            t.hour_ = (sbyte)hour;
            t.minute_ = (sbyte)now.Minute;
            t.second_ = (sbyte)now.Second;
            return t;
        }

        public static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public static DateTime Day(long unixSeconds)
        {
            return DateTimeOffset.FromUnixTimeSeconds(unixSeconds).LocalDateTime.Date;
        }

        /// <summary>
        /// Starts the day again for the role's activities last played on an earlier day: the
        /// feast's meals and the bowl's gatherings of the day; the tower's climb (DragonTower).
        /// The sign-in keeps its own month (SignIn).
        /// </summary>
        public static void NewDay(Link link, Role role)
        {
            foreach (KeyValuePair<short, ActivityStatus> pair in new List<KeyValuePair<short, ActivityStatus>>(role.Info.activity_stats_.activity_info))
            {
                ActivityCfgData cfg = Config(pair.Key);
                ActivityStatus status = pair.Value;
                if (cfg == null || status.last_play_time == 0 || Day(status.last_play_time) >= DateTime.Now.Date)
                    continue;
                if (cfg.activity_type_ == (sbyte)ActivityType.EatChickenActivity)
                    status.gived_reward_items_.Clear();
                else if (cfg.activity_type_ == (sbyte)ActivityType.JBPActivity)
                    status.done_count_ = 0;
                else if (cfg.activity_type_ == (sbyte)ActivityType.DefendActivity)
                    DragonTower.NewDay(role, status);
                else
                    continue;
                status.last_play_time = Now();
                Keep(link, role, pair.Key, status);
            }
        }

        /// <summary>
        /// EatChickenActivity(activity, meal): the meal's item once a day, within its hours. The
        /// hours are counted as the client's EatActivityManager counts them: the local hour plus 8.
        /// </summary>
        static short Eat(Link link, Store store, Role role, short activityId, short meal)
        {
            NewDay(link, role);
            ActivityCfgData cfg = Config(activityId);
            short code = Open(role, cfg, ActivityType.EatChickenActivity);
            if (code != 0)
                return code;
            EatChicken row;
            if (!ActivityCfgDataHelp.GetEatData(cfg).TryGetValue(meal, out row))
                return (short)ErrorNoDefs.RET_ACTIVITY_NO_EXIT;
            DateTime now = DateTime.Now;
            ActivityStatus status = Status(role, activityId);
            // The hours are of every day, as the client reads them: the row's week day is taken.
            TimeLimit hour = Time(now, now.Hour + 8);
            hour.week_day_ = row.time_.start_time_.week_day_;
            if (!TimeLimitHelper.CheckRange(row.time_.start_time_, row.time_.end_time_, hour)
                || status.gived_reward_items_.Contains(meal))
                return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
            status.gived_reward_items_.Add(meal);
            status.done_count_ = status.gived_reward_items_.Count;
            status.last_play_time = Now();
            Keep(link, role, activityId, status);
            Goods.Give(link, store, role, row.class_id_, 1, DataChangeReasons.ITEM_ACTIVITY);
            return 0;
        }

        /// <summary>
        /// SelectJBPReward(activity): the bowl's chest (the row's reward items, class and count),
        /// once the days of gathering (cur_count_) reach the days its sign-in rates count; the count
        /// starts again.
        /// </summary>
        static short TakeChest(Link link, Store store, Role role, short activityId)
        {
            ActivityCfgData cfg = Config(activityId);
            short code = Open(role, cfg, ActivityType.JBPActivity);
            if (code != 0)
                return code;
            ActivityJBPData jbp = Data<ActivityJBPData>(cfg);
            ActivityStatus status = Status(role, activityId);
            if (status.cur_count_ < jbp.sign_in_reward.Count || jbp.reward.Count == 0)
                return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
            status.cur_count_ = 0;
            Keep(link, role, activityId, status);
            foreach (KeyValuePair<short, short> item in jbp.reward)
                Goods.Give(link, store, role, item.Key, item.Value, DataChangeReasons.ITEM_ACTIVITY);
            return 0;
        }

        /// <summary>
        /// SelectActivityReward(activity, choice): what a run left to take (its silver, gold and
        /// reward items: the items of that choice, or of every choice where it has none, as 100
        /// asks), once; RET_INSTANCE_HAVE_NONE_REWARDS when nothing waits.
        /// </summary>
        static short TakeReward(Link link, Store store, Role role, short activityId, int choice)
        {
            if (Config(activityId) == null)
                return (short)ErrorNoDefs.RET_ACTIVITY_NO_EXIT;
            ActivityStatus status = Status(role, activityId);
            if (status.silver == 0 && status.gold == 0 && status.reward_items.Count == 0)
                return (short)ErrorNoDefs.RET_INSTANCE_HAVE_NONE_REWARDS;
            List<Map<int, MissionRewradItemInfo>> taken = new List<Map<int, MissionRewradItemInfo>>();
            Map<int, MissionRewradItemInfo> chosen;
            if (status.reward_items.TryGetValue(choice, out chosen))
                taken.Add(chosen);
            else
                taken.AddRange(status.reward_items.Values);
            long silver = status.silver, gold = status.gold;
            status.silver = 0;
            status.gold = 0;
            status.reward_items.Clear();
            Keep(link, role, activityId, status);
            if (silver > 0)
                Goods.Earn(link, role, SelfLookingDataTypes.SILVER_UPDATE, silver);
            if (gold > 0)
                Goods.Earn(link, role, SelfLookingDataTypes.GOLD_UPDATE, gold);
            foreach (Map<int, MissionRewradItemInfo> items in taken)
            {
                foreach (KeyValuePair<int, MissionRewradItemInfo> item in items)
                    Goods.Give(link, store, role, item.Key, item.Value.count_, DataChangeReasons.ITEM_ACTIVITY);
            }
            return 0;
        }

        /// <summary>
        /// EnterActivityRoom(scene, activity): the scene must be one of the activity's and open to
        /// the role (SceneCfg entry levels and times); the activity then lets the role in (the
        /// bowl: a gathering left today, its wait over and no silver waiting; the tower: its
        /// DragonTower.Enter), and the role moves into the scene.
        /// </summary>
        static short Enter(Link link, Role role, short sceneNo, short activityId)
        {
            NewDay(link, role);
            ActivityCfgData cfg = Config(activityId);
            if (cfg == null)
                return (short)ErrorNoDefs.RET_ACTIVITY_NO_EXIT;
            short code = Open(role, cfg, (ActivityType)cfg.activity_type_);
            SceneCfgData scene;
            if (code != 0)
                return code;
            if (!Configs.Get<SceneCfg>("SceneCfg").datas_.TryGetValue(sceneNo, out scene) || !Scenes(cfg).Contains(sceneNo))
                return (short)ErrorNoDefs.RET_INSTANCE_CONFIG_NOT_EXIST;
            InstanceEntryCfg entry = scene.entry_cfg_;
            DateTime now = DateTime.Now;
            if (role.Info.level_ < entry.min_level_ || role.Info.level_ > entry.max_level_)
                return (short)ErrorNoDefs.RET_INSTANCE_LEVEL_LIMITED;
            if (!TimeLimitHelper.CheckRange(entry.begin_time_, entry.end_time_, Time(now, now.Hour)))
                return (short)ErrorNoDefs.RET_INSTANCE_ENTER_TIME_LIMITED;
            ActivityStatus status = Status(role, activityId);
            if (role.Room != null)
                return (short)ErrorNoDefs.RET_SCENE_ALREADY_HAS_ROOM;
            if (cfg.activity_type_ == (sbyte)ActivityType.JBPActivity)
            {
                long wait = Math.Min((long)status.done_count_ * cfg.cd_increase_ + cfg.cd_interval_, cfg.max_cd_);
                if (status.done_count_ >= cfg.default_times_ || status.silver != 0 || (status.last_leave_time > 0 && status.last_leave_time + wait > Now()))
                    return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
            }
            else if (cfg.activity_type_ == (sbyte)ActivityType.DefendActivity)
            {
                code = DragonTower.Enter(role, status, sceneNo, Data<ActivityDefendData>(cfg));
                if (code != 0)
                    return code;
            }
            else
                return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
            status.last_play_time = Now();
            Keep(link, role, activityId, status);
            SpawnPointCfg spawn;
            entry.spawn_point_data_.TryGetValue(1, out spawn);
            Rooms.Enter(link, role, sceneNo, (sbyte)SceneTypes.ACTIVITY, spawn);
            Init(link, role, activityId);
            return 0;
        }

        public static List<short> Scenes(ActivityCfgData cfg)
        {
            if (cfg.activity_type_ == (sbyte)ActivityType.JBPActivity)
                return ActivityCfgDataHelp.GetJBP(cfg).ConvertAll(s => s.scene_id_);
            if (cfg.activity_type_ == (sbyte)ActivityType.DefendActivity)
                return ActivityCfgDataHelp.GetDefend(cfg).ConvertAll(s => s.scene_id_);
            return new List<short>();
        }
    }
}
