// Stand-in for NGUI's UIScrollView, UIDragScrollView, SpringPanel and UIDragObject: moves a clipped panel's content, keeps it within the clip region, springs it to a spot.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public enum DragEffect
    {
        None,
        Momentum,
        MomentumAndSpring,
    }

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    public OnDragNotification onDragFinished;

    protected UIPanel mPanel;
    protected bool mPressed = false;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null)
                mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    /// <summary>
    /// The box around the content, in the panel's local space (it moves with the panel's object).
    /// </summary>
    public Bounds bounds
    {
        get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
    }

    bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
    }

    bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
    }

    public virtual void UpdateScrollbars(bool recalculateBounds)
    {
    }

    /// <summary>
    /// A press holds the content; the release brings it back within the clip region and tells onDragFinished.
    /// </summary>
    public virtual void Press(bool pressed)
    {
        mPressed = pressed;
        if (pressed)
        {
            SpringPanel sp = GetComponent<SpringPanel>();
            if (sp != null)
                sp.enabled = false;
            return;
        }
        if (restrictWithinPanel && panel != null && panel.clipping != UIDrawCall.Clipping.None)
            RestrictWithinBounds(dragEffect == DragEffect.None);
        if (onDragFinished != null)
            onDragFinished();
    }

    // The stand-in has no pointer and no wheel, so a drag or a scroll moves nothing.
    public void Drag()
    {
    }

    public void Scroll(float delta)
    {
    }

    /// <summary>
    /// Moves the content by the offset; the clip offset moves back so the clip region stays put.
    /// </summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        if (panel != null)
        {
            Vector2 co = panel.clipOffset;
            co.x -= relative.x;
            co.y -= relative.y;
            panel.clipOffset = co;
        }
        UpdateScrollbars(false);
    }

    public void ResetPosition()
    {
        SetDragAmount(0f, 0f, false);
    }

    /// <summary>
    /// Scrolls to a share of the content: 0 shows its left (top) edge, 1 its right (bottom) edge.
    /// </summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        if (panel == null)
            return;
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null)
            sp.enabled = false;
        Bounds b = bounds;
        Vector4 clip = panel.finalClipRegion;
        Vector3 move = Vector3.zero;
        if (canMoveHorizontally)
        {
            float wantLeft = b.min.x + Mathf.Clamp01(x) * (b.size.x - clip.z);
            move.x = -(wantLeft - (clip.x - clip.z * 0.5f));
        }
        if (canMoveVertically)
        {
            float wantTop = b.max.y - Mathf.Clamp01(y) * (b.size.y - clip.w);
            move.y = -(wantTop - (clip.y + clip.w * 0.5f));
        }
        MoveRelative(move);
        if (updateScrollbars)
            UpdateScrollbars(false);
    }

    /// <summary>
    /// Shifts the content so the clip region stays inside it (or, when it is smaller, so it starts at
    /// the region's left and top edges); at once, or by a spring. True when a shift was needed.
    /// </summary>
    public bool RestrictWithinBounds(bool instant)
    {
        if (panel == null)
            return false;
        Bounds b = bounds;
        Vector4 clip = panel.finalClipRegion;
        Vector3 shift = Vector3.zero;
        if (canMoveHorizontally)
            shift.x = ClipShift(clip.x - clip.z * 0.5f, clip.x + clip.z * 0.5f, b.min.x, b.max.x, true);
        if (canMoveVertically)
            shift.y = ClipShift(clip.y - clip.w * 0.5f, clip.y + clip.w * 0.5f, b.min.y, b.max.y, false);
        if (shift.sqrMagnitude < 0.001f)
            return false;
        if (instant)
            MoveRelative(-shift);
        else
            SpringPanel.Begin(gameObject, transform.localPosition - shift, 13f);
        return true;
    }

    // How far the clip region must move along one axis to sit inside [contentMin, contentMax].
    static float ClipShift(float clipMin, float clipMax, float contentMin, float contentMax, bool alignMin)
    {
        if (contentMax - contentMin < clipMax - clipMin)
            return alignMin ? contentMin - clipMin : contentMax - clipMax;
        if (clipMin < contentMin)
            return contentMin - clipMin;
        if (clipMax > contentMax)
            return contentMax - clipMax;
        return 0f;
    }
}

/// <summary>
/// Passes presses and drags on its object to the scroll view (by default the one above it).
/// </summary>
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void Start()
    {
        if (scrollView == null)
            scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    void OnPress(bool pressed)
    {
        if (scrollView != null && enabled && NGUITools.GetActive(gameObject))
            scrollView.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (scrollView != null && enabled && NGUITools.GetActive(gameObject))
            scrollView.Drag();
    }
}

/// <summary>
/// Eases a panel's object toward a local position; the clip offset follows so the clip region stays put.
/// </summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    UIPanel mPanel;
    UIScrollView mDrag;

    void Start()
    {
        mPanel = GetComponent<UIPanel>();
        mDrag = GetComponent<UIScrollView>();
    }

    void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * Time.unscaledDeltaTime));
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done)
            after = target;
        transform.localPosition = after;
        Vector3 offset = after - before;
        if (mPanel != null)
        {
            Vector2 co = mPanel.clipOffset;
            co.x -= offset.x;
            co.y -= offset.y;
            mPanel.clipOffset = co;
        }
        if (mDrag != null)
            mDrag.UpdateScrollbars(false);
        if (done)
        {
            enabled = false;
            if (onFinished != null)
                onFinished();
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
            sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}

public class UIDragObject : MonoBehaviour
{
    public Transform target;
}
