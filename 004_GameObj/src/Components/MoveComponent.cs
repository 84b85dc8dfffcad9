/*
 * Drives a creature's movement through an engine MovementComponent and reports move requests and
 * outcomes to an IMoveListenner. Normal moves pass CanMove, set MOVE, record the target, and set
 * speed, acceleration, turn rate and stopping distance before starting the engine. FastMove forces
 * a skill displacement in state FAST_MOVE, which blocks normal moves until it ends. Update is
 * meant to run each frame: it copies the engine position into the creature while moving and, once
 * the engine stops, settles arrival or failure and resets to NONE. Both collaborators are held
 * through weak references.
 */
using System;
using CoreSystem.Basis;
using EngineCommon.Components;
using GameObj.Configs;
using UnityEngine;
using GameObj.Interfaces;

namespace GameObj.Components
{
    /// <summary>
    /// State values stored in moveType; only NONE, MOVE and FAST_MOVE are assigned here.
    /// </summary>
    public class MoveTypes
    {
        public const byte NONE = 0;
        //原速随意移动
        public const byte MOVE = 1;
        //技能位移中
        public const byte FAST_MOVE = 4;
        //最大移动状态
        public const byte MAX = 5;
    }
    public class MoveComponent
    {
        /// <summary>
        /// Weak references, so this component does not keep the engine movement or the listener
        /// alive. The getters return null once the referenced object is gone or after OnDestroy
        /// clears the field.
        /// </summary>
        private WeakReference engineMovement;
        private byte moveType;
        protected int moveSeqID = 0;
        private Vector3 targetPos = new Vector3();
        private WeakReference listenner;
        public bool TargetCantArrive = false;
        /// <summary>
        /// Defaults that Init replaces with the engine's own values. Normal moves reapply them
        /// because FastMove overwrites the engine's acceleration and turn rate.
        /// </summary>
        private float acceleration = 50f;
        private float angular = 720f;

        public MoveComponent(MovementComponent movement, IMoveListenner listenner)
        {
            EngineMovement = movement;
            Listenner = listenner;
        }
        /// <summary>
        /// Target of the last normal move. Neither FastMove overload changes it, and
        /// IsArriveDestPos and Update compare against it.
        /// </summary>
        public Vector3 LastMoveTargetPos { get { return targetPos; } }
        public bool PosDirty { get; set; }

        public MovementComponent EngineMovement
        {
            get { return engineMovement == null ? null : (MovementComponent)engineMovement.Target; }
            set
            {
                if (value == null)
                {
                    engineMovement = null;
                }
                else
                {
                    engineMovement = new WeakReference(value);
                }
            }
        }

        public IMoveListenner Listenner
        {
            get { return (listenner == null) ? null : (IMoveListenner)listenner.Target; }
            set
            {
                if (value == null)
                {
                    listenner = null;
                }
                else
                {
                    listenner = new WeakReference(value);
                }
            }
        }

        /// <summary>
        /// Must run before the first move so the saved acceleration and angular speed come from the
        /// engine instead of the field defaults.
        /// </summary>
        public bool Init(Creature creature)
        {
            acceleration = EngineMovement.acceleration;
            angular = EngineMovement.angularSpeed;
            return true;
        }

        /// <summary>
        /// Starts the engine with Search(target), while the other normal moves call MoveTo.
        /// </summary>
        public bool Move(Creature creature, Vector3 target, float stopDistance)
        {
            if (!CanMove(creature))
            {
                return false;
            }
            TargetCantArrive = false;
            targetPos = target;
            moveType = MoveTypes.MOVE;
            creature.DataDirection = target - creature.DataPosition;
            creature.Animation.Speed = (float)creature.DataSpeed;
            EngineMovement.maxSpeed = (float)creature.DataSpeed;
            EngineMovement.acceleration = acceleration;
            EngineMovement.angularSpeed = angular;
            // Stopping distance is at least 0.1: 0.05 becomes 0.1 and 1.5 stays 1.5. The listener
            // still receives the unclamped stopDistance.
            EngineMovement.stoppingDistance = stopDistance > 0.1f ? stopDistance : 0.1f;
            EngineMovement.Search(target);
            if (Listenner != null)
            {
                Listenner.OnRequestMove(creature, EngineMovement.maxSpeed, target, stopDistance);
            }
            return true;
        }

