/*
 * Renders one row of the daily task list from a TaskListData and handles the row's two button
 * clicks. FillData(data) stores the row's data in _curData and then passes it to four optional
 * serialized sub-elements. Those are the icon, the name/target/progress labels, up to three reward
 * slots, and a status area that shows exactly one of a done icon, a receive button, a move button
 * or an in-progress icon. FillData() with no argument hides the row and clears _curData, which is
 * how padding rows of the list are blanked. The click handlers, the find-way test and the guide
 * lookup all read _curData.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UserInterface.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;
using GameObj;
using GameObj.Configs;
using System;
using System.Collections.Generic;


namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/DailyItemTemplate")]
    public sealed class DailyItemTemplate
        :UIDataSource
    {

        [System.Serializable]
        [HideInInspector]
        private sealed class IconElement
        {
            [SerializeField]
            private UITexture _icon = null;

            public void ShowIconElement(TaskListData data)
            {
                // The texture is assigned inside the callback given to LoadIcon, so the row shows
                // whatever icon_ holds when that callback runs, not at the time of this call.
                data.LoadIcon(() =>
                {
                    _icon.mainTexture = data.icon_;
                });
            }
        }
        [SerializeField]
        private IconElement _iconElement = null;

        [System.Serializable]
        [HideInInspector]
        private sealed class InfoElement
        {
            [SerializeField]
            private UILabel _name_label = null;
            [SerializeField]
            private UILabel _desc_label = null;
            [SerializeField]
            private UILabel _rate_label = null;

            /// <summary>
            /// Only the first entry of target_ and of rate_ is shown. When either list is null or
            /// empty a fixed fallback text is written instead, so a reused row never keeps the text
            /// of the task it showed before.
            /// </summary>
            public void ShowInfoElement(TaskListData data)
            {
                _name_label.text = data.data_.data.name_;
                if (data.target_ != null && data.target_.Count > 0)
                {
                    _desc_label.text = data.target_[0];
                }
                else
                {
                    _desc_label.text = "错误的目标类型";
                }

                if (data.rate_ != null && data.rate_.Count > 0)
                {
                    _rate_label.text = data.rate_[0];
                }
                else
                {
                    _rate_label.text = "Error 0/0";
                }
            }
        }
        [SerializeField]
        private InfoElement _infoElement = null;

        [System.Serializable]
        [HideInInspector]
        private sealed class RewardElement
        {
            [SerializeField]
            private GameObject _parent = null;
            [SerializeField]
            private RewardListItemTemplate _item1 = null;
            [SerializeField]
            private RewardListItemTemplate _item2 = null;
            [SerializeField]
            private RewardListItemTemplate _item3 = null;

            /// <summary>
            /// Builds the reward entries in a fixed order (exp, gold, silver, then items), skipping
            /// zero amounts and items with no config, and then lays out at most three of them.
            /// Example: exp 100, gold 0, silver 50 and two items give four entries, and only exp,
            /// silver and the first item are shown.
            /// </summary>
            public void ShowRewardElement(TaskRewardHelper reawrd)
            {
                List<RewardListItemData> rewardItemList = new List<RewardListItemData>();
                if (reawrd.data.exp_ != 0)
                {
                    rewardItemList.Add(new RewardListItemData((int)REWARD_LIST_TYPE.REWARD_EXP, "x " + reawrd.data.exp_));
                }
                if (reawrd.data.gold_ != 0)
                {
                    rewardItemList.Add(new RewardListItemData((int)REWARD_LIST_TYPE.REWARD_GOLD, "x " + reawrd.data.gold_));
                }
                if (reawrd.data.silver_ != 0)
                {
                    rewardItemList.Add(new RewardListItemData((int)REWARD_LIST_TYPE.REWARD_SILVER, "x " + reawrd.data.silver_));
                }
                foreach (TaskRewardItemHelper rewardItem in reawrd.items_)
                {
                    // Items with no config entry are dropped rather than shown without a name.
                    ItemCfgDataHelper itemCfgHelper = ItemCfgHelper.Instance.Get(rewardItem.rewardItem.class_id_);
                    if (itemCfgHelper == null)
                    {
                        continue;
                    }
                    // The name sits between the quality colour prefix and [-], with the count
                    // appended after them.
                    rewardItemList.Add(new RewardListItemData((int)REWARD_LIST_TYPE.REWARD_ITEM, ColorCfgHelper.Instance.GetQualityColor((short)rewardItem.rewardItem.quality_) + itemCfgHelper.data.name_ + "[-] x " + rewardItem.rewardItem.count_));
                }

                // One entry goes in the middle slot and two go in the outer slots. Three or more
                // fill all slots, and any extra entries are left out. With none, the whole reward
                // area is hidden.
                switch (rewardItemList.Count)
                {
                    case 0:
                        FillData();
                        break;
                    case 1:
                        FillData(rewardItemList[0]);
                        break;
                    case 2:
                        FillData(rewardItemList[0], rewardItemList[1]);
                        break;
                    default:
                        FillData(rewardItemList[0], rewardItemList[1], rewardItemList[2]);
                        break;
                }
            }
            private void FillData(RewardListItemData data1, RewardListItemData data2, RewardListItemData data3)
            {
                ChangeRewadElementActive(true);
                _item1.ShowElement(data1);
                _item2.ShowElement(data2);
                _item3.ShowElement(data3);
            }
            /// <summary>
            /// Two entries use the first and third slots and hide the middle one.
            /// </summary>
            private void FillData(RewardListItemData data1, RewardListItemData data2)
            {
                ChangeRewadElementActive(true);
                _item1.ShowElement(data1);
                _item3.ShowElement(data2);
                _item2.HideElement();
            }
            /// <summary>
            /// A single entry goes in the middle slot, with both outer slots hidden.
            /// </summary>
            private void FillData(RewardListItemData data1)
            {
                ChangeRewadElementActive(true);
                _item2.ShowElement(data1);
                _item1.HideElement();
                _item3.HideElement();
            }
            private void FillData()
            {
                ChangeRewadElementActive(false);
            }
            /// <summary>
            /// SetActive is only called when the state actually changes.
            /// </summary>
            private void ChangeRewadElementActive(bool active)
            {
                if (_parent.activeSelf != active)
                {
                    _parent.SetActive(active);
                }
            }
        }
        [SerializeField]
        private RewardElement _rewardElement = null;

        [System.Serializable]
        [HideInInspector]
        private sealed class StatusElement
        {
            [SerializeField]
            private GameObject _receive_btn = null;
            [SerializeField]
            private GameObject _move_btn = null;
            [SerializeField]
            private GameObject _complete_icon = null;
            [SerializeField]
            private GameObject _running_icon = null;

            /// <summary>
            /// HideAll runs first so whatever this reused row showed for its previous task is
            /// cleared, and then exactly one of the four objects is made active. Any state other
            /// than COMPLETE or CAN_RECEIVE counts as in progress. In that case canFindWay picks
            /// the move button over the plain running icon.
            /// </summary>
            public void ShowStatusElement(sbyte type, bool canFindWay)
            {
                HideAll();

                if (type == (sbyte)DAILY_ITEM_STATUS.COMPLETE)
                {
                    _complete_icon.SetActive(true);
                }
                else if (type == (sbyte)DAILY_ITEM_STATUS.CAN_RECEIVE)
                {
                    _receive_btn.SetActive(true);
                }
                else
                {
                    if (canFindWay)
                    {
                        _move_btn.SetActive(true);
                    }
                    else
                    {
                        _running_icon.SetActive(true);
                    }
                }
            }
            private void HideAll()
            {
                if (_receive_btn.activeSelf)
                {
                    _receive_btn.SetActive(false);
                }
                if (_move_btn.activeSelf)
                {
                    _move_btn.SetActive(false);
                }
                if (_complete_icon.activeSelf)
                {
                    _complete_icon.SetActive(false);
                }
                if (_running_icon.activeSelf)
                {
                    _running_icon.SetActive(false);
                }
            }

            /// <summary>
            /// Returns the transform of the active clickable button, checking receive first and
            /// then move, for guide lookups. A finished row, or an in-progress row without a move
            /// button, gives null.
            /// </summary>
            public Transform GetButtonTransform()
            {
                if (_receive_btn.activeSelf)
                {
                    return _receive_btn.transform;
                }
                else if (_move_btn.activeSelf)
                {
                    return _move_btn.transform;
                }
                return null;
            }
        }
        [SerializeField]
        private StatusElement _statusElement = null;
        /// <summary>
        /// Public so the owning list can match cells to task ids when searching for a guide target.
        /// It is null while the row is blank.
        /// </summary>
        [HideInInspector]
        public TaskListData _curData = null;

        /// <summary>
        /// _curData must be set before the status element is filled, because CanFindway reads it to
        /// choose between the move button and the running icon. Sub-elements left unassigned in the
        /// inspector are skipped.
        /// </summary>
        public void FillData(TaskListData data)
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }

            _curData = data;

            if (_iconElement != null)
            {
                _iconElement.ShowIconElement(data);
            }
            if (_infoElement != null)
            {
                _infoElement.ShowInfoElement(data);
            }
            if (_rewardElement != null)
            {
                _rewardElement.ShowRewardElement(data.data_.rewards);
            }
            if (_statusElement != null)
            {
                _statusElement.ShowStatusElement(data.state_, CanFindway());
            }
        }
        /// <summary>
        /// Blank form used for padding rows: the row is hidden and its data cleared, so a later
        /// receive click sends nothing and a move click finds no data to act on.
        /// </summary>
        public void FillData()
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }

            _curData = null;
        }

        /// <summary>
        /// Raises the daily-task deliver event with this row's task id. A row without data, or with
        /// task id 0, sends nothing.
        /// </summary>
        void OnDailyReceiveButtonClick(UIEventDispatcher sender)
        {
            if(_curData == null)
            {
                return;
            }
            if(_curData.data_.data.id_ == 0)
            {
                return;
            }

            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.DELIVER_DAILY_TASK, _curData.data_.data.id_);
        }
        /// <summary>
        /// Runs the task's stored events with fresh EventParams, but only when CanFindway finds
        /// both the row data and those events present.
        /// </summary>
        void OnDailyMoveToButtonClick(UIEventDispatcher sender)
        {
            if(!CanFindway())
            {
                return;
            }
            _curData.data_.obtioned.events.Execute(new EventParams());
        }

        /// <summary>
        /// True only when the row has data and its obtioned.events is not null. The same test
        /// decides whether the move button is shown.
        /// </summary>
        private bool CanFindway()
        {
            if(_curData == null)
            {
                return false;
            }
            if(_curData.data_.obtioned.events == null)
            {
                return false;
            }
            return true ;
        }

        public Transform GetGuideElement()
        {
            return _statusElement.GetButtonTransform();
        }
    }
}
