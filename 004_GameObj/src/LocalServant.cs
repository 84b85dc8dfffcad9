/*
 * Drives a servant controlled by the local player. It builds the servant's data from its item
 * record and class config, then routes skill input, AI skill choice, movement and camera follow
 * through the owning LocalPlayer. Cooldowns, skill-op permissions, anger, MP and random numbers
 * come from the owner. An awake servant reads and writes the owner's move target, while a sleeping
 * one keeps its own and attacks its AI target by itself. Switch and summon skills set isSwitching,
 * which blocks forced cancels until OnSkillOver sees that skill end.
 */
using GameStages = PlayerGameStage;
namespace GameObj
{
	using System.Collections.Generic;
	using UnityEngine;
	using CoreSystem;
	using GameData;
	using CoreSystem.Assistant;
	using CoreSystem.App;
	using CoreSystem.Basis;
	using EngineCommon.Components;
	using GameData.DataDefs;
	using GameObj.Interfaces;
	using GameObj.Configs;
	using GameObj.Components;
	using GameObj.Assistant;

	public class LocalServant : Servant
	{
		/// <summary>
		/// Player this servant acts for; the forwarding calls below use it without a null check.
		/// </summary>
		public LocalPlayer owner;
        /// <summary>
        /// Set in InitLogicComponents to the same object as skillComponent, kept with its concrete
        /// type for learned-skill lookups and updates; PlaySkill, AiGetNextSkill and
        /// ApplyLearnedSkillChanges need that to have run.
        /// </summary>
        protected LocalServantSkillComponent localplayerSkillComponent;
        private bool isEscortRecover = false;

		/// <summary>
		/// Fills the servant info from the item record using the job from the item's class config,
		/// takes the attack float from that config, then creates and initialises the data component
		/// over servantData.
		/// </summary>
		public LocalServant( ServantInfo data, ServantItemData servantItemData, LocalPlayer player ) : base(data, servantItemData)
		{
			var servantCfgData = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);
			DefsHelper.ServantInfoHelper.FromServantData(data, servantItemData, servantCfgData.job_);
			owner = player;
            atkFloat = servantCfgData.floating_atk_;
            dataComponent = new ServantDataComponent(servantData);
            dataComponent.Init(this);
		}

        public bool GetIsEscortRecover
        {
            get { return isEscortRecover; }
            set { isEscortRecover = value; }
        }

        public ServantItemData ServantItemData
        {
            get { return servantItemData; }
        }
        /// <summary>
        /// Set when a finished skill pushes the servant forward in OnSkillEnd; cleared by any
        /// completed move and on respawn.
        /// </summary>
        public bool IsAttendToAttack { get; set; }

        /// <summary>
        /// Draws from the owner's generator rather than keeping one of its own.
        /// </summary>
        public override short GetRandom()
        {
            return owner.GetRandom();
        }
        public override void DoDie(BaseObjectInfo killer, float timeOut, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            base.DoDie(killer, timeOut, respawnType, recoveryType);
        }

        public override void DoRespawn(RespawnRecoveryTypes respawnType)
        {
            // Clears the forward-move flag so a respawned servant does not carry it over.
            IsAttendToAttack = false;
            base.DoRespawn( respawnType );
        }


		protected override void OnInitComplete()
		{
			// The role config's uniform scale multiplies the current local scale, e.g. (1,2,1)
			// with scale_ 1.5 becomes (1.5,3,1.5).
			var commonScale =  new Vector3((float)RoleData.scale_, (float)RoleData.scale_, (float)RoleData.scale_);
			Transform.localScale = Vector3.Scale(Transform.localScale, commonScale);
			// The servant starts inactive and is registered with the scene; ReEnterScene registers
			// it again later.
			Active = false;
			CurrScene.AddServant( this );
        }

        public override void ReEnterScene()
        {
            CurrScene.AddServant( this );
            // A pending spawn skill plays once on re-entry, and the flag is cleared so later
            // re-entries skip it.
            if (IsPlaySpawnSkill)
            {
                PlaySpawnSkill(true);
                IsPlaySpawnSkill = false;
            }
        }

