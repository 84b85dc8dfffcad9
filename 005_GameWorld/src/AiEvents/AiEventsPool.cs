/*
 * Static handlers that carry out scripted AI actions for a creature: buff changes, movement and
 * facing, policy and target changes, timing, debug output, animation and effects, spawning,
 * skills, and status limits. Each Init method registers one group of handlers with an
 * IAiEventPoolMgr. Every handler has the same shape: it receives the running event's EventParams,
 * whose self is the acting creature, plus loosely typed parameters that Convert turns into
 * numbers, flags or strings. Most handlers return 0 without acting when too few parameters arrive,
 * and otherwise return 0, 1 or 3. Some handlers write timing fields on runParams.aiActionStatus,
 * and some record what they did through runParams.SaveEffect.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Assistant;
using EngineCommon.Assistant;
using EngineCommon.Components;
using GameData;
using GameData.DataDefs;
using GameObj;
using GameObj.Assistant;
using GameObj.Components;
using GameObj.Configs;
using GameObj.Interfaces;
using GameWorld.GameEvents;
using GameWorld.Scene;
using UnityEngine;

namespace GameWorld.AiEvents
{
    /// <summary>
    /// Holds no state and every member is static, so handlers see only what arrives through
    /// EventParams, the creature, and the scene reached through World.Instance.
    /// </summary>
    internal class AiEventsPool
    {
        /// <summary>
        /// Registers the buff handlers. Each one matches the (EventParams, object[]) to byte shape
        /// that the pool's Add receives as a method group.
        /// </summary>
        public static void InitAboutBuff(IAiEventPoolMgr pool)
        {
            pool.Add(AiSetBuffByClassID);
            pool.Add(AiSetBuffByBatchID);
            pool.Add(AiSetBuffByOrgID);
            pool.Add(AiSetBuff);
            pool.Add(AiClearBuff);
        }

        /// <summary>
        /// Parameters are class ID, buff ID, level and layer count. A positive layer count adds
        /// that many layers to every NPC of the class in the acting creature's scene. Zero or a
        /// negative count goes to RemoveBuff instead, so one event entry can either grant or strip
        /// a buff. Example: (12, 501, 2, 3) adds three layers of buff 501 at level 2, while (12,
        /// 501, 2, -1) removes it.
        /// </summary>
        public static byte AiSetBuffByClassID(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 4)
            {
                return 0;
            }
            ushort classID = Convert.ToUInt16(parameters[0]);
            short buffID = Convert.ToInt16(parameters[1]);
            short level = Convert.ToInt16(parameters[2]);
            short layercount = Convert.ToInt16(parameters[3]);

            // A null list from GetNpcs means the class has nothing to act on, and the handler
            // returns 0 with no effect.
            List<Npc> npcs = runParams.self.CurrScene.GetNpcs((short)classID);
            if (npcs == null)
            {
                return 0;
            }

            if (layercount > 0)
            {
                for (int i = 0; i < npcs.Count; ++i)
                {
                    Npc npc = npcs[i];
                    npc.AddBuff(buffID, level, layercount, true, runParams.HitRate);
                }
            }
            else
            {
                for (int i = 0; i < npcs.Count; ++i)
                {
                    Npc npc = npcs[i];
                    npc.RemoveBuff(buffID, layercount);
                }
            }
            return 0;
        }

        /// <summary>
        /// Applies the same add-or-remove rule as AiSetBuffByClassID to every NPC of a spawn batch.
        /// The lookup goes through World.Instance.GameScene, not the acting creature's own
        /// CurrScene.
        /// </summary>
        public static byte AiSetBuffByBatchID(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 4)
            {
                return 0;
            }
            int batchID = Convert.ToInt32(parameters[0]);
            short buffID = Convert.ToInt16(parameters[1]);
            short level = Convert.ToInt16(parameters[2]);
            short layercount = Convert.ToInt16(parameters[3]);

            // The lambda captures buffID, level, layercount and runParams. The callback's
            // handlerParams argument is not used.
            World.Instance.GameScene.ForEachNpcByBatch(batchID, (creature, handlerParams) =>
                {
                    if (layercount > 0)
                    {
                        creature.AddBuff(buffID, level, layercount, true, runParams.HitRate);
                    }
                    else
                    {
                        creature.RemoveBuff(buffID, layercount);
                    }
                });
            return 0;
        }

        /// <summary>
        /// Acts on the single creature that GetCreatureByOrgID resolves for the acting creature,
        /// and does nothing when none is found. Level and layer count are read as int here, not
        /// short.
        /// </summary>
        public static byte AiSetBuffByOrgID(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 4)
            {
                return 0;
            }
            var orgID = Convert.ToInt16(parameters[0]);
            var buffID = Convert.ToInt16(parameters[1]);
            var level = Convert.ToInt32(parameters[2]);
            var layercount = Convert.ToInt32(parameters[3]);

            var creature = EventsPool.GetCreatureByOrgID(runParams.self, orgID);
            if (creature == null)
            {
                return 0;
            }

            if (layercount > 0)
            {
                creature.AddBuff(buffID, level, layercount, true, runParams.HitRate);
            }
            else
            {
                creature.RemoveBuff(buffID, layercount);
            }
            return 0;
        }

        /// <summary>
        /// Applies the add-or-remove rule to the acting creature itself. Parameters are buff ID,
        /// level and layer count, with no selector in front.
        /// </summary>
        public static byte AiSetBuff(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return 0;
            }
            short buffID = Convert.ToInt16(parameters[0]);
            short level = Convert.ToInt16(parameters[1]);
            short layercount = Convert.ToInt16(parameters[2]);
            Creature self = runParams.self;
            if (layercount > 0)
            {
                self.AddBuff(buffID, level, layercount, true, runParams.HitRate);
            }
            else
            {
                self.RemoveBuff(buffID, layercount);
            }
            return 0;
        }

        /// <summary>
        /// Unlike AiSetBuff with a non-positive count, this needs only the buff ID and always
        /// passes -1 to RemoveBuff.
        /// </summary>
        public static byte AiClearBuff(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            short buffID = Convert.ToInt16(parameters[0]);
            Creature self = runParams.self;
            self.RemoveBuff(buffID, -1); // 负数表示层数全部移除
            return 0;
        }

        /// <summary>
        /// Registers the movement, teleport, facing and stop handlers.
        /// </summary>
        public static void InitAboutMove(IAiEventPoolMgr pool)
        {
            pool.Add(AiRandMove);
            pool.Add(AiFastMove);
            pool.Add(AiFollow);
            pool.Add(AiDblSpeedFollow);
            pool.Add(AiAway);
            pool.Add(AiMoveToDest);
            pool.Add(AiMoveToOffset);
            pool.Add(AiTransmit);
            pool.Add(AiFaceTo);
            pool.Add(AiFaceToDir);
            pool.Add(AiFaceToRelativeDir);
            pool.Add(AiStopMove);
        }

        /// <summary>
        /// 随机行走
        /// </summary>
        public static byte AiRandMove(EventParams runParams, params object[] parameters)
        {
            // Picks a point 5 units from the AI base position in a random direction, made by
            // rotating the facing vector 0 to 360 degrees about the vertical axis. Example: base
            // (10, 0, 10), facing +z and angle 90 give (15, 0, 10). A zero facing vector
            // normalizes to zero, so the point then collapses onto the base position. Returns 3
            // after issuing the move.
            Creature self = runParams.self;
            float dis = 5.0f;
            float angle = UnityEngine.Random.Range(0.0f, 360.0f);
            Vector3 basePos = self.AiGetBasePos();
            Vector3 basePosDir = Quaternion.Euler(0, angle, 0) * self.Direction.normalized;
            Vector3 pos = basePos + basePosDir.normalized * dis;
            self.Move(pos, 0);
            return 3;
        }

        /// <summary>
        /// 快速跟踪
        /// </summary>
        public static byte AiDblSpeedFollow(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }

            // While a move is running and the target position is not marked dirty, the handler
            // returns 0 so a chase already under way is not issued again.
            Creature self = runParams.self;
            if (self.IsMoving() && !self.AiTargetPosDirty)
            {
                return (byte)0;
            }

            float dis = Convert.ToSingle(parameters[0]);
            Creature target = self.AiGetTarget();
            if (target == null)
            {
                return (byte)0;
            }

            // The dirty flag is cleared before the distance test. A target that is already close
            // therefore also clears it.
            self.AiTargetPosDirty = false;
            Vector3 pos = target.Pos;
            // No move is issued within dis + 0.5, and the move asks to stop at dis - 0.1, leaving
            // a 0.6 gap between the two thresholds. Example: dis 3 means nothing happens inside
            // 3.5 units; farther out, a double-speed move ends about 2.9 units from the target.
            if ((self.Pos - pos).sqrMagnitude < (dis + 0.5) * (dis + 0.5))
            {
                return 0;
            }

            self.DblSpeedMove(pos, dis - 0.1f);
            return 3;
        }

        /// <summary>
        /// 跟踪
        /// </summary>
        public static byte AiFollow(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }

            // Uses the same re-issue guard as the double-speed follow, with the two conditions
            // tested in the other order.
            Creature self = runParams.self;
            if(!self.AiTargetPosDirty && self.IsMoving())
            {
                return 0;
            }

            float dis = Convert.ToSingle(parameters[0]);
            Creature target = self.AiGetTarget();
            if (target == null)
            {
                return 0;
            }

            // The destination comes from the target's AiGetFollowPos with dis - 0.5, so the
            // creature aims slightly inside the distance it tests against below.
            Vector3 pos = target.AiGetFollowPos(self, dis - 0.5f);
            // When the previous move target could not be reached and the new destination lies
            // within 1 unit of it, the handler returns 0 instead of asking for nearly the same
            // spot again. In that case AiTargetPosDirty stays set, because it is cleared only
            // after this check.
            if(self.MoveTargetCantArrive)
            {
                if ((self.GetLastMoveTargetPos() - pos).sqrMagnitude < 1.0f)
                {
                    return 0;
                }
            }

            // The distance test uses the raw separation from the target, not from the follow
            // position. Example: dis 4 with the target 3 units away returns 0. At 6 units the
            // creature moves with a 0.3 stop tolerance and the handler returns 3.
            self.AiTargetPosDirty = false;
            Vector3 sep = self.Pos - target.Pos;
            if (sep.sqrMagnitude < dis * dis)
            {
                return 0;
            }

            self.Move(pos, 0.3f);
            return 3;
        }

        /// <summary>
        /// 逃跑
        /// </summary>
        public static byte AiAway(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }

            Creature self = runParams.self;
            float dis = Convert.ToSingle(parameters[0]);
            if (!self.AiTargetPosDirty && self.IsMoving())
            {
                return 0;
            }
            Creature target = self.AiGetTarget();
            if (target == null)
            {
                return 0;
            }

            // Returns 0 when the last move target was unreachable and the target now stands within
            // 1 unit of that old move target.
            if(self.MoveTargetCantArrive)
            {
                if ((self.GetLastMoveTargetPos() - target.Pos).sqrMagnitude < 1.0f)
                {
                    return 0;
                }
            }

            self.AiTargetPosDirty = false;

            Vector3 pos = target.Pos;
            Vector3 sep = self.Pos - pos;
            // The creature flees only while closer than dis - 0.2, heading for the point dis units
            // from the target along the line from target to self. Example: dis 5, with self 2
            // units east of the target: 2 < 4.8, so the destination is 5 units east of the target.
            // If both share a position, the normalized separation is zero and the destination is
            // the target's own position.
            float awayDis = dis - 0.2f;
            if (sep.sqrMagnitude > awayDis * awayDis)
            {
                return 0;
            }

            pos += sep.normalized * dis;
            self.Move(pos, 0.1f);
            return 3;
        }

        /// <summary>
        /// 走到指定点
        /// </summary>
        public static byte AiMoveToDest(EventParams runParams, params object[] parameters)
        {
            // Parameters are world x and z, with y starting at 0. PickTerrainPos receives dest
            // both by value and by ref, so it may rewrite the point before the move.
            if (parameters.Length < 2)
            {
                return 0;
            }
            Creature self = runParams.self;
            Vector3 dest = new Vector3();
            dest.x = Convert.ToSingle(parameters[0]);
            dest.z = Convert.ToSingle(parameters[1]);
            BaseObject.PickTerrainPos(dest, ref dest);
            // A squared distance under 0.1 (about 0.32 units) counts as already there and returns
            // 0. Otherwise the move is issued with stop distance 0 and the handler returns 3.
            if ((dest - self.Pos).sqrMagnitude < 0.1)
            {
                return 0;
            }

            self.Move(dest, 0);

            return 3;
        }

        /// <summary>
        /// 传送到指定位置
        /// </summary>
        public static byte AiTransmit(EventParams runParams, params object[] parameters)
        {
            // Builds the point the same way as AiMoveToDest but relocates through Transmit. It
            // returns 0 even though the position changes, unlike the moving handlers that return
            // 3.
            if (parameters.Length < 2)
            {
                return 0;
            }
            Vector3 pos = new Vector3();
            pos.x = Convert.ToSingle(parameters[0]);
            pos.z = Convert.ToSingle(parameters[1]);
            BaseObject.PickTerrainPos(pos, ref pos);
            runParams.self.Transmit(pos);
            return 0;
        }

        /// <summary>
        /// 走到相对自身偏移的位置
        /// </summary>
        public static byte AiMoveToOffset(EventParams runParams, params object[] parameters)
        {
            // The x and z offsets are added to the current position, and y keeps the creature's
            // current height. Example: (2, -1) from (10, y, 10) targets (12, y, 9) before
            // PickTerrainPos is applied.
            if (parameters.Length < 2)
            {
                return 0;
            }
            Creature self = runParams.self;
            Vector3 offset = new Vector3();
            offset.x = Convert.ToSingle(parameters[0]);
            offset.z = Convert.ToSingle(parameters[1]);
            Vector3 dest;
            dest = self.Pos + offset;
            BaseObject.PickTerrainPos(dest, ref dest);
            if ((dest - self.Pos).sqrMagnitude < 0.1)
            {
                return 0;
            }

            self.Move(dest, 0);

            return 3;
        }

        /// <summary>
        /// 转身对着名为某ORGID的怪物
        /// </summary>
        public static byte AiFaceTo(EventParams runParams, params object[] parameters)
        {
            // The org ID is resolved through GetCreatureByOrgID relative to the acting creature,
            // the same lookup the org-ID buff and target handlers use.
            if (parameters.Length < 1)
            {
                return 0;
            }

            Int16 orgid = Convert.ToInt16(parameters[0]);
            Creature target = EventsPool.GetCreatureByOrgID(runParams.self, orgid);
            runParams.self.AiFaceTo(target);
            return 0;
        }
        /// <summary>
        /// 转身对着指定方向
        /// </summary>
        public static byte AiFaceToDir(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }

            // The angle is absolute: world forward (+z) rotated about the vertical axis. So 0
            // faces +z, 90 faces +x and 180 faces -z.
            float angle = Convert.ToSingle(parameters[0]);
            Vector3 dir = Quaternion.Euler(0, angle, 0) * Vector3.forward;
            runParams.self.AiFaceTo(dir);
            return 0;
        }
        /// <summary>
        /// 转身对着相对指定方向
        /// </summary>
        public static byte AiFaceToRelativeDir(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }

            // The base vector is runParams.direction, the event's direction, not the creature's
            // own facing. An angle of 0 faces straight along the event direction.
            float angle = Convert.ToSingle(parameters[0]);
            Vector3 dir = Quaternion.Euler(0, angle, 0) * runParams.direction.normalized;
            runParams.self.AiFaceTo(dir);
            return 0;
        }

        /// <summary>
        /// 强制停止移动
        /// </summary>
        public static byte AiStopMove(EventParams runParams, params object[] parameters)
        {
            // Takes no parameters and returns 0 even though movement changes, like AiTransmit.
            runParams.self.ForceCancelMove();
            return 0;
        }

        /// <summary>
        /// 冲锋（快速行进）
        /// </summary>
        public static byte AiFastMove(EventParams runParams, params object[] parameters)
        {
            // Parameters are angle, distance and speed. The angle is converted to whole degrees
            // and measured from the current facing, so 0 charges straight ahead and 180 backwards.
            // The unit direction, speed and distance go to FastMove with false as the last
            // argument.
            if (parameters.Length < 3)
            {
                return 0;
            }
            
            Int32 angle = Convert.ToInt32(parameters[0]);
            float dis = Convert.ToSingle(parameters[1]);;
            float speed = Convert.ToSingle(parameters[2]);
            Vector3 pos = Quaternion.Euler(0, angle, 0) * runParams.self.Direction.normalized;
            runParams.self.FastMove(pos, speed, dis, false);
            return 3;
        }

        /// <summary>
        /// Registers the policy, targeting, timing, debug, hit-flag, animation, effect and
        /// self-kill handlers.
        /// </summary>
        public static void InitAboutBase(IAiEventPoolMgr pool)
        {
            pool.Add(AiSetPolicy);
            pool.Add(AiSetPolicyByClassID);
            pool.Add(AiSetPolicyByBatchID);
            pool.Add(AiSelectTarget);
            pool.Add(AiSelectNearPlayer);
            pool.Add(AiSetTargetByOrgID);
            pool.Add(AiSetTargetCampByOrgID);

            pool.Add(AiActionCD);
            pool.Add(AiDelay);
            pool.Add(AiPause);
            pool.Add(AiLoop);
            pool.Add(AiSay);

            pool.Add(AiResetGotAtk);
            pool.Add(AiPlayAnimation);
            pool.Add(AiPlayEffect);
            pool.Add(AiKillSelf);
        }

        /// <summary>
        /// 切换策略
        /// </summary>
        public static byte AiSetPolicy(EventParams runParams, params object[] parameters)
        {
            // Expects state and policy names as strings, with no length check. A missing parameter
            // or a non-string value throws, and the empty catch absorbs that along with anything
            // AiSetPolicy throws. The handler returns 3 whether or not the switch happened.
            try
            {
                string stateName = (string)parameters[0];
                string policyName = (string)parameters[1];
                runParams.self.AiSetPolicy(stateName, policyName);
            }
            catch
            {
            }

            return 3;
        }

        /// <summary>
        /// 通过ClassID切换同类怪策略
        /// </summary>
        public static byte AiSetPolicyByClassID(EventParams runParams, params object[] parameters)
        {
            // Switches every NPC of the class in the acting creature's scene to the given state
            // and policy. The result is 3 only when the acting creature itself is one of them. It
            // is 0 otherwise, including when GetNpcs returns null.
            if (parameters.Length < 3)
            {
                return 0;
            }
            ushort classid = Convert.ToUInt16(parameters[0]);
            string stateName = (string)parameters[1];
            string policyName = (string)parameters[2];

            List<Npc> npcs = runParams.self.CurrScene.GetNpcs((short)classid);
            if (npcs == null)
            {
                return 0;
            }

            byte ret = 0;
            for (int i = 0; i < npcs.Count; ++i)
            {
                Npc npc = npcs[i];
                if (npc == runParams.self)
                {
                    ret = 3;
                }
                npc.AiSetPolicy(stateName, policyName);
            }
            return ret;
        }

        /// <summary>
        /// 通过BatchID切换同批怪策略
        /// </summary>
        public static byte AiSetPolicyByBatchID(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return 0;
            }
            int batchID = Convert.ToInt32(parameters[0]);
            string stateName = (string)parameters[1];
            string policyName = (string)parameters[2];

            // ret is captured by the lambda. Its value after ForEachNpcByBatch returns is 3 if the
            // callback ran for the acting creature, otherwise 0.
            byte ret = 0;
            World.Instance.GameScene.ForEachNpcByBatch(batchID, (creature, handlerParams) =>
                {
                    if (creature == runParams.self)
                    {
                        ret = 3;
                    }
                    creature.AiSetPolicy(stateName, policyName);
                });
            return ret;
        }

        /// <summary>
        /// 选取目标
        /// </summary>
        public static byte AiSelectTarget(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            // The value is forwarded unchanged to the creature's AiSelectTarget. Convert.ToByte
            // throws for values outside 0 to 255.
            byte aggr = Convert.ToByte(parameters[0]); // 目标优先级类型
            runParams.self.AiSelectTarget(aggr);
            return 0;
        }

        /// <summary>
        /// 选取附近玩家
        /// </summary>
        public static byte AiSelectNearPlayer(EventParams runParams, params object[] parameters)
        {
            // Takes no parameters; choosing the player is left entirely to the creature's
            // AiSelectNearPlayer.
            runParams.self.AiSelectNearPlayer();
            return 0;
        }

        /// <summary>
        /// 设置目标
        /// </summary>
        public static byte AiSetTargetByOrgID(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            // When the org ID resolves to nothing, the miss is logged and the current AI target
            // stays unchanged.
            var orgid = Convert.ToInt16(parameters[0]);
            var target = EventsPool.GetCreatureByOrgID(runParams.self, orgid);
            if (target == null)
            {
                DebugHelper.Log("OrgID指定的目标不存在:"+orgid);
                return 0;
            }
            runParams.self.AiSetTarget(target);
            return 0;
        }
        /// <summary>
        /// 设置目标阵营
        /// </summary>
        public static byte AiSetTargetCampByOrgID(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return 0;
            }
            // Overwrites camp_ directly on the resolved creature's data, which may belong to
            // another creature rather than the acting one. The camp value must fit sbyte (-128 to
            // 127) or Convert throws.
            var orgid = Convert.ToInt16(parameters[0]);
            sbyte camp = Convert.ToSByte(parameters[1]);
            var target = EventsPool.GetCreatureByOrgID(runParams.self, orgid);
            if (target == null)
            {
                return 0;
            }
            target.CreatureData.camp_ = camp;
            return 0;
        }

        /// <summary>
        /// 行为冷却时间
        /// </summary>
        public static byte AiActionCD(EventParams runParams, params object[] parameters)
        {
            // Does nothing without an action status. cooldownTime is stored as an absolute
            // Time.time stamp. With a second parameter, the cooldown is drawn uniformly between
            // the two values. Example: at Time.time 100, (2, 5) ends the cooldown somewhere
            // between 102 and 105.
            if (parameters.Length < 1 || runParams.aiActionStatus == null)
            {
                return 0;
            }
            float cd = Convert.ToSingle(parameters[0]);
            if (parameters.Length > 1)
            {
                float max = Convert.ToSingle(parameters[1]);
                cd = UnityEngine.Random.Range(cd, max);
            }
            runParams.aiActionStatus.cooldownTime = Time.time + cd;
            return 0;
        }

        /// <summary>
        /// 延时
        /// </summary>
        public static byte AiDelay(EventParams runParams, params object[] parameters)
        {
            // Stores an absolute run time on the action status and returns 1. Apart from AiLoop's
            // zero-count case, this is the only handler here that returns 1.
            if (parameters.Length < 1 || runParams.aiActionStatus == null)
            {
                return 0;
            }
            float delay = Convert.ToSingle(parameters[0]);
            runParams.aiActionStatus.runTime = Time.time + delay;
            return 1;
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public static byte AiPause(EventParams runParams, params object[] parameters)
        {
            // The action status must exist, yet the pause is written to the creature's
            // AiSleepToTime rather than to the status. An optional second value randomizes the
            // pause the same way AiActionCD does. Returns 3.
            if (parameters.Length < 1 || runParams.aiActionStatus == null)
            {
                return 0;
            }
            float pause = Convert.ToSingle(parameters[0]);
            if (parameters.Length > 1)
            {
                float max = Convert.ToSingle(parameters[1]);
                pause = UnityEngine.Random.Range(pause, max);
            }
            runParams.self.AiSleepToTime = Time.time + pause;
            return 3;
        }

        /// <summary>
        /// 循环执行指定次数
        /// </summary>
        public static byte AiLoop(EventParams runParams, params object[] parameters)
        {
            // A loopCount of -1 marks a loop that has not started, and only then is the count read
            // from the parameter. A count of 3 becomes 2 after the decrement and returns 0. A
            // count of 0 or less is stored as 0 and returns 1. Any other existing loopCount
            // returns 0 and is left untouched, so the count is not reloaded on later passes.
            if (parameters.Length < 1 || runParams.aiActionStatus == null)
            {
                return 0;
            }
            var aiState = runParams.aiActionStatus;
            if (aiState.loopCount != -1)
            {
                return 0;
            }
            aiState.loopCount = Convert.ToInt32(parameters[0]);
            if (aiState.loopCount <= 0)
            {
                aiState.loopCount = 0;
                return 1;
            }
            --aiState.loopCount;
            return 0;
        }

        /// <summary>
        /// 显示内容
        /// </summary>
        public static byte AiSay(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            // The message goes only to DebugHelper.Log.
            string msg = Convert.ToString(parameters[0]);
            DebugHelper.Log("AiSay: "+msg);
            return 0;
        }

        /// <summary>
        /// 重置被受攻击状态
        /// </summary>
        public static byte AiResetGotAtk(EventParams runParams, params object[] parameters)
        {
            // Takes no parameters and clears AiIsGotAtk on the acting creature only.
            runParams.self.AiIsGotAtk = false;
            return 0;
        }

        /// <summary>
        /// 播放动画
        /// </summary>
        public static byte AiPlayAnimation(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return 0;
            }
            AnimationLayer layer = (AnimationLayer)Convert.ToByte(parameters[0]); // 动画播放类型
            int id = Convert.ToInt32(parameters[1]); // 动画id

            // Only the Skill and Blend layers act here: Skill plays an along animation by id, and
            // Blend sets the blend id. Any other layer value plays nothing but is still recorded
            // by SaveEffect below.
            switch (layer)
            {
                case AnimationLayer.Skill:
                    runParams.self.PlayAlongAnimation(id);
                    break;

                case AnimationLayer.Blend:
                    runParams.self.Animation.BlendId = id;
                    break;
            }

            runParams.SaveEffect(runParams.self, "PlayAnimation", (int)layer, id); // 保存状态以便恢复
            return 3;
        }


        /// <summary>
        /// 播放特效
        /// </summary>
        public static byte AiPlayEffect(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 4)
            {
                return 0;
            }
            string effectName = Convert.ToString(parameters[0]); // 特效名称
            string hangPoint = Convert.ToString(parameters[1]); // 挂接点
            bool isGround = Convert.ToBoolean(parameters[2]); // 是否地面类型
            Int32 angle = Convert.ToInt32(parameters[3]); // 特效朝向

            // The effect direction is the creature's facing rotated by the given angle, so 0
            // points the effect the way the creature faces.
            Vector3 dir = Quaternion.Euler(0, angle, 0) * runParams.self.Direction.normalized;
            // The configured hang point name is mapped through HangPointHelper before the child
            // transform lookup.
            string hp = HangPointHelper.Get(hangPoint);
            if (isGround)
            {
                // Ground effects work in world space. They sit at the hang point's world position
                // when that child exists, otherwise at the creature's position, and are rotated to
                // look along dir.
                Vector3 pos = runParams.self.Pos;
                Transform hangTransform = TransformHelper.FindChild(runParams.self.Transform, hp);
                if (hangTransform != null)
                {
                    pos = hangTransform.position;
                }

                runParams.self.Effection.Ground(effectName, pos, Quaternion.LookRotation(dir), 0);
            }
            else
            {
                Transform hangTransform = TransformHelper.FindChild(runParams.self.Transform, hp);
                if (hangTransform == null)
                {
                    hangTransform = runParams.self.Transform;
                }
                // Attached effects need a local rotation. worldToLocalMatrix * dir goes through
                // Vector4 with w = 0, so translation drops out and only the direction is
                // re-expressed in the hang transform's space. When the hang point is missing, the
                // creature's own transform is used, and the effect plays at a zero local offset.
                Quaternion q = Quaternion.LookRotation(hangTransform.worldToLocalMatrix * dir);

                runParams.self.Effection.Play(effectName, hp, Vector3.zero, q, 0);
            }
            return 0;
        }

        /// <summary>
        /// 杀死自身
        /// </summary>
        public static byte AiKillSelf(EventParams runParams, params object[] parameters)
        {
            // The attribute changer is switched to the creature's own data for the SetHp(0) call.
            // The previous changer, returned by the first call, is put back right afterwards, so
            // the swap covers only the HP change and the three calls must stay in this order.
            var changer = runParams.self.SetAttrChanger(runParams.self.CreatureData);
            runParams.self.SetHp(0);
            runParams.self.SetAttrChanger(changer);
            return 0;
        }

        /// <summary>
        /// Registers the spawning handlers.
        /// </summary>
        public static void InitAboutScene(IAiEventPoolMgr pool)
        {
            pool.Add(AiPutMonster);
            pool.Add(AiPutMonsters);
            pool.Add(AiPutMonsterRelatively);
        }

        public static byte AiPutMonster(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            var orgid = Convert.ToInt16(parameters[0]);
            // Spawning happens only in a MissionScene. In any other scene, the handler returns 0
            // without creating anything.
            var missionScene = World.Instance.GameScene as MissionScene;
            if (missionScene == null)
            {
                return 0;
            }
            // Coordinates are used only when both x and y are present, that is, more than 2
            // parameters. With one or two parameters, the NPC is created from its org ID alone.
            // World units are scaled by 100 and truncated to int, so 12.345 becomes 1234 and
            // -0.019 becomes -1.
            if (parameters.Length > 2)
            {
                var coodinate = new Coodinate2D();
                coodinate.x_ = (int)(Convert.ToSingle(parameters[1]) * 100f);
                coodinate.y_ = (int)(Convert.ToSingle(parameters[2]) * 100f);
                missionScene.CreateNpc(orgid, coodinate, 0d);

                // SaveEffect records the org ID and the same integer coordinates that were passed
                // to CreateNpc.
                runParams.SaveEffect(runParams.self, "PutMonster", orgid, coodinate.x_, coodinate.y_);
            }
            else
            {
                missionScene.CreateNpc(orgid);
                runParams.SaveEffect(runParams.self, "PutMonster", orgid);
            }
            return 0;
        }

        /// <summary>
        /// 刷新一个, 相对自己
        /// </summary>
        public static byte AiPutMonsterRelatively(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return 0;
            }
            // The angle goes through Convert.ToInt16, so it must fit a short, and is measured from
            // runParams.direction rather than the creature's facing. Example: angle 90, dis 3 and
            // event direction +z put the NPC 3 units along +x from the creature, before
            // Coodinate2DHelper.From converts the point.
            var orgid = Convert.ToInt16(parameters[0]);
            int angle = Convert.ToInt16(parameters[1]);
            float dis = Convert.ToSingle(parameters[2]);
            var missionScene = World.Instance.GameScene as MissionScene;
            if (missionScene == null)
            {
                return 0;
            }
            var posDir = Quaternion.Euler(0, angle, 0) * runParams.direction.normalized;
            var coodinate = DefsHelper.Coodinate2DHelper.From(runParams.self.Pos + posDir.normalized * dis);
            missionScene.CreateNpc(orgid, coodinate, 0d);
            runParams.SaveEffect(runParams.self, "PutMonster", orgid, coodinate.x_, coodinate.y_);
            return 0;
        }

        /// <summary>
        /// 批量生成怪
        /// </summary>
        public static byte AiPutMonsters(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            // Batch spawning also requires a MissionScene. The extra AddNpcs step runs only when
            // that same scene object is an ActivityScene too, and it is reached only after the
            // MissionScene check has passed.
            var batch = Convert.ToInt32(parameters[0]);
            var missionScene = World.Instance.GameScene as MissionScene;
            if (missionScene == null)
            {
                return 0;
            }
            missionScene.CreateNpcByBatch(batch);
            var activityScene = World.Instance.GameScene as ActivityScene;
            if (activityScene != null)
            {
                activityScene.AddNpcs();
            }
            return 0;
        }

        /// <summary>
        /// Registers the skill-lock and skill-casting handlers.
        /// </summary>
        public static void InitAboutSkill(IAiEventPoolMgr pool)
        {
            pool.Add(AiLockSkillTarget);
            pool.Add(AiLockSkillTargetPos);
            pool.Add(AiUnLockSkillTarget);
            pool.Add(AiLockSkillDir);

            pool.Add(AiPlaySkill);
            pool.Add(AiPlaySkillByOpType);
            pool.Add(AiPlaySkillUponResID);
            pool.Add(AiPlaySkillUponRealResID);
        }

        /// <summary>
        /// 锁定技能目标
        /// </summary>
        public static byte AiLockSkillTarget(EventParams runParams, params object[] parameters)
        {
            // Does nothing when the creature has no current AI target.
            Creature self = runParams.self;
            Creature target = self.AiGetTarget();
            if (target != null)
            {
                self.AiLockSkillTarget(target);
            }
            return 0;
        }

        /// <summary>
        /// 锁定技能目标位置
        /// </summary>
        public static byte AiLockSkillTargetPos(EventParams runParams, params object[] parameters)
        {
            Creature self = runParams.self;
            Creature target = self.AiGetTarget();
            if (target != null)
            {
                // Passes the target's current position. Vector3 is a value type, so later movement
                // of the target does not change the locked point.
                self.AiLockSkillTargetPos(target.Pos);
            }
            return 0;
        }
        /// <summary>
        /// 解锁技能目标
        /// </summary>
        public static byte AiUnLockSkillTarget(EventParams runParams, params object[] parameters)
        {
            Creature self = runParams.self;
            self.AiResetSkillTargetLock();
            return 0;
        }

        /// <summary>
        /// 锁定技能方向
        /// </summary>
        public static byte AiLockSkillDir(EventParams runParams, params object[] parameters)
        {
            Creature self = runParams.self;
            Vector3 dir = new Vector3();
            // A face direction from AiGetFaceDir takes priority. Otherwise the direction runs from
            // the creature to its target, unnormalized and including any height difference. With
            // neither available, no direction is locked.
            if (self.AiGetFaceDir(ref dir))
            {
                self.AiLockSkillDir(dir);
            }
            else
            {
                Creature target = self.AiGetTarget();
                if (target != null)
                {
                    self.AiLockSkillDir(target.Pos - self.Pos);
                }
            }

            return 0;
        }

        /// <summary>
        /// 使用技能
        /// </summary>
        public static byte AiPlaySkill(EventParams runParams, params object[] parameters)
        {
            Creature self = runParams.self;
            Creature target = self.AiGetTarget();

            // All parameters are optional: skill ID (default 0), chance in percent (default 100),
            // and a real resource ID.
            int chance = 100; // 释放技能几率
            int skillId = 0;
            int skillLevel = 1;
            int runtimeClassfiedID = 0;

            if (parameters.Length > 0)
            {
                skillId = Convert.ToInt32(parameters[0]);
            }

            if (parameters.Length > 1)
            {
                chance = Convert.ToUInt16(parameters[1]);
            }
            // Random.Range(0, 100) with ints yields 0 to 99, and the cast is skipped only when
            // chance is below the roll. Chance 100 therefore always passes, and chance 30 passes
            // for rolls 0 to 30, which is 31 of 100 outcomes.
            if (chance < UnityEngine.Random.Range(0, 100))
            {
                return 0;
            }

            // With a real resource ID, the level comes from the classified skill ID mapped from
            // it, and that ID also feeds SetSkillAttrFrom below. Otherwise the level is looked up
            // by skillId, and runtimeClassfiedID stays 0.
            if (parameters.Length > 2)
            {
                int realResID = Convert.ToInt32(parameters[2]);
                runtimeClassfiedID = self.GetClassfiedSkillIDByRealResID(realResID);
                skillLevel = self.GetSkillLevel(runtimeClassfiedID);
            }
            else
            {
                skillLevel = self.GetSkillLevel(skillId);
            }

            // A ready skill already prepared on the creature is used as is. Only when it is not
            // enabled is a request built from skillId, and if that fails, AiGetNextSkill supplies
            // one. If both fail, nothing is cast and 0 is returned.
            SkillPlayRequest request = self.AiReadySkill;
            if(!request.Enable())
            {
                runParams.self.SetSkillAttrFrom(runtimeClassfiedID);
                if(runParams.self.InitSkillPlayRequest(skillId, skillLevel, ref request) != ErrorNoDefs.Success)
                {
                    if(runParams.self.AiGetNextSkill(ref request) != ErrorNoDefs.Success)
                    {
                        return 0;
                    }
                }
            }

            // The ready skill is reset after request has been read, so the reset happens whether
            // or not the cast below succeeds.
            runParams.self.AiResetReadySkill();
            Vector3 skillTarget = new Vector3();
            // The target point is chosen in this order: a point from AiGetSkillTarget, then the AI
            // target's position, then the current move target, and last the creature's position
            // offset by its facing vector.
            if (!runParams.self.AiGetSkillTarget(ref skillTarget))
            {
                if (target != null)
                {
                    skillTarget = target.Pos;
                }
                else
                {
                    if(self.IsMoveTargetEnable())
                    {
                        skillTarget = self.GetMoveTargetPos();
                    }
                    else
                    {
                        skillTarget = self.Pos + self.Direction;
                    }
                }
            }
            request.targetPos = skillTarget;

            // On CasterCanNotMove, the creature moves toward the skill point, stopping at its
            // AiFollowDistance, and the handler still returns 3. Any other error returns 0.
            ErrorNoDefs ec = self.PlaySkill(request);
            if (ec == ErrorNoDefs.Success)
            {
                return 3;
            }
            if (ec == ErrorNoDefs.CasterCanNotMove)
            {
                self.Move(skillTarget, self.AiFollowDistance);
                return 3;
            }
            return 0;
        }

        /// <summary>
        /// 使用类型技能
        /// </summary>
        public static byte AiPlaySkillByOpType(EventParams runParams, params object[] parameters)
        {
            // Only OfflineServant creatures are handled; all others return 0. There is no chance
            // roll and no ready-skill request. The op type and target point go straight to the
            // servant's PlaySkill overload, with the target point chosen in the same order as
            // AiPlaySkill.
            if(parameters.Length < 1 || !(runParams.self is OfflineServant))
            {
                return 0;
            }
            var offlineServant = (OfflineServant)runParams.self;
            Creature target = offlineServant.AiGetTarget();
            var opType = (SkillOpTypes)Convert.ToInt32(parameters[0]);

            // The ready skill is reset before casting, even though this path never reads it.
            runParams.self.AiResetReadySkill();
            Vector3 skillTarget = new Vector3();
            if (!runParams.self.AiGetSkillTarget(ref skillTarget))
            {
                if (target != null)
                {
                    skillTarget = target.Pos;
                }
                else
                {
                    if (offlineServant.IsMoveTargetEnable())
                    {
                        skillTarget = offlineServant.GetMoveTargetPos();
                    }
                    else
                    {
                        skillTarget = offlineServant.Pos + offlineServant.Direction;
                    }
                }
            }

            var ec = offlineServant.PlaySkill(opType, skillTarget);
            if (ec == ErrorNoDefs.Success)
            {
                return 3;
            }
            // Same fallback as AiPlaySkill: a caster that cannot reach the point moves toward it
            // and the handler returns 3.
            if (ec == ErrorNoDefs.CasterCanNotMove)
            {
                offlineServant.Move(skillTarget, offlineServant.AiFollowDistance);
                return 3;
            }
            return 0;
        }

        /// <summary>
        /// 根据配置ID使用技能
        /// </summary>
        public static byte AiPlaySkillUponResID(EventParams runParams, params object[] parameters)
        {
            // No length check, so at least one parameter is required. The level argument is read,
            // but AiPlaySkill looks up the skill level itself.
            short skillCfgId = Convert.ToInt16(parameters[0]);
            int skillLevel = 0;
            if (parameters.Length > 1)
            {
                skillLevel = Convert.ToInt32(parameters[1]);
            }
            // The config ID is mapped to a classified skill ID. AiPlaySkill then runs with that ID
            // and chance 100, so its roll always passes.
            int skillId = runParams.self.GetClassfiedSkillID(skillCfgId);
            return AiPlaySkill(runParams, skillId, 100);
        }

        /// <summary>
        /// 根据真实资源ID使用技能
        /// </summary>
        public static byte AiPlaySkillUponRealResID(EventParams runParams, params object[] parameters)
        {
            // There is no length check, so the real resource ID parameter is required. It is
            // forwarded as AiPlaySkill's third parameter, so AiPlaySkill maps it again to pick the
            // skill level and skill attributes, while skillId here supplies the request.
            short realResID = Convert.ToInt16(parameters[0]);
            int skillLevel = 0;
            if (parameters.Length > 1)
            {
                skillLevel = Convert.ToInt32(parameters[1]);
            }
            int skillId = runParams.self.GetClassfiedSkillIDByRealResID(realResID);
            return AiPlaySkill(runParams, skillId, 100, realResID);
        }

        /// <summary>
        /// Registers the handlers that remove the creature or toggle its status flags and limits.
        /// </summary>
        public static void InitAboutStatus(IAiEventPoolMgr pool)
        {
            pool.Add(AiDisappear);
            pool.Add(AiSetBati);
            pool.Add(AiSetActive);
            pool.Add(AiSetAttackable);
            pool.Add(AiSetForceAlive);
            pool.Add(AiSetMoveLimit);
            pool.Add(AiSetSkillLimit);
            pool.Add(AiSetItemLimit);
            pool.Add(AiSetHurtLimit);
            pool.Add(AiSetRecoveryLimit);
        }

        /// <summary>
        /// 怪物消失
        /// </summary>
        public static byte AiDisappear(EventParams runParams, params object[] parameters)
        {
            // Removes the acting creature from its current scene and returns 3.
            runParams.self.CurrScene.RemoveObject(runParams.self);
            return 3;
        }

        /// <summary>
        /// 设置霸体状态
        /// </summary>
        public static byte AiSetBati(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            // The first parameter is the level, cast straight to BatiLevel. The optional second
            // flag defaults to true, which adds that level; false removes it.
            bool set = true;
            int batiLevel = Convert.ToInt32(parameters[0]);
            if (parameters.Length > 1)
            {
                set = Convert.ToBoolean(parameters[1]);
            }
            if (set)
            {
                runParams.self.AddBaTi((BatiLevel)batiLevel);
            }
            else
            {
                runParams.self.RemoveBaTi((BatiLevel)batiLevel);
            }

            return 0;
        }

        /// <summary>
        /// 设置unity脚本是否启用Active
        /// </summary>
        public static byte AiSetActive(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            // Convert.ToBoolean accepts bools, numbers (non-zero is true) and the strings True or
            // False. Disabling returns 3 and enabling returns 0.
            bool enable = Convert.ToBoolean(parameters[0]);
            runParams.self.Active = enable;
            return enable ? (byte)0 : (byte)3;
        }

        /// <summary>
        /// 是否可以被攻击
        /// </summary>
        public static byte AiSetAttackable(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            // True removes the Hurt limit, so the creature can be hurt again.
            bool enable = Convert.ToBoolean(parameters[0]);
            // This is the inverse of AiSetHurtLimit: AiSetAttackable(false) and
            // AiSetHurtLimit(true) both add the HURT limit.
            if (!enable)
            {
                runParams.self.AddLimit(LimitTypes.HURT);
            }
            else
            {
                runParams.self.RemoveLimit(LimitTypes.HURT);
            }

            return 0;
        }

        /// <summary>
        /// 强制存活
        /// </summary>
        public static byte AiSetForceAlive(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            bool enable = Convert.ToBoolean(parameters[0]);
            // Unlike the limit handlers, this sets a state through SetForceAlive instead of adding
            // or removing a LimitTypes entry.
            runParams.self.SetForceAlive(enable);
            return 0;
        }

        /// <summary>
        /// 限制移动
        /// </summary>
        public static byte AiSetMoveLimit(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            // For this and the following limit handlers, true adds the limit and false removes it.
            bool enable = Convert.ToBoolean(parameters[0]);
            if (enable)
            {
                runParams.self.AddLimit(LimitTypes.MOVE);
            }
            else
            {
                runParams.self.RemoveLimit(LimitTypes.MOVE);
            }

            return 0;
        }

        /// <summary>
        /// 限制技能
        /// </summary>
        public static byte AiSetSkillLimit(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            // Toggles PLAY_SKILL with the same true-adds, false-removes rule as the movement
            // limit.
            bool enable = Convert.ToBoolean(parameters[0]);
            if (enable)
            {
                runParams.self.AddLimit(LimitTypes.PLAY_SKILL);
            }
            else
            {
                runParams.self.RemoveLimit(LimitTypes.PLAY_SKILL);
            }

            return 0;
        }

        /// <summary>
        /// 限制使用道具
        /// </summary>
        public static byte AiSetItemLimit(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            // Toggles USE_ITEM with the same rule.
            bool enable = Convert.ToBoolean(parameters[0]);
            if (enable)
            {
                runParams.self.AddLimit(LimitTypes.USE_ITEM);
            }
            else
            {
                runParams.self.RemoveLimit(LimitTypes.USE_ITEM);
            }

            return 0;
        }

        /// <summary>
        /// 限制受伤
        /// </summary>
        public static byte AiSetHurtLimit(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            // Toggles the same HURT limit as AiSetAttackable, with the flag's meaning reversed.
            bool enable = Convert.ToBoolean(parameters[0]);
            if (enable)
            {
                runParams.self.AddLimit(LimitTypes.HURT);
            }
            else
            {
                runParams.self.RemoveLimit(LimitTypes.HURT);
            }

            return 0;
        }

        /// <summary>
        /// 限制恢复
        /// </summary>
        public static byte AiSetRecoveryLimit(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return 0;
            }
            // The last limit toggle; RECOVERY follows the same true-adds, false-removes rule.
            bool enable = Convert.ToBoolean(parameters[0]);
            if (enable)
            {
                runParams.self.AddLimit(LimitTypes.RECOVERY);
            }
            else
            {
                runParams.self.RemoveLimit(LimitTypes.RECOVERY);
            }

            return 0;
        }
    }
}
