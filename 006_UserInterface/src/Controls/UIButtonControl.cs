/*
 * Turns a UI widget into a clickable button that, after each accepted click, locks itself and
 * greys out until the lock ends. The lock is either a cooldown of cdTime with a fill sprite, or a
 * short wait of intervalTime. Awake routes clicks in from the background object, either through
 * the guard of every UIEventDispatcher found there or, when there is none, through a
 * UIInputEventTransponder that it finds or adds. OnButtonClicked records the click time and picks
 * the state. Update then polls real time each frame, redraws the lock and, when the lock runs out,
 * returns to Normal and raises the completion events. m_Disable is the shared flag that the
 * drawing helpers set, that the guard checks and that the Disabled property reports.
 */
using UnityEngine;
using UserInterface.Basis;
using CoreSystem.Basis;

namespace UserInterface.Controls
{
    [ExecuteInEditMode, AddComponentMenu("SylaNo/UIControls/UIButtonControl")]
    public class UIButtonControl : MonoBehaviour, IUIInputEventListener
    {

        /// <summary>
        /// Normal accepts clicks. CDing and Waiting are timed locks that Update ends. Disabled is
        /// held until the Disabled property is cleared.
        /// </summary>
        public enum ButtonState
        {
            Normal,
            CDing,
            Waiting,
            Disabled,
        }

        /// <summary>
        /// Raised from Update when a lock ends: IntervalCompleteEvent after Waiting,
        /// CDCompleteEvent after CDing, and ButtonAvailableEvent after either, in that order.
        /// </summary>
        public DefaultEventHandler IntervalCompleteEvent = null;
        public DefaultEventHandler CDCompleteEvent = null;
        public DefaultEventHandler ButtonAvailableEvent = null;

        [SerializeField]
        protected UIWidget backGround = null;
        [SerializeField]
        protected UILabel textLabel = null;
        [SerializeField]
        protected UIWidget icon = null;
        [SerializeField]
        protected float intervalTime = 0.1f;
        [SerializeField]
        protected float cdTime = 0f;
        [SerializeField]
        protected UISprite cdSprite = null;
        [SerializeField]
        protected Color defaultColor = Color.white;
        [SerializeField]
        protected Color disableColor = Color.grey;

        /// <summary>
        /// Found on the background in Awake; ChangeCanClick sets their enabled flag to match
        /// whether the button can be clicked.
        /// </summary>
        private UIButtonScale m_ButtonScale = null;
        private UIEventDispatcher[] m_EventDispatcher = null;
        private UITouchSound m_TouchSound = null;

        private UIInputEventTransponder m_EventTransponder = null;

        /// <summary>
        /// True while the button is drawn as locked, whether disabled, waiting or cooling down; the
        /// dispatcher guard refuses clicks while it is set.
        /// </summary>
        private bool m_Disable = false;
        private ButtonState m_State = ButtonState.Normal;
        /// <summary>
        /// Realtime stamp, in seconds since startup, that both timed locks measure from.
        /// </summary>
        private float m_ClickTime = 0f;
        
        #region IUIInputListener

        /// <summary>
        /// Used only when Awake found no UIEventDispatcher and attached a transponder. It does not
        /// check m_Disable; only the m_State test in OnButtonClicked applies.
        /// </summary>
        void IUIInputEventListener.OnInputClick()
        {
            OnButtonClicked();
        }

        void IUIInputEventListener.OnInputHover(bool isOver)
        {

        }

        void IUIInputEventListener.OnInputPress(bool isPressed)
        {

        }

        void IUIInputEventListener.OnInputSelect(bool isSelected)
        {

        }

        #endregion

        #region 外部接口
        public bool Disabled
        {
            set
            {
                // Returns early only when both the flag and the state already match. Both are
                // checked because a timed lock can set m_Disable without entering the Disabled
                // state.
                if (m_Disable == value && (ButtonState.Disabled == m_State) == value)
                {
                    return;
                }

                // Disabling mid-cooldown first hides the fill sprite and clears m_Disable, so that
                // DrawDiable below sees a change and greys the widgets.
                if (value && ButtonState.CDing == m_State)
                {
                    EndCD();
                }
                DrawDiable(value);
                // Clearing always returns to Normal, which also drops any Waiting lock in
                // progress.
                m_State = value ? ButtonState.Disabled : ButtonState.Normal;
            }
            get
            {
                return m_Disable;
            }
        }

