/*
 * A pop-up that lists items given as a List<ItemDataBase> in requestDataArray[0]. Each refresh
 * copies that list, sizes the list view to an even number of slots, and fills each slot through
 * the dataBinder registered at initialization. Slots past the end of the list become empty
 * placeholders.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Controls;
using UserInterface.Data;
using GameObj;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/ShowItemsPopUpWindow")]
    public class ShowItemsPopUpWindow : UIWindow
    {
        [SerializeField] private UIListView itemList = null;

        private List<ItemDataBase> items = new List<ItemDataBase>();

        public ShowItemsPopUpWindow()
        {

        }

        #region Event
        protected override bool OnInitialized()
        {
            // The binder is added once on initialization; every later list view refresh calls
            // FillData for each slot.
            itemList.dataBinder += this.FillData;
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            List<ItemDataBase> item = (List<ItemDataBase>)requestDataArray[0];
            // The list is cleared and refilled on every refresh, so items from the previous
            // opening never remain.
            if (items.Count != 0)
            {
                items.Clear();
            }
            items.AddRange(item);
            int count = 0;
            // The slot count is rounded up to an even number. For example, 5 items give 6 slots,
            // and the sixth gets a placeholder.
            if (items.Count % 2 == 0)//items的个数为偶数；
            {
                count = items.Count;
            }
            else
            {
                count = items.Count + 1;
            }
            itemList.Refresh(0,count);
            base.OnRefresh();
        }

        protected override void OnPostHide()
        {
            base.OnPostHide();
        }

        #region Private method
        private bool FillData(UIListView listview, GameObject obj, int index)
        {
            ShowItemTemplate itemData = obj.GetComponent<ShowItemTemplate>();
            // Indices past the real items pass null, which switches the template to its empty
            // view.
            if (index < items.Count)
            {
                itemData.FillData(items[index]);
            }
            else
            {
                itemData.FillData(null);
            }
            return true;
        }
        #endregion

        #endregion
    }
}
