/*
 * Runs tutorial guides through one lazily created instance. RaiseGuide gathers guides for a
 * trigger type whose check passes into a pending list sorted by guide ID, and starts the first one
 * that still passes when no guide is running. A running guide walks its steps in order. Each step
 * runs its execute events, then waits for a notification whose monitor type is flagged, and its
 * complete condition and events, or NextStep, move to the next step or end the guide. Step state
 * lives in shared fields that InitStepData and InitGuideData reset between steps and between
 * guides.
 */
using UnityEngine;
using System.Collections.Generic;

using GameObj;
using GameObj.Configs;
using GameData;
using GameCommon;

using CoreSystem.Basis;
using CoreSystem.Assistant;
using CoreSystem.Asset;

using UserInterface.Basis;
using UserInterface.Data;

namespace UserInterface.Windows
{
    public class GuideManager
    {
        /// <summary>
        /// Backing field for Instance; it is created on first access and reused afterwards.
        /// </summary>
        private static GuideManager instance = null;
        /// <summary>
        /// One shared EventParams object is passed to every condition and event this manager
        /// executes.
        /// </summary>
        private EventParams eveParams = new EventParams();

        /// <summary>
        /// Set by StartGuide and cleared by InitGuideData; RaiseGuide only starts a guide while
        /// this is false.
        /// </summary>
        public bool isGuiding = false;

        /// <summary>
        /// Registry of enabled guide elements keyed by ElementID; on a duplicate ID the first
        /// element keeps the slot.
        /// </summary>
        private Map<int, GuideElementBase> mElementMap = new Map<int, GuideElementBase>();

        /// <summary>
        /// Ids of shown windows; showing the same id twice stores it twice, and each hide removes
        /// one occurrence.
        /// </summary>
        private List<int> mWindowMap = new List<int>();

        /// <summary>
        /// Pending guides with no repeated entry, kept in ascending guideID order after each
        /// RaiseGuide.
        /// </summary>
        private List<GuideDataHelper> mGuideList = new List<GuideDataHelper>();

        /// <summary>
        /// Guide being run, or null when none; NextStep and OnGuideError do nothing while it is
        /// null.
        /// </summary>
        private GuideDataHelper mCurGuideData = null;

        private int mCurGuideIndex = 0;

        /// <summary>
        /// Monitor flags for the current step; ResetMonitorType leaves exactly one entry and
        /// AddGuideMonitorType adds more.
        /// </summary>
        private Map<GuideMonitorType, bool> GuideMonitorMap = new Map<GuideMonitorType, bool>();

        /// <summary>
        /// Element ID the current step waits for under MT_DEFAULT; InitStepData sets it back to
        /// zero.
        /// </summary>
        private int defaultElemenetID = 0; 
        /// <summary>
        /// These seven fields are copied from the current step by StartGuideStep and cleared by
        /// InitStepData.
        /// </summary>
        private ExprBase executeConditions = null;
        private EventCall executeEvents = null;
        private ExprBase triggerConditions = null;
        private EventCall triggerEvents = null;
        private ExprBase completeConditions = null;
        private EventCall completeEvents = null;
        private List<GuideEffectDataHelper> mStepEffectData = null;

        public static GuideManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GuideManager();
                }

