/*
 * Keeps the list of collision emitters registered with this object and relays contact
 * notifications to subscribers. Emitters join and leave through the internal add and remove
 * methods. Each Notify call hands one CollisionEventArgs, unchanged, to the matching Enter, Stay
 * or Exit event, and does nothing when that event has no subscriber.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;

namespace EngineCommon.Components
{
    /// <summary>
    /// 碰撞事件参数
    /// </summary>
    public class CollisionEventArgs : EventArgs
    {
        public readonly int group;
        public readonly GameObject target;
        public readonly CollisionInfo info;

        /// <summary>
        /// This constructor leaves info at its type's default value.
        /// </summary>
        public CollisionEventArgs(int group, GameObject target)
        {
            this.group = group;
            this.target = target;
        }

        public CollisionEventArgs(int group, GameObject target, CollisionInfo info)
        {
            this.group = group;
            this.target = target;
            this.info = info;
        }
    }

    /// <summary>
    /// Gathers the CollisionEmitters bound to this object and raises their contacts as events.
    /// </summary>
    [AddComponentMenu("SylaNo/Components/CollisionReceiver")]
    public sealed class CollisionReceiver : ComponentBase
    {
        private List<CollisionEmitter> m_Emitters = new List<CollisionEmitter>();

        public event Param1Handler<CollisionEventArgs> EnterEvent;
        public event Param1Handler<CollisionEventArgs> StayEvent;
        public event Param1Handler<CollisionEventArgs> ExitEvent;

        /// <summary>
        /// Calls handler for each bound emitter until it returns false.
        /// </summary>
        public void ForEachEmitter(Param1ReturnHandler<CollisionEmitter, bool> handler)
        {
            // Looping over a copy lets the handler add or remove emitters mid-loop without
            // breaking the enumeration. Such changes only show up on the next call.
            foreach (CollisionEmitter emitter in m_Emitters.ToArray())
            {
                if (!handler(emitter))
                    break;
            }
        }

        internal void AddCollisionEmitter(CollisionEmitter emitter)
        {
            // Duplicates are ignored, so ForEachEmitter visits each emitter once, and a single
            // Remove fully unbinds it.
            if (!m_Emitters.Contains(emitter))
                m_Emitters.Add(emitter);
        }

        internal void RemoveCollisionEmitter(CollisionEmitter emitter)
        {
            m_Emitters.Remove(emitter);
        }

        internal void NotifyCollisionEnter(CollisionEventArgs args)
        {
            if (EnterEvent != null)
                EnterEvent(args);
        }

        internal void NotifyCollisionStay(CollisionEventArgs args)
        {
            if (StayEvent != null)
                StayEvent(args);
        }

        internal void NotifyCollisionExit(CollisionEventArgs args)
        {
            if (ExitEvent != null)
                ExitEvent(args);
        }
    }
}
