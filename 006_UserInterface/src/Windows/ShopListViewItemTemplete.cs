/*
 * Binds one shop commodity into a list row and handles clicks on its icon and buy button.
 * SetItemData fills the name, owned or purchased count, badges and price from a
 * CommodityCommonData. It stores the commodity, the shelf id and whether the player's gold covers
 * the price. The parameterless overload shows an empty placeholder and clears the stored
 * commodity, so both click handlers do nothing. InitGridItem must run before the first
 * SetItemData, because the grid item it finds is used without a null check. Gifts are told apart
 * by their item config and take their own path on icon click and on buy.
 */
using CoreSystem.Basis;
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Common;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Windows;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/ShopListViewItemTemplete")]
    public class ShopListViewItemTemplete : UIDataSource
    {
        #region UnityEditor

        [System.Serializable]
        public class LimitElement
        {
            public GameObject _parentGo = null;
            public UILabel _levelLabel = null;
        }

        [System.Serializable]
        public class DefineMoneyElement
        {
            public GameObject _parentGo = null;
            public UILabel _label = null;
        }

        [System.Serializable]
        public class RebateMoneyElement
        {
            public GameObject _parentGo = null;
            public UILabel _defMonet = null;
            public UILabel _rebateMoney = null;
        }

        [SerializeField]
        GameObject _fullGo = null;
        [SerializeField]
        GameObject _nullGo = null;
        [SerializeField]
        UILabel _itemName = null;
        [SerializeField]
        UILabel _ownCount = null;
        [SerializeField]
        GameObject _buyButton = null;
        [SerializeField]
        GameObject _buyLabel = null;

        [SerializeField]
        GameObject _hotParent = null;

        /// <summary>
        /// Found in InitGridItem rather than serialized.
        /// </summary>
        UIGridItem _gridItem = null;

        [SerializeField]
        LimitElement _limitElement = null;
        [SerializeField]
        DefineMoneyElement _defMoneyElement = null;
        [SerializeField]
        RebateMoneyElement _rebateMoneyElement = null;

        [SerializeField]
        UILabel _descLabel = null;

        #endregion

        //==========
        CommodityCommonData _curData = null;
        /// <summary>
        /// SetItemData sets this from gold alone; purchase limits are enforced by hiding the buy
        /// button instead.
        /// </summary>
        bool _canBuy = false;
        /// <summary>
        /// Sent with the class id in the BUY_COMMODITY event and passed to ShopPopUpWindow.
        /// </summary>
        sbyte _curShelfID = 0;

        ItemDataBase _curItemBase = null;

        /// <summary>
        /// 设置道具数据
        /// </summary>
        public void SetItemData(UIWindow win, sbyte shelfId, CommodityCommonData data)
        {
            if (_nullGo.activeSelf)
            {
                _nullGo.SetActive(false);
            }

            if (!_fullGo.activeSelf)
            {
                _fullGo.SetActive(true);
            }

            // Stored before IsGift is called below, because IsGift reads the class id from
            // _curData.
            _curData = data;
            _curShelfID = shelfId;
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            ItemCfgDataHelper cfgData = ItemCfgHelper.Instance.Get(data.class_id_);
            _itemName.text = ColorCfgHelper.Instance.GetQualityColor((short)cfgData.data.quality_) + cfgData.data.name_.ToString() + "[-]";
            int ownCount = player.GetItemCount(data.class_id_);

            bool buyTag = true;

            // A gift with a purchase limit (buy_times_limit_type_ not 0) shows bought / limit,
            // counting 0 bought when the player has no purchase track. Every other commodity shows
            // how many the player owns. Example: 2 bought with a limit of 3 shows "2 / 3".
            if (IsGift(data.class_id_))
            {
                if (data.buy_times_limit_type_ == 0)
                {
                    _ownCount.text = ownCount.ToString();
                }
                else
                {
                    LocalPlayer realPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                    PurchaseLimitData limitData = realPlayer.GetShopComponet().GetPurchaseTrack(data.class_id_);

                    if (limitData == null)
                    {
                        _ownCount.text = "0 / " + data.buy_times_limit_.ToString();
                    }
                    else
                    {
                        _ownCount.text = limitData.num_.ToString() + " / " + data.buy_times_limit_.ToString();

                        // Buying is blocked only when the count is exactly equal to the limit.
                        if (limitData.num_ == data.buy_times_limit_)
                            buyTag = false;
                    }
                }
            }
            else
            {
                _ownCount.text = ownCount.ToString();
            }

            // The buy button and the label that replaces it are always set to opposite states.
            if (_buyButton.activeSelf != buyTag)
            {
                _buyButton.SetActive(buyTag);
            }

            if (_buyLabel.activeSelf == buyTag)
            {
                _buyLabel.SetActive(!buyTag);
            }

            _gridItem.SetWindow(win);
            // The icon count is the commodity's stack size; the number is shown only when it is
            // above 1.
            _curItemBase = GameObj.Assistant.ItemFactory.CreateItem(data.class_id_, (int)data.count_, cfgData.data.quality_);
            _gridItem.ShowItemInfo(_curItemBase, (int)ItemCount.Mask);

            if (data.count_ > 1)
            {
                _gridItem.ShowNum(true);
            }
            else
            {
                _gridItem.ShowNum(false);
            }

            // A min_vip_ of 0 hides the VIP requirement badge; any other value shows it with that
            // level.
            if (data.min_vip_ == 0)
            {
                if (_limitElement._parentGo.activeSelf)
                {
                    _limitElement._parentGo.SetActive(false);
                }
            }
            else
            {
                if (!_limitElement._parentGo.activeSelf)
                {
                    _limitElement._parentGo.SetActive(true);
                }

                _limitElement._levelLabel.text = "VIP " + data.min_vip_.ToString();
            }

            if (data.min_level_ == 0)
            {
                // no condition
            }

            if (data.sale_status_ == 1)
            {// hot
                if (!_hotParent.gameObject.activeSelf)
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

            // discount_ is a percentage, and 100 means full price. Prices are formatted with "N"
            // and then have ".00" removed. For example, 12345 becomes "12,345" in a culture that
            // uses "." as the decimal separator.
            if (data.discount_ == 100)
            {// no rebate
                if (_rebateMoneyElement._parentGo.activeSelf)
                {
                    _rebateMoneyElement._parentGo.SetActive(false);
                }

                if (!_defMoneyElement._parentGo.activeSelf)
                {
                    _defMoneyElement._parentGo.SetActive(true);
                }

                _defMoneyElement._label.text = data.price_.ToString("N").Replace(".00", "");

                _canBuy = player.FullPlayerData.gold_money_ >= data.price_;
            }
            else
            {
                if (_defMoneyElement._parentGo.activeSelf)
                {
                    _defMoneyElement._parentGo.SetActive(false);
                }

                if (!_rebateMoneyElement._parentGo.activeSelf)
                {
                    _rebateMoneyElement._parentGo.SetActive(true);
                }

                _rebateMoneyElement._defMonet.text = data.price_.ToString("N").Replace(".00", "");

                // The discounted price rounds half up: a price of 150 at discount 85 gives 127.5,
                // which is shown and compared as 128.
                double moneyTmp = (data.price_ * data.discount_) / 100.0f;
                int intConvert = (int)(moneyTmp + 0.5);

                _rebateMoneyElement._rebateMoney.text = intConvert.ToString("N").Replace(".00", "");

                _canBuy = player.FullPlayerData.gold_money_ >= (intConvert);
            }

            _descLabel.text = cfgData.data.tips_;
        }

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
        /// 初始化道具图标对象
        /// </summary>
        /// <param name="gos"></param>
        void InitGridItem(GameObject[] gos)
        {
            // Uses the UIGridItem of the first object and gives it slot 1; an empty array leaves
            // _gridItem unset.
            if (gos.Length > 0)
            {
                _gridItem = gos[0].gameObject.GetComponent<UIGridItem>();
                _gridItem.Solt = 1;
                _gridItem.onClickEvent += new Param1Handler<int>(OnItemIconClick);
            }
        }

        /// <summary>
        /// 道具图标触发事件
        /// </summary>
        /// <param name="Solt"></param>
        void OnItemIconClick(int Solt)
        {
            // Ignored on placeholder rows. Gifts open GiftPopUpWindow with only a close button;
            // other items open ItemPopUpWindow with the no-details equip layout.
            if (_curData == null)
                return;

            if (IsGift(_curData.class_id_))
            {
                UIManager.Show<GiftPopUpWindow>(new object[] { _curItemBase, GiftPopUpWindow.BUTTON_CLOSE });
            }
            else
            {
                UIManager.Show<ItemPopUpWindow>(new object[] {_curItemBase, (int)ISeeLayout.LayoutEquip_NoDetails});
            }
        }

        #region Button Event

        /// <summary>
        /// Gifts are bought at once, one at a time, by raising BUY_COMMODITY with the shelf, class
        /// id and a count of 1. Other items open ShopPopUpWindow with the shelf and the commodity.
        /// When _canBuy is false, only a fly tip is shown.
        /// </summary>
        void OnBuyClick(UIEventDispatcher sender)
        {
            if (_curData == null)
                return;

            if (_canBuy)
            {// 钱够直接购买
                if (IsGift(_curData.class_id_))
                {
                    byte buyNum = 1;
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_COMMODITY, new object[] { _curShelfID, _curData.class_id_, buyNum });
                }
                else
                {
                    UIManager.Show<ShopPopUpWindow>(new object[] { _curShelfID, _curData });
                }
            }
            else
            {// 钱不够
                FlyTipsWindow.PushFlyTips("购买条件不满足.");
            }
        }
        #endregion

        /// <summary>
        /// 判断物品是不是礼包
        /// </summary>
        /// <param name="classId">物品Id</param>
        /// <returns></returns>
        bool IsGift(int classId)
        {
            // Reads the item config of the commodity held in _curData, so SetItemData must have
            // stored one. A gift is an item with item_type_ 0 and stuff_class 2.
            ItemCfgDataHelper cfgData = ItemCfgHelper.Instance.Get(_curData.class_id_);
            if (cfgData.data.item_type_ == 0 && cfgData.data.stuff_class == 2)
            {// 判断为礼包
                return true;
            }

            return false;
        }
    }
}
