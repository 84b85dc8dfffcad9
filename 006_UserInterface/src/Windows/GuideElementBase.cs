/*
 * Shared logic for a UI element that a tutorial guide points at. A subclass sets ElementID and
 * EventGo. StartGuide then snapshots the transform, turns on per-frame change checks and hooks
 * EventGo's click. While the guide runs, Update raises OnElementTransformChange whenever position,
 * local position, rotation or world scale moves, so an overlay can follow the element. The first
 * click on EventGo ends the guide, removes the hook, runs the subclass hook and tells
 * GuideManager.
 */
using UnityEngine;
using UserInterface.Basis;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace UserInterface.Windows
{
    public abstract class GuideElementBase : UIDataSource
    {
        /// <summary>
        /// Raised from Update at most once per frame, and only while a guide is running.
        /// </summary>
        public DefaultEventHandler OnElementTransformChange;

        [SerializeField]
        protected FingerDirection mDirection = FingerDirection.NONE;

        #region 属性访问器

        public int ElementID
        {
            get;
            set;
        }

        public GameObject EventGo
        {
            get;
            set;
        }

        /// <summary>
        /// True when EventGo already had a UIEventListener before the guide, so the guide later
        /// removes only a listener it added itself.
        /// </summary>
        public bool HasEventComponent
        {
            get;
            set;
        }

        /// <summary>
        /// 运行时控制方向朝向
        /// 该值会覆盖手指挂件设置的方向
        /// </summary>
        public FingerDirection FingerDirection
        {
            get
            {
                return mDirection;
            }
            set
            {
                mDirection = value;
            }
        }

        #endregion

        #region Common Var

        private bool isGuiding = false;
        private Vector3 _lastPosition = Vector3.zero;
        private Vector3 _lastLocalPosition = Vector3.zero;
        private Quaternion _lastQuaternion = Quaternion.identity;
        private Vector3 _lastScale = Vector3.zero;

        #endregion

        #region Life Time

        void Update()
        {
            if (!isGuiding)
                return;

            // Compared with the snapshot from RecordTransform; the snapshot is renewed before the
            // event fires, so each move is reported once.
            if (gameObject.transform.position != _lastPosition ||
                gameObject.transform.localPosition != _lastLocalPosition ||
                gameObject.transform.rotation != _lastQuaternion ||
                gameObject.transform.lossyScale != _lastScale)
            {
                RecordTransform();

                if (OnElementTransformChange != null)
                    OnElementTransformChange();
            }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// 开始引导
        /// </summary>
        public void StartGuide()
        {
            // The snapshot is taken first so Update does not report the position the element
            // already had when the guide starts. EventGo must be set before this call.
            RecordTransform();

            isGuiding = true;

            if (!HasEventComponent)
                EventGo.AddComponent<UIEventListener>();

            UIEventListener.Get(EventGo).onClick += OnEventGoClicked;
        }

        public void ClickElement(UILabel label)
        {
            // Simulates a click by sending OnClick to EventGo's components; the listener hooked in
            // StartGuide then runs OnEventGoClicked.
            EventGo.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);

            if (label != null)
                label.text += "\r\n SendMeesge......";
        }

        #endregion

        #region Common

        /// <summary>
        /// 刷新当前Transform参数
        /// </summary>
        private void RecordTransform()
        {
            _lastPosition = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
            _lastLocalPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
            _lastQuaternion = new Quaternion(gameObject.transform.rotation.x, gameObject.transform.rotation.y, gameObject.transform.rotation.z, gameObject.transform.rotation.w);
            _lastScale = new Vector3(gameObject.transform.lossyScale.x, gameObject.transform.lossyScale.y, gameObject.transform.lossyScale.z);
        }

        /// <summary>
        /// 引导结束，移除事件绑定
        /// </summary>
        /// <param name="go"></param>
        private void OnEventGoClicked(GameObject go)
        {
            // Steps undo StartGuide in reverse: stop the change checks, unhook the click, and
            // remove the listener only if StartGuide added it. Then the subclass hook runs before
            // GuideManager hears of the click.
            isGuiding = false;
            UIEventListener.Get(EventGo).onClick -= OnEventGoClicked;

            if (!HasEventComponent)
                CoreUtility.Destroy(EventGo.GetComponent<UIEventListener>());

            OnElementGuideEnd();

            GuideManager.Instance.NotifyClick();
        }

        protected virtual void OnElementGuideEnd()
        {
        }

        #endregion
    }
}