        /// <summary>
        /// Moves distance units along the creature's facing from its current Pos. It zeroes engine
        /// velocity first and reports a fixed 0.1 stopping distance.
        /// </summary>
        public bool MoveForward(Creature creature, float distance)
        {
            if (!CanMove(creature))
            {
                return false;
            }
            moveType = MoveTypes.MOVE;
            TargetCantArrive = false;
            float ratio = (float)creature.DataSpeed;
            creature.Animation.Speed = ratio;
            EngineMovement.maxSpeed = ratio;
            EngineMovement.speed = Vector3.zero;
            EngineMovement.acceleration = acceleration;
            EngineMovement.angularSpeed = angular;
            EngineMovement.stoppingDistance = 0.1f;
            Vector3 origPos = creature.Pos;
            Vector3 target = origPos + creature.Direction.normalized * distance;
            targetPos = target;
            EngineMovement.MoveTo(target);
            if (Listenner != null)
            {
                Listenner.OnRequestMoveForward(creature, EngineMovement.maxSpeed, target, 0.1f);
            }
            return true;
        }
        public bool MoveForward(Creature creature, Vector3 target, float stopDistance)
        {
            if (!CanMove(creature))
            {
                return false;
            }
            TargetCantArrive = false;
            targetPos = target;
            moveType = MoveTypes.MOVE;
            creature.DataDirection = target - creature.DataPosition;
            creature.Animation.Speed = (float)creature.DataSpeed;
            EngineMovement.maxSpeed = (float)creature.DataSpeed;
            EngineMovement.acceleration = acceleration;
            EngineMovement.angularSpeed = angular;
            EngineMovement.stoppingDistance = stopDistance > 0.1f ? stopDistance : 0.1f;
            EngineMovement.MoveTo(target);
            if (Listenner != null)
            {
                Listenner.OnRequestMoveForward(creature, EngineMovement.maxSpeed, target, stopDistance);
            }
            return true;
        }

        /// <summary>
        /// Like the MoveForward overload with a target, but at twice DataSpeed for both animation
        /// and engine, and reported through OnRequestMove.
        /// </summary>
        public bool DblSpeedMove(Creature creature, Vector3 target, float stopDistance)
        {
            if (!CanMove(creature))
            {
                return false;
            }
            TargetCantArrive = false;
            targetPos = target;
            moveType = MoveTypes.MOVE;
            creature.DataDirection = target - creature.DataPosition;
            creature.Animation.Speed = (float)creature.DataSpeed * 2f;
            EngineMovement.maxSpeed = (float)creature.DataSpeed * 2f;
            EngineMovement.acceleration = acceleration;
            EngineMovement.angularSpeed = angular;
            EngineMovement.stoppingDistance = stopDistance > 0.1f ? stopDistance : 0.1f;
            EngineMovement.MoveTo(target);
            if (Listenner != null)
            {
                Listenner.OnRequestMove(creature, EngineMovement.maxSpeed, target, stopDistance);
            }
            return true;
        }

        /// <summary>
        /// Creatures that do not need sync can always move. Others are blocked by an active MOVE
        /// limit or an unfinished FAST_MOVE.
        /// </summary>
        public bool CanMove(Creature creature)
        {
            if (!creature.NeedSync())
            {
                return true;
            }
            if (creature.HasLimit(LimitTypes.MOVE))
            {
                return false;
            }
            if (moveType == MoveTypes.FAST_MOVE)
            {
                return false;
            }
            return true;
        }

        //取消移动,如果主动取消和尝试取消(尝试取消不成功时)调用
        public bool CancelMove(Creature creature)
        {
            // An idle component counts as cancelled, with no listener callback.
            if (moveType == MoveTypes.NONE)
            {
                return true;
            }
            moveType = MoveTypes.NONE;
            creature.Animation.Speed = 0f;
            EngineMovement.Stop(true);
            PosDirty = false;
            if (Listenner != null)
            {
                Listenner.OnMoveCancel(creature, EngineMovement.position);
            }
            return true;
        }

        /// <summary>
        /// Same reset as CancelMove but returns nothing. OnDestroy uses it before dropping its
        /// references.
        /// </summary>
        public void ForceCancelMove(Creature creature)
        {
            if (moveType == MoveTypes.NONE)
            {
                return;
            }
            moveType = MoveTypes.NONE;
            creature.Animation.Speed = 0f;
            PosDirty = false;
            EngineMovement.Stop(true);
            if (Listenner != null)
            {
                Listenner.OnMoveCancel(creature, EngineMovement.position);
            }
        }

