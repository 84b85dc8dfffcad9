// Stand-in game server's tasks: a role's main, daily, achievement and emperor tasks from TaskCfg, their progress, hand-in and rewards, and the chapters' pass rewards.
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using Data;
using GameObj.Configs;

namespace GameServer
{
    /// <summary>
    /// Keeps each role's task states in its info (task_datas_, daily_task_datas_,
    /// achievement_datas_, emperor_task_datas_), with the counters the client's task components
    /// keep: a condition of TaskCfg prepares its counter under the same track key, and each change
    /// of a counter goes to the client by the track RPC its task list reads.
    /// </summary>
    public static class Tasks
    {
        /// <summary>
        /// The track RPCs of the client, by task type (TaskTypes: main, daily, achievement, emperor).
        /// </summary>
        static readonly string[] updateRpcs = { "UpdateTaskTrackData", "UpdateDailyTaskTrackData", "UpdateAchievementTrackData", "UpdateEmperorTaskTrackData" };
        static readonly string[] setRpcs = { "SetTaskTrackData", "SetDailyTaskTrackData", "SetAchievementTrackData", "SetEmperorTaskTrackData" };

        static Dictionary<short, TaskDataHelper> tasks;

        public static void Register(Store store)
        {
            GameSide.OnRpc("ObtainTask", (link, role, args) => Obtain(link, role, Convert.ToInt16(args[0])));
            GameSide.OnRpc("TriggerTaskPos", (link, role, args) => TriggerPos(link, role, Convert.ToInt16(args[0]), Convert.ToSByte(args[1])));
            // The main and daily hand-ins answer with the code; the achievement and emperor ones
            // carry none, so a refused one gets no answer.
            GameSide.OnRpc("DeliverTask", (link, role, args) => Deliver(link, store, role, TaskTypes.Main, Convert.ToInt16(args[0]), "DeliverTaskRsp", true));
            GameSide.OnRpc("DeliverDailyTask", (link, role, args) => Deliver(link, store, role, TaskTypes.Daily, Convert.ToInt16(args[0]), "DeliverDailyTaskRsp", true));
            GameSide.OnRpc("DeliverAchievement", (link, role, args) => Deliver(link, store, role, TaskTypes.Achievement, Convert.ToInt16(args[0]), "DeliverDeliverAchievementRsp", false));
            GameSide.OnRpc("DeliverEmperorTask", (link, role, args) => Deliver(link, store, role, TaskTypes.Emperor, Convert.ToInt16(args[0]), "DeliverEmperorTaskRsp", false));
            GameSide.OnRpc("GetBattlePassReward", (link, role, args) => BattlePassReward(link, role, Convert.ToInt32(args[0]), Convert.ToSByte(args[1])));
            Goods.LevelUp += (link, role) => Progress(link, role, TaskConditionTypes.TC_LEVEL_UP, 0, role.Info.level_, true);
        }

        /// <summary>
        /// A new role holds every daily task and the first task of each achievement and emperor
        /// chain (those with no task before them); main tasks are taken from their NPC.
        /// </summary>
        public static void GiveStartTasks(FullPlayerInfo info)
        {
            foreach (TaskDataHelper task in Cfg().Values)
            {
                if (task.data.type_ != (sbyte)TaskTypes.Main && task.data.pre_task_id_ == 0)
                    Hold(info, task);
            }
        }

        /// <summary>
        /// Counts an event of a condition (type and id as the condition's track key names them) in
        /// every held task that waits on it: set gives the value the role now stands at (a level),
        /// else count is added. Other jobs call it for what their players do.
        /// </summary>
        public static void Progress(Link link, Role role, TaskConditionTypes type, int id, int count, bool set)
        {
            for (sbyte taskType = 0; taskType < updateRpcs.Length; taskType++)
                Count(link, role, taskType, TaskCountKey.Gen((sbyte)type, id), count, set);
        }

        static Dictionary<short, TaskDataHelper> Cfg()
        {
            if (tasks == null)
            {
                tasks = new Dictionary<short, TaskDataHelper>();
                foreach (KeyValuePair<short, TaskData> row in Configs.Get<TaskCfg>("TaskCfg").tasks_)
                {
                    TaskDataHelper task = new TaskDataHelper(row.Value);
                    task.Prepare();
                    tasks[row.Key] = task;
                }
            }
            return tasks;
        }

        static TaskDataHelper Find(short taskId)
        {
            TaskDataHelper task;
            Cfg().TryGetValue(taskId, out task);
            return task;
        }

        static TaskInfo ListOf(FullPlayerInfo info, sbyte taskType)
        {
            switch ((TaskTypes)taskType)
            {
                case TaskTypes.Daily: return info.daily_task_datas_;
                case TaskTypes.Achievement: return info.achievement_datas_;
                case TaskTypes.Emperor: return info.emperor_task_datas_;
                default: return info.task_datas_;
            }
        }

