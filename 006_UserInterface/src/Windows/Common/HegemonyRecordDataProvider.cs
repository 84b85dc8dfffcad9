/*
 * Fills one row of the local player's hegemony battle record list with a timestamp, a line naming
 * the other player, five spoils amounts and three resource icons. The time comes from
 * HegemonyRecordTemplate._list. The opponent, record type and spoils come from the player's
 * hegemony_data_.battle_record_, and both lists are read at the row's index. The two record types
 * differ in wording, in whether amounts are shown red with a minus sign, and in whether _btn_1 is
 * enabled. Icon textures are requested from HegemonyWindow, and loading starts once all three
 * requests are made.
 */
using System;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using GameObj;
using GameObj.Configs;

namespace UserInterface.Windows.Common
{
    class HegemonyRecordDataProvider : UIListViewItem
    {
        /// <summary>
        /// Its child UILabels, taken in hierarchy order, receive the five spoils amounts, so the
        /// container must hold at least five of them.
        /// </summary>
        public GameObject labelContainer = null;      //记录文本
        public UILabel desc_label = null;
        /// <summary>
        /// res_1 to res_3 receive the icons of the items configured under produce_item_class_id_
        /// keys 2, 3 and 4 respectively.
        /// </summary>
        public UITexture res_1 = null;
        public UITexture res_2 = null;
        public UITexture res_3 = null;
        /// <summary>
        /// Enabled only for records whose type_ is not 0.
        /// </summary>
        public UIButtonControl _btn_1 = null; 

        /// <summary>
        /// Set from the record's target_guid_ on each bind, so it holds the opponent of the row
        /// bound last.
        /// </summary>
        [HideInInspector]
        public long playerID = 0;   //ID

        /// <summary>
        /// The full icon path is this prefix, then the item's icon_id_, then ".png".
        /// </summary>
        private string iconPath = "Textures/UI/Icon/";

        public override void Initialize(UIListView listView, GameObject go)
        {
        }

