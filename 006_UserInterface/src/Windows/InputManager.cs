/*
 * Mouse button 0 is tracked as a single touch through one frame-driven pass: Update sends a press
 * to OnDown, a held button to OnMove and a release to OnUp, and these share m_Touch, which exists
 * only from an accepted down until the up. OnMove turns a touch into sliding or holding, and OnUp
 * uses those flags to decide whether a click or double click happened. Raise hands each event a
 * fresh one-element list that holds the shared, still-changing PositionInfo. The instance is
 * created on first access and kept across scene loads.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using UnityEngine;

namespace UserInterface.Windows
{
    /// <summary>
    /// One touch (the mouse is touch 0): where it went down, where it is now, whether it stayed in
    /// place since the last frame, and the frame it went down in.
    /// </summary>
    public class PositionInfo
    {
        public int id;
        public Vector3 start;
        public Vector3 current;
        /// <summary>
        /// True when the pointer has not moved since the previous frame's update.
        /// </summary>
        public bool stay;
        /// <summary>
        /// Time.renderedFrameCount at the down.
        /// </summary>
        public int frame;
        /// <summary>
        /// Time.realtimeSinceStartup at the down, so the gesture timings are not affected by time
        /// scale.
        /// </summary>
        public float downTime;
        /// <summary>
        /// Once set, it stays set until the up, and it blocks holding and click events.
        /// </summary>
        public bool sliding;
        public bool holding;
    }

    /// <summary>
    /// Turns the pointer into touch gestures for the world: down, up, click (MultiClickEvent),
    /// double click, holding and sliding. A touch that goes down on what pickSelector picks (the
    /// UI) is left to the UI. Times are in seconds, slidingMinPixel in pixels.
    /// </summary>
    public class InputManager : MonoBehaviour
    {
        private static InputManager ms_Instance = null;

        public static InputManager Instance
        {
            get
            {
                // Unity's overloaded null check also catches an instance whose object has been
                // destroyed, and a new one is then created.
                if (ms_Instance == null)
                {
                    GameObject go = new GameObject("InputManager");
                    Object.DontDestroyOnLoad(go);
                    ms_Instance = go.AddComponent<InputManager>();
                }
                return ms_Instance;
            }
        }

        public float clickInterval = 0.35f;
        public float doubleClickInterval = 0.35f;
        public float slidingMinTime = 0.1f;
        public int slidingMinPixel = 100;
        public float holdingMinTime = 0.2f;
        public bool holdingTosliding = true;
        public bool debugMessage = false;
        public bool enableInput = true;

        public event Param1Handler<List<PositionInfo>> DownEvent;
        public event Param1Handler<List<PositionInfo>> UpEvent;
        public event Param1Handler<List<PositionInfo>> MultiClickEvent;
        public event Param1Handler<List<PositionInfo>> DoubleClickEvent;
        public event Param1Handler<List<PositionInfo>> HoldingEvent;
        public event Param1Handler<List<PositionInfo>> SlidingEvent;
        public Param1ReturnHandler<Vector3, GameObject> pickSelector = null;

        private Camera m_Camera = null;
        private PositionInfo m_Touch = null;
        private float m_LastClickTime = float.MinValue;

        /// <summary>
        /// The camera that screen points are cast from; the main camera unless one is set.
        /// </summary>
        public Camera camera
        {
            get { return m_Camera != null ? m_Camera : Camera.main; }
            set { m_Camera = value; }
        }

        void Update()
        {
            // Dropping the touch here means a touch that is down when input is turned off gets no
            // move or up events.
            if (!enableInput)
            {
                m_Touch = null;
                return;
            }
            Vector3 pos = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                OnDown(pos);
            }
            else if (m_Touch != null && Input.GetMouseButton(0))
            {
                OnMove(pos);
            }
            // This check is separate from the down branch, so a press and release in the same
            // frame runs OnDown and then OnUp.
            if (Input.GetMouseButtonUp(0) && m_Touch != null)
            {
                OnUp(pos);
            }
        }

        private void OnDown(Vector3 pos)
        {
            // A touch that the selector picks leaves m_Touch null, so this gesture raises no move,
            // up or click events.
            if (pickSelector != null && pickSelector(pos) != null)
            {
                m_Touch = null;
                return;
            }
            m_Touch = new PositionInfo { id = 0, start = pos, current = pos, stay = true, frame = Time.renderedFrameCount, downTime = Time.realtimeSinceStartup };
            Raise(DownEvent, "down");
        }

        private void OnMove(Vector3 pos)
        {
            m_Touch.stay = pos == m_Touch.current;
            m_Touch.current = pos;
            float held = Time.realtimeSinceStartup - m_Touch.downTime;
            bool farEnough = (pos - m_Touch.start).magnitude >= slidingMinPixel;
            // Sliding fires once per touch. With the defaults, moving 120 px from the start after
            // 0.15 s slides; while holding, it slides only when holdingTosliding is set, and this
            // clears holding.
            if (!m_Touch.sliding && farEnough && held >= slidingMinTime && (!m_Touch.holding || holdingTosliding))
            {
                m_Touch.sliding = true;
                m_Touch.holding = false;
                Raise(SlidingEvent, "sliding");
            }
            else if (!m_Touch.sliding && held >= holdingMinTime)
            {
                m_Touch.holding = true;
                Raise(HoldingEvent, "holding");
            }
        }

        private void OnUp(Vector3 pos)
        {
            m_Touch.stay = pos == m_Touch.current;
            m_Touch.current = pos;
            Raise(UpEvent, "up");
            float now = Time.realtimeSinceStartup;
            // A click needs a short press that neither slid nor held. With the defaults, a release
            // 0.3 s after the down counts, and one after 0.4 s does not.
            if (!m_Touch.sliding && !m_Touch.holding && now - m_Touch.downTime <= clickInterval)
            {
                // The first click compares against float.MinValue, so it is always single. Clicks
                // at 1.0 s and 1.3 s make a double click, and the reset makes a third click single
                // again.
                if (now - m_LastClickTime <= doubleClickInterval)
                {
                    m_LastClickTime = float.MinValue;
                    Raise(DoubleClickEvent, "double click");
                }
                else
                {
                    m_LastClickTime = now;
                    Raise(MultiClickEvent, "click");
                }
            }
            m_Touch = null;
        }

        private void Raise(Param1Handler<List<PositionInfo>> handler, string name)
        {
            if (debugMessage)
            {
                Debug.Log("InputManager " + name + " at " + m_Touch.current);
            }
            if (handler != null)
            {
                // Handlers get the same PositionInfo object that later frames keep changing.
                handler(new List<PositionInfo> { m_Touch });
            }
        }
    }
}
