/*
 * Ties a collider to the CollisionObject it belongs to, which CollisionEmitter uses to resolve a
 * hit to its owner. The link is searched for in Start and after a skin change, only while none is
 * set, and cleared on destroy.
 */
using UnityEngine;

using EngineCommon;
using CoreSystem;
using CoreSystem.Basis;
using EngineCommon.Assistant;

namespace EngineCommon.Components
{
    [RequireComponent(typeof(Collider))]
    [RequireComponent(typeof(Rigidbody))]
    [AddComponentMenu("SylaNo/Components/CollisionProxy")]
    public sealed class CollisionProxy : ComponentBase
    {
        [SerializeField]
        private CollisionObject m_CollisionObject = null;

        public CollisionObject collisionObject
        {
            get
            {
                return m_CollisionObject;
            }
            set
            {
                // Setting null removes this proxy from the old object's list; any non-null value
                // registers the proxy with the new object.
                if (value == null && m_CollisionObject != null)
                {
                    m_CollisionObject.RemoveProxy(this);
                }
                m_CollisionObject = value;
                if (m_CollisionObject != null)
                {
                    value.AddProxy(this);
                }
            }
        }

        protected override void Start()
        {
            base.Start();
            RetrieveCollisionObject();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Clearing through the property also unregisters this proxy from its object.
            collisionObject = null;
        }

        internal override void OnPostSkinChanged(Renderer[] renderers)
        {
            base.OnPostSkinChanged(renderers);
            RetrieveCollisionObject();
        }

        //automatclly retrieve collision object
        private void RetrieveCollisionObject()
        {
            if (collisionObject == null)
            {
                // FindUpToActor searches from this transform; if it finds no CollisionObject, the
                // link stays empty.
                Component component = ComponentHelper.FindUpToActor(transform, typeof(CollisionObject));
                if (component != null)
                {
                    collisionObject = component as CollisionObject;
                }
            }
        }
    }
}
