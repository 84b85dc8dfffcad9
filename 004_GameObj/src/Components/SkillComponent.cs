/*
 * Drives one creature's skill playback. It builds a play request from config, checks and spends MP
 * on the sync side, and either cancels the skill already playing or queues the new one. It then
 * starts the skill animation and reacts to the start, stage, hit and end events passed in from
 * outside. PlaySkill arms a 1000-unit timeout that OnSkillStartEvent disarms; stage events swap
 * the current stage, movement limits and static events, and hit events run the stage's conditions
 * and events against a target. Reaching stage -1, the end event or the timeout detaches statuses,
 * and OnSkillOver resets the state through ResetData and plays any queued request. The listener is
 * held only through a weak reference.
 */
using System.Collections.Generic;
using GameData;
using GameObj.Configs;
using UnityEngine;
using GameObj.Interfaces;
using GameCommon.Timer;
using CoreSystem.Assistant;
using GameData.DataDefs;
using Thrift.Protocol;
using CoreSystem.Basis;

namespace GameObj.Components
{
    public class SkillComponent
    {
        /// <summary>
        /// Held weakly so the component does not keep its listener alive; Listenner reads null once
        /// nothing was set, after OnDestroy, or after the target has been collected.
        /// </summary>
        protected System.WeakReference listenner;
        protected Vector3 direction;
        /// <summary>
        /// Read once and zeroed by InitSkillPlayRequest; when non-zero, the learn config of this ID
        /// replaces the played skill's learn config in the creature's hit-rate and time-value
        /// calculations.
        /// </summary>
        public int AttrFromSkillID = 0;

        //stage related data
        private bool currStageMovable = true;
        //animation related data 
        private bool animationPlayingAlong = false;
        /// <summary>
        /// Set by PlayAlongAnimation; StopAlongAnimation with a non-zero ID stops the
        /// along-animation only when the ID equals this one.
        /// </summary>
        private int animationIdPlayingAlong = 0;

        //avoidance
        private sbyte orgAvoidanceType = 0;
        private short orgAvoidancePriority = 0;
        /// <summary>
        /// Becomes true on the first SetAvoidance call, even when the creature has no agent, and is
        /// never cleared, so RestoreAvoidance keeps returning the values saved at that first call.
        /// </summary>
        private bool orgInited = false;

        //events
        private EventDataList effectList = new EventDataList(); //结果列表

#region data
        //runtime event params
        protected EventParams runParams = new EventParams();

        //current skill data
        protected SkillStageDataHelper currStage = null;   //当前播放的技能阶段
        /// <summary>
        /// A null cfg here means no skill is playing (see IsPlayingSkill); PlaySkill stores the
        /// caller's request here and ResetData resets it.
        /// </summary>
        protected SkillPlayRequest currSkillRequest = new SkillPlayRequest();

        //current effect
        protected uint stageEffectID = 0;

        /// <summary>
        /// Accumulated by Update from Time.deltaTime while a skill plays, and zeroed by ResetData.
        /// </summary>
        protected float skillTime = 0;      //技能播放时间

        //timer
        private List<ulong> effectDelayTimers = new List<ulong>();
        /// <summary>
        /// IDs of non-ground effects started by this skill, added by EffectHandler; ClearEffect
        /// stops them all, while ground effects are not tracked and keep running.
        /// </summary>
        private List<uint> effectNeedRemove = new List<uint>();

        //chain input
        protected SkillPlayRequest waitingSkillRequest = new SkillPlayRequest();

        //chain input
        protected bool acceptNewSkill = true; //是否接受连招
        
        //能否再次连招
        protected bool lastSkillHitted = false;

        //服务器与客户端均可能调整播放技能的动作id
        //动作播放的信息
        private int aniPlayCount = 0;

        //技能阶段ID
        protected int aniStageID = 0; //表示技能阶段ID,-1为该技能结束;保护变量(外部可读不可写)
        
        //技能结束定时器
        private ulong endTimerID = 0;

        /// <summary>
        /// 操作防护
        /// </summary>
        private ulong aniTimeOutTimerID = 0; //可能会战斗技能没有播放动画,此时需要超时保护

        /// <summary>
        /// Written through StorePowerLevel; when non-zero at the end stage, DoEndStage looks up and
        /// queues the follow-up skill for this level.
        /// </summary>
        private sbyte storePowerLevel = 0;
#endregion

        /// <summary>
        /// Both requests start reset so PlayingSkill reads null and the ID properties read 0 before
        /// any skill plays.
        /// </summary>
        public SkillComponent(ISkillComponentListenner listenner)
        {
            Listenner = listenner;
            this.currSkillRequest.Reset();
            this.waitingSkillRequest.Reset();
        }

        //AI现在需要知道"技能是否能再次释放"，因此需要这个接口
        //AI还需要知道CD
        public bool AcceptNewSkill
        {
            get
            {
                return this.acceptNewSkill;
            }
        }

        public bool LastSkillHitted
        {
            get
            {
                return this.lastSkillHitted;
            }
        }

        public int WaitingSkillID
        {
            get
            {
                // 0 when nothing is queued.
                return this.waitingSkillRequest.cfg == null ? 0 : this.waitingSkillRequest.cfg.data.id_;
            }
        }