        /// <summary>
        /// Adds a share of the owner's summed assist attributes plus grade and gradation HP
        /// bonuses, and does so only while the servant is in battle.
        /// </summary>
        public override void AssistServantAttrAppend()
        {
            if (CurrServantStatus != ServantStatus.INBATTLE)
            {
                return;
            }

            int atk = owner.TotalAssistAttrs.GetResult(AttrTypes.ATK);
            int def = owner.TotalAssistAttrs.GetResult(AttrTypes.DEF);
            int hp = owner.TotalAssistAttrs.GetResult(AttrTypes.HP);

            // The coefficient scales each assist value and the int cast truncates, e.g. owner ATK
            // 1003 with coeff 0.25 adds 250.
            double coeff = ServantCfgHelper.Instance.servant_misc_cfg_.assist_attr_rate_;
            AddAttrChange((sbyte)AttrTypes.ATK, (int)(atk*coeff), 0);
            AddAttrChange((sbyte)AttrTypes.DEF, (int)(def*coeff), 0);
            AddAttrChange((sbyte)AttrTypes.HP, (int)(hp*coeff) , 0);

            //升级增加最大值
            short deltaMaxHp = (short)(servantData.grade_ * ServantCfgHelper.Instance.servant_misc_cfg_.servant_grade_hp_rate_ * 10000);
            // The grade bonus computed above goes in the third argument, e.g. grade 5 with a rate
            // of 0.002 gives 5 × 0.002 × 10000 = 100.
            AddAttrChange((sbyte)AttrTypes.HP, 0, deltaMaxHp);

            //进阶增加hp
            if (servantData.gradation_ > 0)
            {
                var attrData = ServantCfgHelper.Instance.GetAttrCfg( servantData.class_id_ );
                // Gradation g reads row g-1 of the inheritance table, so gradation 1 uses row 0;
                // that row's first entry supplies the HP value added as the third argument.
                var inheritancesData = ServantCfgHelper.Instance.servant_inheritance_.servant_inheritance_[(sbyte)(servantData.gradation_ - 1)];
                int baseMaxHp = inheritancesData[(sbyte)0].hp_rate_;
                short deltaMaxHp1 = (short)baseMaxHp;
                AddAttrChange((sbyte)AttrTypes.HP, 0, deltaMaxHp1);
            }
        }

        /// <summary>
        /// Applies the defend activity's flat ATK, DEF and HP additions, then sets HP to a share of
        /// the current hp_ given in parts per 10000; runs only in battle.
        /// </summary>
        public void DragonTowerAttrInit()
        {
            if (CurrServantStatus != ServantStatus.INBATTLE)
            {
                return;
            }
            var activityData = owner.FullPlayerData.activity_stats_.defend_data_;
            
            AddAttrChange((sbyte)AttrTypes.ATK, 0, activityData.atk_addition_);
            AddAttrChange((sbyte)AttrTypes.DEF, 0, activityData.def_addition_);
            AddAttrChange((sbyte)AttrTypes.HP, 0, activityData.hp_addition_);
            // e.g. hp_ 2000 with hp_rate_ 2500 gives 500; a result of 0 or less becomes 1, so
            // SetHp is never given less than 1.
            int hpChange = (int)(creatureData.hp_ * (activityData.hp_rate_ / 10000.0f));
            if (hpChange <= 0)
            {
                hpChange = 1;
            }
            SetHp(hpChange);
        }

        /// <summary>
        /// Switch and spawn skills skip the base limit check so they can start whatever limits are
        /// active.
        /// </summary>
        public override bool CheckPlaySkillLimit(int skillID, int batiLevel)
        {
            if (RoleData != null)
            {
                if (RoleData.switch_skill_id_ == skillID || RoleData.spawn_skill_id_ == skillID)
                {
                    return true;
                }
            }

            return base.CheckPlaySkillLimit(skillID, batiLevel);
        }
        public override void ForceCancelSkill()
        {
            // While a switch or summon skill is running, forced cancels are ignored so that skill
            // can finish and reach OnSkillOver.
            if (isSwitching)
            {
                return;
            }
            base.ForceCancelSkill();
        }
		/// <summary>
		/// Starts the switch skill that hands over to servant id. Returns false on a zero id, a
		/// disabled switch op, a running cooldown, an id naming this servant, or a skill that fails
		/// to start.
		/// </summary>
		public override bool PlaySwitchSkill(bool isGaming, long id)
        {
            if (id == 0 || !owner.SkillOpIsEnable(SkillOpTypes.SWITCH))
            {
                return false;
            }

            if (!owner.CheckSwitchCD())
            {
                return false;
            }
            owner.StartSwitchCD();


            if (CreatureData.id_ == id)
            {
                return false;
            }
            // isSwitching is cleared first because ForceCancelSkill returns early while it is set,
            // and the current skill must be cancelled before the switch skill starts.
            nextServantGuid = id;
            isSwitching = false;
            ForceCancelSkill();

            //动画打断，执行切换特效，不允许回待机
            Animation.ResetAnimation();
            Animation.ForceApply();

            DebugHelper.Log("召唤副将,播放切换技能" + RoleData.switch_skill_id_);
            // Aimed at Pos + Direction, a point offset from the servant along its facing.
            if (PlaySkill(RoleData.switch_skill_id_, 1, Pos + Direction) != ErrorNoDefs.SUCCESS)
            {
                return false;
            }
            // Marks the switch as in progress; OnSkillOver clears it when the switch skill ends.
            isSwitching = true;
            animation.ForceApply();
            return true;
        }