        /// <summary>
        /// The role takes the task: its conditions prepare their counters (as the client's
        /// OnObtain does), a level condition counting the level the role stands at.
        /// </summary>
        static TaskStateInfo Hold(FullPlayerInfo info, TaskDataHelper task)
        {
            TaskStateInfo state = new TaskStateInfo();
            state.task_id_ = task.data.id_;
            foreach (TCBase condition in task.conditions)
                condition.Prepare(state);
            TaskCountInfo level;
            if (state.count_infos_.TryGetValue(TaskCountKey.Gen((sbyte)TaskConditionTypes.TC_LEVEL_UP, 0), out level))
                level.curr_ = info.level_;
            Check(state);
            ListOf(info, task.data.type_).task_states_[task.data.id_] = state;
            return state;
        }

        static bool Check(TaskStateInfo state)
        {
            TaskStateInfoHelper helper = new TaskStateInfoHelper();
            helper.stateInfo = state;
            return helper.CheckComplete();
        }

        /// <summary>
        /// The client's TaskComponent.CheckObtain, and a task already held or handed in is refused.
        /// </summary>
        static short CheckObtain(FullPlayerInfo info, TaskDataHelper task)
        {
            if (task == null || task.data.type_ != (sbyte)TaskTypes.Main)
                return (short)ErrorNoDefs.RET_TASK_CONFIG_ERROR;
            if (info.level_ < task.data.level_)
                return (short)ErrorNoDefs.RET_TASK_OBTAIN_LEVEL_LIMIT;
            if (task.data.pre_task_id_ != 0 && !info.task_datas_.delivered_.Contains(task.data.pre_task_id_))
                return (short)ErrorNoDefs.RET_TASK_OBTAIN_PRETASK_LIMIT;
            if (info.task_datas_.task_states_.ContainsKey(task.data.id_) || info.task_datas_.delivered_.Contains(task.data.id_))
                return (short)ErrorNoDefs.RET_TASK_OBTAIN_LIMIT;
            return 0;
        }

        /// <summary>
        /// ObtainTask(taskId) answers ObtainTaskRsp(taskId, code); the client then prepares the
        /// task's counters from zero, so the counters the role already meets follow by
        /// SetTaskTrackData.
        /// </summary>
        static void Obtain(Link link, Role role, short taskId)
        {
            TaskDataHelper task = Find(taskId);
            short code = CheckObtain(role.Info, task);
            TaskStateInfo state = code == 0 ? Hold(role.Info, task) : null;
            Console.WriteLine("ObtainTask " + taskId + " of role " + role.Info.id_ + ": " + code);
            GameSide.SendRpc(link, "ObtainTaskRsp", taskId, code);
            if (state == null)
                return;
            foreach (KeyValuePair<long, TaskCountInfo> count in state.count_infos_)
            {
                if (count.Value.curr_ > 0)
                    GameSide.SendRpc(link, setRpcs[task.data.type_], count.Key, count.Value.curr_);
            }
        }

        /// <summary>
        /// TriggerTaskPos(taskId, posNo): the client's servant reached the place of the task's
        /// move-to condition; it counts in the list of that task.
        /// </summary>
        static void TriggerPos(Link link, Role role, short taskId, sbyte posNo)
        {
            TaskDataHelper task = Find(taskId);
            if (task == null || !ListOf(role.Info, task.data.type_).task_states_.ContainsKey(taskId))
            {
                Console.WriteLine("TriggerTaskPos " + taskId + " of role " + role.Info.id_ + ": not held");
                return;
            }
            Count(link, role, task.data.type_, TaskCountKey.Gen((sbyte)TaskConditionTypes.TC_MOVETO_POS, posNo), 1, false);
        }

        /// <summary>
        /// Counts the key in every held task of the list that tracks it and has not reached it yet,
        /// and tells the client once.
        /// </summary>
        static void Count(Link link, Role role, sbyte taskType, long key, int count, bool set)
        {
            bool tracked = false;
            foreach (TaskStateInfo state in ListOf(role.Info, taskType).task_states_.Values)
            {
                TaskCountInfo counter;
                if (!state.count_infos_.TryGetValue(key, out counter) || (!set && counter.curr_ >= counter.dest_))
                    continue;
                counter.curr_ = set ? count : counter.curr_ + count;
                Check(state);
                tracked = true;
            }
            if (tracked)
                GameSide.SendRpc(link, (set ? setRpcs : updateRpcs)[taskType], key, count);
        }

        /// <summary>
        /// The client's CheckDeliver: 3300 no such task of this type, 3301 not held, 3305 not done.
        /// </summary>
        static short CheckDeliver(FullPlayerInfo info, TaskTypes type, TaskDataHelper task)
        {
            if (task == null || task.data.type_ != (sbyte)type)
                return (short)ErrorNoDefs.RET_TASK_CONFIG_ERROR;
            TaskStateInfo state;
            if (!ListOf(info, task.data.type_).task_states_.TryGetValue(task.data.id_, out state))
                return (short)ErrorNoDefs.RET_TASK_NOT_OBTAIN;
            if (state.state_ != (sbyte)TaskStates.TS_COMPLETED)
                return (short)ErrorNoDefs.RET_TASK_NOT_COMPLETE;
            return 0;
        }