        public int PlayingAnimID
        {
            get
            {
                // Taken from the skill config, not from what the animator is playing; 0 when idle.
                return this.currSkillRequest.cfg == null ? 0 : this.currSkillRequest.cfg.data.ani_id_;
            }
        }

        public SkillCfgDataHelper PlayingSkill
        {
            get
            {
                return this.currSkillRequest.cfg;
            }
        }

        public int PlayingSkillID
        {
            get
            {
                return this.currSkillRequest.cfg == null ? 0 : this.currSkillRequest.cfg.data.id_;
            }
        }

        public int PlayingSkillLevel
        {
            get
            {
                return this.currSkillRequest.skillLevel;
            }
        }

        public double PlayingSkillHitRate
        {
            get
            {
                // Computed by the creature in InitSkillPlayRequest from the skill, level and learn
                // config.
                return this.currSkillRequest.hitRate;
            }
        }

        public int PlayingSkillHitVal
        {
            get
            {
                return this.currSkillRequest.hitVal;
            }
        }

        public bool PlayingSkillHurtEnable
        {
            get
            {
                return this.currSkillRequest.hurtEnable;
            }
        }

        public double PlayingSkillTimeRelatedVal
        {
            get
            {
                return this.currSkillRequest.timeRelatedVal;
            }
        }

        public float SkillTime
        {
            get
            {
                return this.skillTime;
            }
        }

        public Vector3 SkillDirection
        {
            get
            {
                return this.direction;
            }
        }

        public Vector3 SkillTarget
        {
            get
            {
                return this.currSkillRequest.targetPos;
            }
            set
            {
                this.currSkillRequest.targetPos = value;
            }
        }

        public SkillStageDataHelper SkillStage
        {
            get
            {
                return this.currStage;
            }
        }

        /// <summary>
        /// 0 before the first stage event and after a reset, -1 once the end stage or end has been
        /// reached, otherwise the stage last reported by OnSkillStageEvent.
        /// </summary>
        public int SkillStageID
        {
            get
            {
                return this.aniStageID;
            }
        }

        public sbyte StorePowerLevel
        {
            get
            {
                return storePowerLevel;
            }
            set
            {
                storePowerLevel = value;
                // Every assignment notifies the listener, even with an unchanged value; ResetData
                // writes the field directly, so a reset does not notify.
                Listenner.OnSkillStorePowerLevel(storePowerLevel);
            }
        }

        public ISkillComponentListenner Listenner
        {
            get
            {
                if (listenner == null)
                {
                    return null;
                }
                // Target is null after the listener has been collected, so callers can get null
                // even though a listener was set.
                return (ISkillComponentListenner)listenner.Target;
            }
            set
            {
                if (value == null)
                {
                    listenner = null;
                }
                else
                {
                    listenner = new System.WeakReference(value);
                }
            }
        }

        /// <summary>
        /// Fills request for skillID at skillLevel, where skillID is a learn ID: a matching learn
        /// config's real_play_skill_id_ chooses the skill actually played, and the original ID is
        /// kept as skillLearnID. Example: learn ID 101 mapping to 2001 gives cfg of skill 2001 with
        /// skillLearnID 101. Returns SkillNotLearned for 0 and ConfigNotExist when the skill
        /// config, its animation ID or the level data is missing; in those cases request is left
        /// untouched.
        /// </summary>
        public ErrorNoDefs InitSkillPlayRequest(Creature creature, int skillID, int skillLevel, ref SkillPlayRequest request)
        {
            int attachSkillID = AttrFromSkillID;
            // Consumed before any early return, so an attached ID applies to this one call only,
            // even when the call fails.
            AttrFromSkillID = 0;
            
            if (skillID == 0)
            {
                return ErrorNoDefs.SkillNotLearned;
            }
            
            int skillLearnID = skillID;
            //获取等级数据
            SkillLearnCfgData skillLearnCfg = SkillLearnCfgHelper.Instance.Get(skillID);
            // Without a learn config the ID is played as given and skillLearnCfg stays null for
            // the creature's calculations.
            if(skillLearnCfg != null)
            {
                skillID = skillLearnCfg.real_play_skill_id_;
            }

            if (attachSkillID != 0)
            {
                // Replaces only the learn config handed to the hit-rate and time-value
                // calculations (null if the attached ID has none); the played skill stays the one
                // chosen above.
                skillLearnCfg = SkillLearnCfgHelper.Instance.Get(attachSkillID);
            }

            //获取技能数据
            SkillCfgDataHelper skillData = SkillCfgHelper.Instance.Get(skillID);
            // An animation ID of 0 is rejected because playback and every animation event are
            // matched by ani_id_.
            if (skillData == null || skillData.data.ani_id_ == 0)
            {
                DebugHelper.Log("PlaySkill:配置错误:" + skillID);
                return ErrorNoDefs.ConfigNotExist;
            }

            SkillLevelDataHelper levelData = skillData.GetLevelData(skillLevel);
            if (levelData == null)
            {
                DebugHelper.LogError("PlaySkill:等级数据错误:" + skillID);
                return ErrorNoDefs.ConfigNotExist;
            }

            // Reset only after every check has passed. Fields not set below, such as targetPos,
            // hitVal and ignoreEndStage, keep their reset values for the caller to fill, as
            // DoEndStage does.
            request.Reset();
            request.cfg = skillData;
            request.skillLearnID = skillLearnID;
            request.skillLevel = skillLevel;
            request.levelCfg = levelData;
            request.hitRate = creature.InitSkillHitRate(skillData, skillLevel, levelData, skillLearnCfg);
            request.timeRelatedVal = creature.InitSkillTimeRelatedVal(skillData, skillLevel, levelData, skillLearnCfg);

            return ErrorNoDefs.None;
        }

