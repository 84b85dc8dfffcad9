// Stand-in for Unity's legacy Animation component, its clips and states: keeps the clip set and each state's settings; nothing is sampled.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8,
    }

    public enum AnimationBlendMode
    {
        Blend = 0,
        Additive = 1,
    }

    public enum AnimationCullingType
    {
        AlwaysAnimate = 0,
        BasedOnRenderers = 1,
    }

    public partial class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public partial class AnimationState
    {
        public string name { get; set; }
        public AnimationClip clip { get; set; }
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
        public float time { get; set; }
        public float normalizedTime { get; set; }
        public float normalizedSpeed { get; set; }
        public float speed { get; set; }
        public float weight { get; set; }
        public AnimationBlendMode blendMode { get; set; }
    }

    public partial class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public int intParameter { get; set; }
        public AnimationState animationState { get; set; }
    }

    public partial class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> m_States = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public AnimationCullingType cullingType { get; set; }

        public bool isPlaying
        {
            get { return m_States.Exists(s => s.enabled); }
        }

        public AnimationState this[string name]
        {
            get { return m_States.Find(s => s.name == name); }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_States.RemoveAll(s => s.name == newName);
            AnimationState state = new AnimationState();
            state.name = newName;
            state.clip = clip;
            state.wrapMode = clip.wrapMode;
            state.speed = 1f;
            state.normalizedSpeed = 1f;
            state.weight = 1f;
            m_States.Add(state);
        }

        public void RemoveClip(AnimationClip clip)
        {
            m_States.RemoveAll(s => s.clip == clip);
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState state = this[name];
            return state != null ? state.clip : null;
        }

        public int GetClipCount()
        {
            return m_States.Count;
        }

        /// <summary>
        /// Starts the named state from its beginning and stops the others of its layer.
        /// </summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
                return false;
            foreach (AnimationState other in m_States)
            {
                if (other.layer == state.layer)
                    other.enabled = false;
            }
            state.enabled = true;
            state.time = 0f;
            state.normalizedTime = 0f;
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState state in m_States)
            {
                state.enabled = false;
                state.time = 0f;
                state.normalizedTime = 0f;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return m_States.ToArray().GetEnumerator();
        }
    }
}

namespace UnityEngine
{
    public partial class Component
    {
        public Animation animation { get { return GetComponent<Animation>(); } }
    }
}
