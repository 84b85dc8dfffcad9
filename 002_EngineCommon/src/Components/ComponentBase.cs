using System.Collections.Generic;
using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// Base of the engine components: the engine messages as overridable methods, and the
    /// notifications the components of one object send each other (animation set, skin, physics,
    /// children).
    /// </summary>
    public abstract class ComponentBase : MonoBehaviour
    {
        /// <summary>
        /// Every ComponentBase on this object, this one included.
        /// </summary>
        protected List<ComponentBase> components
        {
            get { return new List<ComponentBase>(GetComponents<ComponentBase>()); }
        }

        protected virtual void Awake() { }
        protected virtual void Start() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        protected virtual void Reset() { }

        /// <summary>
        /// Takes over the settings of the same component on another object (a new skin).
        /// </summary>
        public virtual void Copy(ComponentBase srcComponent) { }

        internal virtual void OnAnimationSetChanged(AnimationClip[] clips) { }
        internal virtual void OnPreSkinChanged(GameObject newSkinObject) { }
        internal virtual void OnPostSkinChanged(Renderer[] renderers) { }
        internal virtual void OnPhysicsEnabled() { }
        internal virtual void OnPhysicsDisabled() { }
        internal virtual void OnChildAdded(Transform child, bool recursive) { }
        internal virtual void OnChildRemoved(Transform child, bool recursive) { }
    }
}
