/*
 * Daily variant of the task component. FlushData wipes delivered and state records, creates fresh
 * state for each configured daily task through OnDailyOtain, then ReInit clears tracking and runs
 * Init on the same taskInfo. Completion is reported to UseableDataManager and the scene.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameObj.Configs;
using GameObj.Interfaces;

namespace GameObj.Components
{
    public class DailyTaskComponent : TaskComponent
    {
        public DailyTaskComponent()
        {
        }

        public void ReInit()
        {
            taskTrackData.Clear();
            Init(taskInfo);
        }

        public override void OnTaskComplete(LocalPlayer localPlayer, short taskID)
        {
            UseableDataManager.Instance.OnDailyTaskComponent(taskID);
            localPlayer.CurrScene.OnTaskComplete(localPlayer, taskID);
        }


        #region 每日刷新
        public void FlushData(LocalPlayer player)
        {
            taskInfo.data.delivered_.Clear();
            taskInfo.data.task_states_.Clear();
            var it = TaskCfgHelper.Instance.daily_tasks.GetEnumerator();
            while (it.MoveNext())
            {
                OnDailyOtain(player, it.Current.Key);
            }
            ReInit();
        }

        /// <summary>
        /// Unknown ids are ignored, and any earlier state for the id is replaced. Each condition
        /// prepares the new state. Type 5 conditions are cast to TCMoveToPos and registered as
        /// position checks, with their distance divided by 100.
        /// </summary>
        public void OnDailyOtain(LocalPlayer player, short taskID)
        {
            TaskDataHelper task = TaskCfgHelper.Instance.Get(taskID);
            if (task == null)
            {
                return;
            }
            TaskStateInfo state = new TaskStateInfo();
            taskInfo.data.task_states_[task.data.id_] = state;
            state.task_id_ = taskID;
            var condIt = task.conditions.GetEnumerator();
            while (condIt.MoveNext())
            {
                GameObj.Configs.TCBase cond = condIt.Current;
                cond.Prepare(state);
                if (cond.type == 5)
                {
                    GameObj.Configs.TCMoveToPos moveToPos = (GameObj.Configs.TCMoveToPos)cond;
                    TaskPosCheckInfo checkInfo = new TaskPosCheckInfo();
                    checkInfo.pos = GameData.DataDefs.DefsHelper.Coodinate2DHelper.GetVector3(moveToPos.pos);
                    checkInfo.distance = moveToPos.distance / 100f;
                    checkInfo.posNo = moveToPos.posNo;
                    checkInfo.taskID = task.data.id_;
                    posCheckData.Add(checkInfo);
                }
            }
        }

        #endregion
    }
}