        /// <summary>
        /// When go is null this does nothing and still returns true. Otherwise index must be valid
        /// in both HegemonyRecordTemplate._list and battle_record_.
        /// </summary>
        public override bool BindData(GameObject go, int index)
        {
            if (go != null)
            {

                // Passing true includes inactive labels, so hidden labels still count toward the
                // five indexed below.
                UILabel[] labels = labelContainer.GetComponentsInChildren<UILabel>(true);

                // The local player's hegemony data supplies every record field except the time.
                HegemonyData self_hegemony_data = global::UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.hegemony_data_; //玩家霸业数据

                //时间处理
                DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);    //1970年1月1日 00:00:00
                dtStart = dtStart.ToLocalTime();
                // time_ is taken as seconds since the Unix epoch. With the eight-hour shift below,
                // a time_ of 3600 is shown as 1970-01-01 09:00:00.
                dtStart = dtStart.AddSeconds(HegemonyRecordTemplate._list[index].time_);
                // Shown in the server's time zone, eight hours on, as HegemonyRecordInfoWindow does.
                dtStart = dtStart.AddHours(8);

                // The opponent's id is kept on the item, replacing the value from any earlier
                // bind.
                playerID = self_hegemony_data.battle_record_[index].target_guid_;

                int year = dtStart.Year;
                int month;
                int day;
                int hour;
                int minute;
                int second;

                string year_str = "";
                string month_str = "";
                string day_str = "";
                string hour_str = "";
                string minute_str = "";
                string second_str = "";

                // Each field below 10 gets a leading zero, so the stamp keeps a fixed width: month
                // 3 becomes "03", while 12 stays "12". The year is written as is.
                if (dtStart.Month < 10)
                {
                    month = dtStart.Month;
                    month_str = "0" + month.ToString();
                }
                else
                {
                    month_str = dtStart.Month.ToString();
                }
                if (dtStart.Day < 10)
                {
                    day = dtStart.Day;
                    day_str = "0" + day.ToString();
                }
                else
                {
                    day_str = dtStart.Day.ToString();
                }
                if (dtStart.Hour < 10)
                {
                    hour = dtStart.Hour;
                    hour_str = "0" + hour.ToString();
                }
                else
                {
                    hour_str = dtStart.Hour.ToString();
                }
                if (dtStart.Minute < 10)
                {
                    minute = dtStart.Minute;
                    minute_str = "0" + minute.ToString();
                }
                else
                {
                    minute_str = dtStart.Minute.ToString();
                }
                if (dtStart.Second < 10)
                {
                    second = dtStart.Second;
                    second_str = "0" + second.ToString();
                }
                else
                {
                    second_str = dtStart.Second.ToString();
                }

                year_str = year.ToString();

                // Any type_ other than 0 falls to the else branch, which words the record as the
                // local player having been robbed.
                if (self_hegemony_data.battle_record_[index].type_ == 0)     //自己攻击其他人
                {
                    // The target's name is wrapped in green colour markup, closed by [-], after a
                    // fixed run of spaces.
                    desc_label.text = year_str + "-" + month_str + "-" + day_str + "  " + hour_str + ":" + minute_str + ":" + second_str
                + "         你抢夺了[00ff00]" + self_hegemony_data.battle_record_[index].target_name_ + "[-]";

                    // Spoils are looked up by sbyte keys 0 to 4, which match labels 0 to 4. A
                    // missing key shows "0" instead of throwing.
                    if (self_hegemony_data.battle_record_[index].spoils_.ContainsKey((sbyte)0))
                    {
                        labels[0].text = self_hegemony_data.battle_record_[index].spoils_[(sbyte)0].ToString();
                    }
                    else
                    {
                        labels[0].text = "0";
                    }
                    if (self_hegemony_data.battle_record_[index].spoils_.ContainsKey((sbyte)1))
                    {
                        labels[1].text = self_hegemony_data.battle_record_[index].spoils_[(sbyte)1].ToString();
                    }
                    else
                    {
                        labels[1].text = "0";
                    }
                    if (self_hegemony_data.battle_record_[index].spoils_.ContainsKey((sbyte)2))
                    {
                        labels[2].text = self_hegemony_data.battle_record_[index].spoils_[(sbyte)2].ToString();
                    }
                    else
                    {
                        labels[2].text = "0";
                    }
                    if (self_hegemony_data.battle_record_[index].spoils_.ContainsKey((sbyte)3))
                    {
                        labels[3].text = self_hegemony_data.battle_record_[index].spoils_[(sbyte)3].ToString();
                    }
                    else
                    {
                        labels[3].text = "0";
                    }
                    if (self_hegemony_data.battle_record_[index].spoils_.ContainsKey((sbyte)4))
                    {
                        labels[4].text = self_hegemony_data.battle_record_[index].spoils_[(sbyte)4].ToString();
                    }
                    else
                    {
                        labels[4].text = "0";
                    }
                    // Records of this type leave the detail button disabled.
                    _btn_1.Disabled = true; //无详细信息按钮
                }
                else 
                {
                    // Same stamp and green name as above, with the wording reversed to say the
                    // local player was robbed by the target.
                    desc_label.text = year_str + "-" + month_str + "-" + day_str + "  " + hour_str + ":" + minute_str + ":" + second_str + "         你被[00ff00]" 
                        + self_hegemony_data.battle_record_[index].target_name_ + "[-]抢夺了";

                    // Losses get a leading minus inside red markup. A missing key still shows a
                    // red 0, without the minus.
                    if (self_hegemony_data.battle_record_[index].spoils_.ContainsKey((sbyte)0))
                    {
                        labels[0].text = "[ff0000]-" + self_hegemony_data.battle_record_[index].spoils_[(sbyte)0].ToString() + "[-]";
                    }
                    else
                    {
                        labels[0].text = "[ff0000]0[-]";
                    }
                    if (self_hegemony_data.battle_record_[index].spoils_.ContainsKey((sbyte)1))
                    {
                        labels[1].text = "[ff0000]-" + self_hegemony_data.battle_record_[index].spoils_[(sbyte)1].ToString() + "[-]";
                    }
                    else
                    {
                        labels[1].text = "[ff0000]0[-]";
                    }
                    if (self_hegemony_data.battle_record_[index].spoils_.ContainsKey((sbyte)2))
                    {
                        labels[2].text = "[ff0000]-" + self_hegemony_data.battle_record_[index].spoils_[(sbyte)2].ToString() + "[-]";
                    }
                    else
                    {
                        labels[2].text = "[ff0000]0[-]";
                    }
                    if (self_hegemony_data.battle_record_[index].spoils_.ContainsKey((sbyte)3))
                    {
                        labels[3].text = "[ff0000]-" + self_hegemony_data.battle_record_[index].spoils_[(sbyte)3].ToString() + "[-]";
                    }
                    else
                    {
                        labels[3].text = "[ff0000]0[-]";
                    }
                    if (self_hegemony_data.battle_record_[index].spoils_.ContainsKey((sbyte)4))
                    {
                        labels[4].text = "[ff0000]-" + self_hegemony_data.battle_record_[index].spoils_[(sbyte)4].ToString() + "[-]";
                    }
                    else
                    {
                        labels[4].text = "[ff0000]0[-]";
                    }
                    // The flag is written on both branches, so each bind overwrites whatever an
                    // earlier bind left.
                    _btn_1.Disabled = false;
                }

                //加载图片
                //金
                var in_item1 = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[(sbyte)(2)];    //金ID
                // The item id under key 2 is resolved through the item config. If no entry is
                // found, no icon is requested and res_1 is left untouched.
                ItemCfgDataHelper item1 = ItemCfgHelper.Instance.Get(in_item1);
                if (item1 != null)
                {
                    // For an icon_id_ of 12 the path becomes "Textures/UI/Icon/12.png".
                    var iconName = iconPath + item1.data.icon_id_;
                    iconName += ".png";
                    UIManager.Window<HegemonyWindow>().RequestLoad(iconName, res_1);
                }
                //铁
                var in_item2 = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[(sbyte)3];    //铁ID
                // Same steps for the item under key 3, loaded into res_2.
                ItemCfgDataHelper item2 = ItemCfgHelper.Instance.Get(in_item2);
                if (item2 != null)
                {
                    var iconName = iconPath + item2.data.icon_id_;
                    iconName += ".png";
                    UIManager.Window<HegemonyWindow>().RequestLoad(iconName, res_2);
                }
                //石
                var in_item3 = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[(sbyte)4];    //石ID
                // Same steps for the item under key 4, loaded into res_3.
                ItemCfgDataHelper item3 = ItemCfgHelper.Instance.Get(in_item3);
                if (item3 != null)
                {
                    var iconName = iconPath + item3.data.icon_id_;
                    iconName += ".png";
                    UIManager.Window<HegemonyWindow>().RequestLoad(iconName, res_3);
                }
                // Called once after the requests above, even when none was made because all three
                // config lookups failed.
                UIManager.Window<HegemonyWindow>().BeginLoad();
            }
            // Returns true in every case, including when go is null.
            return true;
        }

    }
}
