// Stand-in for NGUI's UIToggle: a checkbox or, within a group, a radio button; a click flips it and onChange fires on every change.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    static readonly List<UIToggle> mList = new List<UIToggle>();

    public static UIToggle current;

    public int group = 0;
    public UIWidget activeSprite;
    public bool startsActive = false;
    public bool optionCanBeNone = false;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive = false;
    bool mStarted = false;

    /// <summary>
    /// The checked state. In a group a checked toggle stays checked when set false, unless optionCanBeNone.
    /// </summary>
    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted)
                startsActive = value;
            else if (group == 0 || value || optionCanBeNone)
                Set(value);
        }
    }

    void OnEnable()
    {
        mList.Add(this);
    }

    void OnDisable()
    {
        mList.Remove(this);
    }

    // The starting state is applied without events.
    void Start()
    {
        if (mStarted)
            return;
        mStarted = true;
        mIsActive = startsActive;
        if (activeSprite != null)
            activeSprite.alpha = mIsActive ? 1f : 0f;
    }

    void OnClick()
    {
        if (enabled)
            value = !value;
    }

    /// <summary>
    /// Changes the state; checking one toggle of a group unchecks the others of that group first.
    /// </summary>
    public void Set(bool state)
    {
        if (!mStarted)
            Start();
        if (mIsActive == state)
            return;
        if (state && group != 0)
        {
            foreach (UIToggle other in mList.ToArray())
            {
                if (other != this && other.group == group && other.value)
                    other.Set(false);
            }
        }
        mIsActive = state;
        if (activeSprite != null)
            activeSprite.alpha = state ? 1f : 0f;
        UIToggle before = current;
        current = this;
        EventDelegate.Execute(onChange);
        current = before;
    }
}
