// Stand-in game server's dragon tower (the defend activity of ActivityCfg): its climb of the day, moving forward, attributes bought with stones, respawn and giving up.
using System;
using System.Collections.Generic;
using GameData.NetMsgDef;

namespace GameServer
{
    /// <summary>
    /// The climb is the role's ActivityStatus of the tower (cur_count_ the floor reached today,
    /// done_count_ yesterday's highest floor, as the client's windows read them) and its
    /// activity_stats_.defend_data_ (stones, the attributes bought, health, respawns, state).
    /// </summary>
    public static class DragonTower
    {
        /// <summary>
        /// The tower's activity id, as the client's tower windows name it (ACTIVITY_CLASS_ID).
        /// </summary>
        const short Id = (short)ActivityType.DefendActivity;

        public static void Register(Store store)
        {
            On("DragonTowerMoveForward", (link, role, args, climb) => MoveForward(link, store, role, climb));
            On("DragonTowerBuyAttr", (link, role, args, climb) => BuyAttr(link, role, climb, Convert.ToInt16(args[0])));
            On("DragonTowerRespawn", Respawn);
            On("GiveUpDragonTower", GiveUp);
            On("TransportDragonActivityRoom", (link, role, args, climb) => Transport(link, role, climb));
        }

        /// <summary>
        /// The tower's data and the role's climb, which a call changes.
        /// </summary>
        class Climb
        {
            public ActivityDefendData Data;
            public ActivityStatus Status;
            public DefendActivityData Run;
        }

