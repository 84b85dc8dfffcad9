/*
 * Abstract base that keeps the target object, per-layer transition flags, current and next state
 * info, and two transition events for subclasses to raise. The expected order is Initialize, which
 * stores the target, then the subclass's own setup, which sets m_IsInit, then PostInitialize,
 * which sizes the per-layer arrays from GetLayerCount. Subclasses fill those arrays and call
 * TouchBeginTransition and TouchEndTransition. Readers such as EventDispatcher check IsInit and
 * then query state info by layer.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;

namespace EngineCommon.Animatronics
{
    /// <summary>
    /// An animation implementation driven by AnimationComponent: layered states, typed parameters
    /// looked up by hash, and a begin and end event for every state transition.
    /// </summary>
    public abstract class AnimationBase
    {
        protected GameObject m_Target = null;
        /// <summary>
        /// Nothing in this class sets this to true; a subclass sets it once its own setup succeeds,
        /// and IsInit reports it.
        /// </summary>
        protected bool m_IsInit = false;

        /// <summary>
        /// Per layer, sized by PostInitialize from GetLayerCount.
        /// </summary>
        protected bool[] m_Transitioning = new bool[0];
        /// <summary>
        /// Indexed by layer. These arrays are empty until PostInitialize runs, so reading any layer
        /// before then throws IndexOutOfRangeException.
        /// </summary>
        protected AnimationStateInfo[] m_CurrentStateInfo = new AnimationStateInfo[0];
        protected AnimationStateInfo[] m_NextStateInfo = new AnimationStateInfo[0];

        public event Param1Handler<AnimEventArgs> BeginTransitionEvent;
        public event Param1Handler<AnimEventArgs> EndTransitionEvent;

        public virtual bool Initialize(GameObject target, object controller, object avatar)
        {
            m_Target = target;
            // Only the target is checked here; checking the controller and avatar is left to the
            // subclasses.
            return target != null;
        }

        public virtual void PostInitialize()
        {
            // Call this only after the subclass setup has succeeded, because GetLayerCount must
            // already be valid. Each call replaces all three arrays, so any state info gathered
            // earlier is lost.
            int count = GetLayerCount();
            m_Transitioning = new bool[count];
            m_CurrentStateInfo = new AnimationStateInfo[count];
            m_NextStateInfo = new AnimationStateInfo[count];
        }

        public abstract bool Shutdown();
        public abstract void Update();
        public abstract void LateUpdate();
        public abstract void Reset(int layer, List<int> keepParams);
        public abstract int GetLayerCount();
        public abstract bool IsTransitionSrc(int layer, AnimationClip clip);

        public abstract void SetFloat(int id, float val);
        public abstract float GetFloat(int id);
        public abstract void SetBool(int id, bool val);
        public abstract bool GetBool(int id);
        public abstract void SetInteger(int id, int val);
        public abstract int GetInteger(int id);

        internal virtual void OnActiveChanged(bool active) { }

        internal virtual void OnAnimationSetChanged(AnimationClip[] clips) { }

        public bool IsInit()
        {
            return m_IsInit;
        }

        public virtual int StringToHash(string name)
        {
            return Animator.StringToHash(name);
        }

        public AnimationStateInfo GetCurrentStateInfo(int layer)
        {
            // There is no bounds check; the layer must lie between 0 and one less than the count
            // PostInitialize used.
            return m_CurrentStateInfo[layer];
        }

        public AnimationStateInfo GetNextStateInfo(int layer)
        {
            return m_NextStateInfo[layer];
        }

        protected void TouchBeginTransition(AnimEventArgs args)
        {
            // The null check matters: raising an event that has no subscribers would throw
            // NullReferenceException.
            if (BeginTransitionEvent != null)
                BeginTransitionEvent(args);
        }

        protected void TouchEndTransition(AnimEventArgs args)
        {
            if (EndTransitionEvent != null)
                EndTransitionEvent(args);
        }
    }
}
