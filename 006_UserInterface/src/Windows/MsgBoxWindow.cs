/*
 * Shows a message box as a window. The static Show overloads pack an item name, a template name,
 * optional per-call MsgBoxInfo and caller data into a MsgBoxShowInfo for UIManager.Show. OnPreShow
 * picks the child MsgBoxObject whose name equals the item name and fills each text from the
 * per-call info, else the named template, else m_DefaultInfo; it then sets buttons, dragging and
 * centring. A button click raises the matching static event with that object and the caller data,
 * then hides the window, and OnPostHide clears all three events.
 */
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [System.Serializable]
    public class MsgBoxInfo
    {
        public string title;
        public string message;
        public string ok;
        public string cancel;
        public string retry;
        public bool draggable;
        public bool center;
        public ButtonType type;

        /// <summary>
        /// Values are button bit masks that match MsgBoxObject: ok 1, cancel 2, retry 4, so
        /// OkCancel is 3 and OkCancelRetry is 7.
        /// </summary>
        public enum ButtonType
        {
            Ok = 1,
            OkCancel = 3,
            OkCancelRetry = 7,
            Retry = 4,
        }
    }

    [AddComponentMenu("SylaNo/UIWindows/MsgBoxWindow")]
    public sealed class MsgBoxWindow : UIWindow
    {
        /// <summary>
        /// Carries one Show call's arguments to OnPreShow through requestData.
        /// </summary>
        private struct MsgBoxShowInfo
        {
            public string itemName;
            public string templateName;
            public MsgBoxInfo msgBoxInfo;
            public object itemData;

            public MsgBoxShowInfo(string itemName, string templateName, MsgBoxInfo msgBoxInfo, object itemData)
            {
                this.itemName = itemName;
                this.templateName = templateName;
                this.msgBoxInfo = msgBoxInfo;
                this.itemData = itemData;
            }
        }

        public delegate void ButtonEventHandler(MsgBoxObject itemObject, object itemData);

        [SerializeField]
        private object m_MsgBoxObjectData = null;
        [SerializeField]
        private Transform m_MsgBoxParent = null;
        [SerializeField]
        private MsgBoxObject m_MsgBoxObject = null;
        [SerializeField]
        private MsgBoxInfo m_DefaultInfo = new MsgBoxInfo();
        [SerializeField]
        public List<string> templatesKey = new List<string>();
        [SerializeField]
        public List<MsgBoxInfo> templatesValue = new List<MsgBoxInfo>();
        [SerializeField]
        private Map<string, MsgBoxInfo> m_Templates = new Map<string, MsgBoxInfo>();

        /// <summary>
        /// Set in OnPrepared; GetTemplate takes its fallback default from this instance.
        /// </summary>
        private static MsgBoxWindow ms_self = null;

        public static event ButtonEventHandler OnOkEvent;
        public static event ButtonEventHandler OnCancelEvent;
        public static event ButtonEventHandler OnRetryEvent;


        /// <summary>
        /// 设置和得到MsgBoxWindow不会在每次窗口Show的时候归位处理
        /// </summary>
        public static bool rememberPos { get; set; }

        public static void Show(string itemName, string templateName)
        {
            // The cast selects the MsgBoxInfo overload, which passes a null per-call info.
            Show(itemName, templateName, (MsgBoxInfo)null);
        }

        public static void Show(string itemName, string templateName, object itemData)
        {
            Show(itemName, templateName, itemData, null);
        }

        public static void Show(string itemName, string templateName, object itemData, WindowAsynHandler handler)
        {
            UIManager.Show<MsgBoxWindow>(handler, new MsgBoxShowInfo(itemName, templateName, null, itemData));
        }

        public static void Show(string itemName, string templateName, MsgBoxInfo msgBoxInfo)
        {
            Show(itemName, templateName, msgBoxInfo, null, null);
        }

        public static void Show(string itemName, string templateName, MsgBoxInfo msgBoxInfo, object itemData)
        {
            Show(itemName, templateName, msgBoxInfo, itemData, null);
        }

        public static void Show(string itemName, string templateName, MsgBoxInfo msgBoxInfo, object itemData, WindowAsynHandler handler)
        {
            UIManager.Show<MsgBoxWindow>(handler, new MsgBoxShowInfo(itemName, templateName, msgBoxInfo, itemData));
        }

        protected override bool OnPrepared()
        {
            // Templates are rebuilt on each prepare from the serialized key and value lists, and
            // GetTemplate then searches them by name.
            m_Templates = new Map<string, MsgBoxInfo>(templatesKey, templatesValue);

            if (m_MsgBoxObject == null)
            {
                if (m_MsgBoxParent == null)
                {
                    m_MsgBoxParent = transform;
                }

                // With no object assigned, the first child carrying a MsgBoxObject is used.
                foreach (Transform i in m_MsgBoxParent)
                {
                    var itemObject = i.GetComponent<MsgBoxObject>();

                    if (itemObject == null)
                    {
                        continue;
                    }

                    m_MsgBoxObject = itemObject;
                    break;
                }

                if (m_MsgBoxObject == null)
                {
                    // This is only logged; OnPreShow still looks up its box by name.
                    DebugHelper.LogException(new System.NullReferenceException("MsgBox object is null, and can not found out MsgBox object form child item."));
                }
            }

            if (m_MsgBoxParent == null)
            {
                m_MsgBoxParent = transform;
            }

            // Hide all itemObjects
            foreach (Transform i in m_MsgBoxParent)
            {
                // OnPreShow later activates only the box it selects.
                var itemObject = i.GetComponent<MsgBoxObject>();

                if (itemObject == null)
                {
                    continue;
                }

                itemObject.gameObject.SetActive(false);
            }

            ms_self = this;
            return base.OnPrepared();
        }

        protected override void OnPreShow()
        {
            // With no request data, the child named Default is used, with m_DefaultInfo serving as
            // both the template and the per-call values.
            string objName = "Default";
            MsgBoxInfo templateInfo = m_DefaultInfo;
            MsgBoxInfo msgBoxInfo = m_DefaultInfo;
            object itemData = null;

            if (requestData != null)
            {
                // requestData holds the MsgBoxShowInfo that every Show overload passes to
                // UIManager.Show.
                MsgBoxShowInfo info = (MsgBoxShowInfo)requestData;
                objName = info.itemName;

                if (info.msgBoxInfo != null)
                {
                    msgBoxInfo = info.msgBoxInfo;
                }

                itemData = info.itemData;
                templateInfo = GetTemplate(info.templateName);

                // Blank template fields are filled from m_DefaultInfo. Since MsgBoxInfo is a
                // class, this writes into the stored template itself, so later shows of that
                // template see the filled values.
                if (string.IsNullOrEmpty(templateInfo.ok))
                {
                    templateInfo.ok = m_DefaultInfo.ok;
                }

                if (string.IsNullOrEmpty(templateInfo.cancel))
                {
                    templateInfo.cancel = m_DefaultInfo.cancel;
                }

                if (string.IsNullOrEmpty(templateInfo.retry))
                {
                    templateInfo.retry = m_DefaultInfo.retry;
                }

                if (string.IsNullOrEmpty(templateInfo.title))
                {
                    templateInfo.title = m_DefaultInfo.title;
                }

                if (string.IsNullOrEmpty(templateInfo.message))
                {
                    templateInfo.message = m_DefaultInfo.message;
                }
            }

            if (m_MsgBoxObject != null)
            {
                // The previously shown box is hidden and dropped before the search, so only the
                // box matching this request stays visible.
                m_MsgBoxObject.gameObject.SetActive(false);
                m_MsgBoxObject = null;
            }

            for (int i = 0; i < m_MsgBoxParent.childCount; i++)
            {
                Transform item = m_MsgBoxParent.GetChild(i);

                // Matching uses the child GameObject's name, and the first matching child that has
                // a MsgBoxObject wins.
                if (!StringHelper.Equals(item.name, objName))
                {
                    continue;
                }

                var itemObject = item.GetComponent<MsgBoxObject>();

                if (itemObject != null)
                {
                    m_MsgBoxObject = itemObject;
                    break;
                }
            }


            if (m_MsgBoxObject == null)
            {
                // With no child named objName there is nothing to show, so the window hides
                // itself.
                Hide();
                return;
            }

            if (!rememberPos)
            {
                // Unless rememberPos is set, the window returns to its parent's origin and keeps
                // its z.
                transform.localPosition = new Vector3(0f, 0f, transform.localPosition.z);
            }

            // Each text field prefers a non-empty per-call value and otherwise uses the
            // template's, which already has its defaults filled in.
            string tempString = msgBoxInfo.title;

            if (string.IsNullOrEmpty(tempString))
            {
                tempString = templateInfo.title;
            }
            m_MsgBoxObject.title = tempString;

            tempString = msgBoxInfo.message;

            if (string.IsNullOrEmpty(tempString))
            {
                tempString = templateInfo.message;
            }

            // 显示服务器下发的消息
            if (tempString != null && tempString.Length >= 2 && tempString[0] == '~' && tempString[1] == '#')
            {
                // A message starting with ~# is shown literally without those two characters, so
                // ~#Hello displays Hello; any other value is treated as a localization key.
                m_MsgBoxObject.messageText = tempString.Substring(2);
            }
            else
            {
                m_MsgBoxObject.message = tempString;
            }

            tempString = msgBoxInfo.ok;

            if (string.IsNullOrEmpty(tempString))
            {
                tempString = templateInfo.ok;
            }
            m_MsgBoxObject.ok = tempString;

            tempString = msgBoxInfo.cancel;

            if (string.IsNullOrEmpty(tempString))
            {
                tempString = templateInfo.cancel;
            }
            m_MsgBoxObject.cancel = tempString;

            tempString = msgBoxInfo.retry;

            if (string.IsNullOrEmpty(tempString))
            {
                tempString = templateInfo.retry;
            }
            m_MsgBoxObject.retry = tempString;
            // The button set comes from the per-call info, or from m_DefaultInfo when none was
            // given; the template's type is not used.
            m_MsgBoxObject.buttonMask = (int)msgBoxInfo.type;

            if (msgBoxInfo.draggable)
            {
                // Dragging moves the whole window transform, not just the box.
                m_MsgBoxObject.dragTarget = transform;
            }
            else
            {
                m_MsgBoxObject.dragTarget = null;
            }
            m_MsgBoxObject.center = msgBoxInfo.center;

            // Kept so that the click handlers can hand it back to the event subscribers.
            m_MsgBoxObjectData = itemData;
            m_MsgBoxObject.gameObject.SetActive(true);
        }

        protected override void OnPostHide()
        {
            base.OnPostHide();

            // Clearing here means a handler added for one box never fires for a later one, so
            // callers must subscribe again for each Show.
            OnOkEvent = null;
            OnCancelEvent = null;
            OnRetryEvent = null;
        }

        private MsgBoxInfo GetTemplate(string templateName)
        {
            MsgBoxInfo info;

            if (!m_Templates.TryGetValue(templateName, out info))
            {
                // Unknown template names fall back to the default info of ms_self, the instance
                // stored by OnPrepared.
                return ms_self.m_DefaultInfo;
            }

            return info;
        }

        private void OnOkClick(UIEventDispatcher sender)
        {
            if (OnOkEvent != null)
            {
                // Subscribers run before Hide, and OnPostHide then clears every event.
                OnOkEvent(m_MsgBoxObject, m_MsgBoxObjectData);
            }
            DFActivityMainWindow.isEnterDefend = false;
            Hide();
        }

        private void OnCancelClick(UIEventDispatcher sender)
        {
            if (OnCancelEvent != null)
            {
                OnCancelEvent(m_MsgBoxObject, m_MsgBoxObjectData);
            }

            Hide();
        }

        private void OnRetryClick(UIEventDispatcher sender)
        {
            if (OnRetryEvent != null)
            {
                OnRetryEvent(m_MsgBoxObject, m_MsgBoxObjectData);
            }

            Hide();
        }
    }
}
