/*
 * Forwards NGUI-style input messages (click, press, hover, select) received by the GameObject to
 * an assigned IUIInputEventListener, so UI logic can handle them without being a MonoBehaviour
 * itself. Each handler follows the same two checks: a disabled component drops the event silently,
 * and a missing listener only logs a warning naming the GameObject. The listener must be assigned
 * before input arrives.
 */
using UnityEngine;
using CoreSystem.Assistant;

namespace UserInterface.Basis
{
    /// <summary>
    /// UI 对象输入事件转发器。
    /// </summary>
    ///
    /// 输入事件转发器可以转发 NGUI-Button 对象的以下几个 Event
    ///     public delegate void OnClick(GameObject go);
    ///     public delegate void OnHover(GameObject go, bool isOver);
    ///     public delegate void OnPress(GameObject go, bool isPressed);
    ///     public delegate void OnSelect(GameObject go, bool selected);
    public class UIInputEventTransponder : MonoBehaviour
    {
        //输入事件监听器
        public IUIInputEventListener inputListener = null;

        void OnClick()
        {
            // While the component is disabled the event is ignored, with no warning logged.
            if (!this.enabled)
            {
                return;
            }

            if (this.inputListener != null)
            {
                this.inputListener.OnInputClick();
            }
            else
            {
                // Without a listener the click is lost; only the warning below records it.
                this.DevelopmentEditorTrace();
            }
        }

        void OnPress(bool isPressed)
        {
            if (!this.enabled)
            {
                return;
            }

            if (this.inputListener != null)
            {
                this.inputListener.OnInputPress(isPressed);
            }
            else
            {
                this.DevelopmentEditorTrace();
            }
        }

        void OnHover(bool isOver)
        {
            if (!this.enabled)
            {
                return;
            }

            if (this.inputListener != null)
            {
                this.inputListener.OnInputHover(isOver);
            }
            else
            {
                this.DevelopmentEditorTrace();
            }
        }

        void OnSelect(bool isSelected)
        {
            if (!this.enabled)
            {
                return;
            }

            if (this.inputListener != null)
            {
                this.inputListener.OnInputSelect(isSelected);
            }
            else
            {
                this.DevelopmentEditorTrace();
            }
        }

        private void DevelopmentEditorTrace()
        {
            // The GameObject name is included so the unwired object can be located in the scene.
            DebugHelper.LogWarning("GameObject : " + this.gameObject.name + " 上 UIInputEventTransponder 组件 inputListener 为 Null");
        }
    }
}
