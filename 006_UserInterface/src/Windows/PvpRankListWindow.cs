/*
 * Lists the PvP ranking in a UIListView whose size is taken from RankComponent.Rank_Pvp on each
 * show; the other lifecycle overrides only forward to the base. Pressing an entry reads the
 * PvpRankDataProvider on that entry and raises a UI event carrying its player ID.
 */
using GameObj;
using GameObj.Configs;
using GameObj.Components;
using GameData;
using GameCommon;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Windows.Common;
using UnityEngine;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/PvpRankListWindow")]
    public sealed class PvpRankListWindow : UIWindow
    {
        [SerializeField]
        private UIListView listView = null;

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override void OnShutdown()
        {
            base.OnShutdown();
        }
        
        protected override void OnUpdate()
        {           
            base.OnUpdate();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
        }

        protected override void OnPreShow()
        {
            // Set before base.OnPreShow so the list matches the current ranking size every time
            // the window opens.
            listView.Count = RankComponent.Rank_Pvp.Count;
            base.OnPreShow();
        }

        private void OnPressCheck(UIEventDispatcher sender, GameObject go)
        {
            // The pressed object must carry a PvpRankDataProvider; its playerID is sent with
            // COMMIT_PVP_DETAIL_DATA.
            PvpRankDataProvider provider = go.GetComponent<PvpRankDataProvider>();

            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.COMMIT_PVP_DETAIL_DATA, provider.playerID);
        }
    }
}
