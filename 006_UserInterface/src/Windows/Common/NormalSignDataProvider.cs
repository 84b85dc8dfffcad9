/*
 * Renders one day of the monthly sign-in reward list and turns a tap on that day into a sign-up
 * request. BindData and ClickItem both build the same ordered list. They take the current local
 * month from the estimated server time, read that month's reward map from the sign activity
 * config, and copy its values out in iteration order, so a row index picks the same entry in both.
 * The player's ActivityStatus for the sign activity decides which rows are masked as done, which
 * row is highlighted, and whether a click is passed on.
 */
using System;
using CoreSystem.Basis;
using GameObj.Configs;
using GameObj;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using System.Collections.Generic;
using UserInterface.Windows.Common;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// 签到3 ListView 数据提供者
    /// </summary>
    public class NormalSignDataProvider : UIListViewItem
    {
        /// <summary>
        /// The first UIGridItem under this grid, inactive children included, shows the reward icon
        /// and holds the click slot.
        /// </summary>
        public GameObject _cur_grid = null;

        public UILabel _num = null;

        public GameObject _mask = null;

        public UILabel _name = null;

        /// <summary>
        /// Slot value given in Initialize; BindData later replaces the slot with the row index.
        /// </summary>
        [HideInInspector]
        public int _click_index = 0;

        /// <summary>
        /// Handles a click on the reward icon and treats index as the row position in the month's
        /// reward list. SIGNUP is raised only when two things hold. The player's daily charge must
        /// reach the row's need_day_charge_. The row must be the next one to sign: index equal to
        /// done_count_, or index 0 when the player has no status yet. Example: with done_count_ 3,
        /// only index 3 is accepted.
        /// </summary>
        private void ClickItem(int index)
        {
            List<ActivitySignCountData> allSignData = new List<ActivitySignCountData>();
            // The Unix epoch is converted to local time and then moved forward by the server
            // seconds, which gives the current local date. Only its Month (1–12) is used, as the
            // key into sign_reward_.
            System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            //当地时区时间 
            dt = dt.ToLocalTime();
            System.DateTime currDt = dt.AddSeconds(GetServerTime());
            ActivitySignData actData = ActivityCfgDataHelp.GetSignData(ActivityCfgHelper.Instance.activitys[((short)(ActivityCfgHelper.Index.ACTIVITY_SIGN))].data);
            Map<sbyte, ActivitySignCountData> dataMap = actData.sign_reward_[(sbyte)(currDt.Month)];
            dataMap.Begin();
            while (dataMap.Next())
            {
                allSignData.Add(dataMap.Value);
            }
            // Throws if index is not below the number of rewards configured for the month.
            ActivitySignCountData data = allSignData[index];

            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (player.FullPlayerData.daily_charge_ < data.need_day_charge_)
            {
                return;
            }

            ActivityInfo dataProvider = DataProvider.ActivityPlayerData;
            ActivityStatus status = null;
            dataProvider.activity_info.TryGetValue((short)(ActivityCfgHelper.Index.ACTIVITY_SIGN), out status);
            if (status != null)
            {
                if (index == status.done_count_)
                {
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SIGNUP, new object[] { });
                }
            }
            else 
            {
                if (index == 0)
                {
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SIGNUP, new object[] { });
                }
            }
        }

        /// <summary>
        /// Estimates server time as the player's login time plus the real seconds passed since the
        /// local login moment, rounded by Convert.ToInt64. Example: login time 1000,
        /// realtimeSinceStartup 130.6 and LocalLoginTime 100 give 1000 + 31 = 1031.
        /// </summary>
        private long GetServerTime()
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            return player.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
        }

        public override void Initialize(UIListView listView, GameObject go)
        {
            // Hooks the click handler once per item; the slot set here is replaced on every
            // BindData.
            _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].Solt = _click_index;
            _click_index++;
            _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].onClickEvent += new Param1Handler<int>(ClickItem);
        }

        public override bool BindData(GameObject go, int index)
        {
            // An inactive row is reported as bound and its contents are left as they are.
            if (go.activeSelf == false) return true;
            _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].Solt = index;
            ActivitySignData actData = ActivityCfgDataHelp.GetSignData(ActivityCfgHelper.Instance.activitys[((short)(ActivityCfgHelper.Index.ACTIVITY_SIGN))].data);
            List<ActivitySignCountData> allSignData = new List<ActivitySignCountData>();

            // Mask and highlight are reset first, so state from an earlier bind is not carried
            // over to this index.
            _mask.SetActive(false);
            _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowEffect(false);
            System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            //当地时区时间 
            dt = dt.ToLocalTime();
            System.DateTime currDt = dt.AddSeconds(GetServerTime());
            Map<sbyte, ActivitySignCountData> dataMap = actData.sign_reward_[(sbyte)(currDt.Month)];
            dataMap.Begin();
            while (dataMap.Next())
            {
                allSignData.Add(dataMap.Value);
            }
            _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].SetWindow(UIManager.Window<SignDayWindow>());
            _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowName(false);
            // Only the first reward item of the day is shown. Non-servant rewards look up the item
            // config: equipment is built at its default quality, item_type_ 0 as a single item,
            // and talents through the talent helper. Other types, or a missing config, leave the
            // icon and name from the previous bind.
            if (allSignData[index].reward_items_[0].item_type_ != (int)(ActivityCfgDataHelp.ActivityRewardType.SERVANT_TYPE))
            {
                ItemCfgDataHelper tmp = ItemCfgHelper.Instance.Get(allSignData[index].reward_items_[0].class_id_);
                if (tmp != null)
                {
                    if (tmp.data.item_type_ == (int)GameObj.EItemType.Type_Equip)
                    {
                        ItemDataBase icon = GameObj.Assistant.ItemFactory.CreateEquip(allSignData[index].reward_items_[0].class_id_, tmp.equipData.default_quality_);
                        _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowItemInfo(icon, (int)ItemCount.Mask);
                        _name.text = ColorCfgHelper.Instance.GetQualityColor((short)(tmp.equipData.default_quality_)) + tmp.data.name_;
                    }
                    else if (tmp.data.item_type_ == 0)
                    {
                        ItemDataBase icon = GameObj.Assistant.ItemFactory.CreateItem(allSignData[index].reward_items_[0].class_id_, 1, tmp.data.quality_);
                        _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowItemInfo(icon, (int)ItemCount.Mask);
                        _name.text = ColorCfgHelper.Instance.GetQualityColor((short)(tmp.data.quality_)) + tmp.data.name_;
                    }
                    else if (tmp.data.item_type_ == (int)GameObj.EItemType.Type_Talent)
                    {
                        ItemDataBase itemBase = TalentCfgHelper.Instance.CreateTalentItemData(allSignData[index].reward_items_[0].class_id_, (short)(tmp.data.quality_));
                        _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowTalentInfo(itemBase, 0);
                        _name.text = ColorCfgHelper.Instance.GetQualityColor((short)(tmp.data.quality_)) + tmp.data.name_;
                    }
                }
            }
            else
            {
                // Servant rewards are read from the servant attribute config, keyed by the class
                // id cast to short.
                ServantItemData data = new ServantItemData();
                ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg((short)(allSignData[index].reward_items_[0].class_id_));
                data.class_id_ = (short)(allSignData[index].reward_items_[0].class_id_);
                _name.text = ColorCfgHelper.Instance.GetQualityColor((short)(cfg.quality_)) + cfg.name_;
                _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantInfo(data, 0);
            }
            // The count label uses inline colour markup that is closed by [-].
            _num.text = "数量：[fffeac]" + allSignData[index].reward_items_[0].count_.ToString() + "[-]";
            ActivityInfo dataProvider = DataProvider.ActivityPlayerData;
            ActivityStatus status = null;
            dataProvider.activity_info.TryGetValue((short)(ActivityCfgHelper.Index.ACTIVITY_SIGN), out status);
            // Days before done_count_ are masked as signed. The day at done_count_ is highlighted
            // unless cur_count_ is 1, the same test that CheckTag in SignDayWindow uses. Example:
            // done_count_ 2 masks rows 0 and 1 and may highlight row 2.
            if (status != null)
            {
                if (status.done_count_ > index)
                {
                    _mask.gameObject.SetActive(true);
                }
                if (status.done_count_ == index)
                {
                    if (status.cur_count_ != 1)
                    {
                        _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowEffect(true);
                    }
                    else
                    {
                        _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowEffect(false);
                    }
                }
            }
            else 
            {
                // No status is treated as zero days signed, so only the first day is highlighted.
                if (index == 0)
                {
                    _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowEffect(true);
                }
                else 
                {
                    _cur_grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowEffect(false);
                }
            }

            return true;
        }
    }
}
