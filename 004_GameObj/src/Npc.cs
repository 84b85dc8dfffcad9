/*
 * Sets up NPCs from NpcInfo. It resolves their resource config and class scale, registers them
 * with the scene, scales their skill damage by level and gives the class skill pool to the AI. It
 * also handles being picked by a creature through OnBePickEvents and the scene, boss death without
 * the usual die policy, and resetting an NPC to full HP and idle.
 */
namespace GameObj
{
	using UnityEngine;
	using CoreSystem.Assistant;
	using CoreSystem;
	using CoreSystem.Basis;
	using GameData;
	using GameData.DataDefs;
	using GameObj.Configs;
	using GameObj.Components;
	using GameObj.Assistant;
    using EngineCommon.Components;
    using EliteType = EliteTypes;
    using CreatureState = GameObj.GameStates.GameStateTypes;

    public class Npc : Creature
    {
        /// <summary>
        /// Squared distance, so 1.0 means within 1 unit; MoveTargetInfo uses it to decide when an
        /// NPC can be picked.
        /// </summary>
        public const float talkableSqrDistanceToNpc = 1.0f;
        protected NpcInfo npcData;

        public Npc(NpcInfo data) : base(data)
        {
            npcData = data;
        }

        public double direction_ = 0;       //方向
        public Coodinate2D pos_ = new Coodinate2D();		//坐标

        public bool ServerGen = false;      //是否是服务器生成的
        public int BatchID = 0;

        protected double SkillHurtRate = 1;

        /// <summary>
        /// Time.time of the last pick; MoveTargetInfo ignores picks within 3 seconds of it.
        /// </summary>
        public float LastBePickTick = 0;
        public EventCall OnBePickEvents = null;
        public NpcInfo NpcData
        {
            get { return npcData; }
        }

        public override int GetResID()
        {
            return npcData.res_id_;
        }
        /// <summary>
        /// Loads the resource config once; a missing config for res_id_ throws instead of
        /// continuing without a skin path.
        /// </summary>
        protected override void InitResCfg()
        {
            if (roleResCfgData != null)
            {
                return;
            }
            roleResCfgData = RoleResCfgHelper.Instance.Get(npcData.res_id_);
            if (null == roleResCfgData)
            {
                throw new System.Exception("Npc资源配置不存在:" + npcData.res_id_);
            }
            skinPath = roleResCfgData.skin_path_;
        }

		protected override void OnInitComplete()
		{
            base.OnInitComplete();

            // Scale comes from the class part of the id, as packed by NpcIDPolicy.
            NpcClassData npcClassData = NpcCfgHelper.Instance.Get(NpcIDPolicy.GetClassID(npcData.id_));
            var commonScale = new Vector3((float)npcClassData.scale_, (float)npcClassData.scale_, (float)npcClassData.scale_);
            Transform.localScale = Vector3.Scale(Transform.localScale, commonScale);
			CurrScene.AddNpc( this );
        }

        /// <summary>
        /// Shared by all NPCs; it is filled with the picker while pick events run and reset after.
        /// </summary>
        protected static EventParams runParams = new EventParams ();

        protected override void InitLogicComponents()
        {
            base.InitLogicComponents();

            // Level-based multiplier applied later in InitSkillHitRate.
            SkillHurtRate = GameObj.Configs.NpcCfgHelper.Instance.GetNpcSkillHurtRate(npcData.level_);

            short npcClassIdTemp = NpcIDPolicy.GetClassID(creatureData.id_);
            NpcClassData noaClassDataTemp = NpcCfgHelper.Instance.Get(npcClassIdTemp);
            // Without a class config the AI keeps its existing skill pool.
            if (null != noaClassDataTemp)
            {
                aiComponent.SkillPool = noaClassDataTemp.skill_pool_;
            }

            animation.GroupId = RoleResData.res_id_;
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override void DoDie(BaseObjectInfo killer, float timeOut, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            // A negative timeout means the NPC's own respawn delay is used.
            if (timeOut < 0)
            {
                timeOut = npcData.respawn_delay_;
            }
            if (NpcData.elite_type_ >= (sbyte)EliteType.BOSS)
            {
                // Bosses, meaning elite type BOSS or higher, die without a die policy.
                diePolicy = null;
            }
            base.DoDie(killer, timeOut, respawnType, recoveryType);
        }
        public override void OnDieTimeOut(RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            if (NpcData.elite_type_ >= (sbyte)EliteType.BOSS)
            {
                // Bosses go straight to DoDieTimeOut, skipping the base time-out handling.
                DoDieTimeOut(respawnType, recoveryType);
                return;
            }
            base.OnDieTimeOut(respawnType, recoveryType);
        }

        // 计算技能实际伤害
        public override double InitSkillHitRate(SkillCfgDataHelper cfg
            , int skillLevel
            , SkillLevelDataHelper levelData
            , SkillLearnCfgData learnData)
        {
            // e.g. a base rate of 1.2 with SkillHurtRate 0.5 returns 0.6.
            double hitRate = base.InitSkillHitRate(cfg, skillLevel, levelData, learnData);
            double retRate = hitRate * SkillHurtRate;
            return retRate;
        }

        /// <summary>
        /// Clears the remove flag, restores full HP and drops buffs, skills, AI state and motion
        /// before re-entering IDLE.
        /// </summary>
        public virtual void ResetData()
        {
            this.RemoveFlag = false;
            this.creatureData.hp_ = this.creatureData.max_hp_;
            buffComponent.RemoveAll(this);
            skillComponent.ForceCancelSkill(this, true);
            aiComponent.Reset(this);
            physics.Stop();
            animation.animation.enabled = true;
            animation.ResetAnimation();
            animation.ForceApply();
            EnterGameState((byte)CreatureState.IDLE);

        }

        public virtual void OnBePick( Creature picker )
        {
            // Stored events run first with the picker as self, then the scene is told about the
            // pick.
            if ( OnBePickEvents != null )
            {
                runParams.self = picker;
                OnBePickEvents.Execute( runParams );
                runParams.Reset();
            }
            
            CurrScene.OnPickNpc( this, picker );
        }

        public override void OnSkillEndStage(SkillCfgDataHelper cfgData)
        {
            base.OnSkillEndStage(cfgData);
            // After an end stage with no skill queued, the NPC keeps attacking its current AI
            // target with the default op if it is ready.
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

            PlaySkill(SkillOpTypes.NONE, target.Pos);
        }

        public override bool IsValidTarget()
        {
            // Only an explicit EMBT_NO makes the NPC untargetable.
            return !(creatureData.can_be_attack_ == (sbyte)EMBoolType.EMBT_NO);
        }

        public double RecycleDelay
        {
            get;
            set;
        }

        public override void OnMoveComplete()
        {
            // Finishing a move ends AI following.
            aiComponent.StopFollow(this);
        }
    }
}
