/*
 * Drives a character over the navigation mesh through a NavMeshAgent that stays off until the
 * first move request. Search and MoveTo both go through PlayMove. When the agent's path status is
 * invalid, PlayMove first drops the object onto the ground layers. If that fails, a Mover tweens
 * the object toward a recovery point and searches the queued target again when the tween
 * completes. Update turns changes in the agent's pending, moving and steering state into path,
 * move and corner events, and pauses while a recovery tween runs. Physics play disables the
 * component, and the end of that play turns it back on.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using EngineCommon.Atomic;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/MovementComponent")]
    public sealed class MovementComponent : ComponentBase
    {
        public event DefaultHandler PathBeginEvent;
        public event DefaultHandler MoveCompletedEvent;
        public event Param1Handler<Vector3[]> PathCompletedEvent;
        public event Param2Handler<Vector3, Vector3> CornerTouchedEvent;

        /// <summary>
        /// Bit flags for walkableMask, one navigation area per bit; NoMask (-1) has every bit set.
        /// </summary>
        public const int NoMask = -1;
        public const int Default = 1 << 0;
        public const int NoWalkable = 1 << 1;
        public const int Jump = 1 << 2;
        public const int River = 1 << 3;
        public const int Bridge = 1 << 4;
        public const int Door = 1 << 5;

        /// <summary>
        /// Tolerance in world units, used by IsReached and IsMoving after the radius or stopping
        /// distance is subtracted.
        /// </summary>
        public float threshold = 0.02f;//destination margin
        /// <summary>
        /// Ground layers for the vertical snapping rays; Awake overwrites this with the Terrain
        /// layer alone.
        /// </summary>
        public LayerMask pickLayers = 0;

        private NavMeshAgent m_NavMeshAgent = null;
        /// <summary>
        /// Scratch output for the agent's Raycast, reused on every call.
        /// </summary>
        private NavMeshHit m_TempHit;
        /// <summary>
        /// Previous-frame values that Update compares against, so events fire only on transitions.
        /// </summary>
        private bool m_LastMoving = false;
        private bool m_LastPathPending = false;
        /// <summary>
        /// Steering target last reported, passed as the first argument of CornerTouchedEvent.
        /// </summary>
        private Vector3 m_LastCorner = Vector3.zero;
        /// <summary>
        /// While this tween is not completed the component is recovering: the agent is off and the
        /// tween writes transform.position directly.
        /// </summary>
        private Mover m_RecoveryMover = new Mover();
        /// <summary>
        /// Destination to search once recovery ends.
        /// </summary>
        private Vector3 m_QueueTarget = Vector3.zero;

        public Vector3 speed {
            get { return m_NavMeshAgent.velocity; }
            set { m_NavMeshAgent.velocity = value; }
        }
        public float maxSpeed {
            get { return m_NavMeshAgent.speed; }
            set { m_NavMeshAgent.speed = value; }
        }
        public float acceleration {
            get { return m_NavMeshAgent.acceleration; }
            set { m_NavMeshAgent.acceleration = value; }
        }
        public float angularSpeed {
            get { return m_NavMeshAgent.angularSpeed; }
            set { m_NavMeshAgent.angularSpeed = value; }
        }
        public float stoppingDistance {
            get { return m_NavMeshAgent.stoppingDistance; }
            set { m_NavMeshAgent.stoppingDistance = value; }
        }
        public bool autoRepath {
            get { return m_NavMeshAgent.autoRepath; }
            set { m_NavMeshAgent.autoRepath = value; }
        }

        /// <summary>
        /// Setting position turns off the agent's position updates so the agent does not pull the
        /// transform back; PlayMove turns them on again.
        /// </summary>
        public Vector3 position {
            get { return transform.position; }
            set {
                m_NavMeshAgent.updatePosition = false;
                transform.position = value;
            }
        }
        /// <summary>
        /// Yaw in degrees from world forward, clockwise seen from above. Vector3.Angle only gives 0
        /// to 180, so headings with x &lt;= 0 are mirrored: forward (-1,0,0) gives 360 - 90 = 270
        /// and (1,0,0) gives 90, while straight ahead has x = 0 and reads 360, not 0. The setter
        /// resets to world forward and yaws by the value, so setting 90 reads back as 90; it also
        /// stops the agent steering rotation.
        /// </summary>
        public float rotation {
            get {
                if (transform.forward.x <= 0)
                    return 360 - Vector3.Angle(Vector3.forward, transform.forward);
                else
                    return Vector3.Angle(Vector3.forward, transform.forward);
            }
            set {
                m_NavMeshAgent.updateRotation = false;
                transform.forward = Vector3.forward;
                // Rotate takes degrees, so the value is applied as passed in.
                transform.Rotate(Vector3.up, value);
            }
        }
        /// <summary>
        /// Faces a world point and, like rotation, stops the agent's own rotation until the next
        /// PlayMove.
        /// </summary>
        public Vector3 lookAt {
            set {
                m_NavMeshAgent.updateRotation = false;
                transform.LookAt(value);
            }
        }
        public int walkableMask {
            get { return m_NavMeshAgent.walkableMask; }
            set { m_NavMeshAgent.walkableMask = value; }
        }

        /// <summary>
        /// Remaining path distance while moving; -1 marks not moving.
        /// </summary>
        public float percentage {
            get {
                if (moving)
                    return m_NavMeshAgent.remainingDistance;
                else
                    return -1;
            }
        }
        public bool moving {
            get {
                return IsMoving();
            }
        }

        public void Search(Vector3 target)
        {
            PlayMove(target, false);
        }
        public void MoveTo(Vector3 target)
        {
            PlayMove(target, true);
        }

        public void Stop()
        {
            Stop(false);
        }
        /// <summary>
        /// A running recovery tween is ended without searching its queued target. Otherwise an
        /// immediate stop disables the agent, and a normal stop halts and clears the path unless
        /// the path status is invalid. A null agent, before Awake, is ignored.
        /// </summary>
        public void Stop(bool immediately) {
            if (m_NavMeshAgent == null)
                return;

            if (IsRecovering())
            {
                EndRecovery();
            }
            else
            {
                if (m_NavMeshAgent.enabled)
                {
                    if (immediately)
                    {
                        m_NavMeshAgent.enabled = false;
                    }
                    else
                    {
                        if (!IsInStopRegion())
                        {
                            m_NavMeshAgent.Stop(immediately);
                            m_NavMeshAgent.ResetPath();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// False only while a recovery tween runs.
        /// </summary>
        public bool IsValid() {
            if (IsRecovering())
                return false;
            return true;
        }
        /// <summary>
        /// Raycast returns the blocking point when something blocks, so this is true only if the
        /// straight navmesh ray reaches target itself; it is always false while the path status is
        /// invalid.
        /// </summary>
        public bool IsCanReach(Vector3 target)
        {
            if (IsInStopRegion())
                return false;

            return Raycast(target) == target;
        }
        // 是否停止，停止区域中为true
        public bool IsCanMove() {
            return IsInStopRegion();
        }
        /// <summary>
        /// The target counts as reached when the gap left after the agent radius and stopping
        /// distance is under threshold. With radius 0.5, stopping 0.1 and threshold 0.02, a
        /// distance of 0.61 leaves 0.01, so the target is reached.
        /// </summary>
        public bool IsReached(Vector3 target) {
            float distance = Vector3.Distance(transform.position, target);
            if (distance - m_NavMeshAgent.radius - m_NavMeshAgent.stoppingDistance < threshold)
                return true;

            return false;
        }
        /// <summary>
        /// Recovery counts as moving and a pending path counts as moving, while a disabled agent or
        /// one with no path does not. Otherwise movement ends once remaining distance minus
        /// stopping distance falls to threshold.
        /// </summary>
        public bool IsMoving() {
            if (IsRecovering())
                return true;

            if (!m_NavMeshAgent.enabled)
                return false;

            if (m_NavMeshAgent.pathPending)
                return true;

            if (!m_NavMeshAgent.hasPath)
                return false;

            if (m_NavMeshAgent.remainingDistance - stoppingDistance <= threshold)
                return false;

            return true;
        }
        /// <summary>
        /// Returns the farthest point toward pos that the agent reaches in a straight line on the
        /// mesh, or the current position when the path status is invalid.
        /// </summary>
        public Vector3 ValidPos(Vector3 pos) {
            if (IsInStopRegion())
                return position;

            return Raycast(pos);
        }

        protected override void Awake() {
          	pickLayers = 1 << LayerMask.NameToLayer("Terrain");//设置地表

            base.Awake();

            // Found on Awake, so the owner can read the agent's speeds right after adding this.
            m_NavMeshAgent = gameObject.GetComponent<NavMeshAgent>();
            if (m_NavMeshAgent == null)
                m_NavMeshAgent = gameObject.AddComponent<NavMeshAgent>();
        }
        protected override void Start() {
            base.Start();

            // Left off until PlayMove turns it on.
            m_NavMeshAgent.enabled = false;
        }
        void Update()
        {
            // Events pause during recovery, while the tween drives the transform.
            if (!m_RecoveryMover.isCompleted)
                return;

            // Pending turned on: a path request started.
            if (!m_LastPathPending && m_NavMeshAgent.pathPending != m_LastPathPending)
            {
				if (PathBeginEvent != null)
					PathBeginEvent();

				m_LastPathPending = true;
                m_LastCorner = m_NavMeshAgent.steeringTarget;
            }
            // Pending turned off: the path is computed and its corners are reported.
            if (m_LastPathPending && m_NavMeshAgent.pathPending != m_LastPathPending)
            {
				if (PathCompletedEvent != null)
					PathCompletedEvent(m_NavMeshAgent.path.corners);

                m_LastPathPending = false;
                m_LastCorner = m_NavMeshAgent.steeringTarget;
            }

			bool moving = this.moving;
			// MoveCompletedEvent fires only on the moving-to-stopped edge; starting to move only
			// records the state.
			if (moving != m_LastMoving)
			{
				if (m_LastMoving)
				{
					if (MoveCompletedEvent != null)
						MoveCompletedEvent();
				}

				m_LastMoving = moving;
			}

			if (moving)
			{
				// A change of steering target means the previous corner was passed, so the pair is
				// reported and the new corner becomes the reference.
				if (!m_NavMeshAgent.pathPending && m_LastCorner != m_NavMeshAgent.steeringTarget)
				{
					if (CornerTouchedEvent != null)
						CornerTouchedEvent(m_LastCorner, m_NavMeshAgent.steeringTarget);

					m_LastCorner = m_NavMeshAgent.steeringTarget;
				}
			}
        }
        protected override void OnDisable()
        {
            base.OnDisable();
            // Disables the agent at once; this also runs when physics play disables this
            // component.
            Stop(true);
        }

        /// <summary>
        /// With raycast true (MoveTo), the destination is trimmed to where a straight navmesh ray
        /// from the agent stops. With raycast false (Search), the target is passed unchanged and
        /// pathfinding routes around obstacles.
        /// </summary>
        private void PlayMove(Vector3 target, bool raycast)
        {
            if (m_NavMeshAgent == null)
                return;

            // A new request during recovery restarts the tween toward the new target; the old
            // handlers are cleared first so they do not stack.
            if(IsRecovering())
            {
                m_RecoveryMover.ClearEvent();
                BeginRecovery(target);
                return;
            }

            if (!m_NavMeshAgent.enabled)
                m_NavMeshAgent.enabled = true;

            if (IsInStopRegion())
            {
                // Casts from 100 units above the current spot, down twice the origin height onto
                // pickLayers, and drops the object onto the first hit to reach valid ground.
                Ray upRay = new Ray(new Vector3(position.x, position.y + 100.0f, position.z), Vector3.down);
                RaycastHit upHit;
                if(Physics.Raycast(upRay, out upHit, upRay.origin.y * 2.0f, pickLayers))
                {
                    position = upHit.point;
                }

                // Still invalid after snapping, so the recovery tween takes over.
                if (IsInStopRegion())
                {
                    BeginRecovery(target);
                    return;
                }
            }

            // Setting position or rotation switched these off; the agent must steer the transform
            // again for the new path.
            if (!m_NavMeshAgent.updatePosition)
                m_NavMeshAgent.updatePosition = true;
            if (!m_NavMeshAgent.updateRotation)
                m_NavMeshAgent.updateRotation = true;

            if (raycast)
            {
                m_NavMeshAgent.SetDestination(Raycast(target));
            }
            else
            {
                m_NavMeshAgent.SetDestination(target);
            }
        }

        private bool IsRecovering()
        {
            return !m_RecoveryMover.isCompleted;
        }
        /// <summary>
        /// Turns the agent off and tweens at maxSpeed from the current position toward
        /// FindRecoveryTarget's point, dropped onto the ground from height 100. The object is
        /// turned to face the target. The update handler copies the tween position into the
        /// transform each step, and the completion handler searches m_QueueTarget.
        /// </summary>
        private void BeginRecovery(Vector3 target)
        {
            m_QueueTarget = target;
            m_NavMeshAgent.enabled = false;
            m_RecoveryMover.speed = maxSpeed;
            m_RecoveryMover.position = transform.position;
            Vector3 recoveryTarget = FindRecoveryTarget(target);
            Ray downRay = new Ray(new Vector3(recoveryTarget.x, 100.0f, recoveryTarget.z), -Vector3.up);
            RaycastHit downHit;
            if (Physics.Raycast(downRay, out downHit, downRay.origin.y * 2.0f, pickLayers))
            {
                m_RecoveryMover.target = downHit.point;
            }
            else
            {
                m_RecoveryMover.target = recoveryTarget;
            }
            transform.forward = (target - transform.position).normalized;
            m_RecoveryMover.CompletedEvent += delegate(Animer animer)
            {
                animer.ClearEvent();
                if (animer.isCompleted)
                {
                    Search(m_QueueTarget);
                }
            };
            m_RecoveryMover.UpdateEvent += delegate(Atom atom)
            {
                Mover mover = atom as Mover;
                transform.position = mover.position;
            };
            m_RecoveryMover.Play();
        }
        private void EndRecovery()
        {
            EndRecovery(true);
        }
        /// <summary>
        /// Clearing events before Complete keeps the completion handler from searching; only a
        /// stoped value of false searches the queued target.
        /// </summary>
        private void EndRecovery(bool stoped)
        {
            m_RecoveryMover.ClearEvent();
            m_RecoveryMover.Complete();
            if (!stoped)
            {
                Search(m_QueueTarget);
            }
        }
        /// <summary>
        /// Moves the transform to pos to test it, and keeps the current position if pos is itself
        /// invalid. Otherwise a navmesh ray from pos back toward the old position finds where valid
        /// ground stops. If the ray reaches the old position, within about 0.03 units, pos is used;
        /// otherwise that boundary point is used.
        /// </summary>
        private Vector3 FindRecoveryTarget(Vector3 pos)
        {
            Vector3 oldPos = position;
            position = pos;
            if (IsInStopRegion())
            {
                position = oldPos;
                return position;
            }
            else
            {
                Vector3 retarget = Raycast(oldPos);
                position = oldPos;
                if ((retarget - position).sqrMagnitude < 0.001f)
                    return pos;

                return retarget;
            }
        }

        /// <summary>
        /// An invalid path status marks the stop region; the agent is switched on only to read the
        /// status and is then put back as it was.
        /// </summary>
        private bool IsInStopRegion()
        {
            bool enabled = m_NavMeshAgent.enabled;
            if (!enabled)
                m_NavMeshAgent.enabled = true;

            NavMeshPathStatus status = m_NavMeshAgent.pathStatus;

            if (!enabled)
                m_NavMeshAgent.enabled = enabled;

            if (status == NavMeshPathStatus.PathInvalid)
                return true;

            return false;
        }
        //检查是否可以行走到目的地
        private Vector3 Raycast(Vector3 target)
        {
            // The agent's Raycast needs an enabled agent, so the agent is enabled only for the
            // call; the result is the blocking point, or target itself when nothing blocks.
            bool enabled = m_NavMeshAgent.enabled;
            if (!enabled)
                m_NavMeshAgent.enabled = true;

            bool hit = m_NavMeshAgent.Raycast(target, out m_TempHit);

            if (!enabled)
                m_NavMeshAgent.enabled = enabled;

            if (hit)
                return m_TempHit.position;

            return target;
        }

        /// <summary>
        /// Physics play disables this component, which runs the immediate stop in OnDisable; the
        /// end of play turns the component back on.
        /// </summary>
        internal override void OnPhysicsEnabled()
        {
            this.enabled = false;
        }
        internal override void OnPhysicsDisabled()
        {
            this.enabled = true;
        }
    }
}
