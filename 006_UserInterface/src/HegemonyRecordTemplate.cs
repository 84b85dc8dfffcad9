/*
 * Feeds the hegemony battle record list. Flush copies the local player's records, orders them
 * newest first into the static _list, and sets the list view's row count. Pressing a row raises a
 * detail request with that row's player ID, and the battle-info handler opens
 * HegemonyRecordInfoWindow.
 */
using UnityEngine;
using System.Collections.Generic;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;
using UserInterface.Windows.Common;
using GameObj.Configs;
using GameData.DataDefs;

[AddComponentMenu("SylaNo/UIElement/HegemonyRecordTemplate")]
public class HegemonyRecordTemplate : UIDataSource
{
    public UIListView list_view = null;

    public static List<BattleRecord> _list = new List<BattleRecord>();

    string iconPath = "Textures/UI/Icon/";

    public HegemonyRecordTemplate()
    {
    }

    public void Init()
    {
    }

    public void Show(bool flag)
    {
        if (gameObject.activeSelf != flag) 
            gameObject.SetActive(flag);
    }

    public void Flush()
    {
        List<BattleRecord> Records = new List<BattleRecord>();
        List<BattleRecord> RecordsTemp = new List<BattleRecord>();
        Records.Clear();
        RecordsTemp.Clear();

        Records.AddRange(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.hegemony_data_.battle_record_);

        int count = Records.Count;
        // A selection sort on time_, descending. Each pass picks the record with the largest time_
        // still left, appends it and removes it from the working copy. Ties go to the earliest
        // record in list order, because only a strictly greater time_ replaces the pick. Example:
        // times 5, 9, 7 come out as 9, 7, 5.
        for (int i = 0; i < count; i++)
        {
            BattleRecord TipTemp = new BattleRecord();
            TipTemp.time_ = 0;
            for (int j = 0; j < Records.Count; j++)
            {
                if(Records[j].time_ > TipTemp.time_)
                {
                    TipTemp = Records[j];
                }
            }
            RecordsTemp.Add(TipTemp);
            Records.Remove(TipTemp);
        }
        _list = RecordsTemp;
        list_view.Count = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.hegemony_data_.battle_record_.Count;
    }

    private void OnPressCheck(UIEventDispatcher sender, GameObject go)
    {
        HegemonyRecordDataProvider data = go.GetComponent<HegemonyRecordDataProvider>();
        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.COMMIT_HEGEMONY_DETAIL_DATA, data.playerID);
    }

    private void OnPressBattleInfo(UIEventDispatcher sender)
    {
        UIManager.Show<HegemonyRecordInfoWindow>();
    }
}
