/*
 * Throws a character in an arc toward a target, either as one rigidbody (Play) or as a ragdoll
 * pushed from its root part (PlayRagdoll). Both launch modes record and turn off animation, tell
 * sibling components that physics has started, and apply one push sized by CalculateForce for the
 * chosen apex height. FixedUpdate then watches the pushed body. Once it sleeps or barely moves
 * over a sampling window, FixedUpdate calls Stop if autoStop is set and raises DeactivateEvent.
 * Stop removes the ragdoll, restores the kinematic and animation states recorded at the first
 * play, and tells the components that physics has ended.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UnityEngine;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/PhysicsComponent")]
    public sealed class PhysicsComponent : ComponentBase
    {
        public event DefaultHandler DeactivateEvent;

        /// <summary>
        /// Compared with a sum of squared per-sample displacements in FixedUpdate, not with a
        /// distance.
        /// </summary>
        public float deactivateThreshold = 0.1f;
        public bool autoStop = true;
        public bool adjustTransform = false;
        public bool showGUIInEditor = true;

        public bool syncDirection = false;

        /// <summary>
        /// Mass given to the whole-body rigidbody, and the mass term in CalculateForce for both
        /// launch modes.
        /// </summary>
        public float totalMass = 80.0f;
        /// <summary>
        /// Passed, along with maxForce, to each part's ConnectToParent when the ragdoll is built.
        /// </summary>
        public float resistence = 15.0f;
        public float maxForce = 85.0f;

        /// <summary>
        /// The first entry with no parent part and a rigidbody is the part PlayRagdoll pushes.
        /// </summary>
        public List<RagdollPart> partList = new List<RagdollPart>();

        /// <summary>
        /// Together with the two fields below, holds states that Stop restores; they are recorded
        /// only when a play starts from idle.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private bool m_LastAnimationEnabled = false;
        private bool m_LastAnimatorEnabled = true;
        private bool m_LastIsKinematic = false;

        /// <summary>
        /// True from PreparePhysics until Stop; gates FixedUpdate and the OnPhysicsDisabled calls.
        /// </summary>
        private bool m_IsPlaying = false;
        private Rigidbody m_RootRigidbody = null;
        private Vector3 m_LastPartPosition = Vector3.zero;
        /// <summary>
        /// Squared displacements of the watched body, one per recording step, at most 20.
        /// </summary>
        private Queue<float> m_OffsetQueue = new Queue<float>();

        private Animator m_Animator = null;

        private bool m_RagdollState = false;

        public bool activeRagdoll
        {
            get { return m_RagdollState; }
            set { ActiveRagdoll(value); }
        }
        public bool playing
        {
            get { return m_IsPlaying; }
        }

        /// <summary>
        /// Returns false without a rigidbody. The kinematic state is saved only on the first play,
        /// so a repeated call keeps the original. Velocities are zeroed so the push alone sets the
        /// launch.
        /// </summary>
        public bool Play(Vector3 target, float height)
        {
            if (rigidbody == null)
                return false;

            if (!m_IsPlaying)
                m_LastIsKinematic = rigidbody.isKinematic;
            PreparePhysics();

            m_OffsetQueue.Clear();
            m_RootRigidbody = rigidbody;
            m_LastPartPosition = m_RootRigidbody.transform.position;
            rigidbody.mass = totalMass;
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            rigidbody.isKinematic = true;
            rigidbody.isKinematic = false;
            Vector3 force = CalculateForce(
                target - transform.position, height, totalMass);
            m_RootRigidbody.AddForce(force);

            return true;
        }
        /// <summary>
        /// Returns false when no root part exists. The whole-body rigidbody, if there is one, is
        /// made kinematic so only the ragdoll parts move, and the push goes to the root part's
        /// body.
        /// </summary>
        public bool PlayRagdoll(Vector3 target, float height)
        {
            RagdollPart rootPart = null;
            for (int i = 0; i < partList.Count; ++i)
            {
                RagdollPart part = partList[i];
                if (part != null && part.parentPart == null && part.isRigidbody)
                {
                    rootPart = partList[i];
                    break;
                }
            }

            if (rootPart == null)
                return false;

            if (rigidbody != null)
            {
                if (!m_IsPlaying)
                    m_LastIsKinematic = rigidbody.isKinematic;
                rigidbody.isKinematic = true;
            }

            PreparePhysics();
            activeRagdoll = true;
            m_OffsetQueue.Clear();
            m_RootRigidbody = rootPart.rigidbody;
            m_LastPartPosition = rootPart.bone.position;
            Vector3 force = CalculateForce(
                target - transform.position, height, totalMass);
            rootPart.rigidbody.AddForce(force);

            return true;
        }
        /// <summary>
        /// ShutdownPhysics notifies components only while m_IsPlaying is still true, so the flag is
        /// cleared after it; a Stop while idle restores the saved states without notifying.
        /// </summary>
        public void Stop()
        {
            activeRagdoll = false;
            ShutdownPhysics();
            m_IsPlaying = false;
            m_RootRigidbody = null;
            m_LastPartPosition = Vector3.zero;
            m_OffsetQueue.Clear();
        }

        protected override void Start()
        {
            base.Start();

            // Initial kinematic state, used if Stop runs before any play.
            if (rigidbody != null)
                m_LastIsKinematic = rigidbody.isKinematic;

            m_Animator = GetComponent<Animator>();
        }
        void FixedUpdate()
        {
            if (m_RootRigidbody == null || !m_IsPlaying)
                return;

            // A sleeping body counts as settled at once.
            if(m_RootRigidbody.IsSleeping())
            {
                if (autoStop)
                    Stop();

                if (DeactivateEvent != null)
                    DeactivateEvent();
            }
            else
            {
                // Turns the object to face the body's velocity.
                if (syncDirection)
                    transform.rotation = Quaternion.LookRotation(
                        m_RootRigidbody.velocity, Vector3.up);

                // The first 20 steps only record samples. Once 20 are held, a step drops the
                // oldest and sums the remaining 19 without recording, and the next step records
                // again, so later steps alternate. m_LastPartPosition is not moved on a check
                // step, so the next sample covers two steps of motion.
                if (m_OffsetQueue.Count < 20)
                {
                    m_OffsetQueue.Enqueue((m_RootRigidbody.transform.position - m_LastPartPosition).sqrMagnitude);
                    m_LastPartPosition = m_RootRigidbody.transform.position;
                    return;
                }

                m_OffsetQueue.Dequeue();
                float totalOffset = 0.0f;
                foreach(float offset in m_OffsetQueue)
                    totalOffset += offset;

                // Below threshold, DeactivateEvent fires; without autoStop the play continues and
                // the event can fire again on later checks.
                if (totalOffset < deactivateThreshold)
                {
                    if (autoStop)
                        Stop();

                    if (DeactivateEvent != null)
                        DeactivateEvent();
                }
            }
        }

        /// <summary>
        /// No-op when the state is unchanged, so parts are built or removed once per transition.
        /// </summary>
        private void ActiveRagdoll(bool isEnable)
        {
            if (m_RagdollState == isEnable)
                return;

            m_RagdollState = isEnable;

            if (m_RagdollState)
            {
                CreateRagdoll();
            }
            else
            {
                RemoveRagdoll();
            }
        }
        /// <summary>
        /// Destroys each part's joint, rigidbody and collider and resets the part's position and
        /// rotation; null entries are skipped.
        /// </summary>
        private void RemoveRagdoll()
        {
            for (int i = 0; i < partList.Count; ++i)
            {
                RagdollPart part = partList[i];
                if (part == null)
                    continue;

                if(part.joint != null)
                    CoreUtility.Destroy(part.joint);

                if(part.rigidbody != null)
                    CoreUtility.Destroy(part.rigidbody);

                if(part.collider != null)
                    CoreUtility.Destroy(part.collider);

                part.ResetPosition();
                part.ResetRotation();
            }
        }
        /// <summary>
        /// Adds colliders to parts flagged for them and connects rigidbody parts to their parents
        /// with the resistance and force limits.
        /// </summary>
        private void CreateRagdoll()
        {
            foreach (RagdollPart part in partList)
            {
                if (part != null && part.isCollider)
                {
                    part.AddCollider();
                }

                if (part != null && part.isRigidbody)
                {
                    part.ConnectToParent(resistence, maxForce);
                }
            }
        }

        /// <summary>
        /// The part list takes the source's part references, not copies; a source of another type
        /// is ignored.
        /// </summary>
        public override void Copy(ComponentBase srcComponent)
        {
            PhysicsComponent copyComp = srcComponent as PhysicsComponent;
            if (copyComp == null)
                return;

            this.autoStop = copyComp.autoStop;
            this.deactivateThreshold = copyComp.deactivateThreshold;
            this.totalMass = copyComp.totalMass;
            this.resistence = copyComp.resistence;
            this.maxForce = copyComp.maxForce;
            this.partList.Clear();
            this.partList.AddRange(copyComp.partList);
        }

        /// <summary>
        /// Physics is stopped before a skin swap rebuilds the hierarchy the parts belong to.
        /// </summary>
        internal override void OnPreSkinChanged(GameObject newSkinObject)
        {
            base.OnPreSkinChanged(newSkinObject);

            Stop();
        }

        private Vector3 CalculateForce(Vector3 offset, float height, float mass)
        {
            // g * t * v = m * v / t
            // g * t = a
            // g * t * m = m * a

            // 2 * h = (g * t) * t
            // 2 * h / g = t * t
            // sqrt(2 * h / g) = t

            // g * sqrt(2 * h / g) = a

            float physicsGrivaty = -Physics.gravity.y;
            // With g = 9.81 and height 1, t is about 0.45 s to fall from the apex, a is about 4.43
            // as the rising speed, and s is about 0.90 as the whole flight time.
            float t = Mathf.Sqrt(2 * height / physicsGrivaty);
            float a = physicsGrivaty * t;

            float s = 2 * t;

            // s = offset
            // 步子用力的大小
            float f1 = physicsGrivaty + a * mass / Time.fixedDeltaTime;
            // 保持步数大小不变
            float len = offset.magnitude / s;
            // 前进用力的大小
            float f2 = len / Time.fixedDeltaTime * mass;

            return Vector3.up * f1 + offset.normalized * f2;
        }

        /// <summary>
        /// Records animation and Animator enabled states so ShutdownPhysics can restore them; a
        /// play started while playing keeps the states recorded by the first.
        /// </summary>
        private void PreparePhysics()
        {
            bool wasPlaying = m_IsPlaying;
            m_IsPlaying = true;
            // Each sibling component is told that physics started; MovementComponent disables
            // itself here.
            foreach (ComponentBase component in components)
                component.OnPhysicsEnabled();

            if (animation != null)
            {
                if (!wasPlaying)
                    m_LastAnimationEnabled = animation.enabled;
                animation.enabled = false;
            }
            if (m_Animator != null)
            {
                if (!wasPlaying)
                    m_LastAnimatorEnabled = m_Animator.enabled;
                m_Animator.enabled = false;
            }
        }
        private void ShutdownPhysics()
        {
            // Restores the states saved when play started from idle.
            if (rigidbody != null)
                rigidbody.isKinematic = m_LastIsKinematic;

            if (animation != null)
                animation.enabled = m_LastAnimationEnabled;

            if (m_Animator != null)
                m_Animator.enabled = m_LastAnimatorEnabled;
            // MovementComponent re-enables itself on this call.
            for (int i = 0; m_IsPlaying && i < components.Count; ++i)
                components[i].OnPhysicsDisabled();
        }
    }
}
