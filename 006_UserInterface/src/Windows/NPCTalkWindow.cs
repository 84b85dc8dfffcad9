/*
 * Shows a conversation with an NPC, driven by an NPCTalkWindowData request carrying NPC, talk and
 * box ids. OnRefresh sets the NPC name and loads the portrait, then looks up the talk config and
 * one of its boxes. Box style 0 fills the talk panel: pooled list slots bound to button elements
 * and to task-item elements that pass TaskListItemCondition. Box style 1 fills the task panel:
 * description, reward items, exp, silver and gold labels, and one operation button. The talk's
 * sound path is stored in refresh, played in OnPreShow and cleared after hiding. The guide system
 * is told when the window shows and hides, and can find buttons through DoSearch.
 */
using Data;
using System;
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameObj;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using TalkElementTypes = Data.TalkElementTypes;

namespace UserInterface.Windows
{
    /// <summary>
    /// 用于描述NPC谈话的数据
    /// </summary>
    public struct NPCTalkWindowData
    {
        /// <summary>
        /// When NpcID equals this value, OnRefresh skips the NPC name and portrait.
        /// </summary>
        public static short NULL_NPC = -1;

        public NPCTalkWindowData(short npcId, int talkId, int boxId)
        {
            NpcID = npcId;
            TalkID = talkId;
            BoxID = boxId;
        }

        public short NpcID { get; private set; }
        public int TalkID { get; private set; }
        public int BoxID { get; private set; }
    }

    [AddComponentMenu("SylaNo/UIWindows/NPCTalkWindow")]
    public class NPCTalkWindow : UIWindow
    {
        /// <summary>
        /// Empty shared base for the two serializable panel classes below.
        /// </summary>
        [Serializable]
        class ComponentBase
        {
        }

        [Serializable]
        class TalkComponent : ComponentBase
        {
            [SerializeField]
            GameObject _mainGo = null;
            [SerializeField]
            UILabel _talkLabel = null;
            [SerializeField]
            GameObject _talkListGo = null;

            /// <summary>
            /// Slots are collected once. The data list is rebuilt on each SetTalkData, and slot i
            /// shows entry i.
            /// </summary>
            List<TalkListItem> _talkList = new List<TalkListItem>();
            List<TalkListItemData> _talkListData = new List<TalkListItemData>();

            /// <summary>
            /// Guide调用
            /// </summary>
            public UnityEngine.GameObject GetTaskGuideGo(short taskId)
            {
                // Returns the first active slot bound to the given task id, or null if none
                // matches.
                for (int i = 0; i < _talkList.Count; i++)
                {
                    if (!_talkList[i].gameObject.activeSelf)
                    {
                        continue;
                    }

                    if (_talkList[i]._taskID != taskId)
                    {
                        continue;
                    }

                    return _talkList[i].gameObject;
                }

                return null;
            }

            /// <summary>
            /// Guide调用
            /// </summary>
            public UnityEngine.GameObject GetTaskBtnGuideGo(short id)
            {
                // The id is used directly as a slot index. Null is returned past the end or for an
                // inactive slot.
                if (id >= _talkList.Count)
                {
                    return null;
                }

                if (!_talkList[id].gameObject.activeSelf)
                {
                    return null;
                }

                return _talkList[id].gameObject;
            }

            public bool InitTalkComponent()
            {
                // true includes inactive slots, so the pool contains every slot placed under
                // _talkListGo.
                TalkListItem[] talkList = _talkListGo.gameObject.GetComponentsInChildren<TalkListItem>(true);
                _talkList.AddRange(talkList);
                return true;
            }

