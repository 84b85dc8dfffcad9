/*
 * Shows one achievement row: its icon, name, goal and progress text, up to three reward slots, and
 * a status widget, all filled from one TaskListData. FillData stores the row in _curData and hands
 * the data to four optional nested elements. The status element needs CanFindway, which reads
 * _curData, so the data is stored before the elements are filled. The two button handlers also act
 * on _curData: one raises a deliver event with the achievement id, and the other runs the
 * achievement's pathfinding events. The parameterless FillData hides the row and clears _curData,
 * so later clicks do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using CoreSystem.Basis;


using GameObj;
using GameObj.Configs;

using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/AchievementItemTemplate")]
    public sealed class AchievementItemTemplate : UIDataSource
    {
        /// <summary>
        /// The row last passed to FillData, or null after the hide overload; CanFindway and both
        /// click handlers return early while it is null.
        /// </summary>
        [HideInInspector] public TaskListData _curData = null;

        [Serializable, HideInInspector]
        private sealed class IconElement
        {
            [SerializeField] private UITexture _icon = null;

            /// <summary>
            /// The texture is set inside the LoadIcon callback, after data.icon_ has been loaded,
            /// rather than straight after the call.
            /// </summary>
            public void ShowIconElement(TaskListData data)
            {
                data.LoadIcon(
                    delegate()
                    {
                        _icon.mainTexture = data.icon_;
                    });
            }
        }

        [Serializable, HideInInspector]
        private sealed class InfoElement
        {
            [SerializeField] private UILabel _name_label = null;
            [SerializeField] private UILabel _desc_label = null;
            [SerializeField] private UILabel _rate_label = null;

            /// <summary>
            /// Only the first entry of target_ and of rate_ is shown; a null or empty list puts
            /// fixed fallback text in that label instead.
            /// </summary>
            public void ShowInfoElement(TaskListData data)
            {
                this._name_label.text	= data.data_.data.name_;
                if ((data.target_ != null) && data.target_.Count > 0) {
                    this._desc_label.text	= data.target_[0];
                }
                else {
                    this._desc_label.text	= "错误的目标类型";
                }

                if ((data.rate_ != null) && data.rate_.Count > 0) {
                    this._rate_label.text	= data.rate_[0];
                }
                else {
                    this._rate_label.text	= "Error 0/0";
                }
            }
        }

        [Serializable, HideInInspector]
        private sealed class RewardElement
        {
            [SerializeField] private GameObject			_parent = null;
            [SerializeField] private RewardListItemTemplate _item1 = null;
            [SerializeField] private RewardListItemTemplate _item2 = null;
            [SerializeField] private RewardListItemTemplate _item3 = null;

            /// <summary>
            /// Builds the reward list in a fixed order: exp, gold, silver (shown as coin), then
            /// each item; currency amounts of 0 are left out, e.g. exp 100 with gold 0 gives one
            /// entry "x 100".
            /// </summary>
            public void ShowRewardElement( TaskRewardHelper reawrd	)
            {
                List<RewardListItemData> list	= new List<RewardListItemData>();

                if (reawrd.data != null)
                {
                    if (reawrd.data.exp_ != 0)
                    {
                        list.Add( new RewardListItemData(RewardListItemData.type_exp, "x " + reawrd.data.exp_.ToString())	);	
                    }
                    if (reawrd.data.gold_ != 0)
                    {
                        list.Add(new RewardListItemData(RewardListItemData.type_gold, "x " + reawrd.data.gold_.ToString())	);	
                    }
                    if (reawrd.data.silver_ != 0)
                    {
                        list.Add(new RewardListItemData(RewardListItemData.type_coin, "x " + reawrd.data.silver_.ToString())	);	
                    }
                }

                if (reawrd.items_ != null)
                {
                    foreach (TaskRewardItemHelper taskItem in	reawrd.items_)
                    {
                        // Item names come from the item config; the label starts with the quality
                        // colour string and "[-]" closes that NGUI colour markup before the count.
                        ItemCfgDataHelper item_data		= ItemCfgHelper.Instance.Get( taskItem.rewardItem.class_id_	);
                        if (item_data == null)
                        {
                            // No config entry exists for this class id, so the numeric id stands
                            // in for the name.
                            list.Add(	new RewardListItemData(RewardListItemData.type_item, 
                                ColorCfgHelper.Instance.GetQualityColor( (short)taskItem.rewardItem.quality_ ) + taskItem.rewardItem.class_id_.ToString() + "[-] x "
                                + taskItem.rewardItem.count_.ToString() )	);
                        }
                        else
                        {
                            list.Add(	new RewardListItemData( RewardListItemData.type_item, ColorCfgHelper.Instance.GetQualityColor(	(short)taskItem.rewardItem.quality_ ) 
                                + item_data.data.name_ + "[-] x " + taskItem.rewardItem.count_.ToString()   )	);	
                        }
                    }
                }

                // At most three slots exist, so with four or more rewards only the first three in
                // list order are shown.
                switch (list.Count)
                {
                    case 0:
                        FillData(	);
                        break;
                    case 1:
                        FillData(list[0]	);
                        break;
                    case 2:
                        FillData(list[0], list[1]	);
                        break;
                    default:
                        FillData(list[0], list[1], list[2]	);
                        break;
                }
            }

            private void FillData(RewardListItemData data1, RewardListItemData data2,
                RewardListItemData data3)
            {
                ChangeRewadElementActive(true);
                _item1.ShowElement(data1);
                _item2.ShowElement(data2);
                _item3.ShowElement(data3);
            }

            /// <summary>
            /// Two rewards go in slots 1 and 3 and the middle slot is hidden.
            /// </summary>
            private void FillData(RewardListItemData data1, RewardListItemData data2)
            {
                ChangeRewadElementActive(true);
                _item1.ShowElement(data1);
                _item3.ShowElement(data2);
                _item2.HideElement();
            }

            /// <summary>
            /// A single reward goes in the middle slot and both outer slots are hidden.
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
            /// Calls SetActive only when the state actually changes.
            /// </summary>
            private void ChangeRewadElementActive(bool active)
            {
                if (_parent.activeSelf != active)
                    _parent.SetActive(active);
            }
        }

        [Serializable, HideInInspector]
        private sealed class StatusElement
        {
            [SerializeField] private GameObject _receive_btn = null;
            [SerializeField] private GameObject   _move_btn = null;
            [SerializeField] private GameObject _complete_icon = null;
            [SerializeField] private GameObject _running_icon = null;

            /// <summary>
            /// Returns the receive button if it is active, otherwise the move button, otherwise
            /// null, so a completed or running row has no button transform.
            /// </summary>
            public Transform GetButtonTransform()
            {
                if (_receive_btn.activeSelf)
                    return _receive_btn.transform;
                if (_move_btn.activeSelf)
                    return _move_btn.transform;
                return null;
            }

            /// <summary>
            /// HideAll runs first, so exactly one of the four widgets ends up active; any type
            /// other than -1 or 1 takes the in-progress path, which shows the move button if
            /// pathfinding is possible and the running icon if not.
            /// </summary>
            public void ShowStatusElement( sbyte type, bool canFindWay )
            {
              // -1->已完成 0->进行中 1->领奖中
                HideAll();

                if (type == -1)
                {
                    _complete_icon.SetActive(true);
                }
                else if (type == 1)
                {
                    _receive_btn.SetActive(true);
                }
                else if (canFindWay)
                {
                    _move_btn.SetActive(true);
                }
                else
                {
                    _running_icon.SetActive(true);
                }
            }

            private void HideAll()
            {
                if (_receive_btn.activeSelf)
                    _receive_btn.SetActive(false);
                if (_move_btn.activeSelf)
                    _move_btn.SetActive(false);
                if (_complete_icon.activeSelf)
                    _complete_icon.SetActive(false);
                if (_running_icon.activeSelf)
                    _running_icon.SetActive(false);
            }
        }

        [SerializeField] private IconElement   _iconElement = null;
        [SerializeField] private InfoElement   _infoElement = null;
        [SerializeField] private RewardElement _rewardElement = null;
        [SerializeField] private StatusElement _statusElement = null;

        /// <summary>
        /// The row activates itself before filling; each element is filled only if it is assigned
        /// in the inspector.
        /// </summary>
        public void FillData( TaskListData data	)
        {
            if (!this.gameObject.activeSelf)
                this.gameObject.SetActive(true);

            _curData	= data;

          // 元素属性绑定
            if (_iconElement != null)
            {
                _iconElement.ShowIconElement(data	);
            }
            if (_infoElement != null)
            {
                _infoElement.ShowInfoElement(data	);
            }
            if (_rewardElement != null)
            {
                _rewardElement.ShowRewardElement(data.data_.rewards	);
            }
            if (_statusElement != null)
            {
                _statusElement.ShowStatusElement(data.state_, CanFindway()	);
            }
        }

        /// <summary>
        /// Hides the row and clears _curData, so the button handlers stop acting on the old data.
        /// </summary>
        public void FillData()
        {
            if (this.gameObject.activeSelf)
                this.gameObject.SetActive(false);
            _curData	= null;
        }

      // 领取成就
        private void OnAchievementReceiveButtonClick(UIEventDispatcher	sender)
        {
            if (_curData == null)
                return;
            // An id of 0 is treated as no achievement, and no deliver event is raised for it.
            if (_curData.data_.data.id_ == 0)
                return;
            UiEventsDispatcher.Instance.RaiseEvent( UiEventTypes.DELIVER_ACHIEVEMENT_TASK, _curData.data_.data.id_	);
        }

      // 成就不足->前往寻路
        private void OnAchievementMoveToButtonClick(UIEventDispatcher sender)
        {
            if (!CanFindway())
                return;
            
            // CanFindway has already checked that _curData and its events are non-null, so Execute
            // receives a fresh, empty EventParams.
            _curData.data_.obtioned.events.Execute( new EventParams() );
        }

        /// <summary>
        /// True only when a row is bound and its obtioned.events is non-null; this decides both
        /// whether the move button is shown and whether a click on it runs anything.
        /// </summary>
        private bool CanFindway()
        {
            if ( _curData == null )
                return false;
            
            if ( _curData.data_.obtioned.events == null )
                return false;
            
            return true;
        }

        /// <summary>
        /// Returns the active receive or move button for guidance, or null when neither is shown;
        /// _statusElement must be assigned.
        /// </summary>
        public Transform GetGuideElement()
        {
            return _statusElement.GetButtonTransform();
        }
    }
}
