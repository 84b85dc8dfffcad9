using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;

namespace EngineCommon.Atomic
{
    /// <summary>
    /// A small piece of motion that is stepped once a frame while it plays.
    /// </summary>
    public abstract class Atom
    {
        public event Param1Handler<Atom> UpdateEvent;

        /// <summary>
        /// Steps the atom by deltaTime.
        /// </summary>
        internal abstract void Step(float deltaTime);

        protected void TouchUpdate()
        {
            if (UpdateEvent != null)
                UpdateEvent(this);
        }

        protected void ClearUpdateEvent()
        {
            UpdateEvent = null;
        }
    }

    /// <summary>
    /// An atom that runs from Play until it completes or is stopped. It counts as completed until
    /// it is first played.
    /// </summary>
    public class Animer : Atom
    {
        public event Param1Handler<Animer> CompletedEvent;

        private bool m_Completed = true;

        public bool isCompleted { get { return m_Completed; } }

        public void Play()
        {
            m_Completed = false;
            AtomDriver.Add(this);
        }

        /// <summary>
        /// Halts where it stands; it is not completed and raises no event.
        /// </summary>
        public void Stop()
        {
            AtomDriver.Remove(this);
        }

        /// <summary>
        /// Jumps to the end and raises CompletedEvent.
        /// </summary>
        public void Complete()
        {
            AtomDriver.Remove(this);
            OnComplete();
            m_Completed = true;
            if (CompletedEvent != null)
                CompletedEvent(this);
        }

        public void ClearEvent()
        {
            ClearUpdateEvent();
            CompletedEvent = null;
        }

        internal override void Step(float deltaTime)
        {
        }

        /// <summary>
        /// Puts the animer at its end state.
        /// </summary>
        protected virtual void OnComplete()
        {
        }
    }

    /// <summary>
    /// Moves a point in a straight line toward target at speed units a second.
    /// </summary>
    public class Mover : Animer
    {
        public Vector3 position = Vector3.zero;
        public Vector3 target = Vector3.zero;
        public float speed = 1.0f;

        internal override void Step(float deltaTime)
        {
            Vector3 offset = target - position;
            float step = speed * deltaTime;
            if (offset.magnitude <= step)
            {
                Complete();
                return;
            }
            position += offset.normalized * step;
            TouchUpdate();
        }

        protected override void OnComplete()
        {
            position = target;
            TouchUpdate();
        }
    }

    /// <summary>
    /// Steps the playing atoms once a frame from the player loop.
    /// </summary>
    internal sealed class AtomDriver : MonoBehaviour
    {
        private static AtomDriver ms_Instance = null;
        private static List<Animer> ms_Playing = new List<Animer>();

        internal static void Add(Animer animer)
        {
            if (ms_Instance == null)
            {
                GameObject go = new GameObject("_AtomDriver");
                DontDestroyOnLoad(go);
                ms_Instance = go.AddComponent<AtomDriver>();
            }
            if (!ms_Playing.Contains(animer))
                ms_Playing.Add(animer);
        }

        internal static void Remove(Animer animer)
        {
            ms_Playing.Remove(animer);
        }

        void Update()
        {
            foreach (Animer animer in ms_Playing.ToArray())
            {
                if (ms_Playing.Contains(animer))
                    animer.Step(Time.deltaTime);
            }
        }
    }
}
