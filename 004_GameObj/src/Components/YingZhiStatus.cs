/*
 * Hit-reaction statuses for a creature, plus the component that owns them. YingZhiStatus is a
 * timed lock: Add enables it and blocks movement, Update counts the time down each frame, and
 * Clear undoes the effects. HurtStatus, DaoDiStatus, FukongStatus and JifeiStatus add animation,
 * bati and launch handling, and several of them remove the others through the creature when they
 * start or end. YingZhiComponent keeps one instance per YingZhiTypes value, updates them in index
 * order and keeps reference counts of bati levels.
 */
using UnityEngine;

namespace GameObj.Components
{
    public class YingZhiStatus
    {
        protected bool enable = false;
        /// <summary>
        /// Remaining seconds; counted down only while enable is true.
        /// </summary>
        protected float time = 0;

        public bool Enable
        {
            get { return enable; }
        }

        public YingZhiStatus()
        {
        }

        /// <summary>
        /// The first Add sets the time, blocks movement and cancels the current skill. While
        /// already enabled, Add only lengthens the time: with 0.5 left, Add(0.3) keeps 0.5 and
        /// Add(0.8) sets 0.8. This base version returns true in both cases.
        /// </summary>
        public virtual bool Add(Creature creature, float time)
        {
            if (!enable)
            {
                enable = true;

                this.time = time;

                creature.AddLimit(LimitTypes.MOVE);
                creature.ForceCancelSkill();
            }
            else if (this.time < time)
            {
                this.time = time;
            }

            return true;
        }

        /// <summary>
        /// Does nothing when disabled, so the MOVE limit is removed once for each Add that enabled
        /// the status.
        /// </summary>
        public virtual void Clear(Creature creature)
        {
            if (!enable)
            {
                return;
            }

            enable = false;
            time = 0;

            creature.RemoveLimit(LimitTypes.MOVE);
        }

        public virtual void Update(Creature creature)
        {
            if (!enable)
            {
                return;
            }

            time -= Time.deltaTime;
            // Comparing against a tiny epsilon instead of zero ends the status once the float time
            // has run out.
            if (time < 1e-08f)
            {
                Clear(creature);
            }
        }
    }

    public class HurtStatus : YingZhiStatus
    {
        public HurtStatus()
        {
        }

        /// <summary>
        /// Refused for creatures that are not attackable or that hold bati at HURT_FASTMOVE or
        /// above. The blend id is set on every accepted Add, and Clear restores it to 0.
        /// </summary>
        public override bool Add(Creature creature, float time)
        {
            if (!creature.IsAttackable())
            {
                return false;
            }
            if (creature.HasBaTi(BatiLevel.HURT_FASTMOVE))
            {
                return false;
            }

            creature.Animation.BlendId = 1;

            return base.Add(creature, time);
        }
        public override void Clear(Creature creature)
        {
            base.Clear(creature);

            creature.Animation.BlendId = 0;
        }
    }

    public class DaoDiStatus : YingZhiStatus
    {
        /// <summary>
        /// Seconds left on the bati granted by a knockdown; zero or below means none is held. It
        /// starts negative so the first Add grants it.
        /// </summary>
        float daodiBatiTime = -0.5f;

        public DaoDiStatus()
        {
        }

