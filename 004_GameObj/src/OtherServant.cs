/*
 * Represents a servant owned by another player. The constructor fills the ServantInfo from the
 * item data and the class attribute config, then links the owner. OnInitComplete registers the
 * servant with the current scene or, when there is no scene, raises InitComplete for a listener.
 * Bonuses from the owner's assist attributes and from grade and gradation are added in
 * AssistServantAttrAppend, which Servant.InitLogicComponents calls last. Fight randomness comes
 * from the owner.
 */
using UnityEngine;
using CoreSystem.Assistant;
using GameData.DataDefs;
using CoreSystem.Basis;
using GameObj.Interfaces;
using GameObj.Assistant;
using GameObj.Configs;
using GameObj.Components;

namespace GameObj
{
    public class OtherServant : Servant
    {
        public OtherPlayer owner;
        public OtherServant(ServantInfo data, ServantItemData servantItemData, OtherPlayer player)
            :base(data,servantItemData)
        {
            // FromServantData writes the class's job into data. ai_id_ is then forced to -1, so
            // the servant starts without AI.
            ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);
            DefsHelper.ServantInfoHelper.FromServantData(data, servantItemData, attrCfg.job_);
            atkFloat = attrCfg.floating_atk_;
            data.ai_id_ = -1;
            owner = player;
        }

        public event Param1Handler<OtherServant> InitComplete;
        protected override void OnInitComplete()
        {
            // Unlike Servant.OnInitComplete, this makes no base call and plays no spawn skill. The
            // servant is scaled, left inactive, and handed to the scene or to the InitComplete
            // listener.
            Vector3 scale = new Vector3(RoleData.scale_, RoleData.scale_, RoleData.scale_);
            Transform.localScale = Vector3.Scale(Transform.localScale, scale);
            Active = false;
            if (CurrScene == null)
            {
                if (InitComplete != null)
                {
                    InitComplete(this);
                }
                return;
            }
            CurrScene.AddServant(this);
        }

        protected override void InitLogicComponents()
        {
            base.InitLogicComponents();
            DebugHelper.Log("其它副将:" + servantItemData.class_id_+","+CreatureData.hp_);
        }
        public override void AssistServantAttrAppend()
        {
            // Bonuses apply only to fighting servants that have an owner; assist servants get
            // nothing here.
            if (CurrServantStatus != ServantStatus.FIGHT)
            {
                return;
            }
            if (owner == null)
            {
                return;
            }
            int physicsAtk = owner.TotalAssistAttrs.GetResult(AttrTypes.PHYSICS_ATK);
            int magicAtk = owner.TotalAssistAttrs.GetResult(AttrTypes.MAGIC_ATK);
            int hp = owner.TotalAssistAttrs.GetResult(AttrTypes.HP);
            // Each owner total is scaled by assist_attr_rate_ and cut to short. For example, 2000
            // physical attack at a rate of 0.1 adds 200.
            double rate = ServantCfgHelper.Instance.servant_misc_cfg_.assist_attr_rate_;
            AddAttrChange((int)AttrTypes.PHYSICS_ATK, (short)(physicsAtk * rate));
            AddAttrChange((int)AttrTypes.MAGIC_ATK, (short)(magicAtk * rate) );
            AddAttrChange((int)AttrTypes.HP, (short)(hp * rate));
            //副将等级
            short hpGradeRate = (short)(servantData.grade_ * ServantCfgHelper.Instance.servant_misc_cfg_.servant_grade_hp_rate_ * 10000);
            AddAttrChange((int)AttrTypes.HP, 0, hpGradeRate);
            //副将进阶
            Map<sbyte, ServantInheritanceData>.Enumerator serenum = ServantCfgHelper.Instance.servant_inheritance_.servant_inheritance_[servantData.gradation_].GetEnumerator();
            serenum.MoveNext();
            short hpGrade = serenum.Current.Value.hp_rate_;
            AddAttrChange((int)AttrTypes.HP, 0, hpGrade);
            return;
        }

        public override void ReEnterScene()
        {
            CurrScene.AddServant(this);
            if (IsPlaySpawnSkill)
            {
                PlaySpawnSkill(true);
                IsPlaySpawnSkill = false;
            }
        }

        public override short GetRandom()
        {
            // This servant's rolls come from the owner's GetRandom rather than from its own data.
            return owner.GetRandom();
        }

        public override void OnSkillOver(SkillCfgDataHelper cfgData)
        {
            base.OnSkillOver(cfgData);
            if (RoleData == null)
                return;
            // Both the switch skill and the spawn skill end the switching state when they finish.
            if (RoleData.switch_skill_id_ == cfgData.data.id_)
            {
                isSwitching = false;
            }
            else if (RoleData.spawn_skill_id_ == cfgData.data.id_)
            {
                isSwitching = false;
            }
        }
    }
}
