/*
 * Drives a GameObject's animation through one of two interchangeable back ends, Simanim (clips
 * from a library asset) or Mecanim (avatar plus animator controller), and turns the back end's
 * fade, loop and stage notifications into C# events. Awake builds the back end and hashes the
 * fixed parameter names with it. Start post-initializes the back end and wires up the
 * EventDispatcher. Update advances the back end and rebuilds it when the inspector mode changes,
 * and LateUpdate finishes the frame before the dispatcher polls. Callers steer playback by writing
 * parameters such as AnimId, BlendId and Speed, and PlaySkill and StopSkill only write AnimId.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;

using EngineCommon;
using EngineCommon.Assistant;
using EngineCommon.Animatronics;
using EngineCommon.Animatronics.Mecanim;
using EngineCommon.Animatronics.Simanim;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/AnimationComponent")]
    public class AnimationComponent : ComponentBase
    {
        /// <summary>
        /// Selects the per-layer event masks set in ApplyFilterMode; None also stops the dispatcher
        /// from being polled at all.
        /// </summary>
        [SerializeField]
        protected EventFilterMode m_EventFilterMode = EventFilterMode.Normal;
        [SerializeField]
        protected AnimationImplement m_AnimImplMode = AnimationImplement.Simanim;
        /// <summary>
        /// Mode the current back end was built with; Update compares it with m_AnimImplMode to
        /// detect an inspector switch and rebuild.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected AnimationImplement m_LastAnimImplMode = AnimationImplement.Simanim;
        [SerializeField]
        protected SimanimLibraryAsset m_SimanimLibraryAsset = null;
        [SerializeField]
        protected Avatar m_MacanimAvatar = null;
        [SerializeField]
        protected RuntimeAnimatorController m_MacanimController = null;

        /// <summary>
        /// Active back end, null until CreateAnimImpl assigns one. The parameter properties below
        /// forward to it directly, so they need it to exist.
        /// </summary>
        [NonSerialized]
        protected AnimationBase m_AnimImpl = null;
        [SerializeField]
        private bool m_DebugMessage = false;

        /// <summary>
        /// Parameter ids come from the back end's StringToHash in BindAnimImpl; they stay 0 until
        /// then and are recomputed whenever the back end is rebuilt.
        /// </summary>
        protected int m_GroupIdHash = 0;
        protected int m_AnimIdHash = 0;
        protected int m_BlendIdHash = 0;
        protected int m_SpeedHash = 0;
        protected int m_HeightHash = 0;
        protected int m_PitchHash = 0;
        protected int m_RidingHash = 0;

        /// <summary>
        /// Polled after the back end each LateUpdate; it raises fade, loop and stage callbacks per
        /// layer, filtered by the masks set in ApplyFilterMode.
        /// </summary>
        protected EventDispatcher m_EventDispatcher = new EventDispatcher();

        /// <summary>
        /// 动画淡入开始事件
        /// </summary>
        public event Param1Handler<AnimationEventArgs> BeginEvent;
        /// <summary>
        /// 动画淡入结束事件
        /// </summary>
        public event Param1Handler<AnimationEventArgs> EndEvent;
        /// <summary>
        /// 动画淡出开始事件
        /// </summary>
        public event Param1Handler<AnimationEventArgs> ImmeBeginEvent;
        /// <summary>
        /// 动画淡出结束事件
        /// </summary>
        public event Param1Handler<AnimationEventArgs> ImmeEndEvent;
        /// <summary>
        /// 动画循环事件
        /// </summary>
        public event Param1Handler<AnimationEventArgs> LoopEvent;
        /// <summary>
        /// 动画阶段事件(为阶段触发阶段性事件)
        /// </summary>
        public event Param1Handler<AnimationEventArgs> StateEvent;

        public void PlaySkill(int animId)
        {
            // Once this request starts fading in on layer 1, OnAnimFadeInBegin writes -1 back to
            // AnimId.
            this.AnimId = animId;
        }

        public void StopSkill()
        {
            this.AnimId = 0;
        }

        /// <summary>
        /// 强制刷新动画(如果有必要)
        /// </summary>
        public void ForceApply()
        {
            // Runs the same back-end Update, LateUpdate and dispatcher poll that a frame would, so
            // parameter writes take effect and events fire immediately; an uninitialized back end
            // is skipped.
            if (m_AnimImpl != null && m_AnimImpl.IsInit())
            {
                m_AnimImpl.Update();
                m_AnimImpl.LateUpdate();
            }
            if (m_EventDispatcher != null && m_EventFilterMode != EventFilterMode.None)
            {
                m_EventDispatcher.Update();
            }
        }

        /// <summary>
        /// 重置动画组件
        /// </summary>
        public void ResetAnimation()
        {
            // -1 is passed through unchanged as the layer argument of the back end's Reset.
            this.ResetAnimation(-1);
        }

        /// <summary>
        /// 重置动画组件
        /// </summary>
        /// <param name="layer">指定层重置</param>
        public void ResetAnimation(int layer)
        {
            if (m_AnimImpl != null)
            {
                // The GroupId hash goes to Reset in a one-element list alongside the layer.
                m_AnimImpl.Reset(layer, new List<int>
                {
                    m_GroupIdHash,
                });
            }
        }

        /// <summary>
        /// 变更动画集
        /// </summary>
        public void ChangeAnimationSet(AnimationClip[] clips)
        {
            // Broadcasts to every ComponentBase on this GameObject, this one included; its own
            // override forwards the clips to the back end.
            ComponentBase[] compoents = gameObject.GetComponents<ComponentBase>();
            foreach (var component in compoents)
            {
                component.OnAnimationSetChanged(clips);
            }
        }

        /// <summary>
        /// Each property reads or writes one named parameter through the hash computed in
        /// BindAnimImpl.
        /// </summary>
        public int GroupId { get { return m_AnimImpl.GetInteger(m_GroupIdHash); } set { m_AnimImpl.SetInteger(m_GroupIdHash, value); } }
        public int AnimId { get { return m_AnimImpl.GetInteger(m_AnimIdHash); } set { m_AnimImpl.SetInteger(m_AnimIdHash, value); } }
        public int BlendId { get { return m_AnimImpl.GetInteger(m_BlendIdHash); } set { m_AnimImpl.SetInteger(m_BlendIdHash, value); } }
        public float Speed { get { return m_AnimImpl.GetFloat(m_SpeedHash); } set { m_AnimImpl.SetFloat(m_SpeedHash, value); } }
        public float Height { get { return m_AnimImpl.GetFloat(m_HeightHash); } set { m_AnimImpl.SetFloat(m_HeightHash, value); } }
        public float Pitch { get { return m_AnimImpl.GetFloat(m_PitchHash); } set { m_AnimImpl.SetFloat(m_PitchHash, value); } }
        public bool Riding { get { return m_AnimImpl.GetBool(m_RidingHash); } set { m_AnimImpl.SetBool(m_RidingHash, value); } }
        /// <summary>
        /// Setting the mode re-applies the layer masks immediately rather than waiting for a frame.
        /// </summary>
        public EventFilterMode eventFilterMode { get { return m_EventFilterMode; } set { m_EventFilterMode = value; ApplyFilterMode(value); } }

        protected override void Awake()
        {
            base.Awake();
            // The built-in Animation and Animator components are switched off; the back end
            // created below drives the object instead.
            if (animation != null) { animation.enabled = false; }
            Animator animator = GetComponent<Animator>();
            if (animator != null) { animator.enabled = false; }

            // Syncing the last mode first makes CreateAnimImpl see no change, so the startup build
            // logs no switch message.
            m_LastAnimImplMode = m_AnimImplMode;
            // Hashing and dispatcher binding happen only when creation and Initialize both
            // succeeded.
            if (CreateAnimImpl(m_AnimImplMode))
            {
                BindAnimImpl();
            }
        }

        protected override void Start()
        {
            // PostInitialize runs only on a back end whose initialization succeeded.
            if (m_AnimImpl.IsInit())
            {
                m_AnimImpl.PostInitialize();
            }
            ApplyFilterMode(m_EventFilterMode);

            // The dispatcher records AnimId and BlendId with each event; OnAnimFadeInBegin reads
            // the recorded AnimId back from args.collectParams. These rely on the hashes bound in
            // Awake.
            m_EventDispatcher.AddCollectParam(m_AnimIdHash, ParamType.Int);
            m_EventDispatcher.AddCollectParam(m_BlendIdHash, ParamType.Int);
            m_EventDispatcher.FadeinBeginEvent += OnAnimFadeInBegin;
            m_EventDispatcher.FadeinEndEvent += OnAnimFadeInEnd;
            m_EventDispatcher.FadeoutBeginEvent += OnAnimFadeOutBegin;
            m_EventDispatcher.FadeoutEndEvent += OnAnimFadeOutEnd;
            m_EventDispatcher.LoopEvent += OnAnimLoop;
            m_EventDispatcher.StatgEvent += OnAnimStage;
        }

        private void Update()
        {
            // Rebuilds when there is no back end or the inspector mode changed: the old one is
            // shut down, then a new one is created, bound and post-initialized here in one step,
            // since Start does not run again.
            if (m_AnimImpl == null || m_AnimImplMode != m_LastAnimImplMode)
            {
                if (m_AnimImpl != null)
                {
                    m_AnimImpl.Shutdown();
                    m_AnimImpl = null;
                }

                // When creation leaves no back end at all, Update returns early and the next frame
                // tries again.
                if (!CreateAnimImpl(m_AnimImplMode)) { return; }
                BindAnimImpl();
                m_AnimImpl.PostInitialize();
            }

            if (m_AnimImpl != null)
            {
                m_AnimImpl.Update();
            }
        }

        private void LateUpdate()
        {
            // The back end finishes its frame before the dispatcher polls, so events reflect this
            // frame's state; with filter mode None the dispatcher is not polled.
            if (m_AnimImpl != null) m_AnimImpl.LateUpdate();
            if (m_EventDispatcher != null && m_EventFilterMode != EventFilterMode.None) m_EventDispatcher.Update();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            // The enabled state is passed through so the back end can react to the component being
            // disabled or enabled.
            if (m_AnimImpl != null) m_AnimImpl.OnActiveChanged(false);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_AnimImpl != null) m_AnimImpl.OnActiveChanged(true);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Handlers are removed before the dispatcher shuts down; afterwards the null
            // dispatcher and back end make LateUpdate, ForceApply and TouchStageEvent do nothing.
            m_EventDispatcher.FadeinBeginEvent -= OnAnimFadeInBegin;
            m_EventDispatcher.FadeinEndEvent -= OnAnimFadeInEnd;
            m_EventDispatcher.FadeoutBeginEvent -= OnAnimFadeOutBegin;
            m_EventDispatcher.FadeoutEndEvent -= OnAnimFadeOutEnd;
            m_EventDispatcher.LoopEvent -= OnAnimLoop;
            m_EventDispatcher.StatgEvent -= OnAnimStage;
            m_EventDispatcher.Shutdown();
            m_EventDispatcher = null;
            m_AnimImpl = null;
        }

        /// <summary>
        /// 推送动画阶段事件
        /// </summary>
        internal void TouchStageEvent(AnimationEvent evt)
        {
            if (m_EventDispatcher != null)
            {
                // The pushed event comes back through the dispatcher's StatgEvent to OnAnimStage,
                // which raises StateEvent with stage arguments.
                m_EventDispatcher.PushStageEvent(evt);
            }
        }

        /// <summary>
        /// 动画渐入开始
        /// </summary>
        protected virtual void OnAnimFadeInBegin(DispatcherEventArgs args)
        {
            // On layer 1, AnimId is cleared to -1 only when the AnimId recorded with this fade is
            // missing or still equals the current one. For example, recorded 5 and current 5 gives
            // -1, but if a caller has since set 7, the 7 stays.
            if (args.layer == 1)
            {
                ParamValue value;
                if (!args.collectParams.TryGetValue(m_AnimIdHash, out value) || value.intValue == this.AnimId)
                {
                    m_AnimImpl.SetInteger(m_AnimIdHash, -1);
                }
            }
            // A zero-length fade-in on layer 2 resets BlendId to 0.
            if (args.length == 0f && args.layer == 2)
            {
                m_AnimImpl.SetInteger(m_BlendIdHash, 0);
            }
            if (m_DebugMessage && args.layer == 1)
            {
                AnimationEventArgs eventArgs = CreateEventArgs(args);
                DebugHelper.LogWarning("淡入开始: " + eventArgs.animId + " Unit:" + args.unitTime + " Time:" + Time.time);
            }
            // The dispatcher's fade-in begin is surfaced as ImmeBeginEvent.
            if (this.ImmeBeginEvent != null)
            {
                this.ImmeBeginEvent(CreateEventArgs(args));
            }
        }

        /// <summary>
        /// 动画渐入完成
        /// </summary>
        protected virtual void OnAnimFadeInEnd(DispatcherEventArgs args)
        {
            if (m_DebugMessage && args.layer == 1)
            {
                AnimationEventArgs eventArgs = CreateEventArgs(args);
                DebugHelper.LogWarning("淡入结束: " + eventArgs.animId + " Unit:" + args.unitTime + " Time:" + Time.time);
            }
            // The dispatcher's fade-in end is surfaced as BeginEvent.
            if (this.BeginEvent != null)
            {
                this.BeginEvent(CreateEventArgs(args));
            }
        }

        /// <summary>
        /// 动画渐出开始
        /// </summary>
        protected virtual void OnAnimFadeOutBegin(DispatcherEventArgs args)
        {
            if (m_DebugMessage && args.layer == 1)
            {
                AnimationEventArgs eventArgs = CreateEventArgs(args);
                DebugHelper.LogWarning("淡出开始: " + eventArgs.animId + " Unit:" + args.unitTime + " Time:" + Time.time);
            }
            // The dispatcher's fade-out begin is surfaced as ImmeEndEvent.
            if (this.ImmeEndEvent != null)
            {
                this.ImmeEndEvent(CreateEventArgs(args));
            }
        }

        /// <summary>
        /// 动画渐出完成
        /// </summary>
        protected virtual void OnAnimFadeOutEnd(DispatcherEventArgs args)
        {
            if (m_DebugMessage && args.layer == 1)
            {
                AnimationEventArgs eventArgs = CreateEventArgs(args);
                DebugHelper.LogWarning("淡出结束: " + eventArgs.animId + " Unit:" + args.unitTime + " Time:" + Time.time);
            }
            // The dispatcher's fade-out end is surfaced as EndEvent.
            if (this.EndEvent != null)
            {
                this.EndEvent(CreateEventArgs(args));
            }
        }

        /// <summary>
        /// 动画循环触发
        /// </summary>
        protected virtual void OnAnimLoop(DispatcherEventArgs args)
        {
            // Loop events get no debug log and use ordinary, non-stage arguments.
            if (this.LoopEvent != null)
            {
                this.LoopEvent(CreateEventArgs(args));
            }
        }

        /// <summary>
        /// 动画阶段触发
        /// </summary>
        protected virtual void OnAnimStage(DispatcherEventArgs args)
        {
            if (m_DebugMessage && args.layer == 1)
            {
                AnimationEventArgs eventArgs = CreateEventArgs(args);
                // args.value.intValue carries the stage number shown in the log.
                DebugHelper.LogWarning("阶段事件: " + eventArgs.animId + " Stage:" + args.value.intValue + " Unit:" + args.unitTime + " Time:" + Time.time);
            }
            if (this.StateEvent != null)
            {
                // Only stage events are built with the stage flag set.
                this.StateEvent(CreateStageEventArgs(args));
            }
        }

        #region Helper function

        /// <summary>
        /// 构建动画事件参数
        /// </summary>
        private AnimationEventArgs CreateEventArgs(DispatcherEventArgs args)
        {
            // Passes the AnimId and BlendId hashes, matching the parameters recorded in Start;
            // false marks a non-stage event.
            return new AnimationEventArgs(args, m_AnimIdHash, m_BlendIdHash, false);
        }

        /// <summary>
        /// 构建动画阶段事件参数
        /// </summary>
        private AnimationEventArgs CreateStageEventArgs(DispatcherEventArgs args)
        {
            return new AnimationEventArgs(args, m_AnimIdHash, m_BlendIdHash, true);
        }

        /// <summary>
        /// Hashes the parameter names with the current implementation and binds the event
        /// dispatcher to it.
        /// </summary>
        private void BindAnimImpl()
        {
            // Hashes come from the back end itself, so they must be recomputed whenever it
            // changes; the dispatcher is then pointed at the same back end.
            m_GroupIdHash = m_AnimImpl.StringToHash("GroupId");
            m_AnimIdHash = m_AnimImpl.StringToHash("AnimId");
            m_BlendIdHash = m_AnimImpl.StringToHash("BlendId");
            m_SpeedHash = m_AnimImpl.StringToHash("Speed");
            m_HeightHash = m_AnimImpl.StringToHash("Height");
            m_PitchHash = m_AnimImpl.StringToHash("Pitch");
            m_RidingHash = m_AnimImpl.StringToHash("Riding");
            m_EventDispatcher.Initialize(m_AnimImpl);
        }

        /// <summary>
        /// 创建动画系统实现
        /// </summary>
        /// <param name="animImplMode">动画系统类型</param>
        private bool CreateAnimImpl(AnimationImplement animImplMode)
        {
            // changed only decides the success log. The last mode is synced before creation, so
            // Update's mode check does not retry a failed build by itself.
            bool changed = m_LastAnimImplMode != m_AnimImplMode;
            m_LastAnimImplMode = m_AnimImplMode;

            object avatar = null;
            object param = null;

            // The case is chosen from the m_AnimImplMode field. Simanim gets the library from its
            // asset (null when none is assigned) and no avatar; Mecanim gets both the avatar and
            // the controller.
            switch (m_AnimImplMode)
            {
                case AnimationImplement.Simanim:
                    param = m_SimanimLibraryAsset != null ? m_SimanimLibraryAsset.library : null;
                    m_AnimImpl = new SimanimAnimation();
                    break;  //简易版动画系统，使用准备好的AniamtionClip动画
                case AnimationImplement.Mecanim:
                    avatar = m_MacanimAvatar;
                    param = m_MacanimController;
                    m_AnimImpl = new MecanimAnimation();
                    break;
            }

            // A mode matching neither case leaves m_AnimImpl as it was, which is null on the calls
            // from Awake and from Update's rebuild.
            if (m_AnimImpl == null)
            {
                DebugHelper.LogError("Animation implement is null, animation will disable.");
                return false;
            }
            if (!m_AnimImpl.Initialize(gameObject, param, avatar))
            {
                return false;
            }
            if (changed) DebugHelper.Log("Switching animation implement success.");
            return true;
        }

        /// <summary>
        /// 激活或关闭整体阶段
        /// </summary>
        private void ApplyFilterMode(EventFilterMode eventFilterMode)
        {
            // Layers 0, 1 and 2 each get a mask. None silences all three, Simple enables only
            // layer 1, Normal also gives layer 2 the Basis mask, and Full enables every layer.
            m_EventFilterMode = eventFilterMode;
            switch (eventFilterMode)
            {
                case EventFilterMode.None:
                    m_EventDispatcher.SetLayerEventType(0, EventFilterMask.None);
                    m_EventDispatcher.SetLayerEventType(1, EventFilterMask.None);
                    m_EventDispatcher.SetLayerEventType(2, EventFilterMask.None);
                    break;
                case EventFilterMode.Simple:
                    m_EventDispatcher.SetLayerEventType(0, EventFilterMask.None);
                    m_EventDispatcher.SetLayerEventType(1, EventFilterMask.All);
                    m_EventDispatcher.SetLayerEventType(2, EventFilterMask.None);
                    break;
                case EventFilterMode.Normal:
                    m_EventDispatcher.SetLayerEventType(0, EventFilterMask.None);
                    m_EventDispatcher.SetLayerEventType(1, EventFilterMask.All);
                    m_EventDispatcher.SetLayerEventType(2, EventFilterMask.Basis);
                    break;
                case EventFilterMode.Full:
                    m_EventDispatcher.SetLayerEventType(0, EventFilterMask.All);
                    m_EventDispatcher.SetLayerEventType(1, EventFilterMask.All);
                    m_EventDispatcher.SetLayerEventType(2, EventFilterMask.All);
                    break;
            }
        }

        internal override void OnAnimationSetChanged(AnimationClip[] clips)
        {
            // Reached through ChangeAnimationSet; until the back end is initialized the clips are
            // dropped with a warning.
            if (m_AnimImpl != null && m_AnimImpl.IsInit())
            {
                m_AnimImpl.OnAnimationSetChanged(clips);
            }
            else
            {
                DebugHelper.LogWarning("Animation set changed failed, because animation is not initialized.");
            }
        }

        #endregion
    }
}