        /// <summary>
        /// Registers a call on the climb: the tower's row must let the role in (Activities.Open)
        /// and the day's climb must not be over, else the call is refused before it runs.
        /// </summary>
        static void On(string call, Func<Link, Role, object[], Climb, short> handler)
        {
            GameSide.OnRpc(call, (link, role, args) =>
            {
                Activities.NewDay(link, role);
                ActivityCfgData cfg = Activities.Config(Id);
                short code = Activities.Open(role, cfg, ActivityType.DefendActivity);
                Climb climb = new Climb();
                climb.Status = Activities.Status(role, Id);
                climb.Run = role.Info.activity_stats_.defend_data_;
                if (code == 0 && climb.Run.state_ == (sbyte)DragonTowerGameState.Over)
                    code = (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
                if (code == 0)
                {
                    climb.Data = Activities.Data<ActivityDefendData>(cfg);
                    code = handler(link, role, args, climb);
                }
                Activities.Answer(link, role, call, args, code);
            });
        }

        /// <summary>
        /// A new day: the floor reached on the day before is yesterday's highest, the climb starts
        /// at floor 0 with nothing bought.
        /// </summary>
        public static void NewDay(Role role, ActivityStatus status)
        {
            status.done_count_ = Activities.Day(status.last_play_time) == DateTime.Now.Date.AddDays(-1) ? status.cur_count_ : 0;
            status.cur_count_ = 0;
            role.Info.activity_stats_.defend_data_ = new DefendActivityData();
        }

        /// <summary>
        /// Into a floor's scene: refused once the day's climb is over; a new climb starts at full
        /// health on floor 1. The floor's monsters are the scene's npc pool (gen_npc_).
        /// </summary>
        public static short Enter(Role role, ActivityStatus status, short sceneNo, ActivityDefendData data)
        {
            DefendActivityData run = role.Info.activity_stats_.defend_data_;
            if (run.state_ == (sbyte)DragonTowerGameState.Over)
                return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
            if (run.state_ == (sbyte)DragonTowerGameState.None)
                run.hp_rate_ = 10000;
            if (status.cur_count_ == 0)
                status.cur_count_ = 1;
            Floor(run, data, sceneNo);
            return 0;
        }

        /// <summary>
        /// The climb fights on in that scene: what it puts there is every tactic of the scene's npc
        /// pool, each of its npcs count_ times.
        /// </summary>
        static void Floor(DefendActivityData run, ActivityDefendData data, short sceneNo)
        {
            run.state_ = (sbyte)DragonTowerGameState.Gaming;
            run.curr_scene_no_ = sceneNo;
            run.next_scene_no_ = sceneNo;
            run.gen_npc_ = new NpcGenData();
            DragonTowerSceneInfo scene = data.scene_list_.Find(s => s.scene_id_ == sceneNo);
            if (scene == null)
                return;
            run.gen_npc_.pool_id_ = scene.npc_pool_.pool_id_;
            foreach (KeyValuePair<short, NpcGenTactic> tactic in scene.npc_pool_.npcspawns_)
            {
                NpcGenTacticData gen = new NpcGenTacticData();
                gen.tactic_id_ = tactic.Key;
                foreach (TacticsNpcSpawnNpc npc in tactic.Value.npcs_)
                {
                    for (int i = 0; i < Math.Max((short)1, tactic.Value.count_); ++i)
                        gen.class_id_.Add(npc.class_id_);
                }
                run.gen_npc_.tactics_.Add(gen);
            }
        }

        /// <summary>
        /// The end of a floor's fight (CheckActivityComplete / ActivityFailed in the tower's room):
        /// a floor won gives its gold, silver, stones and items and waits for the way up
        /// (Finished), the result going to the client as a mission's; a fight lost waits for a
        /// respawn or giving up (Respawn).
        /// </summary>
        public static short Finish(Link link, Store store, Role role, ActivityStatus status, ActivityDefendData data, bool passed)
        {
            DefendActivityData run = role.Info.activity_stats_.defend_data_;
            if (run.state_ != (sbyte)DragonTowerGameState.Gaming)
                return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
            status.last_play_time = Activities.Now();
            if (!passed)
            {
                run.state_ = (sbyte)DragonTowerGameState.Respawn;
                Activities.Keep(link, role, Id, status);
                return 0;
            }
            run.state_ = (sbyte)DragonTowerGameState.Finished;
            MsgSceneMissionRewardGC result = new MsgSceneMissionRewardGC();
            result.body_.is_passed_ = true;
            DragonTowerData floor;
            if (data.tower_datas_.TryGetValue((short)status.cur_count_, out floor))
            {
                run.stone_ += floor.stone_;
                result.body_.rewards_.gold_ = (int)floor.gold_;
                result.body_.rewards_.silver_ = (int)floor.silver_;
                Goods.Earn(link, role, SelfLookingDataTypes.GOLD_UPDATE, floor.gold_);
                Goods.Earn(link, role, SelfLookingDataTypes.SILVER_UPDATE, floor.silver_);
                foreach (ActivityRewardItem item in floor.items_)
                    Goods.Give(link, store, role, item.class_id_, item.count_, DataChangeReasons.ITEM_ACTIVITY);
            }
            Activities.Keep(link, role, Id, status);
            Console.WriteLine("Floor " + status.cur_count_ + " of the dragon tower passed by role " + role.Info.id_);
            link.Send(result);
            return 0;
        }

        /// <summary>
        /// TransportDragonActivityRoom: from a floor won up to the next one, in the next floor's
        /// scene (the room stays, so the way back to the city stays too); none past max_floor_.
        /// </summary>
        static short Transport(Link link, Role role, Climb climb)
        {
            DefendActivityData run = climb.Run;
            Room room = role.Room;
            if (run.state_ != (sbyte)DragonTowerGameState.Finished || room == null)
                return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
            if (climb.Status.cur_count_ >= climb.Data.max_floor_)
                return (short)ErrorNoDefs.RET_ACTIVITY_CAN_NOT_MOVE_FORWARD;
            climb.Status.cur_count_++;
            Floor(run, climb.Data, run.next_scene_no_);
            Activities.Keep(link, role, Id, climb.Status);
            room.Started = false;
            room.Over = false;
            SceneCfgData scene;
            SpawnPointCfg spawn;
            if (Configs.Get<SceneCfg>("SceneCfg").datas_.TryGetValue(run.next_scene_no_, out scene) && scene.entry_cfg_.spawn_point_data_.TryGetValue(1, out spawn))
            {
                role.Info.pos_.Clone(spawn.pt_);
                role.Info.direction_ = spawn.direction_;
            }
            room.SceneNo = run.next_scene_no_;
            GameSide.Move(link, role, run.next_scene_no_, (sbyte)SceneTypes.ACTIVITY);
            Activities.Init(link, role, Id);
            return 0;
        }

        /// <summary>
        /// Moves the climb up to yesterday's highest floor less move_upper_floor_ (the client's
        /// window offers it so), once a day, when yesterday went above minimum_upper_floor_; each
        /// floor above the last one won up to the target gives its gold, silver, stones and items
        /// once, as the client's window totals floors 1 to the target. A floor still fought (not
        /// Finished) is not won: its fight goes on as the target's, whose win pays the target.
        /// </summary>
        static short MoveForward(Link link, Store store, Role role, Climb climb)
        {
            ActivityDefendData data = climb.Data;
            ActivityStatus status = climb.Status;
            DefendActivityData run = climb.Run;
            if (run.has_move_forward_)
                return (short)ErrorNoDefs.RET_ACTIVITY_ALREADY_HAS_MOVE_FORWARD;
            if (status.done_count_ <= data.minimum_upper_floor_)
                return (short)ErrorNoDefs.RET_ACTIVITY_MOVE_FORWARD_FLOOR_NOT_ENOUGH;
            int target = Math.Min(status.done_count_ - data.move_upper_floor_, data.max_floor_);
            if (target <= status.cur_count_)
                return (short)ErrorNoDefs.RET_ACTIVITY_CAN_NOT_MOVE_FORWARD;

            long gold = 0, silver = 0;
            List<ActivityRewardItem> items = new List<ActivityRewardItem>();
            int won = run.state_ == (sbyte)DragonTowerGameState.Finished ? 1 : 0;
            for (short floor = (short)(status.cur_count_ + won); floor < target + won; ++floor)
            {
                DragonTowerData passed;
                if (!data.tower_datas_.TryGetValue(floor, out passed))
                    continue;
                gold += passed.gold_;
                silver += passed.silver_;
                run.stone_ += passed.stone_;
                items.AddRange(passed.items_);
            }
            status.cur_count_ = target;
            status.last_play_time = Activities.Now();
            run.has_move_forward_ = true;
            Activities.Keep(link, role, Id, status);
            if (gold > 0)
                Goods.Earn(link, role, SelfLookingDataTypes.GOLD_UPDATE, gold);
            if (silver > 0)
                Goods.Earn(link, role, SelfLookingDataTypes.SILVER_UPDATE, silver);
            foreach (ActivityRewardItem item in items)
                Goods.Give(link, store, role, item.class_id_, item.count_, DataChangeReasons.ITEM_ACTIVITY);
            return 0;
        }

        /// <summary>
        /// DragonTowerBuyAttr(commodity): the commodity's attribute for its price in stones, each
        /// commodity once a day (used_).
        /// </summary>
        static short BuyAttr(Link link, Role role, Climb climb, short commodityId)
        {
            DefendActivityData run = climb.Run;
            DragonTowerCommodityData commodity;
            if (!climb.Data.commodities_.TryGetValue(commodityId, out commodity))
                return (short)ErrorNoDefs.RET_ACTIVITY_COMMODITY_NOT_EXIT;
            if (run.used_.Contains(commodityId))
                return (short)ErrorNoDefs.RET_ACTIVITY_BUY_USED;
            if (run.stone_ < commodity.price_)
                return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
            if (!Apply(run, commodity.event_str_))
                return (short)ErrorNoDefs.RET_ACTIVITY_COMMODITY_NOT_EXIT;
            run.stone_ -= commodity.price_;
            run.used_.Add(commodityId);
            Activities.Keep(link, role, Id, climb.Status);
            return 0;
        }

        /// <summary>
        /// A commodity's event, "Name(amount)", in hundredths of a percent: AddMaxHp, AddAttack and
        /// AddDefence raise the attribute bonus, RecoverHp the health left (up to all of it).
        /// </summary>
        static bool Apply(DefendActivityData run, string call)
        {
            int left = call.IndexOf('(');
            int amount;
            if (left < 0 || !call.EndsWith(")") || !int.TryParse(call.Substring(left + 1, call.Length - left - 2), out amount))
                return false;
            switch (call.Substring(0, left).Trim())
            {
                case "AddMaxHp": run.hp_addition_ += amount; break;
                case "AddAttack": run.atk_addition_ += amount; break;
                case "AddDefence": run.def_addition_ += amount; break;
                case "RecoverHp": run.hp_rate_ = Math.Min(10000, run.hp_rate_ + amount); break;
                default: return false;
            }
            return true;
        }

        /// <summary>
        /// DragonTowerRespawn: a climb whose servants all fell (in its fight) goes on at full
        /// health, for the gold or silver of the next respawn, up to max_respawn_count_; each
        /// respawn gives respawn_reward_stone_ stones.
        /// </summary>
        static short Respawn(Link link, Role role, object[] args, Climb climb)
        {
            DragonTowerRespawnData data = climb.Data.respawn_data_;
            DefendActivityData run = climb.Run;
            // The client offers it once its servants all fell, which it reports to no one.
            if (run.state_ != (sbyte)DragonTowerGameState.Respawn && run.state_ != (sbyte)DragonTowerGameState.Gaming)
                return (short)ErrorNoDefs.RET_ACTIVITY_NOT_ALLOW;
            RespawnExpendData cost;
            if (run.respawn_count_ >= data.max_respawn_count_ || !data.respawn_expends_.TryGetValue((short)(run.respawn_count_ + 1), out cost))
                return (short)ErrorNoDefs.RET_INSTANCE_ACTIVITY_LIMITED;
            if (!Goods.Pay(link, role, cost.gold_ > 0 ? SelfLookingDataTypes.GOLD_UPDATE : SelfLookingDataTypes.SILVER_UPDATE, Math.Max(cost.gold_, cost.silver_)))
                return (short)ErrorNoDefs.RET_INSTANCE_NO_ENOUGH_MONEY;
            run.respawn_count_++;
            run.hp_rate_ = 10000;
            run.stone_ += data.respawn_reward_stone_;
            run.state_ = (sbyte)DragonTowerGameState.Gaming;
            if (role.Room != null)
                role.Room.Over = false;
            Activities.Keep(link, role, Id, climb.Status);
            return 0;
        }

        /// <summary>
        /// GiveUpDragonTower: the day's climb is over at the floor it reached.
        /// </summary>
        static short GiveUp(Link link, Role role, object[] args, Climb climb)
        {
            DefendActivityData run = climb.Run;
            run.state_ = (sbyte)DragonTowerGameState.Over;
            climb.Status.last_play_time = Activities.Now();
            Activities.Keep(link, role, Id, climb.Status);
            return 0;
        }
    }
}
