/*
 * Handles the emperor task line: completion notices, delivering a finished task and rolling it
 * into the next one, and feeding tracked progress into active tasks. Completion reaches
 * OnTaskComplete from UpdateTrackData, from SetTaskTrackData or from a delivery, and
 * OnTaskComplete passes it to UseableDataManager and then to the current scene. Delivery reads the
 * task config, runs its reward events and obtains the next task. It then carries matching progress
 * counts across and moves the delivered id from task_states_ into delivered_. The progress methods
 * share taskInfo with the base TaskComponent and prune track-list entries whose task no longer has
 * state.
 */
using System.Collections.Generic;

using CoreSystem.Assistant;
using EngineCommon;
using GameCommon;
using GameObj;
using GameObj.Configs;
using GameObj.Assistant;
using UnityEngine;
using CoreSystem.Basis;

namespace GameObj.Components
{
    public class EmperorTaskComponent : TaskComponent
    {
        /// <summary>
        /// Reused event context for reward execution: it is filled with the player, used once and
        /// then Reset straight away, so it holds no player between deliveries.
        /// </summary>
        private EventParams envParams = new EventParams();
        public EmperorTaskComponent()
        {

        }
        public override void OnTaskComplete(LocalPlayer localPlayer, short taskID)
        {
            //皇帝任务完成会解锁功能开休闲系统
            UseableDataManager.Instance.OnEmperorTaskComponent(taskID);
            localPlayer.CurrScene.OnTaskComplete(localPlayer, taskID);

        }

        /// <summary>
        /// Delivers taskID and moves on to its configured next_task_id_, and an unknown task id
        /// does nothing. The delivered id is removed from task_states_ and added to delivered_ on
        /// every path but one: when the delivered task has no state while the next one does.
        /// </summary>
        public void OnEmperorTaskDeliver(LocalPlayer player, short taskID)
        {
            TaskDataHelper deliveredHelper = TaskCfgHelper.Instance.Get(taskID);
            if (deliveredHelper == null)
            {
                return;
            }

            if (deliveredHelper.rewards.events != null)
            {
                envParams.self = player;
                deliveredHelper.rewards.events.Execute(envParams);
                envParams.Reset();
            }

            // The next task is obtained before nextInfo is looked up, so a state that OnObtain
            // creates is found below.
            OnObtain(player, deliveredHelper.data.next_task_id_);

            TaskStateInfo deliveredInfo = taskInfo.GetStateInfo(deliveredHelper.data.id_);
            TaskStateInfo nextInfo = taskInfo.GetStateInfo(deliveredHelper.data.next_task_id_);
            // Without a next-task state there is nothing to carry progress into, so only the
            // delivered task's bookkeeping is done.
            if (nextInfo == null)
            {
                taskInfo.data.task_states_.Remove(deliveredHelper.data.id_);
                taskInfo.data.delivered_.Add(deliveredHelper.data.id_);
                return;
            }

            if (deliveredInfo == null)
            {
                return;
            }
            // Progress is copied per key only where the next task tracks the same key, and keys it
            // lacks are skipped. Example: delivered {key 7: curr 3} and next {key 7: dest 5}
            // leaves the next task at curr 3 of 5.
            TaskStateInfoHelper nextHelpr = new TaskStateInfoHelper();
            nextHelpr.stateInfo = nextInfo;

            //交任务时，从上一个任务里把完成进度复制过来
            Map<long, TaskCountInfo>.Enumerator it = deliveredInfo.count_infos_.GetEnumerator();
            while (it.MoveNext())
            {
                //复制进度
                TaskCountInfo countInfo = nextHelpr.GetCount(it.Current.Key);
                if (countInfo == null)
                {
                    continue;
                }
                countInfo.curr_ = it.Current.Value.curr_;
            }

            //如果复制完进度后，目标是完成的，则继续完成此任务
            if (nextHelpr.CheckComplete())
            {
                // Carried-over progress can already meet the next task's goals, in which case it
                // completes now instead of waiting for another tracking update.
                OnTaskComplete(player, nextInfo.task_id_);
            }

            //清除已交任务
            taskInfo.data.task_states_.Remove(deliveredHelper.data.id_);
            taskInfo.data.delivered_.Add(deliveredHelper.data.id_);
        }

        public override void UpdateTrackData(LocalPlayer localPlayer, long key, int count)
        {
            //本地目标更新
            List<TaskDataHelper> stateList = GetTrackList(key);
            if (stateList == null)
            {
                return;
            }

            // Tasks whose state is gone are removed from the track list in place, and the i--
            // keeps the loop on the element that shifted into slot i.
            for (int i = 0; i < stateList.Count; i++)
            {
                TaskDataHelper taskHelper = stateList[i];
                TaskStateInfoHelper taskHp = new TaskStateInfoHelper();
                taskHp.stateInfo = taskInfo.GetStateInfo(taskHelper.data.id_);
                if (taskHp.stateInfo == null)
                {
                    stateList.RemoveAt(i--);
                    continue;
                }

                TaskCountInfo countInfo = taskHp.GetCount(key);
                if (countInfo == null)
                {
                    continue;
                }
                // Adds the delta, and only a counter at or above dest_ goes on to check the whole
                // task. Example: curr 3 + 2 with dest 5 gives 5, so CheckComplete runs.
                countInfo.curr_ += count;
                if (countInfo.curr_ < countInfo.dest_)
                {
                    continue;
                }

                if (taskHp.CheckComplete())
                {
                    OnTaskComplete(localPlayer, taskHp.stateInfo.task_id_);
                }
            }
        }

        /// <summary>
        /// Same walk as UpdateTrackData, except the counter is overwritten with val instead of
        /// incremented, so a lower val can also move progress backwards.
        /// </summary>
        public override void SetTaskTrackData(LocalPlayer localPlayer, long key, int val)
        {
            List<TaskDataHelper> stateList = GetTrackList(key);
            if (stateList == null)
            {
                return;
            }

            for (int i = 0; i < stateList.Count; i++)
            {
                TaskDataHelper taskHelper = stateList[i];
                TaskStateInfoHelper taskHp = new TaskStateInfoHelper();
                taskHp.stateInfo = taskInfo.GetStateInfo(taskHelper.data.id_);
                if (taskHp.stateInfo == null)
                {
                    stateList.RemoveAt(i--);
                    continue;
                }

                TaskCountInfo countInfo = taskHp.GetCount(key);
                if (countInfo == null)
                {
                    continue;
                }

                countInfo.curr_ = val;
                if (countInfo.curr_ < countInfo.dest_)
                {
                    continue;
                }

                if (taskHp.CheckComplete())
                {
                    OnTaskComplete(localPlayer, taskHp.stateInfo.task_id_);
                }
            }
        }
    }
}
