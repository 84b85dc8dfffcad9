// Stand-in for Unity's legacy Animation component, its clips and states: keeps the clip set and each state's settings; plays the enabled states in time and sends their clips' events (nothing is drawn).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.Json;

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

    /// <summary>
    /// A clip asset is a .anim file holding JSON: { "length": seconds, "wrapMode": name,
    /// "events": [ { "time": seconds, "functionName": name, "intParameter": n } ] }.
    /// </summary>
    public partial class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];

        [ModuleInitializer]
        internal static void RegisterFiles()
        {
            AssetFiles.fileLoaders[".anim"] = Read;
        }

        /// <summary>
        /// Unity does not read .anim files at runtime, but this stub builds each clip from the JSON
        /// form described above.
        /// </summary>
        private static Object Read(string file)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                JsonElement root = doc.RootElement, v;
                AnimationClip clip = new AnimationClip();
                if (root.TryGetProperty("length", out v))
                    clip.length = v.GetSingle();
                if (root.TryGetProperty("wrapMode", out v))
                    clip.wrapMode = (WrapMode)System.Enum.Parse(typeof(WrapMode), v.GetString());
                List<AnimationEvent> events = new List<AnimationEvent>();
                if (root.TryGetProperty("events", out v))
                {
                    foreach (JsonElement e in v.EnumerateArray())
                    {
                        AnimationEvent evt = new AnimationEvent();
                        evt.time = e.GetProperty("time").GetSingle();
                        evt.functionName = e.GetProperty("functionName").GetString();
                        JsonElement n;
                        if (e.TryGetProperty("intParameter", out n))
                            evt.intParameter = n.GetInt32();
                        events.Add(evt);
                    }
                }
                clip.events = events.ToArray();
                return clip;
            }
        }
    }

    public partial class AnimationState
    {
        public string name { get; set; }
        public AnimationClip clip { get; set; }
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
        public float time { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }
        public float normalizedSpeed { get; set; }
        public float speed { get; set; }
        /// <summary>
        /// weight, blendMode and normalizedSpeed are kept but never read, because this stub does no
        /// blending, unlike Unity.
        /// </summary>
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

        /// <summary>
        /// Plays the enabled states on: time goes on by the frame time and the state's speed, and
        /// each event of the clip whose time is passed goes to the object's scripts with the state
        /// it came from. At the end a looping state starts over, a clamped one holds its last
        /// frame, and any other stops.
        /// </summary>
        private void Update()
        {
            foreach (AnimationState state in m_States.ToArray())
            {
                float length = state.length;
                if (!state.enabled || length <= 0f)
                    continue;
                float from = state.time;
                float to = from + Time.deltaTime * state.speed;
                WrapMode mode = state.wrapMode;
                if (from >= length && mode == WrapMode.ClampForever)
                    continue;
                SendEvents(state, from, Mathf.Min(to, length), to >= length);
                // PingPong starts over from the beginning like Loop here, unlike Unity, which
                // plays every other pass backwards.
                if (to < length)
                    state.time = to;
                else if (mode == WrapMode.Loop || mode == WrapMode.PingPong)
                    state.time = to - length;
                else if (mode == WrapMode.ClampForever)
                    state.time = length;
                else
                {
                    // Default ends like Once here, stopping and rewinding the state, unlike Unity,
                    // where Default takes the mode set on the clip or component.
                    state.enabled = false;
                    state.time = 0f;
                }
            }
        }

        private void SendEvents(AnimationState state, float from, float to, bool toEnd)
        {
            foreach (AnimationEvent e in state.clip.events)
            {
                if (e.time < from || (e.time >= to && !(toEnd && e.time <= to)))
                    continue;
                AnimationEvent sent = new AnimationEvent();
                sent.time = e.time;
                sent.functionName = e.functionName;
                sent.intParameter = e.intParameter;
                sent.animationState = state;
                gameObject.SendMessage(e.functionName, sent, SendMessageOptions.DontRequireReceiver);
            }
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
