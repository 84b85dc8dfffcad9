/*
 * Shows the local player's emperor tasks as a scrolling list, with one row per pass-mission
 * condition; each row carries a state, a target description and one reward. InitEmperorTaskWindow
 * runs before each show, and on any update where the local player data manager flags emperor tasks
 * as changed; it rebuilds emperorTaskData from the player's task states and delivered tasks, sorts
 * it and refreshes the list view at a chosen start row. The list view then calls FillData for each
 * row. FillData sets buttons, labels and the reward icon and stores the entry on the row's
 * EmperorTaskTemplate. The selection handler reads the reward data that FillData saved and opens a
 * matching detail popup, and DoSearch finds a completed row's receive button.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;
using GameObj.Assistant;
using GameData;
using GameData.DataDefs;
using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using CoreSystem.Basis;
using System.Collections.Generic;
using System;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/EmperorTaskWindow")]
    public class EmperorTaskWindow : UIWindow
    {
        /// <summary>
        /// Assigned in the inspector. OnInitialized hooks FillData and the selection handler onto
        /// it only when it is set.
        /// </summary>
        [SerializeField] private UIListView m_listView = null;
        /// <summary>
        /// Rows in display order. InitEmperorTaskWindow rebuilds and sorts this list, and FillData
        /// and the selection handler index it by the list view's row index, so its count must match
        /// the count passed to Refresh.
        /// </summary>
        List<EmperorTaskData> emperorTaskData = new List<EmperorTaskData>();
        /// <summary>
        /// Hash of the window name. It is passed to GuideManager on both show and hide, so both
        /// calls name the same window.
        /// </summary>
        int WINDOW_ID = "EmperorTaskWindow".GetHashCode();
        public EmperorTaskWindow() { }

        protected override bool OnInitialized()
        {
            if (m_listView != null)
            {
                // FillData fills each row and the selection handler opens reward popups; both
                // index emperorTaskData by the row index the list view passes.
                m_listView.dataBinder += FillData;
                m_listView.selectItemEvent += m_listView_selectItemEvent;
            }
            return base.OnInitialized();
        }

        protected override void OnPreShow()
        {
            // Rebuilds the rows from current player data before the base show steps run.
            InitEmperorTaskWindow();
            base.OnPreShow();
        }

        protected override void OnUpdate()
        {
            // Rebuilds the whole list, including the start-row choice, on every update in which
            // EmperorTaskDirty is true.
            if (DataProvider.LocalPlayerDataMgr != null && DataProvider.LocalPlayerDataMgr.EmperorTaskDirty == true)
            {
                RefreshTask();
            }
            base.OnUpdate();
        }

        /// <summary>
        /// Finds a row by task number. conditionValue must be a boxed short, because unboxing any
        /// other type throws InvalidCastException. Returns the first child of the receive button
        /// when that task is COMPLETED, and null when the task is in another state or no existing
        /// row component shows it.
        /// </summary>
        protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            short targetID = (short)conditionValue;
            EmperorTaskTemplate[] boxItems = m_listView.GetComponentsInChildren<EmperorTaskTemplate>();
            for (int i = 0; i < boxItems.Length; i++)
            {
                if (targetID == boxItems[i].curTaskData.emperor_task_no)//看有没有目标icon
                {
                    // The matching row's position among the row components is passed as the start
                    // index to Refresh, and the search stops at the first match.
                    m_listView.Refresh(i, emperorTaskData.Count);

                    break;
                }

            }
            // Walks the same boxItems array again; only the first row with this task number
            // decides the result.
            for (int i = 0; i < boxItems.Length; i++)
            {
                if (targetID == boxItems[i].curTaskData.emperor_task_no)
                {     
                    if (boxItems[i].curTaskData.emperor_task_type == EmperorTaskType.COMPLETED)
                    {
                        return boxItems[i].receiveButton.transform.GetChild(0);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            return null;
        }


        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(WINDOW_ID);
            base.OnPostShow();
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(WINDOW_ID);
            base.OnPostHide();
        }

        /// <summary>
        /// Rebuilds emperorTaskData from LocalFullPlayerData and picks the list's start row. Live
        /// task states keep their state_, while delivered task ids are wrapped with state_ -1,
        /// which GetPassNormalMissionTargetLabel turns into RECIVED. A task produces rows only when
        /// its TaskListData has non-null data_ and at least one condition of type 2.
        /// </summary>
        private void InitEmperorTaskWindow()
        {
            // Cleared first because SetTargetDesc appends; without this, every rebuild would
            // duplicate every row.
            emperorTaskData.Clear();
            FullPlayerInfo fullPlayerInfo = DataProvider.LocalFullPlayerData;

            foreach (TaskStateInfo taskInfo in fullPlayerInfo.emperor_task_datas_.task_states_.Values)
            {
                if (taskInfo == null)
                {
                    continue;
                }
                TaskListData taskData = new TaskListData(taskInfo);
                if (taskData.data_ != null)
                {
                    SetTargetDesc(taskData);
                }
            }
            for (int i = 0; i < fullPlayerInfo.emperor_task_datas_.delivered_.Count; i++)
            {
                // A made-up state with state_ -1 marks this task as already delivered.
                TaskListData taskData = new TaskListData(new TaskStateInfo { task_id_ = fullPlayerInfo.emperor_task_datas_.delivered_[i], state_ = -1 });
                if (taskData.data_ != null)
                {
                    SetTargetDesc(taskData);
                }
            }
            // Sorted before Refresh so that row indexes match the order FillData and the selection
            // handler see.
            emperorTaskData.Sort(SortItem);
            // Start row: null request data or a null first element start at row 0, and any other
            // first value is read as a task number to scroll to. A non-null but empty array leaves
            // the list with no Refresh call here.
            if (requestDataArray != null)
            {
                if (requestDataArray.Length > 0)
                {
                    if (requestDataArray[0] == null)
                    {
                        m_listView.Refresh(0, emperorTaskData.Count);
                        return;
                    }
                    try
                    {
                        // Convert.ToInt16 throws for a value that is not numeric or lies outside
                        // short range, and the catch below handles that. If no entry has this task
                        // number, nothing in the try refreshes the list.
                        short taskID = Convert.ToInt16(requestDataArray[0]);
                        for (int i = 0; i < emperorTaskData.Count; i++)
                        {
                            if (taskID == emperorTaskData[i].emperor_task_no)
                            {
                                // Keeps the target within the visible columns. With cols 3 and the
                                // task at index 5, the start is 5 - 3 + 1 = 3; with the task at
                                // index 3 or below, the start is 0.
                                if (i > m_listView.cols)
                                {
                                    m_listView.Refresh(i - m_listView.cols + 1, emperorTaskData.Count);
                                }
                                else
                                {
                                    m_listView.Refresh(0, emperorTaskData.Count);
                                }
                                break;
                            }
                        }
                    }
                    catch
                    {
                        // Any exception in the try, including one from Refresh, lands here and
                        // keeps the list's current BeginIndex. A BeginIndex of -1 falls back to
                        // row 0.
                        if (m_listView.BeginIndex == -1)
                        {
                            m_listView.Refresh(0, emperorTaskData.Count);
                        }
                        else
                        {
                            m_listView.Refresh(m_listView.BeginIndex, emperorTaskData.Count);
                        }
                    }
                }
            }
            else
            {
                m_listView.Refresh(0, emperorTaskData.Count);
            }

        }

        /// <summary>
        /// Adds one row for each condition of type 2, cast to TCPassMission. A task with two such
        /// conditions therefore gets two rows, and a task with none gets no row.
        /// </summary>
        private void SetTargetDesc(TaskListData taskData)
        {
            for (int i = 0; i < taskData.data_.conditions.Count; i++)
            {
                if (taskData.data_.conditions[i].type == 2)
                {
                    GetPassNormalMissionTargetLabel(((TCPassMission)taskData.data_.conditions[i]).data.scene_no_, taskData);
                }
            }
        }

        /// <summary>
        /// 获得普通副本目标们
        /// </summary>
        /// <returns></returns>
        private void GetPassNormalMissionTargetLabel(short sceneID, TaskListData taskData)
        {
            // Builds and appends one emperorTaskData entry for a pass-mission condition.
            // TryGetValue overwrites missionData even on a miss and leaves its type's default, so
            // the scene must exist in missiondataList and battleList must hold its battle_index.
            MissionBattleData missionData = new MissionBattleData();
            ChapterCfgHelper.Instance.missiondataList.TryGetValue(sceneID, out missionData);
            BattleCfgData battleData = ChapterCfgHelper.Instance.battleList[missionData.battle_index];
            sbyte battleID = missionData.battle_no_;
            string levelname = string.Empty;
            string levelmode = string.Empty;
            // Finds the scene's display name in its battle's elite or normal level list, together
            // with the matching mode text. For any other level type, both stay empty in the
            // description.
            if (missionData.types_ == BattleLevelTypes.BLT_ELITE)
            {
                for (int i = 0; i < battleData.elite_level_.Count; i++)
                {
                    if (battleData.elite_level_[i].scene_id_ == sceneID)
                    {
                        levelname = battleData.elite_level_[i].scene_name_;
                        levelmode = "精英";
                        break;
                    }
                }

            }
            else if (missionData.types_ == BattleLevelTypes.BLT_GENERAL)
            {
                for (int i = 0; i < battleData.normal_level_.Count; i++)
                {
                    if (battleData.normal_level_[i].scene_id_ == sceneID)
                    {
                        levelname = battleData.normal_level_[i].scene_name_;
                        levelmode = "普通";
                        break;
                    }
                }
            }
            // Fills the localized template with mode text, 1-based chapter number, 1-based battle
            // number within that chapter, and level name. A normal level in the third battle of
            // chapter 2 gives the normal mode text, 2, 3 and the level name.
            taskData.target_[0] = string.Format(Localization.Get("Emperor_TargetDes"), levelmode, FindChapterIndex(battleID), FindBattleIndex(battleID), levelname);
            EmperorTaskData _data = new EmperorTaskData();
            _data.task_data = taskData;
            _data.emperor_task_battle_index = missionData.battle_index;
            _data.emperor_task_battle_type = (int)missionData.types_;
            _data.emperor_task_no = taskData.id_;
            // target_[0] is overwritten by each condition of the task, so each entry copies it
            // here straight away.
            _data.emperor_task_targetdesc = taskData.target_[0];
            // The order of checks matters. Delivered (state_ -1) wins over the open check, a
            // locked level then wins over state_ 1 and 0, and any other state_ leaves
            // emperor_task_type at its default value.
            if (taskData.state_ == -1)
            {
                _data.emperor_task_type = EmperorTaskType.RECIVED;
            }
            else if (CheckThisTargetIsOpen(sceneID) == false)
            {
                _data.emperor_task_type = EmperorTaskType.UNOPEN;
            }
            else if (taskData.state_ == 1)
            {
                _data.emperor_task_type = EmperorTaskType.COMPLETED;
            }
            else if (taskData.state_ == 0)
            {
                _data.emperor_task_type = EmperorTaskType.MOVETARGET;
            }
            emperorTaskData.Add(_data);
        }

        /// <summary>
        /// Decides whether the scene's level is reachable for the real local player. The battle
        /// needs a non-zero open_flag_ and a mission record keyed by battle_no_. Hero levels only
        /// log and return false.
        /// </summary>
        private bool CheckThisTargetIsOpen(short sceneID)
        {
            MissionBattleData missionData = new MissionBattleData();
            ChapterCfgHelper.Instance.missiondataList.TryGetValue(sceneID, out missionData);
            BattleCfgData battleData = ChapterCfgHelper.Instance.battleList[missionData.battle_index];
            if (battleData.open_flag_ == 0)
            { return false; }
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            FullPlayerInfo info = player.FullPlayerData;
            MissionRecord missionInfo = null;
            info.mission_track_.mission_data_.TryGetValue(missionData.battle_no_, out missionInfo);
            if (missionInfo == null)
            {
                return false;
            }
            else
            {
                int mapCount = -1;
                if (missionData.types_ == BattleLevelTypes.BLT_ELITE)
                {
                    // Elite levels open only when the record holds as many general entries as the
                    // battle has normal levels.
                    if (battleData.normal_level_.Count != missionInfo.level_general_.Count)
                    {
                        return false;
                    }
                    for (int i = 0; i < battleData.elite_level_.Count; i++)
                    {
                        if (battleData.elite_level_[i].scene_id_ == sceneID)
                        {
                            mapCount = i;
                            break;
                        }
                    }
                    if (mapCount == -1)
                    {
                        return false;
                    }
                    // The level at position mapCount opens when at least that many elite entries
                    // exist. With 2 elite entries recorded, indexes 0, 1 and 2 are open and index
                    // 3 is not.
                    if (mapCount <= missionInfo.level_elite_.Count)
                    {
                        return true;
                    }
                }
                else if (missionData.types_ == BattleLevelTypes.BLT_GENERAL)
                {
                    for (int i = 0; i < battleData.normal_level_.Count; i++)
                    {
                        if (battleData.normal_level_[i].scene_id_ == sceneID)
                        {
                            mapCount = i;
                            break;
                        }
                    }
                    // Same rule for normal levels. A scene not found in normal_level_ leaves
                    // mapCount at -1, which passes this check.
                    if (mapCount <= missionInfo.level_general_.Count)
                    {
                        return true;
                    }
                }
                else if (missionData.types_ == BattleLevelTypes.BLT_HERO)
                {
                    // 对英雄，成绩进行处理
                    DebugHelper.Log("对英雄关卡场景的成绩进行处理");
                }
            }
            // Reached when the index is past the recorded count, or for any other level type.
            return false;
        }

        /// <summary>
        /// Returns the 1-based position, in the order Begin and Next walk the chapters, of the
        /// chapter whose battles include battleID.
        /// </summary>
        private int FindChapterIndex(sbyte battleID)
        {
            int chapterIndex = 0;
            Map<sbyte, ChapterCfgData> _chapa = ChapterCfgHelper.Instance.chapters_data_;
            _chapa.Begin();
            while (_chapa.Next())
            {
                Map<sbyte, BattleCfgData> _batte = _chapa.Value.battles_data_;
                _batte.Begin();
                while (_batte.Next())
                {
                    if (_batte.Value.battle_id_ == battleID)
                    {
                        return chapterIndex + 1;
                    }
                }
                chapterIndex++;
            }
            // When no chapter holds the battle, the result equals the number of chapters walked (5
            // with five chapters), not 0.
            return chapterIndex;
        }

        /// <summary>
        /// Returns the 1-based position of battleID within its own chapter's battles_data_. The
        /// count restarts for each chapter, so the second battle of any chapter gives 2.
        /// </summary>
        private int FindBattleIndex(sbyte battleID)
        {
            Map<sbyte, ChapterCfgData> _chapa = ChapterCfgHelper.Instance.chapters_data_;
            _chapa.Begin();
            while (_chapa.Next())
            {
                int battleIndex = 0;
                Map<sbyte, BattleCfgData> _batte = _chapa.Value.battles_data_;
                _batte.Begin();
                while (_batte.Next())
                {
                    if (_batte.Value.battle_id_ == battleID)
                    {
                        return battleIndex + 1;
                    }
                    battleIndex++;
                }
            }
            // 0 means no chapter holds the battle.
            return 0;
        }

        private void RefreshTask()
        {
            // Same full rebuild as on show, including the start-row choice from requestDataArray.
            InitEmperorTaskWindow();
        }

        //排序方法
        private int SortItem(EmperorTaskData a, EmperorTaskData b)
        {
            // Comparison for List.Sort. Entries of the same type go in ascending task number (5
            // against 3 returns 1, so 3 comes first). Entries of different types go by descending
            // EmperorTaskType value. Equal type and number compare as 0.
            if (a.emperor_task_type == b.emperor_task_type)
            {
                if (a.emperor_task_no > b.emperor_task_no)
                {
                    return 1;
                }
                else if (a.emperor_task_no < b.emperor_task_no)
                {
                    return -1;
                }
            }
            else
            {
                if (a.emperor_task_type > b.emperor_task_type)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Row binder, called by the list view with a row object and a data index. It shows the
        /// buttons and textures for the entry's state, writes the description and effect text,
        /// picks one reward to show and records it in reward_data, then stores the entry in
        /// curTaskData. It returns true when the list is empty or the row lacks
        /// EmperorTaskTemplate, and false when a plain item's config is missing, in which case
        /// curTaskData is not updated.
        /// </summary>
        private bool FillData(UIListView sender, GameObject go, int index)
        {
            if (emperorTaskData.Count == 0)
            {
                return true;
            }
            var item = go.GetComponent<EmperorTaskTemplate>();
            if (item == null)
            {
                return true;
            }
            // A fresh reward_data on each bind, so selection reads the reward from the latest
            // FillData of this index. If no reward is picked, its fields keep their defaults.
            emperorTaskData[index].reward_data = new ItemCfgData();
            UIGridItem[] boxItem = item.GetComponentsInChildren<UIGridItem>();

            // Visibility per state: COMPLETED shows the receive button and complete texture,
            // MOVETARGET only the move button, RECIVED the already button and complete texture,
            // and UNOPEN the unopened button and texture. Any other state leaves the row's objects
            // as they were.
            if (emperorTaskData[index].emperor_task_type == EmperorTaskType.COMPLETED)
            {
                item.receiveButton.SetActive(true);
                item.alreadyButton.SetActive(false);
                item.moveButton.SetActive(false);
                item.UnopenedButton.SetActive(false);
                item.CompleteTexture.SetActive(true);
                item.UnopenedTexture.SetActive(false);
            }
            else if (emperorTaskData[index].emperor_task_type == EmperorTaskType.MOVETARGET)
            {
                item.receiveButton.SetActive(false);
                item.alreadyButton.SetActive(false);
                item.moveButton.SetActive(true);
                item.UnopenedButton.SetActive(false);
                item.CompleteTexture.SetActive(false);
                item.UnopenedTexture.SetActive(false);
            }
            else if (emperorTaskData[index].emperor_task_type == EmperorTaskType.RECIVED)
            {
                item.receiveButton.SetActive(false);
                item.alreadyButton.SetActive(true);
                item.moveButton.SetActive(false);
                item.UnopenedButton.SetActive(false);
                item.CompleteTexture.SetActive(true);
                item.UnopenedTexture.SetActive(false);
            }
            else if (emperorTaskData[index].emperor_task_type == EmperorTaskType.UNOPEN)
            {
                item.receiveButton.SetActive(false);
                item.alreadyButton.SetActive(false);
                item.moveButton.SetActive(false);
                item.UnopenedButton.SetActive(true);
                item.CompleteTexture.SetActive(false);
                item.UnopenedTexture.SetActive(true);
            }
            item.taskDescLabel.text = emperorTaskData[index].emperor_task_targetdesc;

            TaskReward rewardcount = emperorTaskData[index].task_data.data_.data.rewards_;
            TaskRewardHelper reward = emperorTaskData[index].task_data.data_.rewards;
            List<TaskRewardItemHelper> items = reward.items_;
            List<TaskRewardItemHelper> mounts = reward.servants_;
            List<TaskRewardItemHelper> covenants = reward.covenants_;
            int itemCount = -1;
            int itemClassID = -1;
            sbyte quality = -1;
            bool isServantOrCovenant = false;
            int index_t = -1;
            // Rewards are tried in this order: servants, then covenants, then items, then
            // currency. Within a list, the first entry whose rewardItem is set and whose condition
            // is absent or executes to a value Convert.ToBoolean reads as true wins. If none
            // qualifies, itemCount and itemClassID stay -1.
            if (mounts.Count != 0)
            {
                isServantOrCovenant = true;
                for (int i = 0; i < mounts.Count; i++)
                {
                    if (mounts[i].rewardItem != null)
                    {
                        if (mounts[i].condition != null)
                        {
                            if (!Convert.ToBoolean(mounts[i].condition.Execute(new EventParams())))
                            {
                                continue;
                            }
                        }
                        itemCount = mounts[i].rewardItem.count_;
                        itemClassID = mounts[i].rewardItem.class_id_;
                        index_t = i;
                        break;
                    }
                }
                // Servant and covenant quality come from the servant attribute config of the
                // chosen class ID.
                quality = ServantCfgHelper.Instance.GetAttrCfg((short)itemClassID).quality_;
            }
            else if (covenants.Count != 0)
            {
                isServantOrCovenant = true;
                for (int j = 0; j < covenants.Count; j++)
                {
                    if (covenants[j].rewardItem != null)
                    {
                        if (covenants[j].condition != null)
                        {
                            if (!Convert.ToBoolean(covenants[j].condition.Execute(new EventParams())))
                            {
                                continue;
                            }
                        }
                        itemCount = covenants[j].rewardItem.count_;
                        itemClassID = covenants[j].rewardItem.class_id_;
                        break;
                    }
                }
                quality = ServantCfgHelper.Instance.GetAttrCfg((short)itemClassID).quality_;
            }
            else
            {
                isServantOrCovenant = false;
                if (items.Count != 0)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (items[i].rewardItem != null)
                        {
                            if (items[i].condition != null)
                            {
                                if (!Convert.ToBoolean(items[i].condition.Execute(new EventParams())))
                                {
                                    continue;
                                }
                            }
                            itemCount = items[i].rewardItem.count_;
                            itemClassID = items[i].rewardItem.class_id_;
                            // index_t records which items entry won, so the equipment and talent
                            // paths below can read that entry's own quality.
                            index_t = i;
                            break;
                        }
                    }
                }
                else
                {
                    // With no reward items, the first positive currency among gold, silver, exp
                    // and soul is shown with its configured item ID. Gold 0 and silver 500 shows
                    // 500 of the silver item.
                    if (rewardcount.gold_ > 0)
                    {
                        itemCount = rewardcount.gold_;
                        itemClassID = GlobalConstCfgHelper.Instance.gold_item_id_;
                    }
                    else if (rewardcount.silver_ > 0)
                    {
                        itemCount = rewardcount.silver_;
                        itemClassID = GlobalConstCfgHelper.Instance.silver_item_id_;
                    }
                    else if (rewardcount.exp_ > 0)
                    {
                        itemCount = rewardcount.exp_;
                        itemClassID = GlobalConstCfgHelper.Instance.exp_item_id_;
                    }
                    else if (rewardcount.soul_ > 0)
                    {
                        itemCount = rewardcount.soul_;
                        itemClassID = GlobalConstCfgHelper.Instance.soul_item_id_;
                    }
                    else
                    {
                        // With nothing configured, count and class stay -1, so the label reads x-1
                        // and the icon and name are left untouched.
                        DebugHelper.LogError("皇榜任务" + emperorTaskData[index].emperor_task_no + "：未配置奖励物品");
                    }
                }
            }


            // [FFFF99] and [-] are colour markup around the effect prefix. The effect text comes
            // from the task config indexed by task number, which must contain that task.
            item.taskResultLabel.text = "[FFFF99]效果：[-]" + TaskCfgHelper.Instance.tasks_[emperorTaskData[index].emperor_task_no].desc_;
            item.rewardItemCountLabel.text = "x" + itemCount.ToString();
            if (itemClassID != -1)
            {
                if (isServantOrCovenant == false)//普通物品
                {
                    ItemCfgDataHelper itemcfg = ItemCfgHelper.Instance.Get(itemClassID);
                    if (itemcfg == null)
                    {
                        return false;
                    }
                    // Equipment uses the reward entry's own quality instead of the config's; other
                    // plain items use the config quality.
                    if (itemcfg.data.item_type_ == (int)ItemTypes.EQUIP)
                    {
                        quality = items[index_t].rewardItem.quality_;
                    }
                    else
                    {
                        quality = itemcfg.data.quality_;
                    }
                    item.rewardItemNameLabel.text = ColorCfgHelper.Instance.GetQualityColor(quality) + itemcfg.data.name_;
                    boxItem[0].ShowItem(this, itemClassID, quality);
                    emperorTaskData[index].reward_data.class_id_ = itemClassID;
                    // For talents, reward_data keeps the reward entry's quality so the talent
                    // popup can rebuild that item. Other items store the quality used for the
                    // icon.
                    if (itemcfg.data.item_type_ == (int)ItemTypes.TALENT)
                    {
                        emperorTaskData[index].reward_data.quality_ = items[index_t].rewardItem.quality_;
                    }
                    else
                    {
                        emperorTaskData[index].reward_data.quality_ = quality;
                    }
                    emperorTaskData[index].reward_data.item_type_ = itemcfg.data.item_type_;
                }
                else//神兵或者是洞府
                {
                    // Servant or covenant: the icon is drawn from a new ServantItemData that holds
                    // only the class ID.
                    ServantItemData reward_info = new ServantItemData();
                    reward_info.class_id_ = (short)itemClassID;
                    boxItem[0].SetWindow(this);
                    boxItem[0].ShowServantInfo(reward_info, 0);

                    item.rewardItemNameLabel.text = ColorCfgHelper.Instance.GetQualityColor(quality) + ServantCfgHelper.Instance.GetAttrCfg((short)itemClassID).name_;

                    emperorTaskData[index].reward_data.class_id_ = itemClassID;
                    emperorTaskData[index].reward_data.quality_ = quality;
                    // item_type_ -1 marks a servant or covenant reward, which the selection
                    // handler maps to the servant popup.
                    emperorTaskData[index].reward_data.item_type_ = -1;
                }
            }

            // Stored last, so DoSearch and the button handlers see the entry this row now shows.
            item.curTaskData = emperorTaskData[index];

            return true;
        }
        private void OnSubmitTaskClickButton(UIEventDispatcher sender)
        {
            if (sender.paramGo == null)
            {
                DebugHelper.LogError("任务提交paramGo被丢失");
                return;
            }
            // Raises the submit event with the row's task number as a boxed int; a missing paramGo
            // only logs.
            int missionID = sender.paramGo.GetComponent<EmperorTaskTemplate>().curTaskData.emperor_task_no;
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SUBIMIT_EMPEROR_TASK, new object[] { missionID });

        }
        private void OnMoveButton(UIEventDispatcher sender)
        {
            EmperorTaskTemplate item = sender.paramGo.GetComponent<EmperorTaskTemplate>();
            // Opens mission selection at the task's battle, passing the battle index and the level
            // type as an int. paramGo must hold an EmperorTaskTemplate whose curTaskData is set.
            UIManager.Show<MissionSelectWindow>(new object[] { item.curTaskData.emperor_task_battle_index, item.curTaskData.emperor_task_battle_type });
        }

        /// <summary>
        /// Opens a detail popup for the reward FillData recorded for this row index: talent, drug,
        /// equipment, or servant and covenant (-1). Other item types and a null reward_data open
        /// nothing.
        /// </summary>
        private void m_listView_selectItemEvent(GameObject icon, int index)
        {
            DebugHelper.Log("选择icon:" + index);
            ItemCfgData _reward_data = emperorTaskData[index].reward_data;
            if (_reward_data == null) { return; }

            //打开物品详情
            if (_reward_data.item_type_ == (short)ItemTypes.TALENT)
            {
                short quality = _reward_data.quality_;
                ItemDataBase item = TalentCfgHelper.Instance.CreateTalentItemData(_reward_data.class_id_, quality);

                UIManager.Show<TalentPopUpWindow>(new object[] {new TalentPopUpWindowData(
                    100L,
                    item,
                    TalentPopUpWindowData.ITEM_POS_OTHER,
                    TalentPopUpWindowData.BUTTON_TYPE_CLOSE,
                    null)});
            }
            else if (_reward_data.item_type_ == (short)ItemTypes.DRUG)
            {
                // The drug count is recomputed with the same item-then-currency rule FillData
                // uses, but it defaults to 0 here instead of -1, and servants and covenants are
                // not considered.
                TaskReward rewardcount = emperorTaskData[index].task_data.data_.data.rewards_;
                TaskRewardHelper reward = emperorTaskData[index].task_data.data_.rewards;
                List<TaskRewardItemHelper> items = reward.items_;
                int itemCount = 0;
                if (items.Count != 0)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (items[i].rewardItem != null)
                        {
                            if (items[i].condition != null)
                            {
                                if (!Convert.ToBoolean(items[i].condition.Execute(new EventParams())))
                                {
                                    continue;
                                }
                            }
                            itemCount = items[i].rewardItem.count_;
                            break;
                        }
                    }
                }
                else
                {
                    if (rewardcount.gold_ > 0)
                    {
                        itemCount = rewardcount.gold_;
                    }
                    else if (rewardcount.silver_ > 0)
                    {
                        itemCount = rewardcount.silver_;
                    }
                    else if (rewardcount.exp_ > 0)
                    {
                        itemCount = rewardcount.exp_;
                    }
                    else if (rewardcount.soul_ > 0)
                    {
                        itemCount = rewardcount.soul_;
                    }
                }

                ItemDataBase item = ItemFactory.CreateItem(_reward_data.class_id_, itemCount, _reward_data.quality_);
                UIManager.Show<ItemPopUpWindow>(new object[] { item, 2 });
            }
            else if (_reward_data.item_type_ == (short)ItemTypes.EQUIP)
            {
                // The equipment popup is built from the stored class ID and quality.
                ItemDataBase item = ItemFactory.CreateEquip(_reward_data.class_id_, _reward_data.quality_);

                UIManager.Show<EquipPopUpWindow>(new object[] { item, 2 });
            }
            else if (_reward_data.item_type_ == -1)
            {
                // 点击神兵，弹出神兵详细信息界面
                ServantItemData item = DefsHelper.ServantItemDataHelper.Create((short)_reward_data.class_id_);
                UIManager.Show<ServantPopupWindow>(new object[] { item, -1, -1 });
            }

        }
    }
}
