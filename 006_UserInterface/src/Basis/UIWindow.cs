using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Asset;
using CoreSystem.Basis;

namespace UserInterface.Basis
{
    /// <summary>
    /// The base of every window. UIManager loads its prefab and drives it: OnPrepared once when
    /// loaded, OnInitialized once before the first show, then on each show OnRefresh, OnPreShow
    /// and OnPostShow, and on each hide OnPreHide and OnPostHide; OnShutdown before it is
    /// destroyed.
    /// </summary>
    public abstract class UIWindow : UIDataSource
    {
        /// <summary>
        /// The group decides the layer the window goes under, and Window-group windows replace
        /// each other through the rollback stack.
        /// </summary>
        public UIWindowGroup windowGroup = UIWindowGroup.Window;

        /// <summary>
        /// Raised at the end of each show and each hide of this window.
        /// </summary>
        public event DefaultHandler PostShowEvent;
        public event DefaultHandler PostHideEvent;

        private object m_RequestData = null;
        private bool m_IsShow = false;
        private bool m_Initialized = false;
        private readonly List<KeyValuePair<string, object>> m_LoadRequests = new List<KeyValuePair<string, object>>();
        private int m_LoadPending = 0;

        /// <summary>
        /// The data the last Show, Refresh or Command was given.
        /// </summary>
        public object requestData
        {
            get { return m_RequestData; }
            set { m_RequestData = value; }
        }

        /// <summary>
        /// requestData as an array; a single value is wrapped in a one-element array.
        /// </summary>
        public object[] requestDataArray
        {
            get
            {
                if (m_RequestData == null)
                {
                    return null;
                }
                return (m_RequestData as object[]) ?? new object[] { m_RequestData };
            }
        }

        public bool IsShow()
        {
            return m_IsShow;
        }

        /// <summary>
        /// With checkActive the window must also be active in the hierarchy.
        /// </summary>
        public bool IsShow(bool checkActive)
        {
            return m_IsShow && (!checkActive || gameObject.activeInHierarchy);
        }

        public void Show()
        {
            UIManager.ShowWindow(this, m_RequestData, null);
        }

        public void Show(object data)
        {
            UIManager.ShowWindow(this, data, null);
        }

        public void Hide()
        {
            UIManager.HideWindow(this, true);
        }

        /// <summary>
        /// Hides the window and destroys it; a later Show loads it again.
        /// </summary>
        public void Shutdown()
        {
            UIManager.ShutdownWindow(this);
        }

        /// <summary>
        /// Refreshes the shown window; given data replaces requestData first.
        /// </summary>
        public void Refresh(params object[] data)
        {
            if (data != null && data.Length > 0)
            {
                m_RequestData = data.Length == 1 ? data[0] : data;
            }
            if (m_IsShow)
            {
                DoRefresh();
            }
        }

        public void StopWaitting()
        {
            UIManager.StopWaitting();
        }

        /// <summary>
        /// The close button's handler: hides the window.
        /// </summary>
        protected void DefaultClose(UserInterface.Controls.UIEventDispatcher sender = null, object param = null)
        {
            Hide();
        }

        /// <summary>
        /// True when every load started by BeginLoad has finished.
        /// </summary>
        public bool IsCompleted()
        {
            return m_LoadPending == 0;
        }

        /// <summary>
        /// Queues a texture for the widget; BeginLoad starts the queued loads and OnLoaded runs
        /// when all have finished.
        /// </summary>
        public void RequestLoad(string path, UITexture texture)
        {
            m_LoadRequests.Add(new KeyValuePair<string, object>(path, texture));
        }

        public void RequestLoad(string path, int count, AssetEventHandler handler)
        {
            m_LoadRequests.Add(new KeyValuePair<string, object>(path, handler));
        }

