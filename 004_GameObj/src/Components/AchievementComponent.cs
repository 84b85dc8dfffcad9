/*
 * Specializes task handling for achievements. Completion notifies the usable-data manager and the
 * player's current scene, and delivery grants rewards and advances along the configured next-task
 * chain. Progress arrives by key through UpdateTrackData, which adds to a count, or
 * SetTaskTrackData, which overwrites it. Either one triggers the completion path once that count
 * reaches its target and the whole task checks complete.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using GameObj.Assistant;
using GameObj.Configs;

namespace GameObj.Components
{
    public class AchievementComponent : TaskComponent
    {
        /// <summary>
        /// Event parameters shared by every reward run. They are reset after each use so the player
        /// reference does not linger.
        /// </summary>
        EventParams envParams = new EventParams();

        public AchievementComponent()
        {
            
        }

        public override void OnTaskComplete(LocalPlayer localPlayer, short taskID)
        {
            UseableDataManager.Instance.OnAchievementTaskComponent(taskID);

            localPlayer.CurrScene.OnTaskComplete(localPlayer, taskID);
        }

		//点击交付按钮的时候
		public void OnAchievementDeliver(LocalPlayer player, short taskID)
		{
			TaskDataHelper curr = TaskCfgHelper.Instance.Get(taskID);
			if (curr == null)
			{
				return;
			}

			if (curr.rewards.events != null)
			{
				envParams.self = player;
				curr.rewards.events.Execute(envParams);
				envParams.Reset();
			}

			OnObtain(player, curr.data.next_task_id_);



			TaskStateInfo currState = taskInfo.GetStateInfo(curr.data.id_);
			TaskStateInfo nextState = taskInfo.GetStateInfo(curr.data.next_task_id_);
			// With no state for the next task the chain ends here, and the current task is removed
			// and marked delivered without copying progress.
			if (nextState == null)
			{
				//没有了
				taskInfo.data.task_states_.Remove(curr.data.id_);
				taskInfo.data.delivered_.Add(curr.data.id_);
				return;
			}

			// If the current task has no state, the method returns without removing it or marking
			// it delivered.
			if (currState == null)
			{
				return;
			}


			TaskStateInfoHelper nextHelper = new TaskStateInfoHelper();
			nextHelper.stateInfo = nextState;

			// Progress carries over: each count key shared with the next task copies its current
			// value, keys the next task lacks are ignored, and the next task may complete at once.
			Map<long, TaskCountInfo>.Enumerator itr = currState.count_infos_.GetEnumerator();
			while (itr.MoveNext())
			{
				TaskCountInfo info = nextHelper.GetCount(itr.Current.Key);
				if (info == null)
				{
					continue;
				}

				info.curr_ = itr.Current.Value.curr_;
			}

			if (nextHelper.CheckComplete())
			{
				OnTaskComplete(player, nextState.task_id_);
			}

			taskInfo.data.task_states_.Remove(curr.data.id_);
			taskInfo.data.delivered_.Add(curr.data.id_);
		}

		public override void UpdateTrackData(LocalPlayer localPlayer, long key, int count)
		{
			List<TaskDataHelper> trackList = GetTrackList(key);

			if (trackList == null)
			{
				return;
			}

			for (int i = 0; i < trackList.Count; ++i)
			{
				TaskDataHelper taskData = trackList[i];

				TaskStateInfoHelper taskState = new TaskStateInfoHelper();
				taskState.stateInfo = taskInfo.GetStateInfo(taskData.data.id_);
				if (taskState.stateInfo == null)
				{
					// Tracked tasks that no longer have state are pruned, and i is stepped back so
					// the element shifted into this slot is not skipped.
					trackList.RemoveAt(i--);
					continue;
				}

				TaskCountInfo countInfo = taskState.GetCount(key);
				if (countInfo == null)
				{
					continue;
				}

				countInfo.curr_ += count;
				if (countInfo.curr_ < countInfo.dest_)
				{
					continue;
				}

				if (taskState.CheckComplete())
				{
					OnTaskComplete(localPlayer, taskState.stateInfo.task_id_);
				}
			}
		}

		public override void SetTaskTrackData(LocalPlayer localPlayer, long key, int val)
		{
			List<TaskDataHelper> trackList = GetTrackList(key);

			if (trackList == null)
			{
				return;
			}

			for (int i = 0; i < trackList.Count; ++i)
			{
				TaskDataHelper taskData = trackList[i];

				TaskStateInfoHelper taskState = new TaskStateInfoHelper();
				taskState.stateInfo = taskInfo.GetStateInfo(taskData.data.id_);
				if (taskState.stateInfo == null)
				{
					trackList.RemoveAt(i--);
					continue;
				}

				TaskCountInfo countInfo = taskState.GetCount(key);
				if (countInfo == null)
				{
					continue;
				}

				countInfo.curr_ = val;
				if (countInfo.curr_ < countInfo.dest_)
				{
					continue;
				}

				if (taskState.CheckComplete())
				{
					OnTaskComplete(localPlayer, taskState.stateInfo.task_id_);
				}
			}
		}
	}
}
