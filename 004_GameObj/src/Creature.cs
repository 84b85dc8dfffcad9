/*
 * Creature is a scene actor that combines engine components with logic components and routes most
 * of its public calls to them. The engine components (animation, movement, collision, physics,
 * material, skin, weapon) are added to the loaded prefab. The logic components (skill, buff, move,
 * AI, data, state machine, limits, YingZhi) are built in code. Assets load first: InitAsset
 * requests the prefab, skin, animation clips and both weapons, and each callback checks
 * IsAssetReady, so OnAssetLoaded runs once, from whichever load finishes last. Init then builds
 * the logic components, snaps the creature to the terrain and enters Idle. OnUpdate ticks the
 * components in a fixed order each frame. Events from the components are forwarded to weakly held
 * syncer objects only when the scene reports that this creature needs syncing. HP changes flow
 * ChangeHP → OnGotHurt → SetHp → OnDie.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using CoreSystem.Asset;
using CoreSystem.Assistant;
using CoreSystem.Basis;

using GameData.DataDefs;

using EngineCommon.Components;

using GameCommon;

using GameObj.GameStates;
using GameObj.Interfaces;
using GameObj.Configs;
using GameObj.Components;

using PosVec2 = UnityEngine.Vector2;

namespace GameObj
{
    /// <summary>
    /// The buff, move and skill component interfaces let those components call back into the
    /// creature. Most of those callbacks only forward to the matching syncer below, and only when
    /// NeedSync is true.
    /// </summary>
    public class Creature : BaseObject, IBuffComponentListenner, IMoveListenner, ISkillComponentListenner
    {
        //动作事件同步器
        private WeakReference skillSyncer;
        //移动事件同步器
        private WeakReference moveSyncer;
        //飞行道具事件同步器
        private WeakReference bulletSyncer;
        //Buff事件同步器
        private WeakReference buffSyncer;

        //皮肤预置资源
        protected GameObject skinPrefab;
        /// <summary>
        /// Path of the skin asset requested in InitAsset. InitAsset reads it right after InitResCfg
        /// returns, so InitResCfg must have set it by then.
        /// </summary>
        protected string skinPath;
        /// <summary>
        /// Added to the prefab in OnAssetLoaded, where it receives skinPrefab. Destroy sets it back
        /// to null.
        /// </summary>
        protected SkinComponent skinComponent;

        //左手武器预置资源
        protected GameObject leftWeaponPrefab;
        //右手武器预置资源
        protected GameObject rightWeaponPrefab;

        //怪物静态数据
        protected CreatureInfo creatureData;

        //属性恢复属性变化持有者句柄
        protected BaseObjectInfo attrChanger;

        //死亡表现配置
        protected DiePolicyCfgDataHelper diePolicy;

        //角色资源配置
        protected RoleResCfgData roleResCfgData;

        //角色攻击系数
        public double atkFloat;

        //游戏对象引擎层组件
        protected AnimationComponent animation;
        /// <summary>
        /// Every engine-side component from here on is created by PrefabAddComponent in
        /// OnAssetLoaded, so each stays null until every requested asset has reported in.
        /// </summary>
        protected MovementComponent engineMovement;
        protected CollisionReceiver collisionReceiver;
        protected PhysicsComponent physics;
        protected WeaponComponent weaponComponent;
        public MaterialEffectComponent materialEffect;

        /// <summary>
        /// Created in InitLogicComponents. It holds the YingZhi, Fukong, Jifei and BaTi states used
        /// by the region of the same name further down.
        /// </summary>
        protected YingZhiComponent yingzhiComponent;

        /// <summary>
        /// Keeps a count per LimitTypes. HasLimit treats any count above zero as an active limit.
        /// </summary>
        protected LimitComponent limitComponent;

        //技能组件
        protected SkillComponent skillComponent;
        //术法组件
        protected BuffComponent buffComponent;
        //移动组件
        protected MoveComponent moveComponent;

        //AI组件
        protected AiComponent aiComponent;

        //数据组件
        protected CreatureDataComponent dataComponent;

        /// <summary>
        /// The current state of this machine decides IsAlive and IsFighting. It is created in
        /// InitLogicComponents and is moved between states only through EnterGameState,
        /// ForceEnterGameState and Refresh.
        /// </summary>
        protected StateMachine gameState;

        /// <summary>
        /// Layer indices are looked up by name on the first collision and then cached. The value -1
        /// means they have not been looked up yet.
        /// </summary>
        protected int monsterLayerBit = -1;
        protected int playerLayerBit = -1;

        /// <summary>
        /// Instance IDs already handled in the current skill stage. The list is cleared on every
        /// stage change and when the emitters are put to sleep. After a stage is accepted, the
        /// creature's own ID is added, so a creature can hit each target at most once per stage and
        /// never registers itself.
        /// </summary>
        protected List<int> ignoreCollisionObjIDs = new List<int>();

        //公共
        //头顶文字是否需要更新
        public bool ShowDataDirty = false;

        //是否需要强制保活
        protected bool needForceAlive=false;

        /// <summary>
        /// 死鬼死去时不播放死亡动作.自己调用DoDie(...)播放死亡动作
        /// </summary>
        public byte AllowDeadType = 0xFF;

        /// <summary>
        /// Wakes every emitter and tags it with the group. OnCollision only acts on group 0, so
        /// hits from emitters in any other group are ignored there.
        /// </summary>
        public void AddCollisionEmitter(byte groupid)
        {
            collisionReceiver.ForEachEmitter((emitter) =>
            {
                emitter.sleep = false;
                emitter.group = groupid;
                return true;
            });
        }

        /// <summary>
        /// Puts every emitter to sleep. It also empties the ignore list, so the next activation
        /// starts with no targets marked as already hit.
        /// </summary>
        public void RemoveCollisionEmitter(byte groupid)
        {
            collisionReceiver.ForEachEmitter((emitter) =>
            {
                emitter.sleep = true;
                return true;
            });
            ignoreCollisionObjIDs.Clear();
        }

        //渐入渐隐控制
        protected bool isFadeIn = false;
        protected float fadeTime = -1f;
        protected float totalfadeTime = -1f;
        /// <summary>
        /// Creatures listed here have their Pos overwritten with this creature's position every
        /// time OnPosChange runs, which happens on each data-position write.
        /// </summary>
        public List<Creature> PosSyncToCreature = new List<Creature>();

        /// <summary>
        /// The pending move goal, an NPC or a position. UpdateMoveTarget executes it each frame.
        /// Transmit and ClearMoveTarget reset it in place.
        /// </summary>
        protected MoveTargetInfo moveTargetInfo = new MoveTargetInfo();

        /// <summary>
        /// Holds the clips collected by OnAnimLoaded until OnAssetLoaded hands them to the
        /// animation component and clears the list.
        /// </summary>
        List<AnimationClip> usedAniList = new List<AnimationClip>();

        /// <summary>
        /// Each flag is set by its load callback even when the result is null. A missing asset
        /// therefore still counts as loaded and does not block IsAssetReady.
        /// </summary>
        protected bool isLeftWeaponReady = false;
        protected bool isRightWeaponReady = false;
        protected bool isSkinReady = false;

        /// <summary>
        /// Number of animation loads still outstanding. It stays -1 until RequestLoadAnimation sets
        /// it, so IsAssetReady cannot pass before the clips have been requested. For example, with
        /// three clips requested the count goes 3, 2, 1, 0, and readiness becomes possible only at
        /// 0.
        /// </summary>
        protected int animCount = -1;

        /// <summary>
        /// With this constructor creatureData stays null and no game states are registered in
        /// validGameStates.
        /// </summary>
        public Creature()
        {
        }

        /// <summary>
        /// Stored speed is in hundredths. For example, speed_ 350 becomes dataSpeed 3.5, and
        /// OnSetDataSpeed converts it back. The four states are keyed by ID, with Prepare in slot
        /// 0. EnterGameState later looks them up by those IDs.
        /// </summary>
        public Creature(CreatureInfo data)
        {
            creatureData = data;
            dataSpeed = creatureData.speed_ / 100f;
            validGameStates[0] = new Prepare();
            validGameStates[GameStateBase.STATE_ID_IDLE] = new Idle();
            validGameStates[GameStateBase.STATE_ID_FIGHT] = new Fight();
            validGameStates[GameStateBase.STATE_ID_DIE] = new Die();
        }

        /// <summary>
        /// Told about position changes in OnPosChange and about death in DoDie. AddAiListenner
        /// keeps at most one entry per listener.
        /// </summary>
        protected List<IAiEventListenner> aiListenners = new List<IAiEventListenner>();

        //有效的游戏状态
        protected Map<byte, GameStateBase> validGameStates = new Map<byte, GameStateBase>();

        /// <summary>
        /// DieEvent is raised only by OnDie. It reports a death; switching to the Die state is a
        /// separate step done by DoDie.
        /// </summary>
        public delegate void DieEventHandler(Creature creature, BaseObjectInfo killer);
        public event DieEventHandler DieEvent;
        /// <summary>
        /// Raised by DoDieTimeOut, which OnDieTimeOut runs only after its three-second fade-out
        /// completes.
        /// </summary>
        public delegate void DieTimeOutEventHandler(Creature creature, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType);
        public event DieTimeOutEventHandler DieTimeOutEvent;

        /// <summary>
        /// hurtVal is the raw negative change passed to ChangeHP, not the clamped result. For
        /// example, ChangeHP(-70) at 50 HP reports -70.
        /// </summary>
        public delegate void HurtEventHandler(Creature creature, BaseObjectInfo attacker, int hurtVal);
        public event HurtEventHandler HurtEvent;

        /// <summary>
        /// Kept as a WeakReference, so holding a syncer here does not keep it alive. The getter
        /// returns null when no syncer was set, when it has been collected, or when it is not an
        /// ISkillListenner. Assigning null drops the reference. The other three syncer properties
        /// follow the same pattern.
        /// </summary>
        public ISkillListenner SkillSyncer
        {
            get
            {
                return skillSyncer != null ? skillSyncer.Target as ISkillListenner : null;
            }
            set
            {
                if (value == null)
                {
                    skillSyncer = null;
                    return;
                }

                skillSyncer = new WeakReference(value);
            }
        }

        //移动事件同步器
        public IMoveListenner MoveSyncer
        {
            get
            {
                return moveSyncer != null ? moveSyncer.Target as IMoveListenner : null;
            }
            set
            {
                if (value == null)
                {
                    moveSyncer = null;
                    return;
                }
                moveSyncer = new WeakReference(value);
            }
        }

        public IBulletListenner BulletSyncer
        {
            get
            {
                return bulletSyncer != null ? bulletSyncer.Target as IBulletListenner : null;
            }
            set
            {
                if (value == null)
                {
                    bulletSyncer = null;
                    return;
                }
                bulletSyncer = new WeakReference(value);
            }
        }

        //术法事件同步器
        public IBuffListenner BuffSyncer
        {
            get
            {
                return buffSyncer != null ? buffSyncer.Target as IBuffListenner : null;
            }
            set
            {
                if (value == null)
                {
                    buffSyncer = null;
                    return;
                }
                buffSyncer = new WeakReference(value);
            }
        }

        /// <summary>
        /// Server-side static data. HP, speed, direction, position, camp and the random cursor are
        /// read from and written into this object directly.
        /// </summary>
        public CreatureInfo CreatureData
        {
            get
            {
                return creatureData;
            }
        }

        //硬直值:获取总怒气值
        public virtual int GetTotalAngerVal()
        {
            return dataComponent.TotalAngerVal;
        }

        /// <summary>
        /// Same as the two-argument overload with a duration of 0.
        /// </summary>
        public void SetTotalAngerVal(int val)
        {
            SetTotalAngerVal(val, 0);
        }

        //硬直值:设置总怒气值
        public virtual void SetTotalAngerVal(int val, double duration)
        {
            if (val > GlobalConstCfgHelper.Instance.anger_val_max_)
            {
                val = GlobalConstCfgHelper.Instance.anger_val_max_;
            }
            dataComponent.TotalAngerVal = val;
            CurrScene.OnAngerValChange(this, val, duration);
        }

        public short HurtAngerVal
        {
            get { return dataComponent.HurtAngerVal; }
        }

        public short DamageAngerVal
        {
            get { return dataComponent.DamageAngerVal; }
        }

        /// <summary>
        /// The setter replaces the component outright, and InitLogicComponents overwrites it with a
        /// fresh instance.
        /// </summary>
        public CreatureDataComponent CreatureDataComponent
        {
            get { return dataComponent; }
            set { dataComponent = value; }
        }

        //动作组件
        public AnimationComponent Animation
        {
            get
            {
                return animation;
            }
        }

        //本地物理引擎物理组件
        public PhysicsComponent Physics
        {
            get
            {
                return physics;
            }
        }

        #region Prefab实例
        /// <summary>
        /// 获取游戏预置唯一ID.
        /// </summary>
        /// <returns></returns>
        public int GetInstanceID()
        {
            // The ID comes from the loaded prefab GameObject, so it is only valid after the prefab
            // asset has arrived. It is the same ID that OnCollision and the ignore list work with.
            return this.prefab.GetInstanceID();
        }
        #endregion

        #region 事件处理
        //发动动作开始执行
        protected virtual void OnAnimationStart(AnimationEventArgs evtArgs)
        {
            // Only skill-layer animations with a nonzero ID are forwarded. Every other layer, and
            // ID 0, is dropped here.
            if (evtArgs.type != AnimationLayer.SKILL || evtArgs.animId == 0)
            {
                return;
            }
            //协议了发动动作事件
            skillComponent.OnSkillStartEvent(this, evtArgs.animId, evtArgs.length);
        }

        //发动动作执行结束
        protected virtual void OnAnimationEnd(AnimationEventArgs evtArgs)
        {
            if (evtArgs.type != AnimationLayer.SKILL || evtArgs.animId == 0)
            {
                return;
            }
            //动作执行成功了才需要同步
            skillComponent.OnSkillEndEvent(this, evtArgs.animId);
        }

        //技能状态改变事件
        protected virtual void OnAnimationStage(AnimationEventArgs evtArgs)
        {
            // The ignore list is emptied before the skill component decides, so a new stage always
            // starts with no targets marked as hit. If the stage is rejected the list stays empty;
            // if it is accepted, only the creature's own ID is added.
            if (evtArgs.type != AnimationLayer.SKILL || evtArgs.animId == 0)
            {
                return;
            }

            ignoreCollisionObjIDs.Clear();
            if (!skillComponent.OnSkillStageEvent(this, evtArgs.animId, evtArgs.state))
            {
                return;
            }

            //自符忽碰撞列表
            ignoreCollisionObjIDs.Add(this.prefab.GetInstanceID());
        }

        /// <summary>
        /// Does the same work as OnAnimationStage without the animation-layer check, for callers
        /// that drive stages directly by ID.
        /// </summary>
        public void DoAnimationStage(int animId, int state)
        {
            if (animId == 0)
            {
                return;
            }

            ignoreCollisionObjIDs.Clear();
            if (!skillComponent.OnSkillStageEvent(this, animId, state))
            {
                return;
            }

            //自符忽碰撞列表
            ignoreCollisionObjIDs.Add(this.prefab.GetInstanceID());
        }

        //应用已经结束
        private void OnPhysicsEnd()
        {
            //只有飞行状态,才会受到影响,out
            yingzhiComponent.GetFukongStatus().OnFukongEnd(this);
            // The Fukong status is told first, then physics is stopped unless something set
            // autoStop during this frame's update or the creature is dead.
            if (!physics.autoStop && IsAlive())
            {
                physics.Stop();
            }
        }

        //碰撞发生
        protected virtual void OnCollision(CollisionEventArgs evtArgs)
        {
            // Collisions are only processed on the side where the scene wants this creature
            // synced. On any other side the collision is ignored.
            if (!NeedSync())
            {
                return;
            }

            // LayerMask.NameToLayer returns -1 for a missing layer name, in which case the lookup
            // is simply repeated on the next collision.
            if (monsterLayerBit < 0)
            {
                monsterLayerBit = LayerMask.NameToLayer("Monster");
            }

            if (playerLayerBit < 0)
            {
                playerLayerBit = LayerMask.NameToLayer("Player");
            }

            //角色/怪物碰撞组
            //目标对象必须是角色或者怪物
            if (evtArgs.group == 0)
            {
                // Group 0 only counts targets on the Monster or Player layer; everything else in
                // that group is skipped.
                if (evtArgs.target.layer != monsterLayerBit && evtArgs.target.layer != playerLayerBit)
                {
                    return;
                }

                // The target ID is recorded before the creature lookup, so a later enter event
                // from the same object in this stage is ignored even if this one did not resolve
                // to a creature.
                int target = evtArgs.target.GetInstanceID();
                if (NeedIgnore(target))
                {
                    return;
                }
                //防止重复
                ignoreCollisionObjIDs.Add(target);

                Creature creature = ((ISceneObjProvider)CurrScene).GetCreature(target);
                if (creature == null || creature == this)
                {
                    return;
                }
                // The skill component is told about the hit before the visual reaction. The target
                // only discolours if it has a material effect and is still alive after the hit.
                skillComponent.OnSkillHitEvent(this, creature);
                if (creature.materialEffect == null)
                {
                    return;
                }
                if (creature.IsAlive())
                {
                    creature.materialEffect.Discolour();
                }
            }
        }

        /// <summary>
        /// Linear scan of the per-stage list. The list only grows by one entry per distinct target
        /// in a stage.
        /// </summary>
        public bool NeedIgnore(int instanceID)
        {
            for (int i = 0; i < ignoreCollisionObjIDs.Count; ++i)
            {
                if (ignoreCollisionObjIDs[i] == instanceID)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 渐入渐隐支持
        public void FadeIn(float time)
        {
        }

        public void FadeOut(float time)
        {
        }

        protected void SetAlpha(float alpha)
        {
        }

        protected void UpdateFade()
        {
        }
        #endregion

        #region 移动部分
        //表示目标点是否可以无限次重试
        public bool MoveTargetCantArrive
        {
            // Read straight from the move component.
            get
            {
                return moveComponent.TargetCantArrive;
            }
        }

        public Vector3 GetLastMoveTargetPos()
        {
            return moveComponent.LastMoveTargetPos;
        }

        /// <summary>
        /// 取消移动:
        /// 1.服务端:经过一段时间之后触发位置事件;如果刚开始移动就取消,需要告知客户端停止移动;
        /// 2.客户端响应服务端的停止移动请求;
        /// 3.需要注意服务端的停止请求的网络延迟的影响;
        /// </summary>
        public virtual bool CancelMove()
        {
            return moveComponent.CancelMove(this);
        }

        public virtual void ForceCancelMove()
        {
            this.moveComponent.ForceCancelMove(this);
        }

        /// <summary>
        /// 移动到坐标点
        /// 1.客户端:点击地面,创建移动请求,发送到服务端;前往移动目标点;客户端移动有两方面性能瓶颈：局部运算和全局运算;需要优化全局运算;
        /// 2.服务端:处理移动请求,返回移动成功当且仅当服务端知道客户端确实在移动;其他客户端接收并同步移动事件;转发到其他客户端;
        /// 3.一个角色对应一个移动管理器,记录目标点、当前位置、移动速度和状态;
        /// </summary>
        public virtual bool Move(Vector3 target, float stopDistance)
        {
            //指向性移动需要检查状态
            if (!moveComponent.Move(this, target, stopDistance))
            {
                return false;
            }
            return true;
        }

        public virtual bool MoveForward(Vector3 target, float stopDistance)
        {
            //指向性移动需要检查状态
            if (!moveComponent.MoveForward(this, target, stopDistance))
            {
                return false;
            }
            return true;
        }

        public virtual bool DblSpeedMove(Vector3 target, float stopDistance)
        {
            //指向性移动需要检查状态
            if (!moveComponent.DblSpeedMove(this, target, stopDistance))
            {
                return false;
            }
            return true;
        }

        public virtual bool Jump(Vector3 target)
        {
            return true;
        }

        /// <summary>
        /// Returns the Vector3 computed by the move component for this dash.
        /// </summary>
        public virtual Vector3 FastMove(Vector3 dir, float time, float distance, bool turnDirection)
        {
            return this.moveComponent.FastMove(this, dir, time, distance, turnDirection);
        }

        public virtual void FastMove(Vector3 targetPos, float time, bool turnDirection)
        {
            this.moveComponent.FastMove(this, targetPos, time, turnDirection);
        }

        /// <summary>
        /// 瞬间传送到坐标点
        /// 1.客户端:采用幅射移动算法，移动到坐标点;只运行局部寻路算法;
        /// 2.服务端:处理移动请求,返回移动成功当且仅当服务端知道客户端确实移动;其他客户端接收并同步移动事件;转发到其他客户端;
        /// 3.一个客户端对应一个移动管理器,记录目标点、当前位置、移动速度和状态;
        /// </summary>
        public virtual bool Transmit(Vector3 target)
        {
            // The stored move target is cleared first, so UpdateMoveTarget does not steer the
            // creature back toward an old goal after the teleport.
            ClearMoveTarget();
            return this.moveComponent.Transmit(this, target);
        }

        /// <summary>
        /// 角色的当前状态是否是奔跑状态
        /// </summary>
        public bool IsMoving()
        {
            return moveComponent.IsMoving();
        }

        //角色的当前状态是否是到达状态
        public bool IsArriveDestPos()
        {
            return moveComponent.IsArriveDestPos();
        }

        public void LookAt(Vector3 targetPos)
        {
            // The stored data direction is the raw difference vector. OnSetDataDirection reduces
            // it to a yaw angle, so its length does not matter.
            dataDirection = targetPos - this.Pos;
            moveComponent.LookAt(targetPos);
        }

        /// <summary>
        /// 给定某个目标点,求一个朝向目标点且可以站立的点
        /// </summary>
        public override Vector3 GetCanMovePos(Vector3 targetPos)
        {
            // Without a NavMeshAgent the target is returned as is. Otherwise a point 100 units
            // along the heading is clamped by ValidPos, leveled to the current height, and
            // compared with the target. For example, with Pos at the origin, target (10,0,0),
            // ValidPos giving (6,0,0) and radius 0.5: 6 is at most 10.5, so the result is
            // (5.5,0,0). For target (4,0,0): 6 is more than 4.5, so the target itself is returned.
            NavMeshAgent agent = GetNavMeshAgent();
            if (agent == null)
            {
                return targetPos;
            }

            Vector3 vec = targetPos - Pos;
            float distance = vec.magnitude;
            Vector3 dir = vec.normalized;

            Vector3 npos = Pos + dir * 100;
            Vector3 ipos = this.engineMovement.ValidPos(npos);
            //防止NavMeshAgent服务出现问题而导致的死循环
            if (ipos == npos)
            {
                // If ValidPos returned the probe point unchanged, nothing blocked it, and the
                // target is returned unaltered.
                return targetPos;
            }
            //Cheat Y Value
            npos = ipos;
            npos.y = Pos.y;
            float rigitDist = (npos - Pos).magnitude;
            float radius = agent.radius;
            if (rigitDist > distance + radius)
            {
                return targetPos;
            }
            // Stops one agent radius short of the obstacle point along the heading.
            return Pos + dir * (rigitDist - radius);
        }

        #region 移动事件
        //移动开始
        public virtual void OnRequestMove(Creature creature, float speed, Vector3 targetPos, float stopDistance)
        {
            // The AI's face-to is reset and the skill component told before syncing. Local
            // reactions therefore happen whether or not a move syncer is attached.
            if (aiComponent != null)
            {
                aiComponent.ResetFaceTo();
            }
            skillComponent.OnRequestMove(this);
            if (!NeedSync() || MoveSyncer == null)
            {
                return;
            }
            MoveSyncer.OnRequestMove(creature, speed, targetPos, stopDistance);
        }

        //后向移动开始
        public virtual void OnRequestMoveForward(Creature creature, float speed, Vector3 targetPos, float stopDistance)
        {
            // Same as OnRequestMove except that the AI face-to is left alone.
            skillComponent.OnRequestMove(this);
            if (!NeedSync() || MoveSyncer == null)
            {
                return;
            }
            MoveSyncer.OnRequestMoveForward(creature, speed, targetPos, stopDistance);
        }

        //移动被强制取消
        public void OnMoveCancel(Creature creature, Vector3 nowPos)
        {
            if (!NeedSync() || MoveSyncer == null)
            {
                return;
            }
            MoveSyncer.OnMoveCancel(creature, nowPos);
        }

        //位置发生变化
        public virtual void OnPosChange(Creature creature)
        {
            // AI listeners are notified first. Then every creature in PosSyncToCreature is snapped
            // to this position.
            for (int i = 0; i < aiListenners.Count; i++)
            {
                aiListenners[i].OnTargetPosChange();
            }

            for (int i = 0; i < PosSyncToCreature.Count; i++)
            {
                PosSyncToCreature[i].Pos = creature.Pos;
            }
        }

        public virtual void OnMoveComplete()
        {

        }

        public virtual void OnMoveCannotArrive()
        {

        }
        #endregion

        protected override void OnSetDataSpeed(double speed)
        {
            // Inverse of the constructor's conversion; the short cast truncates. For example,
            // 3.456 becomes 345.
            creatureData.speed_ = (short)(speed * 100d);
        }

        protected override void OnSetDataDirection(Vector3 dir)
        {
            // Stores yaw in radians measured from +Z toward +X. For example, a direction of
            // (1,0,0) becomes π/2. CorrectPos converts it back into a direction vector.
            creatureData.direction_ = Mathf.Atan2(dir.x, dir.z);
        }

        protected override void OnSetDirection(Vector3 dir)
        {
            // Turns the creature by asking the move component to look at a point one direction
            // vector ahead.
            this.moveComponent.LookAt(Pos + dir);
        }

        protected override void OnSetDataPosition(Vector3 pos)
        {
            // Writes the 2D data position, fires OnPosChange for listeners and followers, and
            // marks the position dirty.
            GameData.DataDefs.DefsHelper.Coodinate2DHelper.Set(creatureData.pos_, pos);
            OnPosChange(this);
            PosDirty = true;
        }

        /// <summary>
        /// The dirty flag lives in the move component. Init clears it right after CorrectPos.
        /// </summary>
        public bool PosDirty
        {
            get { return this.moveComponent.PosDirty;  }
            set { this.moveComponent.PosDirty = value; }
        }
        #endregion

        #region 移动目标
        public virtual MoveTargetInfo GetMoveTargetInfo()
        {
            return moveTargetInfo;
        }

        /// <summary>
        /// Replaces the shared goal object. UpdateMoveTarget tolerates a null here.
        /// </summary>
        public virtual void SetMoveTargetInfo(MoveTargetInfo info)
        {
            moveTargetInfo = info;
        }

        public void ClearMoveTarget()
        {
            // Resets the current goal object in place rather than replacing it.
            GetMoveTargetInfo().Reset();
        }

        public bool IsMoveTargetEnable()
        {
            // A goal counts as active whenever its type is anything other than NONE.
            return GetMoveTargetInfo().targetType != MoveTargetType.NONE;
        }

        public Vector3 GetMoveTargetPos()
        {
            return GetMoveTargetInfo().targetPos;
        }

        public void MoveToNpc(Npc npc)
        {
            MoveToNpc(npc, null);
        }

        /// <summary>
        /// The goal is filled in place and moved toward with stop distance 0. The events go onto
        /// the NPC's OnBePickEvents, not into the goal's events field. The scene number comes from
        /// this creature's own scene ID.
        /// </summary>
        public void MoveToNpc(Npc npc, EventCall events)
        {
            Vector3 targetPos = npc.Pos;
            MoveTargetInfo info = GetMoveTargetInfo();
            info.targetType = MoveTargetType.NPC;
            info.needKeepMove = true;
            info.sceneNo = SceneIDPolicy.GetSceneNo(CreatureData.scene_id_);
            info.npcClassID = NpcIDPolicy.GetClassID(npc.NpcData.id_);
            info.npc = npc;
            info.targetPos = targetPos;
            npc.OnBePickEvents = events;
            moveComponent.Move(this, targetPos, 0);
        }

        public void MoveToNpc(short sceneNo, short npcClassID)
        {
            MoveToNpc(sceneNo, npcClassID, null);
        }

        public virtual void MoveToNpc(short sceneNo, short npcClassID, EventCall events)
        {
            // Does nothing when the requested scene is not the current one. Otherwise it takes the
            // first NPC the scene returns for the class ID.
            if (CurrScene.GetSceneNo() != sceneNo)
            {
                return;
            }

            List<Npc> npcs = ((ISceneObjProvider)CurrScene).GetNpcs(npcClassID);
            if (npcs == null)
            {
                CoreSystem.Assistant.DebugHelper.Log("场景内无目标类型的NPC,ClassID: " + npcClassID);
                return;
            }
            MoveToNpc(npcs[0], events);
        }

        public void MoveToPos(Vector3 targetPos, bool needKeepMove)
        {
            MoveToPos(targetPos, needKeepMove, null);
        }

        /// <summary>
        /// Also records the current scene number and the callback events, then starts the move with
        /// stop distance 0.
        /// </summary>
        public void MoveToPos(Vector3 targetPos, bool needKeepMove, EventCall events)
        {
            MoveTargetInfo info = GetMoveTargetInfo();
            info.targetType = MoveTargetType.POS;
            info.needKeepMove = needKeepMove;
            info.sceneNo = CurrScene.GetSceneNo();
            info.targetPos = targetPos;
            info.events = events;
            moveComponent.Move(this, targetPos, 0);
        }

        public void MoveToPos(short sceneNo, Vector3 targetPos, bool needKeepMove)
        {
            MoveToPos(sceneNo, targetPos, needKeepMove, null);
        }

        /// <summary>
        /// Ignored when the creature is in a different scene.
        /// </summary>
        public virtual void MoveToPos(short sceneNo, Vector3 targetPos, bool needKeepMove, EventCall events)
        {
            if (CurrScene.GetSceneNo() != sceneNo)
            {
                return;
            }
            MoveToPos(targetPos, needKeepMove, events);
        }

        /// <summary>
        /// Runs at the end of every OnUpdate. The goal's Execute decides whether to keep moving or
        /// finish.
        /// </summary>
        public virtual void UpdateMoveTarget()
        {
            MoveTargetInfo info = GetMoveTargetInfo();
            if (info == null)
            {
                return;
            }
            info.Execute(this);
        }
        #endregion

        #region SkillComponent相关方法

        /// <summary>
        /// PlaySkill reads this level to pick the follow-up skill in the store-power branch.
        /// </summary>
        public sbyte StorePowerLevel
        {
            set
            {
                this.skillComponent.StorePowerLevel = value;
            }

            get
            {
                return this.skillComponent.StorePowerLevel;
            }
        }

        public bool AcceptNewSkill
        {
            get
            {
                return this.skillComponent.AcceptNewSkill;
            }
        }

        public bool LastSkillHitted
        {
            get
            {
                return this.skillComponent.LastSkillHitted;
            }
        }

        public float SkillTime
        {
            get
            {
                return this.skillComponent.SkillTime;
            }
        }

        public Vector3 SkillDirection
        {
            get
            {
                return this.skillComponent.SkillDirection;
            }
        }

        public Vector3 SkillTarget
        {
            get
            {
                return this.skillComponent.SkillTarget;
            }
            set
            {
                this.skillComponent.SkillTarget = value;
            }
        }

        public SkillStageDataHelper SkillStage
        {
            get
            {
                return this.skillComponent.SkillStage;
            }
        }

        public int SkillStageID
        {
            get
            {
                return this.skillComponent.SkillStageID;
            }
        }

        //当前播放的动作ID
        public int PlayingSkillID
        {
            get
            {
                return this.skillComponent.PlayingSkillID;
            }
        }

        //获取当前播放动作配置
        public SkillCfgDataHelper PlayingSkill
        {
            get
            {
                return skillComponent.PlayingSkill;
            }
        }

        //计算动作命中概率
        public virtual double InitSkillHitRate(SkillCfgDataHelper cfg, int skillLevel, SkillLevelDataHelper levelData, SkillLearnCfgData learnData)
        {
            // By default the hit rate comes straight from the level data. Subclasses can override
            // it to use the other arguments.
            return levelData.data.hurt_rate_;
        }

        public virtual double InitSkillTimeRelatedVal(SkillCfgDataHelper cfg, int skillLevel, SkillLevelDataHelper levelData, SkillLearnCfgData learnData)
        {
            return -1;
        }

        public virtual int GetSkillLevel(int skillID)
        {
            // Every skill is reported at level 1 unless a subclass overrides this.
            return 1;
        }

        public double GetSkillHurtRate()
        {
            return skillComponent.PlayingSkillHitRate;
        }

        public double GetSkillTimeRelatedVal()
        {
            return skillComponent.PlayingSkillTimeRelatedVal;
        }

        //请求指定附体动作
        public void PlayAlongAnimation(int aniID)
        {
            // Defaults to stopping any along animation that is already running.
            PlayAlongAnimation(aniID, true);
        }

        //请求指定附体动作
        public void PlayAlongAnimation(int aniID, bool stopExistAlongAnimation)
        {
            if (skillComponent == null)
            {
                return;
            }
            //通知技能状态机请求执行附体动作
            skillComponent.PlayAlongAnimation(this, aniID, stopExistAlongAnimation);
        }

        //终止指定附体动作
        public void StopAlongAnimation(int aniID)
        {
            if (skillComponent == null)
            {
                return;
            }
            //通知技能状态机,终止附体动作
            skillComponent.StopAlongAnimation(this, aniID);
        }

        //发起对角色的普通指向性攻击
        public virtual ErrorNoDefs PlaySkill(SkillOpTypes opType, Vector3 targetPos)
        {
            // Builds the follow-up to the skill now playing. It fails with SKILL_FORBIDDEN when
            // the creature is not ready or has no skill component, and with SKILL_NOTLEARN when
            // nothing is playing or no follow-up exists. The follow-up takes the playing skill's
            // level and copies its hit rate, hit value, time-related value and hurt flag.
            if (!IsReady())
            {
                return ErrorNoDefs.SKILL_FORBIDDEN;
            }

            if (skillComponent == null)
            {
                return ErrorNoDefs.SKILL_FORBIDDEN;
            }

            ErrorNoDefs errcode = ErrorNoDefs.SUCCEED;
            SkillPlayRequest req = new SkillPlayRequest();
            int skillID = PlayingSkillID;
            int nextSkillID = 0;
            int nextLevel = 0;
            if(skillID==0)
            {
                return ErrorNoDefs.SKILL_NOTLEARN;
            }

            //蓄力
	        if (PlayingSkill.data.type_ == 1)
	        {
		        // Store-power branch. The next skill depends on the current StorePowerLevel, and
		        // the running skill is force-cancelled after its values have been copied into the
		        // request.
		        nextSkillID = PowerStoreCfgHelper.Instance.GetNextSkill(skillID, StorePowerLevel);
                if (nextSkillID == 0)
                {
                    return ErrorNoDefs.SKILL_NOTLEARN;
                }
                //技能等级跟随主动技能
                nextLevel = skillComponent.PlayingSkillLevel;
                errcode = skillComponent.InitSkillPlayRequest(this, nextSkillID, nextLevel, ref req);
                if (errcode != ErrorNoDefs.SUCCEED)
                {
                    return errcode;
                }
                req.hitRate = skillComponent.PlayingSkillHitRate;
                req.hitVal = skillComponent.PlayingSkillHitVal;
                req.timeRelatedVal = skillComponent.PlayingSkillTimeRelatedVal;
                req.hurtEnable = skillComponent.PlayingSkillHurtEnable;

                //中断之前的技能
                skillComponent.ForceCancelSkill(this,true);
	        }
	        else
	        {
		        // Combo branch. The next skill is chosen by operation type, and the end-stage
		        // check is skipped so the combo can start while the old skill is finishing.
		        nextSkillID = SkillComboCfgHelper.Instance.GetNextSkill(skillID, opType);
                if (nextSkillID == 0)
                {
                    return ErrorNoDefs.SKILL_NOTLEARN;
                }
                //技能等级跟随主动技能
                nextLevel = skillComponent.PlayingSkillLevel;
                errcode = skillComponent.InitSkillPlayRequest(this, nextSkillID, nextLevel, ref req);
                if (errcode != ErrorNoDefs.SUCCEED)
                {
                    return errcode;
                }
                req.hitRate = skillComponent.PlayingSkillHitRate;
                req.hitVal = skillComponent.PlayingSkillHitVal;
                req.timeRelatedVal = skillComponent.PlayingSkillTimeRelatedVal;
                req.hurtEnable = skillComponent.PlayingSkillHurtEnable;
                //忽略source衔接检查,其他检查条件依然存在
                //老技能的姿态衔接仍然有效(攻击)
                req.ignoreEndStage = true;
	        }
            //技能效果
            req.targetPos = targetPos;
            // The target position is set last, and the prepared request goes to the skill
            // component, whose error code is returned.
            return skillComponent.PlaySkill(this, req);
        }


        // checkout if specified skill with cretain bati level can be playable
        public virtual bool CheckPlaySkillLimit(int skillID, int batiLevel)
        {
            // Allowed only when no PLAY_SKILL limit is active and the given BaTi level passes the
            // YingZhi check.
            return !HasLimit(LimitTypes.PLAY_SKILL) && CheckBaTiPassable((GameObj.Components.BatiLevel)batiLevel);
        }

        //请求特定的Skill动作
        public ErrorNoDefs PlaySkill(int skillID, int skillLevel, Vector3 targetPos)
        {
            // Same as the four-argument overload with the end-stage check left on.
            return PlaySkill(skillID, skillLevel, targetPos, false);
        }

        //请求特定的Skill动作
        public virtual ErrorNoDefs PlaySkill(int skillID, int skillLevel, Vector3 targetPos, bool ignoreEndStage)
        {
            // On a successful init, the AI follow distance is set to the skill's configured use
            // distance before the skill is played, whether or not the play then succeeds.
            if (skillComponent == null)
            {
                return ErrorNoDefs.SKILL_FORBIDDEN;
            }
            SkillPlayRequest req = new SkillPlayRequest();
            //技能服务检查
            ErrorNoDefs errcode = skillComponent.InitSkillPlayRequest(this, skillID, skillLevel, ref req);
            if (errcode != ErrorNoDefs.SUCCEED)
            {
                return errcode;
            }
            //最佳释放距离
            this.aiComponent.followDistance = (float)req.cfg.data.use_distance_;
            req.targetPos = targetPos;
            //用户自定义end stage检查
            req.ignoreEndStage = ignoreEndStage;
            //技能逻辑处理
            return skillComponent.PlaySkill(this, req);
        }

        public virtual ErrorNoDefs PlaySkill(SkillPlayRequest request)
        {
            // Plays a request the caller has already prepared, without any readiness checks here.
            return skillComponent.PlaySkill(this, request);
        }

        //设置技能属性来自于哪个技能
        public void SetSkillAttrFrom(int attrFromSkillID)
        {
            // Recorded on the skill component, which decides how this source skill ID is used.
            this.skillComponent.AttrFromSkillID = attrFromSkillID;
        }

        //初始化技能请求
        public ErrorNoDefs InitSkillPlayRequest(int skillID, int skillLevel, ref SkillPlayRequest request)
        {
            return skillComponent.InitSkillPlayRequest(this, skillID, skillLevel, ref request);
        }

        //请求停止当前动作
        public virtual bool CancelSkill()
        {
            // The false flag is passed to the skill component; ForceCancelSkill passes the same
            // flag, while PlaySkill's store-power branch passes true.
            return skillComponent.CancelSkill(this, false);
        }

        //强制停止当前动作
        public virtual void ForceCancelSkill()
        {
            this.skillComponent.ForceCancelSkill(this, false);
        }

        public bool IsPlayingSkill()
        {
            return IsPlayingSkill(false);
        }

        public bool IsPlayingSkill(bool excludeEndStage)
        {
            // Passes -1 as the skill argument and forwards excludeEndStage.
            return skillComponent.IsPlayingSkill(-1, excludeEndStage);
        }
        #endregion SkillComponent相关方法

        #region 技能事件
        //术法状态改变时的回调
        public virtual void OnBuffAttach(BaseObjectInfo adder, short classID, int level, int layer_count, EventDataList eventDataLst)
        {
            // Each buff callback in this group is forwarded only when a buff syncer is alive and
            // the scene needs this creature synced. Otherwise the event is dropped.
            if (BuffSyncer == null || !NeedSync())
            {
                return;
            }
            BuffSyncer.OnBuffAttach(this, adder, classID, level, layer_count, eventDataLst);
        }

        public virtual void OnBuffDetach(short classID, int level, int layer_count, EventDataList eventDataLst)
        {
            if (BuffSyncer == null || !NeedSync())
            {
                return;
            }
            BuffSyncer.OnBuffDetach(this, classID, level, layer_count, eventDataLst);
        }

        public virtual void OnBuffPeriod(short classID, int level, int layer_count, EventDataList eventDataLst)
        {
            if (BuffSyncer == null || !NeedSync())
            {
                return;
            }
            BuffSyncer.OnBuffPeriod(this, classID, level, layer_count, eventDataLst);
        }

        public virtual void OnBuffPassiveStage(short classID, int level, int layer_count, EventDataList eventDataLst)
        {
            if (BuffSyncer == null || !NeedSync())
            {
                return;
            }
            BuffSyncer.OnBuffPassiveStage(this, classID, level, layer_count, eventDataLst);
        }

        public virtual void OnBuffInterrupt(short classID, int level, int layer_count, EventDataList eventDataLst)
        {
            if (BuffSyncer == null || !NeedSync())
            {
                return;
            }
            BuffSyncer.OnBuffInterrupt(this, classID, level, layer_count, eventDataLst);
        }

        //技能启动,即shot()
        public virtual void OnSkillStart(SkillCfgDataHelper cfgData, int skillLevel, int skillLearnID, SkillLevelDataHelper levelData, Vector3 targetPos, bool ignoreEndStage)
        {
            // The AI face-to is reset whether or not a syncer is attached.
            aiComponent.ResetFaceTo();
            if (SkillSyncer == null || !NeedSync())
            {
                return;
            }

            SkillSyncer.OnSkillStart(this, cfgData, skillLevel, skillLearnID, levelData, targetPos, ignoreEndStage);
        }

        public virtual void OnSkillStageChange(SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, EventDataList eventDataLst)
        {
            if (SkillSyncer == null || !NeedSync())
            {
                return;
            }

            SkillSyncer.OnSkillStageChange(this, cfgData, stageData, skillLevel, eventDataLst);
        }

        //技能挥舞结束,执行后摇动作
        public virtual void OnSkillEndStage(SkillCfgDataHelper cfgData)
        {

        }

        //技能释放结束
        public virtual void OnSkillEnd(SkillCfgDataHelper cfgData)
        {

        }

        //技能结束
        public virtual void OnSkillOver(SkillCfgDataHelper cfgData)
        {
            // The AI's ready skill is cleared on every skill end, before the sync check, so
            // AiGetNextSkill picks a fresh skill next time.
            AiResetReadySkill();
            if (SkillSyncer == null || !NeedSync())
            {
                return;
            }

            SkillSyncer.OnSkillOver(this, cfgData);
        }

        //技能击中
        public virtual void OnSkillHit(SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, SkillLevelDataHelper levelcfg, Creature target, EventDataList eventDataLst)
        {
            if (SkillSyncer == null || !NeedSync())
            {
                return;
	        }
            // Passes the hit target along with the stage and level data to the skill syncer.
            SkillSyncer.OnSkillHit(this, cfgData, stageData, skillLevel, levelcfg, target, eventDataLst);
        }

        //蓄力开始
        public virtual void OnSkillStorePowerBegin(double duration)
        {
            
        }

        //动作蓄力级别更新
        //Slash -> Slash1 -> Slash2 -> Slash3
        //Slash1--temp power1<--temp
        //Slash2--pwoer2<--hold
        //Slash3--pwoer3<--hold
        public virtual void OnSkillStorePowerLevel(int level)
        {
        }

        //蓄力结束
        public virtual void OnSkillStorePowerEnd()
        {
        }
        #endregion 技能事件

        #region 术法接口
        //添加术法
        public virtual bool AddBuff(short classID, int level, int layerCount, bool hurtEnable, double hitRate)
        {
            // Dead creatures reject new buffs and return false. AddBuffEx below does the same but
            // also passes an explicit duration.
            if (!IsAlive())
            {
                return false;
            }

            return buffComponent.AddBuff(this, classID, level, layerCount, hurtEnable, hitRate);
        }

        public virtual bool AddBuffEx(short classID, int level, int layerCount, bool hurtEnable, double hitRate, double duration)
        {
            if (!IsAlive())
            {
                return false;
            }

            return buffComponent.AddBuff(this, classID, level, layerCount, hurtEnable, hitRate, duration);
        }

        //查询指定术法
        public ClientBuffData GetBuff(short classID)
        {
            return buffComponent.GetBuff(classID);
        }
        //移除术法
        public virtual void RemoveBuff(short classID, int layerCount)
        {
            // layerCount is handed to the buff component, which decides how many layers to strip.
            buffComponent.RemoveBuff(this, classID, layerCount);
        }

        //移除术法:取消正常术法
        public virtual void RemoveBuffByType(sbyte buffType)
        {
            buffComponent.RemoveBuffByType(this, buffType);
        }

        //清除术法
        public virtual void RemoveAllBuff()
        {
            // Clears through the buff component. DoDie uses RemoveBuffExceptType instead, which
            // spares one type.
            buffComponent.RemoveAllBuff(this);
        }


        /// <summary>
        /// 产生被动事件
        /// called by buff
        /// </summary>
        public virtual void CauseBuffPassiveStage(int passiveType, Creature other, int passiveGroup)
        {
            // Ignored for dead creatures. Note that the component takes the other creature before
            // the passive type.
            if (!IsAlive())
            {
                return;
            }

            buffComponent.CausePassiveStage(this, other, passiveType, passiveGroup);
        }
        /// <summary>
        /// 产生被打断事件
        /// called by skill
        /// </summary>
        //产生打断事件(被命中而产生的打断事件)
        public virtual void CauseBuffInterrupt(int interruptType)
        {
            // Unlike the passive-stage call, this one has no alive check.
            buffComponent.CauseInterrupt(this, interruptType);
        }
        #endregion

        #region 对象行为抽象接口
        //角色是否已死
        public virtual bool IsAlive()
        {
            // A creature whose state machine has not entered any state yet counts as alive. Only
            // the Die state counts as dead.
            if (gameState.CurrentState == null)
            {
                return true;
            }
            return gameState.CurrentState.ID != GameStateBase.STATE_ID_DIE;
        }

        /// <summary>
        /// False before any state has been entered, and false in every state other than Fight.
        /// </summary>
        public bool IsFighting()
        {
            if (gameState.CurrentState == null)
            {
                return false;
            }
            return gameState.CurrentState.ID == GameStateBase.STATE_ID_FIGHT;
        }

        public BaseObjectInfo SetAttrChanger(BaseObjectInfo changer)
        {
            // Returns the previous changer so a caller can restore it after its own HP change. The
            // stored changer is passed as the attacker to OnGotHurt and as the killer to OnDie.
            BaseObjectInfo old = attrChanger;
            attrChanger = changer;
            return old;
        }

        public BaseObjectInfo GetAttrChanger()
        {
            return attrChanger;
        }
        #endregion

        #region 角色属性类
        //设置血量:优化属性接口,设置死亡状态;不再需要状态机;
        public virtual void SetHp(int val)
        {
            // HP is written without a max clamp. OnDie fires on every call with a value at or
            // below zero, so repeated zero writes raise DieEvent again.
            if (val <= 0 && needForceAlive == true)
            {
                val = 1;
            }
            creatureData.hp_ = val;
            if (val <= 0)
                OnDie(attrChanger);
        }

        //增量血量
        public virtual void ChangeHP(int val)
        {
            // Clamps to the range 0 to max_hp_ and returns early when nothing changes. For
            // example, at 50 of 100 HP, -70 gives 0: HurtEvent reports -70 and OnDie runs. +80
            // gives 100. At 0 HP, -10 changes nothing, so no hurt event is raised.
            int hp = creatureData.hp_ + val;
            hp = hp < 0 ? 0 : (hp > creatureData.max_hp_ ? creatureData.max_hp_ : hp);
            if (hp == creatureData.hp_)
            {
                return;
            }

            if (val < 0)
            {
                OnGotHurt(val, attrChanger);
            }

            SetHp(hp);
            ShowDataDirty = true;
        }

        //获取魔法值
        public virtual short GetMP()
        {
            return dataComponent.MpVal;
        }

        //增量设置魔法值
        public virtual void ChangeMP(int val)
        {
            // Clamps to the range 0 to mp_max_val_, so the short cast below cannot overflow.
            // Nothing is written when the clamped value equals the current one.
            short maxVal = GlobalConstCfgHelper.Instance.mp_max_val_;
            int valInc = dataComponent.MpVal + val;
            valInc = valInc < 0 ? 0 : (valInc > maxVal ? maxVal : valInc);
            if (valInc == dataComponent.MpVal)
            {
                return;
            }
            dataComponent.MpVal = (short)valInc;
        }

        //设置属性变化
        public virtual void SetAttrBaseVal(sbyte attrType, int val)
        {
            // Sets the base value through the data component, with no display here, unlike
            // AddAttrChange.
            dataComponent.ChangeBaseVal(attrType, val);
        }

        //(阴影值由)添加属性变化
        public virtual void AddAttrChange(sbyte attrType, int val_change, int rate_change = 0)
        {
            // The change counts as positive if either the value or the rate rises. For example,
            // val -5 with rate +10 is shown as positive. The scene displays it at the current
            // position.
            dataComponent.AddChange(attrType, val_change, rate_change);
            bool positive = false;
            if (val_change > 0 || rate_change > 0)
            {
                positive = true;
            }
            CurrScene.AttrChangeShowCharacter(Pos, attrType, positive);
        }
        #endregion

        #region 死亡表现
        //设置死亡表现方式
        public DiePolicyCfgDataHelper SetDiePolicy(DiePolicyCfgDataHelper newPolicy)
        {
            // Returns the old policy for restoring. DoDie hands whatever policy is current to the
            // Die state.
            DiePolicyCfgDataHelper oldPolicy = diePolicy;
            diePolicy = newPolicy;
            return oldPolicy;
        }

        //获取死亡表现方式
        public DiePolicyCfgDataHelper GetDiePolicy()
        {
            return diePolicy;
        }

        public void OnGotHurt(int hitVal, BaseObjectInfo attacker)
        {
            // The AI reacts first, then HurtEvent subscribers are called.
            aiComponent.OnGotHurt(hitVal, attacker);
            if (HurtEvent != null)
            {
                HurtEvent(this, attacker, hitVal);
            }
        }

        public virtual void OnDieTimeOut(RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            // The three-second fade-out runs before the timeout is handled. DieTimeOutEvent is
            // raised only from the fade's completion callback.
            materialEffect.Fadeout(3.0f, ()=> 
            {
                DoDieTimeOut(respawnType, recoveryType);
            });
        }

        public void DoDieTimeOut(RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            if (DieTimeOutEvent != null)
            {
                DieTimeOutEvent(this, respawnType, recoveryType);
            }
            // Cleared after subscribers have run.
            isFadeIn = false;
        }

        //角色死亡
        public virtual void OnDie(BaseObjectInfo killer)
        {
            // Only raises DieEvent; entering the Die state is left to DoDie.
            if (DieEvent != null)
            {
                DieEvent(this, killer);
            }
        }

        public virtual void DoDie(BaseObjectInfo killer, float timeOut, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            // The order matters: listeners learn of the death while the AI target is still
            // readable, then the Die state is initialised and entered. After that the AI is told,
            // and finally every buff except those of type 8 is removed.
            for (int i = 0; i < aiListenners.Count; i++)
            {
                aiListenners[i].OnTargetDie(this, AiGetTarget());
            }

            Die die = (Die)validGameStates[GameStateBase.STATE_ID_DIE];
            die.Init(killer, timeOut, diePolicy, respawnType, recoveryType);
            EnterGameState(GameStateBase.STATE_ID_DIE);
            aiComponent.OnDie(this);
            buffComponent.RemoveBuffExceptType(this, 8);
        }

        public virtual void DoRespawn(RespawnRecoveryTypes respawnType)
        {
            // HP is reset to max directly, so no hurt or die logic runs, and the creature returns
            // to Idle.
            creatureData.hp_ = creatureData.max_hp_;
            ShowDataDirty = true;
            EnterGameState(GameStateBase.STATE_ID_IDLE);
        }
        #endregion

        #region Ai相关
        public float AiSleepToTime
        {
            // The Ai properties and methods in this region are thin pass-throughs to the AI
            // component, adding this creature where the component needs it.
            get { return aiComponent.SleepToTime; }
            set { aiComponent.SleepToTime = value; }
        }

        public float AiStageTime
        {
            get { return aiComponent.CurrStageTime; }
        }

        public float AiPolicyTime
        {
            get { return aiComponent.CurrPolicyTime; }
        }

        public int AiRandomVal
        {
            get { return aiComponent.RandomVal; }
        }

        public AiActionStatus AiGetActionStatus(AiActionHelper action)
        {
            return aiComponent.GetActionStatus(action);
        }

        //响应来自某个行动的响应操作
        public void AiSetCurrAction(AiActionHelper aiActionHelper)
        {
            aiComponent.SetCurrAction(this, aiActionHelper);
        }

        public void AiResetCurrAction()
        {
            aiComponent.ResetCurrAction(this);
        }

        public void AiLockSkillTarget(Creature target)
        {
            aiComponent.LockSkillTarget(this, target);
        }

        public void AiLockSkillTargetPos(Vector3 pos)
        {
            aiComponent.LockSkillTargetPos(this, pos);
        }

        public void AiLockSkillDir(Vector3 dir)
        {
            aiComponent.LockSkillDir(this, dir);
        }

        public void AiResetSkillTargetLock()
        {
            aiComponent.ResetSkillTargetLock();
        }

        public bool AiGetSkillTarget(ref Vector3 posOut)
        {
            return aiComponent.GetSkillTarget(this, ref posOut);
        }

        public bool AiIsGotAtk
        {
            set { aiComponent.IsGotAtk = value; }
            get { return aiComponent.IsGotAtk; }
        }

        public float AiFollowDistance
        {
            get { return aiComponent.followDistance; }
            set { aiComponent.followDistance = value; }
        }

        public Vector3 AiGetFollowPos(Creature follower, float distance)
        {
            return aiComponent.GetFollowPos(this, follower, distance);
        }

        public void AiRemoveFollower(Creature follower)
        {
            aiComponent.RemoveFollower(follower);
        }

        public void AiStopFollow()
        {
            aiComponent.StopFollow(this);
        }

        public SkillPlayRequest AiReadySkill
        {
            get { return aiComponent.aiReadySkill; }
            set { aiComponent.aiReadySkill = value; }
        }

        public bool AiTargetPosDirty
        {
            get { return aiComponent.TargetPosDirty; }
            set { aiComponent.TargetPosDirty = value; }
        }

        public void AiResetReadySkill()
        {
            aiComponent.ResetReadySkill(this);
        }

        //朝向目标对象
        public void AiFaceTo(Creature target)
        {
            aiComponent.FaceTo(this, target);
        }

        //朝向某个向量
        public void AiFaceTo(Vector3 dir)
        {
            aiComponent.FaceTo(this, dir);
        }

        //朝向某个点
        public void AiFaceToPos(Vector3 pos)
        {
            AiFaceToPos(pos, false);
        }

        //朝向某个点
        public void AiFaceToPos(Vector3 pos, bool ignoreY)
        {
            aiComponent.FaceToPos(this, pos, ignoreY);
        }

        //获取朝向方向
        public bool AiGetFaceDir(ref Vector3 dir)
        {
            return aiComponent.GetFaceDir(this, ref dir);
        }

        public virtual ErrorNoDefs AiGetNextSkill(ref SkillPlayRequest request)
        {
            // The choice runs in this order: an enabled ready skill is returned as is. Otherwise a
            // SPACE combo of the playing skill is used, inheriting its level and hit values.
            // Otherwise a random skill at level 1 is used, and if there is none the result is
            // SKILL_NOTLEARN.
            if (!IsReady())
            {
                return ErrorNoDefs.SKILL_FORBIDDEN;
            }

            if (aiComponent.aiReadySkill.Enable())
            {
                request = aiComponent.aiReadySkill;
                return ErrorNoDefs.SUCCEED;
            }

            int skillID = skillComponent.PlayingSkillID;
            SkillOpTypes opType = SkillOpTypes.SPACE;
            int nextSkillID = 0;
            int nextLevel = 0;

            if (skillID != 0)
            {
                nextSkillID = SkillComboCfgHelper.Instance.GetNextSkill(skillID, opType);
                if (nextSkillID != 0)
                {
                    nextLevel = skillComponent.PlayingSkillLevel;
                    ErrorNoDefs retcode = skillComponent.InitSkillPlayRequest(this, nextSkillID, nextLevel, ref request);
                    //技能属性需要直接copy过来
                    if (retcode == ErrorNoDefs.SUCCEED)
                    {
                        request.hitRate = skillComponent.PlayingSkillHitRate;
                        request.hitVal = skillComponent.PlayingSkillHitVal;
                        request.timeRelatedVal = skillComponent.PlayingSkillTimeRelatedVal;
                        request.hurtEnable = skillComponent.PlayingSkillHurtEnable;
                        //忽略source衔接检查,其他检查条件依然存在
                        //连招时,老技能的结束状态不影响新技能释放
                        request.ignoreEndStage = true;
                    }
                    // When a combo follow-up exists, its init result is returned even on failure,
                    // without falling back to a random skill.
                    return retcode;
                }
            }
            nextSkillID = AiRandSkill();
            if (nextSkillID != 0)
            {
                // A random skill is initialised at level 1 with the end-stage check kept on.
                ErrorNoDefs retcode = skillComponent.InitSkillPlayRequest(this, nextSkillID, 1, ref request);
                if (retcode == ErrorNoDefs.SUCCEED)
                {
                    request.ignoreEndStage = false;
                }
                return retcode;
            }
            return ErrorNoDefs.SKILL_NOTLEARN;
        }

        //为Ai紧急处理选择敌方目标
        public Creature AiSelectTarget(byte type)
        {
            // The byte is cast to SelectTargetTypes before it reaches the AI component.
            return aiComponent.SelectTarget(this, (SelectTargetTypes)type);
        }

        public Creature AiSelectNearPlayer()
        {
            return aiComponent.SelectNearPlayer(this);
        }

        //设置目标对象
        public void AiSetTarget(Creature target)
        {
            // This and the following AI calls do nothing, or return null, zero or an empty vector,
            // when there is no AI component.
            if (aiComponent == null)
            {
                return;
            }
            aiComponent.SetCurrentTarget(this, target);
        }

        //获取目标对象
        public Creature AiGetTarget()
        {
            if (aiComponent == null)
            {
                return null;
            }
            return aiComponent.GetCurrentTarget(this);
        }

        //暂停/恢复AI部件
        public void AiPauseAi(bool pause)
        {
            if (aiComponent == null)
            {
                return;
            }
            aiComponent.PauseAi(pause);
        }

        //改变Ai行为策略
        public void AiSetPolicy(string stateName, string policyName)
        {
            if (aiComponent == null)
            {
                return;
            }
            aiComponent.SetPolicy(stateName, policyName);
        }

        //获取基础点
        public Vector3 AiGetBasePos()
        {
            if (aiComponent == null)
            {
                return new Vector3();
            }
            return aiComponent.GetBasePos();
        }

        //获取基础点
        public void AiSetBasePos(Vector3 pos)
        {
            if (aiComponent == null)
            {
                return;
            }
            aiComponent.SetBasePos(pos);
        }

        public int AiRandSkill()
        {
            if (aiComponent == null)
            {
                return 0;
            }
            // A return of 0 means no skill, which AiGetNextSkill treats as nothing to play.
            return aiComponent.RandSkill();
        }
        #endregion

        //抛投物理系统只对target对象起作用，但是对象自身可以受易志状态影响
        #region 易志部分
        public Vector3 FukongTargetPos
        {
            // Read from the Fukong status held by the YingZhi component.
            get { return this.yingzhiComponent.GetFukongStatus().TargetPos; }
        }

        public Vector3 JifeiTargetPos
        {
            get { return this.yingzhiComponent.GetJifeiStatus().TargetPos; }
        }

        //开始易志动作[周期性应用而不主动停止]
        public bool AddYingZhi(byte yingZhiType, float time)
        {
            // The YingZhi component decides by type whether the state is added; its result is
            // returned.
            return yingzhiComponent.Add(this, yingZhiType, time);
        }

        //清除所有易志状态
        public void ClearYingZhi()
        {
            yingzhiComponent.Clear(this);
        }

        //移除特定易志状态
        public void RemoveYingZhi(byte yingZhiType)
        {
            yingzhiComponent.Remove(this, yingZhiType);
        }

        //upate参数:glevel
        //the "TargetPos" is deterministic
        public bool AddJiFei(Vector3 dir, float distance, float height)
        {
            // The shorter Jifei and Fukong overloads fill in careIfAlive = true and g = 49.8f,
            // then end in the matching status Add.
            return AddJiFei(dir, distance, height, true, 49.8f);
        }

        public bool AddJiFei(Vector3 dir, float distance, float height, bool careIfAlive)
        {
            return AddJiFei(dir, distance, height, careIfAlive, 49.8f);
        }

        public bool AddJiFei(Vector3 dir, float distance, float height, bool careIfAlive, float g)
        {
            return yingzhiComponent.GetJifeiStatus().Add(this, dir, distance, height, careIfAlive, g);
        }

        //upate参数:glevel
        //the "TargetPos" is deterministic
        public bool AddJiFei(Vector3 targetPos, float height)
        {
            return AddJiFei(targetPos, height, true, 49.8f);
        }

        public bool AddJiFei(Vector3 targetPos, float height, bool careIfAlive)
        {
            return AddJiFei(targetPos, height, careIfAlive, 49.8f);
        }

        public bool AddJiFei(Vector3 targetPos, float height, bool careIfAlive, float g)
        {
            return yingzhiComponent.GetJifeiStatus().Add(this, targetPos, height, careIfAlive, g);
        }

        //upate参数:glevel
        //the "TargetPos" is deterministic
        public bool AddFuKong(Vector3 dir, float distance, float height)
        {
            return AddFuKong(dir, distance, height, true, 49.8f);
        }

        public bool AddFuKong(Vector3 dir, float distance, float height, bool careIfAlive)
        {
            return AddFuKong(dir, distance, height, careIfAlive, 49.8f);
        }

        public bool AddFuKong(Vector3 dir, float distance, float height, bool careIfAlive, float g)
        {
            return yingzhiComponent.GetFukongStatus().Add(this, dir, distance, height, careIfAlive, g);
        }

        //upate参数:glevel
        //the "TargetPos" is deterministic
        public bool AddFuKong(Vector3 targetPos, float height)
        {
            return AddFuKong(targetPos, height, true, 49.8f);
        }

        public bool AddFuKong(Vector3 targetPos, float height, bool careIfAlive)
        {
            return AddFuKong(targetPos, height, careIfAlive, 49.8f);
        }

        public bool AddFuKong(Vector3 targetPos, float height, bool careIfAlive, float g)
        {
            return yingzhiComponent.GetFukongStatus().Add(this, targetPos, height, careIfAlive, g);
        }

        public bool AddFuKongWithPhysix(Vector3 dir, float distance, float height)
        {
            return AddFuKongWithPhysix(dir, distance, height, true);
        }

        public bool AddFuKongWithPhysix(Vector3 dir, float distance, float height, bool careIfAlive)
        {
            // Unlike the other Fukong overloads, this path goes through AddWithPhysix and takes no
            // g value.
            return yingzhiComponent.GetFukongStatus().AddWithPhysix(this, dir, distance, height, careIfAlive);
        }

        //是否为易志状态
        public bool HasYingZhi()
        {
            // Passes 255 as the type to IsValid.
            return HasYingZhi(255);
        }

        //是否处于易志状态
        public bool HasYingZhi(byte yingZhiType)
        {
            return yingzhiComponent.IsValid(yingZhiType);
        }

        //是否具有霸体状态
        public bool HasBaTi(BatiLevel level)
        {
            // The BaTi calls below all delegate to the YingZhi component.
            return yingzhiComponent.HasBaTi(level);
        }

        //添加霸体状态
        public void AddBaTi(BatiLevel level)
        {
            yingzhiComponent.AddBaTi(this, level);
        }

        public void RemoveBaTi(BatiLevel level)
        {
            yingzhiComponent.RemoveBaTi(this, level);
        }

        //检查霸体状态
        public bool CheckBaTiPassable(BatiLevel level)
        {
            return yingzhiComponent.CheckBaTiPassable(level);
        }

        //有效的攻击目标[是否是可攻击目标]
        public virtual bool IsValidTarget()
        {
            return true;
        }

        //是否可被攻击
        public virtual bool IsAttackable()
        {
            // All four checks must pass: a valid target, ready, no HURT limit, and alive.
            return IsValidTarget() && IsReady() && !HasLimit(LimitTypes.HURT) && IsAlive();
        }

        public virtual void SetForceAlive(bool needForceAlive)
        {
            this.needForceAlive = needForceAlive;
        }
        #endregion

        #region 禁止指令部分
        public void AddLimit(LimitTypes limitType)
        {
            // Adding and removing go through the limit component, which keeps the counts that
            // HasLimit compares against zero.
            limitComponent.Add(this, limitType);
        }

        public void RemoveLimit(LimitTypes limitType)
        {
            limitComponent.Remove(this, limitType);
        }

        public bool HasLimit(LimitTypes limitType)
        {
            return limitComponent.Get(limitType)>0;
        }

        public int GetLimitCount(LimitTypes limitType)
        {
            return limitComponent.Get(limitType);
        }
        #endregion 禁止指令部分


        //是否是敌方
        public virtual bool IsEnemy(Creature target)
        {
	        // The base class treats nobody as an enemy.
	        return false;
        }

        #region 状态机操作接口
        public void EnterGameState(byte stateID)
        {
            // The state object comes from validGameStates, so only IDs registered in the
            // constructor can be entered this way.
            gameState.Enter(this, validGameStates[stateID]);
        }

        public void ForceEnterGameState(GameStateBase state)
        {
            // Enters the given state object directly, bypassing the registered states.
            gameState.ForceEnter(this, state);
        }

        //强制刷新当前状态
        public void RefreshGameState()
        {
            gameState.Refresh(this);
        }

        public StateBase CurrentGameState()
        {
            return gameState.CurrentState;
        }
        #endregion


        #region 更新
        public override void Update()
        {
            // Data is updated before the base update.
            if (dataComponent != null)
            {
                dataComponent.Update(this);
            }
            //basic
            base.Update();
        }

        //需要同步
        public bool NeedSync()
        {
            // False when the creature has no scene; otherwise the scene decides. Every syncer
            // forward in this class depends on it.
            if (this.CurrScene == null)
            {
                return false;
            }
            return this.CurrScene.NeedSync(this);
        }

        public bool NeedHost()
        {
            if (this.CurrScene == null)
            {
                return false;
            }
            return this.CurrScene.NeedHost(this);
        }

        public override void OnUpdate()
        {
            // The per-frame order is: AI (only where this side hosts it), YingZhi, skills,
            // movement, state machine, fade, then the move target.
            base.OnUpdate();

            //Ai组件更新
            if (aiComponent != null && NeedHost())
            {
                aiComponent.Update(this);
            }

            //预更新
            physics.autoStop = false;
            //更新易志
            yingzhiComponent.Update(this);
            //技能组件
            if (skillComponent != null)
            {
                skillComponent.Update(this);
            }

            moveComponent.Update(this);


            //更新游戏状态
            gameState.Update(this);

            //渐入渐隐
            UpdateFade();

            // Runs last so the goal sees this frame's movement and state results.
            UpdateMoveTarget();
        }

        public override void OnEndUpdate()
        {
        }

        protected virtual void InitResCfg()
        {
            // Subclasses must override this to set roleResCfgData and skinPath. The RoleResData
            // getter and InitAsset both call it.
            throw new Exception("不可直接调用Creature.InitResCfg,子类必须实现此接口以加载预置.");
        }

        #region 构建资源预置
        #region 构建资源加载回调
        private void OnPrefabLoaded(AssetEventArgs args)
        {
            // The prefab flag is set first, so the readiness check below already counts this load.
            isPrefabReady = true;
            if(args!=null)
            {
                this.prefab = args.result as GameObject;
            }
            if(IsAssetReady())
            {
                OnAssetLoaded();
            }
        }

        private void OnSkinLoaded(AssetEventArgs args)
        {
            isSkinReady = true;
            if (args != null)
            {
                this.skinPrefab = args.result as GameObject;
            }
            if (IsAssetReady())
            {
                OnAssetLoaded();
            }
        }

        private void OnAnimLoaded(AssetEventArgs args)
        {
            // Decremented for every callback, whether or not a usable clip came back. Only
            // AnimationClip sources are kept.
            --animCount; 
            AnimationClip anim = args.source as AnimationClip;
            if (anim != null)
            {
                usedAniList.Add(anim);
            }
            if (IsAssetReady())
            {
                OnAssetLoaded();
            }
        }

        /// <summary>
        /// Must be set before InitAsset, which resolves both paths through EquipResCfgHelper.
        /// </summary>
        public int WeaponResIDLeft { get; set; }
        public int WeaponResIDRight { get; set; }
 
        private void OnLeftWeaponLoaded(AssetEventArgs args)
        {
            isLeftWeaponReady = true;
            if (args != null)
            {
                this.leftWeaponPrefab = args.result as GameObject;
            }
            if (IsAssetReady())
            {
                OnAssetLoaded();
            }
        }

        private void OnRightWeaponLoaded(AssetEventArgs args)
        {
            isRightWeaponReady = true;
            if (args != null)
            {
                this.rightWeaponPrefab = args.result as GameObject;
            }
            if (IsAssetReady())
            {
                OnAssetLoaded();
            }
        }
        #endregion 构建资源加载回调

        public void ShowWeapon(bool show)
        {
            // Each weapon is toggled only if it was loaded and successfully equipped, since a
            // failed equip nulls the field.
            if (leftWeaponPrefab != null)
            {
                leftWeaponPrefab.SetActive(show);
            }
            if (rightWeaponPrefab != null)
            {
                rightWeaponPrefab.SetActive(show);
            }
        }

        protected override void InitAsset()
        {
            // InitResCfg runs first because every request below reads RoleResData or skinPath.
            // Animation clips are requested before the weapons. Since animCount and the weapon
            // flags only settle after their own requests, OnAssetLoaded can fire only from the
            // last outstanding callback.
            InitResCfg();
            ObjAssetManager.Instance.RequestLoad(RoleResData.prefab_path_, OnPrefabLoaded);
            ObjAssetManager.Instance.RequestLoad(skinPath, OnSkinLoaded);

            RequestLoadAnimation();

            ObjAssetManager.Instance.RequestLoad(EquipResCfgHelper.Instance.GetPath(WeaponResIDLeft), OnLeftWeaponLoaded);
            ObjAssetManager.Instance.RequestLoad(EquipResCfgHelper.Instance.GetPath(WeaponResIDRight), OnRightWeaponLoaded);

            base.InitAsset();
        }

        private void RequestLoadAnimation()
        {
            if (CurrObjectResController != null)
            {
                // With a resource controller, the count comes from the controller, which calls
                // OnRequestAnimation for each clip.
                animCount = CurrObjectResController.RequestAnimation(this, RoleResData.res_id_, OnRequestAnimation);                
            }
            else
            {
                // Without a controller, the count starts at 0 and is raised before each request,
                // so a callback that completes immediately still leaves the count balanced. For
                // example, three entries give three increments and three decrements. With no list,
                // the count stays 0 and no clips are needed.
                animCount = 0;
                List<AniResCfgData> anilist = AniResCfgHelper.Instance.GetAniList(RoleResData.res_id_);
                if (anilist == null)
                {
                    return;
                }

                for (int i=0;i< anilist.Count;++i)
                {
                    AniResCfgData aniResCfgData = anilist[i];
                    animCount++;
                    OnRequestAnimation(aniResCfgData.ani_path_);
                }
            }
        }

        protected void OnRequestAnimation(string aniPath)
        {
            ObjAssetManager.Instance.RequestLoad(aniPath, OnAnimLoaded);
        }

        protected override bool IsAssetReady()
        {
            // All five kinds of load must have reported in, with no animation loads left
            // outstanding.
            return base.IsAssetReady() && isSkinReady && animCount==0 && isLeftWeaponReady && isRightWeaponReady;
        }

        protected override void OnAssetLoaded()
        {
            // The engine components are added and the event handlers subscribed. Destroy removes
            // the same handlers, but only if the object reached its ready state.
            base.OnAssetLoaded();

            //游戏表现组件
            animation = PrefabAddComponent<AnimationComponent>();
            //武器组件
            weaponComponent = PrefabAddComponent<WeaponComponent>();

            //引擎移动组件
            engineMovement = PrefabAddComponent<MovementComponent>();

            //碰撞组件:攻击组/被蹲组
            collisionReceiver = PrefabAddComponent<CollisionReceiver>();

            //物理组件
            physics = PrefabAddComponent<PhysicsComponent>();

            //材质表现
            materialEffect = PrefabAddComponent<MaterialEffectComponent>();

            //动作类型取决于Skin
            skinComponent = PrefabAddComponent<SkinComponent>();

            //动作事件函数
            animation.ImmeBeginEvent += OnAnimationStart;
            animation.ImmeEndEvent += OnAnimationEnd;
            animation.StateEvent += OnAnimationStage;

            //碰撞事件函数
            collisionReceiver.EnterEvent += OnCollision;

            //停止事件函数
            physics.DeactivateEvent += OnPhysicsEnd;

            // The skin object is handed over before the animation set is changed, and the clip
            // list is cleared once it has been copied into an array.
            skinComponent.skinObject = skinPrefab;
            //asyn
            animation.ChangeAnimationSet(usedAniList.ToArray());
            usedAniList.Clear();


            AttachWeaponAsset();
        }

        private void AttachWeaponAsset()
        {
            // A weapon the component cannot equip is destroyed and its field nulled. An equipped
            // weapon is reset to zero local position and identity rotation so it sits exactly at
            // its mount.
            if (leftWeaponPrefab != null)
            {
                if (!weaponComponent.EquipLeftWeapon(leftWeaponPrefab.transform))
                {
                    CoreUtility.Destroy(leftWeaponPrefab);
                    leftWeaponPrefab = null;
                }
                else
                {
                    leftWeaponPrefab.transform.localPosition = Vector3.zero;
                    leftWeaponPrefab.transform.localRotation = Quaternion.identity;
                }
            }
            if (rightWeaponPrefab != null)
            {
                if (!weaponComponent.EquipRightWeapon(rightWeaponPrefab.transform))
                {
                    CoreUtility.Destroy(rightWeaponPrefab);
                    rightWeaponPrefab = null;
                }
                else
                {
                    rightWeaponPrefab.transform.localPosition = Vector3.zero;
                    rightWeaponPrefab.transform.localRotation = Quaternion.identity;
                }
            }     
        }
        #endregion

        //逻辑组件由子类添加
        protected virtual void InitLogicComponents()
        {
            //易志状态
            yingzhiComponent = new YingZhiComponent();

            //改变禁止指令
            limitComponent = new LimitComponent();
            
            //Ai组件
            aiComponent = new AiComponent();

            //术法组件
            buffComponent = new BuffComponent(this);

            //技能组件
            skillComponent = new SkillComponent(this);

            //引擎移动组件
            moveComponent = new MoveComponent(engineMovement, this);

            //状态机组件
            gameState = new StateMachine();

            //元数据组件
            dataComponent = new CreatureDataComponent(creatureData);
            // The components are created in a fixed order. MoveComponent receives engineMovement
            // as it stands at this point, and only OnAssetLoaded sets that field, so this must run
            // after the assets have loaded.
            dataComponent.Init(this);

            //Ai组件加载配置数据
            aiComponent.Init(this, creatureData.ai_id_);

            // Movement is initialised last, after the data and AI components have been set up.
            moveComponent.Init(this);
        }

        protected override bool Init()
        {
            // Nothing further runs if the base init fails. After the logic components exist, the
            // creature is snapped to its server position and the dirty flag cleared, so the
            // initial snap is not treated as a pending position change. It then enters Idle.
            if (!base.Init())
            {
                return false;
            }

            InitLogicComponents();

            CorrectPos();
            PosDirty = false;
            EnterGameState(GameStateBase.STATE_ID_IDLE);
            FadeIn(2.0f);
            return true;
        }

        public override void Destroy()
        {
            // The handlers and logic components are torn down only when the object became ready,
            // since the engine components exist only then. The asset references are always
            // cleared, and the syncers are dropped after the base destroy.
            if (isObjectReady)
            {
                //动作事件函数
                animation.ImmeBeginEvent -= OnAnimationStart;
                animation.ImmeEndEvent -= OnAnimationEnd;
                animation.StateEvent -= OnAnimationStage;

                //碰撞事件函数
                collisionReceiver.EnterEvent -= OnCollision;

                //停止事件函数
                physics.DeactivateEvent -= OnPhysicsEnd;

                //以下为逻辑组件的销毁
                //destory in order
                aiListenners.Clear();

                if (aiComponent != null)
                {
                    aiComponent.OnDestory(this);
                }

                moveComponent.OnDestroy(this);

                if (skillComponent != null)
                {
                    skillComponent.OnDestroy(this);
                }
                buffComponent.OnDestroy(this);
                yingzhiComponent.OnDestroy(this);
                gameState.OnDestory(this);
            }

            skinPrefab = null;
            leftWeaponPrefab = null;
            rightWeaponPrefab = null;
            skinComponent = null;
            weaponComponent = null;

            base.Destroy();
            SkillSyncer=null;MoveSyncer=null;BulletSyncer=null;BuffSyncer=null;
        }

        public void AddAiListenner(IAiEventListenner listenner)
        {
            // Removes any earlier entry first, so each listener appears once and moves to the end
            // of the list.
            RemoveAiListenner(listenner);

            aiListenners.Add(listenner);
        }

        public void RemoveAiListenner(IAiEventListenner listenner)
        {
            // Removes only the first matching entry and then stops.
            for (int i = 0; i < aiListenners.Count; i++)
            {
                if (aiListenners[i] == listenner)
                {
                    aiListenners.RemoveAt(i);
                    return;
                }
            }
        }

        //以战斗开始的服务端位置为准.需更正地面位置
        public void CorrectPos()
        {
            // The server's 2D position is lifted to 3D and snapped to the terrain. The stored yaw
            // in radians is turned back into a forward vector. For example, direction_ π/2 gives
            // 90 degrees, which points along +X.
            Vector3 pos = GameData.DataDefs.DefsHelper.Coodinate2DHelper.GetVector3(creatureData.pos_);
            PickTerrainPos(pos, ref pos);
            Pos = pos;
            Direction = Quaternion.Euler(0, (float)(creatureData.direction_ * 180 / Math.PI), 0) * Vector3.forward;
        }

        public virtual int GetResID()
        {
            // Returns 0 when there is no resource config.
            if (this.RoleResData!=null)
            {
                return this.RoleResData.res_id_;
            }
            return 0;
        }

        public RoleResCfgData RoleResData
        {
            get
            {
                // Loaded lazily through InitResCfg on first access.
                if (roleResCfgData == null)
                {
                    InitResCfg();
                }
                return roleResCfgData;
            }
            set
            {
                roleResCfgData = value;
            }
        }
        //classified skill id
        public int GetClassfiedSkillID(int skillClassID)
        {
            // Combines a resource ID with the class ID as ID × 10000 + class. For example, res_id_
            // 12 with skill_res_id_ 0 and class 3 gives 120003; with skill_res_id_ 15 it gives
            // 150003.
            if (this.RoleResData == null)
            {
                return 0;
            }
            if (this.RoleResData.skill_res_id_ == 0)
            {
                return this.RoleResData.res_id_ * 10000 + skillClassID;
            }
            else
            {
                return this.RoleResData.skill_res_id_ * 10000 + skillClassID;
            }
        }

        public int GetClassfiedSkillIDByRealResID(int skillClassID)
        {
            if (this.RoleResData == null)
            {
                return 0;
            }
            // Always uses res_id_, ignoring skill_res_id_.
            return this.RoleResData.res_id_ * 10000 + skillClassID;
        }
        #region 随机数产生器
        /// <summary>
        /// 用于伤害波动,缓存[0,10000)之间的伪随机序列
        /// </summary>
        public virtual Int16 GetRandom()
        {
            // The cursor in fight_random_seed_ walks through the random table. It wraps to 0 once
            // it reaches 10000 and advances after each read, so the sequence is repeatable from
            // any given cursor value.
            if (creatureData.fight_random_seed_ >= 10000)
            {
                creatureData.fight_random_seed_ = 0;
            }
            Int16 radnVal = 0;
            radnVal = ConstSystemCfgHelper.Instance.random_table_[creatureData.fight_random_seed_];
            creatureData.fight_random_seed_++;
            return radnVal;
        }
        #endregion

        #region 阵营管理
        public override void SetCamp(sbyte destCamp)
        {
            // The camp is stored in the creature data, which GetCamp reads back.
            this.CreatureData.camp_ = destCamp;
        }

        public override sbyte GetCamp()
        {
            return this.CreatureData.camp_;
        }
        #endregion

        protected override void OnInitComplete()
        {
            base.OnInitComplete();
            // The creature is deactivated once the base has finished initialising.
            Active = false;
        }

        #region 各模块使用的通用策座
        /// <summary>
        /// The base class provides no spawn skill (0), and MP restore is enabled unless a subclass
        /// overrides these.
        /// </summary>
        public virtual int GetSpawnSkill()
        {
            return 0;
        }

        public virtual bool IsMpRestoreEnable()
        {
            return true;
        }
        #endregion


        #region 分类特效
        public override CountedEffectCacheInfo GetClassfiedEffect(int classfiedID)
        {
            // The classified effects are loaded once, on first use, keyed by creatureData.res_id_.
            // Later calls reuse them.
            if (classfiedEffects == null)
            {
                classfiedEffects = ClassfiedEffectCfgHelper.Instance.Get(this.creatureData.res_id_);
            }
            return base.GetClassfiedEffect(classfiedID);
        }
        #endregion

        public virtual bool HasDeadType(sbyte deadType)
        {
            // Bitwise test. For example, with AllowDeadType 0x05, dead type 4 passes and dead type
            // 2 does not.
            return (AllowDeadType & deadType) != 0;
        }

        #region 每帧movement抄袭buff优化
        private NavMeshAgent navMeshAgent = null;

        public NavMeshAgent GetNavMeshAgent()
        {
            // A found agent is cached. A null result is not cached, so the component is looked up
            // again on the next call.
            if (navMeshAgent != null)
            {
                return navMeshAgent;
            }
            navMeshAgent = Transform.GetComponent<NavMeshAgent>();
            return navMeshAgent;
        }
        #endregion
        #endregion
    }
}
