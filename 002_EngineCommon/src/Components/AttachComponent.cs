/*
 * Parents a GameObject under this object or under a named descendant, and detaches by unparenting
 * and destroying. Every attach goes through ProcessAttachObject, which sets m_IsAttached. Awake
 * attaches the inspector-assigned object to attachTarget, and Update retries only while no attach
 * has happened yet.
 */
using System;
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Assistant;
namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/AttachComponent")]
    public sealed class AttachComponent : ComponentBase
    {
        [SerializeField]
        private GameObject attachObject = null;
        [HideInInspector]
        [SerializeField]
        private Transform attachTarget = null;

        private bool m_IsAttached = false;

        public Transform Attach(GameObject attach)
        {
            return ProcessAttachObject(attach, transform);
        }

        /// <summary>
        /// Returns null without attaching when no descendant has that name.
        /// </summary>
        public Transform Attach(GameObject attach, string targetName)
        {
            Transform t = Assistant.TransformHelper.FindChild(transform, targetName);
            if (t == null)
            {
                return null;
            }

            return ProcessAttachObject(attach, t);
        }

        public bool Dettach(Transform target)
        {
            // Unparents first, then destroys the target's GameObject; always reports true.
            target.parent = null;
			
			CoreUtility.Destroy(target.gameObject);

			return true;
        }

        public bool Dettach(string targetName)
        {
            Transform t = Assistant.TransformHelper.FindChild(transform, targetName);
            if (t == null)
            {
                return false;
            }
            return Dettach(t);
        }

        protected override void Awake()
        {
            base.Awake();

            ProcessAttachObject(attachObject, attachTarget);
        }
    
        private void Update()
        {
            // Catches an attachObject assigned after Awake. Any earlier successful attach,
            // including one made through Attach, sets the flag and stops this.
            if (!m_IsAttached && attachObject != null)
            {
                ProcessAttachObject(attachObject, attachTarget);
            }
        }

        /// <summary>
        ///重置组件数据
        /// </summary>
        protected override void Reset()
        {
        }

        /// <summary>
        /// A null source returns null and leaves m_IsAttached unchanged, and a null target means
        /// this transform. An inactive source is cloned and the clone is attached; an active source
        /// is moved itself.
        /// </summary>
        private Transform ProcessAttachObject(GameObject src, Transform target)
        {
            if (src == null)
            {
                return null;
            }
            if (target == null)
            {
                target = transform;
            }

            m_IsAttached = true;
            GameObject go = src;
            if (!src.activeInHierarchy)
            {
                go = UnityEngine.Object.Instantiate(src) as GameObject;
            }

            Assistant.TransformHelper.AttachChild(target, go.transform, true);

            return go.transform;
        }
    }
}