        /// <summary> 播放技能
        /// </summary>
        /// <param name="creature"></param>
        /// <param name="request"></param>
        public virtual ErrorNoDefs PlaySkill(
            Creature creature,
            SkillPlayRequest request)
        {
            return PlaySkill(creature, request, 0);
        }
        
        /// <summary>
        /// On the sync side it refuses the config already playing, too little MP and the creature's
        /// own play limit, then tries a priority cancel of the current skill. If that cancel fails,
        /// the request is queued when ignoreEndStage is set and new skills are accepted, otherwise
        /// an error is returned. The non-sync side cancels unconditionally. Then it notifies the
        /// listener, arms the start timeout, faces the target at the creature's height, applies
        /// skill statuses and starts the animation.
        /// </summary>
        public virtual ErrorNoDefs PlaySkill(
            Creature creature,
            SkillPlayRequest request,
            int needAniID)
        {
            SkillCfgDataHelper skillData = request.cfg;
            Vector3 targetPos = request.targetPos;

            //同步端处理
            if (creature.NeedSync())
            {
                // Reference comparison with the current config: replaying the same skill config is
                // refused.
                if(request.cfg == PlayingSkill)
                {
                    return ErrorNoDefs.IsPlayingSameAction;
                }

                if (!CheckExpend(creature, skillData))
                {
                    return ErrorNoDefs.NoEnoughMPToPlaySkill;
                }
                
                if (!creature.CheckPlaySkillLimit(skillData.data.id_, skillData.data.bati_level_))
                {
                    return ErrorNoDefs.IsPlayingSameAction;
                }

                // When idle the cancel only stops a running along-animation and always succeeds,
                // so its result is not needed.
                if (!IsPlayingSkill())
                {
                    this.ForceCancelSkill(creature, true, skillData);
                }
                else if (!this.ForceCancelSkill(creature, true, skillData))
                {
                      //当技能阶段播放完成时, 将高优先级的技能加入请求管线，以触发高权限技能
                      if (request.ignoreEndStage && acceptNewSkill) 
                      {
                          // Queued requests also return None, so callers cannot tell a queued
                          // skill from a started one.
                          return QueueSkill(creature, request);
                      }
                      return ErrorNoDefs.IsPlayingUncancellableSkill;
                }
                // MP is spent only here, once no path below can refuse the skill.
                this.DoExpend(creature, skillData);
            }
            else
            {
                // Without NeedSync the priority test inside ForceCancelSkill is skipped, so this
                // always succeeds.
                this.ForceCancelSkill(creature, true);
            }
            // PlayingSkill is null at this point because every path here has either been idle or
            // reset the current request through the cancel.
            this.Listenner.OnSkillStart(request.cfg, request.skillLevel, request.skillLearnID, request.levelCfg, request.targetPos, request.ignoreEndStage);

            // Armed before the animation starts so OnSkillStartEvent can disarm it; if no start
            // event for this animation arrives in time, OnAniStartTimeOut ends the skill.
            this.AddAniStartTimeoutTimer(creature);

            // Uses the creature's own height so direction is horizontal: creature at (0,2,0) and
            // target (3,5,4) give direction (3,0,4).
            targetPos.y = creature.Pos.y;
            direction = targetPos - creature.Pos;
            //特殊状态
            AttachSkillStatuses(creature, skillData.data);
            creature.LookAt(targetPos);
            creature.ClearMoveTarget();

            // From here IsPlayingSkill is true, and stage and hit events read this request.
            currSkillRequest = request;

            //chain input process
            acceptNewSkill = false;
            // Combo state starts closed: new skills are refused until a stage config opens them,
            // and the hit flag waits for OnSkillHitEvent.
            lastSkillHitted = false;

            //避让方式临时修改
            if (skillData.data.need_change_avoidance_) {
                // The changed NavMeshAgent avoidance lasts until ResetData calls RestoreAvoidance.
                SetAvoidance(creature, skillData.data.avoidance_type_, skillData.data.avoidance_priority_);
            }
            //开始播放技能动画
            creature.Animation.PlaySkill(skillData.data.ani_id_);
            return ErrorNoDefs.None;
        }

        /// <summary>
        /// Applies skill-wide limits that DetachSkillStatuses undoes using the same config checks;
        /// the two must stay symmetric or limits and bati levels stay on the creature. Only bati
        /// levels 0 to 2 are cast to BatiLevel; other values add nothing.
        /// </summary>
        private void AttachSkillStatuses(Creature creature, SkillCfgData data)
        {
            //移动
            currStageMovable = data.movable_;
            if (!currStageMovable)
            {
                creature.AddLimit(LimitTypes.MOVE);
            }
            
            if (data.invincible_)//无敌
            {
                creature.AddLimit(LimitTypes.HURT);
            }
            
            if(data.bati_level_ >= 0 && data.bati_level_ < 3)
            {
                creature.AddBaTi((BatiLevel)data.bati_level_);
            }
            
            if(data.type_ == (int)SkillTypes.STORE_POWER)
            {
                Listenner.OnSkillStorePowerBegin(data.duration_);
            }
        }

