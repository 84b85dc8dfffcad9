/*
 * Runs the decision logic for one creature. Update, once per frame, and RequestAi, on demand, run
 * the current action if one is set, or else the current policy. During that call the creature's
 * own data is installed as its attribute changer. SetPolicy picks policies from the config that
 * Init loads, so Init must run before anything else. The component also keeps the attack target
 * and subscribes to its events, records damage for attacker-based target choice, keeps a facing
 * mode that is reapplied every frame, holds a skill target lock, and assigns slots to creatures
 * that follow it.
 */
using CoreSystem.Basis;
using GameData;
using GameObj.Assistant;
using GameObj.Configs;
using GameObj.Interfaces;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameObj.Components
{
    /// <summary>
    /// Implements IAiEventListenner so that the current target can report its death, its removal
    /// and its movement once SetCurrentTarget has registered this component.
    /// </summary>
    public class AiComponent : IAiEventListenner
    {
        /// <summary>
        /// When true, Update and RequestAi return at once, and Update also stops reapplying the
        /// facing.
        /// </summary>
        bool pause = false;
        /// <summary>
        /// selector, selectedTarget and minDistanceSQ are scratch state for a nearest-enemy search.
        /// They are set before a scene scan, updated by DoSelectMostNearTarget and cleared
        /// afterwards.
        /// </summary>
        Creature selector = null;
        Creature selectedTarget = null;
        float minDistanceSQ = 0;

        /// <summary>
        /// Bound to DoSelectMostNearTarget once in Init and reused for every scene scan; it stays
        /// null until Init runs.
        /// </summary>
        ForEachCreatureHandler mostNearHandler = null;

        /// <summary>
        /// Seconds between decision passes in Update. currIntervalLeft counts down from this value
        /// by Time.deltaTime, and Reset sets it to 0 so that the next Update decides at once.
        /// </summary>
        float aiInterval = 0.1f;
        float currIntervalLeft = 0.1f;

        /// <summary>
        /// An integer from 0 to 99, drawn before each decision pass and exposed through RandomVal,
        /// so everything evaluated in one pass reads the same value.
        /// </summary>
        int randomVal;

        /// <summary>
        /// 技能池
        /// </summary>
        public List<int> SkillPool;

        /// <summary>
        /// 配置
        /// </summary>
        AiCfgDataHelper aiCfg = null;

        /// Ai目标位置是否改变
        /// <summary>
        /// Ai目标位置是否改变
        /// </summary>
        public bool TargetPosDirty
        {
            get;
            set;
        }

        /// <summary>
        /// 当前所在状态
        /// </summary>
        AiStateHelper currState = null;

        /// <summary>
        /// 当前Policy
        /// </summary>
        AiPolicyHelper currPolicy = null;

        /// <summary>
        /// 当前行为
        /// </summary>
        AiActionHelper currAction = null;

        

        /// <summary>
        /// 状态开始时间
        /// </summary>
        float currStageBeginTime = -1;        

        /// <summary>
        /// Policy开始时间
        /// </summary>
        float currPolicyBeginTime = -1;

        /// <summary>
        /// 当前行为执行的状态
        /// </summary>
        Map<AiActionHelper,AiActionStatus> actionsStatus = new Map<AiActionHelper,AiActionStatus>();


        /// <summary>
        /// 休眠到指定时间
        /// </summary>
        public float SleepToTime = 0;

        /// <summary>
        /// 当前AI目标
        /// </summary>
        Creature currTarget = null;

        /// <summary>
        /// 当前AI朝向的类型
        /// </summary>
        AiFaceTypes currFaceType = AiFaceTypes.NONE;

        /// <summary>
        /// 当前AI朝向目标对象
        /// </summary>
        Creature currFaceTarget = null;

        /// <summary>
        /// 当前AI朝向的坐标
        /// </summary>
        Vector3 currFacePos;
        /// <summary>
        /// When set, a POS facing keeps the creature's own height: UpdateLookTarget overwrites
        /// currFacePos.y with it each frame, and GetFaceDir zeroes the y of the direction it
        /// returns.
        /// </summary>
        bool currFacePosIgnoreY;

        /// <summary>
        /// 当前AI朝向方向
        /// </summary>
        Vector3 currFaceDirection;

        /// <summary>
        /// ai 的参数信息
        /// </summary>
        EventParams runParams = new EventParams();

        /// <summary>
        /// 基准点
        /// </summary>
        Vector3 basePos = new Vector3();

        /// <summary>
        /// 伤血记录信息
        /// </summary>
        List<AiHurtInfo> hurtInfos = new List<AiHurtInfo>();

        /// <summary>
        /// 受到攻击
        /// </summary>
        bool isGotAtk = false;
                
        /// <summary>
        /// 锁定类型
        /// </summary>
        AiFaceTypes targetLockType = AiFaceTypes.NONE;
        /// <summary>
        /// 锁定目标
        /// </summary>
        Creature targetLocked = null;
        /// <summary>
        /// 锁定坐标
        /// </summary>
        Vector3 targetPosLocked = new Vector3();
        /// <summary>
        /// 锁定方向
        /// </summary>
        Vector3 targetDirectionLocked = new Vector3();

        /// <summary>
        /// 跟随者
        /// </summary>
        List<Creature> followers = new List<Creature>();
        /// <summary>
        /// Angle step in degrees between follower slots, used by CalcFollowPos.
        /// </summary>
        int followDirInterval = 20;
        public float followDistance = 1;

        /// <summary>
        /// 准备就绪的技能
        /// </summary>
        public SkillPlayRequest aiReadySkill = new SkillPlayRequest();


        /// <summary>
        /// Construction does nothing; Init must be called before the component is used.
        /// </summary>
        public AiComponent()
        {
        }

        /// <summary>
        /// Loads the config for aiID, records the creature's position as the base point and binds
        /// the nearest-target handler. It returns true even when no config exists; a null aiCfg
        /// then makes Update, RequestAi and SetPolicy return without doing anything.
        /// </summary>
        public bool Init(Creature self, int aiID)
        {
            aiCfg = AiCfgHelper.Instance.Get(aiID);

            basePos = self.DataPosition;

            TargetPosDirty = false;

            mostNearHandler = DoSelectMostNearTarget;

            return true;
        }

        /// <summary>
        /// Clears the damage history and then returns all AI state to its start through Reset.
        /// </summary>
        public void OnDestory(Creature self)
        {
            hurtInfos.Clear();
            Reset(self);
        }

        public void PauseAi(bool pause)
        {
            this.pause = pause;
        }

        /// <summary>
        /// 执行AI
        /// </summary>
        public void RequestAi(Creature self)
        {
            // Runs one decision pass on demand. It honours pause, a missing config and sleep, but
            // unlike Update it ignores the interval timer, liveness, skill playing and HasYingZhi,
            // and it does not set runParams.direction.
            if (pause)
            {
                return;
            }

            if (aiCfg == null)
            {
                return;
            }

            if (SleepToTime > Time.time)
            {
                return;
            }

            runParams.self = self;

            // SetAttrChanger returns the previous changer. The pass runs with the creature's own
            // data installed, and the previous changer is put back afterwards.
            var cacheAttrChanger = self.SetAttrChanger(self.CreatureData);

            // 随机AI
            randomVal = UnityEngine.Random.Range(0, 100);
            // 决定当前行为
            if (currAction != null)
            {
                // 立即执行当前行为
                currAction.Execute(runParams);
            }
            else if (currPolicy != null)
            {                
                // An active action takes priority over the policy; when neither is set, the pass
                // does nothing beyond drawing the random value.
                currPolicy.Execute(runParams);                
            }

            self.SetAttrChanger(cacheAttrChanger);

            // 清除一些参数
            runParams.Reset();
        }

        /// <summary>
        /// 更新朝向
        /// </summary>
        protected void UpdateLookTarget(Creature self)
        {
            // 执行面朝
            // 被锁定技能方向时，不需要朝向
            if (targetLockType != AiFaceTypes.NONE)
            {
                return;
            }

            // Reapplies the stored facing so that the creature keeps facing a direction, a point
            // or a moving target until ResetFaceTo or a new FaceTo call changes the mode.
            switch (currFaceType)
            {
                case AiFaceTypes.DIR:
                    self.LookAt(self.Pos + currFaceDirection);
                    break;
                case AiFaceTypes.POS:
                    if (currFacePosIgnoreY)
                    {
                        // Writes the creature's height into the stored point, so the look stays
                        // horizontal.
                        currFacePos.y = self.Pos.y;
                    }
                    self.LookAt(currFacePos);
                    break;
                case AiFaceTypes.OBJ:
                    self.LookAt(currFaceTarget.Pos);
                    break;
                default:
                    break;
            }
        }

        /// Update
        /// <summary>
        /// Update
        /// </summary>
        public void Update(Creature self)
        {
            // Facing runs on every unpaused frame, before the config, sleep, alive, skill and
            // HasYingZhi checks, so a sleeping or skill-playing creature still turns toward its
            // facing target.
            if (pause)
            {
                return;
            }

            // 执行面朝处理
            UpdateLookTarget(self);

            if (aiCfg == null)
            {
                return;
            }

            // 正在睡眠中
            if (SleepToTime > Time.time)
            {
                return;
            }

            // 没有活着了，啥都不处理
            if (!self.IsAlive())
            {
                return;
            }

            if (self.IsPlayingSkill())
            {
                return;
            }

            // 灵之帮助下，不处理AI
            if (self.HasYingZhi())
            {
                return;
            }

            // 随机时间间隔
            currIntervalLeft -= Time.deltaTime;
            // Example: with the 0.1 s interval at 60 frames per second (deltaTime about 0.0167),
            // the countdown runs out after about 6 frames. A remainder within 1e-06 of zero counts
            // as expired.
            if (currIntervalLeft > 1e-06f)
            {
                return;
            }
            // The countdown restarts at the full interval and drops any overshoot below zero, so
            // passes are roughly aiInterval apart.
            currIntervalLeft = aiInterval;

            // 随机AI
            randomVal = UnityEngine.Random.Range(0, 100);

            runParams.self = self;

            // 朝向
            runParams.direction = self.Direction;

            var cacheAttrChanger = self.SetAttrChanger(self.CreatureData);

            // 决定当前状态
            if (currAction != null)
            {
                // 立即执行当前行为
                currAction.Execute(runParams);
            }
            else if (currPolicy != null)
            {
                currPolicy.Execute(runParams);                
            }

            self.SetAttrChanger(cacheAttrChanger);

            // 清除一些参数
            runParams.Reset();
        }

        /// <summary>
        /// 获得行为的执行状态
        /// </summary>
        public AiActionStatus GetActionStatus(AiActionHelper action)
        {
            try
            {
                // A lookup that throws is taken as a missing entry, and a fresh status is stored
                // for the action. Every later call for that action returns the same instance until
                // actionsStatus is cleared by a state change or by Reset.
                return actionsStatus[action];
            }
            catch
            {
                AiActionStatus status = new AiActionStatus();
                actionsStatus[action] = status;

                return status;
            }
        }

        /// <summary>
        /// 是否受到过攻击
        /// </summary>
        public bool IsGotAtk
        {
            get { return isGotAtk; }

            set { isGotAtk = value; }
        }

        /// <summary>
        /// 受伤事件
        /// </summary>
        public void OnGotHurt(int hitVal, BaseObjectInfo attacker)
        {
            // Any hurt marks the AI as attacked, even when hitVal is 0.
            isGotAtk = true;

            for (int i = 0; i < hurtInfos.Count; ++i)
            {
                AiHurtInfo hurt = hurtInfos[i];
                // Attackers are matched with ==. On a match the method returns without adding an
                // entry, so the list holds one entry per attacker; SelectTarget reads these
                // entries for its attacker-based choices.
                if (hurt.attacker == attacker)
                {
                    hurt.hurt += hitVal;
                    hurt.recentHurtTime = Time.time;
                    return;
                }
            }


            // The first hit from an attacker starts its record with that hit's damage and the
            // current time.
            AiHurtInfo newHurt = new AiHurtInfo();
            newHurt.attacker = attacker;
            newHurt.hurt = hitVal;
            newHurt.recentHurtTime = Time.time;

            hurtInfos.Add(newHurt);
        }

        /// <summary>
        /// 当前状态时长
        /// </summary>
        public float CurrStageTime
        {
            get
            {
                // The begin time starts at -1, which reads as 0; otherwise the result is the
                // number of seconds since SetPolicy last entered a different state.
                return currStageBeginTime < 0 ? 0 : Time.time - currStageBeginTime;
            }
        }

        /// <summary>
        /// 当前Policy时长
        /// </summary>
        public float CurrPolicyTime
        {
            get
            {
                // Same rule as CurrStageTime, measured from the last time SetPolicy switched to a
                // different policy object.
                return currPolicyBeginTime < 0 ? 0 : Time.time - currPolicyBeginTime;
            }
        }

        /// <summary>
        /// 获取随机数
        /// </summary>
        public int RandomVal
        {
            get
            {
                return randomVal;
            }
        }

        /// <summary>
        /// 获取基准点
        /// </summary>
        public Vector3 GetBasePos()
        {
            return basePos;
        }

        /// <summary>
        /// 设置基准点
        /// </summary>
        public void SetBasePos(Vector3 pos)
        {
            basePos = pos;
        }

        /// <summary>
        /// 随机使用一个技能
        /// </summary>
        public int RandSkill()
        {
            // Returns 0 when the pool is null or empty. Random.Range with an int upper bound
            // excludes that bound, so any index from 0 to Count-1 can be picked.
            if (SkillPool == null || SkillPool.Count == 0)
            {
                return 0;
            }

            int randIdx = UnityEngine.Random.Range(0, SkillPool.Count);

            return SkillPool[randIdx];
        }

        /// <summary>
        /// 设置当前AI攻击目标
        /// </summary>
        public void SetCurrentTarget(Creature self, Creature target)
        {
            // 相等啊
            if (currTarget == target)
            {
                return;
            }

            // Moving away from a target unsubscribes from its events and clears it through
            // ClearTarget, which also drops this creature from the old target's followers. The
            // early return for an unchanged target keeps the listener from being registered twice.
            if (currTarget != null)
            {
                // 解除监听
                currTarget.RemoveAiListenner(this);

                // 清理选择的目标
                ClearTarget(self);
            }            

            currTarget = target;

            // Any change of target, including a change to null, raises the dirty flag.
            TargetPosDirty = true;

            // 加入监听
            if (currTarget != null)
            {
                currTarget.AddAiListenner(this);
            }
        }

        /// <summary>
        /// 获得当前AI攻击目标
        /// </summary>
        public Creature GetCurrentTarget(Creature self)
        {
            // 当前这个目标不可用了，重新选定目标
            if (currTarget != null && !currTarget.IsReady())
            {                
                // A target that is no longer ready is dropped here, so callers get null instead of
                // a target that can't be used.
                SetCurrentTarget(self, null);                
            }
            return currTarget;
        }

        /// <summary>
        /// 切换状态策略
        /// </summary>
        public void SetPolicy(string stateName, string policyName)
        {
            // Does nothing when the config, the state lookup or the policy lookup fails, so an
            // unknown name leaves the current state and policy in place.
            if (aiCfg == null)
            {
                return;
            }

            AiStateHelper toState = aiCfg.Get(stateName);
            if (toState == null)
            {
                return;
            }

            AiPolicyHelper newPolicy = toState.Get(policyName);
            if (newPolicy == null)
            {
                return;
            }

            // 状态发生变化
            if (currState != toState)
            {
                // Entering a different state clears every action's execution status and restarts
                // the state clock; staying in the same state keeps both.
                ResetStateData();
                currStageBeginTime = Time.time;
            }

            // 策略变了
            if (currPolicy != newPolicy)
            {
                // The policy clock restarts only when the policy object changes.
                currPolicyBeginTime = Time.time;
            }

            currState = toState;
            currPolicy = newPolicy;
        }

        /// <summary>
        /// Clears the state and policy, the target, the action statuses and the damage history. It
        /// moves the base point to the creature's current data position, drops any skill lock and
        /// facing, and zeroes the countdown so that the next Update decides at once.
        /// </summary>
        public void Reset(Creature self)
        {
            actionsStatus.Clear();

            isGotAtk = false;
            hurtInfos.Clear();

            SleepToTime = 0;            

            basePos = self.DataPosition;

            TargetPosDirty = false;

            currIntervalLeft = 0;

            currState = null;
            currPolicy = null;

            ClearTarget(self);

            ResetSkillTargetLock();
            ResetFaceTo();
        }

        /// <summary>
        /// 重置状态内数据
        /// </summary>
        private void ResetStateData()
        {
            // 行为的执行状态也重置了
            actionsStatus.Clear();
        }

        /// <summary>
        /// 死亡处理
        /// </summary>
        public void OnDie(Creature self)
        {
            // Unsubscribes first, because Reset clears currTarget, after which the registered
            // target is no longer known.
            if (currTarget != null)
            {
                currTarget.RemoveAiListenner(this);
            }

            // 重置一些参数设置
            Reset(self);
        }

        /// <summary>
        /// 目标死亡事件
        /// </summary>        
        public void OnTargetDie(Creature self, Creature target)
        {
            // Clears the current target whichever creature died. The skill lock and the facing are
            // dropped only when they point at that creature, so UpdateLookTarget does not keep
            // reading the position of a dead target.
            ClearTarget(self);

            if (target == targetLocked)
            {
                ResetSkillTargetLock();
            }

            if (target == currFaceTarget)
            {
                ResetFaceTo();
            }
        }

        /// <summary>
        /// 目标销毁事件
        /// </summary>        
        public void OnTargetRemove(Creature self, Creature target)
        {
            // Handles a creature leaving the scene the same way OnTargetDie handles a death.
            ClearTarget(self);

            if (target == targetLocked)
            {
                ResetSkillTargetLock();
            }

            if (target == currFaceTarget)
            {
                ResetFaceTo();
            }
        }

        /// <summary>
        /// 目标位置变化事件
        /// </summary>        
        public void OnTargetPosChange()
        {
            // Only raises TargetPosDirty; in this class, only Init and Reset clear it.
            TargetPosDirty = true;
        }

        /// 选择最近的玩家目标
        /// <summary>
        /// 选择最近的玩家目标
        /// </summary>        
        public Creature SelectNearPlayer(Creature self)
        {
            Creature target = null;

            selector = self;
            // The threshold is a squared distance: 1000000 admits enemies up to 1000 units away,
            // and the closest of the players and servants wins.
            minDistanceSQ = 1000000;            

            // Both scans share the scratch fields, so the servant scan continues from the best
            // distance that the player scan found.
            self.CurrScene.ForEachPlayer(mostNearHandler);
            self.CurrScene.ForEachServant(mostNearHandler);

            target = selectedTarget;

            // The scratch fields are cleared so that no creature reference is kept between
            // searches.
            selector = null;
            selectedTarget = null;

            if (target != null)
            {
                // Only a successful search changes the current target; when nothing is found, the
                // existing target stays.
                SetCurrentTarget(self, target);
            }

            return target;
        }

        /// <summary>
        /// Callback for scene scans; it relies on the caller having set selector and minDistanceSQ.
        /// The strict less-than keeps the first of two equally near creatures.
        /// </summary>
        private void DoSelectMostNearTarget(Creature target, params object[] parameters)
        {
            // 目标不活了，或者不是有效的敌人就不算了
            if (!target.IsAlive() ||
                !target.IsReady() ||
                !target.IsValidTarget() ||
                !target.IsEnemy(selector))
            {
                return;
            }

            // Squared distances avoid square roots and order candidates the same way as real
            // distances.
            float distance = (selector.Pos - target.Pos).sqrMagnitude;

            if (distance < minDistanceSQ)
            {
                minDistanceSQ = distance;
                selectedTarget = target;
            }
        }

        /// 选择目标
        /// <summary>
        /// 选择目标
        /// </summary>        
        public Creature SelectTarget(Creature self, SelectTargetTypes type)
        {
            Creature target = null;
            switch (type)
            {
                case SelectTargetTypes.MOST_NEAR:
                    {
                        // 搜索其他阵营的目标
                        selector = self;
                        // Searches every creature outside this creature's camp, with the same
                        // squared limit of 1000000 (1000 units).
                        minDistanceSQ = 1000000;                        

                        self.CurrScene.ForEachOtherCampCreature(
                            self.CreatureData.camp_
                            , mostNearHandler
                            );

                        target = selectedTarget;
                        selector = null;
                        selectedTarget = null;
                    }
                    break;

                case SelectTargetTypes.MOST_RECENT_ATTACKER:
                    {                        
                        // Picks the live, ready and valid enemy with the latest hurt time. Because
                        // the search starts at 0 with a strict comparison, an entry recorded at
                        // time 0 is never chosen, and ties keep the earlier entry.
                        float recentTime = 0;                        

                        for (int i = 0; i < hurtInfos.Count; ++i)
                        {
                            AiHurtInfo hurt = hurtInfos[i];
                            Creature obj = self.CurrScene.GetCreature(hurt.attacker);

                            if (obj != null &&
                                obj.IsEnemy(self) && 
                                obj.IsValidTarget() &&
                                hurt.recentHurtTime > recentTime &&
                                obj.IsAlive() &&
                                obj.IsReady())
                            {
                                recentTime = hurt.recentHurtTime;
                                target = obj;
                            }
                        }
                    }
                    break;

                case SelectTargetTypes.MOST_DAMAGE:
                    {                        
                        // Picks by accumulated damage, with a strict comparison starting from 0,
                        // so entries whose totals are zero or negative are skipped. For totals 30,
                        // 50 and 50, the first 50 wins.
                        int mostDmg = 0;                        

                        for (int i = 0; i < hurtInfos.Count; ++i)
                        {
                            AiHurtInfo hurt = hurtInfos[i];
                            Creature obj = self.CurrScene.GetCreature(hurt.attacker);

                            if (obj != null &&
                                obj.IsEnemy(self) &&
                                obj.IsValidTarget() &&
                                hurt.hurt > mostDmg &&
                                obj.IsAlive() &&
                                obj.IsReady())
                            {
                                mostDmg = hurt.hurt;
                                target = obj;
                            }
                        }
                    }
                    break;

                // An unknown type leaves target null, so the current target stays as it is.
                default:
                    break;
            }

            if (target != null)
            {
                SetCurrentTarget(self, target);
            }

            return target;
        }

        /// <summary>
        /// 清理当前目标
        /// </summary>
        private void ClearTarget(Creature self)
        {
            // Drops the current target without removing this component from its listeners;
            // SetCurrentTarget and OnDie call RemoveAiListenner themselves before this.
            if (currTarget == null)
            {
                return;
            }

            // 删除跟随者
            currTarget.AiRemoveFollower(self);

            currTarget = null;
        }

        #region 获取数据

        public AiActionHelper CurrAction
        {
            get
            {
                return currAction;
            }
        } 

        #endregion

        #region 处理使用者接口

        /// <summary>
        /// 重设面朝
        /// </summary>
        public void ResetFaceTo()
        {
            // With the mode set to NONE, UpdateLookTarget turns nothing and GetFaceDir returns
            // false.
            currFaceType = AiFaceTypes.NONE;
            currFaceTarget = null;
            currFaceDirection = Vector3.zero;
        }

        /// <summary>
        /// 面朝目标
        /// </summary>
        public void FaceTo(Creature self, Creature target)
        {
            // A null target clears the facing instead of being stored, because UpdateLookTarget
            // reads the facing target's position on every frame.
            if (target == null)
            {
                ResetFaceTo();
                return;
            }

            // The mode is stored and the turn is applied at once, so the creature faces the target
            // in the same frame; later frames follow the target as it moves.
            currFaceType = AiFaceTypes.OBJ;
            currFaceTarget = target;
            // 执行面朝
            self.LookAt(currFaceTarget.Pos);
        }

        /// <summary>
        /// 面朝位置
        /// </summary>
        public void FaceToPos(Creature self, Vector3 pos, bool ignoreY)
        {
            // The first turn uses the raw point; the ignoreY adjustment applies only on later
            // frames, in UpdateLookTarget.
            currFaceType = AiFaceTypes.POS;
            currFacePos = pos;
            currFacePosIgnoreY = ignoreY;
            // 执行面朝
            self.LookAt(pos);
        }

        /// <summary>
        /// 面朝方向
        /// </summary>
        public void FaceTo(Creature self, Vector3 dir)
        {
            // The direction is relative: the look point is the creature's position plus dir,
            // recomputed every frame as the creature moves.
            currFaceType = AiFaceTypes.DIR;
            currFaceDirection = dir;
            self.LookAt(self.Pos + currFaceDirection);
        }

        /// <summary>
        /// 获得朝向
        /// </summary>
        public bool GetFaceDir(Creature self, ref Vector3 dir)
        {
            // Returns an unnormalized vector toward the facing point or target, or the stored
            // direction as it was given. It returns false and leaves dir unchanged when no facing
            // is set. Example: at (0,0,0), facing the point (3,2,4) with ignoreY gives (3,0,4).
            switch (currFaceType)
            {
                case AiFaceTypes.DIR:
                    dir = currFaceDirection;
                    return true;
                case AiFaceTypes.POS:
                    dir = currFacePos - self.Pos;
                    if (currFacePosIgnoreY)
                    {
                        dir.y = 0;
                    }
                    return true;
                case AiFaceTypes.OBJ:
                    dir = currFaceTarget.Pos - self.Pos;
                    return true;
                default:
                    break;
            }

            return false;
        }        

        /// 清理已准备就绪的技能请求
        /// <summary>
        /// 清理已准备就绪的技能请求
        /// </summary>        
        internal void ResetReadySkill(Creature self)
        {
            aiReadySkill.Reset();
        }

        /// 设置当前执行的行为
        /// <summary>
        /// 设置当前执行的行为
        /// </summary>        
        internal void SetCurrAction(Creature self, AiActionHelper aiActionHelper)
        {
            // The stored action is run by Update and RequestAi instead of the policy until
            // ResetCurrAction clears it.
            currAction = aiActionHelper;
        }

        /// <summary>
        /// 清理当前行为
        /// </summary>
        internal void ResetCurrAction(Creature self)
        {
            if (currAction == null)
            {
                // 已经没有了
                return;
            }

            // Clears currEvent in the action's status before dropping the action; GetActionStatus
            // creates a status if none is stored yet.
            AiActionStatus status = GetActionStatus(currAction);
            status.currEvent = null;

            currAction = null;
        }

        /// <summary>
        /// 重设技能目标锁定
        /// </summary>
        public void ResetSkillTargetLock()
        {
            // Only one kind of lock is held at a time. Every Lock method calls this first, so the
            // fields of the previous kind are zeroed, and while any lock is set UpdateLookTarget
            // stops turning the creature.
            targetLockType = AiFaceTypes.NONE;
            targetPosLocked = Vector3.zero;
            targetDirectionLocked = Vector3.zero;
            targetLocked = null;
        }

        /// <summary>
        /// 锁定技能目标
        /// </summary>
        public void LockSkillTarget(Creature self, Creature target)
        {
            // Clearing first means that a null target leaves no lock at all.
            ResetSkillTargetLock();

            if (target == null)
            {
                // 如果目标为空，不需要设置任何锁定了
                return;
            }

            // 目标对象位置
            targetLockType = AiFaceTypes.OBJ;
            targetLocked = target;
        }

        /// <summary>
        ///  锁定技能位置
        /// </summary>
        public void LockSkillTargetPos(Creature self, Vector3 pos)
        {
            ResetSkillTargetLock();
            targetLockType = AiFaceTypes.POS;
            targetPosLocked = pos;
        }

        /// <summary>
        /// 锁定技能方向
        /// </summary>
        public void LockSkillDir(Creature self, Vector3 dir)
        {
            ResetSkillTargetLock();

            targetLockType = AiFaceTypes.DIR;
            targetDirectionLocked = dir;
        }

        /// <summary>
        /// 获取技能目标
        /// </summary>
        internal bool GetSkillTarget(Creature self, ref Vector3 posOut)
        {
            // Turns the active lock into a world point and returns false when no lock is set.
            switch (targetLockType)
            {
                case AiFaceTypes.NONE:
                    {
                        return false;
                    }

                case AiFaceTypes.DIR:
                    {
                    // A direction lock gives the point one unit from the creature along dir; for
                    // dir (0,0,5) at (2,0,2) that is (2,0,3). In Unity a zero dir normalizes to
                    // zero, which gives the creature's own position.
                    posOut = self.Pos + targetDirectionLocked.normalized * 1.0f;
                    }
                    return true;

                case AiFaceTypes.POS:
                    {
                    posOut = targetPosLocked;
                    }
                    return true;

                case AiFaceTypes.OBJ:
                    {
                    // An object lock reads the target's current position, so the point follows the
                    // target until OnTargetDie or OnTargetRemove clears the lock.
                    posOut = targetLocked.Pos;
                    }
                    return true;

                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// 计算点隔着间距左右两侧
        /// </summary>
        private Vector3 CalcFollowPos(Creature self, Creature follower, float distance, int followIdx)
        {
            // The slot angle in degrees alternates in sign by index. With a 20 degree step,
            // indexes 0, 1, 2, 3 and 4 give 0, 10, -20, 30 and -40, so the slots fan out on both
            // sides of the first follower's bearing.
            int followDir = 0;

            // 奇数往左，偶数往右             
            if (followIdx % 2 != 0)
            {
                followDir = followIdx * followDirInterval / 2;
            }
            else
            {
                followDir = -1 * followIdx * followDirInterval / 2;
            }

            // The offset starts from the direction toward the first follower and is rotated about
            // the vertical axis.
            Vector3 dir = followers[0].Pos - self.Pos;

            // 当前跟随方向            
            dir = Quaternion.Euler(0, followDir, 0) * dir.normalized;

            // The slot lies distance units from the creature along the rotated bearing.
            return self.Pos + dir * distance;
        }

        /// <summary>
        /// 获得跟随位置
        /// </summary>
        internal Vector3 GetFollowPos(Creature self, Creature follower, float distance)
        {
            // 跟随距离必须大于0.5，避免立刻找下个攻击目标
            if (distance < 0.5f)
            {
                // Example: a requested 0.3 is raised to 0.5, while 0.8 is used as it is.
                distance = 0.5f;
            }

            // A creature that is not targeting this one gets a point on the straight line from
            // here toward its current position, without a slot.
            if (follower.AiGetTarget() != self)
            {
                return self.Pos + (follower.Pos - self.Pos).normalized * distance;
            }

            // 随机到确定方向(保证方向相对静止)
            for (int i = 0; i < followers.Count; ++i)
            {
                // A known follower keeps its list index, and so its slot angle, between calls.
                // Removing an earlier follower shifts the later indexes down by one and moves
                // their slots.
                if (follower == followers[i])
                {
                    return CalcFollowPos(self, follower, distance, i);
                }
            }

            // A new follower takes the next index, and so the next angle in the alternating fan.
            followers.Add(follower);

            return CalcFollowPos(self, follower, distance, followers.Count - 1);
        }

        /// <summary>
        /// 删除跟随者
        /// </summary>
        internal void RemoveFollower(Creature follower)
        {
            // Removes only the first matching entry.
            for (int i = 0; i < followers.Count; ++i)
            {
                if (follower == followers[i])
                {
                    followers.RemoveAt(i);
                    return;
                }
            }
        }


        /// <summary>
        /// Removes this creature from its target's followers but, unlike ClearTarget, keeps the
        /// target.
        /// </summary>
        internal void StopFollow(Creature self)
        {
            if (currTarget == null)
            {
                return;
            }

            // 删除跟随者
            currTarget.AiRemoveFollower(self);
        } 
        #endregion
    }
}