        public void BeginLoad()
        {
            List<KeyValuePair<string, object>> requests = new List<KeyValuePair<string, object>>(m_LoadRequests);
            m_LoadRequests.Clear();
            m_LoadPending += requests.Count;
            for (int i = 0; i < requests.Count; ++i)
            {
                object target = requests[i].Value;
                AssetManager.LoadObjectWrapper(UIManager.ResourcePath(requests[i].Key), 0, null, (args) =>
                {
                    UITexture texture = target as UITexture;
                    AssetEventHandler handler = target as AssetEventHandler;
                    if (texture != null && args.source is Texture)
                    {
                        texture.mainTexture = args.source as Texture;
                    }
                    else if (handler != null)
                    {
                        handler(args);
                    }
                    if (--m_LoadPending == 0)
                    {
                        OnLoaded();
                    }
                });
            }
        }

        #region Called by UIManager
        internal void DoPrepared()
        {
            OnPrepared();
        }

        internal void DoShow(object data)
        {
            // As with Refresh, given data replaces requestData; a show without data keeps it, so
            // "Show<T>(); Refresh<T>(data)" refreshes a shown window with its last data first.
            if (data != null)
            {
                m_RequestData = data;
            }
            if (!m_Initialized)
            {
                m_Initialized = true;
                OnInitialized();
                RefreshDataBinders(UIDataRefreshRate.WindowInitialize);
            }
            // The window is active when OnPreShow runs: windows fill their lists there and look
            // up the active cells of the rows (EmperorTaskWindow, VipWindow's gift rows).
            gameObject.SetActive(true);
            m_IsShow = true;
            // A show refreshes the window with its data before OnPreShow, which plays or selects
            // on what OnRefresh took (ServantGainPopUpWindow's class id, NPCTalkWindow's sound);
            // RecruitWindow's OnPreShow refreshes again once it has built its slot lists.
            DoRefresh();
            OnPreShow();
            RefreshDataBinders(UIDataRefreshRate.WindowShow);
            OnPostShow();
            if (PostShowEvent != null)
            {
                PostShowEvent();
            }
        }

        internal void DoRefresh()
        {
            OnRefresh();
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
            UIManager.RaiseRefresh(this);
        }

        internal void DoHide()
        {
            OnPreHide();
            m_IsShow = false;
            RefreshDataBinders(UIDataRefreshRate.WindowHide);
            gameObject.SetActive(false);
            OnPostHide();
            if (PostHideEvent != null)
            {
                PostHideEvent();
            }
        }

        internal void DoCommand(object[] data)
        {
            m_RequestData = data;
            OnCommand();
        }

        internal object DoRequestShowByRollback()
        {
            return OnRequestShowByRollback();
        }

        internal Transform DoSearchElement(string conditionType, object conditionValue)
        {
            return DoSearch(conditionType, conditionValue);
        }

        internal void DoShutdown()
        {
            OnShutdown();
        }
        #endregion

        #region Overridables
        protected virtual bool OnPrepared() { return true; }
        protected virtual bool OnInitialized() { return true; }
        protected virtual void OnPreShow() { }
        protected virtual void OnRefresh() { }
        protected virtual void OnPostShow() { }
        protected virtual void OnPreHide() { }
        protected virtual void OnPostHide() { }
        protected virtual void OnUpdate() { }
        protected virtual void OnLateUpdate() { }
        protected virtual void OnLoaded() { }
        protected virtual void OnCommand() { }
        protected virtual void OnShutdown() { }

        /// <summary>
        /// The data the window is shown again with when it comes back off the rollback stack.
        /// </summary>
        protected virtual object OnRequestShowByRollback() { return m_RequestData; }

        /// <summary>
        /// Finds an element of the window for a guide; null when there is none.
        /// </summary>
        protected virtual Transform DoSearch(string conditionType, object conditionValue) { return null; }
        #endregion

        void Update()
        {
            if (m_IsShow)
            {
                OnUpdate();
            }
        }

        void LateUpdate()
        {
            if (m_IsShow)
            {
                OnLateUpdate();
            }
        }
    }
}