        //技能阶段也能改变状态
        private void ChangeStageMovable(Creature creature, SkillStageDataHelper stage)
        {
            // Acts only on a change, so each transition adds or removes the MOVE limit once,
            // matching DetachSkillStatuses, which removes it only while currStageMovable is false.
            if (currStageMovable != stage.data.moveable_)
            {
                currStageMovable = stage.data.moveable_;
                if (!currStageMovable)
                {
                    creature.AddLimit(LimitTypes.MOVE);
                }
                else
                {
                    creature.RemoveLimit(LimitTypes.MOVE);
                }
            }
        }

        /// <summary>
        /// The paths through OnSkillEndEvent, ForceCancelSkill and OnSkillStageEvent check or set
        /// aniStageID -1 around this call so a skill is detached once.
        /// </summary>
        protected void DetachSkillStatuses(Creature creature, SkillCfgData data)
        {
            //移动
            if (!currStageMovable)
            {
                // Resetting the flag keeps a later detach from removing the MOVE limit again.
                currStageMovable = true;
                creature.RemoveLimit(LimitTypes.MOVE);
            }

            if (data.invincible_)//无敌
            {
                creature.RemoveLimit(LimitTypes.HURT);
            }
            
            if(data.bati_level_ >= 0 && data.bati_level_ < 3)
            {
                creature.RemoveBaTi((BatiLevel)data.bati_level_);
            }
            
            if(data.type_ == (int)SkillTypes.STORE_POWER)
            {
                Listenner.OnSkillStorePowerEnd();
            }
        }

        /// <summary>
        /// Passes when MP is at least the cost: 30 MP passes a cost of 30, 29 does not.
        /// </summary>
        protected virtual bool CheckExpend(Creature creature, SkillCfgDataHelper cfgData)
        {
            int mp = creature.GetMP();
            return mp >= cfgData.data.expend_mp_;
        }

        protected virtual void DoExpend(Creature creature, SkillCfgDataHelper cfgData)
        {
            //消耗MP
            creature.ChangeMP(0 - cfgData.data.expend_mp_);
        }

        //动作可以被服务器或其他机制强制改变
        public virtual void PlayAlongAnimation(Creature creature, int aniID, bool stopExistAlongAnimation)
        {
            // Ignored while a skill plays; starting a skill stops any along-animation through the
            // cancel path.
            if (IsPlayingSkill()) return;

            if (stopExistAlongAnimation)
            {
                this.StopAlongAnimation(creature, 0);
            }

            creature.Animation.AnimId = aniID;
            
            animationPlayingAlong = true;
            animationIdPlayingAlong = aniID;
        }

        /// <summary>
        /// aniID 0 stops any along-animation, while a non-zero ID stops only its own. When the
        /// creature is dead or not ready nothing is cleared, so the flags stay set and
        /// OnRequestMove keeps treating it as playing along.
        /// </summary>
        public virtual void StopAlongAnimation(Creature creature, int aniID)
        {
            if (aniID > 0 && aniID != animationIdPlayingAlong) { return; }; //如果AnimationID不为零，且与正在播的动作不同,不是强制终结动作

            if (animationPlayingAlong)
            {
                if (creature.IsAlive() && creature.IsReady())
                {
                    creature.Animation.AnimId = 0;
                    creature.Animation.ForceApply(); //立即应用.否则会延长一个周期(aistate的原因)
                    animationPlayingAlong = false;
                    animationIdPlayingAlong = 0;
                }
            }
        }

#region Action and  Skill operation
        public virtual bool ForceCancelSkill(Creature creature, bool stopAlongAnimation)
        {
            return ForceCancelSkill(creature, stopAlongAnimation, null);
        }

        public virtual bool CancelSkill(Creature creature, bool stopAlongAnimation)
        {
            return CancelSkill(creature, stopAlongAnimation, null);
        }

        //newSkillData非空,检查移动优先级
        protected virtual bool CancelSkill(Creature creature, bool stopAlongAnimation, SkillCfgDataHelper newSkillData)
        {
            if (!IsPlayingSkill())
            {
                if (stopAlongAnimation)
                {
                    StopAlongAnimation(creature, 0);
                }
                return true;
            }

            // On the sync side, a skill that has not reached its end stage (-1) and has a bati
            // level of 0 or more cannot be cancelled; after the end stage it can.
            if(creature.NeedSync())
            {
                if (aniStageID != -1)
                {
                    if (this.PlayingSkill.data.bati_level_ >= 0)
                    {
                        return false;
                    }
                }
            }

            return ForceCancelSkill(creature, stopAlongAnimation, newSkillData);
        }

