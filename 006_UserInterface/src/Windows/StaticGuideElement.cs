/*
 * Guide target placed in the scene. Awake takes the hashed inspector id and the click target, and
 * the element is registered with GuideManager while enabled. Unlike the dynamic variant, it stays
 * after a guide ends.
 */
using UnityEngine;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/StaticGuideElement")]
    public class StaticGuideElement : GuideElementBase
    {
        [SerializeField]
        private string _tagID = string.Empty;
        [SerializeField]
        private GameObject _eventGo = null;

        #region Life Time

        void Awake()
        {
            ElementID = _tagID.GetHashCode();
            EventGo = _eventGo;
            HasEventComponent = EventGo.GetComponent<UIEventListener>() == null ? false : true;
        }

        void OnEnable()
        {
            GuideManager.Instance.NotifyEnable(this);
        }

        void OnDisable()
        {
            GuideManager.Instance.NotifyDisable(this);
        }

        #endregion

    }
}
