/*
 * Static registry that maps trigger ids to TriggerObject instances and raises their events again
 * with the id attached. Add subscribes to a trigger's TriggerEvent and stores the trigger, and
 * Remove reverses both steps. The Touch overloads look up an id and forward enter, stay or exit to
 * the trigger's TouchTrigger methods.
 */
namespace EngineCommon.Components
{
    using UnityEngine;

    using CoreSystem.Basis;
    using CoreSystem.Assistant;

    /// <summary>
    /// 触发器管理
    /// </summary>
    public static class TriggerManager
    {
        /// <summary>
        /// Keyed by trigger.id. Triggers with id -1 are never stored, and a second trigger with an
        /// id that is already registered is refused.
        /// </summary>
        private static Map<int, TriggerObject> ms_TriggerMap = new Map<int, TriggerObject>();

        /// <summary>
        /// 对应激活触发器
        /// </summary>
        public static bool Touch(int triggerId, TriggerType type, GameObject[] touchSrcs)
        {
            // Returns false for a null or empty array, a negative id or an unknown id. Otherwise
            // it returns true and forwards every element, null elements included.
            if(touchSrcs == null || touchSrcs.Length == 0 || triggerId < 0)
                return false;

            TriggerObject trigger = null;
            if (!ms_TriggerMap.TryGetValue(triggerId, out trigger))
                return false;

            for(int i = 0; i < touchSrcs.Length; ++i)
                TriggerManager.Touch(trigger, type, touchSrcs[i]);

            return true;
        }

        /// <summary>
        /// 对应激活触发器
        /// </summary>
        public static bool Touch(int triggerId, TriggerType type, GameObject touchSrc)
        {
            if (touchSrc == null || triggerId < 0)
                return false;

            TriggerObject trigger = null;
            if (!ms_TriggerMap.TryGetValue(triggerId, out trigger))
                return false;

            TriggerManager.Touch(trigger, type, touchSrc);
            return true;
        }

        /// <summary>
        /// 获得指定id的trigger对象
        /// </summary>
        public static TriggerObject Get(int triggerId)
        {
            // Negative ids return null without a lookup, and unknown ids also return null.
            if (triggerId < 0)
                return null;

            TriggerObject ret = null;
            ms_TriggerMap.TryGetValue(triggerId, out ret);
            return ret;
        }

        /// <summary>
        /// 注册Trigger
        /// </summary>
        internal static void Add(TriggerObject trigger)
        {
            if (trigger == null || trigger.id == -1)
                return;

            // The first registration wins, and the rejected trigger is not subscribed.
            if (ms_TriggerMap.ContainsKey(trigger.id))
            {
                DebugHelper.LogWarning("Trigger already exist: " + trigger.id.ToString());
                return;
            }

            trigger.TriggerEvent += OnTriggerEvent;
            ms_TriggerMap.Add(trigger.id, trigger);

        }

        /// <summary>
        /// 反注册Trigger
        /// </summary>
        internal static void Remove(TriggerObject trigger)
        {
            if (trigger == null || trigger.id == -1)
                return;

            // Unsubscribing first means events from the removed trigger no longer reach
            // TriggerEvent.
            trigger.TriggerEvent -= OnTriggerEvent;
            ms_TriggerMap.Remove(trigger.id);
        }

        /// <summary>
        /// Trigger事件
        /// </summary>
        public static event Param2Handler<int, TriggerEventArgs> TriggerEvent = null;

        /// <summary>
        /// Trigger事件处理
        /// </summary>
        private static void OnTriggerEvent(TriggerObject trigger, TriggerEventArgs args)
        {
            // The null check covers the case where no outside handler is attached. The args pass
            // through unchanged, with the trigger's id added.
            if (TriggerEvent != null)
                TriggerEvent(trigger.id, args);
        }

        private static void Touch(TriggerObject trigger, TriggerType type, GameObject touchSrc)
        {
            // Types other than Enter, Stay and Exit do nothing.
            switch (type)
            {
                case TriggerType.Enter: trigger.TouchTriggerEnter(touchSrc); break;
                case TriggerType.Stay: trigger.TouchTriggerStay(touchSrc); break;
                case TriggerType.Exit: trigger.TouchTriggerExit(touchSrc); break;

            }
        }
    }
}
