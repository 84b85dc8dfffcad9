using UnityEngine;

namespace UserInterface.Events
{
    /// <summary>
    /// 处理响应和通知的事件集合2014-04-16
    /// </summary>
    public delegate void UiEventHandler(params object[] parameters);
}