        /// <summary>
        /// Refused while the creature holds HURT_FASTMOVE_FUKONG_DAODI bati.
        /// </summary>
        public override bool Add(Creature creature, float time)
        {
            if (creature.HasBaTi(BatiLevel.HURT_FASTMOVE_FUKONG_DAODI))
            {
                return false;
            }

            // Records whether the status was already on before base.Add. This way the PLAY_SKILL
            // limit and the animation are added once per knockdown, matching the single removal in
            // Clear.
            bool noadd = enable;

            if (!base.Add(creature, time))
            {
                return false;
            }

            if (!noadd)
            {
                creature.AddLimit(LimitTypes.PLAY_SKILL);
                creature.PlayAlongAnimation((int)YingZhiAniIDs.DAODI, false);
            }


            // Non-elite NPCs (elite_type_ 0) are knocked down without gaining bati.
            if (creature is Npc && ((Npc)creature).NpcData.elite_type_ == 0)
            {
                return true;
            }

            // Bati is added only when none is held. Its lifetime is then set to the requested time
            // plus 0.11, so it outlasts the knockdown and Clear normally removes it; for example,
            // Add(0.5) gives 0.61. While the creature holds this bati, new knockdowns are refused
            // at the top of Add.
            if (daodiBatiTime <= 0)
            {
                creature.AddBaTi(BatiLevel.HURT_FASTMOVE_FUKONG_DAODI);
            }
            daodiBatiTime = time + 0.11f;

            return true;


        }
        public override void Clear(Creature creature)
        {
            // Checked here, not only in base.Clear, so the extra cleanup below runs once.
            if (!enable)
            {
                return;
            }

            base.Clear(creature);

            // Only a positive timer means the bati is still held; the -1 afterwards lets the next
            // Add grant it again.
            if (daodiBatiTime > 0)
            {
                creature.RemoveBaTi(BatiLevel.HURT_FASTMOVE_FUKONG_DAODI);
            }
            daodiBatiTime = -1f;
            creature.RemoveLimit(LimitTypes.PLAY_SKILL);
            creature.StopAlongAnimation((int)YingZhiAniIDs.DAODI);

            // Ending a knockdown also ends any launch states.
            creature.RemoveYingZhi((byte)YingZhiTypes.JIFEI);
            creature.RemoveYingZhi((byte)YingZhiTypes.FUKONG);
        }

        public override void Update(Creature creature)
        {
            if (!enable)
            {
                return;
            }

            // The bati timer runs down separately; if it crosses zero first, the bati is removed
            // while the creature stays down.
            if (daodiBatiTime > 0)
            {
                daodiBatiTime -= Time.deltaTime;
                if (daodiBatiTime < 0)
                {
                    creature.RemoveBaTi(BatiLevel.HURT_FASTMOVE_FUKONG_DAODI);
                }
            }

            time -= Time.deltaTime;
            if (time < 1e-08f)
            {
                Clear(creature);
            }
        }
    }

    public class FukongStatus : YingZhiStatus
    {
        /// <summary>
        /// Set on each start from creature.GetAttrChanger().
        /// </summary>
        protected BaseObjectInfo fukongAdder;

        public Vector3 TargetPos { get { return mover.TargetPos; } }

        /// <summary>
        /// True while the launch is a physics ragdoll rather than a parabola driven by mover.
        /// </summary>
        protected bool fukongWithPhysix = false;

        protected ParabolaMover mover = new ParabolaMover();
        protected int statusAniID = YingZhiAniIDs.FUKONG;


        /// <summary>
        /// Shared by all instances, so at most three creatures ragdoll at once; further physics
        /// requests fall back to a parabola launch.
        /// </summary>
        static int maxRagDollCount = 3;
        static int currRagDollCount = 0;

        public FukongStatus()
        {
            // The mover calls back on landing, on start and on end.
            mover.OnFloorHandler = OnFloor;
            mover.OnPlayHandler = OnAdd;
            mover.OnEndHandler = OnFukongEnd;
        }

        public bool Add(Creature creature, Vector3 dir, float distance, float height)
        {
            return Add(creature, dir, distance, height, true);
        }

        public bool Add(Creature creature, Vector3 dir, float distance, float height, bool careIfAlive)
        {
            return Add(creature, dir, distance, height, careIfAlive, 49.8f);
        }

        /// <summary>
        /// The target is the current position plus distance along the normalized direction. The
        /// shorter overloads pass 49.8 as the gravity for the mover's arc.
        /// </summary>
        public bool Add(Creature creature, Vector3 dir, float distance, float height, bool careIfAlive, float g)
        {
            if (fukongWithPhysix)
            {
                return false;
            }

            Vector3 willPos = creature.Pos + dir.normalized * distance;

            Add(creature, willPos, height, careIfAlive, g);

            return true;
        }

