/*
 * Shows the single main-line task in the task window: its title, description, target text,
 * exp/silver/gold amounts, a pool of item reward cells, and a find-way button. InitMainTaskCell
 * has to run before SetItemData, because it wires the button and collects the tables and item
 * cells that SetItemData fills. A click on the button passes the stored task id to
 * FindWayClickEventHandler, which the owner assigns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UserInterface.Basis;
using UserInterface.Events;
using GameObj;
using GameObj.Configs;
using GameObj.Assistant;
using GameData;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/MainTaskCell")]
    public class MainTaskCell 
        : UIDataSource
    {
        /// <summary>
        /// Assigned by the owning window. While it is null, a click does nothing.
        /// </summary>
        public Param1Handler<short> FindWayClickEventHandler;

        [SerializeField]
        private GameObject _findwayBtn = null;

        [SerializeField]
        private UILabel _titleLabel = null;
        [SerializeField]
        private UILabel _descLabel = null;
        [SerializeField]
        private UILabel _targetLabel = null;
        
        [SerializeField]
        private UILabel _expLabel = null;
        [SerializeField]
        private UILabel _silverLabel = null;
        [SerializeField]
        private UILabel _goldLabel = null;

        [SerializeField]
        private GameObject _rewardTableGo = null;
        private UITable _rewardTable = null;

        [SerializeField]
        private GameObject _itemTableGo = null;
        private UITable _itemTable = null;

        private List<UIGridItem> _rewardItemCells = new List<UIGridItem>();
        private short _taskID = 0;
        public bool InitMainTaskCell()
        {
            UIEventListener.Get(_findwayBtn.gameObject).onClick = OnFindWayButtonClick;
            if (_rewardTableGo != null)
            {
                _rewardTable = _rewardTableGo.gameObject.GetComponent<UITable>();
            }

            if (_itemTableGo != null)
            {
                _itemTable = _itemTableGo.gameObject.GetComponent<UITable>();
                // Children are gathered including inactive ones, so cells hidden by an earlier
                // fill stay in the pool and can be reused.
                UIGridItem[] cells = _itemTableGo.gameObject.GetComponentsInChildren<UIGridItem>(true);
                _rewardItemCells.AddRange(cells);
                _itemTable.Reposition();
            }

            return true;
        }

        public void SetItemData(UIWindow win, TaskListData taskData)
        {
            // The id is kept so the find-way click can report which task is shown.
            _taskID = taskData.id_;

            // Both target_ and rate_ need at least one entry here, and only the first of each is
            // used.
            _titleLabel.text = taskData.data_.data.name_ + "  "
                + taskData.target_[0] + " "
                + taskData.rate_[0];

            _descLabel.text = taskData.data_.data.desc_;
            _targetLabel.text = taskData.target_[0] + " " + taskData.rate_[0];
            SetAwardsText(
                taskData.data_.rewards.data.exp_,
                taskData.data_.rewards.data.silver_,
                taskData.data_.rewards.data.gold_);
            SetAwardsItem(win, taskData.data_.rewards.items_);

        }

        private void OnFindWayButtonClick(GameObject go)
        {
            if (FindWayClickEventHandler != null)
            {
				FindWayClickEventHandler(_taskID);
            }
        }

        /// <summary>
        /// A zero amount becomes an empty string, which SetAwardText turns into a hidden entry. The
        /// table is then repositioned so the visible amounts close up. Example: exp 0, silver 150
        /// and gold 0 leave only the silver entry, showing 150.
        /// </summary>
        private void SetAwardsText(int exp, int silver, int gold)
        {
            if (_expLabel != null)
            {
                string info = exp == 0 ? string.Empty : exp.ToString();
                SetAwardText(_expLabel, info);
            }

            if (_silverLabel != null)
            {
                string info = silver == 0 ? string.Empty : silver.ToString();

                SetAwardText(_silverLabel, info);
            }

            if (_goldLabel != null)
            {
                string info = gold == 0 ? string.Empty : gold.ToString();
                SetAwardText(_goldLabel, info);
            }

            _rewardTable.Reposition();
        }
        private void SetAwardText(UILabel lable, string str)
        {
            lable.text = str;
            // The label's parent object is toggled, not the label itself, so the whole entry
            // holding the label shows or hides together.
            bool parentActive = (str == string.Empty ? false : true);
            
            lable.transform.parent.gameObject.SetActive(parentActive);
        }
        /// <summary>
        /// Items whose condition evaluates to false are skipped, and items with no condition are
        /// always shown. Visible items fill the cell pool from the front in list order, and every
        /// unused cell is hidden. Example: with three items where the second fails its condition,
        /// cells 0 and 1 get the first and third items, and cells from 2 on are hidden.
        /// </summary>
        private void SetAwardsItem(UIWindow win, List<TaskRewardItemHelper> items)
        {
            int realItemCount = 0;
            for(int i = 0; i < items.Count; ++i)
            {
                if(items[i].condition != null)
                {
                    if (!Convert.ToBoolean(items[i].condition.Execute(new EventParams())))
                    {
                        continue;
                    }
                }

				_rewardItemCells[realItemCount].SetWindow(win);
				_rewardItemCells[realItemCount].ShowItemInfo(ItemFactory.CreateItem(items[i].rewardItem.class_id_, (short)items[i].rewardItem.count_, items[i].rewardItem.quality_),(int)GameObj.ItemMountpoint.ITEM_SCROLLWINDOW_REWARD_MAIN_TASK);
                _rewardItemCells[realItemCount].gameObject.SetActive(true);

                ++realItemCount;
            }
            for (int i = realItemCount; i < _rewardItemCells.Count; ++i)
            {
                _rewardItemCells[i].gameObject.SetActive(false);
            }
            _itemTable.Reposition();
        }

    }
}