        //newSkillData非空,检查优先级
        protected virtual bool ForceCancelSkill(Creature creature, bool stopAlongAnimation, SkillCfgDataHelper newSkillData)
        {
            if (!IsPlayingSkill())
            {
                if (stopAlongAnimation)
                {
                    StopAlongAnimation(creature, 0);
                }
                return true;
            }

            // With NeedSync and a new skill, the new one needs strictly higher priority: 6 over 5
            // cancels, 5 over 5 does not.
            if (creature.NeedSync() && newSkillData != null && newSkillData.data.priority_ <= PlayingSkill.data.priority_)
            {
                return false;
            }
            
            creature.Animation.StopSkill();

            ClearEffect(creature, true);
            
            // The end stage already detached the statuses, so they are detached here only before
            // it.
            if (aniStageID != -1)
            {
                aniStageID = -1;
                DetachSkillStatuses(creature, PlayingSkill.data);
            }

            // ResetData also drops any queued request, so a cancel never chains into it.
            ResetData(creature);

            return true;
        }
        
#endregion

        public bool IsPlayingSkill()
        {
            return IsPlayingSkill(-1);
        }

        public bool IsPlayingSkill(int skillAniID)
        {
            return IsPlayingSkill(skillAniID, false);
        }

        public bool IsPlayingSkill(int skillAniID, bool excludeEndStage)
        {
            // -1 matches any animation; excludeEndStage treats a skill that has reached stage -1
            // as no longer playing.
            return PlayingSkill != null &&
                (skillAniID == -1 || this.PlayingSkill.data.ani_id_ == skillAniID) &&
                (!excludeEndStage || aniStageID != -1);
        }

        //是否强行结束播放技能进行移动
        public virtual void OnRequestMove(Creature creature)
        {
            // Otherwise movement simply runs alongside the skill.
            if (currStageMovable && !animationPlayingAlong) //如果可移动.则无需强行中断技能
            {
                 return;
            }
            ForceCancelSkill(creature, true); //如果允许移动.则强制结束技能
        }

        //每帧更新
        public virtual void Update(Creature creature)
        {
            if (!IsPlayingSkill())
            {
                return;
            }

            //统计技能播放时间
            skillTime += Time.deltaTime;
            
            // A queued request with ignoreEndStage does not wait for the end animation event: once
            // stage -1 is reached, the next update finishes this skill and OnSkillOver starts the
            // queued one.
            if (this.aniStageID == -1
                && this.waitingSkillRequest.ignoreEndStage
                && this.waitingSkillRequest.cfg != null)
            {
                this.OnSkillOver(creature);
            }
        }

        //技能动作事件
        public void OnSkillStartEvent(Creature creature, int animId, float length)
        {
            if (animId == 0) return;
            // Counts every non-zero start event, including those of other animations.
            aniPlayCount++;
            // Start events of other animations are ignored, so the timeout keeps running until the
            // skill's own animation starts.
            if ((!IsPlayingSkill(animId)) || endTimerID != 0)
            {
                return;
            }

            TimerManager.Instance.DeleteTimer(aniTimeOutTimerID); //取消技能播放超时
            aniTimeOutTimerID = 0;

            // The immediate effect plays first, then each configured delayed effect is scheduled;
            // both end up in the lists ClearEffect empties.
            PlaySkillEffect(creature, PlayingSkill.effectData);
            PlayDelayEffect(creature);
        }

        //技能动作事件
        public void OnSkillEndEvent(Creature creature, int animId)
        {
            if (PlayingSkill == null)
            {
                return;
            }
            // Only the playing skill's own animation can end it.
            if (PlayingSkill.data.ani_id_ != animId)
            {
                return;
            }

            aniPlayCount--;
            
            // Skipped when the end stage has already detached the statuses.
            if (aniStageID != -1)
            {
                aniStageID = -1;
                DetachSkillStatuses(creature, PlayingSkill.data);
            }

            // The listener gets OnSkillEnd first; OnSkillOver then resets the state, triggering
            // the listener's OnSkillOver, and plays any queued skill.
            Listenner.OnSkillEnd(PlayingSkill);
            OnSkillOver(creature);
        }

        protected virtual void AddAniStartTimeoutTimer(Creature creature)
        {
            // Replaces an earlier timer so only one timeout is ever pending.
            if (aniTimeOutTimerID != 0)
            {
                TimerManager.Instance.DeleteTimer(aniTimeOutTimerID);
            }
            
            // The creature is passed as a timer parameter because the callback has no other way to
            // reach it.
            aniTimeOutTimerID = TimerManager.Instance.AddTimer(1000, this.OnAniStartTimeOut, new object[] { creature });
        }

        //技能超时失败
        private void OnAniStartTimeOut(object[] parameters)
        {
            // Ends the skill like an end event when no start event arrived in time, and also
            // resets the animation.
            endTimerID = 0;
            Creature creature = (Creature)parameters[0];
            
            DebugHelper.LogWarning("播放技能动作超时，SkillID=" + PlayingSkillID);

            //技能结束
            aniStageID = -1;
            DetachSkillStatuses(creature, PlayingSkill.data);
            creature.Animation.ResetAnimation();
            // Applies the reset now instead of on a later update.
            creature.Animation.ForceApply();
            OnSkillOver(creature);
        }