        public bool Add(Creature creature, Vector3 targetWillPos, float height)
        {
            return Add(creature, targetWillPos, height, true);
        }

        public bool Add(Creature creature, Vector3 targetWillPos, float height, bool careIfAlive)
        {
            return Add(creature, targetWillPos, height, careIfAlive, 49.8f);
        }

        /// <summary>
        /// Refused while a ragdoll launch is active. With careIfAlive, it is also refused for
        /// targets that are not attackable, hold the top bati or are dead. The target is clamped
        /// with GetCanMovePos and snapped to terrain before the mover plays the arc.
        /// </summary>
        public bool Add(Creature creature, Vector3 targetWillPos, float height, bool careIfAlive, float g)
        {
            if (fukongWithPhysix)
            {
                return false;
            }

            if (careIfAlive)
            {
                if (!creature.IsAttackable() || creature.HasBaTi(BatiLevel.HURT_FASTMOVE_FUKONG_DAODI) || !creature.IsAlive())
                {
                    return false;
                }
            }

            // OnAdd runs before the arc starts, so any previous launch is cleared and the limits
            // are in place.
            OnAdd(creature);

            targetWillPos = creature.GetCanMovePos(targetWillPos);

            BaseObject.PickTerrainPos(targetWillPos, ref targetWillPos);

            mover.PlayWithHeight(creature, targetWillPos, height, g);

            return true;
        }

        public bool AddWithPhysix(Creature creature, Vector3 dir, float distance, float height)
        {
            return AddWithPhysix(creature, dir, distance, height, true);
        }

        public bool AddWithPhysix(Creature creature, Vector3 dir, float distance, float height, bool careIfAlive)
        {
            if (fukongWithPhysix)
            {
                return false;
            }

            // With the cap reached, the request falls back to the parabola path, which applies its
            // own checks.
            if (currRagDollCount >= maxRagDollCount)
            {
                return Add(creature, dir, distance, height, careIfAlive);
            }

            if (careIfAlive)
            {
                if (!creature.IsAttackable() || creature.HasBaTi(BatiLevel.HURT_FASTMOVE_FUKONG_DAODI) || !creature.IsAlive())
                {
                    return false;
                }
            }

            return DoAddWithPhysix(creature, dir, distance, height, careIfAlive);
        }

        /// <summary>
        /// Stops the mover, undoes the animation or the ragdoll count, then releases the MOVE and
        /// PLAY_SKILL limits.
        /// </summary>
        public override void Clear(Creature creature)
        {
            if (!enable)
            {
                return;
            }

            mover.Stop(creature);

            if (!fukongWithPhysix)
            {
                creature.StopAlongAnimation(statusAniID);
            }
            else
            {
                currRagDollCount--;

                fukongWithPhysix = false; 
            }


            base.Clear(creature);
            creature.RemoveLimit(LimitTypes.PLAY_SKILL);
        }

        /// <summary>
        /// The launch ends through the mover's end callback rather than the base countdown, so time
        /// is not read here.
        /// </summary>
        public override void Update(Creature creature)
        {
            if (!enable)
            {
                return;
            }

            mover.Update(creature);
        }

        private bool DoAddWithPhysix(Creature creature, Vector3 dir, float distance, float height, bool careIfAlive)
        {
            // OnAdd begins with Clear, so it must run before the counter and flag are set;
            // otherwise Clear would decrement the ragdoll count and reset the flag for this very
            // launch.
            OnAdd(creature);

            if (!fukongWithPhysix)
            {
                currRagDollCount++;

                fukongWithPhysix = true;
            }

            Vector3 targetWillPos = creature.Pos + dir.normalized * distance;

            BaseObject.PickTerrainPos(targetWillPos, ref targetWillPos);
            distance = Vector3.Distance(targetWillPos, creature.Pos);

            creature.Animation.BlendId = 0;

            creature.StopAlongAnimation(0);

            creature.Physics.PlayRagdoll(targetWillPos, height);

            return true;
        }

