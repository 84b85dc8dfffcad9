namespace UserInterface.Controls
{
    using UnityEngine;
    using System;
    using System.Collections.Generic;
    using CoreSystem.Assistant;
    using UserInterface.Basis;
    using CoreSystem.Basis;

    [AddComponentMenu("SylaNo/UIControls/UITabControl")]
    public class UITabControl : UIDataSource
    {
        /// <summary>
        /// Holder
        /// </summary>
        public static UITabItem current = null;
        /// <summary>
        /// Receives the item about to be checked and its index. Returning false cancels the switch.
        /// </summary>
        public Param2ReturnHandler<UITabItem, int, bool> onSwitchGuard;

        public UIGrid.Arrangement arrangement = UIGrid.Arrangement.Horizontal;

        /// <summary>
        /// Maximum child count per line.
        /// If arranged horizontally, this is the max children per row.
        /// If arranged vertically, this is equivalent to the maximum number of columns.
        /// 0 means as many children can fit as the panel allows.
        /// </summary>
        public int maxPerLine = 0;

        /// <summary>
        /// Width of the child items used to determine the offsets.
        /// Set to 0 in order to be calculated with UICenterOnChild.
        /// </summary>

        public float cellWidth = 200f;

        /// <summary>
        /// Height of the child items used to determine the offsets.
        /// Set to 0 in order to be calculated with UICenterOnChild.
        /// </summary>

        public float cellHeight = 200f;

        /// <summary>
        /// Whether the widgets will be sorted alphabetically.
        /// </summary>

        public bool sorted  = false;

        /// <summary>
        /// Whether widgets not marked as visible will be excluded from the layout.
        /// If set to 'false', invisible widgets will be put at the end of the list.
        /// </summary>

        public bool hideInactive = true;

        public bool keepWithinPanel = false;

        /// <summary>
        /// Default selected index in a tab array
        /// </summary>
        public int defaultSelect = 0;

        /// <summary>
        /// Event delegates triggered when the selection changes.
        /// </summary>

        [SerializeField, HideInInspector]
        public List<EventDelegate> onSelect = new List<EventDelegate>();

        /// <summary>
        /// -1 means nothing is selected yet. Update and OnRefresh keep applying the default while
        /// it stays -1.
        /// </summary>
        int m_SelectIndex = -1;
        /// <summary>
        /// Items in the order their direct children were found in Awake.
        /// </summary>
        List<UITabItem> m_TabItems = new List<UITabItem>();

        public int selectIndex
        {
            get
            {
                return m_SelectIndex;
            }
            set
            {
                SelectItem(value);
            }
        }

        #region Internal

        public void NotifyTabItemRemoved(UITabItem tabItem)
        {
            m_TabItems.Remove(tabItem);
        }

        public void NotifyTabItemSelect(UITabItem tabItem)
        {
            // Unchecking an item runs its handlers, which may destroy items and shrink this list.
            // When the count changes, the scan restarts from 0. Items already unchecked are not
            // changed again, because Set ignores a state that is unchanged.
            int index = 0;
            int count = m_TabItems.Count;
            while (index < count)
            {
                var item = m_TabItems[index];
                if (item != tabItem)
                {
                    item.Set(false);
                }

                if (m_TabItems.Count != count)
                {
                    count = m_TabItems.Count;
                    index = 0;
                }
                else
                {
                    index++;
                }
            }
        }

        #endregion

        #region MonoBehaviour

        /// <summary>
        /// Each direct child yields at most one item: the first UITabItem under it, or else one
        /// added to the first collider found, including inactive ones. Children with neither are
        /// skipped.
        /// </summary>
        void Awake()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                var item = child.GetComponentInChildren<UITabItem>();
                if (item == null)
                {
                    var colliders = child.GetComponentsInChildren<Collider>(true);
                    if (colliders == null || colliders.Length == 0)
                    {
                        continue;
                    }

                    item = colliders[0].gameObject.AddComponent<UITabItem>();
                }

                item.Initialize(this);
                m_TabItems.Add(item);

                // Adding delegates makes onChange valid, so items created here never use the
                // legacy SendMessage path.
                item.onChange.Add(new EventDelegate(this, "OnToggleChanged"));
                foreach (var tween in child.GetComponentsInChildren<UITweener>(true))
                {
                    item.onChange.Add(new EventDelegate(tween, "ImmedToggle"));
                }
            }

            // A grid is used once to lay out the children and then destroyed. Children added later
            // are not laid out.
            var grid = GetComponent<UIGrid>();
            if (grid == null)
            {
                grid = gameObject.AddComponent<UIGrid>();
            }

            grid.arrangement = arrangement;
            grid.maxPerLine = maxPerLine;
            grid.cellWidth = cellWidth;
            grid.cellHeight = cellHeight;
            grid.sorting = UIGrid.Sorting.Horizontal;
            grid.hideInactive = hideInactive;
            grid.keepWithinPanel = keepWithinPanel;
            grid.Reposition();
            CoreUtility.Destroy(grid);
        }

        void Update()
        {
            if (m_TabItems.Count == 0)
            {
                return;
            }

            if (m_SelectIndex != -1)
            {
                return;
            }

            // The default index is clamped into range: 5 with three items selects 2, and a
            // negative value selects 0. If the guard refuses, this retries every frame.
            SelectItem(Math.Max(Math.Min(defaultSelect, m_TabItems.Count - 1), 0));
        }

        #endregion

        protected override void OnRefresh(UIDataRefreshRate refreshType)
        {
            base.OnRefresh(refreshType);

            // Only a window refresh applies the default selection.
            if (refreshType != UIDataRefreshRate.WindowRefresh)
            {
                return;
            }

            if (m_SelectIndex != -1)
            {
                return;
            }

            if (m_TabItems.Count == 0)
            {
                return;
            }

            // New object
            SelectItem(Math.Max(Math.Min(defaultSelect, m_TabItems.Count - 1), 0));
        }

        /// <summary>
        /// 更改选择项
        /// </summary>
        private void SelectItem(int currentIndex)
        {
            // An out-of-range index unchecks every item instead of throwing.
            if (currentIndex < 0 || currentIndex >= m_TabItems.Count)
            {
                ResetState();
            }
            else
            {
                // Goes through the item's value setter, and so through the switch guard.
                m_TabItems[currentIndex].value = true;
            }
        }

        private void ResetState()
        {
            for (int index = 0; index < m_TabItems.Count; ++index)
            {
                var item = m_TabItems[index];
                if (item.value)
                {
                    // Set(false) is called directly, which bypasses the optionCanBeNone check in
                    // the value setter.
                    item.Set(false);
                }
            }
        }

        /// <summary>
        /// OnClick事件是优先于Toggle处理的，所以会先执行Tab的OnClick事件，再执行Tabitem的OnClick事件
        /// </summary>
        private void OnToggleChanged()
        {
            // Fires for unchecks as well as checks. The other items are unchecked before the new
            // item's own events run, so the newly selected index is written last.
            m_SelectIndex = m_TabItems.IndexOf(current);
            if (EventDelegate.IsValid(onSelect))
            {
                EventDelegate.Execute(onSelect);
            }
        }

        internal bool NotifySwitchGuard(UITabItem item)
        {
            if (onSwitchGuard != null)
            {
                return onSwitchGuard.Invoke(item, m_TabItems.IndexOf(item));
            }

            return true;
        }
    }
}
