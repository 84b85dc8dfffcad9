using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
    /// <summary>
    /// The jianghu window that the tool bar opens; email attachments show their items on it. Its
    /// mail part (EmailManager) is hooked once, filled on each show and again when the server's
    /// mail list changes.
    /// </summary>
    [AddComponentMenu("SylaNo/UIPanels/JianghuWindow")]
    public class JianghuWindow : UIWindow
    {
        [SerializeField]
        private EmailManager emailManager = null;

        protected override bool OnInitialized()
        {
            emailManager.InitEmail();
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            emailManager.RefreshData();
            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            if (DataProvider.LocalPlayerDataMgr != null && DataProvider.LocalPlayerDataMgr.EmailDirty)
                emailManager.RefreshData();
            base.OnUpdate();
        }

        protected override void OnShutdown()
        {
            emailManager.ShutdownEvent();
            base.OnShutdown();
        }
    }
}