        /// <summary>
        /// Same flow as PlaySwitchSkill, but with the summon skill and summon cooldown and no
        /// skill-op gate; both id checks come before the cooldown is started.
        /// </summary>
        public bool PlaySummonSkill(long id)
        {
            if (id == 0 || CreatureData.id_ == id)
            {
                return false;
            }

            if (!owner.CheckSummonCD())
            {
                return false;
            }
            owner.StartSummonCD();

            nextServantGuid = id;
            isSwitching = false;
            ForceCancelSkill();

            //动画打断，执行切换特效，不允许回待机
            Animation.ResetAnimation();
            Animation.ForceApply();

            DebugHelper.Log("副将:播放压阵召唤技能"+RoleData.summon_skill_id_);
            if (PlaySkill(RoleData.summon_skill_id_, 1, Pos + Direction) != ErrorNoDefs.SUCCESS)
            {
                return false;
            }
            isSwitching = true;
            animation.ForceApply();
            return true;
        }

        public override bool PlayAssistSkill(Servant caller, Vector3 targetPos)
        {
            // Assist skills are refused when the owner has the assist op disabled.
            if (!owner.SkillOpIsEnable(SkillOpTypes.ASSIST_SKILL))
            {
                return false;
            }
            return base.PlayAssistSkill(caller, targetPos);
        }

        /// <summary>
        /// Summons servant id in front of this one without playing a skill. It needs the summon
        /// cooldown ready and summon times left for that id, and spends both before telling the
        /// syncer and the scene.
        /// </summary>
        public bool SummonServant(long id, float distance)
        {
            if (id == 0 || CreatureData.id_ == id)
            {
                return false;
            }
            if (!owner.CheckSummonCD()
                || !owner.CheckServantSummonTimes(id))
            {
                return false;
            }
            owner.StartSummonCD();
            owner.DecreaseServantSummonTimes(id);
            // Normalizing keeps the offset equal to distance, e.g. facing (0,0,2) with distance 3
            // gives Pos + (0,0,3).
            Vector3 summonPos = Pos + Direction.normalized * distance;
            if (null != SkillSyncer)
            {
                SkillSyncer.OnSummonServant(this, id, summonPos);
            }
            CurrScene.DoSummonLocalServant(id, summonPos);
            return true;
        }
        /// <summary>
        /// Points the scene camera at this servant's prefab once showModified is set. The request
        /// is dropped if the servant is inactive or sleeping, and kept for the next update if the
        /// camera has no ThirdPersonCamera.
        /// </summary>
        protected virtual void UpdateCameraSwitch()
        {
            if (!showModified)
            {
                return;
            }
            if (!isActive || CurrServantStatus == ServantStatus.SLEEP)
            {
                showModified = false;
                return;
            }

            ThirdPersonCamera follow = AppInstance.sceneCamera.GetComponent<ThirdPersonCamera>();
            if (follow != null)
            {
                showModified = false;
                follow.LookAtTarget = prefab.transform;
            }
        }
        public override void OnUpdate()
        {
            base.OnUpdate();
            UpdateCameraSwitch();
        }

        /// <summary>
        /// The owner's tasks learn where the servant now stands.
        /// </summary>
        public override void OnPosChange(Creature creature)
        {
            base.OnPosChange(creature);
            owner.OnMoveToPos(Pos);
        }


