/*
 * Turns learned talents into buffs on a servant. Init looks up each talent's buff in the talent
 * config, skipping talents without config, and takes the buff level from the talent's LEVEL extra
 * attribute, 1 if absent. Slot 0 gets an extra bonus, and the buff is added with the servant's own
 * data as attribute changer. ApplyLearnedSkillChanges overwrites or adds entries by slot in the
 * same map.
 */
using System;
using GameObj.Configs;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using TalentOp = ExtraAttr;

namespace GameObj.Components
{
    public class TalentComponent
    {
        #region private properties

        private Map<sbyte, ItemDataBase> LearnedTalents;

        #endregion

        public TalentComponent(Map<sbyte, ItemDataBase> LearnedTalents)
        {
            this.LearnedTalents = LearnedTalents;
        }

        public void Init(Servant servant)
        {
            foreach (var talent in LearnedTalents)
            {
                if (!TalentCfgHelper.Instance.talent_.ContainsKey(talent.Value.class_id_))
                {
                    DebugHelper.Log("天赋配置不存在");
                    continue;
                }
                Int16 buffID = TalentCfgHelper.Instance.talent_[talent.Value.class_id_].buff_id_;
                DebugHelper.Log("天赋:" + buffID);
                Int32 buffLevel = 1;
                for (int i = 0; i < talent.Value.extra_attrs_.Count; ++i)
                {
                    ItemExtraAttrChangeInfo changeinfo = talent.Value.extra_attrs_[i];
                    if (changeinfo.attr_type_ == (SByte)TalentOp.LEVEL)
                    {
                        buffLevel = changeinfo.val_;
                        break;
                    }
                }

                // Example: LEVEL 3 with a first-talent bonus of 2 gives buff level 5 at key 0, and
                // 3 at any other key.
                if (talent.Key == 0)//只有第一个天赋才有上限加成效果，其他的技能没有
                {
                    buffLevel += TalentCfgHelper.Instance.talent_level_up_cfg.first_talent_level_up_limit_;
                }

                // The previous attr changer is restored after the buff is added.
                BaseObjectInfo originalInitiatorData = servant.SetAttrChanger(servant.CreatureData);
                servant.AddBuff(buffID, buffLevel, 1, true, 1);
                servant.SetAttrChanger(originalInitiatorData);
            }
        }

        //将客户端缓存的天赋数据与现有数据进行合并
        public void ApplyLearnedSkillChanges(Map<sbyte, ItemDataBase> changes)
        {
            foreach (var change in changes)
            {
                LearnedTalents[change.Key] = change.Value;
            }
        }
    }
}
