/*
 * Popup that lists the items inside a gift. It is opened with the gift's item data, a button mode
 * and, in the reward mode, a day value. OnRefresh reads these from requestDataArray, titles the
 * window with the gift's coloured name, takes the item list from gift config, shows the buttons
 * for the mode and sizes the list view; the list then calls FillData for each cell. The buttons
 * raise USE_GILF with the gift guid or GETREWARD_ACTIVITY with curDay, and the close handler
 * resets the activity window's gift box when that window is open.
 */
using CoreSystem.Basis;
using GameObj;
using GameObj.Configs;
using System;
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/GiftPopUpWindow")]
    public class GiftPopUpWindow : UIWindow
    {
        [SerializeField]
        UILabel mNameLabel = null;
        [SerializeField]
        UIListView mListView = null;

        [SerializeField]
        GameObject mUserButton = null;
        [SerializeField]
        GameObject mCloseButton = null;
        [SerializeField]
        GameObject mGetButton = null;

        /// <summary>
        /// Button modes passed in requestDataArray[1]; they decide which of the three buttons
        /// OnRefresh shows.
        /// </summary>
        public static sbyte BUTTON_USER = 0;
        public static sbyte BUTTON_CLOSE = 1;
        public static sbyte BUTTON_GET = 2;

        private ItemDataBase mGiftData = null;
        private sbyte mButtonType = BUTTON_CLOSE;
        private List<GiftItem> mItemList = new List<GiftItem>();
        /// <summary>
        /// Set only in the BUTTON_GET mode, from requestDataArray[2]; otherwise it keeps its
        /// earlier value.
        /// </summary>
        short curDay = 0;



        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            InitializeListView();
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // requestDataArray must hold the gift item data at index 0 and the mode as a boxed
            // sbyte at index 1; unboxing any other type throws.
            mGiftData = requestDataArray[0] as ItemDataBase;
            mButtonType = (sbyte)requestDataArray[1];
            GiftCfgData giftData = GameObj.Configs.GiftCfgHelper.Instance.Get(mGiftData.class_id_);
            GameObj.Configs.ItemCfgDataHelper itemData = GameObj.Configs.ItemCfgHelper.Instance.Get(mGiftData.class_id_);
            mNameLabel.text = GameObj.Configs.ColorCfgHelper.Instance.GetQualityColor((short)itemData.data.quality_) + itemData.data.name_ + "[-]";
            // The list is taken straight from the gift config, and FillData indexes into it.
            mItemList = giftData.item_list;

            if (mButtonType == BUTTON_CLOSE)
            {
                if (mCloseButton.activeSelf != true) mCloseButton.SetActive(true);
                if (mUserButton.activeSelf == true) mUserButton.SetActive(false);
                mGetButton.SetActive(false);
            }
            else if (mButtonType == BUTTON_USER)
            {
                if (mCloseButton.activeSelf == true) mCloseButton.SetActive(false);
                mGetButton.SetActive(false);
                LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                // The use button appears only if the local player can use this gift; otherwise the
                // close button is shown in its place.
                if (player.CheckUseItem((sbyte)ItemTypeFlag.ItemTypeNormal, mGiftData.guid_))
                {
                    if (mUserButton.activeSelf != true) mUserButton.SetActive(true);
                }
                else
                {
                    if (mUserButton.activeSelf == true) mUserButton.SetActive(false);
                    mCloseButton.SetActive(true);
                }
            }
            else if (mButtonType == BUTTON_GET)
            {
                mCloseButton.SetActive(false);
                mUserButton.SetActive(false);
                mGetButton.SetActive(true);

                // In this mode index 2 must hold a boxed short.
                curDay = (short)requestDataArray[2];
            }
            // Rounds the cell count up to a whole multiple of rows so the grid is padded with
            // empty cells, and an empty list still gets one row. Example: 7 items and 3 rows give
            // (7/3+1)*3 = 9 cells, two of them empty; 0 items give 3.
            int n = 0;
            if (mItemList.Count % mListView.rows != 0)
            {
                n = (mItemList.Count / mListView.rows + 1) * mListView.rows;
            }
            else
            {
                n = mItemList.Count;
                if (n == 0) n = mListView.rows;
            }

            mListView.Refresh(0, n);
            base.OnRefresh();
        }


        private void InitializeListView()
        {
            if (mListView != null)
            {
                mListView.dataBinder += FillData;
            }
        }

        /// <summary>
        /// Indexes past the end of the item list get the empty overload; every cell reports
        /// success.
        /// </summary>
        private bool FillData(UIListView sender, GameObject go, int index)
        {
            GiftPopUpListItemTemplete goView = go.GetComponent<GiftPopUpListItemTemplete>();

            if (index < mItemList.Count)
            {
                goView.FillItemData(this, mItemList[index]);
            }
            else
            {
                goView.FillItemData();
            }

            return true;
        }


        private void OnUserClick(UIEventDispatcher sender)
        {

            if (mGiftData == null)
            {
                return;
            }

            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.USE_GILF, mGiftData.guid_);

        }

        private void OnGetClick(UIEventDispatcher sender)
        {
            // Sends the activity reward request with the constant 3 and the day stored by
            // OnRefresh.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GETREWARD_ACTIVITY, (short)3, curDay);
        }
        
        /// <summary>
        /// Acts only when ActivityWindow is open: it rewinds the checking box's tween, swaps back
        /// to the unchecked box and clears RemarkActivityManger.isOpenGiftWindow.
        /// </summary>
        private void OnSignUpClose(UIEventDispatcher sender)
        {
            if (ActivityWindow.isOpen)
            {
                ActivityWindow window = UIManager.Window<ActivityWindow>();
                RemarkAcivityDataProvider curProvider = window.RemarkManager.curDataProvider;
                var tp = curProvider.boxChecking.GetComponent<TweenPosition>();
                tp.ResetToBeginning();
                curProvider.boxChecking.gameObject.SetActive(false);
                curProvider.boxUncheck.gameObject.SetActive(true);
                RemarkActivityManger.isOpenGiftWindow = false;
            }
        }


    }
}