        //技能阶段事件
        public bool OnSkillStageEvent(Creature creature, int animId, int _aniStageID)
        {
            //技能动作不对
            if (!IsPlayingSkill(animId))
            {
                return false;
            }

            // Once the end stage (-1) is reached further stage events are rejected, which also
            // keeps DetachSkillStatuses from running twice.
            if (aniStageID == -1)
            {
                DebugHelper.LogError("OnSkillStageEvent: 阶段重复:" + animId + "," + _aniStageID);     
                return false;
            }

            //特殊状态
            if (stageEffectID != 0)
            {
                // The previous stage's effect is stopped before the new stage starts its own,
                // whose ID StageEffectHandler records.
                creature.Effection.Stop(stageEffectID);
                stageEffectID = 0;
            }
            aniStageID = _aniStageID;
            runParams.hurtEffectCount = 0;

            // Stages come from the level config, so one skill can stage differently per level. A
            // missing stage skips the movable change, combo flag, static events, effect and
            // listener, but -1 still ends the skill.
            currStage = currSkillRequest.levelCfg.GetStage(_aniStageID);
            if (currStage != null)
            {
                //阶段变动特殊状态
                ChangeStageMovable(creature, currStage);
                
                // The combo window follows each stage's config and can open or close per stage.
                acceptNewSkill = currStage.data.accecpt_new_skill_;

                //检验播放静态事件
                DoStageStaticEvent(creature);

                if (currStage.effect != null)
                {
                    currStage.effect.Play( StageEffectHandler, creature);
                }

                Listenner.OnSkillStageChange(PlayingSkill, currStage, PlayingSkillLevel, this.effectList);
            }

            // Runs after the stage setup above, so the end stage's own static events and effect
            // still play before the skill ends.
            if (_aniStageID == -1)//结束
            {
                this.DoEndStage(creature);
            }

            return true;
        }

        /// <summary>
        /// Callback for EffectCfgDataHelper.Play; keeps the started effect's ID so the next stage
        /// or ClearEffect can stop it.
        /// </summary>
        protected void StageEffectHandler(EffectCfgDataHelper cfg, uint effectID)
        {
            stageEffectID = effectID;
        }

        //技能事件
        public void OnSkillHitEvent(Creature self, Creature target)
        {
            //技能正在播放
            if (!IsPlayingSkill()) return;

            if (this.aniStageID == 0) return; //0代表事件阶段,此时不应该在发事件
            // Hits resolve only on the sync side and only against valid, living targets.
            if ((!target.IsValidTarget()) ||
                (!target.IsAlive()) ||
                (!self.NeedSync()))
            {
                return;
            }

            if(currStage == null)
            {
                return;
            }

            // Kept in locals so the listener call below gets the same request and stage that the
            // events ran with.
            var skillRequest = this.currSkillRequest;
            var stage = this.currStage;

            bool isEnemy = self.IsEnemy(target);
            if (isEnemy)
            {
                // Through type only affects the attacker's own movement on an enemy: BrokeFastMove
                // cancels it only against a target holding HURT_FASTMOVE bati, BrokeMove always.
                switch((SkillThroughType)skillRequest.cfg.data.through_type_)
                {
                    case SkillThroughType.NotThroughable:    //非穿透
                        break;
                    case SkillThroughType.BrokeFastMove:     //打断快速移动
                        if (target.HasBaTi(BatiLevel.HURT_FASTMOVE))
                        {
                            self.ForceCancelMove();
                        }
                        break;
                    case SkillThroughType.BrokeMove:        //击退(打断移动)
                        self.ForceCancelMove();
                        break;
                }
            }

            // This filter runs after the through-type handling, so a hit filtered out here can
            // still have cancelled movement.
            switch ((SkillTargetType)this.PlayingSkill.data.target_type_)
            {
                case SkillTargetType.BOTH:
                    break;
                case SkillTargetType.ENEMY:
                    if (isEnemy == false) { return; }
                    break;
                case SkillTargetType.FRIEND:
                    if (isEnemy == true) { return; }
                    break;
            }
            
            //静态技能事件处理
            runParams.self = self;
            // The shared runParams are filled per hit and reset on each exit below.
            runParams.other = target;
            runParams.direction = direction;
            runParams.occurPos = self.Pos;
            runParams.targetPos = skillRequest.targetPos;
            runParams.hurtEffect = stage.hurtEffect;
            runParams.HitRate = skillRequest.hitRate;
            runParams.HitValue = skillRequest.hitVal;
            runParams.hurtEnable = skillRequest.hurtEnable;

            //结果列表
            effectList.Clear();
            runParams.eventResults = this.effectList;

            if (stage.conditions != null)
            {
                // The condition result is converted to bool; false skips the events, the hit flag
                // and the listener.
                if (System.Convert.ToBoolean(stage.conditions.Execute(runParams)) == false)
                {
                    runParams.Reset();
                    return;//技能事件判定
                }
            }


            if (stage.events != null)
            {
                //chain input process
                lastSkillHitted = true; //命中标志

                // For the duration of the events, the stage's die policy and the attacker's data
                // as attr changer are swapped in, then the previous ones are restored in reverse
                // order.
                DiePolicyCfgDataHelper oldCfg = target.SetDiePolicy(stage.diePolicy);

                BaseObjectInfo initiatorDataTmp = target.SetAttrChanger(self.CreatureData);

                //重要: 执行事件
                stage.events.Execute(runParams);

                target.SetAttrChanger(initiatorDataTmp);

                target.SetDiePolicy(oldCfg);

                // The listener receives the results list the events filled.
                Listenner.OnSkillHit(skillRequest.cfg, stage, skillRequest.skillLevel, skillRequest.levelCfg, target, this.effectList);
            }

            runParams.Reset(); //清除数据
        }