            public void SetTalkData(TalkBoxHelper boxData)
            {
                // Cleared first so entries from the previously shown box do not carry over.
                _talkListData.Clear();

                // Element groups are handled in the dictionary's key order. Task groups are only
                // logged and keys not listed in the switch are ignored.
                foreach (sbyte key in boxData.elementsHelper.Keys)
                {
                    switch ((TalkElementTypes)key)
                    {
                        case TalkElementTypes.Btn:
                            AnalyzeBtnElement(boxData.elementsHelper[key].lst);
                            break;

                        case TalkElementTypes.Context:
                            AnalyzeContextElement(boxData.elementsHelper[key].lst);
                            break;

                        case TalkElementTypes.TaskItem:
                            AnalyzeTaskItemElement(boxData.elementsHelper[key].lst);
                            break;

                        case TalkElementTypes.Task:
                            DebugHelper.LogWarning("TalkInfoComponent 中解析到 不在使用中的 TalkElementTypes ： " + key);
                            break;
                    }
                }

                // Runs after every group is parsed, so slot order follows the order in which
                // entries were added.
                SetTalkListItemData();
            }

            public void ShowTalk()
            {
                if (!_mainGo.activeSelf)
                {
                    _mainGo.SetActive(true);
                }
            }

            public void HideTalk()
            {
                if (_mainGo.activeSelf)
                {
                    _mainGo.SetActive(false);
                }
            }

            /// <summary>
            /// 解析Button类型的节点,如果有,存入_talkListData
            /// </summary>
            void AnalyzeBtnElement(List<TalkElementBase> elems)
            {
                for (int i = 0; i < elems.Count; i++)
                {
                    TalkElementBtn btn = elems[i] as TalkElementBtn;
                    _talkListData.Add(new TalkListItemData(TalkElementTypes.Btn, btn));
                }
            }

            void AnalyzeContextElement(List<TalkElementBase> elems)
            {
                for (int i = 0; i < elems.Count; i++)
                {
                    TalkElementContext context = elems[i] as TalkElementContext;
                    // Each context element overwrites the label, so the last one wins.
                    _talkLabel.text = context.text;
                }
            }

            /// <summary>
            /// Filter for task items; it returns true to keep one. OnInitialized sets it to
            /// TaskListItemCondition.
            /// </summary>
            public Param1ReturnHandler<TalkElementTaskItem, bool> TaskListItemConditionHandle;

            void AnalyzeTaskItemElement(List<TalkElementBase> elems)
            {
                for (int i = 0; i < elems.Count; i++)
                {
                    TalkElementTaskItem task = elems[i] as TalkElementTaskItem;

                    // Without a filter the loop stops at once, so no task items are listed.
                    if (TaskListItemConditionHandle == null)
                    {
                        return;
                    }

                    // A rejected item takes no slot, so later items move up.
                    if (!TaskListItemConditionHandle(task))
                    {
                        continue;
                    }

                    _talkListData.Add(new TalkListItemData(TalkElementTypes.TaskItem, task));
                }
            }