        protected virtual void OnPlayStatusAnimation(Creature creature)
        {
        }

        /// <summary>
        /// Starts a launch: clears this status, removes JIFEI and DAODI, blocks moving and skills,
        /// and cancels the current move, skill and AI action. It then plays the launch animation
        /// unless a ragdoll is used.
        /// </summary>
        protected virtual void OnAdd(BaseObject obj)
        {
            Creature creature = (Creature)obj;

            // 之前有动作，先停止
            Clear(creature);

            // 新的状态添加时，清掉其他可能存在的状态
            creature.RemoveYingZhi((byte)YingZhiTypes.JIFEI);
            creature.RemoveYingZhi((byte)YingZhiTypes.DAODI);

            enable = true;

            // 默认处理
            creature.AddLimit(LimitTypes.MOVE);
            creature.AddLimit(LimitTypes.PLAY_SKILL);
            creature.ForceCancelMove();
            creature.ForceCancelSkill();
            creature.AiResetCurrAction();

            fukongAdder = creature.GetAttrChanger();

            if (!fukongWithPhysix)
            {
                creature.PlayAlongAnimation(statusAniID);

                OnPlayStatusAnimation(creature);
            }
        }

        /// <summary>
        /// A parabola landing leaves the creature knocked down for 0.5 seconds; ragdoll launches
        /// get this knockdown in OnFukongEnd instead.
        /// </summary>
        public void OnFloor(BaseObject obj)
        {
            Creature creature = (Creature)obj;

            if (!fukongWithPhysix)
            {
                creature.AddYingZhi((byte)YingZhiTypes.DAODI, 0.5f);
            }
        }

        public void OnFukongEnd(BaseObject obj)
        {
            if (!enable)
            {
                return;
            }

            Creature creature = (Creature)obj;

            // Read before Clear, which resets the flag.
            bool withPhysix = fukongWithPhysix;

            Clear(creature);

            if (withPhysix)
            {
                creature.AddYingZhi((byte)YingZhiTypes.DAODI, 0.5f);
            }
        }
    }

    /// <summary>
    /// The same launch as FukongStatus, but with the JIFEI animation. Its OnAdd removes FUKONG
    /// instead of JIFEI, so the two launch kinds exclude each other.
    /// </summary>
    public class JifeiStatus : FukongStatus
    {
        public JifeiStatus()
        {
            statusAniID = YingZhiAniIDs.JIFEI;
        }

        protected override void OnPlayStatusAnimation(Creature creature)
        {
        }

        protected override void OnAdd(BaseObject obj)
        {
            Creature creature = (Creature)obj;

            // 之前有动作，先停止
            Clear(creature);

            // 新的状态添加时，清掉其他可能存在的状态
            creature.RemoveYingZhi((byte)YingZhiTypes.FUKONG);
            creature.RemoveYingZhi((byte)YingZhiTypes.DAODI);

            enable = true;

            creature.AddLimit(LimitTypes.MOVE);
            creature.AddLimit(LimitTypes.PLAY_SKILL);
            creature.ForceCancelMove();
            creature.ForceCancelSkill();
            creature.AiResetCurrAction();
            fukongAdder = creature.GetAttrChanger();

            if (!fukongWithPhysix)
            {
                creature.PlayAlongAnimation(statusAniID);
                OnPlayStatusAnimation(creature);
            }
        }
    }

    public class YingZhiComponent
    {
        /// <summary>
        /// One status per YingZhiTypes value, indexed by that constant.
        /// </summary>
        private YingZhiStatus[] yingZhiStatuses = new YingZhiStatus[(int)YingZhiTypes.MAX];

        /// <summary>
        /// Reference counts per bati level, stored at index level minus one; each AddBaTi needs a
        /// matching RemoveBaTi.
        /// </summary>
        private int[] batiCounts = new int[(int)BatiLevel.MAX];