        //延迟播放技能
		protected virtual ErrorNoDefs QueueSkill(Creature creature, SkillPlayRequest request)
        {
            // Only the sync side stores the request, replacing any earlier one; elsewhere it is
            // dropped, but None is returned either way.
            if (creature.NeedSync())
            {
                waitingSkillRequest = request;
            }

            return ErrorNoDefs.None;
        }

        //移除排队的技能
        private void RemoveQueuedSkill()
        {
            waitingSkillRequest.Reset();
        }

        //技能播放结束
        protected virtual void OnSkillOver(Creature creature)
        {
            // Stops this skill's effects and pending delayed effects before the state is cleared.
            ClearEffect(creature, false);

            // The non-sync side never chains into a queued skill.
            if (!creature.NeedSync())
            {
                ResetData(creature);
                return;
            }

            // Read before ResetData, which resets both the queued request and the playing skill.
            var ws = waitingSkillRequest;
            int needAniID = 0;
            if (ws.ignoreEndStage)
            {
                // Records the animation of the skill being left when the queued one skips its end
                // stage; it must be read before ResetData clears PlayingSkill.
                needAniID = this.PlayingSkill.data.ani_id_;
            }

            ResetData(creature);

            if (ws.cfg != null)
            {
                // PlaySkill runs its checks again, so a queued skill can still be refused, for
                // example for lack of MP.
                PlaySkill(creature, ws, needAniID);
            }
        }

		/// <summary>
		/// Saves the agent's avoidance on the first call only, then applies the skill's values when
		/// an agent exists.
		/// </summary>
		private void SetAvoidance(Creature creature, sbyte avoidanceType, short avoidancePriority)
        {
            UnityEngine.NavMeshAgent nav = null;
            nav = creature.GetNavMeshAgent();
            if (!orgInited)
            {
                orgInited = true;
                if (nav == null)
                {
                    return;
                }
                orgAvoidanceType = (sbyte)nav.obstacleAvoidanceType;
                orgAvoidancePriority = (short)nav.avoidancePriority;
            }
            if (nav == null)
            {
                return;
            }
            nav.obstacleAvoidanceType = (UnityEngine.ObstacleAvoidanceType)avoidanceType;
            nav.avoidancePriority = avoidancePriority;
        }

		/// <summary>
		/// Writes back the values saved by the first SetAvoidance call; nothing happens if that
		/// call never ran or there is no agent.
		/// </summary>
		private void RestoreAvoidance(Creature creature)
        {
            if (!orgInited)
            {
                return;
            }
            var nav = creature.GetNavMeshAgent();
            if (nav == null)
            {
                return;
            }
            nav.obstacleAvoidanceType = (UnityEngine.ObstacleAvoidanceType)orgAvoidanceType;
            nav.avoidancePriority = orgAvoidancePriority;
        }

        //重置技能
        protected void ResetData(Creature creature)
        {
            // The listener is notified while PlayingSkill still holds the ending skill.
            Listenner.OnSkillOver(PlayingSkill);

            if(aniTimeOutTimerID != 0)
            {
                TimerManager.Instance.DeleteTimer(aniTimeOutTimerID);
            }

            if (endTimerID != 0)
            {
                TimerManager.Instance.DeleteTimer(endTimerID);
            }

            aniTimeOutTimerID = 0;
            endTimerID = 0;
            skillTime = 0;
            currStage = null;
            // 0 is also the value before the next skill's first stage event, during which hit and
            // static events are ignored.
            aniStageID = 0;
            currSkillRequest.Reset();
            // Drops any queued skill; OnSkillOver reads it before calling here.
            this.RemoveQueuedSkill();
            acceptNewSkill = true;
            // Written on the field, so no listener notification.
            storePowerLevel = 0;

            this.RestoreAvoidance(creature);
        }

        //技能阶段播放静态事件
        private void DoStageStaticEvent(Creature self)
        {
            //技能正在播放
            if (!IsPlayingSkill()) return;

            // Runs only where NeedHost holds, unlike hit events, which need NeedSync; no target is
            // set, so other stays at its reset value.
            if (this.aniStageID == 0) return;
            if (currStage == null || !self.NeedHost())
            {
                return;
            }

            //静态技能事件处理
            runParams.self = self;
            runParams.direction = this.direction;
            runParams.occurPos = self.Pos;
            runParams.targetPos = this.currSkillRequest.targetPos;
            runParams.hurtEffect = currStage.hurtEffect;
            runParams.HitRate = this.currSkillRequest.hitRate;
            runParams.HitValue = this.currSkillRequest.hitVal;
            runParams.hurtEnable = this.currSkillRequest.hurtEnable;

            //结果列表
            effectList.Clear();
            runParams.eventResults = effectList;

            if (currStage.staticConditions != null)
            {
                if (System.Convert.ToBoolean(currStage.staticConditions.Execute(runParams)) == false)
                {
                    runParams.Reset();
                    return;//技能事件触发条件
                }
            }

            if (currStage.staticEvents != null)
            {
                // The creature is its own attr changer while the static events run; the previous
                // changer is restored afterwards.
                BaseObjectInfo initiatorDataTmp = self.SetAttrChanger(self.CreatureData);
                //重要: 执行事件
                currStage.staticEvents.Execute(runParams);

                self.SetAttrChanger(initiatorDataTmp);
            }

            runParams.Reset(); //清空属性
        }
        
