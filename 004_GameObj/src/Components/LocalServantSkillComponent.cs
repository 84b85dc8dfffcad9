/*
 * Skill component for the local servant that adds anger rules on top of the base SkillComponent
 * and keeps the server's learned-skill list current. CheckExpend and DoExpend first call the base
 * versions, then, for ANGER skills, require full anger and cut anger after the cast.
 * ApplyLearnedSkillChanges merges server changes into learnedSkills and tells the scene when a
 * skill is learned for the first time.
 */
using System.Collections.Generic;

using CoreSystem.Assistant;
using EngineCommon;
using GameCommon;
using GameObj;
using GameObj.Configs;
using GameObj.Assistant;
using UnityEngine;
using GameObj.Interfaces;
using CoreSystem.Basis;


namespace GameObj.Components
{
    public class LocalServantSkillComponent : SkillComponent
    {
        //学会的神技和神兵绝技列表(服务器数据)
        private Map<int, LearnedSkill> learnedSkills;

        public LocalServantSkillComponent(ISkillComponentListenner listenner, Map<int, LearnedSkill> learnedSkills)
            : base(listenner)
        {
            this.learnedSkills = learnedSkills;
        }

        public LearnedSkill GetLearnedSkill(int skillID)
        {
            LearnedSkill obj = null;
            learnedSkills.TryGetValue(skillID, out obj);
            return obj;
        }

        protected override bool CheckExpend(Creature creature, SkillCfgDataHelper cfgData)
        {
            if (!base.CheckExpend(creature, cfgData))
            {
                return false;
            }
            // Anger skills need total anger of at least anger_val_max_. The base checks run first,
            // so their failures take precedence.
            if (cfgData.data.type_ == (sbyte)SkillTypes.ANGER && creature.GetTotalAngerVal() < GlobalConstCfgHelper.Instance.anger_val_max_)
            {
                DebugHelper.Log("无双技能施展失败，怒气未积满.");
                return false;
            }
            return true;
        }

        protected override void DoExpend(Creature creature, SkillCfgDataHelper cfgData)
        {
            base.DoExpend(creature, cfgData);
            if (cfgData.data.type_ == (sbyte)SkillTypes.ANGER)
            {
                // Keeps left_percent_after_angry_ of the anger, truncated to int: 1000 anger at
                // 0.3 leaves 300. The skill's duration_ is passed along.
                creature.SetTotalAngerVal((int)(creature.GetTotalAngerVal() * GlobalConstCfgHelper.Instance.left_percent_after_angry_), cfgData.data.duration_);
            }
        }

        /// <summary>
        /// Level 0 deletes a skill, and a known id is updated in place through Clone. An unknown id
        /// is inserted and announced to the scene with its open type and training scene.
        /// </summary>
        public void ApplyLearnedSkillChanges(LocalServant servant, Map<int, LearnedSkill> changes)
        {
            Map<int, LearnedSkill>.Enumerator it = changes.GetEnumerator();
            while (it.MoveNext())
            {
                if (it.Current.Value.skill_level_ == 0)
                {
                    learnedSkills.Remove(it.Current.Key);
                }
                else
                {
                    LearnedSkill skill;
                    if (learnedSkills.TryGetValue(it.Current.Key, out skill))
                    {
                        skill.Clone(it.Current.Value);
                    }
                    else
                    {
                        learnedSkills[it.Current.Key] = it.Current.Value;
                        sbyte type = servant.GetSkillOpType(it.Current.Key);
                        SkillOpenCfgData openData = SkillOpenCfgHelper.Instance.Get(type);
                        // A missing open config ends the whole merge: the new skill is already
                        // stored, but later entries in changes are not applied.
                        if (openData == null)
                        {
                            return;
                        }
                        servant.CurrScene.OnOpenSkillOp(it.Current.Key, type, openData.train_scene_no_);
                    }
                }

            }
        }
    }
}
