// Stand-in for NGUI's UITable: stacks its children by their widget bounds in rows of `columns`, with padding around each cell, on Reposition or when repositionNow is set.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Direction
    {
        Down,
        Up,
    }

    public int columns = 0;
    public Direction direction = Direction.Down;
    public UIGrid.Sorting sorting = UIGrid.Sorting.None;
    public bool hideInactive = true;
    public Vector2 padding = Vector2.zero;
    public OnReposition onReposition;
    public bool repositionNow = false;

    void Start()
    {
        Reposition();
    }

    void LateUpdate()
    {
        if (repositionNow)
            Reposition();
    }

    public List<Transform> GetChildList()
    {
        return UIGrid.ChildList(transform, hideInactive, sorting);
    }

    /// <summary>
    /// Child i goes to column i % columns, row i / columns (one row when columns is 0). Each column is
    /// as wide as its widest child, each row as tall as its tallest, plus padding on both sides; a child's
    /// left edge and top (bottom when going up) edge sit on its cell's.
    /// </summary>
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        Bounds[] bounds = new Bounds[list.Count];
        List<float> colWidth = new List<float>();
        List<float> rowHeight = new List<float>();
        for (int i = 0; i < list.Count; i++)
        {
            // The child's box in table units, measured from the child's own position.
            bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(transform, list[i]);
            bounds[i].center -= list[i].localPosition;
            int col = columns > 0 ? i % columns : i;
            int row = columns > 0 ? i / columns : 0;
            while (colWidth.Count <= col)
                colWidth.Add(0f);
            while (rowHeight.Count <= row)
                rowHeight.Add(0f);
            colWidth[col] = Mathf.Max(colWidth[col], bounds[i].size.x);
            rowHeight[row] = Mathf.Max(rowHeight[row], bounds[i].size.y);
        }
        for (int i = 0; i < list.Count; i++)
        {
            int col = columns > 0 ? i % columns : i;
            int row = columns > 0 ? i / columns : 0;
            float x = padding.x;
            for (int c = 0; c < col; c++)
                x += colWidth[c] + padding.x * 2f;
            float y = padding.y;
            for (int r = 0; r < row; r++)
                y += rowHeight[r] + padding.y * 2f;
            Transform t = list[i];
            float z = t.localPosition.z;
            t.localPosition = direction == Direction.Down
                ? new Vector3(x - bounds[i].min.x, -y - bounds[i].max.y, z)
                : new Vector3(x - bounds[i].min.x, y - bounds[i].min.y, z);
        }
        if (onReposition != null)
            onReposition();
    }
}
