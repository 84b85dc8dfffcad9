/*
 * Fills one cell of a shop shelf list from a CommodityCommonData entry and handles its icon and
 * buy clicks. SetItemData shows the filled layout and writes the coloured item name, an owned
 * count or bought/limit counter, the VIP requirement, the hot-sale flag and either a full or
 * discounted price. It also works out whether the player's gold covers that price. The
 * parameterless overload shows the empty layout instead. Entry, shelf id, created item and
 * affordability are kept in fields for the click handlers. Gifts (item boxes with stuff_class 2)
 * show a purchase counter and are bought directly; other items open popups.
 */
using System;

using CoreSystem.Basis;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using GameObj.Components;
using UserInterface.Data;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UnityEngine;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/ShopListViewItemPvpTemplete")]
    public class ShopListViewItemPvpTemplete : UIDataSource
    {
        [SerializeField]
        private GameObject _fullGo = null;
        [SerializeField]
        private GameObject _nullGo = null;
        [SerializeField]
        private UILabel _itemName = null;
        [SerializeField]
        private UILabel _ownCount = null;

        [SerializeField]
        private GameObject _buyButton = null;
        [SerializeField]
        private GameObject _buyLabel = null;
        [SerializeField]
        private GameObject _hotParent = null;

        /// <summary>
        /// Set by InitGridItem from the first object it receives. SetItemData calls into it, so
        /// InitGridItem must have run first.
        /// </summary>
        private UIGridItem _gridItem = null;

        [Serializable]
        public class LimitElement
        {
            public GameObject _parentGo = null;
            public UILabel _levelLabel = null;
        }

        [Serializable]
        public class DefineMoneyElement
        {
            public GameObject _parentGo = null;
            public UILabel _label = null;
        }
        [Serializable]
        public class RebateMoneyElement
        {
            public GameObject _parentGo = null;
            public UILabel _defMonet = null;
            public UILabel _rebateMoney = null;
        }

        [SerializeField]
        private LimitElement _limitElement = null;
        [SerializeField]
        private DefineMoneyElement _defMoneyElement = null;
        [SerializeField]
        private RebateMoneyElement _rebateMoneyElement = null;

        [SerializeField]
        private UILabel _descLabel = null;

        private CommodityCommonData _curData = null;
        /// <summary>
        /// Computed in SetItemData from the gold balance at fill time; the buy handler uses this
        /// value and does not check gold again.
        /// </summary>
        private bool _canBuy = false;
        private sbyte _curShelfID = 0;
        private ItemDataBase _curItemBase = null;

        public void SetItemData(UIWindow win, sbyte shelfId, CommodityCommonData data)
        {
            if(_nullGo.activeSelf)
            {
                _nullGo.SetActive(false);
            }
            if(!_fullGo.activeSelf)
            {
                _fullGo.SetActive(true);
            }
            _curData = data;
            _curShelfID = shelfId;
            
            // Used both for the item count and for the gold balance checked further down.
            LocalPlayer realPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            ItemCfgDataHelper itemHelper = ItemCfgHelper.Instance.Get(data.class_id_);
            // The quality colour prefix is closed by the trailing "[-]" tag, so only the name is
            // coloured.
            _itemName.text = ColorCfgHelper.Instance.GetQualityColor((short)itemHelper.data.quality_) + itemHelper.data.name_.ToString() + "[-]";
            int itemCnt = realPlayer.GetItemCount(data.class_id_);
            bool enableState = true;
            // IsGift reads _curData, which was assigned just above, so that assignment must stay
            // before this call.
            if(IsGift(data.class_id_))
            {
                // Gifts without a purchase limit show the owned count, the same as ordinary items.
                if (data.buy_times_limit_type_ == 0)
                {
                    _ownCount.text = itemCnt.ToString();

                }
                else
                {
                    LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                    // With a limit, the label shows bought / limit, for example 2 / 5; a missing
                    // track record counts as 0 bought.
                    PurchaseLimitData purchaseData = player.GetShopComponet().GetPurchaseTrack(data.class_id_);
                    if(purchaseData == null)
                    {
                        _ownCount.text = "已购买：" + 0 + " / " + data.buy_times_limit_.ToString();
                    }
                    else
                    {
                        _ownCount.text = "已购买：" + purchaseData.num_ + " / " + data.buy_times_limit_.ToString();

                        // Reaching exactly the limit disables buying: the button is hidden and the
                        // bought label is shown instead.
                        if (purchaseData.num_ == data.buy_times_limit_)
                        {
                            enableState = false;
                        }
                    }
                }

            }
            else
            {
                _ownCount.text = itemCnt.ToString();
            }

            // _buyButton is visible when buying is allowed and _buyLabel when it is not. Each
            // object is toggled only when its state differs.
            if(_buyButton.activeSelf != enableState)
            {
                _buyButton.SetActive(enableState);
            }
            if(_buyLabel.activeSelf == enableState)
            {
                _buyLabel.SetActive(!enableState);
            }
            _gridItem.SetWindow(win);
            // The created item is kept for the icon popups as well as being shown in the grid
            // item.
            _curItemBase = ItemFactory.CreateItem(data.class_id_, (int)data.count_, itemHelper.data.quality_);            
            _gridItem.ShowItemInfo(_curItemBase, (int)SHOW_ITEM_CASE.ITEM_CASE_SHOP);

            // A min_vip_ of 0 means no VIP requirement and hides the badge; otherwise the badge
            // reads, for example, "VIP 3".
            if(data.min_vip_ == 0)
            {
                if (_limitElement._parentGo.activeSelf)
                {
                    _limitElement._parentGo.SetActive(false);
                }
            }
            else
            {
                if(!_limitElement._parentGo.activeSelf)
                {
                    _limitElement._parentGo.SetActive(true);
                }
                _limitElement._levelLabel.text = "VIP " + data.min_vip_.ToString();
            }
            if(data.sale_status_ == (int)SHELF_ITEM_FLAG.SHOP_HOT_ON)//热卖标识
            {
                if(!_hotParent.gameObject.activeSelf)
                {
                    _hotParent.gameObject.SetActive(true);
                }
            }
            else
            {
                if (_hotParent.gameObject.activeSelf)
                {
                    _hotParent.gameObject.SetActive(false);
                }
            }
            // A discount_ of 100 means full price, so only the plain price is shown. Any other
            // value shows both the original and the reduced price.
            if(data.discount_ == 100)
            {
                if(_rebateMoneyElement._parentGo.activeSelf)
                {
                    _rebateMoneyElement._parentGo.SetActive(false);
                }
                if(!_defMoneyElement._parentGo.activeSelf)
                {
                    _defMoneyElement._parentGo.SetActive(true);
                }
                // The "N" format adds group separators and two decimals, and removing ".00" drops
                // the decimals again. For example, 1200 becomes "1,200.00" and then "1,200" in a
                // culture using those separators.
                _defMoneyElement._label.text = data.price_.ToString("N").Replace(".00", "");
                _canBuy = realPlayer.FullPlayerData.gold_money_ >= data.price_;
            }
            else
            {
                if(_defMoneyElement._parentGo.activeSelf)
                {
                    _defMoneyElement._parentGo.SetActive(false);
                }
                if(!_rebateMoneyElement._parentGo.activeSelf)
                {
                    _rebateMoneyElement._parentGo.SetActive(true);
                }
                _rebateMoneyElement._defMonet.text = data.price_.ToString("N").Replace(".00", "");
                // Rounded to the nearest whole amount: price 99 at discount 85 gives 84.15, which
                // plus 0.5 truncates to 84. Price 30 at discount 85 gives 25.5, which becomes 26.
                double rebate = data.price_ * data.discount_ / 100.0f;
                int rebateMoney = (int)(rebate + 0.5);
                _rebateMoneyElement._rebateMoney.text = rebateMoney.ToString("N").Replace(".00", "");
                // Affordability is checked against the discounted price, not the original one.
                _canBuy = realPlayer.FullPlayerData.gold_money_ >= rebateMoney;
            }
            _descLabel.text = itemHelper.data.tips_;
        }

        /// <summary>
        /// Blank-cell overload: clearing the entry makes both click handlers return early.
        /// </summary>
        public void SetItemData()
        {
            _curData = null;
            if (!_nullGo.activeSelf)
            {
                _nullGo.SetActive(true);
            }
            if (_fullGo.activeSelf)
            {
                _fullGo.SetActive(false);
            }
        }

        /// <summary>
        /// Only the first object is used: it becomes the grid item in slot 1, and its click opens
        /// the item popup.
        /// </summary>
        void InitGridItem(GameObject[] gos)
        {
            if (gos.Length > 0)
            {
                _gridItem = gos[0].gameObject.GetComponent<UIGridItem>();
                _gridItem.Solt = 1;
                _gridItem.onClickEvent += OnItemIconClick;
            }
        }

        private void OnItemIconClick(int Solt)
        {
            if(_curData == null)
            {
                return;
            }
            // Gifts open a popup with only a close button; other items open an item popup with two
            // buttons.
            if(IsGift(_curData.class_id_))
            {
                UIManager.Show<GiftPopUpWindow>(_curItemBase, GiftPopUpWindow.BUTTON_CLOSE);
                                
            }
            else
            {
                UIManager.Show<ItemPopUpWindow>(_curItemBase, (int)POPUP_BUTTON.POPUP_BUTTON_TWO);
            }
        }

        private void OnBuyClick(UIEventDispatcher sender)
        {
            if(_curData == null)
            {
                return;
            }
            // _canBuy reflects the gold balance at the last SetItemData; when it is false, only a
            // short fly-tip notice is shown.
            if(_canBuy)
            {
                if(IsGift(_curData.class_id_))
                {
                    // Gifts are bought one at a time by raising BUY_COMMODITY_BYITEM with the
                    // shelf id and class id. Other goods pass the shelf id and entry to
                    // ShopPopUpWindow.
                    byte buyCount = 1;
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_COMMODITY_BYITEM,
                        _curShelfID, _curData.class_id_, buyCount);
                }
                else
                {
                        UIManager.Show<ShopPopUpWindow>(_curShelfID, _curData);
                }
            }
            else
            {
                FlyTipsWindow.PushFlyTips("购买条件不满足.");
            }
        }


        /// <summary>
        /// Decides from the configuration of the current entry's class_id_: true only for an item
        /// box whose stuff_class is 2.
        /// </summary>
        private bool IsGift(Int32 classId)
        {
            ItemCfgDataHelper itemHelper = ItemCfgHelper.Instance.Get(_curData.class_id_);
            
            if (itemHelper.data.item_type_ == (sbyte)ITEM_TYPE.ITEM_TYPE_ITEMBOX && itemHelper.data.stuff_class == 2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