            void SetTalkListItemData()
            {
                // With 5 slots and 3 entries, slots 0–2 are bound and shown, and slots 3–4 are
                // hidden. Entries beyond the slot count are dropped.
                for (int i = 0; i < _talkList.Count; i++)
                {
                    if (_talkListData.Count > i)
                    {
                        _talkList[i].SetItemData(_talkListData[i]);
                        _talkList[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        _talkList[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Panel used for box style 1. It shows a single task with its rewards and one bound
        /// operation button.
        /// </summary>
        [Serializable]
        class TaskConponent : ComponentBase
        {
            [SerializeField]
            GameObject _mainGo = null;
            [SerializeField]
            UILabel _talkLabel = null;
            [SerializeField]
            UITable _itemTable = null;
            [SerializeField]
            UITable _rewardTable;
            [SerializeField]
            UILabel _expLabel;
            [SerializeField]
            UILabel _silverLabel;
            [SerializeField]
            UILabel _goldLabel;
            [SerializeField]
            GameObject _labelBtnGo = null;

            List<UIGridItem> _awardItems = new List<UIGridItem>();
            TalkListItem _talkListItem = null;

            /// <summary>
            /// Returned by DoSearch for the "OpButton" guide lookup.
            /// </summary>
            public UnityEngine.GameObject TaskOpButton
            {
                get
                {
                    return _labelBtnGo;
                }
            }

            public bool InitTaskComponent()
            {
                if (_itemTable != null)
                {
                    // Includes inactive reward slots. SetAwardsItem activates the ones it fills.
                    UIGridItem[] items = _itemTable.gameObject.GetComponentsInChildren<UIGridItem>(true);
                    _awardItems.AddRange(items);
                    _itemTable.Reposition();
                }

                if (_labelBtnGo != null)
                {
                    // The operation button's TalkListItem is bound by AnalyzeTaskElement or
                    // AnalyzeBtnElement.
                    _talkListItem = _labelBtnGo.gameObject.GetComponent<TalkListItem>();
                }

                return true;
            }

            public void SetTaskData(UIWindow win, TalkBoxHelper boxData)
            {
                // Emptied first so AnalyzeTaskElement can tell whether a context element has
                // already supplied text. A context group handled after the task group still
                // overwrites the task description.
                _talkLabel.text = string.Empty;
                foreach (sbyte key in boxData.elementsHelper.Keys)
                {
                    switch ((TalkElementTypes)key)
                    {
                        case TalkElementTypes.Context:
                            AnalyzeContextElement(boxData.elementsHelper[key].lst);
                            break;

                        case TalkElementTypes.Task:
                            AnalyzeTaskElement(win, boxData.elementsHelper[key].lst);
                            break;

                        case TalkElementTypes.Btn:
                            AnalyzeBtnElement(boxData.elementsHelper[key].lst);
                            break;
                    }
                }
            }

            /// <summary>
            /// Builds the panel straight from task config. It always sets the description and does
            /// not bind the operation button.
            /// </summary>
            public void SetTaskData(UIWindow win, TaskDataHelper taskData)
            {
                SetAwardsItem(win, taskData.rewards.items_);
                SetAwardsText(taskData.data.rewards_.exp_, taskData.data.rewards_.silver_, taskData.data.rewards_.gold_);
                _talkLabel.text = taskData.data.desc_;
            }

            public void ShowTask()
            {
                if (!_mainGo.activeSelf)
                {
                    _mainGo.SetActive(true);
                }
            }

            public void HideTask()
            {
                if (_mainGo.activeSelf)
                {
                    _mainGo.SetActive(false);
                }
            }

            void SetAwardsText(int exp, int silver, int gold)
            {
                // A zero amount becomes an empty string, which hides that reward's row. For exp 0
                // and silver 150, only the silver row shows "150".
                string expStr = exp == 0 ? string.Empty : exp.ToString();
                SetAwardText(_expLabel, expStr);
                string silverStr = silver == 0 ? string.Empty : silver.ToString();
                SetAwardText(_silverLabel, silverStr);
                string goldStr = gold == 0 ? string.Empty : gold.ToString();
                SetAwardText(_goldLabel, goldStr);
                // The reward table is laid out again so hidden rows leave no gaps.
                _rewardTable.Reposition();
            }

            void SetAwardText(UILabel lable, string str)
            {
                lable.text = str;
                bool enable = str == string.Empty ? false : true;
                // The label's parent object is toggled, so the whole row hides, not just the text.
                lable.transform.parent.gameObject.SetActive(enable);
            }

            /// <summary>
            /// Rewards fill slots in order, skipping any whose condition evaluates to false, until
            /// the slots run out. With 4 rewards, the second failing, and 3 slots, rewards 1, 3 and
            /// 4 land in slots 0–2.
            /// </summary>
            void SetAwardsItem(UIWindow win, List<TaskRewardItemHelper> items)
            {
                int itemIndex = 0;

                for (int i = 0; i < items.Count && itemIndex < _awardItems.Count; i++)
                {
                    if (items[i].condition != null)
                    {
                        if (!Convert.ToBoolean(items[i].condition.Execute(new GameObj.Configs.EventParams())))
                        {
                            continue;
                        }
                    }

                    _awardItems[itemIndex].SetWindow(win);
                    // The reward count is narrowed to short for ItemFactory.CreateItem.
                    _awardItems[itemIndex].ShowItemInfo(GameObj.Assistant.ItemFactory.CreateItem(items[i].rewardItem.class_id_, (short)items[i].rewardItem.count_, items[i].rewardItem.quality_), 9);
                    _awardItems[itemIndex].gameObject.SetActive(true);
                    itemIndex++;
                }

                // Slots left over after filling are hidden.
                for (int i = itemIndex; i < _awardItems.Count; i++)
                {
                    _awardItems[i].gameObject.SetActive(false);
                }

                // Marks the item table to lay itself out again on its next update.
                _itemTable.repositionNow = true;
            }

            void AnalyzeContextElement(List<TalkElementBase> elems)
            {
                for (int i = 0; i < elems.Count; i++)
                {
                    TalkElementContext context = elems[i] as TalkElementContext;
                    _talkLabel.text = context.text;
                }
            }

            /// <summary>
            /// Only the first task with a valid config is used; the method returns after binding
            /// it. Ids missing from config are logged and skipped.
            /// </summary>
            void AnalyzeTaskElement(UIWindow win, List<TalkElementBase> elems)
            {
                for (int i = 0; i < elems.Count; i++)
                {
                    TalkElementTask task = elems[i] as TalkElementTask;
                    TaskDataHelper taskData = TaskCfgHelper.Instance.Get(task.taskID);

                    if (taskData == null)
                    {
                        DebugHelper.LogException(new Exception("TaskInfoComponent 任务配置TaskID 错误" + task.taskID));
                        continue;
                    }

                    SetAwardsItem(win, taskData.rewards.items_);
                    SetAwardsText(taskData.data.rewards_.exp_, taskData.data.rewards_.silver_, taskData.data.rewards_.gold_);

                    // The task description is used only when no context element filled the label
                    // earlier.
                    if (_talkLabel.text == string.Empty)
                    {
                        _talkLabel.text = taskData.data.desc_;
                    }

                    _talkListItem.SetItemData(new TalkListItemData(TalkElementTypes.Task, task));
                    return;
                }

            }

            /// <summary>
            /// Every button overwrites the single operation button's data, so the last one wins. It
            /// can also replace a task binding made earlier in the same box.
            /// </summary>
            void AnalyzeBtnElement(List<TalkElementBase> elems)
            {
                for (int i = 0; i < elems.Count; i++)
                {
                    TalkElementBtn btn = elems[i] as TalkElementBtn;
                    _talkListItem.SetItemData(new TalkListItemData(TalkElementTypes.Btn, btn));
                }
            }
        }

        [SerializeField]
        UITexture _npcHead = null;
        [SerializeField]
        UILabel _npcName = null;
        [SerializeField]
        GameObject _closeBtn = null;
        [SerializeField]
        TaskConponent _taskComponent = null;
        [SerializeField]
        TalkComponent _talkComponent = null;

        /// <summary>
        /// Set in OnRefresh and played in OnPreShow, so refresh must happen before the window
        /// shows. OnPostHide clears it.
        /// </summary>
        string _soundPath = string.Empty;
        string _headPath = "Textures/UI/Head/";

        /// <summary>
        /// Hash of a fixed string, passed to GuideManager on both show and hide so the two calls
        /// match.
        /// </summary>
        int WINDOW_ID = "NPCTalkWindow".GetHashCode();

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            _taskComponent.InitTaskComponent();
            _talkComponent.InitTalkComponent();

            // The talk panel's task items are filtered by TaskListItemCondition.
            _talkComponent.TaskListItemConditionHandle = TaskListItemCondition;

            UIEventListener.Get(_closeBtn.gameObject).onClick = OnCloseBtnClick;
            return base.OnInitialized();
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
        }

        protected override void OnRefresh()
        {
            // requestData must hold an NPCTalkWindowData; unboxing anything else throws.
            NPCTalkWindowData data = (NPCTalkWindowData)requestData;

            if (data.NpcID != NPCTalkWindowData.NULL_NPC)
            {
                NpcClassData npcData = NpcCfgHelper.Instance.Get(data.NpcID);
                if (npcData != null)
                {
                    _npcName.text = npcData.name_;

                    // Path is _headPath plus the portrait entry from HeadResCfgHelper. The texture
                    // is assigned in the callback once loading completes after BeginLoad.
                    string path = _headPath + HeadResCfgHelper.Instance.Get(npcData.portrait_id_);
                    RequestLoad(path, 1, (args) =>
                    {
                        _npcHead.mainTexture = args.source as Texture;
                    });
                    BeginLoad();
                }
                else
                {
                    DebugHelper.Log("NPC 数据错误，找不到NPC + " + data.NpcID);
                }
            }

            TalkDataHelper talkData = TalkCfgHelper.Instance.Get(data.TalkID);
            if (talkData == null)
            {
                // A missing talk or box returns before base.OnRefresh and leaves both panels as
                // they were.
                return;
            }

            _soundPath = talkData.data.sound_path_;

            TalkBoxHelper boxData = talkData.Get(data.BoxID);
            if (boxData == null)
            {
                return;
            }

            // Style 0 shows the talk panel and style 1 the task panel. Any other style changes
            // neither panel.
            if (boxData.data.style_ == 0)
            {
                _taskComponent.HideTask();
                _talkComponent.SetTalkData(boxData);
                _talkComponent.ShowTalk();
            }
            else if (boxData.data.style_ == 1)
            {
                _talkComponent.HideTalk();
                _taskComponent.SetTaskData(this, boxData);
                _taskComponent.ShowTask();
            }

            base.OnRefresh();
        }

        protected override void OnPreShow()
        {
            // No sound plays unless the last refresh found a non-empty path.
            if (!string.IsNullOrEmpty(_soundPath))
            {
                UISoundManager.Instance.PlaySound(_soundPath, 1.0f, 1.0f, null);
            }

            base.OnPreShow();
        }

        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(WINDOW_ID);
            base.OnPostShow();
        }

        protected override void OnPreHide()
        {
            base.OnPreHide();
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(WINDOW_ID);
            _soundPath = string.Empty;
            base.OnPostHide();
        }

        protected override UnityEngine.Transform DoSearch(string conditionType, object conditionValue)
        {
            // Guide lookups: "TalkLink" finds a slot by index, "TaskLink" finds a slot by task id,
            // and "OpButton" returns the task panel's button. Convert.ToInt16 throws for values it
            // cannot convert. Other types go to the base search.
            switch (conditionType)
            {
                case "TalkLink":
                    {
                        GameObject talkGo = _talkComponent.GetTaskBtnGuideGo(Convert.ToInt16(conditionValue));
                        return talkGo == null ? null : talkGo.transform;
                    }
                case "TaskLink":
                    {
                        GameObject taskGo = _talkComponent.GetTaskGuideGo(Convert.ToInt16(conditionValue));
                        return taskGo == null ? null : taskGo.transform;
                    }
                case "OpButton":
                    return _taskComponent.TaskOpButton.transform;
                default:
                    return base.DoSearch(conditionType, conditionValue);
            }
        }

        /// <summary>
        /// 谈话面板上的按钮是否应该取隐藏
        /// </summary>
        private bool TaskListItemCondition(TalkElementTaskItem taskItem)
        {
            // Despite the summary above, this returns true to keep a task item and false to drop
            // it. With no scene provider or local player, everything is dropped.
            if (DataProvider.SceneObjProvider == null)
            {
                return false;
            }

            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (player == null)
            {
                return false;
            }

            // 任务是否完成
            if (player.HasDelivered(taskItem.taskID))
            {
                // Tasks already delivered are dropped.
                return false;
            }

            // 是否有任务
            if (player.CheckObtainTask(taskItem.taskID) != 0)
            {
                // Any non-zero result from CheckObtainTask drops the item.
                return false;
            }

            if (taskItem.conditions != null)
            {
                EventParams eventParams = new GameObj.Configs.EventParams();
                // The item's own conditions decide last. Items without conditions are kept.
                return Convert.ToBoolean(taskItem.conditions.Execute(eventParams));
            }

            return true;
        }

        private void OnCloseBtnClick(GameObject go)
        {
        }
    }
}
