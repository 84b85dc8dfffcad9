/*
 * Binds a ranking list view to the hegemony rank data. Flush clears the static isOpen flag and
 * raises a rank-list update request with the value 20. UpdateFlush is polled later and applies the
 * rank data once isOpen has been set true elsewhere. Pressing a row raises a detail request
 * carrying that row's player ID.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;
using UserInterface.Windows.Common;
using GameObj.Configs;
using GameData.DataDefs;
using GameObj.Components;

[AddComponentMenu("SylaNo/UIElement/HegemonyRankTemplate")]
public class HegemonyRankTemplate : UIDataSource
{
    public static bool isOpen = false;        
    public UIListView list_view = null;    
    public UILabel _my_rank = null;

    public HegemonyRankTemplate()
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

    public void UpdateFlush()
    {
        
        // Acts once for each time isOpen is set, because the flag is cleared inside; later polls
        // do nothing until it is set again. An inactive window or list view defers the update and
        // leaves the flag set.
        if (isOpen == true && gameObject.activeSelf == true && list_view.gameObject.activeSelf == true)
        {
            list_view.Count = RankComponent.Rank_Hegemony.Count;
            isOpen = false;
            _my_rank.text = "我的排名 : " + RankComponent.RankNumber_Hegemony.ToString();
            _my_rank.gameObject.SetActive(false);
        }
    }

    public void Flush()
    {
        isOpen = false;
        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UPDATE_RANK_LIST, (sbyte)20);
    }

    private void OnPressCheck(UIEventDispatcher sender, GameObject go)
    {        
        HegemonyRankDataProvider data = go.GetComponent<HegemonyRankDataProvider>();
        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.COMMIT_HEGEMONY_DETAIL_DATA,data.playerID);
    }


    
}
