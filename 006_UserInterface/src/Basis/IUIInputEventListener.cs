/*
 * Four input callbacks: click carries nothing, while press, hover and select each pass the new
 * on/off state as a bool.
 */
using UnityEngine;
using UserInterface.Controls;

namespace UserInterface.Basis
{
    /// <summary>
    /// 输入事件监听者，包括鼠标与代理于一体
    /// </summary>
    public interface IUIInputEventListener
    {
        void OnInputClick();
        void OnInputPress(bool isPressed);
        void OnInputHover(bool isOver);
        void OnInputSelect(bool isSelected);
    }
}
