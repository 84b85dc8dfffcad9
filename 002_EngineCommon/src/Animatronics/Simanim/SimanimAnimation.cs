/*
 * Drives a layered animation state machine on Unity's legacy Animation component, using a cloned
 * SimanimLibrary of layers, states, transitions and typed parameters. Initialize clones the
 * library and wraps its parameters, then PostInitialize builds per-layer runtime state and enters
 * each layer's default state; OnAnimationSetChanged swaps the clip set and, once post-initialized,
 * rebuilds motion lengths and restarts the playing motions. Every LateUpdate each layer advances
 * its normalized time, tests the outgoing transitions against the parameters and cross-fades clip
 * weights. State changes go through UpdateTransitionToState, which also publishes the current and
 * next state info and the per-layer transitioning flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Assistant;
using CoreSystem.Basis;

namespace EngineCommon.Animatronics.Simanim
{
    /// <summary>
    /// Runtime animation backend that plays clips and blend trees from a state-machine library,
    /// with layer index mapping directly to the Unity AnimationState layer.
    /// </summary>
    [Serializable]
    public class SimanimAnimation : AnimationBase
    {
        /// <summary>
        /// Id value treated as unset for states, motions and condition parameters; SetupLayerData
        /// also uses it to detect a missing default state.
        /// </summary>
        protected const int invalidId = 0;
        /// <summary>
        /// Set once PostInitialize has run; it keeps layer setup from running twice and tells
        /// CloneAnimationData whether there is state data to rebuild.
        /// </summary>
        protected bool m_IsPostInit = false;

        /// <summary>
        /// Private clone of the library passed as controller, so changes to lengths, default ids
        /// and generated clip data do not touch the shared asset.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected SimanimLibrary m_SimanimData = null;
        /// <summary>
        /// Runtime playback state per layer, keyed by layer index and filled by SetupLayerData.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected Map<int, SimanimStateInfo> m_StateInfoMap = new Map<int, SimanimStateInfo>();
        /// <summary>
        /// Live parameter values, one per library parameter, searched linearly by id by the
        /// getters, setters and TestTransition.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected List<ParamData> m_Parameters = new List<ParamData>();

        /// <summary>
        /// Legacy Animation component found or added on the target; it stays disabled until
        /// OnAnimationSetChanged supplies clips.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected Animation animation = null;

        /// <summary>
        /// Pairs an AnimationState with its short name so motions can be looked up by either form;
        /// for a state named "Hero@Run" the short name is "Run" and the full name stays "Hero@Run".
        /// </summary>
        private struct ClipStateInfo
        {
            public string name;
            public string fullName;
            public AnimationState state;

            public ClipStateInfo(AnimationState state)
            {
                this.state = state;
                this.fullName = state.name;
                // LastIndexOf takes the text after the final '@', so "A@B@Run" gives "Run"; with
                // no '@' both names are equal.
                var index = this.fullName.LastIndexOf('@');
                if (index >= 0)
                {
                    this.name = this.fullName.Substring(index + 1);
                }
                else
                {
                    this.name = this.fullName;
                }
            }
        }

        /// <summary>
        /// Lookup cache for GetAnimationState; it is rebuilt whenever its count differs from the
        /// component's clip count and is cleared when the clip set changes.
        /// </summary>
        private List<ClipStateInfo> m_CacheClipState = new List<ClipStateInfo>();

        /// <summary>
        /// Returns false, logging an error, when the base fails or the controller is null or not a
        /// SimanimLibrary; the Animation component may already have been added to the target at
        /// that point.
        /// </summary>
        public override bool Initialize(GameObject target, object controller, object avatar)
        {
            if (!base.Initialize(target, controller, avatar))
            {
                return false;
            }

            animation = target.GetComponent<Animation>();
            if (animation == null)
            {
                animation = target.AddComponent<Animation>();
            }

            if (controller == null)
            {
                DebugHelper.LogError("Simanim: You must set the simanim library to controller.");
                return false;
            }

            m_SimanimData = controller as SimanimLibrary;
            if (m_SimanimData == null)
            {
                DebugHelper.LogError("Simanim: Controller is not simanim library.");
                return false;
            }

            // 克隆一份简码数据，防止影响原来的数据
            var simanimData = new SimanimLibrary();
            // Clone copies the source library into the fresh instance so the later edits to states
            // and motions stay local to this object.
            simanimData.Clone(m_SimanimData);
            m_SimanimData = simanimData;

            //  初始化参数数据
            foreach (var parameter in m_SimanimData.parameters)
            {
                m_Parameters.Add(new ParamData(parameter));
            }

            // Marked initialized before any clips exist; layer setup waits for PostInitialize.
            m_IsInit = true;

            // Kept off here and switched on in OnAnimationSetChanged after the clips have been
            // installed.
            animation.enabled = false;

            return true;
        }

        /// <summary>
        /// Runs once; SetupLayerData enters each layer's default state, which needs the clips
        /// already present for motion lengths to be known.
        /// </summary>
        public override void PostInitialize()
        {
            if (m_IsPostInit)
            {
                return;
            }

            m_IsPostInit = true;

            base.PostInitialize();

            for (var i = 0; i < m_SimanimData.layers.Count; ++i)
            {
                SetupLayerData(m_SimanimData.layers[i]);
            }
        }

        /// <summary>
        /// Clearing the library makes GetLayerCount return 0 and CheckSystemValid fail, so later
        /// updates and parameter calls do nothing.
        /// </summary>
        public override bool Shutdown()
        {
            m_IsInit = false;
            animation.enabled = false;

            m_SimanimData = null;

            return true;
        }

        /// <summary>
        /// All per-frame work happens in LateUpdate; this override only checks initialization.
        /// </summary>
        public override void Update()
        {
            if (!IsInit())
            {
                return;
            }
        }

        /// <summary>
        /// Advances each layer in index order after the regular updates of the frame.
        /// </summary>
        public override void LateUpdate()
        {
            if (!IsInit())
            {
                return;
            }

            for (var i = 0; i < GetLayerCount(); ++i)
            {
                var layerData = m_SimanimData.layers[i];
                UpdateLayer(layerData);
            }
        }

        /// <summary>
        /// A layer of -1 resets every layer to its default state, any other value resets that layer
        /// only; afterwards every parameter whose id is not in keepParams is reset, whichever
        /// layers were chosen.
        /// </summary>
        public override void Reset(int layer, List<int> keepParams)
        {
            if (layer == -1)
            {
                for (var i = 0; i < GetLayerCount(); ++i)
                {
                    ResetLayer(i);
                }
            }
            else
            {
                ResetLayer(layer);
            }

            // 重置数值，除了指定的
            foreach (var param in m_Parameters)
            {
                // Contains is a linear scan of keepParams for each parameter.
                if (!keepParams.Contains(param.id))
                {
                    param.value.Reset();
                }
            }
        }

        //  返回层数
        public override int GetLayerCount()
        {
            if (m_SimanimData == null)
            {
                return 0;
            }

            return m_SimanimData.layers.Count;
        }

        //  是否是转换源（只针对一个AnimationClip）
        public override bool IsTransitionSrc(int layer, AnimationClip clip)
        {
            // 满足几个条件:
            // 1. 当前状态是转换中
            // 2. 转换源是ClipData
            // 3. 转换源的animation是clip

            // 条件1
            if (layer >= GetLayerCount() || m_Transitioning[layer] == false)
            {
                return false;
            }

            // 条件2
            var info = GetCurrentStateInfo(layer);
            var layerData = m_SimanimData.layers[layer];
            var state = layerData.GetState(info.stateId);
            // The motion is looked up by its name, so it matches by either the short or the full
            // clip name.
            var animState = state.motion != null ? GetAnimationState(state.motion.name) : null;
            if (animState == null)
            {
                return false;
            }
            if (animState.clip != clip)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// On activation each layer's current motion is played again with no fade; deactivation
        /// needs no work here.
        /// </summary>
        internal override void OnActiveChanged(bool active)
        {
            // 当系统被激活时, 需要继续每一层的动画
            if (active)
            {
                for (var i = 0; i < GetLayerCount(); ++i)
                {
                    SimanimStateInfo stateInfo;
                    if (!m_StateInfoMap.TryGetValue(i, out stateInfo))
                    {
                        continue;
                    }

                    var state = stateInfo.currentState;
                    if (state == null)
                    {
                        continue;
                    }

                    PlayMotion(m_SimanimData.layers[i], state.motion, 0f);
                }
            }
        }

        /// <summary>
        /// The cache is cleared first because the clip set is replaced and old AnimationStates
        /// would otherwise be returned by name.
        /// </summary>
        internal override void OnAnimationSetChanged(AnimationClip[] clips)
        {
            // 清空缓存的数据
            m_CacheClipState.Clear();

            // 关闭动画器
            animation.enabled = false;

            // Apply clip sets
            CloneAnimationData(clips);

            // The default animation culing type in fbx is always based renderer, should change for use simanim
            animation.cullingType = AnimationCullingType.AlwaysAnimate;

            // 重新打开动画器
            animation.enabled = true;

            // The base handler runs last, after the new clips are installed and the component is
            // enabled again.
            base.OnAnimationSetChanged(clips);
        }


        // 复制动画数据
        protected virtual void CloneAnimationData(AnimationClip[] clips)
        {
            // 已经初始化成功后，才需要调用CloneAnimationData, 未成功初始化前，
            // 不需要调用，因为这只是换动画的函数
            if (!IsInit())
            {
                return;
            }

            // 不自动播放
            animation.playAutomatically = false;

            // 所有的动画都会被删除，主要是为了避免一些外漏的动画问题

            // 记录当前的动作
            string currentClip = string.Empty;
            if (animation.clip != null)
            {
                currentClip = animation.clip.name;
            }

            animation.clip = null;

            // 移除所有的动画
            var allClips = new List<AnimationClip>();
            // The clips are gathered into a list first so that removal does not happen while the
            // component is being enumerated.
            foreach (AnimationState state in animation)
            {
                allClips.Add(state.clip);
            }
            foreach (var clip in allClips)
            {
                if (animation.GetClip(clip.name) != null)
                {
                    animation.RemoveClip(clip);
                }
            }

            // 克隆为新的动画, 清空self，不使用原有的
            if (clips == null || clips.Length == 0)
            {
                // With no new clips the removed ones are added back, so the set is rebuilt from
                // its own clips.
                foreach (var clip in allClips)
                {
                    animation.AddClip(clip, clip.name);
                }

                // 赋值现有的
                animation.clip = animation.GetClip(currentClip);
            }
            else
            {
                for (var i = 0; i < clips.Length; ++i)
                {
                    var clip = clips[i];
                    // Null entries in the incoming array are skipped.
                    if (clip == null)
                    {
                        continue;
                    }

                    animation.AddClip(clip, clip.name);
                }

                // 赋值现有的
                animation.clip = animation.GetClip(currentClip);
            }

            // Before PostInitialize no state info exists, so only the clip swap is done.
            if (!m_IsPostInit)
            {
                return;
            }

            // Rebuilding picks up lengths and wrap modes from the new clips, including motions
            // that had length 0 because their clip was not loaded yet.
            foreach (var layer in m_SimanimData.layers)
            {
                BuildStateData(layer.stateMachine);
            }

            // For each layer with a current state the motion in progress is restarted with a 0.1
            // fade: the target of the transition when one is pending, else the current state's
            // motion.
            for (int i = 0, imax = GetLayerCount(); i < imax; ++i)
            {
                SimanimStateInfo stateInfo;
                if (!m_StateInfoMap.TryGetValue(i, out stateInfo) || stateInfo == null || stateInfo.currentState == null)
                {
                    continue;
                }

                var layer = m_SimanimData.layers[i];
                var motion = stateInfo.currentState.motion;
                if (stateInfo.nextState != null)
                {
                    motion = stateInfo.nextState.motion;
                }
                // Stopping first disables the old AnimationState so PlayMotion starts it again
                // from time zero.
                StopMotion(layer, motion);
                PlayMotion(layer, motion, 0.1f);
            }
        }

        // 设置浮点型参数
        public override void SetFloat(int id, float val)
        {
            if (CheckSystemValid())
            {
                for (var i = 0; i < m_Parameters.Count; ++i)
                {
                    var param = m_Parameters[i];
                    if (param.id != id)
                    {
                        continue;
                    }

                    if (param.value.type != ParamType.Float)
                    {
                        ParamSetTypeNotEqual();
                    }

                    param.value.floatValue = val;
                }
            }
        }

        // 获取浮点型参数
        public override float GetFloat(int id)
        {
            if (CheckSystemValid())
            {
                for (var i = 0; i < m_Parameters.Count; ++i)
                {
                    var param = m_Parameters[i];
                    if (param.id != id)
                    {
                        continue;
                    }

                    if (param.value.type != ParamType.Float)
                    {
                        ParamGetTypeNotEqual();
                    }

                    return param.value.floatValue;
                }
            }

            return 0.0f;
        }

        // 设置布尔型参数
        public override void SetBool(int id, bool val)
        {
            if (CheckSystemValid())
            {
                for (var i = 0; i < m_Parameters.Count; ++i)
                {
                    var param = m_Parameters[i];
                    if (param.id != id)
                    {
                        continue;
                    }

                    if (param.value.type != ParamType.Bool)
                    {
                        ParamSetTypeNotEqual();
                    }

                    param.value.boolValue = val;
                }
            }
        }

        // 获取布尔型参数
        public override bool GetBool(int id)
        {
            if (CheckSystemValid())
            {
                for (var i = 0; i < m_Parameters.Count; ++i)
                {
                    var param = m_Parameters[i];
                    if (param.id != id)
                    {
                        continue;
                    }

                    if (param.value.type != ParamType.Bool)
                    {
                        ParamGetTypeNotEqual();
                    }

                    return param.value.boolValue;
                }
            }

            return false;
        }

        // 设置整型参数
        public override void SetInteger(int id, int val)
        {
            if (CheckSystemValid())
            {
                for (var i = 0; i < m_Parameters.Count; ++i)
                {
                    var param = m_Parameters[i];
                    if (param.id != id)
                    {
                        continue;
                    }

                    if (param.value.type != ParamType.Int)
                    {
                        ParamSetTypeNotEqual();
                    }

                    param.value.intValue = val;
                }
            }
        }

        // 获取整型参数
        public override int GetInteger(int id)
        {
            if (CheckSystemValid())
            {
                for (var i = 0; i < m_Parameters.Count; ++i)
                {
                    var param = m_Parameters[i];
                    if (param.id != id)
                    {
                        continue;
                    }

                    if (param.value.type != ParamType.Int)
                    {
                        ParamGetTypeNotEqual();
                    }

                    return param.value.intValue;
                }
            }

            return 0;
        }

        protected void ParamSetTypeNotEqual()
        {
            DebugHelper.LogWarning("Simanim: Set the object's type does not match");
        }

        protected void ParamGetTypeNotEqual()
        {
            DebugHelper.LogWarning("Simanim: Get the object's type does not match");
        }

        /// <summary>
        /// Sends one layer to its default state at once: a running transition is finished first,
        /// then a zero-duration transition from the current state to the default one is begun,
        /// ended and cleared in a single call.
        /// </summary>
        protected virtual void ResetLayer(int layer)
        {
            SimanimStateInfo stateInfo;
            if (!m_StateInfoMap.TryGetValue(layer, out stateInfo) || stateInfo == null)
            {
                return;
            }

            var layerData = m_SimanimData.layers[layer];
            // A layer already in its default state is left alone, so its motion keeps its current
            // time.
            if (layerData.GetDefaultState().id == stateInfo.currentState.id)
            {
                return;
            }

            if (stateInfo.transition != null)
            {
                EndTransition(layerData, stateInfo.transition);
                // When the pending transition has a target, that target becomes the current state
                // so the synthetic transition starts from it.
                stateInfo.currentState = stateInfo.nextState ?? stateInfo.currentState;
                stateInfo.nextState = null;
                stateInfo.transition = null;
            }

            var state = layerData.GetDefaultState();
            var transition = new TransitionData();
            transition.duration = 0.0f;
            transition.offset = 0.0f;
            transition.name = state.name;
            transition.nick = state.name;
            transition.srcStateId = stateInfo.currentState.id;
            transition.dstStateId = layerData.defaultStateId;

            // This sets the next state to the default and marks the layer as transitioning;
            // BeginTransition plays the default motion, EndTransition stops the source motion
            // unless its name matches the next one, and the null call promotes the default to
            // current.
            UpdateTransitionToState(layer, stateInfo, transition);
            BeginTransition(layerData, transition);
            EndTransition(layerData, transition);
            UpdateTransitionToState(layer, stateInfo, null);
        }

        /// <summary>
        /// Logs a warning and returns false when not initialized or after Shutdown has cleared the
        /// library.
        /// </summary>
        protected virtual bool CheckSystemValid()
        {
            if (!IsInit())
            {
                DebugHelper.LogWarning("Simanim system is not initialized.");
                return false;
            }

            if (m_SimanimData == null)
            {
                DebugHelper.LogWarning("Simanim system do not have controller.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Enters a layer's default state and registers its state info; returns false only when no
        /// default can be found.
        /// </summary>
        protected virtual bool SetupLayerData(LayerData layer)
        {
            // 默认动作
            if (layer.defaultStateId == invalidId)
            {
                DebugHelper.LogWarning("Simanim: No default status, the system will set the first one as the default state.");
                // Only the top-level state machine is searched, and the first non-null state
                // becomes the default.
                foreach (var state in layer.stateMachine.states)
                {
                    if (state != null)
                    {
                        // 默认第一个状态
                        layer.defaultStateId = state.id;
                        break;
                    }
                }

                if (layer.defaultStateId == invalidId)
                {
                    DebugHelper.LogError("Simanim: No default status, and can not find any state.");
                    return false;
                }
            }

            // 创建状态数据
            BuildStateData(layer.stateMachine);

            // 设置状态信息
            var stateInfo = new SimanimStateInfo();
            stateInfo.currentState = layer.GetDefaultState();
            stateInfo.nextState = null;
            // Add is keyed by layer.index, which is also the index used by the published state
            // info and the transitioning flags.
            m_StateInfoMap.Add(layer.index, stateInfo);

            // Entry transition into the default state with zero duration; its source id is left
            // unset, so GetState decides whether the current state is replaced.
            var transition = new TransitionData();
            transition.duration = 0.0f;
            transition.offset = 0.0f;
            transition.name = "Entry Transition";
            transition.nick = transition.name;
            transition.dstStateId = layer.defaultStateId;

            UpdateTransitionToState(layer.index, stateInfo, transition);
            BeginTransition(layer, transition);
            // Called without EndTransition: the default motion keeps playing and the null
            // transition promotes a pending next state to current.
            UpdateTransitionToState(layer, stateInfo, null);

            return true;
        }

        /// <summary>
        /// Fills in motion data for every state of a state machine and, recursively, of its nested
        /// state machines.
        /// </summary>
        protected virtual void BuildStateData(StateMachineData stateMachine)
        {
            // 创建状态
            foreach (var state in stateMachine.states)
            {
                if (state.motion is BlendTreeData)
                {
                    BuildBlendTree(state.motion as BlendTreeData);
                }
                else
                {
                    // States without a usable motion get a ClipData named after the state, so a
                    // state called "Idle" plays the clip that resolves to "Idle".
                    if (state.motion == null || state.motion.id == invalidId)
                    {
                        state.motion = CreateClipData(state.name, state.id);
                    }
                    else
                    {
                        // 测试动画是否存在
                        var origclip = GetAnimationClip(state.motion.name);
                        if (origclip != null)
                        {
                            // NOTE: 赋确定的值
                            var clipData = (ClipData)state.motion;
                            // The cast assumes a non-blend-tree motion with a valid id is a
                            // ClipData.
                            clipData.length = origclip.length;
                            clipData.mode = origclip.wrapMode;
                        }
                        else
                        {
                            // 不确定什么时候会被加载出来，先放着
                            state.motion.length = 0.0f;
                        }
                    }
                }
            }

            // 创建子层
            foreach (var subStateMachine in stateMachine.stateMachines)
            {
                BuildStateData(subStateMachine);
            }
        }

        /// <summary>
        /// Resolves the lengths of a blend tree's children and recurses into nested trees; the
        /// tree's length is raised to that of its longest nested tree.
        /// </summary>
        protected virtual void BuildBlendTree(BlendTreeData blendTree)
        {
            // NOTE: 由于系统设定的问题，所以混合树需要创建子节点，否则就会出错 
            if (blendTree.motions.Count == 0)
            {
                // An empty tree gets one child clip named after the tree, with threshold 1.0;
                // nothing is added when the tree has no name.
                var clip = CreateClipData(blendTree.name, blendTree.id);
                if (clip != null)
                {
                    blendTree.motions.Add(clip, 1.0f);
                    blendTree.length = clip.length;
                }

                return;
            }

            // 创建每个子节点的信息
            foreach (var pair in blendTree.motions)
            {
                var motion = pair.Key as ClipData;
                if (motion != null)
                {
                    var clip = GetAnimationClip(motion.name);
                    if (clip != null)
                    {
                        motion.length = clip.length;
                    }
                    else
                    {
                        // 还是有先播动画，后加载FBX的可能
                        motion.length = 0.0f;
                    }
                }
                else
                {
                    // Any child that is not a ClipData is cast to BlendTreeData.
                    var motionBlendTree = (BlendTreeData)pair.Key;
                    BuildBlendTree(motionBlendTree);
                    if (motionBlendTree.length > blendTree.length)
                    {
                        blendTree.length = motionBlendTree.length;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null or empty name; otherwise a ClipData that takes length and wrap
        /// mode from the clip when one resolves, and keeps the constructor defaults when none does.
        /// </summary>
        protected ClipData CreateClipData(string clipName, int id)
        {
            if (clipName == null || clipName == string.Empty)
            {
                return null;
            }

            // 测试动画是否存在
            var clipData = new ClipData(clipName, id);
            var origclip = GetAnimationClip(clipName);
            if (origclip == null)
            {
                return clipData;
            }

            // 复制数据
            clipData.length = origclip.length;
            clipData.mode = origclip.wrapMode;

            return clipData;
        }

        /// <summary>
        /// Runs one layer per frame: inconsistent pending data is cleared, time and transition
        /// conditions are evaluated, and then an active transition's blend weights are advanced.
        /// </summary>
        protected void UpdateLayer(LayerData layer)
        {
            SimanimStateInfo stateInfo;
            if (!m_StateInfoMap.TryGetValue(layer.index, out stateInfo) || stateInfo == null)
            {
                return;
            }

            // A transition without a target, or a target without a transition, is dropped so that
            // both are either set or cleared together.
            if (stateInfo.transition == null || stateInfo.nextState == null)
            {
                stateInfo.transition = null;
                stateInfo.nextState = null;
            }

            // 计算状态的转换条件
            UpdateState(layer, stateInfo);

            if (stateInfo.transition != null)
            {
                //  同时更新转换中的数据
                UpdateTransitioning(layer, stateInfo);
            }
        }

        /// <summary>
        /// Advances the layer's normalized time and starts the first transition whose conditions
        /// pass; during a transition it instead checks the target state's transitions and can
        /// interrupt the running one.
        /// </summary>
        protected virtual void UpdateState(LayerData layer, SimanimStateInfo stateInfo)
        {
            var currentstate = stateInfo.currentState;
            var nextstate = stateInfo.nextState;
            var motion = stateInfo.currentState.motion;
            // A current state with no motion or zero length uses the next state's motion for
            // timing, so a transition out of an empty state runs on the target's clock.
            if (motion == null || motion.length == 0.0f)
            {
                if (stateInfo.nextState != null)
                {
                    motion = stateInfo.nextState.motion;
                }
            }

            // 有动画的情况
            if (motion != null && motion.name != string.Empty && motion.length != 0.0f)
            {
                // Time wraps to 0 instead of clamping: with length 2 s, percentage 0.9 and a 0.3 s
                // frame, time is 1.8 + 0.3 = 2.1, percentage 1.05, which resets to 0.
                var time = stateInfo.percentage * motion.length;
                time = time + Time.deltaTime;
                stateInfo.percentage = time / motion.length;
                if (stateInfo.percentage > 1.0f)
                {
                    stateInfo.percentage = 0.0f;
                }
            }
            else
            {
                // 无动画的情况，直接认为动画已经可以结束了
                stateInfo.percentage = 1.0f;
            }

            // 检查条件
            if (stateInfo.transition == null)
            {
                // Transitions are tested in list order and only the first passing one is taken for
                // this frame.
                for (var i = 0; i < currentstate.transitions.Count; ++i)
                {
                    var transition = currentstate.transitions[i];
                    if (TestTransition(transition, stateInfo.percentage))
                    {
                        // 开转换
                        UpdateTransitionToState(layer.index, stateInfo, transition);
                        BeginTransition(layer, transition);
                        break;
                    }
                }
            }
            else
            {
                if (nextstate != null)
                {
                    for (var i = 0; i < nextstate.transitions.Count; ++i)
                    {
                        var transition = nextstate.transitions[i];
                        if (TestTransition(transition, stateInfo.percentage))
                        {
                            // 旧的要关
                            EndTransition(layer, stateInfo.transition);

                            // 开转换
                            UpdateTransitionToState(layer, stateInfo, transition);
                            BeginTransition(layer, transition);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advances the cross-fade between the current and next state and completes the transition
        /// once the blend reaches 1.
        /// </summary>
        protected virtual void UpdateTransitioning(LayerData layer, SimanimStateInfo stateInfo)
        {
            if (stateInfo.transition == null || stateInfo.currentState == null || stateInfo.nextState == null)
            {
                return;
            }

            // NOTE: 检查是否有动画，没动画，直接认为是动画已经结束
            var currentMotionTime = 0.0f;
            if (stateInfo.currentState.motion != null)
            {
                currentMotionTime = stateInfo.currentState.motion.length;
            }

            // When both motions have zero length the transition completes at once without setting
            // weights or calling EndTransition.
            if (currentMotionTime == 0.0f && stateInfo.nextState != null && stateInfo.nextState.motion != null)
            {
                currentMotionTime = stateInfo.nextState.motion.length;
            }

            if (currentMotionTime == 0.0f)
            {
                // 无动画情况
                stateInfo.percentage = 0.0f;
                stateInfo.transiting = 0.0f;
                stateInfo.currentState = stateInfo.nextState;
                stateInfo.nextState = null;
                stateInfo.transition = null;
                return;
            }

            float transitionPercent = 0.0f;
            if (stateInfo.transition.duration != 0.0f)
            {
                // The duration is a fraction of the motion length: duration 0.25 on a 2 s motion
                // gives 0.5 s; with transiting 0.4 the elapsed time is 0.2, a 0.05 s frame makes
                // it 0.25 and the blend becomes 0.5.
                var transitionDuration = stateInfo.transition.duration * currentMotionTime;
                var transitionTime = stateInfo.transiting * transitionDuration;
                transitionTime += Time.deltaTime;
                transitionPercent = Mathf.Clamp01(transitionTime / transitionDuration);
            }
            else
            {
                // NOTE: 0.999f是修正float精度问题引起的转换结束延迟一帧
                transitionPercent = Mathf.Clamp01(stateInfo.transiting + 0.999f);
            }

            stateInfo.transiting = transitionPercent;

            // 影响动作的权值
            SetMotionWeight(stateInfo.currentState.motion, 1.0f - transitionPercent);
            SetMotionWeight(stateInfo.nextState.motion, transitionPercent);

            // 转换结束返回
            if (transitionPercent >= 1.0f)
            {
                // 终止change
                EndTransition(layer, stateInfo.transition);

                stateInfo.currentState = stateInfo.nextState;
                stateInfo.nextState = null;
                stateInfo.transition = null;
            }
        }

        /// <summary>
        /// Resolves the layer index to its LayerData; the index must be valid for the library's
        /// layer list.
        /// </summary>
        protected virtual void UpdateTransitionToState(int layer, SimanimStateInfo stateInfo, TransitionData transition)
        {
            UpdateTransitionToState(m_SimanimData.layers[layer], stateInfo, transition);
        }

        /// <summary>
        /// With a transition, the current state is taken from its source (when found) and the next
        /// state from its destination (unless both ids are equal); with null, a pending next state
        /// is promoted. Either way time and blend progress restart at 0 and the published state
        /// info is refreshed.
        /// </summary>
        protected virtual void UpdateTransitionToState(LayerData layer, SimanimStateInfo stateInfo, TransitionData transition)
        {
            if (transition == null)
            {
                // 转换完成
                if (stateInfo.transition != null && stateInfo.nextState != null)
                {
                    stateInfo.currentState = stateInfo.nextState;
                    stateInfo.nextState = null;
                }
                else
                {
                    stateInfo.nextState = null;
                }
            }
            else
            {
                var fromstate = layer.GetState(transition.srcStateId);
                if (fromstate != null)
                {
                    stateInfo.currentState = fromstate;
                }

                stateInfo.nextState = null;
                if (transition.srcStateId != transition.dstStateId)
                {
                    stateInfo.nextState = layer.GetState(transition.dstStateId);
                }
            }

            // 状态更新
            stateInfo.percentage = 0.0f;
            stateInfo.transiting = 0.0f;
            stateInfo.transition = transition;

            // 缓存下输出信息
            var currentStateInfo = m_CurrentStateInfo[layer.index];
            var nextStateInfo = m_NextStateInfo[layer.index];
            currentStateInfo.stateId = 0;
            currentStateInfo.unitTime = 0.0f;
            currentStateInfo.loop = false;
            currentStateInfo.length = 0.0f;
            if (stateInfo.currentState != null)
            {
                currentStateInfo.stateId = stateInfo.currentState.id;
                currentStateInfo.unitTime = stateInfo.percentage;
                if (stateInfo.currentState.motion != null)
                {
                    currentStateInfo.loop = stateInfo.currentState.motion.loop;
                    currentStateInfo.length = stateInfo.currentState.motion.length;
                }
            }
            nextStateInfo.stateId = 0;
            nextStateInfo.unitTime = 0.0f;
            nextStateInfo.loop = false;
            nextStateInfo.length = 0.0f;
            if (stateInfo.nextState != null)
            {
                nextStateInfo.stateId = stateInfo.nextState.id;
                nextStateInfo.unitTime = stateInfo.percentage;
                if (stateInfo.nextState.motion != null)
                {
                    nextStateInfo.loop = stateInfo.nextState.motion.loop;
                    nextStateInfo.length = stateInfo.nextState.motion.length;
                }
            }

            // The flag for the layer follows whether a transition is now set, so the null call at
            // the end of a transition clears it.
            m_Transitioning[layer.index] = false;
            if (stateInfo.transition != null)
            {
                m_Transitioning[layer.index] = true;
            }
            m_CurrentStateInfo[layer.index] = currentStateInfo;
            m_NextStateInfo[layer.index] = nextStateInfo;
        }

        /// <summary>
        /// Returns true only when every condition passes; an empty condition list passes at once,
        /// and conditions with an unset id or an unknown parameter are skipped and so count as
        /// passed.
        /// </summary>
        protected bool TestTransition(TransitionData transition, float percentage)
        {
            for (var i = 0; i < transition.conditions.Count; ++i)
            {
                var condition = transition.conditions[i];
                if (condition.method == ConditionMethod.ExitTime)
                {
                    // An exit-time condition passes once the normalized time reaches its
                    // threshold; a threshold of 0.8 fails at 0.79 and passes at 0.8.
                    if (condition.threshold > percentage)
                    {
                        return false;
                    }
                }
                else
                {
                    if (condition.id == invalidId)
                    {
                        continue;
                    }

                    ParamData param = null;
                    for (var p = 0; p < m_Parameters.Count; ++p)
                    {
                        var parameter = m_Parameters[p];
                        if (parameter.id == condition.id)
                        {
                            param = parameter;
                            break;
                        }
                    }

                    if (param == null)
                    {
                        DebugHelper.LogWarning("Simanim: Can not found out parameter: " + condition.name);
                        continue;
                    }

                    // Each comparison case returns false as soon as it fails; an unsupported
                    // method only logs a warning and lets the condition pass.
                    switch (param.value.type)
                    {
                        case ParamType.Bool:
                            {
                                switch (condition.method)
                                {
                                    case ConditionMethod.If:
                                        if (param.value.boolValue != true)
                                        {
                                            return false;
                                        }
                                        break;
                                    case ConditionMethod.IfNot:
                                        if (param.value.boolValue != false)
                                        {
                                            return false;
                                        }
                                        break;
                                    default:
                                        DebugHelper.LogWarning("Simanim: Internal error, Bool only use If and IfNot");
                                        break;
                                }
                            }
                            break;
                        case ParamType.Int:
                            {
                                // The float threshold is truncated for int parameters, so 2.7
                                // compares as 2 and Greater passes for 3 and above.
                                var conditionInt = (int)condition.threshold;
                                var paramInt = param.value.intValue;
                                switch (condition.method)
                                {
                                    case ConditionMethod.Greater:
                                        if (paramInt <= conditionInt)
                                        {
                                            return false;
                                        }
                                        break;
                                    case ConditionMethod.Less:
                                        if (paramInt >= conditionInt)
                                        {
                                            return false;
                                        }
                                        break;
                                    case ConditionMethod.Equals:
                                        if (paramInt != conditionInt)
                                        {
                                            return false;
                                        }
                                        break;
                                    case ConditionMethod.NotEqual:
                                        if (paramInt == conditionInt)
                                        {
                                            return false;
                                        }
                                        break;
                                    case ConditionMethod.If:
                                    case ConditionMethod.IfNot:
                                        DebugHelper.LogWarning("Simanim: Internal error, Int can not use If and IfNot");
                                        break;
                                }
                            }
                            break;
                        case ParamType.Float:
                            {
                                var conditionFloat = condition.threshold;
                                var paramFloat = param.value.floatValue;
                                switch (condition.method)
                                {
                                    case ConditionMethod.Greater:
                                        if (paramFloat <= conditionFloat)
                                        {
                                            return false;
                                        }
                                        break;
                                    case ConditionMethod.Less:
                                        if (paramFloat >= conditionFloat)
                                        {
                                            return false;
                                        }
                                        break;
                                    case ConditionMethod.Equals:
                                        // Float equality is exact, so Equals passes only when the
                                        // stored value is bit-for-bit the threshold.
                                        if (paramFloat != conditionFloat)
                                        {
                                            return false;
                                        }
                                        break;
                                    case ConditionMethod.NotEqual:
                                        if (paramFloat == conditionFloat)
                                        {
                                            return false;
                                        }
                                        break;
                                    case ConditionMethod.If:
                                    case ConditionMethod.IfNot:
                                        DebugHelper.LogWarning("Simanim: Internal error, Float can not use If and IfNot");
                                        break;
                                }
                            }
                            break;
                    }
                }
            }

            return true;
        }

        // 开始转换动画
        protected virtual void BeginTransition(LayerData layer, TransitionData transition)
        {
            m_Transitioning[layer.index] = true;
            var state = layer.GetState(transition.dstStateId);
            if (state.motion == null || state.motion.id == invalidId)
            {
                return;
            }

            // The duration is passed as the fade length; blend weights are then driven by
            // UpdateTransitioning.
            PlayMotion(layer, state.motion, transition.duration);

            TouchBeginTransition(new AnimEventArgs(true, layer.index, transition.srcStateId, transition.dstStateId));
        }

        // 停止转换动画
        protected virtual void EndTransition(LayerData layer, TransitionData transition)
        {
            m_Transitioning[layer.index] = false;
            var state = layer.GetState(transition.srcStateId);
            if (state.motion == null || state.motion.id == invalidId)
            {
                return;
            }

            SimanimStateInfo stateInfo;
            if (m_StateInfoMap.TryGetValue(layer.index, out stateInfo))
            {
                var nextState = stateInfo.nextState;
                if (nextState == null || state.motion.name != nextState.motion.name)
                {
                    StopMotion(layer, state.motion);
                }
            }
            else
            {
                StopMotion(layer, state.motion);
            }

            TouchEndTransition(new AnimEventArgs(false, layer.index, transition.srcStateId, transition.dstStateId));
        }

        /// <summary>
        /// Any motion that is not a ClipData is handled as a blend tree.
        /// </summary>
        protected virtual void PlayMotion(LayerData layer, MotionData motion, float fadeLength)
        {
            var clip = motion as ClipData;
            if (clip != null)
            {
                PlayAnimation(layer, clip, fadeLength);
            }
            else
            {
                var blendTree = motion as BlendTreeData;
                PlayBlendTree(layer, blendTree, fadeLength);
            }
        }

        /// <summary>
        /// Enables the clip's AnimationState and restarts it at time 0 with full weight and speed
        /// on the layer's Unity layer; clips with an empty name or zero length, such as ones not
        /// loaded yet, are skipped.
        /// </summary>
        protected virtual void PlayAnimation(LayerData layer, ClipData clip, float fadeLength)
        {
            // 无动画的情况，不做任何响应
            if (clip.name == string.Empty)
            {
                return;
            }

            if (clip.length == 0.0f)
            {
                return;
            }

            var clipState = GetAnimationState(clip.name);
            if (clipState == null)
            {
                DebugHelper.LogError("Simanim: Can not found out animation clip: " + clip.name);
                return;
            }

            clipState.enabled = true;
            // Looping clips always use Loop; others use their stored wrap mode, with Default
            // turned into ClampForever so they hold their last frame.
            clipState.wrapMode = WrapMode.Loop;
            if (!clip.loop)
            {
                clipState.wrapMode = clip.mode;
                // NOTE: 0默认模式，unity没有默认模式定义，在此处做转换
                if (clip.mode == WrapMode.Default)
                {
                    clipState.wrapMode = WrapMode.ClampForever;
                }
            }
            clipState.layer = layer.index;
            clipState.normalizedTime = 0.0f;
            clipState.normalizedSpeed = 1.0f;
            clipState.weight = 1.0f;
            clipState.speed = 1.0f;
            // An Override layer blends normally and any other layer mode is applied additively.
            clipState.blendMode = layer.mode == BlendMode.Override ? AnimationBlendMode.Blend : AnimationBlendMode.Additive;
        }

        /// <summary>
        /// Plays every clip in the tree, recursing into nested trees, so all children run together
        /// and SetMotionWeight splits the weight among them.
        /// </summary>
        protected virtual void PlayBlendTree(LayerData layer, BlendTreeData blendTree, float fadeLength)
        {
            foreach (var pair in blendTree.motions)
            {
                var clip = pair.Key as ClipData;
                if (clip != null)
                {
                    PlayAnimation(layer, clip, fadeLength);
                }
                else
                {
                    var tree = (BlendTreeData)pair.Key;
                    PlayBlendTree(layer, tree, fadeLength);
                }
            }
        }

        /// <summary>
        /// Motions that are null or have the unset id are ignored; otherwise clips are stopped
        /// directly and blend trees recursively.
        /// </summary>
        protected virtual void StopMotion(LayerData layer, MotionData motion)
        {
            if (motion == null || motion.id == invalidId)
            {
                return;
            }

            var clip = motion as ClipData;
            if (clip != null)
            {
                StopAnimation(layer, clip);
            }
            else
            {
                var blendTree = motion as BlendTreeData;
                StopBlendTree(layer, blendTree);
            }
        }

        /// <summary>
        /// Disables the clip's AnimationState; empty names, zero lengths and clips that do not
        /// resolve are ignored.
        /// </summary>
        protected virtual void StopAnimation(LayerData layer, ClipData clip)
        {
            if (clip.name == string.Empty)
            {
                return;
            }

            if (clip.length == 0.0f)
            {
                return;
            }

            var clipState = GetAnimationState(clip.name);
            if (clipState == null)
            {
                return;
            }
            clipState.enabled = false;
        }

        protected virtual void StopBlendTree(LayerData layer, BlendTreeData blendTree)
        {
            foreach (var pair in blendTree.motions)
            {
                var clip = pair.Key as ClipData;
                if (clip != null)
                {
                    StopAnimation(layer, clip);
                }
                else
                {
                    var tree = (BlendTreeData)pair.Key;
                    StopBlendTree(layer, tree);
                }
            }
        }

        /// <summary>
        /// Sets the weight of a clip, or splits it over a blend tree's children by the tree's
        /// controller parameter; motions with no length are ignored.
        /// </summary>
        protected virtual void SetMotionWeight(MotionData motion, float weight)
        {
            // 没有动画的情况，不做任何响应
            if (motion == null || motion.length == 0.0f)
            {
                return;
            }
            var clip = motion as ClipData;
            if (clip != null)
            {
                var clipState = GetAnimationState(clip.name);
                clipState.weight = weight;
            }
            else
            {
                var blendTree = (BlendTreeData)motion;
                // GetFloat gives 0 when the parameter is unknown or the system is not valid, so
                // the tree then blends as if the controller were 0.
                var value = GetFloat(blendTree.controller);

                // Convert to compute weight
                MotionData preMotion = null;
                float preThreshold = 0.0f;
                // The children are walked in pairs of neighbouring thresholds; the first entry is
                // only remembered and gets a weight when its pair with the second one is handled.
                blendTree.motions.Begin();
                while (blendTree.motions.Next())
                {
                    if (preMotion == null)
                    {
                        preMotion = blendTree.motions.Key;
                        preThreshold = blendTree.motions.Value;
                        continue;
                    }

                    // At or below the lower threshold, the upper child of the pair gets weight 0.
                    if (value <= preThreshold)
                    {
                        SetMotionWeight(blendTree.motions.Key, 0.0f);
                    }
                    else
                    {
                        var diffThreshold = blendTree.motions.Value - preThreshold;
                        var selfDiff = value - preThreshold;
                        // With thresholds 0 and 1 and value 0.25, percent is 0.25: the lower child
                        // gets 0.25 of the weight and the upper child 0.75.
                        var percent = selfDiff / diffThreshold;

                        SetMotionWeight(preMotion, weight * percent);
                        SetMotionWeight(blendTree.motions.Key, weight * (1.0f - percent));
                    }

                    preMotion = blendTree.motions.Key;
                    preThreshold = blendTree.motions.Value;
                }
            }
        }

        /// <summary>
        /// Returns the Unity clip behind a motion name, or null when no AnimationState resolves for
        /// it.
        /// </summary>
        protected 
        AnimationClip GetAnimationClip(string motionName)
        {
            var clipState = GetAnimationState(motionName);
            if (clipState == null)
            {
                return null;
            }
            return clipState.clip;
        }

        /// <summary>
        /// Finds an AnimationState by short or full name, rebuilding the cache when the clip count
        /// has changed; returns null when the component has no clips or nothing matches.
        /// </summary>
        protected virtual AnimationState GetAnimationState(string motionName)
        {
            if (animation.GetClipCount() == 0)
            {
                return null;
            }

            if (m_CacheClipState.Count != animation.GetClipCount())
            {
                m_CacheClipState.Clear();
                IEnumerator enter = animation.GetEnumerator();
                while (enter.MoveNext())
                {
                    var state = enter.Current as AnimationState;
                    m_CacheClipState.Add(new ClipStateInfo(state));
                }
            }
            // The first cached entry that matches by either name wins, so a short name shared by
            // two full names resolves to the one enumerated first.
            for (var i = 0; i < m_CacheClipState.Count; ++i)
            {
                var clipStateInfo = m_CacheClipState[i];
                if (StringHelper.Equals(clipStateInfo.name, motionName) || StringHelper.Equals(clipStateInfo.fullName, motionName))
                {
                    return clipStateInfo.state;
                }
            }
            return null;
        }
    }
}
