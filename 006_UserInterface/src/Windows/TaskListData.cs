/*
 * Builds what a task list row shows: the task id, its config record, its state, an icon, and two
 * parallel string lists with one target description and one progress label per task condition.
 * Both constructors get a condition list and pass it to GetTargetLabel. GetTargetLabel switches on
 * each condition's type to a per-type builder. Each builder fills a localized template's numbered
 * placeholders and hands the result to GetTargetAndRate. Progress comes from server count info
 * keyed by the condition's track key when that map is supplied, and otherwise from the required
 * amount alone. LoadIcon is separate: it fetches the icon texture through AssetManager's loaded
 * event and caches it in icon_.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameObj.Configs;
using TControlCondition = Data.TaskConditionTypes;



namespace UserInterface.Windows
{

    /// <summary>
    /// 任务显示信息
    /// </summary>
	public class TaskListData
	{
        /// <summary>
        /// Builds an entry from a config record with no server progress. It passes a null count map
        /// and ismax true, so every builder that goes through GetTargetAndRate shows its
        /// requirement as already met. For example, a required count of 5 becomes "5 / 5" in the
        /// complete colour.
        /// </summary>
        public TaskListData(TaskDataHelper task, sbyte state)
        {
            // task.data is read before anything is checked, so task must be non-null here.
            id_ = task.data.id_;
            data_ = task;
            state_ = state;
            // Starting with a null texture makes the first LoadIcon call start an asset load
            // instead of reusing a cached one.
            icon_ = null;

            // Index 0 holds the target texts and index 1 the progress texts; both have one entry
            // per condition, in the order of task.conditions.
            List<string>[] strs = GetTargetLabel(task.conditions, null, true);
            target_ = strs[0];
            rate_ = strs[1];
        }

        /// <summary>
        /// Builds an entry from a server state record. The condition list is found by looking up
        /// the task id in the task config, and progress comes from the record's count map.
        /// </summary>
        public TaskListData(TaskStateInfo stateInfo)
        {
            id_ = stateInfo.task_id_;
            state_ = stateInfo.state_;            

            //目标条件信息
            data_ = GameObj.Configs.TaskCfgHelper.Instance.Get(id_);
            // When the id has no config entry, the constructor returns after logging, so data_,
            // target_ and rate_ stay null. LoadIcon tests data_ for this case; anything reading
            // target_ or rate_ gets null.
            if(data_ == null)
            {
                DebugHelper.LogWarning("未在此任务配档中找到此任务："+id_);
                return;
            }

            // The count map passed here is not null, so GetTargetAndRate reads each rate from the
            // map and ignores ismax. A condition whose track key is missing from the map gets an
            // empty rate string.
            List<string>[] strs = GetTargetLabel(data_.conditions, stateInfo.count_infos_, true);
            target_ = strs[0];
            rate_ = strs[1];
        }

        /// <summary>
        /// 加载任务图标
        /// </summary>
        public void LoadIcon(DefaultEventHandler eventhandler)
        {
            // Without config there is no icon name. This return, like the next one, leaves without
            // calling eventhandler.
            if (data_ == null)
                return;

            if (string.IsNullOrEmpty(data_.data.icon_))
                return;

            // A texture cached by an earlier load is reused, and the handler runs at once, before
            // this method returns. If two calls arrive before the first load finishes, icon_ is
            // still null, so each call starts its own load and subscription.
            if (icon_ == null)
            {
                // The variable is declared before the lambda is assigned to it, so the lambda can
                // name itself when it unsubscribes.
                AssetEventHandler someHandle = null;
                // The closure captures this local, not a copy of it. It gets its real value only
                // when LoadSource returns, and the lambda compares against whatever the local
                // holds when the event fires.
                int handleId = 0;
                someHandle = (AssetEventArgs args) =>
                {
                    // AssetLoadedEvent is raised for every asset load, so completions belonging to
                    // other handles are skipped here.
                    if (args.handleId != handleId)
                        return;

                    // The handler unsubscribes itself on the first matching event. It therefore
                    // runs once, and the event stops holding a reference to this closure and to
                    // this entry.
                    AssetManager.AssetLoadedEvent -= someHandle;

                    // The `as` cast gives null when the loaded source is not a Texture. The
                    // handler is still called in that case, and because icon_ stays null, the next
                    // LoadIcon call starts a fresh load.
                    icon_ = args.source as Texture;
                    if (eventhandler != null)
                    {
                        eventhandler();
                    }
                };
                // The handler is subscribed before the load starts, so the completion event is not
                // raised while no handler is attached.
                AssetManager.AssetLoadedEvent += someHandle;

                // The id returned by LoadSource is what the handler matches against args.handleId.
                handleId = AssetManager.LoadSource(data_.data.icon_);
            }
            else
            {
                if (eventhandler != null)
                {
                    eventhandler();
                }
            }
        }

        /// <summary>
        /// The id comes from task.data.id_ in the first constructor and from the state record in
        /// the second.
        /// </summary>
        public short id_ { get; private set; }
        public TaskDataHelper data_ { get; private set; }
        /// <summary>
        /// The setter is public, so outside code can replace or clear the cached texture that
        /// LoadIcon checks.
        /// </summary>
        public Texture icon_ { get; set; }
        public sbyte state_ { get; private set; }
        /// <summary>
        /// target_ and rate_ are filled together and are read by the same index; entry i of each
        /// describes condition i.
        /// </summary>
        public List<string> target_ { get; private set; }
        public List<string> rate_ { get; private set; }

        //------------------------------目标条件标志内容获取-------------------------------
        private List<string>[] GetTargetLabel(List<TCBase> conditions, Map<long, TaskCountInfo> countInfo , bool ismax)
        {
            List<string>[] strs = new List<string>[2];
            strs[0] = new List<string>();   //任务目标标签字符串
            strs[1] = new List<string>();   //任务进度标签字符串

            for (int index = 0; index < conditions.Count; index++)
            {
                // The array starts with two null slots. Every case below either replaces the whole
                // array or fills both slots, so neither list ever gets a skipped index.
                string[] strList = new string[2];//0.目标描述text 1.进度rate
                switch (conditions[index].type)
                {
                    // Each case passes the condition type's name as a string. The builder uses
                    // that string as the Localization key for its description template.
                    case (sbyte)TControlCondition.TC_KILL_MONSTER:
                        {
                            strList = GetKillMonsterTargetLabel("TC_KILL_MONSTER", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_LEVEL_UP:
                        {
                            strList = GetLevelUpTargetLabel("TC_LEVEL_UP", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_PASS_MISSION:
                        {
                            strList = GetPassMissionTargetLabel("TC_PASS_MISSION", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_USE_ITEM:
                        {
                            strList = GetUseItemTargetLabel("TC_USE_ITEM", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_USE_SKILL:
                        {
                            strList = GetUseSkillTargetLabel("TC_USE_SKILL", conditions[index], countInfo, ismax);
                            break;
                        }
                    // This builder does not call GetTargetAndRate, so its rate ignores the count
                    // map and ismax.
                    case (sbyte)TControlCondition.TC_MOVETO_POS:
                        {
                            strList = GetMoveToPosTargetLabel("TC_MOVETO_POS", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_HAVE_GETDESTINY:
                        {
                            strList = GetHaveDestinyTargetLabel("TC_HAVE_GETDESTINY", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_PASS_NORMAL_MISSION:
                        {
                            strList = GetPassNormalMissionTargetLabel("TC_PASS_NORMAL_MISSION", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_PASS_ELITE_MISSION:
                        {
                            strList = GetPassEliteMissionTargetLabel("TC_PASS_ELITE_MISSION", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_PASS_HERO_MISSION:
                        {
                            strList = GetPassHeroMissionTargetLabel("TC_PASS_HERO_MISSION", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_PASS_ANY_MISSION:
                        {
                            strList = GetPassAnyMissionTargetLabel("TC_PASS_ANY_MISSION", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_HAS_GOLD:
                        {
                            strList = GetHasGoldTargetLabel("TC_HAS_GOLD", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_HAS_SILVER:
                        {
                            strList = GetHasSilverTargetLabel("TC_HAS_SILVER", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_USE_GOLD:
                        {
                            strList = GetUseGoldTargetLabel("TC_USE_GOLD", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_USE_SILVER:
                        {
                            strList = GetUseSilverTargetLabel("TC_USE_SILVER", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_ENHANCE_EQUIP:
                        {
                            strList = GetEnhanceEquipTargetLabel("TC_ENHANCE_EQUIP", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_MERGE_EQUIP:
                        {
                            strList = GetMergeEquipTargetLabel("TC_MERGE_EQUIP", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_STAR_UPGRADE_EQUIP:
                        {
                            strList = GetStarUpgradeEquipTargetLabel("TC_STAR_UPGRADE_EQUIP", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_TRAIN_SERVANT:
                        {
                            strList = GetTrainServantTargetLabel("TC_TRAIN_SERVANT", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_RANK_UPGRADE_SERVANT:
                        {
                            strList = GetRankUpgradeServantTargetLabel("TC_RANK_UPGRADE_SERVANT", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_STAR_UPGRADE_SERVANT:
                        {
                            strList = GetStarUpgradeServantTargetLabel("TC_STAR_UPGRADE_SERVANT", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_SIGNED_UP:
                        {
                            strList = GetSignedUpTargetLabel("TC_SIGNED_UP", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_HAVE_DINNER:
                        {
                            strList = GetHaveDinnerTargetLabel("TC_HAVE_DINNER", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_TOWER_RUSH:
                        {
                            strList = GetTowerRushTargetLabel("TC_TOWER_RUSH", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_PK:
                        {
                            strList = GetPKTargetLabel("TC_PK", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_PLUNDER:
                        {
                            strList = GetPlunderTargetLabel("TC_PLUNDER", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_RECRUIT:
                        {
                            strList = GetRecruitTargetLabel("TC_RECRUIT", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_DAILYTASK:
                        {
                            strList = GetDailyTaskTargetLabel("TC_DAILYTASK", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_RECRUIT_SERVANT:
                        {
                            strList = GetRecruitServantTargetLabel("TC_RECRUIT_SERVANT", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_CHECK_EQUIPMENT:
                        {
                            strList = GetCheckEquipmentTargetLabel("TC_CHECK_EQUIPMENT", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_HAVE_EQUIPMENT_STAR:
                        {
                            strList = GetHaveEquipmentStarTargetLabel("TC_HAVE_EQUIPMENT_STAR", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_HAVE_SERVANT_STAR:
                        {
                            strList = GetHaveServantStarTargetLabel("TC_HAVE_SERVANT_STAR", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_HAVE_SERVANT_RANK:
                        {
                            strList = GetHaveServantRankTargetLabel("TC_HAVE_SERVANT_RANK", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_HAVE_TALENT:
                        {
                            strList = GetHaveTalentTargetLabel("TC_HAVE_TALENT", conditions[index], countInfo, ismax);
                            break;
                        }
                    case (sbyte)TControlCondition.TC_COLLECT:
                        {
                            strList = GetCollectTargetLabel("TC_COLLECT", conditions[index], countInfo, ismax);
                            break;
                        }
                    // An unknown condition type still adds one entry to each list, an error text
                    // and "Error ", so the two lists stay aligned with the conditions.
                    default:
                        {
                            strList[0] = "错误的目标条件类型 " + conditions[index].type;
                            strList[1] = "Error ";
                            break;
                        }
                }

                // Both lists are appended at the same step, which keeps their indices matched.
                strs[0].Add(strList[0]);
                strs[1].Add(strList[1]);
            }
            return strs;
        }

        /// <summary>
        /// The condition must be a TCMarkCount; otherwise the `as` cast yields null and reading
        /// .data throws. The template gets the count as {1} and the coloured quality label as {2}.
        /// This order is the reverse of the "have star/rank" builders, which put the mark first.
        /// </summary>
        private string[] GetCheckEquipmentTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            var tcData = (condition as TCMarkCount).data;
            int count = tcData.count_;
            // Convert.ToInt16 throws an OverflowException when mark_ does not fit in a short.
            short quality = Convert.ToInt16(tcData.mark_);
            string[] str_ = new string[3] { Localization.Get(str_key), count.ToString(), GetQualityLabel(quality) };

            // The required amount for progress is the condition's count.
            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }


        /// <summary>
        /// The template needs only {1}, the required count. That count is also the denominator of
        /// the progress label.
        /// </summary>
        private string[] GetEnhanceEquipTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            var tcData = (condition as TCCountCommon).data;
            int count = tcData.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// This is the plain count pattern shared by most builders below: the condition must be a
        /// TCCountCommon, {1} is data.count_, and the same count is the progress denominator.
        /// </summary>
        private string[] GetHasGoldTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        private string[] GetHasSilverTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// This builder follows the same count-only pattern as the gold and silver builders above.
        /// </summary>
        private string[] GetHaveDinnerTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// The template gets the mark value as {1} and the count as {2}. The mark is shown as a raw
        /// number, not through GetQualityLabel.
        /// </summary>
        private string[] GetHaveEquipmentStarTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCMarkCount).data.count_;
            string[] str_ = new string[3] { Localization.Get(str_key), (condition as TCMarkCount).data.mark_.ToString(), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Same shape as the equipment-star builder: {1} is the mark and {2} is the count, and the
        /// condition must be a TCMarkCount.
        /// </summary>
        private string[] GetHaveServantRankTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCMarkCount).data.count_;
            string[] str_ = new string[3] { Localization.Get(str_key), (condition as TCMarkCount).data.mark_.ToString(), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Same mark-then-count layout as the two builders above, with the same TCMarkCount
        /// requirement.
        /// </summary>
        private string[] GetHaveServantStarTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCMarkCount).data.count_;
            string[] str_ = new string[3] { Localization.Get(str_key), (condition as TCMarkCount).data.mark_.ToString(), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// This builder reads count and classID straight from TCKillMonster, not through a data
        /// record. The monster name comes from the NPC config; if there is no entry, the numeric
        /// class id is shown instead. The template is {1} the name and {2} the count.
        /// </summary>
        private string[] GetKillMonsterTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCKillMonster).count;
            Int16 classId = (condition as TCKillMonster).classID;
            var npcData = NpcCfgHelper.Instance.Get(classId);
            string[] str_ = new string[3] { Localization.Get(str_key), npcData == null ? classId.ToString() : (npcData.name_), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// The level itself is the requirement. With no count map and ismax true, level 10 shows as
        /// "10 / 10".
        /// </summary>
        private string[] GetLevelUpTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int level = (condition as TCLevelUp).level;
            string[] str_ = new string[2] { Localization.Get(str_key), level.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), level, ismax);
        }

        /// <summary>
        /// Same count-only pattern: {1} is the count, which also serves as the progress
        /// denominator.
        /// </summary>
        private string[] GetMergeEquipTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            var tcData = (condition as TCCountCommon).data;
            int count = tcData.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// The position value is written into {1} with ToString, and the rate is always the fixed
        /// text "??/??". The count map and ismax are never read.
        /// </summary>
        private string[] GetMoveToPosTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            var tcData = (condition as TCMoveToPos).data;
            string[] str_ = new string[2] { Localization.Get(str_key), tcData.pos_.ToString()};

            return new string[2] { FormatString(str_), "??/??" };
        }

        /// <summary>
        /// Count-only template; the condition must be a TCCountCommon.
        /// </summary>
        private string[] GetPassAnyMissionTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Same count-only pattern as the other mission builders.
        /// </summary>
        private string[] GetPassEliteMissionTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Same count-only pattern as the other mission builders.
        /// </summary>
        private string[] GetPassHeroMissionTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// The scene name, or the scene number when config has no entry, fills {1}. The requirement
        /// passed on is a fixed 1, so with no count map the rate reads "1 / 1" or "0 / 1".
        /// </summary>
        private string[] GetPassMissionTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            Int16 sceneId = (condition as TCPassMission).data.scene_no_;
            string[] str_ = new string[2] { Localization.Get(str_key), GetSceneName(sceneId) };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), 1, ismax);
        }

        /// <summary>
        /// Count-only template; the condition must be a TCCountCommon.
        /// </summary>
        private string[] GetPassNormalMissionTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Count-only template; {1} is the required count.
        /// </summary>
        private string[] GetPKTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Count-only template; {1} is the required count.
        /// </summary>
        private string[] GetPlunderTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Count-only template; the count is both {1} and the progress denominator.
        /// </summary>
        private string[] GetRankUpgradeServantTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// The layout matches the check-equipment builder: {1} is the count and {2} the quality
        /// label. Convert.ToInt16 throws if the mark does not fit in a short.
        /// </summary>
        private string[] GetRecruitServantTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            var tcData = (condition as TCMarkCount).data;
            int count = tcData.count_;
            short quality = Convert.ToInt16(tcData.mark_);
            string[] str_ = new string[3] { Localization.Get(str_key), count.ToString(), GetQualityLabel(quality) };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Count-only template; the condition must be a TCCountCommon.
        /// </summary>
        private string[] GetSignedUpTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Count-only template; {1} is the required count.
        /// </summary>
        private string[] GetStarUpgradeEquipTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            var tcData = (condition as TCCountCommon).data;
            int count = tcData.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Count-only template; {1} is the required count.
        /// </summary>
        private string[] GetStarUpgradeServantTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            var tcData = (condition as TCCountCommon).data;
            int count = tcData.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Count-only template; {1} is the required count.
        /// </summary>
        private string[] GetTowerRushTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Count-only template; {1} is the required count.
        /// </summary>
        private string[] GetTrainServantTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            var tcData = (condition as TCCountCommon).data;
            int count = tcData.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Count-only template; {1} is the required count.
        /// </summary>
        private string[] GetUseGoldTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// The mark is an item id. It is shown as the item's quality-coloured name, or as the raw
        /// id when there is no item config. The template is {1} the item and {2} the count.
        /// </summary>
        private string[] GetUseItemTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int itemId = (condition as TCMarkCount).data.mark_;
            int count = (condition as TCMarkCount).data.count_;
            string[] str_ = new string[3] { Localization.Get(str_key), GetItemName(itemId), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Count-only template; {1} is the required count.
        /// </summary>
        private string[] GetUseSilverTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// The count is read straight from TCUseSkill and is used for both {1} and the progress
        /// denominator.
        /// </summary>
        private string[] GetUseSkillTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCUseSkill).count;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// The text shows data.count_, but the requirement passed on is 1. With count 3, no count
        /// map and ismax true, the text contains 3 while the rate reads "1 / 1".
        /// </summary>
        private string[] GetHaveDestinyTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCGetDestiny).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), 1, ismax);
        }

        /// <summary>
        /// Count-only template; {1} is the required count.
        /// </summary>
        private string[] GetRecruitTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Count-only template; {1} is the required count.
        /// </summary>
        private string[] GetDailyTaskTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() }; 

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// The layout is {1} the quality label and {2} the count. Here the mark is narrowed with an
        /// explicit (short) cast, which in the default unchecked context wraps an out-of-range
        /// value instead of throwing as Convert.ToInt16 does elsewhere.
        /// </summary>
        private string[] GetHaveTalentTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCMarkCount).data.count_;
            short quality = (short)(condition as TCMarkCount).data.mark_;
            string[] str_ = new string[3] { Localization.Get(str_key), GetQualityLabel(quality), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }

        /// <summary>
        /// Count-only template, the last of the type-specific builders; {1} is the required count.
        /// </summary>
        private string[] GetCollectTargetLabel(string str_key, TCBase condition, Map<long, TaskCountInfo> countInfo, bool ismax)
        {
            int count = (condition as TCCountCommon).data.count_;
            string[] str_ = new string[2] { Localization.Get(str_key), count.ToString() };

            return GetTargetAndRate(str_, countInfo, condition.GetTrackKey(), count, ismax);
        }
        //------------------------------格式化计划获取---------------------------
        protected string FormatString(params string[] strs)
        {
            // Each placeholder "{i}" in strs[0] is replaced by strs[i], in order from 1, and the
            // result is written back into strs[0] of the caller's array. For example, ["Get {1}
            // x{2}", "Sword", "5"] gives "Get Sword x5". {0} is never replaced. Replacements run
            // one after another, so a value that itself contains a later placeholder such as "{2}"
            // is also substituted.
            for (int i = 1; i < strs.Length; i++)
            {
                strs[0] = strs[0].Replace(("{" + i + "}"), strs[i]);
            }
            // If strs has no elements, the loop is skipped and this indexing throws.
            return strs[0];
        }
        /// <summary>
        /// Returns the configured scene name, or the scene id as digits when config has no entry
        /// for it.
        /// </summary>
        protected string GetSceneName(Int16 sceneId)
        {
            string str = string.Empty;
            SceneCfgDataHelper scene = SceneCfgHelper.Instance.Get(sceneId);
            if (scene == null)
            {
                str = sceneId.ToString();
            }
            else
            {
                str = scene.data.name_;
            }
            return str;
        }

        /// <summary>
        /// Returns the item name wrapped in its quality colour, or the bare id as digits when the
        /// item is not in config.
        /// </summary>
        protected string GetItemName(int id)
        {
            string str = string.Empty;
            ItemCfgDataHelper item = ItemCfgHelper.Instance.Get(id);
            if (item == null)
            {
                str = id.ToString();
            }
            else
            {
                // "[-]" follows the name as the closing counterpart of the colour string, the same
                // pairing the quality and rate labels use.
                str = ColorCfgHelper.Instance.GetQualityColor((short)item.data.quality_) + item.data.name_ + "[-]";
            }
            return str;
        }

        /// <summary>
        /// 获取品质描述信息
        /// </summary>
        protected string GetQualityLabel(short quality)
        {
            // The localization key is built from the number. For example, quality 3 looks up
            // "Quality_Text_3", and the text is wrapped in that quality's colour.
            return ColorCfgHelper.Instance.GetQualityColor(quality) + Localization.Get("Quality_Text_" + quality) + "[-]";
        }
        /// <summary>
        /// 进度
        /// </summary>
        protected string GetRateLabel(Map<long, TaskCountInfo> countInfo, long trackkey)
        {
            TaskCountInfo info = null;
            if (countInfo.TryGetValue(trackkey, out info))
            {//由服务器获取的当前进度
                // Only exact equality gets the complete colour; a current value above the target
                // still gets the default colour. For example, curr 2 and dest 5 give the default
                // colour followed by "2 / 5[-]".
                if (info.curr_ == info.dest_)
                {
                    return GlobalConstCfgHelper.Instance.task_rate_complete_color_ + info.curr_ + " / " + info.dest_ + "[-]";
                }
                return GlobalConstCfgHelper.Instance.task_rate_default_color_ + info.curr_ + " / " + info.dest_ + "[-]";
            }
            return string.Empty;

        }

        /// <summary>
        /// Config-only progress with no server counts. ismax true shows the requirement as met:
        /// need 10 gives "10 / 10" in the complete colour. ismax false shows "0 / 10" in the
        /// default colour.
        /// </summary>
        protected string GetRateLabel(int need, bool ismax)
        {
            if (ismax)
            {
                return GlobalConstCfgHelper.Instance.task_rate_complete_color_ + need + " / " + need + "[-]";
            }
            return GlobalConstCfgHelper.Instance.task_rate_default_color_ + 0 + " / " + need + "[-]";
        }


        /// <summary>
        /// 获取描述字符串和进度字符串
        /// </summary>
        protected string[] GetTargetAndRate(string[] strs, Map<long, TaskCountInfo> countInfo, long trackkey, int need, bool ismax)
        {
            // FormatString overwrites strs[0]. Each builder passes a freshly made array, so
            // nothing else sees the change.
            string target = FormatString(strs);
            string rate = string.Empty;
            if (countInfo == null)
            {
                rate = GetRateLabel(need, ismax);
            }
            else
            {
                rate = GetRateLabel(countInfo, trackkey);
            }

            // The order, target first and then rate, is what GetTargetLabel relies on when it
            // splits the results into its two lists.
            return new string[2] { target, rate };
        }
    }
}
