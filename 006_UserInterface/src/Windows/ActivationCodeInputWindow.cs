/*
 * Validates an activation code typed into a UIInput and sends it on as an event. It sends only
 * when the text is non-empty and exactly m_Number characters long, raising SEND_CDKEY_EXCHANGE
 * with that text; otherwise it shows a fly tip. Hiding the window writes a prompt string back into
 * the input.
 */
using GameCommon;
using CoreSystem.Assistant;
using GameData;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Windows.Common;
using GameObj.Configs;
using CoreSystem.Basis;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/ActivationCodeInputWindow")]
    public class ActivationCodeInputWindow : UIWindow
	{
        [SerializeField]
        private UIInput m_Input =null;
        [SerializeField]
        private int m_Number =12;

        #region 重载属性

		protected override bool OnInitialized ()
		{
			bool result = base.OnInitialized ();
			return result;
		}
		
		protected override bool OnPrepared ()
		{
			bool result = base.OnPrepared ();
			return result;
		}
		
		protected override void OnRefresh ()
		{
			base.OnRefresh ();
		}
		
		protected override void OnPreHide ()
		{
            if (m_Input!=null)
            {
                // The prompt text written here is 6 characters, so with the default length of 12
                // it is rejected if sent unchanged.
                m_Input.value = "请输入激活码";
            }
			base.OnPreHide ();
		}
		#endregion
        private bool CanSend()
        {
            if (m_Input==null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(m_Input.value))
            {
                return false;                
            }
            // Only an exact length match passes: with m_Number 12, an 11- or 13-character entry
            // fails.
            if (m_Input.value.Length!=m_Number)
            {
                return false; 
            }
            return true;
        }
        
        /// <summary>
        /// The sender argument is ignored; the method only reads the current input text.
        /// </summary>
        private void SendActivationCode(UIEventDispatcher sender)
        {
            if (CanSend())
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SEND_CDKEY_EXCHANGE, m_Input.value);
            }
            else
            {
                FlyTipsWindow.PushFlyTips("请输入正确的激活码");
            }
            
        }
    }
}
