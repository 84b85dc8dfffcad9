/*
 * Data source for one notice-list row: FillData stores the title and refreshes the bindings so the
 * row shows it.
 */
using UnityEngine;
using UserInterface.Controls;
using UserInterface.Windows;
using UserInterface;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/NoticeTitleTemplete")]
    public sealed class NoticeTitleTemplete : UIDataSource
    {
        [SerializeField]
        [HideInInspector]
        protected string titleText = string.Empty;

        public void FillData(string title)
        {
            titleText = title;
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

    }
}
