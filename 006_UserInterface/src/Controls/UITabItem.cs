using UnityEngine;

namespace UserInterface.Controls
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Attaching this script to a collider will turn it into a selectable toggle button,
    /// although the script can control any number of widgets, playing corresponding animation on state change.
    /// Whether visual toggling actually happens or not is determined by the currently active toggle group.
    /// Other scripts can subscribe to the OnChange notification to listen to changes.
    /// </summary>

    [AddComponentMenu("SylaNo/UIControls/UITabItem")]
    [ExecuteInEditMode]
    public class UITabItem : MonoBehaviour
    {
        /// <summary>
        /// Sprite that will have its alpha modified when the checkbox gets disabled or enabled.
        /// Given that it's a UIWidget, it can just as easily be a sprite, label, texture, or any other widget type.
        /// </summary>
        public UIWidget activeSprite;

        /// <summary>
        /// Optional animation that will be played when the checkbox's state changes.
        /// Animation must have one state that plays forward, and plays backwards for a reversed transition.
        /// If no animation is specified, a tween can be also used to show the transition.
        /// </summary>

        public Animation activeAnimation;

        /// <summary>
        /// Legacy checkbox fields are kept only so that Start in the editor can move their contents
        /// into the current fields.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        private bool startsChecked;

        /// <summary>
        /// Sprite that will be that will have its alpha modified when the tab gets checked or unchecked.
        /// If no sprite is specified, 'activeSprite' will be enabled or disabled instead.
        /// </summary>

        [SerializeField]
        [HideInInspector]
        private UISprite checkSprite;

        /// <summary>
        /// Optional animation that will be played when the tab's state changes.
        /// Animation must have one state that plays forward, and plays backwards for a reversed transition.
        /// If no animation is specified, a tween can be also used to show the transition.
        /// </summary>

        [HideInInspector]
        [SerializeField]
        private Animation checkAnimation;

        /// <summary>
        /// Object that will receive "OnActivate" notification when the toggle changes.
        /// </summary>

        [HideInInspector]
        [SerializeField]
        private GameObject eventReceiver;

        /// <summary>
        /// Whether the checkbox should start with a checked or unchecked state.
        /// </summary>

        public bool startsActive = false;

        /// <summary>
        /// Whether the state transition will happen immediately (useful if a tween is used).
        /// </summary>

        public bool instantTween = false;

        /// <summary>
        /// Whether the checkbox can be checked or unchecked.
        /// Unless this is used as a selection triggered by other actions.
        /// </summary>
        public bool optionCanBeNone = false;

        /// <summary>
        /// Event delegates triggered when the selection changes.
        /// </summary>

        [HideInInspector]
        [SerializeField]
        public List<EventDelegate> onChange = new List<EventDelegate>();

        /// <summary>
        /// Whether the state of the tab is currently active.
        /// </summary>
        bool mIsActive = true;
        /// <summary>
        /// Until this is true, Set only records the state. It does not consult or notify the tab
        /// control, and fires no events.
        /// </summary>
        bool mStarted = false;

        /// <summary>
        /// Radio buttons are obsolites and are only present for backwards compatibility.
        /// Use ActiveTab instead.
        /// </summary>

        [SerializeField, HideInInspector] private Transform radioButtonRoot = null;

        /// <summary>
        /// Function to call on the event receiver.
        /// </summary>
        [SerializeField, HideInInspector] private string functionName = "OnActivate";

        [SerializeField, HideInInspector]
        private UITabControl tabControl = null;

        /// <summary>
        /// Runs once; later calls and a null control are ignored. mIsActive is set to the opposite
        /// of startsActive so that Set sees a change and takes the full path: guard, notification,
        /// visuals and events.
        /// </summary>
        public void Initialize(UITabControl tab)
        {
            if (mStarted || tab == null)
            {
                return;
            }

            tabControl = tab;
            mStarted = true;
            mIsActive = !startsActive; // Trick. Force set.
            Set(startsActive);
        }

        /// <summary>
        /// Whether the checkbox is currently checked.
        /// </summary>
        public bool value
        {
            get
            {
                return mIsActive;
            }
            set
            {
                // Once started, an uncheck is ignored unless optionCanBeNone is set, so clicking
                // the selected tab keeps it selected. Before start, any value is recorded.
                if (value || optionCanBeNone || !mStarted)
                {
                    Set(value);
                }
            }
        }
        #region MonoBehaviour

        /// <summary>
        /// Auto-upgrade the logic from when it was a "Checkbox".
        /// </summary>
        private void Start()
        {
            // With ExecuteInEditMode this branch runs in the editor and migrates legacy fields
            // into current ones.
            if (!Application.isPlaying)
            {
                if (startsChecked)
                {
                    startsChecked = false;
                    startsActive = true;
                }

                if (checkSprite != null && activeSprite == null)
                {
                    activeSprite = checkSprite;
                    checkSprite = null;
                }

                if (checkAnimation != null && activeAnimation == null)
                {
                    activeAnimation = checkAnimation;
                    checkAnimation = null;
                }

                if (Application.isPlaying && activeSprite != null)
                {
                    activeSprite.alpha = startsActive ? 1f : 0f;
                }

                if (radioButtonRoot != null)
                {
                    Debug.LogWarning(NGUITools.GetHierarchy(gameObject) +
                        " uses a 'Radio Button Root'. You need to change it to use a 'group' instead.", this);
                }

                // Clean up the legacy functionality
                if (EventDelegate.IsValid(onChange))
                {
                    // When onChange delegates exist, the legacy SendMessage receiver is cleared so
                    // it can never fire.
                    eventReceiver = null;
                    functionName = null;
                }
            }
            else if (!mStarted)
            {
                // Direct set. Doesn't force tab set.
                mIsActive = !startsActive;
                // Marked started before Set, so Set takes the change path instead of the pre-start
                // branch.
                mStarted = true;
                Set(startsActive);
            }
        }

        private void OnDestroy()
        {
            // Removes this item from the control's list so the control never calls Set on a
            // destroyed item.
            if (tabControl != null)
            {
                tabControl.NotifyTabItemRemoved(this);
            }
        }

        #endregion

        /// <summary>
        /// Check or uncheck on click.
        /// </summary>
        private void OnClick()
        {
            if (!enabled)
            {
                return;
            }

            // Goes through the value setter, so the optionCanBeNone rule applies to clicks.
            value = !value;
        }


        public void Set(bool state)
        {
            // Before start, the state is also written to startsActive and the sprite alpha is set
            // directly, with no tween and no events.
            if (!mStarted)
            {
                mIsActive = state;
                startsActive = state;

                if (activeSprite != null)
                {
                    activeSprite.alpha = state ? 1f : 0f;
                }
            }
            else if (mIsActive != state)
            {
                if (state)
                {
                    // Before switch tab item, notify owner first.
                    if (tabControl.onSwitchGuard != null)
                    {
                        // The guard is consulted only when checking. A refusal leaves the state
                        // unchanged and fires nothing.
                        if (!tabControl.NotifySwitchGuard(this))
                        {
                            // Switch refused.
                            return;
                        }
                    }
                }

                // The state is committed before the control unchecks the other items, so this item
                // is already active while their events run.
                mIsActive = state;

                if (state)
                {
                    tabControl.NotifyTabItemSelect(this);
                }

                if (activeSprite != null)
                {
                    if (instantTween)
                    {
                        activeSprite.alpha = mIsActive ? 1f : 0f;
                    }
                    else
                    {
                        // A 0.15 s fade toward the new alpha.
                        TweenAlpha.Begin(activeSprite.gameObject, 0.15f, mIsActive ? 1f : 0f);
                    }
                }

                // current identifies the sender to handlers such as UITabControl.OnToggleChanged
                // during dispatch. It is cleared to null afterwards.
                UITabControl.current = this;

                if (EventDelegate.IsValid(onChange))
                {
                    // onChange takes precedence; the SendMessage receiver is used only when there
                    // are no valid delegates.
                    EventDelegate.Execute(onChange);
                }
                else if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
                {
                    eventReceiver.SendMessage(functionName, mIsActive, SendMessageOptions.DontRequireReceiver);
                }

                UITabControl.current = null;

                if (activeAnimation != null)
                {
                    ActiveAnimation.Play(activeAnimation, state ? AnimationOrTween.Direction.Forward : AnimationOrTween.Direction.Reverse);
                }
            }
        }
    }
}
