/*
 * Records which CollisionProxy components belong to this object; CollisionProxy's collisionObject
 * setter maintains the list.
 */
using UnityEngine;
using System.Collections.Generic;

using CoreSystem;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/CollisionObject")]
    public sealed class CollisionObject : ComponentBase
    {
        [SerializeField]
        private List<CollisionProxy> m_ProxyList = new List<CollisionProxy>();

        public void AddProxy(CollisionProxy proxy)
        {
            // A proxy that is already listed is not added again.
            if (m_ProxyList.Contains(proxy))
                return;
            m_ProxyList.Add(proxy);
        }

        public void RemoveProxy(CollisionProxy proxy)
        {
            m_ProxyList.Remove(proxy);
        }
    }
}
