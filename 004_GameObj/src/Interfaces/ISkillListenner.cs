/*
 * Two skill event contracts that share most callbacks: start, over, stage change, hit, and
 * store-power begin, level and end. ISkillComponentListenner passes no creature and adds
 * OnSkillEnd. ISkillListenner passes the creature first on every call and adds OnSummonServant
 * instead. Start carries the level, learn ID, level data, target position and an ignoreEndStage
 * flag. Stage change and hit carry an event data list, and hit also names the target creature.
 */
using GameData.DataDefs;
using GameObj.Configs;
using UnityEngine;

namespace GameObj.Interfaces
{
    /// <summary>
    /// 技能关注器
    /// </summary>
    public interface ISkillComponentListenner
    {
        /// <summary>
        /// 技能开始
        /// </summary>
        void OnSkillStart(SkillCfgDataHelper cfgData, int skillLevel, int skillLearnID, SkillLevelDataHelper levelData, Vector3 targetPos, bool ignoreEndStage);

        /// <summary>
        /// 技能结束
        /// </summary>
        void OnSkillOver(SkillCfgDataHelper cfgData);

        /// <summary>
        /// 技能阶段切换
        /// </summary>
        void OnSkillStageChange(SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, EventDataList eventDataLst);

        /// <summary>
        /// 技能结束阶段
        /// </summary>
        void OnSkillEnd(SkillCfgDataHelper cfgData);

        /// <summary>
        /// 技能命中
        /// </summary>
        void OnSkillHit(SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, SkillLevelDataHelper levelData, Creature target, EventDataList eventDataLst);

        /// <summary>
        /// The store-power callbacks: begin receives a duration as a double, level receives an int
        /// level, and end receives nothing.
        /// </summary>
        void OnSkillStorePowerBegin(double duration);
        void OnSkillStorePowerLevel(int level);
        void OnSkillStorePowerEnd();
    }

    public interface ISkillListenner
    {
        /// <summary>
        /// 技能开始
        /// </summary>
        void OnSkillStart(Creature creature, SkillCfgDataHelper cfgData, int skillLevel, int skillLearnID, SkillLevelDataHelper levelData, Vector3 targetPos, bool ignoreEndStage);

        /// <summary>
        /// 技能结束
        /// </summary>
        void OnSkillOver(Creature creature, SkillCfgDataHelper cfgData);

        /// <summary>
        /// 技能阶段切换
        /// </summary>
        void OnSkillStageChange(Creature creature, SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, EventDataList eventDataLst);

        /// <summary>
        /// 技能命中
        /// </summary>
        void OnSkillHit(Creature creature, SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, SkillLevelDataHelper levelData, Creature target, EventDataList eventDataLst);

        /// <summary>
        /// The same three store-power callbacks as the component listener, each with the creature
        /// prepended.
        /// </summary>
        void OnSkillStorePowerBegin(Creature creature, double duration);
        void OnSkillStorePowerLevel(Creature creature, int level);
        void OnSkillStorePowerEnd(Creature creature);

        /// <summary>
        /// Only this contract reports summons; it gives the servant guid and the target position.
        /// </summary>
        void OnSummonServant(Creature creature, long guid, Vector3 targetPos);
    }
}
