/*
 * Drives another player's servant that acts on its own. It can be built from guard data, and it
 * draws fight randomness from its own cycling seed over a shared table. It also picks its next
 * skill itself. PlaySkill works out the skill id and level from the skill now playing (a charge or
 * combo follow-up), or else from the operation type, and hands a filled SkillPlayRequest to the
 * skill component. OnSkillEndStage closes the loop: when a skill reaches its end stage and nothing
 * is queued, it asks the AI component for a target and calls PlaySkill toward it, so attacks chain
 * while a target remains. EnterScene plays the role's switch skill as an entry animation.
 */
using UnityEngine;
using GameData.DataDefs;
using CoreSystem.Basis;
using GameObj.Assistant;
using GameObj.Configs;
using GameObj.Components;
using GameObj.Interfaces;
using CoreSystem.Assistant;
using GameCommon;

namespace GameObj
{
    public class OfflineServant : OtherServant
    {
        public int batch_id_ = 0;

        public OfflineServant(ServantInfo data, ServantItemData servantItemData, OtherPlayer player)
            : base(data, servantItemData, player)
        {
        }

        /// <summary>
        /// Builds the servant from guard data. The guard record and its level data are turned into
        /// item data before the OtherServant constructor runs. RoleID is then taken from the
        /// attribute config of the guard's class, so later role config lookups use that role.
        /// </summary>
        public OfflineServant(ServantInfo data, ServantGuardData servantItemData, BuildProduceData leveldata, OtherPlayer player)
            : base(data, GameData.DataDefs.DefsHelper.ServantInfoHelper.ToServantItemData(servantItemData, leveldata), player)
        {
            ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.classid_);
            RoleID = attrCfg.role_id_;
        }
        public override short GetRandom()
        {
            // The seed indexes random_table_ and wraps to 0 once it reaches 10000, so reads stay
            // within entries 0 to 9999. For example, a seed of 9999 returns entry 9999 and leaves
            // the seed at 10000; the next call resets it and returns entry 0. Unlike OtherServant,
            // which defers to the owner, this keeps its own sequence in creatureData.
            if (creatureData.fight_random_seed_ >= 10000)
            {
                creatureData.fight_random_seed_ = 0;
            }
            short val = 0;
            val = ConstSystemCfgHelper.Instance.random_table_[creatureData.fight_random_seed_];
            creatureData.fight_random_seed_++;
            return val;
        }
        public void SetAi(int ai)
        {
            // Replaces the -1 that the OtherServant constructor wrote to ai_id_.
            creatureData.ai_id_ = ai;
        }
        public void EnterScene()
        {
            // Any running skill is cancelled and the animation reset first, so the switch skill
            // starts from a clean state. It plays at level 1, aimed one Direction step ahead of
            // Pos.
            ForceCancelSkill();
            Animation.ResetAnimation();
            Animation.ForceApply();
            //播放场景入场动画
            ErrorNoDefs errNo = PlaySkill(RoleData.switch_skill_id_, 1, Pos + Direction);
            // If the skill could not start, the second ForceApply is skipped and the servant stays
            // in the reset pose.
            if (errNo != ErrorNoDefs.None)
            {
                return;
            }
            animation.ForceApply();
        }
        /// <summary>
        /// Chooses the skill in this order: a charge follow-up, a combo follow-up, or the skill
        /// bound to opType. It fails with StatusImLimit when the servant is not ready.
        /// </summary>
        public override ErrorNoDefs PlaySkill(SkillOpTypes opType, Vector3 targetPos)
        {
            if (!IsReady())
            {
                return ErrorNoDefs.StatusImLimit;
            }
            

            SkillPlayRequest request = new SkillPlayRequest();
            int skillId = PlayingSkillID;
            int nextSkillId = 0;
            int skillLevel = 0;
            if (skillId != 0 )
            {
                // Type 1 marks a charge skill, whose follow-up depends on StorePowerLevel. The
                // current skill is force-cancelled whether or not a follow-up exists, so with no
                // follow-up the code falls through to the opType lookup below.
                if (PlayingSkill.data.type_ == 1)
                {
                    //当前播放的是蓄气型技能,可以根据蓄气阶段等情况区分技能表现
                    nextSkillId = PowerStoreCfgHelper.Instance.GetNextSkill(skillId, StorePowerLevel);
                    if (nextSkillId != 0)
                    {
                        // Follow-ups keep the level and hit values of the skill they replace
                        // rather than recomputing them from learned data.
                        skillLevel = skillComponent.PlayingSkillLevel;
                        ErrorNoDefs err = skillComponent.InitSkillPlayRequest(this, nextSkillId, skillLevel, ref request);
                        if (err != ErrorNoDefs.None)
                        {
                            return err;
                        }
                        request.hitRate = skillComponent.PlayingSkillHitRate;
                        request.hitVal = skillComponent.PlayingSkillHitVal;
                        request.timeRelatedVal = skillComponent.PlayingSkillTimeRelatedVal;
                        request.hurtEnable = skillComponent.PlayingSkillHurtEnable;
                    }
                    skillComponent.ForceCancelSkill(this, true);
                }
                else
                {
                    //当前播放的是技能组技能,可以按输入方向播放不同技能
                    nextSkillId = SkillComboCfgHelper.Instance.GetNextSkill(skillId, opType);
                    if (nextSkillId != 0)
                    {
                        skillLevel = skillComponent.PlayingSkillLevel;
                        ErrorNoDefs err = skillComponent.InitSkillPlayRequest(this, nextSkillId, skillLevel, ref request);
                        if (err != ErrorNoDefs.None)
                        {
                            return err;
                        }
                        request.hitRate = skillComponent.PlayingSkillHitRate;
                        request.hitVal = skillComponent.PlayingSkillHitVal;
                        request.timeRelatedVal = skillComponent.PlayingSkillTimeRelatedVal;
                        request.hurtEnable = skillComponent.PlayingSkillHurtEnable;
                        request.ignoreEndStage = true;
                    }
                }
            }
            // Reached when nothing is playing or no follow-up exists. For example, with a combo
            // skill playing and no combo entry for opType, nextSkillId is still 0 here, so the
            // skill bound to opType starts fresh at its learned level.
            if (nextSkillId == 0)
            {
                //其它情况直接判定为选择的技能,使用当前等级播放技能
                nextSkillId = GetSkillByOpType((sbyte)opType);
                if (nextSkillId == 0)
                {
                    //没这个技能
                    return ErrorNoDefs.SkillNotFound;
                }
                // In local mode the level is fixed at 1 and learned skills are not consulted.
                // Otherwise an unlearned skill gives SkillNotFound.
                if (LocalPlayerCfgHelper.Instance.localMode)
                {//本地模式
                    skillLevel = 1;
                }
                else
                {
                    LearnedSkill learned = GetLearnedSkill(nextSkillId);
                    if (learned == null)
                    {
                        //没这个技能
                        return ErrorNoDefs.SkillNotFound;
                    }
                    skillLevel = learned.skill_level_;
                }
                
                ErrorNoDefs err = skillComponent.InitSkillPlayRequest(this, nextSkillId, skillLevel, ref request);
                if (err != ErrorNoDefs.None)
                {
                    return err;
                }
                // Fresh skills always deal damage and keep the normal end stage. Follow-ups
                // instead copy hurtEnable from the running skill.
                request.ignoreEndStage = false;
                request.hurtEnable = true;
            }
            
            
            // Every path sets the target position last, just before the request is submitted.
            request.targetPos = targetPos;
            return skillComponent.PlaySkill(this, request);
        }
        public override void OnSkillEndStage(SkillCfgDataHelper cfgData)
        {
            base.OnSkillEndStage(cfgData);
            // A queued skill takes priority, so no automatic follow-up is started.
            if (skillComponent.WaitingSkillID != 0)
            {
                return;
            }
            Creature target = aiComponent.GetCurrentTarget(this);
            if (target == null)
            {
                return;
            }
            if (!IsReady())
            {
                return;
            }
            // With NONE as the op type, a combo follow-up is looked up for NONE, and failing that
            // the skill bound to NONE is used. The result is ignored, so a failed chain simply
            // stops.
            PlaySkill(SkillOpTypes.NONE, target.Pos);
        }
    }
}