		/// <summary>
		/// Resets the AI facing first. Ultra skills are announced to the scene even without a
		/// syncer, and the assist skill is never forwarded to the syncer.
		/// </summary>
		public override void OnSkillStart( SkillCfgDataHelper cfgData, int skillLevel, int skillLearnID, SkillLevelDataHelper levelData ,Vector3 targetPos, bool ignoreEndStage)
		{
            aiComponent.ResetFaceTo();

            if (cfgData.data.type_ == (sbyte)SkillTypes.ULTRA)
            {
                CurrScene.OnPlayUltSkill( this );
            }
            if (null == SkillSyncer || cfgData.data.id_ == AssistSkillID)
            {
                return;
            }
            SkillSyncer.OnSkillStart(this, cfgData, skillLevel, skillLearnID, levelData, targetPos, ignoreEndStage);
		}

        /// <summary>
        /// Ends the switching state when the switch, summon or spawn skill finishes; only the
        /// switch skill also notifies the scene.
        /// </summary>
        public override void OnSkillOver(SkillCfgDataHelper cfgData)
        {
            base.OnSkillOver(cfgData);
            if (RoleData == null)
            {
                return;
            }
            if (RoleData.switch_skill_id_ == cfgData.data.id_)
            {
                isSwitching = false;
                if (CurrScene != null)
                {
                    CurrScene.OnSwitchSkillEnd(this);
                }
            }
            else if (RoleData.summon_skill_id_ == cfgData.data.id_)
            {
                isSwitching = false;
            }
            else if(RoleData.spawn_skill_id_ == cfgData.data.id_)
            {
                isSwitching = false;
            }
        }

