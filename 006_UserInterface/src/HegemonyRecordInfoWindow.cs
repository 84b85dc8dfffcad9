/*
 * Shows a running server clock and a summary of the local player's hegemony battle spoils. About
 * once a second, OnLateUpdate rebuilds the clock text from the login time plus the real time
 * elapsed since the local login. OnPreShow totals each spoil kind over all battle records, adding
 * for records of type 0 and subtracting for any other type. It writes those totals into the
 * container's labels, requests three item icons named by the hegemony config, and then starts the
 * load.
 */
using CoreSystem.Basis;
using System;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Data;
using UserInterface.Controls;
using GameObj.Configs;
using GameObj.Assistant;
using GameObj;
using GameObj.Components;
using CoreSystem.Assistant;
using UnityEngine;
using GameData.DataDefs;

[AddComponentMenu("SylaNo/UIWindows/HegemonyRecordInfoWindow")]
public class HegemonyRecordInfoWindow : UIWindow
{    
    public GameObject label_container = null;
    public UILabel time_label = null;

    public UITexture _res1 = null;
    public UITexture _res2 = null;
    public UITexture _res3 = null;
    string iconPath = "Textures/UI/Icon/";

    /// <summary>
    /// Seconds accumulated since the clock label was last rewritten. It is reset to zero after each
    /// rewrite, so the text changes about once per second whatever the frame rate.
    /// </summary>
    float elapse_t = 0.0f;
    protected override void OnLateUpdate()
    {
        elapse_t += Time.deltaTime;
        if (elapse_t >= 1.0f)
        {
            // The server seconds are shifted by 8 * 3600 and then added to a 1970-01-01 base that
            // has been passed through ToLocalTime; the date fields of that result are what gets
            // printed.
            long ServerTime = GetServerTime();
            long timeZone = 8 * 3600;
            ServerTime += timeZone;
            DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);
            dtStart = dtStart.ToLocalTime();
            System.DateTime time = dtStart.AddSeconds(ServerTime);
            int YEAR = time.Year;
            int MON = time.Month;
            int day = time.Day;
            int hour = time.Hour;
            int min = time.Minute;
            int sec = time.Second;
            string TipOne = "";
            string TipTwo = "";
            string TipThree = "";
            string TipFor = "";
            string TipFive = "";
            string TipSex = "";
            // Each field below 10 gets a leading zero, so month 3 becomes "03"; the year is
            // printed as it is.
            if(MON < 10)
            {
                TipTwo = "0" + MON;
            }
            else
            {
                TipTwo = MON.ToString();
            }
            if (day < 10)
            {
                TipThree = "0" + day;
            }
            else
            {
                TipThree = day.ToString();
            }
            if (hour < 10)
            {
                TipFor = "0" + hour;
            }
            else
            {
                TipFor = hour.ToString();
            }
            if (min < 10)
            {
                TipFive = "0" + min;
            }
            else
            {
                TipFive = min.ToString();
            }
            if (sec < 10)
            {
                TipSex = "0" + sec;
            }
            else
            {
                TipSex = sec.ToString();
            }
            TipOne = YEAR.ToString();
            // The result has the form year-month-day, two spaces, then hour:minute:second, with
            // every part except the year two digits wide.
            time_label.text = TipOne + "-" + TipTwo + "-" + TipThree + "  " + TipFor + ":" + TipFive + ":" + TipSex;
            elapse_t = 0.0f;
        }
        base.OnLateUpdate();
    }

    /// <summary>
    /// Estimates server time as the player's login time plus the Time.realtimeSinceStartup elapsed
    /// since LocalLoginTime. Convert.ToInt64 rounds the float difference to the nearest whole
    /// second rather than truncating it. A local player must exist.
    /// </summary>
    private long GetServerTime()
    {
        LocalPlayer _player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
        return _player.GetLoginTime() + Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
    }

    /// <summary>
    /// Formats a count of seconds as HH:MM:SS, and zero or a negative value gives "00:00:00". Hours
    /// are not wrapped at 24, so they can run past two digits. Example: 3725 gives 1 hour, (3725 %
    /// 3600) / 60 = 2 minutes and 5 seconds, so "01:02:05".
    /// </summary>
    private string ConvertTimeFormatCustom(long t)
    {
        if (t <= 0)
            return "00:00:00";

        string xfd = "";
        long hour = t / 3600;
        if (hour < 10)
            xfd += "0" + hour;
        else
            xfd += "" + hour;

        xfd += ":";

        long mins = (t % 3600) / 60;
        if (mins < 10)
            xfd += "0" + mins;
        else
            xfd += "" + mins;

        xfd += ":";

        long sece = ((t % 3600) % 60);
        if (sece < 10)
            xfd += "0" + sece;
        else
            xfd += "" + sece;

        return xfd;
    }

    protected override void OnPreShow()
    {
        // Labels come in GetComponentsInChildren order, inactive ones included. At least five must
        // exist, because indices 0 to 4 are written below.
        UILabel[] list = label_container.GetComponentsInChildren<UILabel>(true);
        HegemonyData HegemonyDatas = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.hegemony_data_;

        long res1 = 0;
        long res2 = 0;
        long res3 = 0;
        long res4 = 0;
        long res5 = 0;

        // Type 0 records add their spoils and every other type subtracts them, giving a net total
        // per spoil key; a key missing from a record contributes nothing. Example: a type 0 record
        // with key 0 worth 100 and a type 1 record with key 0 worth 150 leave res1 at -50.
        for (int i = 0; i < HegemonyDatas.battle_record_.Count; i++)
        {
            if(HegemonyDatas.battle_record_[i].type_ == 0)
            {
                if (HegemonyDatas.battle_record_[i].spoils_.ContainsKey((sbyte)0))
                {
                    res1 += HegemonyDatas.battle_record_[i].spoils_[(sbyte)0];
                }
                if (HegemonyDatas.battle_record_[i].spoils_.ContainsKey((sbyte)1))
                {
                    res2 += HegemonyDatas.battle_record_[i].spoils_[(sbyte)1];
                }
                if (HegemonyDatas.battle_record_[i].spoils_.ContainsKey((sbyte)2))
                {
                    res3 += HegemonyDatas.battle_record_[i].spoils_[(sbyte)2];
                }
                if (HegemonyDatas.battle_record_[i].spoils_.ContainsKey((sbyte)3))
                {
                    // Key 3 accumulates into res5 and key 4 into res4. They are written to labels
                    // 3 and 4 respectively, so each label index still matches its spoil key.
                    res5 += HegemonyDatas.battle_record_[i].spoils_[(sbyte)3];
                }
                if (HegemonyDatas.battle_record_[i].spoils_.ContainsKey((sbyte)4))
                {
                    res4 += HegemonyDatas.battle_record_[i].spoils_[(sbyte)4];
                }               
            }
            else
            {
                if (HegemonyDatas.battle_record_[i].spoils_.ContainsKey((sbyte)0))
                {
                    res1 -= HegemonyDatas.battle_record_[i].spoils_[(sbyte)0];
                }
                if (HegemonyDatas.battle_record_[i].spoils_.ContainsKey((sbyte)1))
                {
                    res2 -= HegemonyDatas.battle_record_[i].spoils_[(sbyte)1];
                }
                if (HegemonyDatas.battle_record_[i].spoils_.ContainsKey((sbyte)2))
                {
                    res3 -= HegemonyDatas.battle_record_[i].spoils_[(sbyte)2];
                }
                if (HegemonyDatas.battle_record_[i].spoils_.ContainsKey((sbyte)3))
                {
                    res5 -= HegemonyDatas.battle_record_[i].spoils_[(sbyte)3];
                }
                if (HegemonyDatas.battle_record_[i].spoils_.ContainsKey((sbyte)4))
                {
                    res4 -= HegemonyDatas.battle_record_[i].spoils_[(sbyte)4];
                }
            }
           
        }

        // A negative net is wrapped in [ff0000] ... [-] color markup so it shows in red; zero and
        // positive values are written plain.
        if (res1 >= 0)
        {
            list[0].text = res1.ToString();
        }
        else
        {
            list[0].text = "[ff0000]" + res1.ToString() + "[-]";
        }
        if (res2 >= 0)
        {
            list[1].text = res2.ToString();
        }
        else
        {
            list[1].text = "[ff0000]" + res2.ToString() + "[-]";
        }
        if (res3 >= 0)
        {
            list[2].text = res3.ToString();
        }
        else
        {
            list[2].text = "[ff0000]" + res3.ToString() + "[-]";
        }
        if (res5 >= 0)
        {
            list[3].text = res5.ToString();
        }
        else
        {
            list[3].text = "[ff0000]" + res5.ToString() + "[-]";
        }
        if (res4 >= 0)
        {
            list[4].text = res4.ToString();
        }
        else
        {
            list[4].text = "[ff0000]" + res4.ToString() + "[-]";
        }

        sbyte xxx = 0;
        string TipA = "";
        xxx = 2;
        // Entries 2, 3 and 4 of produce_item_class_id_ supply the icons for _res1, _res2 and _res3
        // in that order. Each path is the icon folder, then the item's configured icon_id_, then a
        // .png extension.
        int item1 = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[xxx];
        ItemCfgDataHelper _ItemCfgData1 = ItemCfgHelper.Instance.Get(item1);
        TipA = iconPath + _ItemCfgData1.data.icon_id_;
        if (TipA != "")
        {
            TipA = TipA + ".png";
            RequestLoad(TipA, _res1);
        }

        sbyte yyy = 0;
        string TipB = "";
        yyy = 3;
        int item2 = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[yyy];
        ItemCfgDataHelper _ItemCfgData2 = ItemCfgHelper.Instance.Get(item2);
        TipB = iconPath + _ItemCfgData2.data.icon_id_;
        if (TipB != "")
        {
            TipB = TipB + ".png";
            RequestLoad(TipB, _res2);
        }

        sbyte zzz = 0;
        string TipC = "";
        zzz = 4;
        int item3 = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[zzz];
        ItemCfgDataHelper _ItemCfgData3 = ItemCfgHelper.Instance.Get(item3);
        TipC = iconPath + _ItemCfgData3.data.icon_id_;
        if (TipC != "")
        {
            TipC = TipC + ".png";
            RequestLoad(TipC, _res3);
        }

        // BeginLoad is called once, after all three icons have been requested and before the base
        // OnPreShow runs.
        BeginLoad();

        base.OnPreShow();
    }
}
