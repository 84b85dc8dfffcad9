// Stand-in for NGUI's UIButtonColor, UIButton and UIButtonScale: state colours, the enabled flag (kept on the collider), onClick delegates and the press scale.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public GameObject tweenTarget;
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;

    protected Color mDefaultColor = Color.white;
    protected bool mInitDone = false;

    public Color defaultColor
    {
        get
        {
            Init();
            return mDefaultColor;
        }
    }

    protected void Init()
    {
        if (mInitDone)
            return;
        mInitDone = true;
        if (tweenTarget == null)
            tweenTarget = gameObject;
        UIWidget widget = tweenTarget.GetComponent<UIWidget>();
        if (widget != null)
            mDefaultColor = widget.color;
    }

    protected void SetColor(Color c)
    {
        Init();
        UIWidget widget = tweenTarget.GetComponent<UIWidget>();
        if (widget != null)
            widget.color = c;
    }

    protected virtual void OnPress(bool isPressed)
    {
        // The colour is set at once in this stub, while NGUI's UIButtonColor tweens it.
        if (enabled)
            SetColor(isPressed ? pressed : mDefaultColor);
    }
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    bool mEnabled = true;

    /// <summary>
    /// Whether the button takes clicks: the script is enabled and its collider (when it has one) is on.
    /// Switching it also switches the collider and shows the disabled colour.
    /// </summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled)
                return false;
            Collider col = GetComponent<Collider>();
            // Without a collider this stub answers its kept flag, while NGUI's UIButton answers
            // false and its setter switches the script's enabled instead.
            return col != null ? col.enabled : mEnabled;
        }
        set
        {
            if (isEnabled == value)
                return;
            mEnabled = value;
            Collider col = GetComponent<Collider>();
            if (col != null)
                col.enabled = value;
            SetColor(value ? defaultColor : disabledColor);
        }
    }

    protected override void OnPress(bool isPressed)
    {
        if (isEnabled)
            base.OnPress(isPressed);
    }

    void OnClick()
    {
        if (isEnabled)
            EventDelegate.Execute(onClick);
    }
}

public class UIButtonScale : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    public float duration = 0.2f;

    Vector3 mScale;
    bool mStarted = false;

    void Start()
    {
        if (mStarted)
            return;
        mStarted = true;
        if (tweenTarget == null)
            tweenTarget = transform;
        mScale = tweenTarget.localScale;
    }

    void OnPress(bool isPressed)
    {
        if (!enabled)
            return;
        Start();
        // The hover scale is never used here, while NGUI's UIButtonScale returns to it on release
        // while the object stays highlighted.
        TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : mScale);
    }
}