        public float CDTime
        {
            get { return cdTime; }
            set { cdTime = value; }
        }

        public float IntervalTime
        {
            get { return intervalTime; }
            set { intervalTime = value; }
        }

        #endregion

        #region MonoBehaviour functions

        /// <summary>
        /// Without a backGround nothing is wired up, so neither dispatchers nor a transponder route
        /// clicks here.
        /// </summary>
        void Awake()
        {
            if (null == backGround)
            {
                return;
            }

            m_ButtonScale = backGround.gameObject.GetComponent<UIButtonScale>();
            m_TouchSound = backGround.gameObject.GetComponent<UITouchSound>();
            m_EventDispatcher = backGround.gameObject.GetComponents<UIEventDispatcher>();
            if (null != m_EventDispatcher
                && m_EventDispatcher.Length > 0)
            {
                for (int i = 0; i < m_EventDispatcher.Length; i++)
                {
                    // Each dispatcher consults EventDispatchGuard; OnDestroy removes these same
                    // handlers.
                    m_EventDispatcher[i].eventGuard += EventDispatchGuard;
                }
            }
            else
            {
                if (null == m_EventTransponder)
                {
                    m_EventTransponder = backGround.gameObject.GetComponent<UIInputEventTransponder>();
                    if (null == m_EventTransponder)
                    {
                        m_EventTransponder = backGround.gameObject.AddComponent<UIInputEventTransponder>();
                    }
                }

                // The transponder forwards input to the explicit IUIInputEventListener methods
                // above.
                m_EventTransponder.inputListener = this;
            }
        }

        /// <summary>
        /// Measures with Time.realtimeSinceStartup, so the locks keep running while Time.timeScale
        /// is 0.
        /// </summary>
        void Update()
        {
            if (ButtonState.Waiting == m_State)
            {
                if ((Time.realtimeSinceStartup - m_ClickTime) < intervalTime)
                {
                    // Called every frame while waiting; after the first frame DrawDiable returns
                    // at once because m_Disable is already set.
                    DrawDiable(true);
                }
                else
                {
                    DrawDiable(false);
                    m_State = ButtonState.Normal;
                    if (null != IntervalCompleteEvent)
                    {
                        IntervalCompleteEvent.Invoke();
                    }
                    if (null != ButtonAvailableEvent)
                    {
                        ButtonAvailableEvent.Invoke();
                    }
                }
            }

            if (ButtonState.CDing == m_State)
            {
                if ((Time.realtimeSinceStartup - m_ClickTime) < cdTime)
                {
                    // Fraction of the cooldown elapsed. For example, cdTime 2 with 0.5 s since the
                    // click gives a fillAmount of 0.25.
                    float val = (Time.realtimeSinceStartup - m_ClickTime) / cdTime;
                    DrawCD(val);
                }
                else
                {
                    // Restores clicking and hides the fill sprite before the state returns to
                    // Normal and the events fire.
                    EndCD();
                    m_State = ButtonState.Normal;
                    if (null != CDCompleteEvent)
                    {
                        CDCompleteEvent.Invoke();
                    }
                    if (null != ButtonAvailableEvent)
                    {
                        ButtonAvailableEvent.Invoke();
                    }
                }  
            }
        }

        void OnDestroy()
        {
            if (null != m_EventDispatcher)
            {
                for (int i = 0; i < m_EventDispatcher.Length; i++)
                {
                    m_EventDispatcher[i].eventGuard -= EventDispatchGuard;
                }
            }
        }
        #endregion

        /// <summary>
        /// Starts a cooldown from now, whatever the current state. It overwrites cdTime, so later
        /// clicks use the same duration.
        /// </summary>
        public void ForcedEntryCDState(float time)
        {
            m_ClickTime = Time.realtimeSinceStartup;
            cdTime = time;
            m_State = ButtonState.CDing;
        }
        
        /// <summary>
        /// Overwrites intervalTime, yet later clicks still choose CDing first whenever cdTime is
        /// nonzero.
        /// </summary>
        public void ForcedEntryWaitingState(float time)
        {
            m_ClickTime = Time.realtimeSinceStartup;
            intervalTime = time;
            m_State = ButtonState.Waiting;
        }

