/*
 * Base class for components that react to a trigger's enter, stay and exit through the three
 * abstract Touch methods. Awake only logs a warning when the object has no TriggerObject, and the
 * component still runs.
 */
using UnityEngine;
using CoreSystem.Assistant;

namespace EngineCommon.Components
{
    [HideInInspector]
    public abstract class TriggerBehaviour : ComponentBase
    {
        protected override void Awake()
        {
            base.Awake();

            if (GetComponent<TriggerObject>() == null)
                DebugHelper.LogWarning("TriggerBehaviour must be depends on TriggerObject");
        }
        /// <summary>
        /// The empty override means the base Reset does not run for trigger components.
        /// </summary>
        protected override void Reset()
        {

        }

        /// <summary>
        /// TriggerEnter
        /// </summary>
        public abstract void TouchEnter(GameObject collider);
        /// <summary>
        /// TriggerStay
        /// </summary>
        public abstract void TouchStay(GameObject collider);
        /// <summary>
        /// TriggerExit
        /// </summary>
        public abstract void TouchExit(GameObject collider);
    }
}