        protected virtual void DoEndStage(Creature creature)
        {
            //技能结束
            aniStageID = -1;
            // Reached from the -1 stage event, whose guard ensures a single detach.
            DetachSkillStatuses(creature, PlayingSkill.data);

            // Charged skills chain: with a non-zero power level on the sync side,
            // PowerStoreCfgHelper gives the next skill for this skill and level, and 0 means none.
            // If that skill cannot be initialised, the method returns before
            // creature.OnSkillEndStage.
            if (storePowerLevel != 0 && creature.NeedSync())
            {
                int nextID = PowerStoreCfgHelper.Instance.GetNextSkill(PlayingSkillID, storePowerLevel);
                if (nextID != 0)
                {
                    SkillPlayRequest request = new SkillPlayRequest();
                    if (InitSkillPlayRequest(creature, nextID, PlayingSkillLevel, ref request) != ErrorNoDefs.None)
                    {
                        return;
                    }

                    // Carries over the hit values and aims in the same direction, measured from
                    // the creature's current position.
                    request.hitRate = currSkillRequest.hitRate;
                    request.hitVal = currSkillRequest.hitVal;
                    request.targetPos = creature.Pos + direction;
                    // Lets Update start it as soon as this skill reaches stage -1 instead of at
                    // the end animation event.
                    request.ignoreEndStage = true;
                    this.QueueSkill(creature, request);
                }
            }

            creature.OnSkillEndStage(PlayingSkill);
        }

        //播放延迟特效
        protected void PlayDelayEffect(Creature creature)
        {
            // Schedules each configured delayed effect; a delay of 0 or less plays it at once.
            for (int i = 0; i < PlayingSkill.delayEffects.Count; ++i)
            {
                DelayEffectHelper cfg = PlayingSkill.delayEffects[i];
                PlaySkillEffect(creature, cfg.effect, cfg.data.delay_);
            }
        }

        protected void ClearEffect(Creature creature, bool isCancel)
        {
            if (stageEffectID != 0)
            {
                creature.Effection.Stop(stageEffectID);
                stageEffectID = 0;
            }

            // Pending delay timers are deleted so their effects never start.
            for (int i = 0; i < effectDelayTimers.Count; ++i)
            {
                ulong timer = effectDelayTimers[i];
                if (timer != 0)
                {
                    TimerManager.Instance.DeleteTimer(timer);
                }
            }

            effectDelayTimers.Clear();

            for (int i = 0; i < effectNeedRemove.Count; ++i)
            {
                creature.Effection.Stop(effectNeedRemove[i]);
            }
            effectNeedRemove.Clear();
        }

        protected void PlaySkillEffect(Creature creature, EffectCfgDataHelper effect)
        {
            PlaySkillEffect(creature, effect, -1);
        }

        /// <summary>
        /// The delay is multiplied by 1000 for the timer, so 0.5 becomes 500. The timer is created
        /// first without a callback so its own ID can go into the callback's parameters.
        /// </summary>
        protected void PlaySkillEffect(Creature creature, EffectCfgDataHelper effect, float delay)
        {
            if (effect == null)
            {
                return;
            }

            if (delay <= 0)
            {
                effect.Play(this.EffectHandler, creature);
            }
            else
            {
                ulong timerID = TimerManager.Instance.AddTimer((double)(delay * 1000), null, null);
                TimerManager.Instance.SetTimerOp(timerID, this.PlayDelayEffect, new object[] { creature, effect, timerID });
                effectDelayTimers.Add(timerID);
            }
        }

        private void PlayDelayEffect(object[] parameters)
        {
            Creature creature = (Creature)parameters[0];
            EffectCfgDataHelper cfg = (EffectCfgDataHelper)parameters[1];
            ulong timerID = (ulong)parameters[2];

            // Removes its own ID so ClearEffect does not try to delete a timer that has already
            // fired.
            effectDelayTimers.Remove(timerID);
            cfg.Play(this.EffectHandler, creature);
        }

#region Callbacks
        protected void EffectHandler(EffectCfgDataHelper cfg, uint effectID)
        {
            // Ground effects are left running after the skill; all others are tracked so
            // ClearEffect can stop them.
            if (!cfg.data.is_ground_)
            {
                effectNeedRemove.Add(effectID);
            }
        }
#endregion

        internal void OnDestroy(Creature creature)
        {
            // Cancels before dropping the listener, since the cancel path notifies it through
            // ResetData.
            ForceCancelSkill(creature, true);
            this.listenner = null;
        }
    }
}