        private void OnButtonClicked()
        {
            // Any state other than Normal drops the click, which blocks input arriving through the
            // transponder during a lock.
            if (ButtonState.Normal != m_State)
            {
                return;
            }

            m_ClickTime = Time.realtimeSinceStartup;


            // Example: cdTime 1.5 with intervalTime 0.1 gives a 1.5 s cooldown and no wait.
            if (cdTime != 0f)
            {
                m_State = ButtonState.CDing;
                return;
            }

            if (intervalTime != 0f)
            {
                m_State = ButtonState.Waiting;
                return;
            }

            // With both durations 0 the button stays Normal and accepts the next click at once.
            m_ClickTime = 0f;

        }

        /// <summary>
        /// While m_Disable is set, returns false without recording a click; otherwise counts the
        /// click and returns true.
        /// </summary>
        private bool EventDispatchGuard(UIEventDispatcher eventDispatcher, UIEventDispatcher.Trigger trigger)
        {
            if (m_Disable)
            {
                return false;
            }

            OnButtonClicked();
            return true;
        }

        /// <summary>
        /// Compares before assigning, so enabled is written only when it changes.
        /// </summary>
        void ChangeCanClick(bool bol)
        {
            if (null != m_ButtonScale
                && m_ButtonScale.enabled != bol)
            {
                m_ButtonScale.enabled = bol;
            }
            if (null != m_TouchSound
                && m_TouchSound.enabled != bol)
            {
                m_TouchSound.enabled = bol;
            }
        }

        /// <summary>
        /// Skips work when the flag already matches. When disabling it stops click feedback before
        /// recolouring; when enabling it recolours first. backGround is dereferenced here without a
        /// null check.
        /// </summary>
        void DrawDiable(bool bol)
        {            
            if (m_Disable == bol)
            {
                return;
            }

            m_Disable = bol;

            if (bol)
            {
                ChangeCanClick(false);
                backGround.color = disableColor;     
                if (null != icon)
                {
                    icon.color = disableColor;
                }
            }
            else
            {
                backGround.color = defaultColor;
                if (null != icon)
                {
                    icon.color = defaultColor;
                }
                ChangeCanClick(true);
            }   
        }
        /// <summary>
        /// Unlike DrawDiable it leaves colours untouched, so the cooldown shows only through
        /// cdSprite.
        /// </summary>
        void DrawCD(float value)
        {
            m_Disable = true;
            ChangeCanClick(false);
            if (null != cdSprite)
            {
                if (!cdSprite.gameObject.activeSelf)
                {
                    cdSprite.gameObject.SetActive(true);
                }
                cdSprite.fillAmount = value;
            }
            
        }

        /// <summary>
        /// Leaves the sprite full and inactive.
        /// </summary>
        void EndCD()
        {
            ChangeCanClick(true);
            m_Disable = false;
            if (null != cdSprite)
            {
                cdSprite.fillAmount = 1;
                if (cdSprite.gameObject.activeSelf)
                {
                    cdSprite.gameObject.SetActive(false);
                }
            }
        }

        #region internal function

        /// <summary>
        /// Editor helper that builds a BackGround child on the UI layer with a sprite, collider,
        /// press scale of 1.2, click sound and an event dispatcher, which are the components Awake
        /// looks for.
        /// </summary>
        [ContextMenu("CreateBackGround")]
        protected void CreateBackGround()
        {
            GameObject go = new GameObject("BackGround");
            go.layer = UIManager.layer;
            go.transform.parent = gameObject.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
     
            UISprite sprite = go.AddComponent<UISprite>();
            sprite.autoResizeBoxCollider = true;
            
            go.AddComponent<BoxCollider>();
            UIButtonScale buttonScale = go.AddComponent<UIButtonScale>();
            buttonScale.tweenTarget = go.transform;
            buttonScale.hover = Vector3.one;
            buttonScale.pressed = new Vector3(1.2f, 1.2f, 1.2f);
            buttonScale.duration = 0.1f;
            UITouchSound touchSound = go.AddComponent<UITouchSound>();
            touchSound.trigger = UITouchSound.Trigger.OnClick;
            go.AddComponent<UIEventDispatcher>();
            
        }

        /// <summary>
        /// Editor helper that adds a child holding a UILabel on the UI layer.
        /// </summary>
        [ContextMenu("CreateLabel")]
        protected void CreateLabel()
        {
            GameObject go = new GameObject("Label");
            go.layer = UIManager.layer;
            go.transform.parent = gameObject.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            UILabel label = go.AddComponent<UILabel>();
        }
        #endregion
    }
}
