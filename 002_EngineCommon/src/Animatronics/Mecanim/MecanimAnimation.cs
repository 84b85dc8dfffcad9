/*
 * Concrete AnimationBase over the engine's Animator. Initialize requires a
 * RuntimeAnimatorController, reuses the target's Animator or adds one, assigns the controller and
 * avatar, and marks the object initialized. Update and LateUpdate do nothing because the Animator
 * advances itself. The parameter methods forward their hashed ids straight to the Animator, and
 * Shutdown disables it rather than removing it.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Assistant;

namespace EngineCommon.Animatronics.Mecanim
{
    /// <summary>
    /// Drives the engine's Animator with the controller and avatar it is given; parameters are
    /// the Animator's own.
    /// </summary>
    public class MecanimAnimation : AnimationBase
    {
        protected Animator m_Animator = null;

        public override bool Initialize(GameObject target, object controller, object avatar)
        {
            // The base call fails for a null target; stopping here keeps the GetComponent call
            // below from being reached with null.
            if (!base.Initialize(target, controller, avatar))
                return false;

            RuntimeAnimatorController animatorController = controller as RuntimeAnimatorController;
            // A null controller, or one of another type, fails here with an error logged, and
            // m_IsInit stays false.
            if (animatorController == null)
            {
                DebugHelper.LogError("Mecanim: You must set the animator controller to controller.");
                return false;
            }

            // An existing Animator is reused, so any of its settings other than controller, avatar
            // and enabled are kept.
            m_Animator = target.GetComponent<Animator>();
            if (m_Animator == null)
                m_Animator = target.AddComponent<Animator>();

            m_Animator.runtimeAnimatorController = animatorController;
            // An avatar that is not an Avatar becomes null.
            m_Animator.avatar = avatar as Avatar;
            m_Animator.enabled = true;
            m_IsInit = true;
            return true;
        }

        public override bool Shutdown()
        {
            // With m_IsInit false, EventDispatcher ignores stage events and stops counting loops.
            // The Animator is only disabled, so a later Initialize can enable it again.
            m_IsInit = false;
            if (m_Animator != null)
                m_Animator.enabled = false;
            return true;
        }

        public override void Update() { }

        public override void LateUpdate() { }

        /// <summary>
        /// Puts the Animator back to its default states.
        /// </summary>
        public override void Reset(int layer, List<int> keepParams)
        {
            // Rebind resets every layer, whatever layer and keepParams are passed in.
            if (m_Animator != null)
                m_Animator.Rebind();
        }

        public override int GetLayerCount()
        {
            // Before an Animator exists this returns 0, so loops over the layers do nothing.
            return m_Animator != null ? m_Animator.layerCount : 0;
        }

        public override bool IsTransitionSrc(int layer, AnimationClip clip)
        {
            // The clip is not consulted; the result is true whenever the layer is in a transition.
            return m_Animator != null && layer < GetLayerCount() && m_Animator.IsInTransition(layer);
        }

        /// <summary>
        /// These methods have no null check, so they throw NullReferenceException before a
        /// successful Initialize. The ids are hashes such as those from StringToHash.
        /// </summary>
        public override void SetFloat(int id, float val) { m_Animator.SetFloat(id, val); }
        public override float GetFloat(int id) { return m_Animator.GetFloat(id); }
        public override void SetBool(int id, bool val) { m_Animator.SetBool(id, val); }
        public override bool GetBool(int id) { return m_Animator.GetBool(id); }
        public override void SetInteger(int id, int val) { m_Animator.SetInteger(id, val); }
        public override int GetInteger(int id) { return m_Animator.GetInteger(id); }
    }
}