        /// <summary>
        /// Hands in a done task: it moves to the delivered list, the next task of an achievement or
        /// emperor chain is taken with the counts it shares (as the client's components do), the
        /// answer goes out, then the rewards.
        /// </summary>
        static void Deliver(Link link, Store store, Role role, TaskTypes type, short taskId, string rsp, bool withCode)
        {
            TaskDataHelper task = Find(taskId);
            short code = CheckDeliver(role.Info, type, task);
            Console.WriteLine("Deliver " + type + " task " + taskId + " of role " + role.Info.id_ + ": " + code);
            if (code != 0)
            {
                if (withCode)
                    GameSide.SendRpc(link, rsp, taskId, code);
                return;
            }
            TaskInfo list = ListOf(role.Info, task.data.type_);
            TaskStateInfo state = list.task_states_[taskId];
            list.task_states_.Remove(taskId);
            list.delivered_.Add(taskId);
            TaskDataHelper next = Find(task.data.next_task_id_);
            if ((type == TaskTypes.Achievement || type == TaskTypes.Emperor) && next != null)
            {
                TaskStateInfo nextState = Hold(role.Info, next);
                foreach (KeyValuePair<long, TaskCountInfo> count in state.count_infos_)
                {
                    TaskCountInfo shared;
                    if (nextState.count_infos_.TryGetValue(count.Key, out shared))
                        shared.curr_ = count.Value.curr_;
                }
                Check(nextState);
            }
            if (withCode)
                GameSide.SendRpc(link, rsp, taskId, code);
            else
                GameSide.SendRpc(link, rsp, taskId);
            Reward(link, store, role, task.data.rewards_);
        }

        /// <summary>
        /// The task's exp (which may raise the level), gold, silver, soul and items.
        /// </summary>
        static void Reward(Link link, Store store, Role role, TaskReward reward)
        {
            if (reward.gold_ > 0)
                Goods.Earn(link, role, SelfLookingDataTypes.GOLD_UPDATE, reward.gold_);
            if (reward.silver_ > 0)
                Goods.Earn(link, role, SelfLookingDataTypes.SILVER_UPDATE, reward.silver_);
            if (reward.soul_ > 0)
                Goods.Earn(link, role, SelfLookingDataTypes.SOUL_UPDATE, reward.soul_);
            foreach (TaskRewardItem item in reward.items_)
                Goods.AddItem(link, store, role, item.class_id_, item.count_, DataChangeReasons.ITEM_BY_TASK);
            if (reward.exp_ > 0)
                Goods.AddExp(link, role, reward.exp_);
        }

        /// <summary>
        /// GetBattlePassReward(bit, battleId) takes a chapter's reward of the MissionSelectWindow:
        /// bit numbers BattlePassRewaedEnum (pass or perfect, normal or elite levels); the record of
        /// the battle must hold every level of the kind, with three stars each for the perfect
        /// rewards. The bit is kept in the record and answered by GetBattlePassRewardRsp(code, bit,
        /// battleId); no table names goods for it.
        /// </summary>
        static void BattlePassReward(Link link, Role role, int bit, sbyte battleId)
        {
            BattleCfgData battle = null;
            foreach (ChapterCfgData chapter in Configs.Get<ChapterCfg>("ChapterCfg").chapters_data_.Values)
            {
                if (chapter.battles_data_.ContainsKey(battleId))
                    battle = chapter.battles_data_[battleId];
            }
            MissionRecord record;
            short code = 0;
            if (battle == null || bit < 0 || bit > (int)BattlePassRewaedEnum.ElitePerfectReward)
                code = (short)ErrorNoDefs.RET_MISSION_BATTLECFG_NO_EXIT;
            else if (!role.Info.mission_track_.mission_data_.TryGetValue(battleId, out record))
                code = (short)ErrorNoDefs.RET_MISSION_BATTLE_NO_EXIT;
            else if ((record.battle_pass_reward_ & (1 << bit)) != 0)
                code = (short)ErrorNoDefs.RET_MISSION_BATTLE_PASS_REWARD_GIVED;
            else
            {
                bool elite = bit == (int)BattlePassRewaedEnum.ElitePassReward || bit == (int)BattlePassRewaedEnum.ElitePerfectReward;
                bool perfect = bit == (int)BattlePassRewaedEnum.NormalPerfectReward || bit == (int)BattlePassRewaedEnum.ElitePerfectReward;
                List<MissionScoreInfo> scores = elite ? record.level_elite_ : record.level_general_;
                int levels = (elite ? battle.elite_level_ : battle.normal_level_).Count;
                int stars = 0;
                foreach (MissionScoreInfo score in scores)
                    stars += score.most_value_grade;
                if (levels == 0 || scores.Count < levels || (perfect && stars < levels * 3))
                    code = (short)ErrorNoDefs.RET_MISSION_BATTLE_PASS_REWARD_NOT_READY;
                else
                    record.battle_pass_reward_ = (sbyte)(record.battle_pass_reward_ | (1 << bit));
            }
            Console.WriteLine("GetBattlePassReward " + bit + " of battle " + battleId + " for role " + role.Info.id_ + ": " + code);
            GameSide.SendRpc(link, "GetBattlePassRewardRsp", code, (sbyte)bit, battleId);
        }
    }
}
