/*
 * Task window with three tabs: main task, daily tasks and achievements. OnInitialized sets up the
 * main task cell and hooks the two list views' data binders. OnRefresh applies any tab requested
 * through requestData, then OnFillData shows the panel for the selected tab and rebuilds its data.
 * OnUpdate checks the local player's dirty flags for the three task kinds, asks UIManager for a
 * refresh when any is set, and keeps the tab badges in step. The daily and achievement panels
 * share the same build, sort and padding logic, and DoSearch routes guide searches by task id to
 * them.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UserInterface.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;
using GameObj;
using GameObj.Configs;
using System;
using System.Collections.Generic;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/TaskWindow")]
    public class TaskWindow
        : UIWindow
    {
        [SerializeField]
        private UITabControl _tabControl = null;

        /// <summary>
        /// Badge objects on the daily and achievement tabs, whose visibility mirrors flags in the
        /// usable-data manager.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        private sealed class UseableTagElement
        {
            public GameObject DailyTaskTag = null;
            public GameObject AchievementTaskTag = null;

        }

        [SerializeField]
        private UseableTagElement useableTagElement = null;

        [SerializeField]
        private GameObject _mainTaskParent = null;
        /// <summary>
        /// Taken from under _mainTaskParent during initialisation. It stays null when no such cell
        /// exists.
        /// </summary>
        private MainTaskCell _mainTaskCell = null;

        [System.Serializable]
        [HideInInspector]
        private sealed class DailyElement
        {
            public GameObject _parent = null;
            public UIListView _listView = null;
            /// <summary>
            /// Rebuilt by FillData and read by the list view's binder, so list index i means
            /// _dailyDatas[i] in sorted order.
            /// </summary>
            private List<TaskListData> _dailyDatas = new List<TaskListData>();

            /// <summary>
            /// Returns null while the daily panel is hidden. For a matching task id it moves the
            /// list's BeginIndex to that entry's position. It then searches the active
            /// DailyItemTemplate children for the cell holding that id and returns that cell's
            /// active button transform.
            /// </summary>
            public Transform SearchGuideElement(short id)
            {
                if (!_parent.activeSelf)
                {
                    return null;
                }

                for (int i = 0; i < _dailyDatas.Count; ++i)
                {
                    if (_dailyDatas[i].id_ == id)
                    {
                        _listView.BeginIndex = i;
                        DailyItemTemplate[] cells = _listView.GetComponentsInChildren<DailyItemTemplate>();
                        for (int j = 0; j < cells.Length; ++j)
                        {
                            if (cells[j]._curData.id_ == id)
                            {
                                return cells[j].GetGuideElement();
                            }
                        }
                    }
                }

                return null;
            }

            public void InitDailyElement()
            {
                if (_listView != null)
                {
                    // The binder fills each cell the list view shows, reading from _dailyDatas.
                    _listView.dataBinder += FillListViewData;
                }
            }

            public void ShowDailyElement()
            {
                if (!_parent.activeSelf)
                {
                    _parent.SetActive(true);
                }
            }

            public void HideDailyElement()
            {
                if (_parent.activeSelf)
                {
                    _parent.SetActive(false);
                }
            }

            /// <summary>
            /// Rebuilds the list from the local player's data: first the delivered daily tasks,
            /// then the tasks that have a state record. Ids with no config are skipped, and state
            /// records are also skipped when the task lies outside the player's level range. The
            /// list is then sorted, and the row count is padded before the list view refreshes.
            /// </summary>
            public void FillData()
            {
                _dailyDatas.Clear();

                // 读取玩家数据，创建数据
                FullPlayerInfo playerData_ = DataProvider.LocalFullPlayerData;
                foreach (short taskID in playerData_.daily_task_datas_.delivered_)
                {
                    TaskDataHelper taskData = TaskCfgHelper.Instance.Get(taskID);
                    if (taskData == null)
                    {
                        DebugHelper.LogWarning("读取任务配置失败：" + taskID);
                        continue;
                    }

                    // Delivered tasks have no state record, so the entry is built from the config
                    // entry, with -1 as the second argument.
                    TaskListData tmpUD = new TaskListData(taskData, -1);
                    _dailyDatas.Add(tmpUD);

                }
                foreach (TaskStateInfo tsInfo in playerData_.daily_task_datas_.task_states_.Values)
                {
                    TaskDataHelper taskData = TaskCfgHelper.Instance.Get(tsInfo.task_id_);
                    if (taskData == null)
                    {
                        DebugHelper.LogWarning("读取任务配置失败：" + tsInfo.task_id_);
                        continue;
                    }
                    // Both bounds are inclusive: a level-10 player sees a task whose level_ and
                    // max_level_ are both 10.
                    if(playerData_.level_ < taskData.data.level_ ||
                        playerData_.level_ > taskData.data.max_level_)
                    {
                        continue;
                    }

                    TaskListData tmpUD = new TaskListData(tsInfo);
                    _dailyDatas.Add(tmpUD);

                }

                _dailyDatas.Sort(SortItem);

                int listCount = 0;
                // The count is rounded up to a multiple of rows, and an empty list still gets one
                // full set of rows. Indexes past the data are blanked by FillListViewData.
                // Example: with rows 3, 7 tasks give 9, 6 tasks give 6, and 0 tasks give 3.
                if((_dailyDatas.Count % _listView.rows) != 0)
                {
                    listCount = (_dailyDatas.Count / _listView.rows + 1) * _listView.rows;
                } 
                else
                {
                    listCount = _dailyDatas.Count;
                    if (listCount == 0)
                    {
                        listCount = _listView.rows;
                    }
                }

                // A BeginIndex of -1 starts from the top. Any other value keeps the position
                // already set, such as one a guide search chose.
                if (_listView.BeginIndex == -1)
                {
                    _listView.Refresh(0, listCount);
                }
                else
                {
                    _listView.Refresh(_listView.BeginIndex, listCount);
                }
            }

            /// <summary>
            /// Puts claimable tasks first, completed tasks last, and the rest between. Within the
            /// claimable group higher ids come first, and within any other single state lower ids
            /// come first. Two different states that are neither complete nor claimable compare
            /// equal. Example: running 5, claimable 3, claimable 7 and complete 1 sort as claimable
            /// 7, claimable 3, running 5, complete 1.
            /// </summary>
            private int SortItem(TaskListData a, TaskListData b)
            {
                if(a.state_ == b.state_)
                {
                    if(a.state_ == (sbyte)DAILY_ITEM_STATUS.CAN_RECEIVE)
                    {
                        if (a.id_ < b.id_)
                            return 1;
                        else if (a.id_ > b.id_)
                            return -1;
                    }
                    else
                    {
                        if (a.id_ < b.id_)
                            return -1;
                        else if (a.id_ > b.id_)
                            return 1;
                    }
                }
                else
                {
                    if (a.state_ == (sbyte)DAILY_ITEM_STATUS.COMPLETE)
                        return 1;
                    else if (b.state_ == (sbyte)DAILY_ITEM_STATUS.COMPLETE)
                        return -1;
                    else if (a.state_ == (sbyte)DAILY_ITEM_STATUS.CAN_RECEIVE)
                        return -1;
                    else if (b.state_ == (sbyte)DAILY_ITEM_STATUS.CAN_RECEIVE)
                        return 1;
                }

                return 0;
            }

            /// <summary>
            /// Indexes past the data come from the row padding and get the empty FillData, so those
            /// cells hide. The binder always reports success.
            /// </summary>
            private bool FillListViewData(UIListView sender, GameObject go, int index)
            {
                DailyItemTemplate cell = go.GetComponent<DailyItemTemplate>();
                if (index < _dailyDatas.Count)
                {
                    cell.FillData(_dailyDatas[index]);
                }
                else
                {
                    cell.FillData();
                }

                return true;
            }
        }
        [SerializeField]
        private DailyElement _dailyElement = null;

        /// <summary>
        /// Same structure as the daily panel, but built from the achievement data and shown with
        /// AchievementItemTemplate cells.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        private sealed class AchievementElement
        {
            public GameObject _parent = null;
            public UIListView _listView = null;
            private List<TaskListData> _achievementDatas = new List<TaskListData>();

            public Transform SearchGuideElement(short id)
            {
                if (!_parent.activeSelf)
                {
                    return null;
                }

                for (int i = 0; i < _achievementDatas.Count; ++i)
                {
                    if (_achievementDatas[i].id_ == id)
                    {
                        _listView.BeginIndex = i;
                        AchievementItemTemplate[] cells = _listView.GetComponentsInChildren<AchievementItemTemplate>();
                        for(int j = 0; j < cells.Length; ++j)
                        {
                            if (cells[j]._curData.id_ == id)
                            {
                                return cells[j].GetGuideElement();
                            }
                        }
                    }
                }

                return null;
            }

            public void InitAchievementElement()
            {
                if (_listView != null)
                {
                    _listView.dataBinder += FillListViewData;
                }
            }

            public void ShowAchievementElement()
            {
                if (!_parent.activeSelf)
                {
                    _parent.SetActive(true);
                }
            }

            public void HideAchievementElement()
            {
                if (_parent.activeSelf)
                {
                    _parent.SetActive(false);
                }
            }

            public void FillData()
            {
                _achievementDatas.Clear();

                // 读取玩家数据，创建数据
                FullPlayerInfo playerData_ = DataProvider.LocalFullPlayerData;

                foreach (short taskID in playerData_.achievement_datas_.delivered_)
                {
                    TaskDataHelper taskData = TaskCfgHelper.Instance.Get(taskID);
                    if (taskData == null)
                    {
                        DebugHelper.LogWarning("读取任务配置失败：" + taskID);
                        continue;
                    }
                    // Of the delivered achievements, only those whose next_task_id_ is 0 are
                    // listed.
                    if(taskData.data.next_task_id_ != 0)
                    {
                        continue;
                    }

                    TaskListData tmpUD = new TaskListData(taskData, -1);
                    _achievementDatas.Add(tmpUD);
                }
                foreach (TaskStateInfo tsInfo in playerData_.achievement_datas_.task_states_.Values)
                {
                    TaskDataHelper taskData = TaskCfgHelper.Instance.Get(tsInfo.task_id_);
                    if (taskData == null)
                    {
                        DebugHelper.LogWarning("读取任务配置失败：" + tsInfo.task_id_);
                        continue;
                    }
                    if (playerData_.level_ < taskData.data.level_ ||
                        playerData_.level_ > taskData.data.max_level_)
                    {
                        continue;
                    }

                    TaskListData tmpUD = new TaskListData(tsInfo);
                    _achievementDatas.Add(tmpUD);
                }

                _achievementDatas.Sort(SortItem);

                int listCount = 0;
                // Same padding as the daily list: with rows 4, five achievements give 8.
                if((_achievementDatas.Count % _listView.rows)!=0)
                {
                    listCount = (_achievementDatas.Count / _listView.rows + 1) * _listView.rows;
                }
                else
                {
                    listCount = _achievementDatas.Count;
                    if (listCount == 0)
                    {
                        listCount = _listView.rows;
                    }
                }

                if (_listView.BeginIndex == -1)
                {
                    _listView.Refresh(0, listCount);
                }
                else
                {
                    _listView.Refresh(_listView.BeginIndex, listCount);
                }
            }
            /// <summary>
            /// Same ordering rules as the daily list: claimable first by descending id, completed
            /// last, and other states by ascending id within each state.
            /// </summary>
            private int SortItem(TaskListData a, TaskListData b)
            {
                if(a.state_ == b.state_)
                {
                    if(a.state_ == (sbyte)DAILY_ITEM_STATUS.CAN_RECEIVE)
                    {
                        if (a.id_ < b.id_)
                            return 1;
                        else if (a.id_ > b.id_)
                            return -1;
                    }
                    else
                    {
                        if (a.id_ < b.id_)
                            return -1;
                        else if (a.id_ > b.id_)
                            return 1;
                    }
                }
                else
                {
                    if (a.state_ == (sbyte)DAILY_ITEM_STATUS.COMPLETE)
                        return 1;
                    else if (b.state_ == (sbyte)DAILY_ITEM_STATUS.COMPLETE)
                        return -1;
                    else if (a.state_ == (sbyte)DAILY_ITEM_STATUS.CAN_RECEIVE)
                        return -1;
                    else if (b.state_ == (sbyte)DAILY_ITEM_STATUS.CAN_RECEIVE)
                        return 1;
                }

                return 0;
            }
            /// <summary>
            /// Rows past the data are blanked the same way as in the daily list.
            /// </summary>
            private bool FillListViewData(UIListView sender, GameObject go, int index)
            {
                AchievementItemTemplate cell = go.GetComponent<AchievementItemTemplate>();
                if (index < _achievementDatas.Count)
                {
                    cell.FillData(_achievementDatas[index]);
                }
                else
                {
                    cell.FillData();
                }

                return true;
            }
        }
        [SerializeField]
        private AchievementElement _achievementElement = null;

        /// <summary>
        /// The hash of a fixed string serves as this window's guide id, and the same field is
        /// passed to GuideManager on show and on hide.
        /// </summary>
        [HideInInspector]
        public int GuideWindowID = "TaskWindow".GetHashCode();

        #region OverriteMethod
        /// <summary>
        /// 完成既定窗口，可视之后的引导步骤，允许反复调用
        /// </summary>
        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        /// <summary>
        /// 全局一次，初始化窗口数据，允许反复调用
        /// </summary>
        protected override bool OnInitialized()
        {
            // The main task cell is set up here, before any refresh calls SetItemData on it.
            InitMainTaskInfo();
            
            if (_dailyElement != null)
            {
                _dailyElement.InitDailyElement();
            }
            if (_achievementElement != null)
            {
                _achievementElement.InitAchievementElement();
            }

            return base.OnInitialized();
        }

        /// <summary>
        /// 第一次装载，允许反复调用
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
        }

        /// <summary>
        /// 刷新消息，由Refresh接口内部调用
        /// </summary>
        protected override void OnRefresh()
        {
            // 设置Tab选项
            // The tab asked for is taken once: the refreshes that follow (a tab changed, a task
            // list changed) keep the tab the player is on.
            if (requestData != null)
            {
                // The request value is converted to an int tab index. A value that cannot be
                // converted throws here.
                int tabID = Convert.ToInt32(requestData);
                requestData = null;
                _tabControl.selectIndex = tabID;
            }

            // 刷新主线界面
            OnFillData();

            base.OnRefresh();
        }
       
        protected override void OnUpdate()
        {
            // Checked on every update. Any of the three dirty flags asks UIManager to refresh this
            // window.
            if (DataProvider.SceneObjProvider.GetRealLocalPlayer().PlayerDataComponent.MainTaskDirty ||
                DataProvider.SceneObjProvider.GetRealLocalPlayer().PlayerDataComponent.AchievementTaskDirty ||
                DataProvider.SceneObjProvider.GetRealLocalPlayer().PlayerDataComponent.DailyTaskDirty)
            {
                UIManager.Refresh<TaskWindow>();
            }

            // Badges are synced on every update, whether or not a refresh was requested.
            UpdateUseableTagElement();

            base.OnUpdate();
        }

        protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            // The value is converted before the switch, so every condition type, MainTask
            // included, needs a value convertible to short. MainTask and unknown types return
            // null.
            short id = Convert.ToInt16(conditionValue);

            switch (conditionType)
            {
                case "MainTask":
                    break;
                case "Daily":
                    // Gives null when the daily panel is not the one showing.
                    return _dailyElement.SearchGuideElement(id);
                case "Achievement":
                    return _achievementElement.SearchGuideElement(id);
            }

            return null;
        }

        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }
        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
        }
        #endregion OverriteMethod

        /// <summary> ONGUI的响应函数，以OnXXXXX的形式命名
        /// 关闭（隐藏）按钮点击
        /// </summary>
        /// <param name="sender">触发事件的按钮对象</param>
        private void OnCloseButtonClick(UIEventDispatcher sender)
        {
            // Both lists' scroll positions are reset so the next opening starts them at the top
            // rather than where they were left.
            _dailyElement._listView.BeginIndex = 0;
            _achievementElement._listView.BeginIndex = 0;

            DefaultClose(sender, null);
        }

        /// <summary>
        /// tab切换回调
        /// </summary>
        public void OnTabChanged()
        {
            // Switching tabs also resets both lists to the top before the refresh rebuilds the new
            // tab.
            _dailyElement._listView.BeginIndex = 0;
            _achievementElement._listView.BeginIndex = 0;

            UIManager.Refresh<TaskWindow>();
        }

        /// <summary>
        /// SetActive is only called when a badge's state differs from its flag, and badge objects
        /// left unassigned are skipped.
        /// </summary>
        private void UpdateUseableTagElement()
        {
            if (useableTagElement == null)
            {
                return;
            }
            if (useableTagElement.DailyTaskTag != null &&
                useableTagElement.DailyTaskTag.activeSelf != DataProvider.UsableDataMgr.tagTaskDaily)
            {
                useableTagElement.DailyTaskTag.SetActive(DataProvider.UsableDataMgr.tagTaskDaily);
            }
            if (useableTagElement.AchievementTaskTag != null &&
                useableTagElement.AchievementTaskTag.activeSelf != DataProvider.UsableDataMgr.tagTaskAchievenment)
            {
                useableTagElement.AchievementTaskTag.SetActive(DataProvider.UsableDataMgr.tagTaskAchievenment);
            }
        }

        /// <summary>
        /// 刷新窗口
        /// </summary>
        public void OnFillData()
        {
            // 主线任务
            if (_tabControl.selectIndex == (int)TASK_TYPE.TASK_MAIN)
            {
                if (_dailyElement != null)
                {
                    _dailyElement.HideDailyElement();
                }
                if (_achievementElement != null)
                {
                    _achievementElement.HideAchievementElement();
                }

                _mainTaskParent.SetActive(true);

                // The main panel has already been shown at this point, so without a scene provider
                // or player it stays visible but unfilled.
                if (DataProvider.SceneObjProvider == null)
                {
                    return;
                }
                LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                if (player == null)
                {
                    return;
                }

                OnFillMainTaskData(player);
            }
            // 每日任务
            else if (_tabControl.selectIndex == (int)TASK_TYPE.TASK_DAILY)
            {
                // The daily badge flag is recomputed for the current player before the list is
                // rebuilt.
                UseableDataManager.Instance.RefreshDailyTaskTag(DataProvider.SceneObjProvider.GetRealLocalPlayer());
                if (_achievementElement != null)
                {
                    _achievementElement.HideAchievementElement();
                }

                _mainTaskParent.SetActive(false);
                if (_dailyElement != null)
                {
                    _dailyElement.ShowDailyElement();
                    // The daily list is rebuilt from player data on every refresh of this tab.
                    _dailyElement.FillData();
                }

            }
            // 成就任务
            else if (_tabControl.selectIndex == (int)TASK_TYPE.TASK_ACHIEVEMENT) 
            {
                // The achievement badge flag is recomputed in the same way before that list is
                // rebuilt.
                UseableDataManager.Instance.RefreshAchievementTaskTag(DataProvider.SceneObjProvider.GetRealLocalPlayer());

                if (_dailyElement != null)
                {
                    _dailyElement.HideDailyElement();
                }

                _mainTaskParent.SetActive(false);
                if (_achievementElement != null)
                {
                    _achievementElement.ShowAchievementElement();
                    _achievementElement.FillData();
                }
            }
        }

        private void InitMainTaskInfo()
        {
            if (_mainTaskParent != null)
            {
                // Inactive children are included, so the cell is found even when it starts hidden.
                MainTaskCell[] cells = _mainTaskParent.GetComponentsInChildren<MainTaskCell>(true);

                if (cells.Length > 0)
                {
                    _mainTaskCell = cells[0];

                    _mainTaskCell.InitMainTaskCell();
                    // Find-way clicks from the cell come back to OnFindWayEventHandle.
                    _mainTaskCell.FindWayClickEventHandler = OnFindWayEventHandle;
                }

            }
         }
        private void OnFillMainTaskData(LocalPlayer player)
        {
            // Only the first obtained main task is shown. With none, the cell is hidden.
            List<TaskStateInfo> taskList = player.GetAllObtainedTaskByType((sbyte)TaskDataType.Main);

            if (taskList.Count > 0)
            {
                _mainTaskCell.SetItemData(this, new TaskListData(taskList[0]));
                
                if (!_mainTaskCell.gameObject.activeSelf)
                {
                    _mainTaskCell.gameObject.SetActive(true);
                }
             }
            else
            {
                if (_mainTaskCell.gameObject.activeSelf)
                {
                    _mainTaskCell.gameObject.SetActive(false);
                }
            }
        }
        private void OnFindWayEventHandle(short taskId)
        {
            // Without a scene provider the click is ignored, and the window stays open.
            if(DataProvider.SceneObjProvider == null)
            {
                return;
            }
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			LocalServant servant = DataProvider.SceneObjProvider.GetActivedServant();
            // The player's find-way call receives the active servant and the task id, and the
            // window is hidden afterwards.
            player.OnTaskFindWay(servant, taskId);
            Hide();
        }

    }
}
