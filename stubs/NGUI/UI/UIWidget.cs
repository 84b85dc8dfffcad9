// Stand-in for NGUI's UIRect and UIWidget: colour, alpha, depth, size, pivot, corners and collider fitting (nothing is drawn).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>
    /// The nearest UIRect on a parent object.
    /// </summary>
    public UIRect parent
    {
        get
        {
            Transform t = transform.parent;
            return t == null ? null : NGUITools.FindInParents<UIRect>(t);
        }
    }

    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    public bool autoResizeBoxCollider = false;

    bool mIsVisible = true;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public int width
    {
        get { return mWidth; }
        set
        {
            mWidth = Mathf.Max(value, 2);
            if (autoResizeBoxCollider)
                ResizeCollider();
        }
    }

    public int height
    {
        get { return mHeight; }
        set
        {
            mHeight = Mathf.Max(value, 2);
            if (autoResizeBoxCollider)
                ResizeCollider();
        }
    }

    /// <summary>
    /// Sets the pivot without moving the object (the rectangle moves around it).
    /// </summary>
    public Pivot rawPivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    /// <summary>
    /// Where the pivot sits inside the rectangle: (0,0) bottom-left to (1,1) top-right.
    /// </summary>
    public Vector2 pivotOffset
    {
        get
        {
            float x = (mPivot == Pivot.TopLeft || mPivot == Pivot.Left || mPivot == Pivot.BottomLeft) ? 0f :
                (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) ? 1f : 0.5f;
            float y = (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) ? 0f :
                (mPivot == Pivot.TopLeft || mPivot == Pivot.Top || mPivot == Pivot.TopRight) ? 1f : 0.5f;
            return new Vector2(x, y);
        }
    }

    /// <summary>
    /// The rectangle in the object's local space: bottom-left, top-left, top-right, bottom-right.
    /// </summary>
    public Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth;
            float y0 = -po.y * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;
            return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    /// <summary>
    /// The rectangle in world space: bottom-left, top-left, top-right, bottom-right.
    /// </summary>
    public Vector3[] worldCorners
    {
        get
        {
            Vector3[] corners = localCorners;
            for (int i = 0; i < 4; i++)
                corners[i] = transform.TransformPoint(corners[i]);
            return corners;
        }
    }

    /// <summary>
    /// Records whether the widget would be drawn; true when that changed.
    /// </summary>
    public bool UpdateVisibility(bool visibleByAlpha, bool visibleByPanel)
    {
        bool visible = visibleByAlpha && visibleByPanel;
        if (mIsVisible == visible)
            return false;
        mIsVisible = visible;
        return true;
    }

    /// <summary>
    /// Fits the BoxCollider on the same object to the widget's rectangle.
    /// </summary>
    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null)
            return;
        Vector3[] c = localCorners;
        box.center = new Vector3((c[0].x + c[2].x) * 0.5f, (c[0].y + c[2].y) * 0.5f, box.center.z);
        box.size = new Vector3(mWidth, mHeight, box.size.z);
    }

    /// <summary>
    /// Puts the widget on whole units; sprites and textures also take their art's size.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
        transform.localScale = new Vector3(1f, 1f, transform.localScale.z);
    }
}
