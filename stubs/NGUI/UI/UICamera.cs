// Stand-in for NGUI's UICamera and UIAnchor: the UI event camera, and an anchor that places its object at a side of the screen.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    static readonly List<UICamera> mList = new List<UICamera>();

    /// <summary>
    /// The object the last Raycast hit, or null.
    /// </summary>
    public static GameObject hoveredObject;

    /// <summary>
    /// The camera of the first enabled UICamera (the one events come through), else the main camera.
    /// </summary>
    public static Camera currentCamera
    {
        get
        {
            foreach (UICamera uc in mList)
            {
                Camera cam = uc.GetComponent<Camera>();
                if (cam != null)
                    return cam;
            }
            return Camera.main;
        }
    }

    /// <summary>
    /// Finds the UI object with an enabled box collider under the screen point (pixels from the bottom left),
    /// seen through an enabled UI camera; of several, the one whose widget is deepest. It becomes hoveredObject.
    /// </summary>
    public static bool Raycast(Vector3 inPos)
    {
        hoveredObject = null;
        int bestDepth = int.MinValue;
        foreach (UICamera uc in mList)
        {
            Camera cam = uc.GetComponent<Camera>();
            if (cam == null)
                continue;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                if (!box.enabled || !Contains(cam, box, inPos))
                    continue;
                UIWidget w = box.GetComponent<UIWidget>();
                int depth = w != null ? w.depth : 0;
                if (hoveredObject == null || depth > bestDepth)
                {
                    hoveredObject = box.gameObject;
                    bestDepth = depth;
                }
            }
            if (hoveredObject != null)
                return true;
        }
        return false;
    }

    // Whether the box's front face, seen through the camera, covers the screen point.
    static bool Contains(Camera cam, BoxCollider box, Vector3 screen)
    {
        Vector3 half = box.size * 0.5f;
        Vector3 min = new Vector3(float.MaxValue, float.MaxValue, 0f);
        Vector3 max = new Vector3(float.MinValue, float.MinValue, 0f);
        for (int i = 0; i < 4; i++)
        {
            Vector3 local = box.center + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, 0f);
            Vector3 v = cam.WorldToViewportPoint(box.transform.TransformPoint(local));
            Vector3 p = new Vector3(v.x * cam.pixelWidth, v.y * cam.pixelHeight, 0f);
            min = Vector3.Min(min, p);
            max = Vector3.Max(max, p);
        }
        return screen.x >= min.x && screen.x <= max.x && screen.y >= min.y && screen.y <= max.y;
    }

    void OnEnable()
    {
        mList.Add(this);
    }

    void OnDisable()
    {
        mList.Remove(this);
    }
}

public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center,
    }

    public Camera uiCamera = null;
    public Side side = Side.Center;
    public bool runOnlyOnce = true;
    public Vector2 relativeOffset = Vector2.zero;

    void Start()
    {
        if (uiCamera == null)
            uiCamera = UICamera.currentCamera;
        Update();
    }

    /// <summary>
    /// Moves the object to its side of the screen, seen through the UI camera, keeping its depth.
    /// </summary>
    void Update()
    {
        if (uiCamera == null)
            return;
        float x = (side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft) ? 0f :
            (side == Side.BottomRight || side == Side.Right || side == Side.TopRight) ? 1f : 0.5f;
        float y = (side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight) ? 0f :
            (side == Side.TopLeft || side == Side.Top || side == Side.TopRight) ? 1f : 0.5f;
        Vector3 screen = new Vector3((x + relativeOffset.x) * Screen.width, (y + relativeOffset.y) * Screen.height,
            uiCamera.WorldToScreenPoint(transform.position).z);
        Vector3 world = uiCamera.ScreenToWorldPoint(screen);
        if (transform.position != world)
            transform.position = world;
        if (runOnlyOnce && Application.isPlaying)
            enabled = false;
    }
}
