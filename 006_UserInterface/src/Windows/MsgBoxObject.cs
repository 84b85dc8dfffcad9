/*
 * Presents one message box layout, with title, message and button captions set as localization
 * keys. The button mask decides which of the ok, cancel and retry buttons appear and where: bits
 * 1, 2 and 4 enable ok, cancel and retry. RebuildButtons spaces the active buttons m_ButtonSize
 * apart, centred on zero, in the order cancel, retry, ok. The message can instead take raw text
 * through messageText, which switches its localizer off; setting message switches it back on.
 * Awake logs any missing serialized reference and lays out the buttons for the default mask of 3.
 */
using System;
using CoreSystem.Assistant;
using UnityEngine;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/MsgBoxObject")]
    public class MsgBoxObject : MonoBehaviour
    {
        [SerializeField]
        private UILocalize m_TitleLocalize = null;
        [SerializeField]
        private UILocalize m_MessageLocalize = null;
        [SerializeField]
        private UILocalize m_OkLocalize = null;
        [SerializeField]
        private UILocalize m_CancelLocalize = null;
        [SerializeField]
        private UILocalize m_RetryLocalize = null;
        [SerializeField]
        private UIDragObject m_DragObject = null;
        [SerializeField]
        private int m_ButtonMask = 3;
        [SerializeField]
        private float m_ButtonSize = 350f;

        /// <summary>
        /// Looked up lazily from the message localizer's GameObject the first time messageText is
        /// used.
        /// </summary>
        private UILabel m_MessageLabel = null;

        public string title
        {
            get { return m_TitleLocalize.key; }
            set
            {
                m_TitleLocalize.key = value;
                // Stores the key and writes the text from Localization.Get at once.
                m_TitleLocalize.value = Localization.Get(value);
            }
        }

        public string message
        {
            get { return m_MessageLocalize.key; }
            set
            {
                m_MessageLocalize.key = value;

                // When messageText has turned the localizer off, only the key is stored here and
                // the localizer is re-enabled instead of having its value written directly.
                if (m_MessageLocalize.enabled)
                {
                    m_MessageLocalize.value = Localization.Get(value);
                }
                else
                {
                    m_MessageLocalize.enabled = true;
                }
            }
        }

        public string messageText
        {
            get
            {
                if (m_MessageLabel == null)
                {
                    m_MessageLabel = m_MessageLocalize.GetComponent<UILabel>();
                }

                return m_MessageLabel.text;
            }
            set
            {
                if (m_MessageLabel == null)
                {
                    m_MessageLabel = m_MessageLocalize.GetComponent<UILabel>();
                }
                m_MessageLabel.text = value;
                if (m_MessageLocalize.enabled)
                {
                    // Turning the localizer off keeps this raw text on the label apart from the
                    // key-based path; the message setter turns it back on.
                    m_MessageLocalize.enabled = false;
                }
            }
        }

        public string ok { set { m_OkLocalize.key = value; m_OkLocalize.value = Localization.Get(value); } }

        public string cancel { set { m_CancelLocalize.key = value; m_CancelLocalize.value = Localization.Get(value); } }

        public string retry { set { m_RetryLocalize.key = value; m_RetryLocalize.value = Localization.Get(value); } }

        public int buttonMask
        {
            get { return m_ButtonMask; }
            set
            {
                m_ButtonMask = value;
                // The buttons are laid out again at once, so a new mask takes effect immediately.
                RebuildButtons();
            }
        }

        public Transform dragTarget
        {
            set
            {
                // A null target leaves the box fixed; MsgBoxWindow passes its own transform when
                // the box is draggable.
                m_DragObject.target = value;
            }
        }

        public bool center
        {
            set
            {
                UIAnchor anchor = GetComponent<UIAnchor>();

                if (value)
                {
                    // An anchor is added only when one is missing and gets the current UI camera;
                    // false removes any existing anchor.
                    if (anchor == null)
                    {
                        anchor = gameObject.AddComponent<UIAnchor>();
                        anchor.uiCamera = UICamera.currentCamera;
                    }
                    anchor.side = UIAnchor.Side.Center;
                }
                else
                {
                    if (anchor != null)
                    {
                        CoreUtility.Destroy(anchor);
                    }
                }
            }
        }

        protected virtual void RebuildButtons()
        {
            bool useOk = (m_ButtonMask & 1) != 0;
            bool useCancel = (m_ButtonMask & 2) != 0;
            bool useRetry = (m_ButtonMask & 4) != 0;

            // Each button is taken as the parent of its caption's localizer.
            var okButton = m_OkLocalize.transform.parent.gameObject;
            var cancelButton = m_CancelLocalize.transform.parent.gameObject;
            var retryButton = m_RetryLocalize.transform.parent.gameObject;

            Vector3 pos;

            // Each flag converts to 0 or 1, so count is the number of active buttons.
            float count = Convert.ToInt32(useOk) + Convert.ToInt32(useCancel) + Convert.ToInt32(useRetry);
            // w is the first button's x. Example: mask 3 with size 350 gives count 2 and w -175,
            // so cancel sits at -175 and ok at 175. Mask 7 places cancel, retry and ok at -350, 0
            // and 350.
            float w = -(count - 1) * m_ButtonSize * 0.5f;

            if (!useCancel)
            {
                CoreUtility.SetActive(cancelButton, false);
            }
            else
            {
                CoreUtility.SetActive(cancelButton, true);
                pos = cancelButton.transform.localPosition;
                pos.x = w;
                w += m_ButtonSize;
                cancelButton.transform.localPosition = pos;
            }

            if (!useRetry)
            {
                CoreUtility.SetActive(retryButton, false);
            }
            else
            {
                CoreUtility.SetActive(retryButton, true);
                pos = retryButton.transform.localPosition;
                pos.x = w;
                w += m_ButtonSize;
                retryButton.transform.localPosition = pos;
            }

            if (!useOk)
            {
                CoreUtility.SetActive(okButton, false);
            }
            else
            {
                CoreUtility.SetActive(okButton, true);
                pos = okButton.transform.localPosition;
                pos.x = w;
                w += m_ButtonSize;
                okButton.transform.localPosition = pos;
            }
        }

        protected void Awake()
        {
            if (m_MessageLocalize == null)
            {
                // A missing reference is only logged, and Awake still goes on to RebuildButtons.
                DebugHelper.LogException(new NullReferenceException("Message localize is null"));
            }

            if (m_OkLocalize == null)
            {
                DebugHelper.LogException(new NullReferenceException("Ok button localize is null"));
            }

            if (m_CancelLocalize == null)
            {
                DebugHelper.LogException(new NullReferenceException("Cancel button localize is null"));
            }

            if (m_RetryLocalize == null)
            {
                DebugHelper.LogException(new NullReferenceException("Retry button localize is null"));
            }

            if (m_DragObject == null)
            {
                DebugHelper.LogException(new NullReferenceException("Drag object is null"));
            }

            RebuildButtons();
        }
    }
}
