using GameObj.Components;
using UserInterface.Basis;
using UserInterface.Controls;
using UnityEngine;

namespace UserInterface.Windows
{
    /// <summary>
    /// The dragon tower ranking list: one DFRanKDataProvider row per entry of ActivityComponent.Rank,
    /// which the rank list message fills before opening this window.
    /// </summary>
    public sealed class DFRankListWindow : UIWindow
    {
        [SerializeField]
        private UIListView listView = null;

        protected override void OnPreShow()
        {
            listView.Count = ActivityComponent.Rank.Count;
            base.OnPreShow();
        }
    }
}
