/*
 * Makes a GameObject a one-shot guide target at runtime. InitDynamicGuideElement hashes an id into
 * ElementID, takes a BoxCollider on the object or its first active child as the click target, and
 * registers with GuideManager. When the guide ends, the component unregisters and destroys itself.
 */
using UnityEngine;
using CoreSystem.Assistant;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/DynamicGuideElement")]
    public class DynamicGuideElement : GuideElementBase
    {
        #region public

        public bool InitDynamicGuideElement(string id)
        {
            // Equal id strings hash equally, so the same string identifies this element again.
            ElementID = id.GetHashCode();
            return InitEventGo();
        }

        #endregion

        #region Private

        private bool InitEventGo()
        {
            BoxCollider boxColloder = gameObject.GetComponent<BoxCollider>();

            if (boxColloder == null)
            {
                // Inactive children are skipped, so the first active child that has a collider
                // becomes the target.
                BoxCollider[] colloderList = gameObject.GetComponentsInChildren<BoxCollider>(false); //从根节点开始查询
                if (colloderList.Length == 0)
                {
                    DebugHelper.LogWarning("InitDynamicGuideElement EventGo Error ===>" + name);
                    return false;
                }

                boxColloder = colloderList[0];
            }

            if (boxColloder == null)
            {
                DebugHelper.LogWarning("InitDynamicGuideElement EventGo Error ===>" + name);
                return false;
            }

            EventGo = boxColloder.gameObject;
            HasEventComponent = EventGo.GetComponent<UIEventListener>() == null ? false : true;

            // The element registers only once a target exists; on failure false is returned and
            // nothing is registered.
            GuideManager.Instance.NotifyEnable(this);

            return true;
        }

        #endregion

        #region Child

        protected override void OnElementGuideEnd()
        {
            base.OnElementGuideEnd();

            GuideManager.Instance.NotifyDisable(this);

            CoreUtility.Destroy(gameObject.GetComponent<DynamicGuideElement>());
        }

        #endregion
    }
}
