/*
 * Holds the role-creation window: it exposes the name input as RoleName and forwards the create
 * and random-name button clicks to the handlers the owner assigns. On every refresh it first asks
 * for a random name, and on shutdown it drops both handlers.
 */
using CoreSystem.Basis;

using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/CreateWindow")]
    public class CreateWindow : UIWindow
    {
        public DefaultHandler CreateRoleEvent;
        public DefaultHandler RandomNameEvent;
        [SerializeField] private UIInput roleName = null;

        public string RoleName
        {
            get
            {
                return roleName.value;
            }
            set
            {
                roleName.value = value;
            }
        }

        protected override void OnRefresh()
        {
            // Requests a random name through RandomNameEvent before the base refresh; nothing
            // happens if no handler is set.
            OnRandomName(null);
            base.OnRefresh();
        }

        protected override void OnShutdown()
        {
            // Clears the owner's callbacks so that clicks after shutdown reach nothing.
            CreateRoleEvent = null;
            RandomNameEvent = null;
        }

        private void OnCreateRole(UIEventDispatcher sender)
        {
            if (CreateRoleEvent != null)
            {
                CreateRoleEvent();
            }
        }

        private void OnRandomName(UIEventDispatcher sender)
        {
            if (RandomNameEvent != null)
            {
                RandomNameEvent();
            }
        }
    }
}
