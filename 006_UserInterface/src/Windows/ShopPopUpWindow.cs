/*
 * Shows a purchase dialog for one shop commodity and turns the chosen quantity into a buy event.
 * OnRefresh takes a shelf id and a CommodityCommonData from requestDataArray. FillData then works
 * out the discounted unit price and the largest quantity the player's gold_money_ can pay for, and
 * RefreshData writes the count and total cost to the labels. The four step handlers change
 * _curCount and call Refresh. OnRefresh re-runs FillData when requestDataArray is set, and
 * otherwise runs only RefreshData. OnEnterClick raises one of two purchase events, then hides the
 * dialog.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Events;
using GameData;
using GameObj;
using CoreSystem;
using UserInterface.Controls;
using CoreSystem.Basis;
using GameObj.Assistant;
using UserInterface.Data;
using GameObj.Configs;

namespace UserInterface.Windows
{
    /// <summary>
    /// 商品购买框
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ShopPopUpWindow")]
    public class ShopPopUpWindow : Basis.UIWindow
    {
        [SerializeField]
        private UILabel _itemName = null;

        [SerializeField]
        private UILabel _itemCount = null;

        [SerializeField]
        private UILabel _costMoney = null;

        private CommodityCommonData _curData = null;

        /// <summary>
        /// Upper bound for _curCount, set by FillData to the affordable count capped at 99, so it
        /// always fits in a byte.
        /// </summary>
        private byte _maxCount = 0;

        /// <summary>
        /// Quantity being bought; the reduction handlers never take it below 1.
        /// </summary>
        private byte _curCount = 0;

        /// <summary>
        /// 价格
        /// </summary>
        private int _price = 0;

        /// <summary>
        /// 购买货架id
        /// </summary>
        private sbyte _shelfId = 0;

        public ShopPopUpWindow()
            : base()
        {
        }

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            if (requestDataArray != null)
            {
                // requestDataArray is read as [shelf id, commodity data]; unboxing index 0 needs a
                // boxed sbyte exactly, or it throws InvalidCastException.
                _shelfId = (sbyte)requestDataArray[0];
                _curData = requestDataArray[1] as CommodityCommonData;
                FillData();
            }
            else if (_curData != null)
            {
                RefreshData();
            }

            base.OnRefresh();
        }

        /// <summary>
        /// 填充修改数据
        /// </summary>
        private void FillData()
        {
            // Every newly filled commodity starts again at quantity 1.
            _curCount = 1;

            ItemCfgDataHelper itemData = ItemCfgHelper.Instance.Get(_curData.class_id_);

            // The quality color prefix opens an NGUI color run that "[-]" closes before the bundle
            // count.
            _itemName.text = "您想购买“" + ColorCfgHelper.Instance.GetQualityColor(itemData.data.quality_) + itemData.data.name_ + "[-]x" + _curData.count_ + "”的数量";

            //获得商品折扣
            double ratio = _curData.price_ * _curData.discount_ / 100.0f;

            // discount_ is a percentage: price 150 with discount 85 gives 127.5, and adding 0.5
            // before the int cast rounds half up to 128.
            _price = (int)(ratio + 0.5);

            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            // If the rounded price is 0 the gold does not limit the quantity, so only the 99 cap
            // applies.
            long maxCount = _price > 0 ? player.FullPlayerData.gold_money_/_price : 99;

            // Example: 1000 gold at price 128 gives 7, so _maxCount is 7; 20000 gold gives 156,
            // which is capped to 99. With less gold than one unit, _maxCount is 0 while _curCount
            // stays 1.
            if (maxCount >= 99)
            {
                _maxCount = 99;
            }
            else
            {
                _maxCount = (byte)maxCount;
            }

            RefreshData();
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData()
        {
             _itemCount.text = _curCount.ToString();

            // Total cost is unit price times quantity, recomputed on every refresh.
            int costMoney = _price * _curCount;

            _costMoney.text = costMoney.ToString();
        }

        /// <summary>
        /// 增加一个
        /// </summary>
        /// <param name="sender"></param>
        private void OnAdditionClick(UIEventDispatcher sender)
        {
            // Steps by one only while the result stays within _maxCount.
            if (_curCount + 1 <= _maxCount)
            {
                if(_curCount == 99)
                {
                    return;
                }

                _curCount += 1;
                Refresh();
            }
        }

        /// <summary>
        /// 一次增加十个
        /// </summary>
        /// <param name="sender"></param>
        private void OnBatchAdditionClick(UIEventDispatcher sender)
        {
            // Jumps by ten, or straight to _maxCount when ten would pass it; at 95 with a maximum
            // of 99 it lands on 99.
            if (_curCount + 10 <= _maxCount)
            {
                _curCount += 10;
            }
            else
            {
                _curCount = _maxCount;
            }

            Refresh();
        }

        private void OnReductionClick(UIEventDispatcher sender)
        {
            // _curCount is promoted to int here, so the subtraction cannot wrap; a count of 1
            // stays 1.
            if (_curCount - 1 <= 0)
            {
                return;
            }

            _curCount -= 1;

            Refresh();
        }

        /// <summary>
        /// 一次减少十个
        /// </summary>
        /// <param name="sender"></param>
        private void OnBatchReductionClick(UIEventDispatcher sender)
        {
            // Never drops to zero: 7 becomes 1, while 15 becomes 5.
            if(_curCount - 10 <= 0)
            {
                _curCount = 1;
            }
            else
            {
                _curCount -= 10;
            }

            Refresh();
        }

        private void OnEnterClick(UIEventDispatcher sender)
        {
            // When PvpShopWindow is open, the item-currency purchase event is raised; both events
            // carry shelf id, class id and count in the same order.
            if(UIManager.Window<PvpShopWindow>() != null && UIManager.Window<PvpShopWindow>().IsShow())
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_COMMODITY_BYITEM, new object[] { _shelfId, _curData.class_id_, _curCount });
            }
            else
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_COMMODITY, new object[] { _shelfId, _curData.class_id_, _curCount });
            }
            // Hides right after raising the event; the purchase result is not waited for here.
            Hide();
        }
    }
}
