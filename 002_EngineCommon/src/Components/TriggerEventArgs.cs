/*
 * Holds read-only event data: the trigger type, the object involved and an integer trigger value.
 */
namespace EngineCommon.Components
{
    using System;
    using UnityEngine;

    /// <summary>
    /// 触发器事件参数
    /// </summary>
    public class TriggerEventArgs : EventArgs
    {
        public readonly int trigger;
        public readonly GameObject target;
        public readonly TriggerType type;

        /// <summary>
        /// Parameters come in the order type, object, trigger, which differs from the field order.
        /// </summary>
        public TriggerEventArgs(TriggerType type, GameObject go, int trigger)
        {
            this.trigger = trigger;
            this.target = go;
            this.type = type;
        }
    }
}