        /// <summary>
        /// After a skill's end stage, nothing happens while another skill is queued. A sleeping
        /// servant attacks its current AI target directly with the default op; an awake one asks
        /// the AI for its next action.
        /// </summary>
        public override void OnSkillEndStage(SkillCfgDataHelper cfgData)
		{
            base.OnSkillEndStage(cfgData);
            if (skillComponent.WaitingSkillID != 0)
            {
                return;
            }

            if (CurrServantStatus == ServantStatus.SLEEP)
            {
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
            else
            {
                aiComponent.RequestAi(this);
            }
		}

        /// <summary>
        /// When a skill fully ends, a stored move target takes priority. Otherwise skills flagged
        /// end_move_forward_ push the servant forward by 5 and set IsAttendToAttack; sleeping
        /// servants and queued skills skip all of this.
        /// </summary>
        public override void OnSkillEnd(SkillCfgDataHelper cfgData)
		{
			base.OnSkillEnd(cfgData);

            if (CurrServantStatus == ServantStatus.SLEEP || skillComponent.WaitingSkillID != 0)
            {
                return;
            }
            if (IsMoveTargetEnable())
            {
                var targetInfo = GetMoveTargetInfo();
                targetInfo.Execute(this);
                return;
            }

            if (cfgData.data.end_move_forward_)
            {
                IsAttendToAttack = true;
                moveComponent.MoveForward(this, 5f);
            }
        }

        /// <summary>
        /// Updates learned skills through the local skill component, then marks the skill learn
        /// data dirty.
        /// </summary>
        public void ApplyLearnedSkillChanges(Map<int,LearnedSkill> changes)
        {
            localplayerSkillComponent.ApplyLearnedSkillChanges(this, changes);
            ServantDataComponent.SkillLearnDataDirty = true;
        }

        /// <summary>
        /// Resolves which skill opType plays and at what level, then starts it. A playing
        /// store-power skill chains by its power level, any other playing skill chains by combo for
        /// this op, and if neither yields a skill a new one is looked up by op type.
        /// </summary>
        public override ErrorNoDefs PlaySkill(SkillOpTypes opType, Vector3 targetPos)
        {
            if (!IsReady() || !owner.SkillOpIsEnable( opType ))
            {
                return ErrorNoDefs.RESPONDER_NOT_IN_READY;
            }

            var request = new SkillPlayRequest ();
            int curSkill = PlayingSkillID;
            int nextSkillID = 0;
            int nextSkillLevel = 0;
            if ( curSkill != 0 )
            {
                // Store-power follow-ups depend on StorePowerLevel; chained skills inherit the
                // playing skill's level, hit values and damage setting.
                if ( PlayingSkill.data.type_ == (sbyte)SkillTypes.STORE_POWER )
                {
                    nextSkillID = PowerStoreCfgHelper.Instance.GetNextSkill( curSkill, StorePowerLevel );
                    if ( nextSkillID != 0 )
                    {
                        nextSkillLevel = skillComponent.PlayingSkillLevel;
                        ErrorNoDefs errCode = skillComponent.InitSkillPlayRequest( this, nextSkillID, nextSkillLevel, ref request );
                        if ( errCode != ErrorNoDefs.SUCCESS )
                        {
                            return errCode;
                        }
                        request.hitRate = skillComponent.PlayingSkillHitRate;
                        request.hitVal = skillComponent.PlayingSkillHitVal;
                        request.timeRelatedVal = skillComponent.PlayingSkillTimeRelatedVal;
                        request.hurtEnable = skillComponent.PlayingSkillHurtEnable;
                    }

                    // The store-power skill is force-cancelled whether or not a follow-up exists;
                    // with none, the code below starts a fresh skill for opType.
                    skillComponent.ForceCancelSkill( this, true );
                }
                else
                {
                    nextSkillID = SkillComboCfgHelper.Instance.GetNextSkill(curSkill, opType);
                    if ( nextSkillID != 0 )
                    {
                        nextSkillLevel = skillComponent.PlayingSkillLevel;
                        ErrorNoDefs errCode = skillComponent.InitSkillPlayRequest( this, nextSkillID, nextSkillLevel, ref request );
                        if ( errCode != ErrorNoDefs.SUCCESS )
                        {
                            return errCode;
                        }
                        request.hitRate = skillComponent.PlayingSkillHitRate;
                        request.hitVal = skillComponent.PlayingSkillHitVal;
                        request.timeRelatedVal = skillComponent.PlayingSkillTimeRelatedVal;
                        request.hurtEnable = skillComponent.PlayingSkillHurtEnable;
                        // Combo follow-ups skip the end stage; store-power follow-ups are not
                        // given this flag here.
                        request.ignoreEndStage = true;
                    }
                }
            }
            if ( nextSkillID == 0 )
            {
                nextSkillID = GetSkillByOpType( (sbyte)opType );
                if ( nextSkillID == 0 )
                {
                    return ErrorNoDefs.UNDEFIND_SKILL;
                }
                // Local mode plays every skill at level 1; otherwise the skill must be learned,
                // and its learned level is used.
                if (LocalPlayerCfgHelper.Instance.localMode)
                {
                    nextSkillLevel = 1;
                }
                else
                {
                    var learned = localplayerSkillComponent.GetLearnedSkill( nextSkillID );
                    if (learned == null)
                    {
                        return ErrorNoDefs.UNDEFIND_SKILL;
                    }
                    nextSkillLevel = learned.skill_level_;
                }
                ErrorNoDefs errCode = skillComponent.InitSkillPlayRequest( this, nextSkillID, nextSkillLevel, ref request );
                if ( errCode != ErrorNoDefs.SUCCESS )
                {
                    return errCode;
                }
                request.ignoreEndStage = false;
                // Whether a fresh skill deals damage comes from the owner's per-op setting, not
                // from a playing skill.
                request.hurtEnable = owner.SkillOpIsHurtEnable( opType );
            }

            request.targetPos = targetPos;
            return skillComponent.PlaySkill( this, request );
        }

        /// <summary>
        /// Store-power progress is only forwarded to the syncer, when one exists; the same holds
        /// for the level and end callbacks below.
        /// </summary>
        public override void OnSkillStorePowerBegin(double duration)
        {
            if (null != SkillSyncer)
            {
                SkillSyncer.OnSkillStorePowerBegin(this, duration);
            }
        }

        public override void OnSkillStorePowerLevel(int level)
        {
            if (null != SkillSyncer)
            {
                SkillSyncer.OnSkillStorePowerLevel(this, level);
            }
        }

        public override void OnSkillStorePowerEnd()
        {
            if (null != SkillSyncer)
            {
                SkillSyncer.OnSkillStorePowerEnd(this);
            }
        }

        /// <summary>
        /// An awake servant uses the owner's move target, so a target set through either is kept in
        /// one place; a sleeping servant uses its own.
        /// </summary>
        public override MoveTargetInfo GetMoveTargetInfo()
        {
            if (CurrServantStatus == ServantStatus.SLEEP)
            {
                return base.GetMoveTargetInfo();
            }
            return owner.GetMoveTargetInfo();
        }

        /// <summary>
        /// In the sleeping branch the info passed in is stored on this servant itself.
        /// </summary>
        public override void SetMoveTargetInfo(MoveTargetInfo info)
        {
            if (CurrServantStatus == ServantStatus.SLEEP)
            {
                base.SetMoveTargetInfo(info);
                return;
            }
            owner.SetMoveTargetInfo(info);
        }

        /// <summary>
        /// Moves toward an NPC of npcClassID in sceneNo. In the current scene it goes straight to
        /// the first NPC of that class. Elsewhere it heads for the transport point into sceneNo,
        /// or, if there is none, routes via GetDestSceneWay and heads for the first hop's transport
        /// point.
        /// </summary>
        public override void MoveToNpc(short sceneNo, short npcClassID, EventCall events)
        {
            if (CurrScene.GetSceneNo() == sceneNo)
            {
                List<Npc> npcs = CurrScene.GetNpcs(npcClassID);
                if ( null == npcs)
                {
                    DebugHelper.Log("场景内无目标类型的NPC,当前场景:" + CurrScene.GetSceneNo() + ", ClassID: " + (ushort)npcClassID);
                    return;
                }
                MoveToNpc(npcs[0], events);
                return;
            }

            // The target comes from GetMoveTargetInfo, so an awake servant writes into the owner's
            // target.
            MoveTargetInfo targetInfo = GetMoveTargetInfo();
            Vector3 targetPos = Vector3.zero;
            if (!CurrScene.GetTransportPos( sceneNo, ref targetPos))
            {
                targetInfo.sceneNoList = CurrScene.GetDestSceneWay(sceneNo);
                if (!CurrScene.GetTransportPos(targetInfo.sceneNoList[0], ref targetPos))
                {
                    DebugHelper.Log("没有指定的传送点,当前场景:" + CurrScene.GetSceneNo() + ",目标场景:" + sceneNo);
                    return;
                }
                // sceneNo becomes the first hop, so the stored target records that scene;
                // MoveTargetInfo removes hops as they are reached.
                sceneNo = targetInfo.sceneNoList[0];
            }
            
            targetInfo.targetType = MoveTargetType.NPC;
            targetInfo.needKeepMove = true;
            targetInfo.sceneNo = sceneNo;
            targetInfo.npcClassID = npcClassID;
            // npc is cleared; once in the target scene, ExecuteNpcTarget calls MoveToNpc again so
            // the NPC is found by class.
            targetInfo.npc = null;
            targetInfo.events = events;
            targetInfo.targetPos = targetPos;
            moveComponent.Move(this, targetPos, 0f);
        }

        /// <summary>
        /// Uses the same routing as MoveToNpc, but toward a position. When the scene differs,
        /// targetPos is replaced by the transport point, which becomes the stored target position.
        /// </summary>
        public override void MoveToPos(short sceneNo, Vector3 targetPos, bool needKeepMove, EventCall events)
        {
            if (CurrScene.GetSceneNo() == sceneNo)
            {
                MoveToPos(targetPos, needKeepMove, events);
                return;
            }
            MoveTargetInfo targetInfo = GetMoveTargetInfo();
            if (!CurrScene.GetTransportPos(sceneNo, ref targetPos))
            {
                targetInfo.sceneNoList = CurrScene.GetDestSceneWay(sceneNo);
                if (!CurrScene.GetTransportPos(targetInfo.sceneNoList[0], ref targetPos))
                {
                    DebugHelper.Log("没有指定的传送点,当前场景:" + CurrScene.GetSceneNo() + ",目标场景:" + sceneNo);
                    return;
                }
                sceneNo = targetInfo.sceneNoList[0];
            }

            targetInfo.targetType = MoveTargetType.POS;
            targetInfo.needKeepMove = needKeepMove;
            targetInfo.sceneNo = sceneNo;
            targetInfo.targetPos = targetPos;
            targetInfo.events = events;
            moveComponent.Move(this, targetPos, 0f);
        }

        public override void OnMoveComplete()
        {
            // Any completed move clears the flag set in OnSkillEnd.
            IsAttendToAttack = false;
        }

        public override void OnMoveCannotArrive()
        {
        }

        /// <summary>
        /// Fills request with the AI's next skill. A skill the AI already prepared wins, then a
        /// combo follow-up of the playing skill, then the default-op skill; every lookup uses
        /// SkillOpTypes.NONE.
        /// </summary>
        public override ErrorNoDefs AiGetNextSkill(ref SkillPlayRequest request)
        {
            ErrorNoDefs err;

            if (!IsReady())
            {
                return ErrorNoDefs.RESPONDER_NOT_IN_READY;
            }

            if (aiComponent.aiReadySkill.Enable())
            {
                request = aiComponent.aiReadySkill;
                return ErrorNoDefs.SUCCESS;
            }

            SkillOpTypes playingOp = SkillOpTypes.NONE;
            int curSkill = PlayingSkillID;
            int nextSkillID = 0;
            int nextSkillLevel = 0;
            if (curSkill != 0)
            {
                nextSkillID = SkillComboCfgHelper.Instance.GetNextSkill(curSkill, playingOp);
                if ( nextSkillID != 0 )
                {
                    nextSkillLevel = skillComponent.PlayingSkillLevel;
                    err = skillComponent.InitSkillPlayRequest(this, nextSkillID, nextSkillLevel, ref request);
                    if (err == ErrorNoDefs.SUCCESS)
                    {
                        request.hitRate = skillComponent.PlayingSkillHitRate;
                        request.hitVal = skillComponent.PlayingSkillHitVal;
                        request.timeRelatedVal = skillComponent.PlayingSkillTimeRelatedVal;
                        request.hurtEnable = skillComponent.PlayingSkillHurtEnable;
                        request.ignoreEndStage = true;
                    }
                    // Once a combo follow-up exists, its result is returned even on failure,
                    // without falling back to the default skill.
                    return err;
                }
            }
            if ( !owner.SkillOpIsEnable(playingOp) )
            {
                return ErrorNoDefs.UNDEFIND_SKILL;
            }
            nextSkillID = GetSkillByOpType((sbyte)playingOp);
            if (nextSkillID != 0)
            {
                // Level 1 during the new-player guiding stage or in local mode; otherwise the
                // learned level is used, and an unlearned skill fails.
                if ( owner.FullPlayerData.game_stage_ == (sbyte)GameStages.NEW_PLAYER_GUILDING
                    || LocalPlayerCfgHelper.Instance.localMode)
                {
                    nextSkillLevel = 1;
                }
                else
                {
                    var learned = localplayerSkillComponent.GetLearnedSkill(nextSkillID);
                    if (learned == null)
                    {
                        return ErrorNoDefs.UNDEFIND_SKILL;
                    }
                    nextSkillLevel = learned.skill_level_;
                }
                err = skillComponent.InitSkillPlayRequest(this, nextSkillID, nextSkillLevel, ref request);
                if ( err == ErrorNoDefs.SUCCESS )
                {
                    request.ignoreEndStage = false;
                }
                return err;
            }
            return ErrorNoDefs.UNDEFIND_SKILL;
        }

        /// <summary>
        /// Sleeping servants also get a HURT limit and a bati level after the base setup.
        /// </summary>
        protected override void InitLogicComponents()
        {
            if (CurrServantStatus != ServantStatus.SLEEP)
            {
                base.InitLogicComponents();
            }
            else
            {
                base.InitLogicComponents();

                AddLimit(LimitTypes.HURT);
                AddBaTi(BatiLevel.HURT_FASTMOVE_FUKONG_DAODI);
            }

            // One object fills both fields, so base skill calls and local learned-skill lookups
            // share the same state.
            skillComponent = localplayerSkillComponent = new LocalServantSkillComponent(this, ServantData.learned_skills_);
            DebugHelper.Log("本地副将:" + servantItemData.class_id_ + "," + CreatureData.hp_);
        }

        /// <summary>
        /// Anger and MP are read from and written to the owner; the setters also mark this
        /// servant's shown data dirty.
        /// </summary>
        public override int GetTotalAngerVal()
        {
            return owner.GetTotalAngerVal();
        }

        public override void SetTotalAngerVal(int val, double duration)
        {
            owner.SetTotalAngerVal(val, duration);  
            ShowDataDirty = true;
        }

        public override short GetMP()
        {
            return owner.GetMP();
        }

        public override void ChangeMP(int val)
        {
            owner.ChangeMP(val);                
            ShowDataDirty = true;
        }
    }
}