                return instance;
            }
        }

        public void ClearGuideList()
        {
            mGuideList.Clear();
        }
        /// <summary>
        /// Queues every matching guide that passes CheckGuideCondition, then, if no guide is
        /// running, starts the lowest-ID guide that still passes.
        /// </summary>
        public void RaiseGuide(sbyte triggerType)
        {
            LocalPlayer lp = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            // Nothing happens unless the current scene type equals 1.
            if (lp.CurrScene.GetSceneType() != 1)
            {
                return;
            }
            List<GuideDataHelper> lst = GuideCfgDataHelper.Instance.GetGuideList(triggerType);

            if (lst == null)
            {
                return;
            }
            DebugHelper.Log("开始检测引导类型……" + triggerType.ToString());
            GuideDataHelper item = null;
            for (int i = 0; i < lst.Count; i++)
            {
                item = lst[i];

                // Guides the player already finished, or whose condition is false, are not queued.
                if (!CheckGuideCondition(item))
                {
                    continue;
                }

                // The IndexOf check keeps a guide raised again from appearing twice in the queue.
                if (mGuideList.IndexOf(item) < 0)
                {
                    DebugHelper.Log("将引导添加进引导列表……");
                    mGuideList.Add(item);
                }
                else
                {
                    DebugHelper.Log("引导已经存在引导列表……");
                }
            }

            if (mGuideList.Count == 0)
            {
                return;
            }

            // Ascending by ID, so queued guides 12, 5 and 8 become 5, 8, 12 and guide 5 is tried
            // first.
            mGuideList.Sort(new System.Comparison<GuideDataHelper>(OnGuideListSort));

            DebugHelper.Log("引导列表排序完成……");

            // Builds a log line such as "5 - 8 - 12 - ".
            string str = string.Empty;
            for (int i = 0; i < mGuideList.Count; i++)
            {
                str += mGuideList[i].guideID.ToString();
                str += " - ";
            }

            DebugHelper.Log("引导顺序: " + str);

            // While a guide runs, new entries stay queued; OnGuideEnd takes them only when the
            // finished guide has excute_next_ set.
            if (!isGuiding)
            {
                DebugHelper.Log("当前引导状态……" + isGuiding);
                while (mGuideList.Count > 0)
                {
                    GuideDataHelper data = mGuideList[0];
                    DebugHelper.Log(" ===== " + mGuideList.Count);
                    DebugHelper.Log("移除引导数据 :" + data.guideID);
                    mGuideList.RemoveAt(0);
                    DebugHelper.Log(" ===== " + mGuideList.Count);
                    // The condition is checked again because state may have changed since queuing;
                    // entries that fail here are dropped from the queue.
                    if (CheckGuideCondition(data))
                    {
                        if (data.defData.close_all_window_)
                        {
                            UIManager.ClearRollback();
                            UIManager.HideGroup(UIWindowGroup.MsgBox);
                            UIManager.HideGroup(UIWindowGroup.Window);
                            UIManager.HideGroup(UIWindowGroup.Popup);
                        }

                        StartGuide(data);
                        // Only one guide starts; the rest stay queued.
                        return;
                    }
                }
            }
        }
        private int OnGuideListSort(GuideDataHelper a, GuideDataHelper b)
        {
            if (a.guideID > b.guideID)
            {
                return 1;
            }
            else if (a.guideID < b.guideID)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Makes the current step wait for the element with this ID. The lookup runs at once, and
        /// if the element is not registered yet, NotifyEnable repeats it while MT_DEFAULT is
        /// flagged.
        /// </summary>
        public void StartElementGuide(int id)
        {
            defaultElemenetID = id;
            ResetMonitorType(GuideMonitorType.MT_DEFAULT);
            CheckDefaultElementCondition();
        }
        /// <summary>
        /// Uses the string's hash code as the target ID and attaches a DynamicGuideElement to go. A
        /// null go returns before any state changes.
        /// </summary>
        public void StartElementGuide(string idString, GameObject go)
        {
            if(go == null)
            {
                return;
            }

            defaultElemenetID = idString.GetHashCode();
            ResetMonitorType(GuideMonitorType.MT_DEFAULT);
            DynamicGuideElement sc = go.AddComponent<DynamicGuideElement>();
            sc.InitDynamicGuideElement(idString);
        }

        /// <summary>
        /// Jumps to guide id in place of the current one. If the guide is unknown or its condition
        /// is false, the current guide only advances one step. Unlike CheckGuideCondition, no
        /// finished-guide check is made here.
        /// </summary>
        public void ExecuteNextGuide(int id)
        {
            GuideDataHelper data = GuideCfgDataHelper.Instance.Get(id);
            if (data == null)
            {
                NextStep();
                return;
            }
            else if (data.guideCondition != null)
            {
                if (!System.Convert.ToBoolean(data.guideCondition.Execute(eveParams)))
                {
                    NextStep();
                    return;
                }
            }
            StartGuide(data);
        }
        public void ExcuteNextStep()
        {
            NextStep();
        }
        
        /// <summary>
        /// Resets all guide and step state, then runs step 0 once OpGuideWindow is visible.
        /// </summary>
        private void StartGuide(GuideDataHelper data)
        {
            DebugHelper.Log("执行引导 ID " + data.guideID);
            InitGuideData();
            isGuiding = true;
            mCurGuideData = data;
            OpGuideWindow window = UIManager.Window<OpGuideWindow>();
            // If the window is absent or hidden, it is shown and step 0 starts from its
            // PostShowEvent; otherwise step 0 starts at once.
            if (window == null || (window != null && !window.IsShow()))
            {
                UIManager.Show<OpGuideWindow>((wind, obj) =>
                {
                    // Declared before assignment so the handler can remove itself, which makes it
                    // fire only once.
                    DefaultHandler winPostShowEvent = null;
                    winPostShowEvent = () =>
                    {
                        wind.PostShowEvent -= winPostShowEvent;
                        StartGuideStep(0);
                    };

                    wind.PostShowEvent += winPostShowEvent;
                });
            }
            else
            {
                StartGuideStep(0);
            }
        }
        /// <summary>
        /// Loads step index of mCurGuideData into the shared fields; the index must be within
        /// guideSteps.
        /// </summary>
        private void StartGuideStep(int index)
        {
            DebugHelper.Log("执行引导步骤:" + index);
            InitStepData();
            mCurGuideIndex = index;
            executeConditions = mCurGuideData.guideSteps[index].executeConditions;
            executeEvents = mCurGuideData.guideSteps[index].executeEvents;

            // A null execute condition counts as passed; a false one skips this step through
            // NextStep.
            if (executeConditions == null
                || (executeConditions != null && System.Convert.ToBoolean(executeConditions.Execute(eveParams)))
                )
            {
                // With no execute events, the trigger, complete and effect fields are not loaded
                // and stay null.
                if(executeEvents == null)
                {
                    return;
                }
                triggerConditions = mCurGuideData.guideSteps[index].triggerConditions;
                triggerEvents = mCurGuideData.guideSteps[index].triggerEvents;
                completeConditions = mCurGuideData.guideSteps[index].completeConditions;
                completeEvents = mCurGuideData.guideSteps[index].completeEvents;
                mStepEffectData = mCurGuideData.guideSteps[index].stepEffects;
                // The fields are filled before the events run, so any call the events make back
                // into this manager sees this step's data.
                executeEvents.Execute(eveParams);
            }
            else
            {
                // Skipping recurses through NextStep, so several consecutive skipped steps nest
                // calls.
                NextStep();
            }
        }
        /// <summary>
        /// Advances to the step after mCurGuideIndex or ends the guide. For example, with 3 steps
        /// and index 2, the next index is 3, which is not below 3, so OnGuideEnd runs.
        /// </summary>
        private void NextStep()
        {
            int index = mCurGuideIndex + 1;

            if (mCurGuideData == null)
            {
                return;
            }

            if (mCurGuideData.guideSteps.Count > index)
            {
                StartGuideStep(index);
            }
            else
            {
                OnGuideEnd();
            }
        }
        /// <summary>
        /// Needs mCurGuideData to be non-null; both callers check this. With excute_next_ set, it
        /// starts the first queued guide that passes, and windows are always closed here, unlike in
        /// RaiseGuide.
        /// </summary>
        private void OnGuideEnd()
        {
            if (mCurGuideData.defData.excute_next_)
            {
                while (mGuideList.Count != 0)
                {
                    GuideDataHelper data = mGuideList[0];
                    mGuideList.RemoveAt(0);
                    if (CheckGuideCondition(data))
                    {
                        UIManager.ClearRollback();
                        UIManager.HideGroup(UIWindowGroup.MsgBox);
                        UIManager.HideGroup(UIWindowGroup.Window);
                        UIManager.HideGroup(UIWindowGroup.Popup);

                        StartGuide(data);
                        return;
                    }
                }
            }

            // Reached when no follow-up guide starts; clears all state and hides the guide window.
            InitGuideData();

            UIManager.Hide<OpGuideWindow>();
        }

        /// <summary>
        /// Ignored when no guide runs; otherwise logs str and ends the guide, which may chain into
        /// a queued guide.
        /// </summary>
        public void OnGuideError(string str)
        {
            if(mCurGuideData == null)
            {
                return;
            }
            DebugHelper.LogWarning(str);
            OnGuideEnd();
        }

        /// <summary>
        /// Leaves only MT_NONE flagged, so notification handlers ignore events until a step flags a
        /// type again.
        /// </summary>
        private void InitStepData()
        {
            ResetMonitorType(GuideMonitorType.MT_NONE);
            defaultElemenetID = 0;
            executeConditions = null;
            executeEvents = null;
            triggerConditions = null;
            triggerEvents = null;
            completeConditions = null;
            completeEvents = null;
            mStepEffectData = null;
        }
        private void InitGuideData()
        {
            isGuiding = false;
            InitStepData();
            mCurGuideIndex = 0;
            mCurGuideData = null;
        }

        /// <summary>
        /// Registers element under its ElementID; a duplicate ID is logged with both object names
        /// and the new element is not stored. MT_ELEMENT_ENABLE takes priority over the MT_DEFAULT
        /// lookup.
        /// </summary>
        public void NotifyEnable(GuideElementBase element)
        {
            GuideElementBase temp = null;
            if (mElementMap.TryGetValue(element.ElementID, out temp))
            {
                DebugHelper.LogWarning("引导组件ID设置错误，出现相同的组件ID：" + temp.gameObject.name + " " + element.gameObject.name);
            }
            else
            {
                mElementMap.Add(element.ElementID, element);
            }

            if (HasMonitorType(GuideMonitorType.MT_ELEMENT_ENABLE))
            {
                CheckCompleteCondition();
            }
            else if (HasMonitorType(GuideMonitorType.MT_DEFAULT))
            {
                CheckDefaultElementCondition();
            }
        }
        /// <summary>
        /// Removal is by ID only, so disabling any element with that ID drops the stored entry.
        /// </summary>
        public void NotifyDisable(GuideElementBase element)
        {
            mElementMap.Remove(element.ElementID);
            if (HasMonitorType(GuideMonitorType.MT_ELEMENT_DISABLE))
            {
                CheckCompleteCondition();
            }
        }
        public void OnWindowShow(int name)
        {
            mWindowMap.Add(name);
            if (HasMonitorType(GuideMonitorType.MT_WINDOW_SHOW))
            {
                CheckCompleteCondition();
            }
        }
        public void OnWindowHide(int name)
        {
            mWindowMap.Remove(name);
            if (HasMonitorType(GuideMonitorType.MT_WINDOW_HIDE))
            {
                CheckCompleteCondition();
            }
        }

        /// <summary>
        /// The handlers below only act when their monitor type is flagged. Many of them go through
        /// CheckCompleteCondition, which applies the step's complete condition.
        /// </summary>
        public void OnTaskStateChange()
        {
            if (HasMonitorType(GuideMonitorType.MT_TASKSTATE_CHANGE))
            {
                CheckCompleteCondition();
            }
        }

        public void OnEquipmentChange()
        {
            if (HasMonitorType(GuideMonitorType.MT_EQUIPMENT_CHANGE))
            {
                CheckCompleteCondition();
            }
        }
        /// <summary>
        /// Unlike CheckCompleteCondition, this path ignores completeConditions; flags are cleared
        /// first so a repeated notification does nothing.
        /// </summary>
        public void OnLevelUpEquipment()
        {
            if (HasMonitorType(GuideMonitorType.MT_LEVLEUP_EQUIPMENT))
            {
                ResetMonitorType(GuideMonitorType.MT_NONE);
                if (completeEvents != null)
                {    
                    completeEvents.Execute(eveParams);
                }
                else
                {
                    NextStep();
                }
            }
        }
        public void OnMissionTalkEnd()
        {
            if (HasMonitorType(GuideMonitorType.MT_MISSIONTALK_END))
            {
                CheckCompleteCondition();
            }
        }

        public void OnToolBarUnfold()
        {
            if (HasMonitorType(GuideMonitorType.MT_TOOLBAR_UNFOLD))
            {
                CheckCompleteCondition();
            }
        }

        /// <summary>
        /// Completes the step without evaluating completeConditions, like OnLevelUpEquipment.
        /// </summary>
        public void OnRecruitComplete()
        {
            if (HasMonitorType(GuideMonitorType.MT_RECRUIT_COMPLETE))
            {
                ResetMonitorType(GuideMonitorType.MT_NONE);
                if (completeEvents != null)
                {
                    completeEvents.Execute(eveParams);
                }
                else
                {
                    NextStep();
                }
            }
        }
        public void OnEquipFightServantComplete()
        {
            if (HasMonitorType(GuideMonitorType.MT_EQUIP_FIGHT_SERVANT))
            {
                CheckCompleteCondition();
            }
        }
        public void OnEquipAssistServantComplete()
        {
            if (HasMonitorType(GuideMonitorType.MT_EQUIP_ASSIST_SERVANT))
            {
                CheckCompleteCondition();
            }
        }
        /// <summary>
        /// Completes the step without evaluating completeConditions.
        /// </summary>
        public void OnServantBreachComplete()
        {
            if (HasMonitorType(GuideMonitorType.MT_SERVANT_BREACH_COMPLETE))
            {
                ResetMonitorType(GuideMonitorType.MT_NONE);
                if (completeEvents != null)
                {
                    completeEvents.Execute(eveParams);
                }
                else
                {
                    NextStep();
                }
            }
        }
        /// <summary>
        /// Completes the step without evaluating completeConditions.
        /// </summary>
        public void OnEquipBreachComplete()
        {
            if (HasMonitorType(GuideMonitorType.MT_EQUIP_BREACH_COMPLETE))
            {
                ResetMonitorType(GuideMonitorType.MT_NONE);
                if (completeEvents != null)
                {
                    completeEvents.Execute(eveParams);
                }
                else
                {
                    NextStep();
                }
            }
        }
        /// <summary>
        /// Completes the step without evaluating completeConditions.
        /// </summary>
        public void OnServantSkillLevelUpComplete()
        {
            if (HasMonitorType(GuideMonitorType.MT_SERVANT_SKILL_LEVEL_UP_COMPLETE))
            {
                ResetMonitorType(GuideMonitorType.MT_NONE);
                if (completeEvents != null)
                {
                    completeEvents.Execute(eveParams);
                }
                else
                {
                    NextStep();
                }
            }
        }
        /// <summary>
        /// Completes the step without evaluating completeConditions.
        /// </summary>
        public void OnHegemonyBuildingLevelUpComplete()
        {
            if (HasMonitorType(GuideMonitorType.MT_HEGEMONY_BUILDING_LEVEL_UP_COMPLETE))
            {
                ResetMonitorType(GuideMonitorType.MT_NONE);
                if (completeEvents != null)
                {
                    completeEvents.Execute(eveParams);
                }
                else
                {
                    NextStep();
                }
            }
        }
        /// <summary>
        /// Completes the step without evaluating completeConditions.
        /// </summary>
        public void OnHegemonyMatchingComplete()
        {
            if (HasMonitorType(GuideMonitorType.MT_HEGEMONY_MATCHING_COMPLETE))
            {
                ResetMonitorType(GuideMonitorType.MT_NONE);
                if (completeEvents != null)
                {
                    completeEvents.Execute(eveParams);
                }
                else
                {
                    NextStep();
                }
            }
        }

        /// <summary>
        /// Trigger events run when there is no trigger condition or it is true. The completion
        /// check runs either way, so a click can finish a step even when the trigger fails.
        /// </summary>
        public void NotifyClick()
        {
            if (triggerConditions == null)
            {
                if (triggerEvents != null)
                {
                    triggerEvents.Execute(eveParams);
                }
            }
            else if (System.Convert.ToBoolean(triggerConditions.Execute(eveParams)))
            {
                if (triggerEvents != null)
                {
                    triggerEvents.Execute(eveParams);
                }
            }

            CheckCompleteCondition();
        }
        /// <summary>
        /// A null complete condition counts as met. On success the flags are cleared so later
        /// notifications are ignored, then the complete events run, or the guide advances when
        /// there are none.
        /// </summary>
        private bool CheckCompleteCondition()
        {
            if (completeConditions != null)
            {
                if (!System.Convert.ToBoolean(completeConditions.Execute(eveParams)))
                {
                    return false;
                }
            }

            ResetMonitorType(GuideMonitorType.MT_NONE);

            if (completeEvents != null)
            {
                completeEvents.Execute(eveParams);
            }
            else
            {
                NextStep();
            }
            return true;
        }
        /// <summary>
        /// On a hit it clears the flags, starts that element's guide and refreshes OpGuideWindow
        /// with the element and the step effects. On a miss MT_DEFAULT stays flagged so
        /// NotifyEnable can retry.
        /// </summary>
        private bool CheckDefaultElementCondition()
        {
            GuideElementBase temp = null;
            if (mElementMap.TryGetValue(defaultElemenetID, out temp))
            {
                ResetMonitorType(GuideMonitorType.MT_NONE);
                temp.StartGuide();
                UIManager.Refresh<OpGuideWindow>(temp, mStepEffectData);
                return true;
            }
            return false;
        }
        /// <summary>
        /// False when the local player already finished the guide or its condition is false; a null
        /// condition passes.
        /// </summary>
        private bool CheckGuideCondition(GuideDataHelper data)
        {
            LocalPlayer lp = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (lp.IsGuideEnd(data.guideID))
            {
                return false;
            }
            if (data.guideCondition != null)
            {
                if (!System.Convert.ToBoolean(data.guideCondition.Execute(eveParams)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces every flag with a single entry for type.
        /// </summary>
        private void ResetMonitorType(GuideMonitorType type)
        {
            GuideMonitorMap.Clear();
            GuideMonitorMap.Add(type, true);
        }

        /// <summary>
        /// Adds a flag without clearing others, so a step can wait on several types; any sbyte
        /// value is cast to GuideMonitorType unchanged.
        /// </summary>
        public void AddGuideMonitorType(sbyte type)
        {
            if (GuideMonitorMap.ContainsKey((GuideMonitorType)type))
            {
                GuideMonitorMap[(GuideMonitorType)type] = true;
            }
            else
            {
                GuideMonitorMap.Add((GuideMonitorType)type, true);
            }
        }

        /// <summary>
        /// A type with no entry reads as false.
        /// </summary>
        private bool HasMonitorType(GuideMonitorType type)
        {
            if (GuideMonitorMap.ContainsKey(type))
            {
                return GuideMonitorMap[type];
            }

            return false;
        }

        /// <summary>
        /// Linear search over mWindowMap for a shown window id.
        /// </summary>
        public bool HasOpenWindow(int id)
        {
            for (int i = 0; i < mWindowMap.Count; i++)
            {
                if (mWindowMap[i] == id)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
