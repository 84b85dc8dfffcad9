/*
 * These components make up a paged list view built on NGUI's scroll view. UIListViewItem is a base
 * for data-bound items and forwards selection to its UIListView. UIListViewSelectable forwards
 * clicks to the nearest item among its parents, and UIListViewDraggable forwards press, drag and
 * scroll to the nearest container among its parents; both do this only when exclude is cleared.
 * UIListViewContainer reports scroll progress to the list view. When a drag is released it springs
 * the panel to a position that is clamped to the content and may be snapped, taking counts,
 * spacing, cell size and drag settings from its listView.
 */
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Controls
{
    [HideInInspector]
    public class UIListViewItem : UIDataSource
    {
        public int itemIndex = -1;
        public UIListView listView = null;
        
        public virtual bool BindData(GameObject go, int index) { return true; }
        public virtual void Initialize(UIListView listView, GameObject go) { }
        /// <summary>
        /// Does nothing when no list view is attached.
        /// </summary>
        public virtual void NotifySelectItem()
        {
            if (listView != null)
                listView.NotifySelectItem(this);
        }
    }
    
    [AddComponentMenu("NGUI/Interaction/List View Selectable")]
    public class UIListViewSelectable : MonoBehaviour
    {
        /// <summary>
        /// True by default, so a newly added component forwards nothing until this is cleared.
        /// </summary>
        public bool exclude = true;
        internal UIListViewItem listViewItem = null;
        
        private void Start()
        {
            // The parent search runs only when the field was not already assigned.
            if (listViewItem == null)
                listViewItem = NGUITools.FindInParents<UIListViewItem>(transform);
        }
        
        private void OnClick ()
        {
            if (listViewItem != null && !exclude)
                listViewItem.NotifySelectItem();
        }
    }
    
    [ExecuteInEditMode]
    [AddComponentMenu("NGUI/Interaction/List View Draggable")]
    public class UIListViewDraggable : MonoBehaviour
    {
        public bool exclude = true;
        internal UIListViewContainer listViewContainer = null;
        
        private void Start()
        {
            if (listViewContainer == null)
                listViewContainer = NGUITools.FindInParents<UIListViewContainer>(gameObject);
        }
        
        private void OnPress(bool pressed)
        {
            // All three handlers share this guard: exclude cleared, component enabled, object
            // active and container found.
            if (!exclude && enabled && NGUITools.GetActive(gameObject) && listViewContainer != null)
                listViewContainer.Press(pressed);
        }
        
        private void OnDrag (Vector2 delta)
        {
            if (!exclude && enabled && NGUITools.GetActive(gameObject) && listViewContainer != null)
                listViewContainer.Drag();
        }
        
        private void OnScroll (float delta)
        {
            if (!exclude && enabled && NGUITools.GetActive(gameObject) && listViewContainer != null)
                listViewContainer.Scroll(delta);
        }
    }
    
    [HideInInspector]
    internal class UIListViewContainer : UIScrollView
    {
        /// <summary>
        /// UpdateScrollbars reads this without a null check, so it must be set before that runs;
        /// Press falls back to base behaviour when it is null.
        /// </summary>
        [SerializeField, HideInInspector] public UIListView listView = null;
        [SerializeField, HideInInspector] public Vector3 initPanelPos = Vector3.zero;
        protected Vector3 m_StartPos = Vector3.zero;
        
        public override void UpdateScrollbars(bool recalculateBounds)
        {
            // diff counts the items beyond one visible page, and the far-end panel position is
            // initPanelPos shifted by diff lines. Example, horizontal: Count 20, rows 2, cols 5,
            // cellWidth 100, rowsSpacing 10 gives diff 10, a shift of 2*110, so the end is at -220
            // when the start is 0. A panel at -110 then reports 0.5.
            int diff = listView.Count - listView.rows * listView.cols;
            float listViewProgress = 0f;
            
            if (listView.arrangement == UIGrid.Arrangement.Horizontal)
            {
                float initPosX = initPanelPos.x;
                float currentPosX = panel.transform.localPosition.x;
                initPosX -= ((float)diff/listView.cols) * (listView.rowsSpacing + listView.cellWidth);
                // A zero end position reports 0 instead of dividing by zero; the result is clamped
                // to 0..1 before it is passed on.
                listViewProgress = initPosX == 0f ? 0f : currentPosX/initPosX;
            }
            else
            {
                float initPosY = initPanelPos.y;
                float currentPosY = panel.transform.localPosition.y;
                initPosY += ((float)diff/listView.rows) * (listView.colsSpacing + listView.cellHeight);
                listViewProgress = initPosY == 0f ? 0f : currentPosY/initPosY;
            }

            listView.OnUpdateScrollbars(Mathf.Clamp01(listViewProgress));
        }
        
        public override void Press(bool pressed)
        {
            if (listView == null)
            {
                base.Press(pressed);
                return;
            }
            
            // On press, the start position is recorded so the release can tell the drag direction
            // and distance.
            if (pressed)
            {
                base.Press(pressed);
                m_StartPos = transform.localPosition;
                return;
            }
            
            // The release is handled here entirely; base.Press is never called for it. Snapping
            // only happens for clipped panels restricted to their bounds with MomentumAndSpring,
            // after a move of at least one unit.
            if (!restrictWithinPanel ||
                panel.clipping == UIDrawCall.Clipping.None ||
                dragEffect != DragEffect.MomentumAndSpring||
                (m_StartPos-transform.localPosition).sqrMagnitude < 1f)
                return;
            
            Vector3	pos = Vector3.zero;
            if (listView.arrangement == UIGrid.Arrangement.Horizontal)
            {
                float realCellSize = listView.cellWidth + listView.rowsSpacing;
                pos.x = CalculateOffset(true, realCellSize, listView.rows, listView.cols, initPanelPos.x,
                                        transform.localPosition.x, m_StartPos.x);
            }
            else
            {
                float realCellSize = listView.cellHeight + listView.colsSpacing;
                // Vertical positions are negated, and rows and cols are swapped, so
                // CalculateOffset always sees the content end as the lower bound.
                pos.y = -CalculateOffset(false, realCellSize, listView.cols, listView.rows, -initPanelPos.y,
                                         -transform.localPosition.y, -m_StartPos.y);
            }

            // Corrections of one unit or less skip the spring, and the target is rounded to whole
            // units.
            if (pos.sqrMagnitude > 1f)
            {
                Vector3 distance = transform.localPosition;
                distance.x = Mathf.Round(distance.x + pos.x);
                distance.y = Mathf.Round(distance.y + pos.y);
                
                SpringPanel.Begin(panel.gameObject, distance, listView.dragSpring);
            }
            
            // This fires on every release that gets past the early return, whether or not a spring
            // started.
            if (onDragFinished != null) onDragFinished();
        }
        
        /// <summary>
        /// Calculate the offset needed to be constrained within the panel's bounds.
        /// </summary>
        protected float CalculateOffset (bool horizontal, float realSize, float rows, float cols, float initPos, float currentPos, float lastPos)
        {
            // The count is floored at one page, so a short list gets maxPos equal to minPos.
            // Example: realSize 110, Count 20, per-line count 5, and 2 lines visible give maxPos =
            // minPos - 2*110.
            float count = Mathf.Max(listView.Count, rows*cols);
            float nDragCount = Mathf.Ceil(listView.dragUnit/cols);
            float minPos = initPos;
            float maxPos = minPos - Mathf.Ceil((count-rows*cols)/cols)*realSize;
            
            // A position past either bound is pulled straight back to that bound.
            if (currentPos > minPos)
                return minPos - currentPos;
            
            if (currentPos < maxPos)
                return maxPos - currentPos;
            
            if (listView.dragUnit == 0)
            {
                // With dragUnit 0, the panel coasts dragMomentum further in the drag direction,
                // capped at the bound. Example: minPos 0, momentum 50, current -30 moving up gives
                // 20 > 0, so it returns 30.
                if (currentPos > lastPos)
                {
                    float tempDistance = currentPos + listView.dragMomentum;
                    if (tempDistance > minPos)
                        return minPos - currentPos;
                    
                    return listView.dragMomentum;
                }
                
                float tempDistance2 = currentPos -  listView.dragMomentum;
                if (tempDistance2 < maxPos)
                    return maxPos - currentPos;
                
                return -listView.dragMomentum;
            }
            
            // Otherwise the position snaps to multiples of singleOffset counted from minPos. It
            // floors when moving toward minPos and ceils when moving away. Example: singleOffset
            // 110, current -150: moving toward minPos gives -110 (returns 40), moving away gives
            // -220 (returns -70).
            float singleOffset = realSize * nDragCount;
            
            float distance = currentPos;
            if (currentPos > lastPos)
            {
                float unit = minPos - currentPos;
                float multiple = Mathf.Floor(unit / singleOffset);
                distance = minPos - multiple * singleOffset;
            }
            else
            {
                float unit = minPos - currentPos;
                float multiple = Mathf.Ceil(unit / singleOffset);
                distance = minPos - multiple * singleOffset;
            }
            
            distance = Mathf.Min(distance, minPos);
            distance = Mathf.Max(distance, maxPos);
            
            return distance - currentPos;
        }
    }
}