        /// <summary>
        /// Teleports by setting the engine position directly, without changing moveType.
        /// </summary>
        public bool Transmit(Creature creature, Vector3 target)
        {
            if (!CanMove(creature))
            {
                return false;
            }
            EngineMovement.position = target;
            return true;
        }

        /// <summary>
        /// Skill displacement that skips CanMove and overrides any current move, so time must be
        /// positive. Distance 6 over time 0.5 gives max speed 12 and acceleration 1200, so the move
        /// reaches full speed almost at once. Turning is disabled unless turnDirection sets lookAt.
        /// </summary>
        public Vector3 FastMove(Creature creature, Vector3 dir, float time, float distance, bool turnDirection)
        {
            EngineMovement.Stop(true);
            moveType = MoveTypes.FAST_MOVE;
            TargetCantArrive = false;
            float ratio = distance / time;
            creature.Animation.Speed = 0f;
            EngineMovement.maxSpeed = ratio;
            EngineMovement.acceleration = ratio * 100;
            EngineMovement.angularSpeed = 0f;
            EngineMovement.stoppingDistance = 0.1f;
            // Flattens dir so the displacement stays horizontal. GetCanMovePos then adjusts the
            // end point, and the adjusted point is returned.
            dir.y = 0f;
            Vector3 origPos = creature.Pos;
            Vector3 target = origPos + dir.normalized * distance;
            target = creature.GetCanMovePos(target);
            if (turnDirection)
                EngineMovement.lookAt = target;
            EngineMovement.MoveTo(target);
            return target;
        }

        /// <summary>
        /// Same as the other FastMove, but speed comes from the distance to the adjusted target.
        /// The parameter shadows the targetPos field, so the field keeps its value.
        /// </summary>
        public void FastMove(Creature creature, Vector3 targetPos, float time, bool turnDirection)
        {
            EngineMovement.Stop(true);
            moveType = MoveTypes.FAST_MOVE;
            TargetCantArrive = false;
            targetPos = creature.GetCanMovePos(targetPos);
            float distance = Vector3.Distance(creature.Pos, targetPos);
            float ratio = distance / time;
            creature.Animation.Speed = 0f;
            EngineMovement.maxSpeed = ratio;
            EngineMovement.acceleration = ratio * 100;
            EngineMovement.angularSpeed = 0f;
            EngineMovement.stoppingDistance = 0.1f;
            if (turnDirection)
                EngineMovement.lookAt = targetPos;
            EngineMovement.MoveTo(targetPos);
        }

        /// <summary>
        /// True only while in a move state and while the engine reports moving.
        /// </summary>
        public bool IsMoving()
        {
            return moveType != MoveTypes.NONE && EngineMovement.moving;
        }

        public bool IsArriveDestPos()
        {
            return EngineMovement.IsReached(targetPos);
        }

        public void LookAt(Vector3 targetPos)
        {
            EngineMovement.lookAt = targetPos;
        }

        /// <summary>
        /// While the engine moves, its position is mirrored into DataPosition. Once it stops, a
        /// MOVE checks arrival against targetPos and reports complete or cannot-arrive, while a
        /// FAST_MOVE ends with no callback. Either way the state then resets to NONE.
        /// </summary>
        public void Update(Creature creature)
        {
            if (moveType == MoveTypes.NONE)
            {
                return;
            }
            if (!EngineMovement.moving)
            {
                if (moveType == MoveTypes.MOVE)
                {
                    // Listenner is read once into a local because each getter call dereferences
                    // the weak reference.
                    IMoveListenner moveListenner = Listenner;
                    if (!IsArriveDestPos())
                    {
                        TargetCantArrive = true;
                        creature.ClearMoveTarget();
                        // Listenner is null-checked here, as in the other methods.
                        if (moveListenner != null)
                        {
                            moveListenner.OnMoveCannotArrive();
                        }
                    }
                    else if (moveListenner != null)
                    {
                        moveListenner.OnMoveComplete();
                    }
                }
                moveType = MoveTypes.NONE;
                creature.Animation.Speed = 0f;
                EngineMovement.Stop();
                PosDirty = false;
            }
            else
            {
                creature.DataPosition = EngineMovement.position;
            }
        }

        /// <summary>
        /// Cancels first, while the engine reference is still set, then drops both weak references.
        /// </summary>
        internal void OnDestroy(Creature creature)
        {
            ForceCancelMove(creature);
            listenner = null;
            engineMovement = null;
        }
    }
}
