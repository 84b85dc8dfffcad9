/*
 * Draws the tutorial overlay over one guide element: a trigger sprite and frame sized to the
 * element's BoxCollider, and an animated finger pointing at it. OnInitialized wires the finger
 * tween's completion back to this window. Each OnRefresh drops the previous element, takes a new
 * element and an optional effect list from requestDataArray, and calls ShowEffects. ShowEffects
 * maps the collider into window-local space, picks a direction, places the trigger and moves the
 * finger. The element's transform-change event calls it again so the overlay follows, and a click
 * on the trigger is forwarded to the element and hides the overlay.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameObj;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Controls;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/OpGuideWindow")]
    public class OpGuideWindow : UIWindow
    {
        #region Inspector

        [SerializeField]
        private FingerEffectElement fingerElemenet = null;

        [SerializeField]
        private OpTriggerElement opTriggerElement = null;

        [SerializeField]
        private UILabel traceLabel = null;

        #endregion

        #region Common Var

        /// <summary>
        /// Element currently shown; its OnElementTransformChange stays subscribed while it is held
        /// here.
        /// </summary>
        private GuideElementBase mLastElement = null;
        /// <summary>
        /// Effect descriptions for the current element; null means only the trigger is shown, with
        /// no finger.
        /// </summary>
        private List<GuideEffectDataHelper> mLastEffect = null;
        /// <summary>
        /// Set once the trigger is clicked, so later transform events stop redrawing the hidden
        /// overlay; cleared on each refresh.
        /// </summary>
        private bool isOpTrigger = false;

        #endregion;

        #region UI Message Process

        /// <summary>
        /// 进行 UI 界面需要的数据初始化（UI打开并初始化之前调用）
        /// </summary>
        /// <returns>返回是否初始化成功标志，如果返回断值界面将取消打开操作</returns>
        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        /// <summary>
        /// 对已经打开的 UI 界面进行初始化（UI打开后并显示之前调用）
        /// </summary>
        /// <returns>返回是否初始化成功标志，如果返回断值界面将取消打开操作（注意：如果返回false界面将会关闭）</returns>
        protected override bool OnInitialized()
        {
            // When the position tween finishes, it calls OnFingerMoveTweenComplete on this window
            // to start the finger wobble; this wiring must exist before any ShowFinger.
            fingerElemenet.InitFingerEffect(gameObject, "OnFingerMoveTweenComplete");

            return base.OnInitialized();
        }

        /// <summary>
        /// 对已经打开的 UI 界面进行更新（UI打开并显示之后调用）
        /// 1、界面已经打开但是没有显示的时候调用
        /// 2、界面被其他界面遮挡变的不可见时调用
        /// </summary>
        protected override void OnRefresh()
        {
            // The previous element is unhooked first; otherwise its transform changes would keep
            // moving the overlay for the new element.
            ReInitData();

            if (requestDataArray != null)
            {
                // Index 0 carries the element, and index 1 holds either null or a
                // List<GuideEffectDataHelper>; any other value at index 1 also becomes null
                // through the as cast.
                mLastElement = requestDataArray[0] as GuideElementBase;
                mLastElement.OnElementTransformChange += OnElementTransformChange;

                if (requestDataArray[1] == null)
                {
                    mLastEffect = null;
                }
                else
                {
                    mLastEffect = requestDataArray[1] as List<GuideEffectDataHelper>;
                }

                ShowEffects(true);
            }

            base.OnRefresh();
        }

        /// <summary>
        /// 对已经打开的 UI 界面进行更新（只应用于当前可见的界面被每帧调用）
        /// </summary>
        protected override void OnUpdate()
        {
            base.OnUpdate();
        }

        /// <summary>
        /// 准备隐藏界面时进行调用（UI关闭之前调用）
        /// </summary>
        /// <returns>UI界面将在隐藏后关闭</returns>
        protected override void OnPreHide()
        {
            base.OnPreHide();
        }

        #endregion

        #region Private

        /// <summary>
        /// Reorders each axis so that min holds the smaller value: min (5,-2,0) and max (1,3,0)
        /// become min (1,-2,0) and max (5,3,0).
        /// </summary>
        private Bounds AdjustBounds(Bounds bounds)
        {
            Vector3 min = bounds.min;
            Vector3 max = bounds.max;

            bounds.min = new Vector3(Math.Min(min.x, max.x), Math.Min(min.y, max.y), Math.Min(min.z, max.z));
            bounds.max = new Vector3(Math.Max(min.x, max.x), Math.Max(min.y, max.y), Math.Max(min.z, max.z));

            return bounds;
        }

        protected override void OnPostShow()
        {
            base.OnPostShow();
        }

        /// <summary>
        /// isFirst is true from OnRefresh and false from transform-change callbacks; it decides
        /// between starting the finger's fly-in and only retargeting it.
        /// </summary>
        private void ShowEffects(bool isFirst)
        {
            if (isOpTrigger)
                return;

            BoxCollider bc = mLastElement.EventGo.GetComponent<BoxCollider>();
            //转化为Mask的局部坐标系
            var pos = gameObject.transform.InverseTransformPoint(mLastElement.EventGo.transform.position);
            // Adding the collider centre makes pos the middle of the clickable area rather than
            // the object's pivot; the collider size is used as given for the highlight size.
            pos = pos + bc.center;
            float width = bc.size.x;
            float height = bc.size.y;
            //中心点位置

            opTriggerElement.ShowTrigger(pos, (int)width, (int)height);

            // Unless the element already carries a direction, the quadrant of the window that pos
            // lies in decides it.
            FingerDirection direction = GetElementDirection(mLastElement, pos);

            Vector3 centerPos = GetFingerTargetPos(direction, width, height, pos);

            if (mLastEffect != null)
            {
                mLastEffect.ForEach(effect =>
                {
                    // Only FingerEffect entries are handled and other types are skipped; several
                    // finger entries all drive the same finger, so the last one decides its
                    // target.
                    switch ((GuideEffect_Type)effect.effectType)
                    {
                        case GuideEffect_Type.FingerEffect:
                            {
                                if (isFirst)
                                {
                                    fingerElemenet.ShowFinger(direction,
                                                                                centerPos,
                                                                                effect.effectPos,
                                                                                effect.effectRotation);
                                }
                                else
                                {
                                    fingerElemenet.UpdatePos(direction,
                                                                              centerPos,
                                                                              effect.effectPos);
                                }
                            }
                            break;
                    }
                });
            }
        }

        /// <summary>
        /// 复用引导窗口
        /// </summary>
        private void ReInitData()
        {
            if (mLastEffect != null)
            {
                mLastEffect = null;
            }

            if (mLastElement != null)
            {
                // Unsubscribing before the reference is dropped stops the old element from calling
                // back into this window.
                mLastElement.OnElementTransformChange -= OnElementTransformChange;
                mLastElement = null;
            }

            // Without this reset, ShowEffects would return early and nothing would appear for the
            // new element.
            isOpTrigger = false;
        }

        #endregion

        #region Child

        private void OnElementTransformChange()
        {
            // Called by the element on each frame its transform changes while guiding; false
            // retargets the finger without restarting its fly-in.
            ShowEffects(false);
        }

        /// <summary>
        /// 第一次出现时指针晃动播放
        /// </summary>
        private void OnFingerMoveTweenComplete()
        {
            // Runs after the fly-in finishes; StartEffectTween turns this wobble off again at the
            // next fly-in.
            fingerElemenet.PlayFingerTween();
        }

        /// <summary>
        /// 触发器单击事件
        /// </summary>
        /// <param name="sender"></param>
        private void OnTriggerElementClick(UIEventDispatcher sender)
        {
            isOpTrigger = true;

            if (traceLabel != null)
                traceLabel.text = "触发器被点击……";

            // Sends the click on to the real target. When the element's listener is hooked, this
            // ends its guide and notifies GuideManager.
            mLastElement.ClickElement(traceLabel);

            opTriggerElement.HideTrigger();
            fingerElemenet.HideFingerEffect();
        }

        /// <summary>
        /// 计算传递过来的Anchor位置，在屏幕的哪个方向
        /// </summary>
        /// <param name="element"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        private FingerDirection GetElementDirection(GuideElementBase element, Vector3 pos)
        {
            // A direction already set on the element, in the inspector or by an earlier call,
            // takes priority over the quadrant rule.
            FingerDirection direction = element.FingerDirection;

            if (direction == FingerDirection.NONE)
            {
                // Quadrant rule: x >= 0 and y >= 0 gives BOTTOM, x >= 0 and y < 0 gives TOP, x < 0
                // and y >= 0 gives LEFT, x < 0 and y < 0 gives RIGHT, and exactly (0,0) gives TOP.
                // For example, pos (120,-40) yields TOP.
                if (pos.x == 0 && pos.y == 0)
                {
                    direction = FingerDirection.TOP;
                }
                else if (pos.x >= 0)
                {
                    if (pos.y >= 0)
                    {
                        direction = FingerDirection.BOTTOM;
                    }
                    else
                    {
                        direction = FingerDirection.TOP;
                    }
                }
                else
                {
                    if (pos.y >= 0)
                    {
                        direction = FingerDirection.LEFT;
                    }
                    else
                    {
                        direction = FingerDirection.RIGHT;
                    }
                }
            }

            // Writing the result back fixes the direction for later redraws: it is no longer NONE,
            // so moving the element into another quadrant does not flip the finger.
            element.FingerDirection = direction;

            return direction;
        }

        /// <summary>
        /// 计算指针应该偏移的位置
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="defPos"></param>
        /// <returns></returns>
        private Vector3 GetFingerTargetPos(FingerDirection direction, float width, float height, Vector3 defPos)
        {
            // Moves the centre by half the size toward the chosen side, and NONE leaves it at the
            // centre. For example, TOP with height 60 moves (120,-40,0) to (120,-10,0).
            Vector3 offVec = Vector3.zero;

            switch (direction)
            {
                case FingerDirection.BOTTOM:
                    offVec = new Vector3(0f, height / 2 * -1f, 0f);
                    break;
                case FingerDirection.LEFT:
                    offVec = new Vector3(width / 2 * -1f, 0f, 0f);
                    break;
                case FingerDirection.RIGHT:
                    offVec = new Vector3(width / 2, 0f, 0f);
                    break;
                case FingerDirection.TOP:
                    offVec = new Vector3(0f, height / 2, 0f);
                    break;
            }

            return defPos + offVec;
        }

        #endregion

        #region Element OpTrigger

        /// <summary>
        /// Holds the highlight: a trigger sprite whose collider receives the user's click, and a
        /// frame sprite drawn over the same area. Either sprite may be left unassigned.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        public class OpTriggerElement
        {
            [SerializeField]
            private UISprite mTriggerSprite = null;
            [SerializeField]
            private UISprite mFrameSprite = null;

            public void ShowTrigger(Vector3 pos, int width, int height)
            {
                if (mTriggerSprite != null)
                {
                    if (!mTriggerSprite.gameObject.activeSelf)
                        mTriggerSprite.gameObject.SetActive(true);

                    RefreshTriggerBound(pos, width, height);
                }

                if (mFrameSprite != null)
                {
                    if (!mFrameSprite.gameObject.activeSelf)
                        mFrameSprite.gameObject.SetActive(true);

                    RefreshTriggerFrame(pos, width, height);
                }
            }

            public void HideTrigger()
            {
                if (mTriggerSprite != null && mTriggerSprite.gameObject.activeSelf)
                    mTriggerSprite.gameObject.SetActive(false);

                if (mFrameSprite != null && mFrameSprite.gameObject.activeSelf)
                    mFrameSprite.gameObject.SetActive(false);
            }

            private void RefreshTriggerBound(Vector3 pos, int width, int height)
            {
                if (mTriggerSprite == null)
                    return;

                mTriggerSprite.gameObject.transform.localPosition = pos;
                mTriggerSprite.width = width;
                mTriggerSprite.height = height;

                // ResizeCollider makes the trigger's click area match the new width and height;
                // the frame sprite only draws and is not resized this way.
                mTriggerSprite.ResizeCollider();
            }

            private void RefreshTriggerFrame(Vector3 pos, int width, int height)
            {
                if (mFrameSprite == null)
                    return;

                mFrameSprite.gameObject.transform.localPosition = pos;
                mFrameSprite.width = width;
                mFrameSprite.height = height;
            }
        }

        #endregion

        #region FingerEffect Element

        /// <summary>
        /// Finger pointer. Position and rotation tweens move and turn mEffectGo toward a target,
        /// while mFingerGo has its own position tween for the idle wobble. _curPosition and
        /// _curDirection keep the last target so later updates can retarget it. InitFingerEffect
        /// must run before any other call.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        public class FingerEffectElement
        {
            /// <summary>
            /// Reference speed in units per second, equal to the screen diagonal; GetTweenTime
            /// divides distances by it.
            /// </summary>
            private float tween_speed = 0f;

            [SerializeField]
            public GameObject mEffectGo = null;
            [SerializeField]
            private GameObject mFingerGo = null;

            /// <summary>
            /// Degrees per direction step: the rotation target adds the direction's enum value
            /// times this angle to z.
            /// </summary>
            [SerializeField]
            private float mAngle = 90;

            [SerializeField]
            private Vector3 mLeftPos = Vector3.zero;
            [SerializeField]
            private Vector3 mRightPos = Vector3.zero;
            [SerializeField]
            private Vector3 mTopPos = Vector3.zero;
            [SerializeField]
            private Vector3 mBottomPos = Vector3.zero;

            private TweenPosition mPositionTween = null;
            private TweenRotation mRotationTween = null;
            private TweenPosition mFingerPosTween = null;

            private Vector3 _curPosition = Vector3.zero;
            private FingerDirection _curDirection = FingerDirection.NONE;

            public Vector3 FingerPosition
            {
                get
                {
                    return _curPosition;
                }
            }

            public void InitFingerEffect(GameObject eventGo, string finishCall)
            {
                mRotationTween = mEffectGo.GetComponent<TweenRotation>();
                mPositionTween = mEffectGo.GetComponent<TweenPosition>();
                mPositionTween.eventReceiver = eventGo;
                mPositionTween.callWhenFinished = finishCall;
                mFingerPosTween = mFingerGo.GetComponent<TweenPosition>();

                mEffectGo.SetActive(false);

                // Integer halves of the screen size, so the distance between these corners is the
                // full diagonal; on a 1920x1080 screen it is about 2203.
                Vector3 lt_point = new Vector3(-1 * (Screen.width / 2), -1 * (Screen.height / 2), 0f);
                Vector3 rb_point = new Vector3(Screen.width / 2, Screen.height / 2, 0f);

                tween_speed = Math.Abs(Vector3.Distance(lt_point, rb_point)); //屏幕左上角指向右下角对应的距离，做为标尺
            }

            public void HideFingerEffect()
            {
                if (mEffectGo.activeSelf)
                    mEffectGo.SetActive(false);
            }

            /// <summary>
            /// 屏幕上显第一次显示Trigger时的指针
            /// </summary>
            public void ShowFinger(FingerDirection direction, Vector3 targetPos, Vector3 cfgPos, Vector3 cfgRota)
            {
                _curDirection = direction;
                _curPosition = GetToPosition(direction, targetPos, cfgPos);
                Vector3 quaternion = GetToQuaternion(_curDirection, cfgRota);

                StartEffectTween(_curPosition, quaternion);
            }

            /// <summary>
            /// 已经显示过之后，变更指针
            /// </summary>
            public void UpdatePos(FingerDirection direction, Vector3 centerPos, Vector3 effectPos)
            {
                _curPosition = GetToPosition(direction, centerPos, effectPos);

                // A running tween reads 'to' on each frame, so changing it redirects the finger in
                // mid-flight; _curDirection and the rotation stay as ShowFinger left them.
                mPositionTween.to = _curPosition;

                //如果TweenPos已结束，直接刷新手指位置
                if (!mPositionTween.enabled)
                {
                    mEffectGo.transform.localPosition = _curPosition;
                }
            }

            public void PlayFingerTween()
            {
                if (mFingerPosTween != null)
                {
                    mFingerPosTween.enabled = true;
                }
            }

            private void StartEffectTween(Vector3 top, Vector3 tor)
            {
                if (!mEffectGo.activeSelf)
                    mEffectGo.SetActive(true);

                mFingerPosTween.enabled = false;

                //移动坐标
                mPositionTween.from = mPositionTween.to;
                // Starting from the previous 'to' makes the finger fly from where it last pointed;
                // on first use, that is whatever 'to' the tween held in the scene.
                mPositionTween.to = top;
                mPositionTween.duration = GetTweenTime(mPositionTween.from, mPositionTween.to);

                //旋转坐标
                mRotationTween.from = mRotationTween.to;
                mRotationTween.to = tor;
                mRotationTween.duration = GetTweenTime(mRotationTween.from, mRotationTween.to);

                mPositionTween.ResetToBeginning();
                mRotationTween.ResetToBeginning();
                mPositionTween.PlayForward();
                mRotationTween.PlayForward();
            }

            /// <summary>
            /// 获取Tween的总时间量
            /// </summary>
            private float GetTweenTime(Vector3 start, Vector3 end)
            {
                // Duration is distance divided by the screen diagonal, capped at 1 second, and 0.1
                // when nothing moves. On 1920x1080, a 440-unit move lasts about 0.2 s. Rotations
                // feed degrees into the same formula, so a 90-degree turn lasts about 0.04 s.
                float distance = Math.Abs(Vector3.Distance(start, end));

                if (distance == 0)
                    return 0.1f;

                float runTime = distance / tween_speed;

                return runTime > 1 ? 1 : runTime;
            }

            /// <summary>
            /// 根据方向，计算指针的角度
            /// </summary>
            /// <param name="direction"></param>
            /// <param name="cfgQuat"></param>
            /// <returns></returns>
            private Vector3 GetToQuaternion(FingerDirection direction, Vector3 cfgQuat)
            {
                // With the default mAngle of 90, an enum value of 2 adds 180 degrees to the
                // configured z rotation.
                float angle = (int)direction * mAngle;

                return new Vector3(cfgQuat.x, cfgQuat.y, cfgQuat.z + angle);
            }

            /// <summary>
            /// 根据方向，计算指针的活动范围
            /// </summary>
            /// <param name="direction"></param>
            /// <param name="centerPos"></param>
            /// <param name="effectPos"></param>
            /// <returns></returns>
            private Vector3 GetToPosition(FingerDirection direction, Vector3 centerPos, Vector3 effectPos)
            {
                // The target is the edge point plus the configured effect offset plus the
                // inspector offset for that direction; NONE gets no direction offset.
                switch (direction)
                {
                    case FingerDirection.BOTTOM:
                        return (centerPos + effectPos) + mBottomPos;
                    case FingerDirection.LEFT:
                        return (centerPos + effectPos) + mLeftPos;
                    case FingerDirection.RIGHT:
                        return (centerPos + effectPos) + mRightPos;
                    case FingerDirection.TOP:
                        return (centerPos + effectPos) + mTopPos;
                    default:
                        return (centerPos + effectPos);
                }
            }
        }

        #endregion
    }
}
