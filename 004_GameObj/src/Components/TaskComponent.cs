/*
 * Tracks one player's tasks against the task configuration. Init indexes the saved task states
 * into two lookups, and OnObtain does the same for a newly accepted task: track keys mapped to the
 * tasks whose conditions wait on them, and a list of move-to-position checkpoints. Game events
 * feed keys into UpdateTrackData or SetTaskTrackData, and player positions into OnMoveToPos; these
 * advance counters or fire triggers and report to the current scene. CheckObtain and CheckDeliver
 * return a result code, with 0 meaning allowed, ahead of OnObtain and OnDeliver, which change the
 * stored states. Init has to run first, since every other member reads taskInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using GameData.DataDefs;
using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using CoreSystem.Basis;
using Data;
using TaskStateTypeDef = Data.TaskStates;

namespace GameObj.Components
{
    public class TaskComponent
    {
        /// <summary>
        /// The player's saved task data: task_states_ holds the held tasks keyed by task id, and
        /// delivered_ holds the ids already handed in.
        /// </summary>
        protected TaskInfoHelper taskInfo;
        /// <summary>
        /// Reused parameter object for reward events; OnDeliver fills self and resets it after each
        /// use.
        /// </summary>
        EventParams envParams = new EventParams();
        /// <summary>
        /// Maps a track key to the tasks that have a condition on that key. Init and OnObtain
        /// append entries. UpdateTrackData and SetTaskTrackData prune an entry once its counter
        /// reaches the target or its state is gone, so delivered tasks drop out lazily. A task with
        /// two conditions on one key is listed twice.
        /// </summary>
        protected Dictionary<long, List<TaskDataHelper>> taskTrackData = new Dictionary<long,List<TaskDataHelper>>();
        /// <summary>
        /// Pending move-to-position checkpoints; each one is removed the first time the player
        /// comes within range, so it fires once.
        /// </summary>
        protected List<TaskPosCheckInfo> posCheckData = new List<TaskPosCheckInfo>();

        /// <summary>
        /// Tests the new position against every pending checkpoint and tells the scene about each
        /// one reached.
        /// </summary>
        public void OnMoveToPos(LocalPlayer player, Vector3 pos)
        {
            for (int i = 0; i < posCheckData.Count; i++)
            {

                TaskPosCheckInfo posCheck = posCheckData[i];
                // sqrMagnitude is compared with the squared distance, so the configured value acts
                // as a radius: a config of 250 gives 2.5, which matches points within 2.5
                // units.
                if ((posCheck.pos - pos).sqrMagnitude <= posCheck.distance * posCheck.distance)
                {
                    player.CurrScene.OnTaskPosTriggered(player, posCheck.taskID, posCheck.posNo);
                    // Decrementing i after RemoveAt keeps the loop on the element that shifted
                    // into this slot; without it the next checkpoint would be skipped.
                    posCheckData.RemoveAt(i--);

                }
            }
        }

        /// <summary>
        /// Rebuilds tracking from the states already held, using each condition's stored track key.
        /// States whose task id is not configured are skipped. The lists are appended to rather
        /// than replaced, so a second call lists every task again.
        /// </summary>
        public void Init(TaskInfoHelper taskInfo)
        {
            this.taskInfo = taskInfo;

            Map<short, TaskStateInfo>.Enumerator enumerator = taskInfo.data.task_states_.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TaskStateInfo state = enumerator.Current.Value;
                TaskDataHelper task = TaskCfgHelper.Instance.Get(state.task_id_);
                if (task == null)
                {
                    continue;
                }

                var taskConditions = task.conditions;
                for (int j = 0; j < taskConditions.Count; j++)
                {
                    TCBase condition = taskConditions[j];
                    long key = condition.GetTrackKey();
                    // A missing key throws KeyNotFoundException; the catch then creates the list
                    // with this task as its first entry.
                    try
                    {
                        taskTrackData[key].Add(task);
                    } 
                    catch
                    {
                        List<TaskDataHelper> list = new List<TaskDataHelper>();
                        list.Add(task);
                        taskTrackData[key] = list;
                    }

                    // Type 5 conditions are cast to TCMoveToPos and also registered as position
                    // checkpoints for OnMoveToPos, with the configured distance divided by 100.
                    if (condition.type == 5)
                    {
                        TCMoveToPos moveToCondition = (TCMoveToPos)condition;
                        TaskPosCheckInfo posCheck = new TaskPosCheckInfo();
                        posCheck.pos = GameData.DataDefs.DefsHelper.Coodinate2DHelper.GetVector3(moveToCondition.pos);
                        posCheck.distance = moveToCondition.distance / 100f;
                        posCheck.posNo = moveToCondition.posNo;
                        posCheck.taskID = task.data.id_;
                        posCheckData.Add(posCheck);
                    }
                }
            }
        }

        /// <summary>
        /// Returns 3300 for an unknown task, 3302 when the player's level is below the task's
        /// level_, 3303 when a prerequisite is set but not delivered, and 0 otherwise. It checks
        /// neither max_level_ nor whether the task is already held or delivered, both of which
        /// GetObtainableTasks filters.
        /// </summary>
        public short CheckObtain(LocalPlayer player, short taskID)
        {
            TaskDataHelper task = TaskCfgHelper.Instance.Get(taskID);
            if (task == null)
            {
                return 3300;
            }
            PlayerInfo playerData = player.PlayerData;
            if (playerData.level_ < task.data.level_)
            {
                return 3302;
            }
            if (task.data.pre_task_id_ != 0 && !taskInfo.HasDeliveredTask(task.data.pre_task_id_))
            {
                return 3303;
            }

            return 0;
        }

        /// <summary>
        /// Stores a fresh state under the task's id, replacing any state already there, then
        /// registers each condition for tracking. Unknown ids do nothing.
        /// </summary>
        public void OnObtain(LocalPlayer player, short taskID)
        {
            TaskDataHelper task = TaskCfgHelper.Instance.Get(taskID);
            if (task == null)
            {
                return;
            }

            TaskStateInfo state = new TaskStateInfo();

            taskInfo.data.task_states_[task.data.id_] = state;
            state.task_id_ = taskID;

            var taskConditions = task.conditions;
            for (int j = 0; j < taskConditions.Count; j++)
            {
                TCBase condition = taskConditions[j];
                // Prepare receives the new state, which is already stored in task_states_, and
                // returns the key this condition is tracked under.
                long key = condition.Prepare(state);

                try
                {
                    taskTrackData[key].Add(task);
                }
                catch
                {
                    List<TaskDataHelper> list = new List<TaskDataHelper>();
                    list.Add(task);
                    taskTrackData[key] = list;
                }

                if (condition.type == 5)
                {
                    TCMoveToPos moveToCondition = (TCMoveToPos)condition;
                    TaskPosCheckInfo posCheck = new TaskPosCheckInfo();
                    posCheck.pos = GameData.DataDefs.DefsHelper.Coodinate2DHelper.GetVector3(moveToCondition.pos);
                    posCheck.distance = moveToCondition.distance / 100f;
                    posCheck.posNo = moveToCondition.posNo;
                    posCheck.taskID = task.data.id_;
                    posCheckData.Add(posCheck);
                }

            }
        }

        /// <summary>
        /// Returns 3300 for an unknown task, 3301 when the player holds no state for it, 3305 when
        /// the state is not COMPLETED, and 0 otherwise.
        /// </summary>
        public short CheckDeliver(LocalPlayer player, short taskID)
        {
            TaskDataHelper task = TaskCfgHelper.Instance.Get(taskID);
            if (task == null)
            {
                return 3300;
            }

            TaskStateInfo state = taskInfo.GetStateInfo(task.data.id_);
            if (state == null)
            {
                return 3301;
            }

            if (state.state_ != (sbyte)TaskStateTypeDef.COMPLETED)
            {
                return 3305;
            }

            return 0;

        }

        /// <summary>
        /// Runs the task's reward events with the player as self, then drops the state and records
        /// the id as delivered, so HasDelivered and prerequisite checks pass from here on. Its
        /// taskTrackData entries stay in place until their key is next updated.
        /// </summary>
        public void OnDeliver(LocalPlayer player, short taskID)
        {
            TaskDataHelper task = TaskCfgHelper.Instance.Get(taskID);
            if (task == null)
            {
                return;
            }

            if (task.rewards.events != null)
            {
                envParams.self = player;
                task.rewards.events.Execute(envParams);
                // Reset clears the player from the shared parameter object before it is reused.
                envParams.Reset();
            }

            taskInfo.data.task_states_.Remove(task.data.id_);
            taskInfo.data.delivered_.Add(task.data.id_);
        }

        /// <summary>
        /// Lists configured tasks of the given type that the player may accept. A task must not be
        /// delivered, the level must lie between level_ and max_level_ inclusive, and any
        /// prerequisite must be delivered. For example, a level 10 player passes a task with level_
        /// 5 and max_level_ 10 but not one with max_level_ 9. Tasks already held still pass;
        /// GetAllObtainTaskByType drops them.
        /// </summary>
        public List<TaskDataHelper> GetObtainableTasks(LocalPlayer player, sbyte taskType)
        {
            List<TaskDataHelper> list = new List<TaskDataHelper>();
            PlayerInfo playerData = player.PlayerData;

            Dictionary<short, TaskDataHelper>.Enumerator enumerator = TaskCfgHelper.Instance.tasks.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TaskDataHelper task = enumerator.Current.Value;
                if (taskType != task.data.type_)
                {
                    continue;
                }

                if (HasDelivered(task.data.id_))
                {
                    continue;
                }

                if (playerData.level_ < task.data.level_ || playerData.level_ > task.data.max_level_)
                {
                    continue;
                }

                if (task.data.pre_task_id_ != 0 && !taskInfo.HasDeliveredTask(task.data.pre_task_id_))
                {
                    continue;
                }

                list.Add(task);
            }

            return list;
        }

        /// <summary>
        /// Collects the held states whose configured task type matches, walking task_states_ with
        /// its Begin/Next cursor.
        /// </summary>
        public List<TaskStateInfo> GetAllObtainedTaskByType(sbyte taskType)
        {
            List<TaskStateInfo> _states = new List<TaskStateInfo>();

            taskInfo.data.task_states_.Begin();
            while (taskInfo.data.task_states_.Next())
            {

                TaskDataHelper task = TaskCfgHelper.Instance.Get(taskInfo.data.task_states_.Value.task_id_);
                if (task.data.type_ != taskType)
                {
                    continue;
                }

                _states.Add(taskInfo.data.task_states_.Value);
            }

            return _states;
        }

        /// <summary>
        /// Returns the obtainable tasks of the type, minus those the player already holds a state
        /// for.
        /// </summary>
        public List<TaskDataHelper> GetAllObtainTaskByType(LocalPlayer localPlayer, sbyte taskType)
        {
            List<TaskDataHelper> allTasks = new List<TaskDataHelper>();
            var tasksObtainable = GetObtainableTasks(localPlayer, taskType);
            for (int i = 0; i < tasksObtainable.Count; i++)
            {
                if (taskInfo.data.task_states_.ContainsKey(tasksObtainable[i].data.id_))
                {
                    continue;
                }

                allTasks.Add(tasksObtainable[i]);
            }

            return allTasks;
        }

        /// <summary>
        /// Finds a state by its task_id_ field with a linear scan rather than by map key; returns
        /// null when none matches.
        /// </summary>
        public TaskStateInfo GetTaskStateInfo(short taskId)
        {
            Map<short, TaskStateInfo>.Enumerator enumerator = taskInfo.data.task_states_.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TaskStateInfo info = enumerator.Current.Value;
                if (info.task_id_ != taskId)
                {
                    continue;
                }
                return info;
            }

            return null;
        }

        /// <summary>
        /// Returns every configured task of the type, with no filtering by the player's state.
        /// </summary>
        public List<TaskDataHelper> GetAllTasksByType(LocalPlayer player, TaskTypes type)
        {
            List<TaskDataHelper> list = new List<TaskDataHelper>();

            Dictionary<short, TaskDataHelper>.Enumerator enumerator = TaskCfgHelper.Instance.tasks.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TaskDataHelper task = enumerator.Current.Value;
                if (task.data.type_ != (sbyte)type)
                {
                    continue;
                }

                list.Add(task);
            }

            return list;
        }

        /// <summary>
        /// Returns -1 and logs a warning when the id is not configured.
        /// </summary>
        public sbyte GetTaskType(short taskID)
        {
            var task = TaskCfgHelper.Instance.Get(taskID);

            if (task == null)
            {
                DebugHelper.LogWarning("查询任务数据失败，ID：" + taskID);
                return -1;
            }

            return task.data.type_;
        }

        /// <summary>
        /// Picks the path-finding target from the task's progress: no state uses canObtion, a
        /// COMPLETED state uses canDeliver, and any other state uses obtioned.
        /// </summary>
        public void OnFindWay(LocalServant localServant, short taskId)
        {
            TaskDataHelper task = TaskCfgHelper.Instance.Get(taskId);
            TaskStateInfo state = taskInfo.GetStateInfo(taskId);
            if (state == null)
            {
                MoveToNpc(localServant, task.canObtion); 
            }
            else if (state.state_ == (sbyte)TaskStateTypeDef.COMPLETED)
            {
                MoveToNpc(localServant, task.canDeliver); 
            }
            else
            {
                MoveToNpc(localServant, task.obtioned); 
            }
        }

        public bool HasDelivered(short taskId)
        {
            return taskInfo.HasDeliveredTask(taskId);
        }

        /// <summary>
        /// A zero scene or NPC id in the target leaves nowhere to go, so no move is issued.
        /// </summary>
        void MoveToNpc(LocalServant localPlayer, FindWayHelper findWay)
        {
            if (findWay.data.secne_id_ == 0 || findWay.data.npc_id_ == 0)
            {
                return;
            }
            localPlayer.MoveToNpc(findWay.data.secne_id_, findWay.data.npc_id_, findWay.events);
        }

        /// <summary>
        /// Returns null when nothing tracks the key; both callers return early on null.
        /// </summary>
        protected List<TaskDataHelper> GetTrackList(long key)
        {
            List<TaskDataHelper> list = null;
            taskTrackData.TryGetValue(key, out list);
            return list;
        }

        public virtual void OnTaskComplete(LocalPlayer localPlayer, short taskID)
        {
            localPlayer.CurrScene.OnTaskComplete(localPlayer, taskID);
        }
        
        public virtual void UpdateTrackData(LocalPlayer localPlayer, long key)
        {
            UpdateTrackData(localPlayer, key, 1);
        }

        /// <summary>
        /// Adds count to the key's counter for each task tracking it. A task with no state is
        /// dropped from the list, and a task without a counter for this key is kept untouched. Once
        /// the counter reaches dest_, the entry is dropped; if the task was not yet COMPLETED and
        /// CheckComplete passes, OnTaskComplete reports it. Example: dest_ 3 and curr_ 2 with count
        /// 1 gives 3, so the entry is removed and completion is checked; from curr_ 1 the counter
        /// becomes 2 and the entry stays.
        /// </summary>
        public virtual void UpdateTrackData(LocalPlayer localPlayer, long key, int count)
        {
            List<TaskDataHelper> list = GetTrackList(key);
            if (list == null)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                TaskDataHelper task = list[i];
                TaskStateInfoHelper state = new TaskStateInfoHelper();
                state.stateInfo = taskInfo.GetStateInfo(task.data.id_);
                if (state.stateInfo == null)
                {
                    list.RemoveAt(i--);
                    continue;
                }

                TaskCountInfo countInfo = state.GetCount(key);
                if (countInfo == null)
                {
                    continue;
                }
                countInfo.curr_ += count;
                if (countInfo.curr_ < countInfo.dest_)
                {
                    continue;
                }
                if (state.stateInfo.state_ != (sbyte)TaskStateTypeDef.COMPLETED && state.CheckComplete())
                {
                    OnTaskComplete(localPlayer, state.stateInfo.task_id_);
                }
                // Removed even when other conditions are still open, because this key's counter is
                // already at its target.
                list.RemoveAt(i--);
            }
        }

        /// <summary>
        /// Follows UpdateTrackData but sets the counter to val instead of adding to it, and calls
        /// CheckComplete without first testing for an existing COMPLETED state.
        /// </summary>
        public virtual void SetTaskTrackData(LocalPlayer localPlayer, long key, int val)
        {
            List<TaskDataHelper> list = GetTrackList(key);
            if (list == null)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                TaskDataHelper task = list[i];
                TaskStateInfoHelper state = new TaskStateInfoHelper();
                state.stateInfo = taskInfo.GetStateInfo(task.data.id_);
                if (state.stateInfo == null)
                {
                    list.RemoveAt(i--);
                    continue;
                }

                TaskCountInfo countInfo = state.GetCount(key);
                if (countInfo == null)
                {
                    continue;
                }
                countInfo.curr_ = val;
                if (countInfo.curr_ < countInfo.dest_)
                {
                    continue;
                }
                if (state.CheckComplete())
                {
                    OnTaskComplete(localPlayer, state.stateInfo.task_id_);
                }
                list.RemoveAt(i--);
            }
        }

        /// <summary>
        /// Maps NPC ids in the current scene to a marker: 2 for an NPC that takes a completed task,
        /// 1 for a held task still in progress, and 0 for a main task the player can accept.
        /// Precedence is 2 over 0 over 1. For example, an NPC with one task in progress and another
        /// obtainable ends with 0.
        /// </summary>
        public Dictionary<short, byte> GetNpcTaskTag(LocalPlayer localPlayer)
        {
            Dictionary<short, byte> npcTaskTag = new Dictionary<short, byte>();
            short currSceneId = localPlayer.CurrScene.GetSceneNo();
            if (taskInfo != null)
            {
                Map<short, TaskStateInfo>.Enumerator enumerator = taskInfo.data.task_states_.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    TaskStateInfo state = enumerator.Current.Value;
                    // States with task_id_ 0 are skipped.
                    if (state.task_id_ == 0)
                    {
                        continue;
                    }
                    TaskDataHelper task = TaskCfgHelper.Instance.Get(state.task_id_);
                    if (task.canDeliver.data.secne_id_ != currSceneId)
                    {
                        continue;
                    }

                    if (state.state_ == (sbyte)TaskStateTypeDef.COMPLETED)
                    {
                        if (npcTaskTag.ContainsKey(task.canDeliver.data.npc_id_))
                        {
                            if (npcTaskTag[task.canDeliver.data.npc_id_] != 2)
                            {
                                npcTaskTag[task.canDeliver.data.npc_id_] = 2;
                            }
                        }
                        else
                        {
                            npcTaskTag.Add(task.canDeliver.data.npc_id_, 2);
                        }

                    }
                    else
                    {
                        // An existing marker of 1 or 2 is kept; an in-progress task only fills an
                        // empty slot.
                        if (npcTaskTag.ContainsKey(task.canDeliver.data.npc_id_))
                        {
                            continue;
                        }
                        npcTaskTag.Add(task.canDeliver.data.npc_id_, 1);
                    }
                }
            }

            List<TaskDataHelper> tasksObtainable = GetObtainableTasks(localPlayer, (sbyte)TaskTypes.Main);
            for (int i = 0; i < tasksObtainable.Count; i++)
            {
                TaskDataHelper task = tasksObtainable[i];
                if (HasDelivered(task.data.id_))
                {
                    continue;
                }

                if (taskInfo != null && taskInfo.data.task_states_.ContainsKey(task.data.id_))
                {
                    continue;
                }
                // The scene test uses the can_obtain_ entry, while the marker is keyed by the
                // canDeliver NPC id.
                if (task.data.can_obtain_.secne_id_ != currSceneId)
                {
                    continue;
                }
                // A 2 is kept, while 0 replaces an in-progress 1.
                if (npcTaskTag.ContainsKey(task.canDeliver.data.npc_id_))
                {
                    if (npcTaskTag[task.canDeliver.data.npc_id_] == 2)
                    {
                        continue;
                    }
                    npcTaskTag[task.canDeliver.data.npc_id_] = 0;
                }
                else
                {
                    npcTaskTag.Add(task.canDeliver.data.npc_id_, 0);
                }
            }

            return npcTaskTag;
        }
    }
}