        public YingZhiComponent()
        {
            yingZhiStatuses[(int)YingZhiTypes.HURT] = new HurtStatus();
            yingZhiStatuses[(int)YingZhiTypes.DAODI] = new DaoDiStatus();

            yingZhiStatuses[(int)YingZhiTypes.FUKONG] = new FukongStatus();
            yingZhiStatuses[(int)YingZhiTypes.JIFEI] = new JifeiStatus();
        }
        
        public void Update(Creature creature)
        {
            for (int i = 0; i < (int)YingZhiTypes.MAX; i++)
            {
                yingZhiStatuses[i].Update(creature);
            }
        }

        /// <summary>
        /// The value 255 asks about any status; any other value indexes the array directly.
        /// </summary>
        public bool IsValid(byte yingZhiType = 255)
        {
            if (yingZhiType != 255)
            {
                return yingZhiStatuses[yingZhiType].Enable;
            }

            for (int i = 0; i < (int)YingZhiTypes.MAX; i++)
            {
                if (yingZhiStatuses[i].Enable)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the given level, or any higher level below MAX, has a nonzero count. Levels
        /// outside the range return false.
        /// </summary>
        public bool HasBaTi(BatiLevel batiLevel)
        {
            if (batiLevel <= BatiLevel.NONE || batiLevel > BatiLevel.MAX)
            {
                return false;
            }

            bool hasBaTi = false;

            for (int i = (int)batiLevel; i < (int)BatiLevel.MAX; )
            {
                // Index i - 1 holds the count for level i.
                hasBaTi = batiCounts[i++ - 1] > 0 || hasBaTi;
            }

            return hasBaTi;
        }

        /// <summary>
        /// NONE passes only when no status is active. HURT_FASTMOVE passes unless a DAODI or FUKONG
        /// status is active. The top level, and anything else, always passes.
        /// </summary>
        public bool CheckBaTiPassable(BatiLevel batiLevel)
        {
            switch (batiLevel)
            {
                case BatiLevel.NONE:
                    return !IsValid();

                case BatiLevel.HURT_FASTMOVE:
                    return !(IsValid(YingZhiTypes.DAODI) || IsValid(YingZhiTypes.FUKONG));

                case BatiLevel.HURT_FASTMOVE_FUKONG_DAODI:
                    return true;
            }

            return true;
        }

        public void AddBaTi(Creature creature, BatiLevel batiLevel)
        {
            if (batiLevel <= BatiLevel.NONE || batiLevel > BatiLevel.MAX)
            {
                return;
            }

            batiCounts[(int)batiLevel - 1]++;
        }

        public void Clear(Creature creature)
        {
            for (int i = 0; i < (int)YingZhiTypes.MAX; i++)
            {
                yingZhiStatuses[i].Clear(creature);
            }
        }

        internal void Remove(Creature creature, byte yingZhiType)
        {
            yingZhiStatuses[yingZhiType].Clear(creature);
        }

        public void RemoveBaTi(Creature creature, BatiLevel batiLevel)
        {
            if (batiLevel <= BatiLevel.NONE || batiLevel > BatiLevel.MAX)
            {
                return;
            }

            // Never drops below zero, so extra removals are ignored; two adds need two removals
            // before the level is gone.
            if (batiCounts[(int)batiLevel - 1] != 0)
            {
                batiCounts[(int)batiLevel - 1]--;
            }
        }

        /// <summary>
        /// Uses the timed Add overload; launches with direction and height go through
        /// GetFukongStatus or GetJifeiStatus.
        /// </summary>
        public bool Add(Creature creature, byte yingzhiType, float time)
        {
            YingZhiStatus status = yingZhiStatuses[yingzhiType];

            return status.Add(creature, time);
        }

        public FukongStatus GetFukongStatus()
        {
            return (FukongStatus)yingZhiStatuses[(int)(YingZhiTypes.FUKONG)];
        }

        public JifeiStatus GetJifeiStatus()
        {
            return (JifeiStatus)yingZhiStatuses[(int)(YingZhiTypes.JIFEI)];
        }


        internal void OnDestroy(Creature creature)
        {
            Clear(creature);
        }
    }
}
