/*
 * Represents a companion creature with equipment, talents, fate relations and learned skills. The
 * constructor indexes learned skills by op type, so GetSkillByOpType can map an input to a skill.
 * InitRoleCfg loads the role config by RoleID, derives weapon and skin resources from its initial
 * equipment, and fixes AssistSkillID. The switch, spawn and assist skills share one start pattern:
 * cancel, reset the animation, PlaySkill, and set isSwitching on success. That flag blocks
 * IsAttackable until OnSkillOver clears it. Stage changes toggle weapon trails, and GetCanMovePos
 * shortens a move along the nav mesh so it stops before an edge.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CoreSystem.Assistant;
using GameData.DataDefs;
using CoreSystem.Basis;
using GameObj.Interfaces;
using GameObj.Assistant;
using GameObj.Configs;
using GameObj.Components;
using Data;
using EquipPosTypes = EquipPos;
using ENTER_GAME_STATE = GameObj.GameStates.GameStateTypes;

namespace GameObj
{
    public class Servant : Creature
    {
        /// <summary>
        /// Key for the role config. It must be set before RoleData or InitResCfg is first used,
        /// since InitRoleCfg reads it.
        /// </summary>
        public int RoleID;
        protected EquipComponent equipComponent;
        protected ServantInfo servantData;
        protected TalentComponent talentcomponent;
        protected FateRelationComponent faterelationComponent;
        RoleCfgData roleCfgData;
        protected ServantItemData servantItemData;
        protected bool isPlaySpawnSkill = false;
        /// <summary>
        /// True while a switch, spawn or assist skill is running; IsAttackable returns false
        /// meanwhile.
        /// </summary>
        protected bool isSwitching = false;
        public Servant CurrServant = null;
        protected long nextServantGuid = 0;
        /// <summary>
        /// Maps op type to learned-skill key, built once in the constructor from the item data.
        /// </summary>
        Map<sbyte, int> learnedSkillIdx = new Map<sbyte, int>();
        /// <summary>
        /// Skill bound to the ASSIST op type, set at the end of InitRoleCfg; 0 when there is none.
        /// </summary>
        public int AssistSkillID = 0;
        public Servant(ServantInfo data, ServantItemData servant)
            : base(data)
        {
            data.type_flag_ = BaseTypePolicy.GenType(EntityKindTypes.FORX, BaseObjectKindTypes.SERVANT, FormKindTypes.FORX);
            servantData = data;
            servantItemData = servant;
            var skillnum = servantItemData.learned_skills_.GetEnumerator();
            while (skillnum.MoveNext())
            {
                // When two learned skills share an op type, the later one in enumeration order
                // wins.
                learnedSkillIdx[skillnum.Current.Value.op_type_] = skillnum.Current.Key;
            }
        }


        public ServantStatus CurrServantStatus
        {
            get
            {
                // Status is read from the item data on each access, so a change there is seen at
                // once.
                return (ServantStatus)servantItemData.status_;
            }
        }

        protected ServantDataComponent ServantDataComponent
        {
            get
            {
                return (ServantDataComponent)dataComponent;
            }
        }

        public ServantInfo ServantData
        {
            get { return servantData; }
        }
        
        public RoleCfgData RoleData
        {
            get
            {
                if (roleCfgData == null)
                {
                    InitRoleCfg();
                }
                return roleCfgData;
            }
            set
            {
                roleCfgData = value;
            }
        }

        public bool IsPlaySpawnSkill
        {
            get { return isPlaySpawnSkill; }
            set { isPlaySpawnSkill = value; }
        }

        public void InitAiID()
        {
            // Any status other than ASSIST uses the role's normal AI. ASSIST casts RoleData to
            // ServantRoleCfgData to get its assist AI id.
            if (CurrServantStatus != ServantStatus.ASSIST)
            {
                creatureData.ai_id_ = RoleData.ai_id_;
                return;
            }
            creatureData.ai_id_ = ((ServantRoleCfgData)RoleData).assist_ai_id_;
        }

        public ItemDataBase GetEquipItem(sbyte pos)
        {
            return equipComponent.Get(pos);
        }

        public Map<sbyte, ItemDataBase> GetWearEquip()
        {
            return equipComponent.GetWearEquip();
        }

        public virtual bool MatchEquip(ItemDataBase newItem)
        {
            return equipComponent.MatchEquip(newItem, this);
        }

        public void ApplyEquipChanges(Map<sbyte, ItemDataBase> changes)
        {
            equipComponent.ApplyChanges(this,changes);
            // Marks equipment data as changed for the data component after the changes are
            // applied.
            ServantDataComponent.EquipDataDirty = true;
        }
        
        public GameObject GetWeaponObj()
        {
            return weaponComponent.rightWeapon.gameObject;
        }
        public void EnableLeftWeaponTail(bool onOff)
        {
            // The one-argument forms pass -1 as the trail index.
            EnableLeftWeaponTail(onOff, -1);
        }
        public void EnableRightWeaponTail(bool onOff)
        {
            EnableRightWeaponTail(onOff, -1);
        }
        public void EnableLeftWeaponTail(bool onOff, int TrailIdx)
        {
            weaponComponent.EnableLeftTrail(onOff, TrailIdx);
        }
        public void EnableRightWeaponTail(bool onOff, int TrailIdx)
        {
            weaponComponent.EnableRightTrail(onOff, TrailIdx);
        }
        
        public override bool IsEnemy(Creature target)
        {
            EnemyResult res = CurrScene.IsEnemy(this, target);
            switch (res)
            {
                case EnemyResult.IS_ENEMY:
                    return true;
                case EnemyResult.NOT_ENEMY:
                    return false;
            }
            //怪总是敌人
            return target is Monster;
        }
        public override double InitSkillHitRate(SkillCfgDataHelper cfg, int skillLevel, SkillLevelDataHelper levelData,SkillLearnCfgData learnData)
        {
            // Without learn data the rate is 1. Otherwise it is computed from the learn data, the
            // skill level and this servant's item data.
            if (learnData == null)
            {
                return 1;
            }
            double rate = CalcFunctionHelper.Instance.CalcSkillHurtRate(learnData, skillLevel, servantItemData); //这里获取命中率
            return rate;
        }

        public override double InitSkillTimeRelatedVal(SkillCfgDataHelper cfg, int skillLevel, SkillLevelDataHelper levelData, SkillLearnCfgData learnData)
        {
            if (learnData == null)
            {
                // Without learn data the result is -1.
                return -1;
            }
            double rate = CalcFunctionHelper.Instance.CalcSkillTimeRelatedVal(learnData, skillLevel, servantItemData);
            return rate;    
         
        }
        

        public override void OnSkillStageChange(SkillCfgDataHelper cfgData, SkillStageDataHelper stageData,int PlayingSkillLevel, EventDataList eventDataLst)
        {
            // A missing stage or a negative tail id turns the trail off. Each side is decided
            // separately, and both are set before the base handler runs.
            if (stageData != null && stageData.data.left_weapon_tail_id_ >= 0)
            {
                // 如果技能阶段需要使用轨迹武器,激活轨迹武器
                EnableLeftWeaponTail(true, stageData.data.left_weapon_tail_id_);
            }
            else
            {
                EnableLeftWeaponTail(false);
            }
            if (stageData != null && stageData.data.right_weapon_tail_id_ >= 0)
            {
                // 如果技能阶段需要使用轨迹武器,激活轨迹武器
                EnableRightWeaponTail(true, stageData.data.right_weapon_tail_id_);
            }
            else
            {
                EnableRightWeaponTail(false);
            }
            base.OnSkillStageChange(cfgData, stageData, PlayingSkillLevel, eventDataLst);
            
        }
        public override void OnSkillOver(SkillCfgDataHelper cfgData)
        {
            base.OnSkillOver(cfgData);
            // Ending any skill clears the switching state and turns off both trails.
            isSwitching = false;
            EnableLeftWeaponTail(false);
            EnableRightWeaponTail(false);
        }


        protected void InitRoleCfg()
        {
            if (roleCfgData != null)
            {
                return;
            }
            // Throws when RoleID has no role config, so initialization stops instead of running
            // with a null config.
            roleCfgData = ServantCfgHelper.Instance.GetRoleCfg(RoleID);
            if (roleCfgData == null)
            {
                throw new Exception("副将角色配置不存在:" + RoleID);
            }
            List<RoleInitEquipData> datas = roleCfgData.init_equips_;
            // Initial equipment sets the visuals. Entries without item or equip config are
            // skipped, weapons set the left and right resource ids, clothes set skinPath, and
            // other positions are ignored.
            foreach (var equip in datas)
            {
                ItemCfgDataHelper cfgHelper = ItemCfgHelper.Instance.Get(equip.class_id_);
                if (cfgHelper == null)
                {
                    continue;
                }
                if (cfgHelper.equipData == null)
                {
                    continue;
                }
                EquipCfgData equipData = cfgHelper.equipData;
                int resId = equipData.res_id_;
                switch (equipData.equip_pos_)
                {
                    case (int)EquipPosTypes.WEAPON:
                        InitWeaponResID(resId, equipData.weapon_bind_type_);
                        break;
                    case (int)EquipPosTypes.CLOTHES:
                        // InitResCfg calls this first and later fills skinPath only when it is
                        // still null. A clothes skin therefore wins over the role resource skin.
                        skinPath = EquipResCfgHelper.Instance.GetPath(resId);
                        break;
                }
            }
            // Computed last, after the constructor has filled learnedSkillIdx.
            AssistSkillID = GetSkillByOpType((sbyte)SkillOpTypes.ASSIST);
        }
        private void InitWeaponResID(int resID, sbyte bindType)
        {
            // BOTH gives both hands the same resource; any other bind value leaves them unchanged.
            switch (bindType)
            {
                case (int)WeaponBindTypes.BOTH:
                    WeaponResIDLeft = resID;
                    WeaponResIDRight = resID;
                    break;
                case (int)WeaponBindTypes.LEFT:
                    WeaponResIDLeft = resID;
                    break;
                case (int)WeaponBindTypes.RIGHT:
                    WeaponResIDRight = resID;
                    break;
            }
        }
        
        protected override void InitResCfg()
        {
            InitRoleCfg();
            // Once loaded, the resource config is kept. If no config is found the method returns
            // early and leaves skinPath as it was.
            if (roleResCfgData != null)
            {
                return;
            }
            if (roleCfgData == null)
            {
                return;
            }
            roleResCfgData = RoleResCfgHelper.Instance.Get(roleCfgData.misc_data_.res_id_);
            if (roleResCfgData == null)
            {
                return;
            }
            if (skinPath == null)
            {
                skinPath = roleResCfgData.skin_path_;
            }
        }
        protected override void InitLogicComponents()
        {
            base.InitLogicComponents();
            // Equipment, talent and fate-relation components are created after the base
            // components; the attribute hook runs last.
            equipComponent = new EquipComponent();
            equipComponent.Init(this);
            talentcomponent = new TalentComponent(ServantData.learned_talents_);
            talentcomponent.Init(this);
            faterelationComponent = new FateRelationComponent(servantItemData.fate_relation_);
            faterelationComponent.Init(this);
            animation.GroupId = RoleResData.res_id_;
            // The creature data records the same resource id as the animation group.
            creatureData.res_id_ = RoleResData.res_id_;
            AssistServantAttrAppend();
        }
        public virtual void AssistServantAttrAppend()
        {
        }
        public override bool IsReady()
        {
            return isObjectReady && isActive;
        }

        public override bool IsAttackable()
        {
            // A servant in the middle of a switch cannot be attacked, even when the base would
            // allow it.
            return (!isSwitching) && base.IsAttackable();
        }
        protected override void OnAssetLoaded()
        {
            base.OnAssetLoaded();
            CategoryHelper.Attach(Transform, "Player", true);
            // Named after the role config id, unlike players, which use the creature id.
            prefab.name = "Servant_" + roleCfgData.id_;
            IdleSpeed = roleCfgData.misc_data_.idle_speed_;
            FightSpeed = roleCfgData.misc_data_.fight_speed_;
            DataSpeed = roleCfgData.misc_data_.idle_speed_;
        }

        protected override void OnInitComplete()
        {
            base.OnInitComplete();
            Vector3 scale = new Vector3(roleCfgData.scale_, roleCfgData.scale_, roleCfgData.scale_);
            Transform.localScale = Vector3.Scale(Transform.localScale, scale);
            CurrScene.AddServant(this);
            // The spawn skill plays once: the flag is cleared right after, so a later ReEnterScene
            // does not replay it.
            if (IsPlaySpawnSkill)
            {
                PlaySpawnSkill(true);
                IsPlaySpawnSkill = false;
            }
            // Here atkFloat comes from the job attribute config, while OtherServant takes it from
            // the class attribute config.
            atkFloat = JobAttrCfgHelper.Instance.Get(ServantData.job_).floating_atk_;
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
        public override void Destroy()
        {
            base.Destroy();
        }
        public long NextServantGuid
        {
            get
            {
                return nextServantGuid;
            }
        }
        public bool PlaySwitchSkill(bool isGaming)
        {
            return PlaySwitchSkill(isGaming, 0);
        }
        public virtual bool PlaySwitchSkill(bool isGaming, long id)
        {
            // On failure it returns false and leaves isSwitching unchanged. On success isSwitching
            // is set and, outside gameplay, the animation speed is set to -1.
            ForceCancelSkill();
            Animation.ResetAnimation();
            Animation.ForceApply();
            //播放场景入场动画
            DebugHelper.Log("召唤副将,播放切换技能" + roleCfgData.switch_skill_id_);
            ErrorNoDefs errNo = PlaySkill(roleCfgData.switch_skill_id_, 1, Pos + Direction);
            if (errNo != ErrorNoDefs.None)
            {
                return false;
            }
            animation.ForceApply();
            isSwitching = true;
            if (!isGaming)
            {
                animation.Speed = -1;
            }
            return true;
        }

        /// <summary>
        /// 获得技能
        /// </summary>
        public LearnedSkill GetLearnedSkill(int skillID)
        {
            LearnedSkill learned = null;
            // Looks up by skill id in the ServantInfo, not in the item data used for
            // learnedSkillIdx. Returns null when the skill is absent.
            ServantData.learned_skills_.TryGetValue(skillID, out learned);
            return learned;
        }
        public int GetSkillByOpType(sbyte opType)
        {
            int skill = 0;
            // Returns 0 for an op type with no learned skill; callers treat 0 as no skill.
            learnedSkillIdx.TryGetValue(opType, out skill);
            return skill;
        }
        /// <summary>
        /// 播放压阵技能
        /// </summary>
        public virtual bool PlayAssistSkill(Servant caller,Vector3 targetPos)
        {
            // Refuses when the servant is already shown, so a visible servant cannot start the
            // assist skill again.
            if (IsShow)
            {
                return false;
            }
            Show(true);
            Active = true;
            EnterGameState(ENTER_GAME_STATE.JUST_IN);
            // The servant is placed where the caller could move toward targetPos and turned to the
            // caller's direction before the skill starts.
            Pos = caller.GetCanMovePos(targetPos);
            Direction = caller.Direction;
            isSwitching = false;
            ForceCancelSkill();
            Animation.ResetAnimation();
            Animation.ForceApply();
            //播放压阵技能
            int level = 0;
            // An unlearned assist skill is still tried at level 0, with a warning.
            LearnedSkill learn = GetLearnedSkill(AssistSkillID);
            if (learn != null)
            {
                level = learn.skill_level_;
            }
            else
            {
                DebugHelper.LogWarning("未配置学习的压阵技能:" + AssistSkillID + "," + creatureData.name_);
            }
            ErrorNoDefs errNo = PlaySkill(AssistSkillID, level, Pos + Direction);
            if (errNo != ErrorNoDefs.None)
            {
                // If the skill fails, the servant is deactivated and hidden again, so it does not
                // stay visible with no skill running.
                Active = false;
                Show(false);
                return false;
            }
            isSwitching = true;
            animation.ForceApply();
            return true;
        }
        public virtual void PlaySpawnSkill(bool isGaming)
        {
            // Returns silently when the role config has not been loaded. Unlike the switch skill,
            // the target point is Pos itself.
            if (roleCfgData == null)
            {
                return;
            }
            isSwitching = false;
            ForceCancelSkill();
            Animation.ResetAnimation();
            Animation.ForceApply();
            //播放场景入场动画
            DebugHelper.Log("播放出场技能" + roleCfgData.spawn_skill_id_);
            ErrorNoDefs errNo = PlaySkill(roleCfgData.spawn_skill_id_, 1, Pos);
            if (errNo != ErrorNoDefs.None)
            {
                return;
            }
            isSwitching = true;
            animation.ForceApply();
            if (!isGaming)
            {
                animation.Speed = -1;
            }
        }
        public override void DoDie(BaseObjectInfo killer, float timeOut, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            diePolicy = null;
            base.DoDie(killer, timeOut, respawnType, recoveryType);
        }
        public override void OnDieTimeOut(RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            // Goes straight to DoDieTimeOut instead of the base handler.
            DoDieTimeOut(respawnType, recoveryType);
        }
        public override int GetSpawnSkill()
        {
            return roleCfgData.spawn_skill_id_;
        }
        public override int GetSkillLevel(int skillID)
        {
            LearnedSkill learn = GetLearnedSkill(skillID);
            if (learn == null)
            {
                // Unlearned skills count as level 1.
                return 1;
            }
            return learn.skill_level_;
        }
        public sbyte GetSkillOpType(int skillID)
        {
            // Linear search over the role's skill list; returns -1 when the id is not listed.
            for (int i = 0; i < roleCfgData.skill_datas_.Count; i++)
            {
                RoleSkillData data = roleCfgData.skill_datas_[i];
                if (data.id_ == skillID)
                {
                    return data.op_type_;
                }
            }
            return -1;
        }

        public override Vector3 GetCanMovePos(Vector3 targetPos)
        {
            // Casts along the nav mesh toward a point 100 units in the target direction and stops
            // the move short of any edge found before the target. Without an agent, the target is
            // returned unchanged.
            UnityEngine.NavMeshAgent nav = GetNavMeshAgent();
            if (nav == null)
            {
                return targetPos;
            }
            
            Vector3 vector = targetPos - Pos;
            float distance = vector.magnitude;
            Vector3 direction = vector.normalized;
            Vector3 src = Pos + direction*100;
            
            UnityEngine.NavMeshHit hit = new UnityEngine.NavMeshHit();
            // Raycast needs an enabled agent, so a disabled one is switched on for the call and
            // restored afterwards.
            bool enabled = nav.enabled;
            if (enabled == false)
            {
                nav.enabled = true;
            }
            bool is_hit = nav.Raycast(src, out hit);
            if (enabled == false)
            {
                nav.enabled = enabled;
            }
            if (!is_hit)
            {
                return targetPos;
            }
            src = hit.position;
            // The hit point is flattened to the current height, so only horizontal distance
            // counts.
            src.y = Pos.y;
            float hit_distance = (src - Pos).magnitude;
            float dis = nav.radius+ 0.3f;
            // dis keeps a margin of the agent radius plus 0.3. For example, a radius of 0.5 gives
            // 0.8. With the target 5 away, an edge at 6 is beyond 5.8, so the target is returned;
            // an edge at 3 gives a point 2.2 along the direction.
            if (hit_distance > distance+dis)
            {
                return targetPos;
            }
            return Pos + direction*(hit_distance-dis);

        }
    }

}
