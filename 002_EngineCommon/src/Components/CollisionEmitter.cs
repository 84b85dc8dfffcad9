/*
 * Relays collision and trigger enter and exit events from this object's collider to a
 * CollisionReceiver, tagged with the emitter's group. The receiver is either assigned through the
 * receiver property, which registers the emitter with it, or found in Start by walking up from
 * this transform through its parents. Each hit first passes ValidateFilter, which resolves the
 * other collider through its CollisionProxy to a CollisionObject and applies the custom type
 * filter and the ignore list. Collision enters also copy the contact points and relative velocity
 * into a CollisionInfo.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/CollisionEmitter")]
    [RequireComponent(typeof(Collider))]
    [RequireComponent(typeof(Rigidbody))]
    public sealed class CollisionEmitter : ComponentBase
    {
        /// <summary>
        /// 分组
        /// </summary>
        public int group = -1;
        /// <summary>
        /// 忽略碰撞发射器自身子对象的碰撞
        /// </summary>
        public bool ignoreChild = true;
        /// <summary>
        /// 自定义过滤函数
        /// </summary>
        public Type customFiter = null;
        /// <summary>
        /// 忽略对象
        /// </summary>
        public List<GameObject> ignores = new List<GameObject>();

        /// <summary>
        /// Backing receiver; ChangeReceiver registers the emitter in its list, and OnDestroy or a
        /// replacement removes it again.
        /// </summary>
        [SerializeField]
        private CollisionReceiver m_CollisionReceiver = null;
        /// <summary>
        /// 碰撞接收器
        /// </summary>
        public GameObject receiver { get { return m_CollisionReceiver != null ? m_CollisionReceiver.gameObject : null; } set { ChangeReceiver(value); } }
        /// <summary>
        /// 禁用碰撞器和碰撞
        /// </summary>
        public bool sleep { get { return !rigidbody.detectCollisions; } set { GetComponent<Collider>().enabled = !value; rigidbody.detectCollisions = !value; } }

        /// <summary>
        /// 查找到第一个实体碰撞接收对象
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // An already bound receiver wins; the search below runs only when none is set.
            if (receiver != null)
            {
                return;
            }

            //default find up to actor.
            CollisionReceiver source = null;
            // The walk starts at this transform itself, so a receiver on the same object is found
            // first, and it stops at the nearest ancestor that has one.
            for (Transform trans = transform; trans != null && source == null; trans = trans.parent)
            {
                source = trans.GetComponent<CollisionReceiver>();
            }
            if (source == null)
            {
                DebugHelper.LogWarning("Can not found out receiver component, this component will unused.");
                return;
            }
            // Going through the property registers this emitter with the found receiver.
            this.receiver = source.gameObject;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (m_CollisionReceiver != null)
            {
                // Unregistering keeps the receiver from holding on to a destroyed emitter.
                m_CollisionReceiver.RemoveCollisionEmitter(this);
                m_CollisionReceiver = null;
            }
        }

        private void OnCollisionEnter(Collision collision)
        {
            if (!ValidateFilter(collision.gameObject))
            {
                return;
            }

            // Each contact is copied into a ContactPointInfo holding only its point and normal.
            List<ContactPointInfo> contacts = new List<ContactPointInfo>(collision.contacts.Length);
            for (int i = 0; i < collision.contacts.Length; i++)
            {
                ContactPoint contact = collision.contacts[i];
                ContactPointInfo info = new ContactPointInfo(contact.point, contact.normal);
                contacts.Add(info);
            }
            CollisionInfo collisionInfo = new CollisionInfo(contacts, collision.relativeVelocity);
            EmitEnterMessage(new CollisionEventArgs(group, collision.gameObject, collisionInfo));
        }

        private void OnCollisionStay(Collision collision)
        {
        }

        private void OnCollisionExit(Collision collision)
        {
            if (!ValidateFilter(collision.gameObject))
            {
                return;
            }
            // Exit messages carry no CollisionInfo.
            EmitExitMessage(new CollisionEventArgs(group, collision.gameObject));
        }

        private void OnTriggerEnter(Collider collider)
        {
            if (!ValidateFilter(collider.gameObject))
            {
                return;
            }
            // Triggers give no contact data, so the arguments have no CollisionInfo.
            EmitEnterMessage(new CollisionEventArgs(group, collider.gameObject));
        }

        private void OnTriggerStay(Collider collider)
        {
        }

        private void OnTriggerExit(Collider collider)
        {
            if (!ValidateFilter(collider.gameObject))
            {
                return;
            }
            EmitExitMessage(new CollisionEventArgs(group, collider.gameObject));
        }

        private void ChangeReceiver(GameObject receiverObject)
        {
            // Re-assigning the current receiver's own GameObject does nothing.
            if (m_CollisionReceiver != null && receiverObject == m_CollisionReceiver.gameObject)
            {
                return;//no change.
            }
            if (m_CollisionReceiver != null)
            {
                m_CollisionReceiver.RemoveCollisionEmitter(this);//Unbind old receiver;
            }
            // A null value unbinds the old receiver and is reported through
            // DebugHelper.LogException.
            if (receiverObject == null)
            {
                m_CollisionReceiver = null;
                DebugHelper.LogException(new Exception("receiver value can not null."));
                return;
            }
            CollisionReceiver newReceiver = receiverObject.GetComponent<CollisionReceiver>();
            if (newReceiver == null)
            {
                DebugHelper.LogException(new Exception("Can not found out 'CollisionReceiver' in receiver gameobject."));
                return;
            }
            m_CollisionReceiver = newReceiver;
            m_CollisionReceiver.AddCollisionEmitter(this);//Bind new receiver
        }

        private bool ValidateFilter(GameObject go)
        {
            // Nothing passes while no receiver is bound.
            if (go == null || m_CollisionReceiver == null)
            {
                return false;
            }

            //custom filter
            CollisionProxy proxy = go.GetComponent<CollisionProxy>();
            // Only colliders reached through a CollisionProxy linked to a CollisionObject count;
            // all others are filtered out.
            if (proxy == null || proxy.collisionObject == null)
            {
                return false;
            }
            CollisionObject collObj = proxy.collisionObject;
            // customFiter names a component type that the CollisionObject must carry.
            if (customFiter != null && collObj.GetComponent(customFiter) == null)
            {
                return false;
            }

            //ignore
            if (ignores == null)
            {
                return true;
            }
            // isChild is true when the proxy sits on a different GameObject than its
            // CollisionObject. An ignored object always blocks hits on its own GameObject and
            // blocks its other colliders only when ignoreChild is true. For example, with A in
            // ignores and the proxy on A's child B, ignoreChild false lets the hit through and
            // true drops it.
            bool isChild = go != collObj.gameObject;
            for (int i = 0; i < ignores.Count; i++)
            {
                GameObject ignore = ignores[i];
                if (collObj.gameObject == ignore)
                {
                    if (!isChild || ignoreChild)//选择忽略所有子碰撞器
                        return false;
                }
            }
            return true;
        }

        private void EmitEnterMessage(CollisionEventArgs args)
        {
            if (m_CollisionReceiver != null)
            {
                m_CollisionReceiver.NotifyCollisionEnter(args);
            }
        }

        private void EmitStayMessage(CollisionEventArgs args)
        {
            if (m_CollisionReceiver != null)
            {
                m_CollisionReceiver.NotifyCollisionStay(args);
            }
        }

        private void EmitExitMessage(CollisionEventArgs args)
        {
            if (m_CollisionReceiver != null)
            {
                m_CollisionReceiver.NotifyCollisionExit(args);
            }
        }

        /// <summary>
        /// Depth-first search that checks a transform before its children in order and appends
        /// every emitter found. With firstReturn it stops at the first one and returns true. For
        /// example, from root R with child C1 (none, whose child G has one) and C2 (has one), only
        /// G is added. Without firstReturn all are collected and false is returned.
        /// </summary>
        private static bool RecursiveCollisionEmitter(Transform transform, ref List<CollisionEmitter> emitterList, bool firstReturn)
        {
            //find component in self.
            CollisionEmitter emitter = transform.GetComponent<CollisionEmitter>();
            if (emitter != null)
            {
                emitterList.Add(emitter);
                if (firstReturn)
                    return true;
            }

            //find component in children
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (RecursiveCollisionEmitter(child, ref emitterList, firstReturn))
                    return true;
            }
            return false;
        }
    }
}
