/*
 * Keeps a hang-point transform reachable when the hierarchy under this object is rebuilt. Awake
 * records the point's path relative to this object, and Copy carries that path over from another
 * instance. After a skin change, and on entering or leaving physics play, the point is looked up
 * again through transform.Find. An empty path leaves the field as it was.
 */
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UnityEngine;
using EngineCommon.Assistant;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/HangPointComponent")]
    public sealed class HangPointComponent : ComponentBase
    {
        public Transform hangPoint = null;

        /// <summary>
        /// Hidden but serialized, so the path survives instantiation and is what Copy transfers; it
        /// stays empty unless hangPoint was set at Awake.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private string m_HangPointPath = string.Empty;

        protected override void Awake()
        {
            base.Awake();
            if (hangPoint == null)
                return;

            m_HangPointPath = TransformHelper.GetPath(hangPoint, transform);
        }
        public override void Copy(ComponentBase srcComponent)
        {
            base.Copy(srcComponent);

            HangPointComponent copyComp = srcComponent as HangPointComponent;
            m_HangPointPath = copyComp.m_HangPointPath;
        }
        internal override void OnPostSkinChanged(Renderer[] renderers)
        {
            base.OnPostSkinChanged(renderers);

            if (m_HangPointPath == string.Empty)
                return;

            hangPoint = transform.Find(m_HangPointPath);
        }
        internal override void OnPhysicsEnabled()
        {
            base.OnPhysicsEnabled();

            if (m_HangPointPath == string.Empty)
                return;

            hangPoint = transform.Find(m_HangPointPath);
        }
        internal override void OnPhysicsDisabled()
        {
            base.OnPhysicsDisabled();

            if (m_HangPointPath == string.Empty)
                return;

            hangPoint = transform.Find(m_HangPointPath);
        }
    }
}
