/*
 * Keeps a pool of clones of itemTemplate under this object and shows the first Count of them as a
 * grid of cells. Refresh does all the work, and the Count setter and the parameterless Refresh
 * both lead into it. Each pass creates only the clones that are missing, then places, indexes and
 * binds every used clone and deactivates the rest. Clones are never destroyed, so shrinking the
 * list and growing it again reuses them. Selection arrives through NotifySelectItem or SelectIndex
 * and goes out through selectItemEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;

namespace UserInterface.Controls
{
    /// <summary>
    /// A list of items cloned from one template and laid out in lines; each item is filled by its
    /// UIListViewItem and by dataBinder. rows and cols give one page: with Horizontal arrangement
    /// a line is a column of cols items, with Vertical a row of rows items.
    /// </summary>
    [AddComponentMenu("SylaNo/UIControls/UIListView")]
    public class UIListView : MonoBehaviour
    {
        public GameObject itemTemplate = null;
        public UIGrid.Arrangement arrangement = UIGrid.Arrangement.Horizontal;
        public int rows = 1;
        public int cols = 1;
        public float cellWidth = 100f;
        public float cellHeight = 100f;
        public float rowsSpacing = 0f;
        public float colsSpacing = 0f;
        public int dragUnit = 0;
        public float dragMomentum = 0f;
        public float dragSpring = 8f;

        public UIDataBindHandler dataBinder = null;
        public event Param1Handler<GameObject> initItemEvent;
        public event Param2Handler<GameObject, int> selectItemEvent;
        public event Param1Handler<float> scrollEvent;

        /// <summary>
        /// The pool index equals the item index; entries from m_Count onward are inactive clones
        /// kept for reuse.
        /// </summary>
        private readonly List<GameObject> m_Items = new List<GameObject>();
        private int m_Count = 0;
        private int m_BeginIndex = -1;
        private int m_SelectIndex = -1;

        /// <summary>
        /// The number of items; setting it fills the list again.
        /// </summary>
        public int Count
        {
            get { return m_Count; }
            // Keeps the current begin index (0 before the first fill) while refilling with the new
            // count.
            set { Refresh(Mathf.Max(m_BeginIndex, 0), value); }
        }

        /// <summary>
        /// The first item shown; -1 before the list is first filled.
        /// </summary>
        public int BeginIndex
        {
            get { return m_BeginIndex; }
            // Clamped to 0..Count-1, so an empty list gives 0; with Count 5, setting 9 stores 4.
            set { m_BeginIndex = Mathf.Clamp(value, 0, Mathf.Max(m_Count - 1, 0)); }
        }

        /// <summary>
        /// The selected item, -1 for none; setting it raises selectItemEvent.
        /// </summary>
        public int SelectIndex
        {
            get { return m_SelectIndex; }
            set
            {
                // Out-of-range values, -1 included, are ignored, so this setter cannot clear the
                // selection.
                if (value < 0 || value >= m_Count)
                {
                    return;
                }
                m_SelectIndex = value;
                if (selectItemEvent != null)
                {
                    selectItemEvent(GetItem(value), value);
                }
            }
        }

        public void Refresh()
        {
            Refresh(Mathf.Max(m_BeginIndex, 0), m_Count);
        }

        public void Refresh(int beginIndex, int count)
        {
            m_Count = Mathf.Max(count, 0);
            // The template is hidden only when it is a child of the list, where it would otherwise
            // show as an extra cell.
            if (itemTemplate != null && itemTemplate.transform.parent == transform)
            {
                itemTemplate.SetActive(false);
            }

            // Clones are named by their pool index, for example the fourth clone of "Item" is
            // "Item3"; SetParent with false keeps the template's local transform.
            while (m_Items.Count < m_Count)
            {
                GameObject go = (GameObject)Object.Instantiate(itemTemplate);
                go.name = itemTemplate.name + m_Items.Count;
                go.transform.SetParent(transform, false);
                m_Items.Add(go);
                UIListViewItem item = go.GetComponent<UIListViewItem>();
                if (item != null)
                {
                    item.listView = this;
                    // Initialize and initItemEvent run once per clone, when it is created, and not
                    // when a clone is reused.
                    item.Initialize(this, go);
                }
                if (initItemEvent != null)
                {
                    initItemEvent(go);
                }
            }

            for (int i = 0; i < m_Items.Count; ++i)
            {
                GameObject go = m_Items[i];
                bool used = i < m_Count;
                go.SetActive(used);
                if (!used)
                {
                    continue;
                }
                go.transform.localPosition = CellPosition(i);
                UIListViewItem item = go.GetComponent<UIListViewItem>();
                if (item != null)
                {
                    item.itemIndex = i;
                    // Binding runs on every Refresh for each used item: UIListViewItem first, then
                    // dataBinder.
                    item.BindData(go, i);
                }
                if (dataBinder != null)
                {
                    dataBinder(this, go, i);
                }
            }

            // A selection past the new end is dropped when the list shrinks.
            if (m_SelectIndex >= m_Count)
            {
                m_SelectIndex = -1;
            }
            // Set last, so the clamp sees the new m_Count.
            BeginIndex = beginIndex;
        }

        public GameObject GetItem(int index)
        {
            // Checked against m_Count rather than the pool size, so pooled inactive clones give
            // null.
            return index >= 0 && index < m_Count ? m_Items[index] : null;
        }

        /// <summary>
        /// With activeOnly, an item that is not active gives null.
        /// </summary>
        public GameObject GetItem(int index, bool activeOnly)
        {
            GameObject go = GetItem(index);
            // Uses activeSelf, so an item under an inactive parent still counts as active.
            return go != null && (!activeOnly || go.activeSelf) ? go : null;
        }

        public UIListViewItem GetItemComponent(int index)
        {
            GameObject go = GetItem(index);
            return go == null ? null : go.GetComponent<UIListViewItem>();
        }

        public void NotifySelectItem(UIListViewItem item)
        {
            SelectIndex = item.itemIndex;
        }

        public void OnUpdateScrollbars(float progress)
        {
            if (scrollEvent != null)
            {
                scrollEvent(progress);
            }
        }

        /// <summary>
        /// Horizontal with cols 3 and index 7: 7/3=2 and 7%3=1, so x=2*(cellWidth+rowsSpacing) and
        /// y=-(cellHeight+colsSpacing). Vertical with rows 3 swaps the roles: x=1*(…) and y=-2*(…).
        /// Max(...,1) prevents a division by zero.
        /// </summary>
        private Vector3 CellPosition(int index)
        {
            if (arrangement == UIGrid.Arrangement.Horizontal)
            {
                int perLine = Mathf.Max(cols, 1);
                return new Vector3((index / perLine) * (cellWidth + rowsSpacing), -(index % perLine) * (cellHeight + colsSpacing), 0f);
            }
            int perRow = Mathf.Max(rows, 1);
            return new Vector3((index % perRow) * (cellWidth + rowsSpacing), -(index / perRow) * (cellHeight + colsSpacing), 0f);
        }
    }

    /// <summary>
    /// NGUI's table with nothing added that the callers use.
    /// </summary>
    public class UITableEx : UITable
    {
    }
}
