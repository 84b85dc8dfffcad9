/*
 * Lazily created singleton that maps each UiEventTypes value to a UiEventHandler. RegHandler
 * stores a handler under its type. RaiseEvent looks the type up and calls the handler with the
 * raised parameters as one object array.
 */
using CoreSystem.Basis;

namespace UserInterface.Events
{
    /// <summary>
    /// 界面响应事件的总分发器
    /// </summary>
    public class UiEventsDispatcher
    {
        // 单体对象
        private static UiEventsDispatcher instance;

        private Map<UiEventTypes, UiEventHandler> handlers = new Map<UiEventTypes, UiEventHandler>();

        public static UiEventsDispatcher Instance
        {
            get
            {
                // Built on first access, so no separate setup call is needed before registering or
                // raising.
                if (instance == null)
                {
                    instance = new UiEventsDispatcher();
                }
                return instance;
            }
        }

        /// <summary>
        /// 注册事件回调
        /// </summary>
        /// <param name="type"></param>
        /// <param name="handler"></param>
        public void RegHandler(UiEventTypes type, UiEventHandler handler)
        {
            handlers[type] = handler;
        }

        /// <summary>
        /// 抛出事件
        /// </summary>
        /// <param name="type"></param>
        /// <param name="parameters"></param>
        public void RaiseEvent(UiEventTypes type, params object[] parameters)
        {
            UiEventHandler handler = null;
            // An event type with no registered handler is dropped silently.
            if (handlers.TryGetValue(type, out handler) == false)
                return;

            handler(parameters); // 执行回调
        }
    }
}
