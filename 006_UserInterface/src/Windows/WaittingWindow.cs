/*
 * Shared waiting overlay that shows a progress message after a short delay and turns into a
 * message box when a timeout runs out. Every Do* method goes through ApplyWatting, which shows the
 * window and sets the threshold, timeout, messages, button mask and handlers; the preset methods
 * differ only in their serialized values. OnUpdate measures real time between frames, waits out
 * the threshold, counts down the remaining time while animating trailing dots, and at zero hides
 * the progress display and shows the message box. The buttons stop the overlay and run the OK
 * handler or quit, or rerun the retry handler and restart the countdown.
 */
using UnityEngine;
using CoreSystem.Assistant;
using CoreSystem.Basis;

using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIPanels/WaittingWindow")]
    public class WaittingWindow : UIWindow, UIWaittingBase
    {
        [SerializeField]
        private GameObject waittingGo = null;
        [SerializeField]
        private UILabel waittingMsg = null;
        [SerializeField]
        private MsgBoxObject msgBox = null;

        //waiting texture changing
        [SerializeField]
        private int m_SignTotalCount = 6;
        [SerializeField]
        private float m_SignRefreshTime = 0.5f;

        //waitting config
        [SerializeField]
        private float m_DefaultThreshold = 0.5f;
        [SerializeField]
        private float m_DefaultTimeout = 3;
        [SerializeField]
        private int m_DefaultButtonMask = 1; //OK
        [SerializeField]
        private string m_DefaultMessage = "Processing, Please waitting";
        [SerializeField]
        private string m_DefaultError = "Processing failed \nPlease retry!";

        [SerializeField]
        private float m_LoadingThreshold = 0.5f;
        [SerializeField]
        private float m_LoadingTimeout = 3;
        [SerializeField]
        private string m_LoadingMessage = "Loading, Please waitting";
        [SerializeField]
        private string m_LoadingError = "Loading failed \ntry reinstalling the game program!";
        [SerializeField]
        private int m_LoadingButtonMask = 3;

        [SerializeField]
        private float m_ConnectingThreshold = 1f;
        [SerializeField]
        private float m_ConnectingTimeout = 3;
        [SerializeField]
        private string m_ConnectingMessage = "Connecting, Please waitting";
        [SerializeField]
        private string m_ConnectingError = "Connecting failed \nTry restart the game program!";
        [SerializeField]
        private int m_ConnectingButtonMask = 5; //OK+Retry

        /// <summary>
        /// Current dot count, time since the last dot, and the last frame's timestamp, where 0
        /// means no frame has been measured yet.
        /// </summary>
        private int m_SignCount = 0;
        private float m_SignDelay = 0;
        private float m_LastTime = 0;
        private bool m_IsPlay = false;

        public float m_Timeout;
        public float m_RemainTime;
        public float m_ThresholdTime;
        public string m_HUDMessage;
        public string m_MsgBoxMessage;
        public int m_ButtonMask;
        public DefaultHandler m_RetryHandler;
        public DefaultHandler m_OkHandler = null;

        /// <summary>
        /// Zero threshold and timeout send the next update straight to the message box, with no
        /// progress text.
        /// </summary>
        public void DoMsgBox(string message, int buttonMask, DefaultHandler retryHandler, DefaultHandler okHandler)
        {
            ApplyWatting(0, 0, string.Empty, message, buttonMask, retryHandler, okHandler);
        }

        public void DoWaitCustom(
            float threshold, float timeout, string message, string error,
            int buttonMask, DefaultHandler retryHandler, DefaultHandler okHandler)
        {
            ApplyWatting(threshold, timeout, message, error, buttonMask, retryHandler, okHandler);
        }

        public void DoWaitDeault(DefaultHandler retryHandler, DefaultHandler okHandler)
        {
            ApplyWatting(m_DefaultThreshold, m_DefaultTimeout, m_DefaultMessage, m_DefaultError, m_DefaultButtonMask, retryHandler, okHandler);
        }

        public void DoWaitLoading(DefaultHandler retryHandler, DefaultHandler okHandler)
        {
            ApplyWatting(m_LoadingThreshold, m_LoadingTimeout, m_LoadingMessage, m_LoadingError, m_LoadingButtonMask, retryHandler, okHandler);
        }

        public void DoWaitConnecting(DefaultHandler retryHandler, DefaultHandler okHandler)
        {
            ApplyWatting(m_ConnectingThreshold, m_ConnectingTimeout, m_ConnectingMessage, m_ConnectingError, m_ConnectingButtonMask, retryHandler, okHandler);
        }

        /// <summary>
        /// Clearing m_IsPlay makes OnUpdate stop early, so neither element is reactivated.
        /// </summary>
        public void DoStop()
        {
            m_IsPlay = false;
            CoreUtility.SetActive(waittingGo, false);
            CoreUtility.SetActive(msgBox, false);
        }

        /// <summary>
        /// Both elements start hidden until a wait is applied.
        /// </summary>
        protected override bool OnPrepared()
        {
            CoreUtility.SetActive(waittingGo, false);
            CoreUtility.SetActive(msgBox, false);

            return base.OnPrepared();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // On the first measured frame the delta is 0. The timestamp is updated even while
            // idle, so paused time never counts against a new wait.
            if (m_LastTime == 0f)
            {
                m_LastTime = Time.realtimeSinceStartup;
            }

            float deltaTime = Time.realtimeSinceStartup - m_LastTime;
            m_LastTime = Time.realtimeSinceStartup;

            if (!m_IsPlay)
            {
                return;
            }

            // While the threshold is positive, nothing is shown; e.g. 0.5 s with 0.2 s frames
            // passes on the third frame, which also starts the dots from zero.
            if (m_ThresholdTime > 0f)
            {
                m_ThresholdTime -= deltaTime;
                if (m_ThresholdTime <= 0f)
                {
                    m_SignCount = 0;
                }
                else
                {
                    return;
                }
            }

            if (m_RemainTime > 0f)
            {
                m_RemainTime -= deltaTime;
                // Clamped at zero so the exact comparison below detects the timeout.
                m_RemainTime = Mathf.Max(0f, m_RemainTime);
            }

            if (m_RemainTime != 0f)
            {
                CoreUtility.SetActive(waittingGo, true);

                m_SignDelay += deltaTime;
                // One dot is added per refresh period; with 6 as the total the count runs 1 to 6
                // and then wraps to 1.
                if (m_SignDelay > m_SignRefreshTime)
                {
                    m_SignDelay = 0;
                    ++m_SignCount;
                }

                if (m_SignCount > m_SignTotalCount)
                {
                    m_SignCount = 1;
                }

                string output = m_HUDMessage;
                for (int i = 0; i < m_SignCount; ++i)
                {
                    output += ".";
                }
                waittingMsg.text = output;
            }
            else
            {
            	
                CoreUtility.SetActive(waittingGo, false);
                msgBox.message = m_MsgBoxMessage;

                // Bit 4 is dropped when there is no retry handler, so a mask of 5 becomes 1.
                if ((m_RetryHandler == null) && ((m_ButtonMask & 4) != 0))
                {
                    msgBox.buttonMask = m_ButtonMask & ~4;
                }
                else
                {
                    msgBox.buttonMask = m_ButtonMask;
                }
                CoreUtility.SetActive(msgBox, true);
            }
        }

        /// <summary>
        /// Replaces any wait already running. Only the progress message is localized; the message
        /// box text is used as given.
        /// </summary>
        private void ApplyWatting(
            float threshold, float timeout, string HUDMessage, string msgBoxMessage, int buttonMask,
            DefaultHandler retryHandler, DefaultHandler okHandler)
        {
            if (!IsShow(true))
            {
                Show();
            }

            m_IsPlay = true;
            m_ThresholdTime = threshold;
            m_Timeout = timeout;
            m_RemainTime = timeout;
            m_RetryHandler = retryHandler;
            m_OkHandler = okHandler;
            m_HUDMessage = Localization.Get(HUDMessage);
            m_MsgBoxMessage = msgBoxMessage;
            m_ButtonMask = buttonMask;

        }

        /// <summary>
        /// With no OK handler, pressing OK quits the application.
        /// </summary>
        private void OnOkClick(UIEventDispatcher sender)
        {
            DoStop();
            if (m_OkHandler != null)
            {
                m_OkHandler();
            }
            else
            {
                CoreSystem.App.AppInstance.Quit();
            }
        }

        private void OnCancelClick(UIEventDispatcher sender)
        {
            DoStop();
        }

        /// <summary>
        /// Without a retry handler nothing happens. With one, the threshold is zeroed so the
        /// progress display returns on the next frame, and the countdown restarts from the full
        /// timeout.
        /// </summary>
        private void OnRetryClick(UIEventDispatcher sender)
        {
            
            if (m_RetryHandler != null)
            {
                m_RetryHandler();
                m_ThresholdTime = 0;
                m_RemainTime = m_Timeout;
                CoreUtility.SetActive(msgBox, false);
            }

        }

        private struct WaittingInfo
        {
            public float m_Timeout;
            public float m_RemainTime;
            public float m_ThresholdTime;
            public string m_HUDMessage;
            public string m_MsgBoxMessage;
            public int m_ButtonMask;
            public DefaultHandler m_RetryHandler;
        }
    }
}
