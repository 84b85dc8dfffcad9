/*
 * Provides the numeric condition functions that event, AI, guide and task scripts evaluate. Each
 * static method takes the run-time EventParams and a params array of doubles and returns a double.
 * Predicates return 1 or 0, while getters return raw values such as HP, distances, timers or
 * counts. The InitAbout* methods register groups of these methods in an IConditionPool by wrapping
 * each one in an ExprCall, so scripts can use a function only after its group has been registered.
 * HasCanAtkObj is the one function that shares static state, two fields it uses with
 * SelectCanBeAttckedTarget during a target scan, and it writes the chosen skill and target back to
 * the creature.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData;
using EngineCommon.Assistant;
using EngineCommon.Components;
using GameObj;
using GameObj.Interfaces;
using GameObj.Configs;
using GameWorld.GameEvents;
using GameWorld.Scene;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Windows;
using UserInterface.Windows.Common;

namespace GameWorld.Conditions
{
    /// <summary>
    /// 条件函数池
    /// </summary>
    internal class ConditionsPool
    {
        /// <summary>
        /// 初始化AI相关的条件函数
        /// </summary>
        /// <param name="pool"></param>
        public static void InitAboutAi(IConditionPool pool)
        {
            // Functions are added one ExprCall per static method, in the order listed. The other
            // InitAbout* groups below use the same pattern.
            pool.Add(new ExprCall(IsDeadByOrgID));
            pool.Add(new ExprCall(IsDeadByClassID));
            pool.Add(new ExprCall(IsGotAtk));
            pool.Add(new ExprCall(IsHitTarget));
            pool.Add(new ExprCall(IsSkillEnable));
            pool.Add(new ExprCall(IsSkillTrained));
            pool.Add(new ExprCall(HasTarget));
            pool.Add(new ExprCall(HasMoveDestPos));
            pool.Add(new ExprCall(IsAttendToAtk));
            pool.Add(new ExprCall(GetDestDistance));
            pool.Add(new ExprCall(IsArriveDestPos));
            pool.Add(new ExprCall(TargetPosChanged));
            pool.Add(new ExprCall(GetTargetDistance));
            pool.Add(new ExprCall(HasCanAtkObj));
            pool.Add(new ExprCall(AiStageTime));
            pool.Add(new ExprCall(AiPolicyTime));
        }

        /// <summary>
        /// Returns the creature's stage timer as a plain number so scripts can compare it with
        /// thresholds. The parameters array is ignored here and in AiPolicyTime.
        /// </summary>
        public static double AiStageTime(EventParams runParams, params double[] parameters)
        {
            return runParams.self.AiStageTime;
        }

        public static double AiPolicyTime(EventParams runParams, params double[] parameters)
        {
            return runParams.self.AiPolicyTime;
        }

        /// <summary>
        /// A creature that cannot be found by its org ID counts as dead, so the result is 1 both
        /// when the lookup returns null and when IsAlive is false. parameters[0] is read without a
        /// length check, so an empty array throws IndexOutOfRangeException.
        /// </summary>
        public static double IsDeadByOrgID(EventParams runParams, params double[] parameters)
        {
            // Convert.ToInt16 rounds the double to the nearest integer, with ties going to the
            // even value, so 2.5 becomes 2 and 3.5 becomes 4. Values outside the short range throw
            // OverflowException.
            var srcID = Convert.ToInt16(parameters[0]);
            var obj = EventsPool.GetCreatureByOrgID(runParams.self, srcID);
            return obj == null || !obj.IsAlive() ? 1 : 0;
        }
        
        /// <summary>
        /// Scratch state for one HasCanAtkObj scan. SelectCanBeAttckedTarget reads the best angle
        /// so far from getCanAtkObj_MinTargetArc and replaces both fields whenever a candidate
        /// beats it. Because both fields are static, every creature evaluating HasCanAtkObj shares
        /// them, and HasCanAtkObj resets them before each search.
        /// </summary>
        static Creature getCanAtkObj_SelectedTarget = null;
        /// <summary>
        /// 360 is larger than any angle Vector3.Angle can return (0 to 180), so the first candidate
        /// that passes the other checks is accepted. A value still above the half-arc after a scan
        /// also serves as the "nothing accepted" marker.
        /// </summary>
        static float getCanAtkObj_MinTargetArc = 360;

        /// <summary>
        /// Returns 1 when the current scene holds no NPC of the class, and a null list counts as
        /// empty. With no parameter it returns 0, meaning not dead. Convert.ToUInt16 throws
        /// OverflowException for negative input.
        /// </summary>
        public static double IsDeadByClassID(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length < 1)
                return 0;
            var classID = Convert.ToUInt16(parameters[0]);
            var creatureList= runParams.self.CurrScene.GetNpcs((short)classID);
            return creatureList == null || creatureList.Count==0 ? 1 : 0;
        }

        /// <summary>
        /// Reports the creature's flag as 1 for true and 0 for false, the convention the predicates
        /// here follow.
        /// </summary>
        public static double IsGotAtk(EventParams runParams, params double[] parameters)
        {
            return runParams.self.AiIsGotAtk ? 1 : 0;
        }

        /// <summary>
        /// Reflects whether the creature's last skill hit, read directly from LastSkillHitted.
        /// </summary>
        public static double IsHitTarget(EventParams runParams, params double[] parameters)
        {
            return runParams.self.LastSkillHitted?1:0;
        }
        
        /// <summary>
        /// Returns 1 whenever AiGetTarget returns a creature. The target's liveness or distance is
        /// not checked here.
        /// </summary>
        public static double HasTarget(EventParams runParams, params double[] parameters)
        {
            return runParams.self.AiGetTarget() == null ? 0 : 1;
        }

        public static double HasMoveDestPos(EventParams runParams, params double[] parameters)
        {
            return runParams.self.IsMoveTargetEnable() ? 1 : 0;
        }

        /// <summary>
        /// Only LocalServant carries the IsAttendToAttack flag. Every other creature type is
        /// treated as ready to attack and gets 1.
        /// </summary>
        public static double IsAttendToAtk(EventParams runParams, params double[] parameters)
        {
            if(runParams.self is LocalServant)
                return ((LocalServant)(runParams.self)).IsAttendToAttack?1:0;
            else
                return 1;
        }

        /// <summary>
        /// With no enabled move target it returns 100000 instead of 0, so a script testing
        /// "distance below X" stays false for any X under 100000.
        /// </summary>
        public static double GetDestDistance(EventParams runParams, params double[] parameters)
        {
            if(!runParams.self.IsMoveTargetEnable())
                return 100000;
            // The full 3D distance from the current position to the move target, including any
            // height difference.
            return (runParams.self.GetMoveTargetPos() - runParams.self.Pos).magnitude;
        }

        public static double IsArriveDestPos(EventParams runParams, params double[] parameters)
        {
            return runParams.self.IsArriveDestPos() ? 1 : 0;
        }

        public static double TargetPosChanged(EventParams runParams, params double[] parameters)
        {
            return runParams.self.AiTargetPosDirty ? 1 : 0;
        }

        /// <summary>
        /// Uses the same 100000 result as GetDestDistance when there is no target. Otherwise it
        /// measures between the two Pos values, centre to centre, whereas HasCanAtkObj subtracts
        /// the collider radius.
        /// </summary>
        public static double GetTargetDistance(EventParams runParams, params double[] parameters)
        {
            var target = runParams.self.AiGetTarget();
            if(target == null)
                return 100000;
            return Vector3.Distance(runParams.self.Pos, target.Pos);
        }

        /// <summary>
        /// The check is delegated to the servant's owner, so only a LocalServant can answer. Any
        /// other creature, or a missing parameter, gives 0.
        /// </summary>
        public static double IsSkillEnable(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length < 1 || !(runParams.self is LocalServant))
                return 0;
            var player = (LocalServant)(runParams.self);
            // Narrowed to sbyte (-128 to 127, throwing outside that range), then cast to
            // SkillOpTypes. A number that matches no member is passed through unchanged.
            var opType = Convert.ToSByte(parameters[0]);
            return player.owner.SkillOpIsEnable((SkillOpTypes) opType) ? 1 : 0;
        }
        
        /// <summary>
        /// Same shape as IsSkillEnable, but it asks the owner whether the op type is trained rather
        /// than enabled.
        /// </summary>
        public static double IsSkillTrained(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length < 1 || !(runParams.self is LocalServant))
                return 0;
            var player = (LocalServant)(runParams.self);
            var opType = Convert.ToSByte(parameters[0]);
            return player.owner.SkillOpIsTrained((SkillOpTypes) opType) ? 1 : 0;
        }
 
        /// <summary>
        /// Decides whether the creature can strike someone now with its ready skill and, on
        /// success, makes that creature its AI target. [0] is the full attack arc in degrees, and
        /// an optional [1] is a fallback skill ID. The steps are: make sure a usable skill request
        /// exists, keep the current target if it still qualifies, otherwise scan enemy-camp
        /// creatures for the smallest angle, then confirm with InAttackAngleRange.
        /// </summary>
        public static double HasCanAtkObj(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length < 1)
                return 0;
            // A creature that does not accept new skills, or has no scene, cannot attack, so no
            // skill or target work is done.
            if(!runParams.self.AcceptNewSkill || runParams.self.CurrScene == null)
                return 0;
                      
            // Halving turns the arc into an allowed deviation on each side of the facing. For
            // example, parameters[0] = 90 gives 45, so a candidate up to 45 degrees left or right
            // qualifies.
            var arc = (float)Convert.ToDouble(parameters[0]) / 2;
            int defSkillID = 0;
            if(parameters.Length > 1)
                defSkillID = Convert.ToInt32(parameters[1]);

            var skillReq = runParams.self.AiReadySkill;
            // When the stored ready skill is not enabled, the request is rebuilt. If a fallback ID
            // was given, InitSkillPlayRequest is tried first. If no fallback was given or that
            // call reports an error, AiGetNextSkill is tried, and the function returns 0 only if
            // that also fails.
            if(!skillReq.Enable())
            {
                if(defSkillID == 0 ||
                   runParams.self.InitSkillPlayRequest(defSkillID, (sbyte)1, ref skillReq) != ErrorNoDefs.None)
                    if(runParams.self.AiGetNextSkill(ref skillReq) != ErrorNoDefs.None)
                        return 0;
                // The rebuilt request is stored back before any target is found, so it stays set
                // on the creature even if this call later returns 0.
                runParams.self.AiReadySkill = skillReq;
            }
            // The facing for every angle test in this call comes from GetCorrectDirection. It
            // points at the move destination while one is enabled, otherwise along Direction,
            // flattened to the horizontal plane.
            var correctDirection = GetCorrectDirection(runParams.self);

            //先判断原来的目标
            getCanAtkObj_SelectedTarget = runParams.self.AiGetTarget();
            // The reset is required on each call. Otherwise the best angle left by a previous
            // creature's scan would reject candidates for this one.
            getCanAtkObj_MinTargetArc = 360;
            if(getCanAtkObj_SelectedTarget != null)
            {
                // The current target goes through the same selector, with the skill's
                // use_distance_ as range. The selector never clears SelectedTarget itself; it only
                // leaves MinTargetArc at 360 when the target fails.
                SelectCanBeAttckedTarget(getCanAtkObj_SelectedTarget, runParams.self, skillReq.cfg.data.use_distance_,
                                         correctDirection, arc);
                // If the kept target failed any check, MinTargetArc is still 360, which is above
                // the half-arc, so the target is dropped and a full scan follows.
                if(getCanAtkObj_MinTargetArc > arc)
                    getCanAtkObj_SelectedTarget = null;
            }
            if(getCanAtkObj_SelectedTarget == null)
            {
                // The selector reads its trailing arguments as attacker, distance, facing and
                // half-arc, in exactly this order. Changing the order here or in
                // SelectCanBeAttckedTarget breaks its casts.
                runParams.self.CurrScene.ForEachOtherCampCreature(runParams.self.CreatureData.camp_,
                                                                  SelectCanBeAttckedTarget, runParams.self,
                                                                  skillReq.cfg.data.use_distance_, correctDirection,
                                                                  arc);
                // If no enemy passed, MinTargetArc is still 360 and the condition fails without
                // changing the AI target.
                if(getCanAtkObj_MinTargetArc > arc)
                    return 0;
            }
            // A final check that widens the allowed arc by the target's apparent angular size.
            // Only when it passes is the target stored with AiSetTarget and 1 returned.
            if(InAttackAngleRange(runParams.self, getCanAtkObj_SelectedTarget, arc))
            {
                runParams.self.AiSetTarget(getCanAtkObj_SelectedTarget);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Candidate filter and running minimum for HasCanAtkObj. A survivor must be within range
        /// after subtracting its collider radius, lie within the arc, have an angle no larger than
        /// the best so far, and be hit by a ray within range. Each survivor replaces the shared
        /// best target and angle, so after a scan the fields hold the smallest-angle candidate.
        /// </summary>
        private static void SelectCanBeAttckedTarget(Creature creature, params object[] parameters)
        {
            var attacker = (Creature)parameters[0];
            var defender = creature;
            // The attacker itself, dead creatures, invalid targets and non-enemies are rejected
            // before any geometry is computed.
            if(defender == null || defender == attacker || !defender.IsAlive() || !defender.IsValidTarget() ||
               !defender.IsEnemy(attacker))
                return;
            // The order of these reads matches the argument order HasCanAtkObj passes.
            var dist = Convert.ToSingle(parameters[1]);
            var atkForward = (Vector3)parameters[2];
            var arc = Convert.ToSingle(parameters[3]);

            // A creature without a collider cannot be measured, so it is skipped rather than
            // treated as a point.
            var collider = defender.Transform.collider;
            if(collider == null)
                return;
            // The radius belongs to the defender's collider despite the variable name. It is
            // subtracted below so the range test measures to the collider's surface, not its
            // centre.
            var radAttacker = ComponentHelper.ColliderRadius(collider);
            // The direction aims at the collider's bounds centre, not at Pos. Its flattened copy
            // drops y so that height affects neither the range test nor the angle.
            var dirAttacker = collider.bounds.center - attacker.Pos;
            var dirAttacker1 = new Vector3(dirAttacker.x, 0, dirAttacker.z);
            //根据施法者与目标被攻击区域的距离判定
            if(dirAttacker1.magnitude - radAttacker > dist)
                return;
            //根据施法者与目标被攻击区域的角度判定
            var a = Vector3.Angle(dirAttacker1, atkForward);
            // For example, with a half-arc of 45 and a best so far of 20, a candidate at 30
            // degrees is rejected, while one at 12 goes on to the ray check. An equal angle is not
            // rejected, so a later candidate at the same angle replaces the earlier one.
            if(a > arc || getCanAtkObj_MinTargetArc < a)
                return;
            //根据施法者视线是否被目标遮挡
            var ray = new Ray(attacker.Pos, dirAttacker);
            float dist1 = 0;
            // The ray uses the unflattened direction from attacker.Pos to the bounds centre.
            // Bounds.IntersectRay gives the distance to the box's entry point, and a miss drops
            // the candidate.
            if(!collider.bounds.IntersectRay(ray, out dist1))
                return;
            // This range check uses the 3D ray length. A target well above or below the attacker
            // can pass the flattened check and still fail here.
            if(dist1 <= dist)
            {
                getCanAtkObj_SelectedTarget = creature;
                getCanAtkObj_MinTargetArc = a;
            }
        }

        /// <summary>
        /// 被攻击目标是否在攻击角度范围内
        /// </summary>
        private static bool InAttackAngleRange(Creature attacker, Creature dettacker, float angle)
        {
            // Models the target as a sphere with its collider radius. The target is accepted if
            // its centre deviates from the facing by less than angle plus the half-angle that
            // sphere subtends. For example, radius 1 at horizontal distance 2 gives asin(0.5) = 30
            // degrees, so with angle 45 a centre up to just under 75 degrees off passes.
            var radAttackee = ComponentHelper.ColliderRadius(dettacker.Transform.collider);
            var attackeCenter = dettacker.Transform.collider.bounds.center;
            var direction = attackeCenter - attacker.Pos;
            // Flattening keeps the angle horizontal and makes the magnitude below a horizontal
            // distance.
            direction.y = 0;
            var arc = Vector3.Angle(direction, GetCorrectDirection(attacker));
            // This is the sine of the sphere's half-angle as seen from the attacker.
            var arc1 = radAttackee / direction.magnitude;
            // A ratio above 1 means the attacker is inside the sphere's horizontal footprint,
            // where Asin is undefined, so the target counts as in range. A ratio of exactly 1
            // falls through and Asin gives 90 degrees.
            if(arc1 > 1.0f || arc1 < -1.0f)
                return true;
            // Converts the Mathf.Asin result from radians to degrees, to match Vector3.Angle.
            arc1 = Mathf.Asin(arc1) / Mathf.PI * 180;
            return arc - arc1 < angle;
        }

        /// <summary>
        /// Returns a horizontal facing vector that is not normalized. Vector3.Angle ignores length,
        /// so callers only use its direction.
        /// </summary>
        private static Vector3 GetCorrectDirection(Creature creature)
        {
            var forward = new Vector3();
            // While moving to a destination, the facing is taken toward that point, not from
            // Direction.
            if(creature.IsMoveTargetEnable())
            {
                forward = creature.GetMoveTargetPos() - creature.Pos;
            }
            else
                forward = creature.Direction;
            forward.y = 0;
            return forward;
        }

        /// <summary>
        /// 初始化Buff相关的条件函数
        /// </summary>
        /// <param name="pool"></param>
        public static void InitAboutBuff(IConditionPool pool)
        {
            // Registers the two buff checks, which differ only in whose buffs are read.
            pool.Add(new ExprCall(HasBuff));
            pool.Add(new ExprCall(HasBuffByOrgID));
        }

        /// <summary>
        /// 是否拥有指定Buff
        /// </summary>
        /// <param name="runParams">运行时参数</param>
        /// <param name="parameters">参数列表:
        /// 1.Buff id(必须)
        /// 2.Buff等级(-1不判断等级)
        /// </param>
        /// <returns></returns>
        public static double HasBuff(EventParams runParams, params double[] parameters)
        {
            // Three values are required even though [0] alone identifies the buff. [1] is a
            // minimum level and [2] a minimum layer count, and -1 skips either test. For example,
            // (id, 3, -1) passes for the buff at level 3 or above with any layer count.
            if(parameters.Length < 3)
                return 0;

            var buffID = Convert.ToInt16(parameters[0]);
            var buffLevel = Convert.ToInt32(parameters[1]);
            var buffCount = Convert.ToInt32(parameters[2]);

            var creature = runParams.self;
            var clientBuffData = creature.GetBuff(buffID);
            if(clientBuffData == null)
                return 0;
            // Both thresholds are inclusive minimums, and a missing buff has already returned 0.
            var bLevelRet = buffLevel == -1 ? true : clientBuffData.levelData.data.level_ >= buffLevel;
            var bCountRet = buffCount == -1 ? true : clientBuffData.layer_count_ >= buffCount;
            return (bLevelRet && bCountRet) ? 1 : 0;
        }

        /// <summary>
        /// 指定npc是否拥有指定buff
        /// </summary>
        public static double HasBuffByOrgID(EventParams runParams, params double[] parameters)
        {
            // Runs the same test as HasBuff on the creature found by org ID in [0], so the other
            // three parameters shift by one position.
            if (parameters.Length < 4)
                return 0;

            var orgID = Convert.ToInt16(parameters[0]);
            var buffID = Convert.ToInt16(parameters[1]);
            var buffLevel = Convert.ToInt32(parameters[2]);
            var buffCount = Convert.ToInt32(parameters[3]);

            // A creature that cannot be found gives 0, unlike IsDeadByOrgID, which treats it as
            // dead.
            var creature = EventsPool.GetCreatureByOrgID(runParams.self, orgID);

            if(creature == null)
                return 0;
            var clientBuffData = creature.GetBuff(buffID);
            if (clientBuffData == null)
                return 0;
            var bLevelRet = buffLevel == -1 ? true : clientBuffData.levelData.data.level_ >= buffLevel;
            var bCountRet = buffCount == -1 ? true : clientBuffData.layer_count_ >= buffCount;
            return (bLevelRet && bCountRet) ? 1 : 0;
        }

        /// <summary>
        /// 初始化关于Creature的条件函数
        /// </summary>
        /// <param name="pool"></param>
        public static void InitAboutCreature(IConditionPool pool)
        {
            // Registers the checks that read the evaluating creature's movement, skill playback
            // and the local player's liveness.
            pool.Add(new ExprCall(IsMoving));
            pool.Add(new ExprCall(IsPlaySkill));
            pool.Add(new ExprCall(IsPlaySkillAnimation));
            pool.Add(new ExprCall(IsLocalPlayerAlive));
        }

        /// <summary>
        /// Creature是否正在移动
        /// </summary>
        public static double IsMoving(EventParams runParams, params double[] parameters)
        {
            return runParams.self.IsMoving() ? 1 : 0;
        }

        /// <summary>
        /// 是否正在播放指定技能
        /// </summary>
        public static double IsPlaySkill(EventParams runParams, params double[] parameters)
        {
            // PlayingSkillID must equal [0] exactly. Convert.ToInt32 rounds the double first, so
            // 101.4 compares as 101.
            if(parameters.Length < 1)
                return 0;

            var skillID = Convert.ToInt32(parameters[0]);
            if(skillID != runParams.self.PlayingSkillID)
                return 0;

            return 1;
        }

        /// <summary>
        /// 是否在播放指定技能动画
        /// </summary>
        public static double IsPlaySkillAnimation(EventParams runParams, params double[] parameters)
        {
            // Matches on the animation ID stored in the playing skill's data, not on the skill ID
            // that IsPlaySkill compares.
            if(parameters.Length < 1)
                return 0;

            var skillAnimationID = Convert.ToInt32(parameters[0]);
            // The null check comes first because no skill is playing while PlayingSkill is null.
            if(null == runParams.self.PlayingSkill)
                return 0;
            if(skillAnimationID != runParams.self.PlayingSkill.data.ani_id_)
                return 0;

            return 1;
        }

        /// <summary>
        /// 本地玩家是否存活
        /// </summary>
        public static double IsLocalPlayerAlive(EventParams runParams, params double[] parameters)
        {
            // The active servant comes from the creature's own scene, not from World.Instance.
            // Having no active servant counts as not alive.
            var localPlayer = runParams.self.CurrScene.GetActivedServant();
            if(localPlayer == null)
                return 0;

            return localPlayer.IsAlive() ? 1 : 0;
        }

        /// <summary>
        /// 初始化关于游戏数据数据的条件函数
        /// </summary>
        /// <param name="pool"></param>
        public static void InitAboutData(IConditionPool pool)
        {
            // Registers the attribute, HP, attack, defence, anger, random and servant-data
            // getters. These return raw numbers rather than 1 or 0.
            pool.Add(new ExprCall(GetAttr));
            pool.Add(new ExprCall(GetTargetAttr));
            pool.Add(new ExprCall(GetHP));
            pool.Add(new ExprCall(GetTargetHP));
            pool.Add(new ExprCall(GetAttackerHP));
            pool.Add(new ExprCall(GetMaxHP));
            pool.Add(new ExprCall(GetTargetMaxHP));
            pool.Add(new ExprCall(GetAttackerMaxHP));
            pool.Add(new ExprCall(GetHpPercent));
            pool.Add(new ExprCall(GetTargetHpPercent));
            pool.Add(new ExprCall(GetAttackerHpPercent));
            pool.Add(new ExprCall(GetAtk));
            pool.Add(new ExprCall(GetTargetAtk));
            pool.Add(new ExprCall(GetAttackerAtk));
            pool.Add(new ExprCall(GetDef));
            pool.Add(new ExprCall(GetTargetDef));
            pool.Add(new ExprCall(GetAttackerDef));
            pool.Add(new ExprCall(GetAngerVal));
            pool.Add(new ExprCall(GetAngerMaxVal));
            pool.Add(new ExprCall(GetAngerValPercent));
            pool.Add(new ExprCall(GetRand));
            pool.Add(new ExprCall(GetAiRand));
            pool.Add(new ExprCall(GetServantLevel));
            pool.Add(new ExprCall(GetServantGradeLevel));
            pool.Add(new ExprCall(GetServantGradationLevel));
            pool.Add(new ExprCall(GetSkillGradation));
        }

        /// <summary>
        /// Every failure returns -1 rather than 0: no parameter, a self that is not a LocalServant,
        /// or no learned skill of that op type. This keeps failure distinct from a real gradation
        /// of 0.
        /// </summary>
        public static double GetSkillGradation(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length < 1)
                return -1d;
            sbyte typeArg = Convert.ToSByte(parameters[0]);
            LocalServant ls = runParams.self as LocalServant;
            if (ls == null)
                return -1d;
            // The first learned skill whose op_type_ matches [0] decides the result. Its
            // dictionary key is then looked up in the learn config.
            foreach (var v in ls.ServantItemData.learned_skills_)
            {
                if (v.Value.op_type_ == typeArg)
                    return SkillLearnCfgHelper.Instance.Get(v.Key).gradation_;
            }
            return -1d;
        }

        /// <summary>
        /// Shared by GetAttr, GetTargetAttr and GetSceneCreatureAttr. Only HP, DEF and ATK are
        /// mapped.
        /// </summary>
        public static int GetAttrImpl(Creature creature, AttrTypes attrType)
        {
            switch (attrType)
            {
                case AttrTypes.HP:
                    return creature.CreatureData.hp_;
                case AttrTypes.DEF:
                    return creature.CreatureData.def_;
                case AttrTypes.ATK:
                    return creature.CreatureData.atk_;
                // Any other AttrTypes value, including an integer that matches no member, gives 0
                // instead of an error.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// [0] is an org ID and [1] the attribute type's integer value. A missing creature or too
        /// few values gives 0.
        /// </summary>
        public static double GetAttr(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length < 2)
                return 0;

            var orgID = Convert.ToInt16(parameters[0]);
            var attrType = Convert.ToInt32(parameters[1]);
            Creature creature = EventsPool.GetCreatureByOrgID(runParams.self, orgID);
            if(creature == null)
                return 0;

            return GetAttrImpl(creature, (AttrTypes)attrType);
        }

        /// <summary>
        /// Reads from runParams.other. When other is null the result is 0, as in the other Target
        /// and Attacker getters.
        /// </summary>
        public static double GetTargetAttr(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length < 1 || runParams.other == null)
                return 0;
            
            var attrType = Convert.ToInt32(parameters[0]);
            return GetAttrImpl(runParams.other, (AttrTypes)attrType);
        }

        public static double GetHP(EventParams runParams, params double[] parameters)
        {
            return runParams.self.CreatureData.hp_;
        }

        public static double GetTargetHP(EventParams runParams, params double[] parameters)
        {
            if(runParams.other == null)
                return 0;

            return runParams.other.CreatureData.hp_;
        }

        /// <summary>
        /// The Attacker getters forward to the Target ones, so in this code both names read the
        /// same creature, runParams.other.
        /// </summary>
        public static double GetAttackerHP(EventParams runParams, params double[] parameters)
        {
            return GetTargetHP(runParams, parameters);
        }

        public static double GetMaxHP(EventParams runParams, params double[] parameters)
        {
            return runParams.self.CreatureData.max_hp_;
        }

        public static double GetTargetMaxHP(EventParams runParams, params double[] parameters)
        {
            if(runParams.other == null)
                return 0;

            return runParams.other.CreatureData.max_hp_;
        }

        public static double GetAttackerMaxHP(EventParams runParams, params double[] parameters)
        {
            return GetTargetMaxHP(runParams, parameters);
        }

        /// <summary>
        /// Returns a fraction, not a percentage: hp 250 of max 1000 gives 0.25. Multiplying by 1.0d
        /// forces floating-point division, which avoids an integer result of 0.
        /// </summary>
        public static double GetHpPercent(EventParams runParams, params double[] parameters)
        {
            CreatureInfo data = runParams.self.CreatureData;
            // A max_hp_ of 0 does not throw here. Floating-point division gives infinity, or NaN
            // when hp_ is also 0.
            return data.hp_ * 1.0d / data.max_hp_;
        }

        public static double GetTargetHpPercent(EventParams runParams, params double[] parameters)
        {
            if(runParams.other == null)
                return 0;

            CreatureInfo data = runParams.other.CreatureData;
            return data.hp_ * 1.0d / data.max_hp_;
        }

        public static double GetAttackerHpPercent(EventParams runParams, params double[] parameters)
        {
            return GetTargetHpPercent(runParams, parameters);
        }

        public static double GetAtk(EventParams runParams, params double[] parameters)
        {
            return runParams.self.CreatureData.atk_;
        }

        public static double GetTargetAtk(EventParams runParams, params double[] parameters)
        {
            if(runParams.other == null)
                return 0;

            return runParams.other.CreatureData.atk_;
        }

        public static double GetAttackerAtk(EventParams runParams, params double[] parameters)
        {
            return GetTargetAtk(runParams, parameters);
        }

        public static double GetDef(EventParams runParams, params double[] parameters)
        {
            return runParams.self.CreatureData.def_;
        }

        public static double GetTargetDef(EventParams runParams, params double[] parameters)
        {
            if(runParams.other == null)
                return 0;

            return runParams.other.CreatureData.def_;
        }

        public static double GetAttackerDef(EventParams runParams, params double[] parameters)
        {
            return GetTargetDef(runParams, parameters);
        }

        /// <summary>
        /// Anger comes from GetTotalAngerVal on the evaluating creature.
        /// </summary>
        public static double GetAngerVal(EventParams runParams, params double[] parameters)
        {
            return runParams.self.GetTotalAngerVal();
        }

        public static double GetAngerMaxVal(EventParams runParams, params double[] parameters)
        {
            // The cap comes from global config rather than from the creature.
            return GlobalConstCfgHelper.Instance.anger_val_max_;
        }

        public static double GetAngerValPercent(EventParams runParams, params double[] parameters)
        {
            // Same fraction form as the HP percentages, with total anger divided by the configured
            // maximum.
            return runParams.self.GetTotalAngerVal() * 1.0d / GlobalConstCfgHelper.Instance.anger_val_max_;
        }

        /// <summary>
        /// The integer overload of Random.Range excludes the upper bound, so results run from 0 to
        /// 9999. A new value is drawn on each evaluation.
        /// </summary>
        public static double GetRand(EventParams runParams, params double[] parameters)
        {
            return UnityEngine.Random.Range(0, 10000);
        }

        /// <summary>
        /// Unlike GetRand, this returns the creature's stored AiRandomVal, so repeated reads within
        /// one state agree.
        /// </summary>
        public static double GetAiRand(EventParams runParams, params double[] parameters)
        {
            return runParams.self.AiRandomVal;
        }

        /// <summary>
        /// Reads the local player's servant bag, not runParams.self, so the answer is about the
        /// local player whoever evaluates it. The first servant with the matching class ID is used.
        /// A missing servant gives 0, which looks the same as a level of 0.
        /// </summary>
        public static double GetServantLevel(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length <= 0)
                return 0;

            var classID = Convert.ToInt16(parameters[0]);
            var pD = DataProvider.LocalFullPlayerData;
            var servants = pD.servant_bag_data_.items_;
            for(int i = 0; i < servants.Count; i++)
            {
                if(servants[i].class_id_ == classID)
                    return servants[i].level_;
            }
            return 0;
        }

        /// <summary>
        /// Same bag search as GetServantLevel, returning grade_ instead.
        /// </summary>
        public static double GetServantGradeLevel(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length <= 0)
                return 0;

            var classID = Convert.ToInt16(parameters[0]);
            var pD = DataProvider.LocalFullPlayerData;
            var servants = pD.servant_bag_data_.items_;
            for(int i = 0; i < servants.Count; i++)
            {
                if(servants[i].class_id_ == classID)
                    return servants[i].grade_;
            }
            return 0;
        }

        /// <summary>
        /// Same bag search as GetServantLevel, returning gradation_ instead.
        /// </summary>
        public static double GetServantGradationLevel(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length <= 0)
                return 0;

            var classID = Convert.ToInt16(parameters[0]);
            var pD = DataProvider.LocalFullPlayerData;
            var servants = pD.servant_bag_data_.items_;
            for(int i = 0; i < servants.Count; i++)
            {
                if(servants[i].class_id_ == classID)
                    return servants[i].gradation_;
            }
            return 0;
        }

        /// <summary>
        /// 初始化关于引导的条件函数
        /// </summary>
        /// <param name="pool"></param>
        public static void InitAboutGuide(IConditionPool pool)
        {
            // 方式一：卡面板和UI界面
            pool.Add(new ExprCall(OnWindowShow));
            pool.Add(new ExprCall(OnWindowHide));
            pool.Add(new ExprCall(OnMissionComponent));
            pool.Add(new ExprCall(PassHeroMission));
            pool.Add(new ExprCall(OnTaskComponent));
            pool.Add(new ExprCall(OnMonarchLevelTo));
            pool.Add(new ExprCall(IsToolBarFold));
            pool.Add(new ExprCall(IsSkillOpenOver));
            // 方式二：通过数据卡引导条件
            pool.Add(new ExprCall(LocalServantIsEquipment));
            pool.Add(new ExprCall(HasOwnEquipment));
            pool.Add(new ExprCall(LocalServantIsEquipTalent));
            pool.Add(new ExprCall(HasOwnTalent));
            pool.Add(new ExprCall(HasOwnServant));
            pool.Add(new ExprCall(HasOwnCovenant));
            pool.Add(new ExprCall(HasOwnGold));
            pool.Add(new ExprCall(HasOwnSilver));
            pool.Add(new ExprCall(HasOwnItem));
            pool.Add(new ExprCall(HasEquipFightServant));
            pool.Add(new ExprCall(HasEquipAssistServant));
            pool.Add(new ExprCall(HasExecutedGuide));
            pool.Add(new ExprCall(CanExecutedGuide));
            pool.Add(new ExprCall(HasHegemonyBuildingOpen));
            pool.Add(new ExprCall(CanHegemonyGirdItemUsed));
            pool.Add(new ExprCall(CanUseHegemonyReward));
            pool.Add(new ExprCall(CanReceiveTask));
            pool.Add(new ExprCall(IsReceivedTask));
            pool.Add(new ExprCall(JBPCanReceiveReward));
            //不可用
            pool.Add(new ExprCall(OnWaitMonitorComplete));
            //调试引导脚本用
            pool.Add(new ExprCall(TestControlTrace));
        }
        
        /// <summary>
        /// Returns 1 on both paths, so it can sit in a condition chain and log without changing the
        /// outcome. parameters[0] is a double, so Convert.ToString logs its numeric text.
        /// </summary>
        public static double TestControlTrace(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length == 0)
                return 1;

            string msg = Convert.ToString(parameters[0]);
            DebugHelper.Log(msg);
            return 1;
        }
        
        /// <summary>
        /// Returns 0 for any input, so a condition built on it does not pass.
        /// </summary>
        static double OnWaitMonitorComplete(EventParams envParams, params double[] parametors)
        {
            return 0;
        }
        
        /// <summary>
        /// 窗口是否打开
        /// </summary>
        public static double OnWindowShow(EventParams runParams, params double[] parameters)
        {
            // Window state comes from GuideManager's record of open windows, not from UIManager,
            // which IsToolBarFold queries.
            if (parameters.Length == 0)
                return 0;

            int windowID = Convert.ToInt32(parameters[0]);

            return GuideManager.Instance.HasOpenWindow(windowID) ? 1 : 0;
        }

        /// <summary>
        /// 窗口是否关闭
        /// </summary>
        public static double OnWindowHide(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length == 0)
                return 0;

            int windowID = Convert.ToInt32(parameters[0]);

            // The inverse of OnWindowShow for a given ID, except that a missing ID gives 0 in
            // both.
            return GuideManager.Instance.HasOpenWindow(windowID) ? 0 : 1;
        }

        /// <summary>
        /// [0] is narrowed to sbyte and passed to HegemonyXiaoChangTemplate.IsResEnableGain. A
        /// missing parameter gives 0.
        /// </summary>
        public static double CanUseHegemonyReward(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length == 0)
                return 0;

            sbyte effectID = Convert.ToSByte(parameters[0]);
            return HegemonyXiaoChangTemplate.IsResEnableGain(effectID) ? 1 : 0;
        }

        public static double IsToolBarFold(EventParams runParams, params double[] parameters)
        {
            // A missing window instance is logged as an exception and reads as 0, whichever state
            // was asked for.
            ToolBarWindow toolBarWindow = UIManager.Window<ToolBarWindow>();
            if (toolBarWindow == null)
            {
                DebugHelper.LogException(new Exception("UIELement ToolBarWindow is Null"));
                return 0;
            }
            // With exactly one parameter, 1 is returned when IsOpen equals it, and any nonzero
            // value converts to true. With none or more than one, 1 means the toolbar is closed.
            if (parameters.Length == 1)
            {
                bool bStatus = Convert.ToBoolean(parameters[0]);
                return toolBarWindow.IsOpen == bStatus ? 1 : 0;
            }
            else
                return toolBarWindow.IsOpen ? 0 : 1;
        }

        /// <summary>
        /// 判断任务是否已经接受，如果未指定已接受还是未接受，则表示只要接了任务就返回1
        /// </summary>
        public static double IsReceivedTask(EventParams runParams, params double[] parameters)
        {
            // The task's configured type selects which obtained-task list to search. An unknown
            // task ID gives 0 before the player is read.
            if (parameters.Length == 0)
                return 0;
            short taskID = Convert.ToInt16(parameters[0]);

            TaskDataHelper taskCfg = TaskCfgHelper.Instance.Get(taskID);
            if (taskCfg == null)
                return 0;
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            System.Collections.Generic.List<TaskStateInfo> allTasks = localPlayer.GetAllObtainedTaskByType(taskCfg.data.type_);
            for (int i = 0; i < allTasks.Count; i++)
            {
                if (allTasks[i].task_id_ == taskID)
                {
                    // An optional [1] compares with whether state_ equals 1: a nonzero [1] asks
                    // for that state and 0 asks for any other state. Without [1], presence in the
                    // list is enough.
                    if (parameters.Length == 2)
                    {
                        bool bStatus = Convert.ToBoolean(parameters[1]);
                        bool bSameStates = allTasks[i].state_ == 1;
                        return bStatus == bSameStates ? 1 : 0;
                    }
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Needs three values: battle number, scene number, and a flag choosing general levels
        /// (nonzero) or elite levels (0). There is no length check, so fewer values throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static double OnMissionComponent(EventParams runParams, params double[] parameters)
        {
            sbyte battleNo = Convert.ToSByte(parameters[0]);
            short chapterNo = Convert.ToInt16(parameters[1]);
            bool bMissionType = Convert.ToBoolean(parameters[2]);

            var track = DataProvider.LocalFullPlayerData.mission_track_;
            // A battle with no record gives 0. Otherwise 1 is returned when the chosen level list
            // contains an entry with the scene number from [1].
            if (track.mission_data_.ContainsKey(battleNo))
            {
                MissionRecord record = track.mission_data_[battleNo];
                if (bMissionType)
                {
                    for (int i = 0; i < record.level_general_.Count; i++)
                    {
                        if (record.level_general_[i].scene_no_ == chapterNo)
                            return 1;
                    }
                }
                else
                {
                    for (int i = 0; i < record.level_elite_.Count; i++)
                    {
                        if (record.level_elite_[i].scene_no_ == chapterNo)
                            return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// The whole test is whether hero_mission_ contains the hero ID as a key. The stored value
        /// is not read.
        /// </summary>
        public static double PassHeroMission(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length <= 0)
                return 0;

            var heroID = Convert.ToInt16(parameters[0]);
            bool bAssited = DataProvider.LocalFullPlayerData.mission_track_.hero_mission_.ContainsKey(heroID);
            return bAssited? 1 : 0;
        }

        /// <summary>
        /// [0] is a slot key and [1] the expected state. The result is 1 when whether the active
        /// servant has an equip in that slot matches [1], so (slot, 0) asks for an empty slot.
        /// </summary>
        public static double LocalServantIsEquipment(EventParams runParams , params double[] parameters)
        {
            sbyte RuneSite = Convert.ToSByte(parameters[0]);
            bool bEquipment = Convert.ToBoolean(parameters[1]);

            LocalServant acticeServant = DataProvider.SceneObjProvider.GetActivedServant();
            // The active servant comes from DataProvider. There is no null check, so an active
            // servant must exist.
            if (bEquipment == acticeServant.ServantData.equips_.ContainsKey(RuneSite))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Delegates to the real local player's HasDelivered. parameters[0] is read without a
        /// length check.
        /// </summary>
        public static double OnTaskComponent(EventParams runParams, params double[] parameters)
        {
            short taskID = Convert.ToInt16(parameters[0]);
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (localPlayer.HasDelivered(taskID))
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Any first item with the ID counts, and quantity is not checked, unlike HasOwnItem.
        /// </summary>
        public static double HasOwnEquipment(EventParams runParams, params double[] parameters)
        {
            int itemID = Convert.ToInt32(parameters[0]);
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (localPlayer.GetFirstItem(itemID) != null)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Inclusive: level 10 satisfies a request for 10. parameters[0] is read without a length
        /// check.
        /// </summary>
        public static double OnMonarchLevelTo(EventParams runParams, params double[] parameters)
        {
            short level = Convert.ToInt16(parameters[0]);
            FullPlayerInfo fullPlayerInfo = DataProvider.LocalFullPlayerData;
            return fullPlayerInfo.level_ >= level ? 1 : 0;
        }

        /// <summary>
        /// The required count defaults to 1 and is read from [1] only when exactly two values are
        /// given. With three values, [1] is ignored.
        /// </summary>
        public static double HasOwnItem(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length == 0)
                return 0;

            int count = 1;
            int itemID = Convert.ToInt32(parameters[0]);
            // For example, (id, 5) returns 1 for 5 or more items, while (id) returns 1 for any
            // positive count.
            if (parameters.Length == 2)
                count = Convert.ToInt32(parameters[1]);

            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            return localPlayer.GetItemCount(itemID) >= count ? 1 : 0;
        }

        /// <summary>
        /// Same match pattern as LocalServantIsEquipment, applied to learned_talents_ keyed by
        /// talent index.
        /// </summary>
        public static double LocalServantIsEquipTalent(EventParams runParams, params double[] parameters)
        {
            sbyte talentIndex = Convert.ToSByte(parameters[0]);
            bool bEquipment = Convert.ToBoolean(parameters[1]);

            LocalServant acticeServant = DataProvider.SceneObjProvider.GetActivedServant();
            if (bEquipment == acticeServant.ServantData.learned_talents_.ContainsKey(talentIndex))
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// A talent that GetTalentByAll cannot find is logged and gives 0. Without [1], any talent
        /// found counts.
        /// </summary>
        public static double HasOwnTalent(EventParams runParams, params double[] parameters)
        {
            int itemID = Convert.ToInt32(parameters[0]);
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (localPlayer == null)
                return 0;
            ItemDataBase talentData = localPlayer.GetTalentByAll(itemID);
            if (talentData == null)
            {
                DebugHelper.Log("HasOwnTalent localPlayer.GetTalent is Null");
                return 0;
            }
            // An optional [1] narrows where the talent sits by its owner_guid_. A nonzero [1]
            // requires at least 100, and zero requires at most 100.
            if (parameters.Length == 2)
            {
                bool bOnlyOnServant = Convert.ToBoolean(parameters[1]);
                if (bOnlyOnServant)
                {
                    // Because each branch rejects only the strict side, an owner_guid_ of exactly
                    // 100 passes both variants.
                    if (talentData.owner_guid_ < 100L)
                        return 0;
                }
                else if (talentData.owner_guid_ > 100L)
                    return 0;
            }
            return 1;
        }

        /// <summary>
        /// 可接任务，任意状态，但是未完成<<如果任务已接，仍旧返回1>>
        /// </summary>
        public static double CanReceiveTask(EventParams runParams, params double[] parameters)
        {
            // An unknown task ID gives 0. The search matches data.id_ among the task helpers
            // obtainable for the configured type, a list separate from the obtained-task states
            // that IsReceivedTask reads.
            if (parameters.Length == 0)
                return 0;
            short taskID = Convert.ToInt16(parameters[0]);
            TaskDataHelper taskCfg = TaskCfgHelper.Instance.Get(taskID);
            if (taskCfg == null)
                return 0;
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // This list comes from GetAllObtainTaskByType, which returns TaskDataHelper entries,
            // not the TaskStateInfo entries that IsReceivedTask searches.
            List<TaskDataHelper> allTasks = localPlayer.GetAllObtainTaskByType(taskCfg.data.type_);
            for (int i = 0; i < allTasks.Count; i++)
            {
                if (allTasks[i].data.id_ == taskID)
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// [0] is a fight slot index and [1] the expected occupied state. With two values, the
        /// result is whether slot occupancy equals [1].
        /// </summary>
        public static double HasEquipFightServant(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length < 2)
                return 0;
            sbyte heroIndex = Convert.ToSByte(parameters[0]);
            bool bEquipment = Convert.ToBoolean(parameters[1]);

            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            FullPlayerInfo fullPlayer = localPlayer.FullPlayerData;
            bool bCheck = fullPlayer.servant_bag_data_.fight_servant_guid_.ContainsKey(heroIndex);
            // A third value, whose content is not read, switches to the stricter test. The slot
            // must be occupied, [1] must be nonzero, and the servant found by the slot's guid must
            // have RoleData.id_ equal to 0.
            if (parameters.Length == 3)
            {
                if (bCheck && bCheck == bEquipment)
                {
                    int checkID = 0; //宫廷唯一的伙伴默认值0;
                    // This indexer is reached only when bCheck is true; every other case returns
                    // 0 below.
                    ServantRune sR = fullPlayer.servant_bag_data_.fight_servant_guid_[heroIndex];
                    Servant servant = localPlayer.CurrScene.GetServant(sR.guid_);
                    return servant.RoleData.id_ == checkID ? 1 : 0;
                }
                return 0;
            }
            return bCheck == bEquipment ? 1 : 0;
        }

        /// <summary>
        /// Applies the same rules as HasEquipFightServant to the assist slots in
        /// assist_servant_guid_.
        /// </summary>
        public static double HasEquipAssistServant(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length < 2)
                return 0;

            sbyte index = Convert.ToSByte(parameters[0]);
            bool bEquipment = Convert.ToBoolean(parameters[1]);
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            FullPlayerInfo fullPlayer = localPlayer.FullPlayerData;
            bool bCheck = fullPlayer.servant_bag_data_.assist_servant_guid_.ContainsKey(index);
            if (parameters.Length == 3)
            {
                if (bCheck && bCheck == bEquipment)
                {
                    int checkID = 0;
                    ServantRune sR = fullPlayer.servant_bag_data_.assist_servant_guid_[index];
                    Servant servant = localPlayer.CurrScene.GetServant(sR.guid_);
                    return servant.RoleData.id_ == checkID ? 1 : 0;
                }
                return 0;
            }
            return bCheck == bEquipment ? 1 : 0;
        }

        /// <summary>
        /// Reports only whether the local player's bag holds a servant of the class in [0]. Level
        /// and grade are not checked.
        /// </summary>
        public static double HasOwnServant(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length <= 0)
                return 0;
            var classID = Convert.ToInt16(parameters[0]);

            var pD = DataProvider.LocalFullPlayerData;
            var servants = pD.servant_bag_data_.items_;
            for (int i = 0; i < servants.Count; i++)
            {
                if (servants[i].class_id_ == classID)
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// The count defaults to 1. With covenant_[classID] = 3, (classID, 2) gives 1 and (classID,
        /// 4) gives 0.
        /// </summary>
        public static double HasOwnCovenant(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length <= 0)
                return 0;
            var classID = Convert.ToInt16(parameters[0]);
            int count = 1;
            if (parameters.Length > 1)
                count = Convert.ToInt16(parameters[1]);

            FullPlayerInfo fullPlayer = DataProvider.LocalFullPlayerData;
            Map<short, int> covenant = fullPlayer.servant_bag_data_.covenant_;
            int covenCount = 0;
            // A class missing from the map fails TryGetValue, so only a present entry meeting the
            // count gives 1.
            if (covenant.TryGetValue(classID, out covenCount) && covenCount >=count)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Gold and silver differ only in the first money-type argument (1 here, 0 in HasOwnSilver)
        /// and in the conversion width: long here, int for silver.
        /// </summary>
        public static double HasOwnGold(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length <= 0)
                return 0;

            var count = Convert.ToInt64(parameters[0]);
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
         
            return localPlayer.HasEnoughMoney((sbyte)1, count, 0) ? 1 : 0;
        }

        public static double HasOwnSilver(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length <= 0)
                return 0;

            var count = Convert.ToInt32(parameters[0]);
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            // A silver amount outside the int range throws OverflowException in Convert.ToInt32
            // before the player is asked.
            return localPlayer.HasEnoughMoney((sbyte)0, count, 0) ? 1 : 0;
        }

        /// <summary>
        /// 1 means the local player has recorded the guide as ended.
        /// </summary>
        public static double HasExecutedGuide(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length < 1)
                return 0;
            int guideID = Convert.ToInt32(parameters[0]);

            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            return localPlayer.IsGuideEnd(guideID) ? 1 : 0;
        }

        /// <summary>
        /// 判断选用ID指定的引导是否能够开启进行引导，如果本身已中断的引导是不能再开启的
        /// </summary>
        public static double CanExecutedGuide(EventParams runParams, params double[] parameters)
        {
            // Checks run in order. An unknown ID logs a warning and fails, and a guide that has
            // already ended fails.
            if (parameters.Length < 1)
                return 0;
            int guideID = Convert.ToInt32(parameters[0]);

            GuideDataHelper guideData = GuideCfgDataHelper.Instance.Get(guideID);
            if (guideData == null)
            {
                DebugHelper.LogWarning("CanExecutedGuide：引导ID错误：" + guideID);
                return 0;
            }

            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (localPlayer.IsGuideEnd(guideID))
                return 0;

            // The guide's own condition, if it has one, runs with a fresh EventParams rather than
            // the caller's runParams. Its result must convert to true.
            if (guideData.guideCondition != null && !Convert.ToBoolean(guideData.guideCondition.Execute(new EventParams())))
                return 0;
            return 1;
        }

        public static double HasHegemonyBuildingOpen(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length < 1)
                return 0;
            sbyte buildIndex = Convert.ToSByte(parameters[0]);

            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            return localPlayer.IsHegemonyBuildingOpen(buildIndex) ? 1 : 0;
        }

        /// <summary>
        /// [0] is the hero index, [1] the grid index, and [2] chooses which status to test. The
        /// player's int status is compared with 1 for the positive test and 0 for the negative
        /// test.
        /// </summary>
        public static double CanHegemonyGirdItemUsed(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length < 3)
                return 0;
            sbyte heroIndex = Convert.ToSByte(parameters[0]);
            sbyte girdIndex = Convert.ToSByte(parameters[1]);
            bool bIsEnable = Convert.ToBoolean(parameters[2]); //true 表示 检查是否可用 false表示检查是否不可用
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // The status values 1, 0 and -1 are each handled differently below. Any other value
            // gives 0 on both paths.
            int status = localPlayer.IsHegemonyGirdItemUsed(heroIndex, girdIndex);
            if (bIsEnable)
                return status == 1 ? 1 : 0;
            else
            {
                // On the negative test, -1 logs a warning and still returns 1. On the positive
                // test, -1 gives 0.
                if (status == -1)
                {
                    DebugHelper.LogWarning("争霸子功能："+ heroIndex + " 未开启，CanHegemonyGirdItemUsed 事件有判断必要？");
                    return 1;
                }
                else
                    return status == 0 ? 1 : 0;
            }
        }

        /// <summary>
        /// Returns 0 when CheckTag equals the requested flag and 1 when they differ. With no
        /// parameter the flag is false, so the result is 1 exactly when CheckTag is true.
        /// </summary>
        public static double JBPCanReceiveReward(EventParams runParams, params double[] parameters)
        {
            bool bEnable = false;
            if (parameters.Length > 0)
                bEnable = Convert.ToBoolean(parameters[0]);
            return JBPActivityManager.CheckTag() == bEnable ? 0 : 1;
        }

        public static double CanRecruit(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length <= 0)
                return 0;
            short classId = Convert.ToInt16(parameters[0]);
            return 0;
        }

        /// <summary>
        /// Reads the world's current scene. Having no scene, or no parameter, gives 0.
        /// </summary>
        public static double IsSkillOpenOver(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length < 1)
                return 0;
            GameSceneBase gameScene = World.Instance.GameScene;
            if (gameScene == null)
                return 0;
            sbyte skillNo = Convert.ToSByte(parameters[0]);
            return gameScene.IsSkillOpenOver(skillNo) ? 1 : 0;
        }
        /// <summary>
        /// 初始化关于争霸的条件函数
        /// </summary>
        /// <param name="pool"></param>
        public static void InitAboutHegemony(IConditionPool pool)
        {
            // Registers the hegemony-related checks. IsOpen differs from the other three by
            // reading runParams.self instead of World.Instance.
            pool.Add(new ExprCall(IsOpen));
            pool.Add(new ExprCall(GetGenPos));
            pool.Add(new ExprCall(PlayerNeedLevel));
            pool.Add(new ExprCall(PlayerNeedVipLevel));
        }
        /// <summary>
        /// 获取争霸房间已经生成的位置
        /// </summary>
        public static double GetGenPos(EventParams runParams, params double[] parameters)
        {
            // Outside a hegemony scene this returns 0, while GetHegemonyGenPos returns -1 in the
            // same case.
            GameSceneBase gameScene = World.Instance.GameScene;
            if (gameScene is HegemonyScene)
            {
                return ((HegemonyScene)gameScene).GetGenPos();
            }
            return 0;
        }

        /// <summary>
        /// 获取等级是否达到
        /// </summary>
        public static double PlayerNeedLevel(EventParams runParams, params double[] parameters)
        {
            // Inclusive level test on the world's real local player. FullPlayerData is held
            // through its PlayerInfo type.
            if (parameters.Length < 1)
                return 0;
            PlayerInfo playerInfo = World.Instance.RealLocalPlayer.FullPlayerData;
            int level = Convert.ToInt16(parameters[0]);
            if (playerInfo.level_ >= level)
                return 1;
            return 0;
        }

        /// <summary>
        /// GetIsVipLevel
        /// </summary>
        public static double PlayerNeedVipLevel(EventParams runParams, params double[] parameters)
        {
            // Same shape as PlayerNeedLevel, comparing vip_level_ instead of level_.
            if (parameters.Length < 1)
                return 0;
            PlayerInfo playerInfo = World.Instance.RealLocalPlayer.FullPlayerData;
            int level = Convert.ToInt16(parameters[0]);
            if (playerInfo.vip_level_ >= level)
                return 1;
            return 0;
        }

        /// <summary>
        /// Requires self to be a LocalPlayer, because any other creature makes this cast throw
        /// InvalidCastException. parameters[0] is read without a length check.
        /// </summary>
        public static double IsOpen(EventParams runParams, params double[] parameters)
        {
            LocalPlayer player = (LocalPlayer)runParams.self;
            // An explicit cast from double truncates toward zero instead of rounding as Convert
            // does, so 9.9 becomes 9.
            Int16 minLevel = (Int16)parameters[0];
            if (player.FullPlayerData.level_ >= minLevel)
                return 1;
            return 0;
        }
        /// <summary>
        /// 初始化关于游戏场景的条件函数
        /// </summary>
        /// <param name="pool"></param>
        public static void InitAboutScene(IConditionPool pool)
        {
            pool.Add(new ExprCall(SceneTimeout));
            pool.Add(new ExprCall(SceneKillNpc));
            pool.Add(new ExprCall(SceneHasNpc));
            pool.Add(new ExprCall(SceneNpcCount));
            pool.Add(new ExprCall(GetMissionStage));
            pool.Add(new ExprCall(GetMissionDuration));
            pool.Add(new ExprCall(GetMissionStageDuration));
            pool.Add(new ExprCall(IsAllDead));
            pool.Add(new ExprCall(IsDeadByBatchID));
            pool.Add(new ExprCall(IsArrivePosByOrgID));
            pool.Add(new ExprCall(IsPlaySkillByOrgID));
            pool.Add(new ExprCall(GetHegemonyGenPos));
            pool.Add(new ExprCall(IsBlockPassable));
            pool.Add(new ExprCall(GetSceneCreatureAttr));
            pool.Add(new ExprCall(GetSceneCreatureHpPercent));
            pool.Add(new ExprCall(isOfflineServantDieByBatchID));
            pool.Add(new ExprCall(isNormalMissionHasCompleted));
            pool.Add(new ExprCall(isCurrentNormalMissionHasCompleted));
            pool.Add(new ExprCall(IsBattleEnterable));
        }

        public static double isCurrentNormalMissionHasCompleted(EventParams runParams, params double[] parameters)
        {
            // The scene number comes from the current game scene instead of a parameter, so this
            // is the parameterless form of isNormalMissionHasCompleted.
            short checkID = World.Instance.GameScene.GetSceneNo();
            // Looks up the chapter's battle by the current scene number, then searches its general
            // levels for that scene. The chapter lookup indexes directly, so its key must exist; a
            // battle without a record returns 0.
            sbyte checkBattleIndex = ChapterCfgHelper.Instance.missiondataList[checkID].battle_no_;
            if (!World.Instance.RealLocalPlayer.FullPlayerData.mission_track_.mission_data_.ContainsKey(checkBattleIndex))
                return 0;
            foreach (var each in World.Instance.RealLocalPlayer.FullPlayerData.mission_track_.mission_data_[checkBattleIndex].level_general_)
            {
                if (each.scene_no_ == checkID)
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// [0] is a scene number that must be a key of missiondataList. Its battle is found there,
        /// and the player's general levels for that battle are searched for that scene number.
        /// </summary>
        public static double isNormalMissionHasCompleted(EventParams runParams, params double[] parameters)
        {
            if (parameters.Length < 1)
                return 0;
            var checkID = Convert.ToInt16(parameters[0]);
            sbyte checkBattleIndex = ChapterCfgHelper.Instance.missiondataList[checkID].battle_no_;
            if (!World.Instance.RealLocalPlayer.FullPlayerData.mission_track_.mission_data_.ContainsKey(checkBattleIndex))
                return 0;
            foreach (var each in World.Instance.RealLocalPlayer.FullPlayerData.mission_track_.mission_data_[checkBattleIndex].level_general_)
            {
                if (each.scene_no_ == checkID)
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// The batch defaults to -1 when no parameter is given. Having no scene counts as dead and
        /// gives 1, matching IsAllDead and IsDeadByBatchID.
        /// </summary>
        public static double isOfflineServantDieByBatchID(EventParams runParams, params double[] parameters)
        {
            int batchID = -1;
            if (parameters.Length > 0)
                batchID = Convert.ToInt32(parameters[0]);
            GameSceneBase gameScene = World.Instance.GameScene;
            if (gameScene == null)
                return 1;
            // The scene is cast directly, so any scene other than a HegemonyScene throws
            // InvalidCastException here.
            var hegemonyScene = (HegemonyScene) gameScene;
            bool beenDie = hegemonyScene.isBatchOfflineServantDie(batchID);
            return beenDie ? 1 : 0;
        }

        /// <summary>
        /// Both a missing scene and a non-hegemony scene give -1, keeping failure apart from a real
        /// position of 0.
        /// </summary>
        public static double GetHegemonyGenPos(EventParams runParams, params double[] parameters)
        {
            GameSceneBase gameScene = World.Instance.GameScene;
            if (gameScene == null)
                return -1;
            if (!(gameScene is HegemonyScene))
                return -1;
            return ((HegemonyScene)gameScene).GetGenPos();
        }

        /// <summary>
        /// Returns 1 once elapsed scene time reaches [0]. For example, a timeout of 30 passes at 30
        /// and after.
        /// </summary>
        public static double SceneTimeout(EventParams runParams, params double[] parameters)
        {
            GameSceneBase gameScene = World.Instance.GameScene;
            if (gameScene == null)
                return 0;

            var timeout = Convert.ToDouble(parameters[0]);
            var elapse = gameScene.GetElapseTime();

            return elapse >= timeout ? 1 : 0;
        }

        /// <summary>
        /// [0] is an org ID and [1] a target count. The result is 1 when the scene's event counter
        /// holds at least that many kills.
        /// </summary>
        public static double SceneKillNpc(EventParams runParams, params double[] parameters)
        {
            GameSceneBase gameScene = World.Instance.GameScene;
            if (gameScene == null)
                return 0;
            var orgID = Convert.ToUInt16(parameters[0]);
            var killCount = Convert.ToInt32(parameters[1]);

            // The kill count is read from the scene's EventCounter, keyed by the ushort org ID.
            var currKilled = gameScene.EventCounter.GetKilledCount(orgID);
            return currKilled >= killCount ? 1 : 0;
        }

        /// <summary>
        /// 1 when the scene holds at least one NPC with the org ID in [0].
        /// </summary>
        public static double SceneHasNpc(EventParams runParams, params double[] parameters)
        {
            GameSceneBase gameScene = World.Instance.GameScene;
            if(gameScene == null)
                return 0;

            // The value is converted through ushort, so a negative value throws, and then cast to
            // the short key that GetNpcCount takes.
            var orgID = (short)Convert.ToUInt16(parameters[0]);
            return gameScene.GetNpcCount(orgID) > 0 ? 1 : 0;
        }
        
        /// <summary>
        /// Returns the count itself, so scripts can compare it with any threshold.
        /// </summary>
        public static double SceneNpcCount(EventParams runParams, params double[] parameters)
        {
            GameSceneBase gameScene = World.Instance.GameScene;
            if(gameScene == null)
                return 0;

            short orgID = (short)Convert.ToUInt16(parameters[0]);
            return gameScene.GetNpcCount(orgID);
        }

        /// <summary>
        /// Outside a MissionScene, or before a stage is set, the stage number reads as 0.
        /// </summary>
        public static double GetMissionStage(EventParams runParams, params double[] parameters)
        {
            if(!(World.Instance.GameScene is MissionScene))
                return 0;
            var scene = (MissionScene)World.Instance.GameScene;
            if(scene.CurrentStage == null)
                return 0;
            return scene.CurrentStage.stage_no_;
        }

        /// <summary>
        /// Reports the whole scene's elapsed time, but only once a current stage exists.
        /// </summary>
        public static double GetMissionDuration(EventParams runParams, params double[] parameters)
        {
            if(!(World.Instance.GameScene is MissionScene))
                return 0;
            var scene = (MissionScene)World.Instance.GameScene;
            if(scene.CurrentStage == null)
                return 0;
            return scene.GetElapseTime();
        }

        /// <summary>
        /// Unlike GetMissionDuration, this measures only the time spent in the current stage.
        /// </summary>
        public static double GetMissionStageDuration(EventParams runParams, params double[] parameters)
        {
            if(!(World.Instance.GameScene is MissionScene))
                return 0;
            var scene = (MissionScene)World.Instance.GameScene;
            if(scene.CurrentStage == null)
                return 0;
            return scene.GetStageElapseTime();
        }

        /// <summary>
        /// Having no scene counts as everyone dead and gives 1. Otherwise the NPC count of the
        /// whole scene must be 0.
        /// </summary>
        public static double IsAllDead(EventParams runParams, params double[] parameters)
        {
            var gameScene = World.Instance.GameScene;
            if(gameScene == null)
                return 1;

            return gameScene.GetNpcCount() == 0 ? 1 : 0;
        }

        /// <summary>
        /// Applies IsAllDead's rule to a single batch, using -1 when no batch is given.
        /// </summary>
        public static double IsDeadByBatchID(EventParams runParams, params double[] parameters)
        {
            int batchID = -1;
            if(parameters.Length > 0)
                batchID = Convert.ToInt32(parameters[0]);
            var gameScene = World.Instance.GameScene;
            if(gameScene == null)
                return 1;

            return gameScene.GetBatchNpcCount(batchID) == 0 ? 1 : 0;
        }

        /// <summary>
        /// Parameters are org ID, x, z and a radius.
        /// </summary>
        public static double IsArrivePosByOrgID(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length < 4)
                return 0;

            short orgID = Convert.ToInt16(parameters[0]);
            Vector3 position;
            position.x = Convert.ToSingle(parameters[1]);
            // The goal's y is fixed at 0, but the creature's own y is kept, so height counts. A
            // creature at height 3 never arrives within radius 2.
            position.y = 0;
            position.z = Convert.ToSingle(parameters[2]);
            float arriveDist = Convert.ToSingle(parameters[3]);

            var gameScene = World.Instance.GameScene;
            if(gameScene == null)
                return 0;
            Creature target = EventsPool.GetCreatureByOrgID(runParams.self, orgID);
            if(target == null)
                return 0;

            // Comparing squared lengths avoids a square root. Radius 2 means a squared distance of
            // up to 4.
            return (target.Pos - position).sqrMagnitude <= arriveDist * arriveDist ? 1 : 0;
        }

        /// <summary>
        /// The same exact PlayingSkillID match as IsPlaySkill, applied to the creature found by org
        /// ID.
        /// </summary>
        public static double IsPlaySkillByOrgID(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length < 2)
                return 0;

            short orgID = Convert.ToInt16(parameters[0]);
            int skillID = Convert.ToInt32(parameters[1]);

            var gameScene = World.Instance.GameScene;
            if(gameScene == null)
                return 0;
            Creature target = EventsPool.GetCreatureByOrgID(runParams.self, orgID);
            if(target == null)
                return 0;

            if(skillID != target.PlayingSkillID)
                return 0;

            return 1;
        }

        /// <summary>
        /// [0] is a block number passed to BlockManager.Current with the active servant's
        /// GameObject.
        /// </summary>
        public static double IsBlockPassable(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length < 1)
                return 0;

            int block = Convert.ToInt32(parameters[0]);

            var gameScene = World.Instance.GameScene;
            if(gameScene == null)
                return 0;
            var servant = gameScene.GetActivedServant();
            if(servant == null)
                return 0;

            // Having no scene or no active servant has already returned 0, so the servant's
            // Transform is present here.
            return BlockManager.Current(servant.Transform.gameObject, block) ? 1 : 0;
        }

        /// <summary>
        /// Performs the same lookup as GetAttr, through GetAttrImpl.
        /// </summary>
        public static double GetSceneCreatureAttr(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length < 2)
                return 0;

            var orgID = Convert.ToInt16(parameters[0]);
            var attrType = Convert.ToInt32(parameters[1]);
            var creature = EventsPool.GetCreatureByOrgID(runParams.self, orgID);
            if(creature == null)
                return 0;

            return GetAttrImpl(creature, (AttrTypes)attrType);
        }

        /// <summary>
        /// The HP fraction of the creature found by org ID. A missing creature or parameter gives
        /// 0.
        /// </summary>
        public static double GetSceneCreatureHpPercent(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length < 1)
                return 0;

            var orgID = Convert.ToInt16(parameters[0]);
            var creature = EventsPool.GetCreatureByOrgID(runParams.self, orgID);
            if(creature == null)
                return 0;

            var data = creature.CreatureData;
            // As in GetHpPercent, multiplying by 1.0d avoids integer division, and a max_hp_ of 0
            // yields infinity or NaN.
            return data.hp_ * 1.0d / data.max_hp_;
        }

        /// <summary>
        /// A battle counts as enterable when the player already has a mission record for it. The
        /// sbyte named orgID is the battle key of mission_data_.
        /// </summary>
        public static double IsBattleEnterable(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length < 1)
                return 0;

            // The value is narrowed to sbyte, so battle numbers outside -128 to 127 throw.
            sbyte orgID = Convert.ToSByte(parameters[0]);
            if(World.Instance.RealLocalPlayer.FullPlayerData.mission_track_.mission_data_.ContainsKey(orgID))
                return 1;
            return 0;
        }

        /// <summary>
        /// 初始化关于对白的条件函数
        /// </summary>
        /// <param name="pool"></param>
        public static void InitAboutTalk(IConditionPool pool)
        {
            pool.Add(new ExprCall(IsMissionTalkOver));
        }

        /// <summary>
        /// [0] is a talk group ID, converted to int and checked by the current game scene.
        /// </summary>
        public static double IsMissionTalkOver(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length < 1)
                return 0;

            var gameScene = World.Instance.GameScene;
            if(gameScene == null)
                return 0;

            var groupID = Convert.ToInt32(parameters[0]);

            // Having no scene or no parameter has already returned 0.
            return gameScene.IsMissionTalkOver(groupID) ? 1 : 0;
        }

        /// <summary>
        /// 初始化所有任务相关的条件函数
        /// </summary>
        /// <param name="pool"></param>
        public static void InitAboutTask(IConditionPool pool)
        {
            // Registers the task checks. The reason-code checks read the world's real local
            // player, while TaskDelivered reads runParams.self.
            pool.Add(new ExprCall(IsReceived));
            pool.Add(new ExprCall(IsComplete));
            pool.Add(new ExprCall(JobCondition));
            pool.Add(new ExprCall(TaskDelivered));
            pool.Add(new ExprCall(TheFirstIDCondition));
        }

        /// <summary>
        /// 任务是否已经接受或者未接受
        /// </summary>
        /// <param name="runParams">运行时参数</param>
        /// <param name="parameters">参数列表:
        /// 1.任务ID
        /// 2.true已接受，false未接受</param>
        /// <returns>1返回真，0返回假</returns>
        public static double IsReceived(EventParams runParams, params double[] parameters)
        {
            // Both cases read CheckDeliverTask's reason code. With [1] zero, 1 is returned only
            // for reason 3305, and with [1] nonzero, only for reason 0.
            if(parameters.Length < 2)
                return 0;

            short taskID = Convert.ToInt16(parameters[0]);
            bool take = Convert.ToBoolean(parameters[1]);

            short reason = World.Instance.RealLocalPlayer.CheckDeliverTask(taskID);
            // Any other reason gives 0 in both cases, so the "not received" test is stricter than
            // the negation of "received".
            if(!take && reason == 3305)
                return 1;

            if(take && reason == 0)
                return 1;

            return 0;
        }

        /// <summary>
        /// 任务是否已经完成或者未完成
        /// </summary>
        /// <param name="runParams">运行时参数</param>
        /// <param name="parameters">参数列表:
        /// 1.任务ID
        /// 2.true已完成，false未完成
        /// </param>
        /// <returns>1返回真，0返回假</returns>
        public static double IsComplete(EventParams runParams, params double[] parameters)
        {
            // Completion is taken as reason 0 from the same call IsReceived makes.
            if(parameters.Length < 2)
                return 0;

            short taskID = Convert.ToInt16(parameters[0]);
            bool take = Convert.ToBoolean(parameters[1]);

            short reason = World.Instance.RealLocalPlayer.CheckDeliverTask(taskID);
            // Unlike IsReceived, the false case here is the plain negation, so any nonzero reason
            // counts as not complete.
            bool completed = reason == 0 ? true : false;
            return completed == take ? 1 : 0;
        }

        /// <summary>
        /// Compares [0], narrowed to sbyte, with the local player's job_type_.
        /// </summary>
        public static double JobCondition(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length <= 0)
                return 0;
            var jobType = Convert.ToSByte(parameters[0]);

            LocalPlayer lp = World.Instance.RealLocalPlayer;
            sbyte type = lp.FullPlayerData.job_type_;
            return type == jobType ? 1 : 0;
        }

        /// <summary>
        /// Compares [0], narrowed to short, with the local player's thefirst_id_.
        /// </summary>
        public static double TheFirstIDCondition(EventParams runParams, params double[] parameters)
        {
            if(parameters.Length <= 0)
                return 0;
            var firstID = Convert.ToInt16(parameters[0]);

            LocalPlayer lp = World.Instance.RealLocalPlayer;

            if(lp.FullPlayerData.thefirst_id_ == firstID) return 1;

            return 0;
        }

        /// <summary>
        /// 任务是否已经交付
        /// </summary>
        /// <param name="runParams">运行时参数</param>
        /// <param name="parameters">参数列表:
        /// 1.任务ID
        /// </param>
        /// <returns>1返回真，0返回假</returns>
        public static double TaskDelivered(EventParams runParams, params double[] parameters)
        {
            // parameters[0] is read before the type check, so an empty array throws even when self
            // is not a LocalPlayer. A self that is not a LocalPlayer gives 0.
            short taskID = Convert.ToInt16(parameters[0]);

            if (!(runParams.self is LocalPlayer))
                return 0;

            return ((LocalPlayer) runParams.self).HasDelivered(taskID) ? 1 : 0;
        }

        /// <summary>
        /// 初始化所有测试相关的条件函数
        /// </summary>
        /// <param name="pool"></param>
        public static void InitAboutTest(IConditionPool pool)
        {
        }
    }
}
