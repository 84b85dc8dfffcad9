/*
 * Fills one quick-buy panel that either sells an energy or power recovery item or resets a
 * mission's pass limit. Which one it fills depends on the second entry FillData receives: 0 and 1
 * pick the recovery item, and any higher value is taken as a mission id. The recovery path reads
 * the player's VIP level, today's use count and the configured limits, then asks for the item
 * price with a QUERY_SHOP_ITEM_PRICE event; the price arrives later through SetPrice. Plus and
 * minus clicks change the selected quantity, and ResetSelectCount rebuilds the gain, cost and
 * use-count labels from the shared buyPowerElement state. The buy buttons do not buy directly but
 * raise BUY_MISSION_INFO_ITEM or RESET_MISSION_LIMIT events.
 */
using System;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using GameObj;
using GameObj.Configs;
using GameData;
using CoreSystem.Assistant;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/BuyMissionInfoElement")]
    public class BuyMissionInfoElement : QuickBuyElementBase
    {
        [Serializable]
        [HideInInspector]
        public sealed class BuyPowerElement
        {
            public int class_id { get; set; }
            public int max_count { get; set; }
            public GameObject nodeGo = null;
            public UILabel countLabel = null;
            public UILabel curCountLabel = null;
            public short cur_count { get; set; }

            public int price_ { get; set; }
            public UILabel priceLabel = null;
            public GameObject moneyNode = null;
            public GameObject noneNode = null;

            public string titleKey = "QUICK_BUY_MISSION_POWER_TITLE";
            public string subTitlekey = "QUICK_BUY_MISSION_POWER_SUBTITLE";
            public string countLabelkey = "QUICK_BUY_MISSION_POWER_RESET_COUNT";
            public string nextVipLabelKey = "QUICK_BUY_MISSION_POWER_NEXT_COUNT";

            /// <summary>
            /// Chosen quantity, kept between 1 and lost_count_ by the plus and minus handlers, and
            /// set to 0 when no purchases remain.
            /// </summary>
            public int select_count_ { get; set; }
            /// <summary>
            /// Purchases still allowed today, computed as max_count minus cur_count.
            /// </summary>
            public int lost_count_ { get; set; }

            /// <summary>
            /// Amount restored by one item; the count label shows it multiplied by select_count_.
            /// </summary>
            public int add_power { get; set; }

            public RecoveryEnum type { get; set; }
        }

        [Serializable]
        [HideInInspector]
        public class BuyCountElement
        {
            public GameObject nodeGo = null;
            public GameObject priceGo = null;
            public UILabel priceLabel = null;
            public GameObject noCountGo = null;
            [HideInInspector]
            public bool canBuy = false;
            [HideInInspector]
            public short curMissionId = 0;
            public string titleKey = "QUICK_BUY_PASS_COUNT_TITLE";
            public string subTitleKey = "QUICK_BUY_PASS_COUNT_SUBTITLE";
            public string resetCountLabelKey = "QUICK_BUY_PASS_COUNT_COUNT";
            public string nextVipLabelKey = "QUICK_BUY_PASS_COUNT_NEXT_COUNT";

        }

        [SerializeField]
        private BuyPowerElement buyPowerElement = null;
        [SerializeField]
        private BuyCountElement buyCountElement = null;

        [SerializeField]
        [HideInInspector]
        protected string titleStr = string.Empty;
        [SerializeField]
        [HideInInspector]
        protected string subTitleStr = string.Empty;
        [SerializeField]
        [HideInInspector]
        protected string curBuyMissionCountStr = string.Empty;
        [HideInInspector]
        [SerializeField]
        protected string vipMissionCountStr = string.Empty;

        /// <summary>
        /// Not serialized; built in SetCurResetCountStr and written straight into curCountLabel.
        /// </summary>
        private string curResetCountStr = string.Empty;
        [SerializeField]
        [HideInInspector]
        protected string nextVipResetCountStr = string.Empty;

        /// <summary>
        /// A value of 0 sets up energy recovery and 1 power recovery; any other value leaves type,
        /// class_id and add_power as they were from the last call.
        /// </summary>
        private void ShowBuyPowerElement(short value)
        {
            titleStr = Localization.Get(buyPowerElement.titleKey);
            subTitleStr = Localization.Get(buyPowerElement.subTitlekey);
            nextVipResetCountStr = Localization.Get(buyPowerElement.nextVipLabelKey);
            GameObj.LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
             int maxItemUseCount = 0;
             int maxVipItemUseCount = 0;
             int maxVipLvUseCount = 0;
             int maxItemCount = 0;

             //玩家VIP等级
             short viplv = player.FullPlayerData.vip_level_;
             // Used only to look up what the next VIP level would allow, for the upgrade hint.
             short nextlv = (short)(viplv + 1);

            //价格
            buyPowerElement.price_ = 0;

            //设置标题
            if (value == 0)
            {
            	titleStr = titleStr.Replace("{0}", "体力");
            	subTitleStr = subTitleStr.Replace("{0}", "体力");
            	
            	buyPowerElement.type = RecoveryEnum.EnergyRecover;
            	buyPowerElement.class_id = GlobalConstCfgHelper.Instance.power_and_energy_restore_.energy_class_id_;
            	buyPowerElement.add_power = GlobalConstCfgHelper.Instance.power_and_energy_restore_.energy_restore_val_;
            }
            else if (value == 1)
            {
            	titleStr = titleStr.Replace("{0}", "耐力");
            	subTitleStr = subTitleStr.Replace("{0}", "耐力");
            	
            	buyPowerElement.type = RecoveryEnum.PowerRecover;
            	buyPowerElement.class_id = GlobalConstCfgHelper.Instance.power_and_energy_restore_.power_class_id_;
				buyPowerElement.add_power = GlobalConstCfgHelper.Instance.power_and_energy_restore_.power_restore_val_;
			}

            //当前购买次数
			short cur_value = 0;
			// cur_value starts at 0, so an item with no recorded uses counts as 0 used.
			player.FullPlayerData.bag_data_.items_use_count_.TryGetValue (
                    buyPowerElement.class_id, out cur_value);
            buyPowerElement.cur_count = cur_value;

            //最大购买次数
            maxItemUseCount = player.GetItemUseCount(buyPowerElement.class_id);
            maxVipItemUseCount = player.GetVipItemUseCount(buyPowerElement.class_id, viplv);
            maxVipLvUseCount = player.GetVipItemUseCount(buyPowerElement.class_id, nextlv);

            // Example: a base limit of 2 plus 3 from the current VIP level gives max_count 5; if
            // the next level grants 4, maxItemCount is 6.
            buyPowerElement.max_count = maxItemUseCount + maxVipItemUseCount;
            maxItemCount = maxItemUseCount + maxVipLvUseCount;

            // Example: max_count 5 with 2 used leaves 3 purchasable.
            buyPowerElement.lost_count_ = buyPowerElement.max_count - buyPowerElement.cur_count;
            // With nothing left, select_count_ 0 makes OnBuyPowerClick ignore clicks and the none
            // node replaces the price node.
            if (buyPowerElement.lost_count_ == 0)
            {
                buyPowerElement.select_count_ = 0;
                if (buyPowerElement.noneNode != null && !buyPowerElement.noneNode.activeSelf)
                {
                	buyPowerElement.noneNode.SetActive(true);
                }
                if (buyPowerElement.moneyNode != null && buyPowerElement.moneyNode.activeSelf)
                {
                	buyPowerElement.moneyNode.SetActive(false);
                }
            }
            else
            {
                // The price is queried only when purchases remain; the reply comes back through
                // SetPrice and ResetItemPrice.
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.QUERY_SHOP_ITEM_PRICE, (sbyte)(1), buyPowerElement.class_id);
                buyPowerElement.select_count_ = 1;
                if (buyPowerElement.noneNode != null && buyPowerElement.noneNode.activeSelf)
                {
                	buyPowerElement.noneNode.SetActive(false);
                }
                if (buyPowerElement.moneyNode != null && !buyPowerElement.moneyNode.activeSelf)
                {
                	buyPowerElement.moneyNode.SetActive(true);
                }
            }

            //玩家vip等级为最大等级时不显示重置次数
            if (maxItemCount <= buyPowerElement.max_count)
            {
                nextVipResetCountStr = string.Empty;
            }
            else
            {
                nextVipResetCountStr = nextVipResetCountStr.Replace("{0}", nextlv.ToString());
                nextVipResetCountStr = nextVipResetCountStr.Replace("{1}", maxItemCount.ToString());
            }
            
            // Fills the labels right away using the current price, which is 0 until the price
            // reply arrives.
            ResetSelectCount();
            
            // Without a node object the labels and text are still set, but nothing is activated.
            if (buyPowerElement.nodeGo == null)
            {
            	return;
            }
            
            if (!buyPowerElement.nodeGo.activeSelf)
            {
            	buyPowerElement.nodeGo.SetActive(true);
            }
        }

        /// <summary>
        /// cur is passed as used plus selected, so 2 used with 1 selected against 5 shows "3 / 5".
        /// With nothing left, the whole value takes the configured shortage color; otherwise only
        /// the first number is tinted with an NGUI color tag.
        /// </summary>
        private void SetCurResetCountStr(int cur, int max)
        {
            curResetCountStr = Localization.Get(buyPowerElement.countLabelkey);
            string valueStr = string.Empty;
            if (buyPowerElement.lost_count_ == 0)
            {
                valueStr = ColorCfgHelper.Instance.Get("条件不足") + cur.ToString() + " / " + max.ToString() + "[-]";
            }
            else
            {
                valueStr = "[00ffff]" + cur.ToString() + "[-] / " + max.ToString();
            }
            curResetCountStr = curResetCountStr.Replace("{0}", valueStr);
            buyPowerElement.curCountLabel.text = curResetCountStr;
        }

        /// <summary>
        /// Cost is unit price times quantity, e.g. 50 × 3 = 150; when that is equal to or above the
        /// player's gold, the number is wrapped in the shortage color.
        /// </summary>
        private void SetCurCostMoneyStr(int price, int cnt)
        {
            int costVal = price * cnt;
            long curMoney = DataProvider.LocalFullPlayerData.gold_money_;
            if (costVal >= curMoney)
            {
                buyPowerElement.priceLabel.text = ColorCfgHelper.Instance.Get("条件不足") + costVal.ToString() + "[-]";
                return;
            }
            buyPowerElement.priceLabel.text = costVal.ToString();
        }

        private void HideBuyPowerElement()
        {
            if (buyPowerElement.nodeGo == null)
            {
            	return;
            }
            
            if (buyPowerElement.nodeGo.activeSelf)
            {
            	buyPowerElement.nodeGo.SetActive(false);
            }
        }

        /// <summary>
        /// Stops at lost_count_: with 3 left, clicks raise the count 1→2→3 and then have no effect.
        /// With nothing left, both values are 0, so the click is ignored as well.
        /// </summary>
        private void OnAdditionClick(UIEventDispatcher sender)
        {
            if (buyPowerElement.select_count_ == buyPowerElement.lost_count_)
            {
                return;
            }
            buyPowerElement.select_count_++;
            ResetSelectCount();
        }

        /// <summary>
        /// Holds the quantity at a floor of 1, so a buy always has at least one item while
        /// purchases remain.
        /// </summary>
        private void OnReductionClick(UIEventDispatcher sender)
        {
            if (buyPowerElement.select_count_ <= 1)
            {
                return;
            }
            buyPowerElement.select_count_--;
            ResetSelectCount();
        }

        /// <summary>
        /// Recomputes all three labels from shared state after any change of quantity, price or
        /// data; e.g. add_power 60 with 2 selected shows 120.
        /// </summary>
        private void ResetSelectCount()
        {
            buyPowerElement.countLabel.text = (buyPowerElement.add_power * buyPowerElement.select_count_).ToString();
            SetCurCostMoneyStr(buyPowerElement.price_, buyPowerElement.select_count_);

            SetCurResetCountStr(buyPowerElement.cur_count + buyPowerElement.select_count_, buyPowerElement.max_count);
        }

        /// <summary>
        /// Stores the price reported for the queried item and redraws the labels with it.
        /// </summary>
        public void ResetItemPrice(int price)
        {
            buyPowerElement.price_ = price;
            ResetSelectCount();
        }

        /// <summary>
        /// Reads the mission's current reset count, the limit at the player's VIP level and the
        /// next one, and the reset price, then fills the count text and the upgrade hint.
        /// </summary>
        private void ShowBuyCountElement(short missionId)
        {
            buyCountElement.curMissionId = missionId;
            titleStr = Localization.Get(buyCountElement.titleKey);
            subTitleStr = Localization.Get(buyCountElement.subTitleKey);

            GameObj.LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            short curCount =  player.GetMissionCurRespawnCount(missionId);
            short maxCount = player.GetMissionRespawnCount(missionId, player.FullPlayerData.vip_level_);
            short maxCountNext = player.GetMissionRespawnCount(missionId, (short)(player.FullPlayerData.vip_level_ + 1));
            long price = player.GetMissionRespawnPrice(missionId);

            SetCurBuyMissionCountStr(curCount, maxCount, price);
            
            // The next-level hint appears only when the next VIP level raises the limit, e.g. 3
            // now against 5 next.
            if (maxCountNext > maxCount)
            {
            	string vipStr = Localization.Get(buyCountElement.nextVipLabelKey);
            	vipStr = vipStr.Replace("{0}", (player.FullPlayerData.vip_level_ + 1).ToString());
            	vipMissionCountStr = vipStr.Replace("{1}", maxCountNext.ToString());
            }
            else
            {
                vipMissionCountStr = string.Empty;
            }
            
            if (buyCountElement.nodeGo == null)
            {
            	return;
            }
            
            if (!buyCountElement.nodeGo.activeSelf)
            {
            	buyCountElement.nodeGo.SetActive(true);
            }
        }

        /// <summary>
        /// Buying is blocked only when cur equals max, and the price label is updated only while
        /// buying is possible. The price node is shown exactly when canBuy is true and the no-count
        /// node exactly when it is false; each node is touched only if its state differs.
        /// </summary>
        private void SetCurBuyMissionCountStr(int cur, int max, long price)
        {
            curBuyMissionCountStr = Localization.Get(buyCountElement.resetCountLabelKey);
            string valueStr = cur.ToString() + " / " + max.ToString();

            buyCountElement.canBuy = true;
            if (cur == max)
            {
                valueStr = ColorCfgHelper.Instance.Get("条件不足") + valueStr + "[-]";
                buyCountElement.canBuy = false;
            }
            else if (buyCountElement.priceLabel != null)
            {
                buyCountElement.priceLabel.text = price.ToString();
            }
            curBuyMissionCountStr = curBuyMissionCountStr.Replace("{0}", valueStr);

            if (buyCountElement.priceGo != null
                && buyCountElement.priceGo.activeSelf != buyCountElement.canBuy)
            {
                buyCountElement.priceGo.SetActive(buyCountElement.canBuy);
            }
            if (buyCountElement.noCountGo != null
                && buyCountElement.noCountGo.activeSelf == buyCountElement.canBuy)
            {
                buyCountElement.noCountGo.SetActive(!buyCountElement.canBuy);
            }
        }

        private void HideBuyCountElement()
        {
            if (buyCountElement.nodeGo == null)
            {
            	return;
            }
            
            if (buyCountElement.nodeGo.activeSelf)
            {
            	buyCountElement.nodeGo.SetActive(false);
            }
        }

        /// <summary>
        /// Ignored when nothing is selected; otherwise sends the recovery type as an sbyte together
        /// with the chosen quantity.
        /// </summary>
        private void OnBuyPowerClick(UIEventDispatcher sender)
        {
            if (buyPowerElement.select_count_ <= 0)
            {
                return;
            }

            UiEventsDispatcher.Instance.RaiseEvent(
                UiEventTypes.BUY_MISSION_INFO_ITEM,
                (sbyte)(int)buyPowerElement.type,
                buyPowerElement.select_count_);
        }

        /// <summary>
        /// canBuy is false once the reset count has reached its limit, so clicks do nothing after
        /// that.
        /// </summary>
        private void OnBuyCountClick(UIEventDispatcher sender)
        {
            if (!buyCountElement.canBuy)
            {
                return;
            }

            UiEventsDispatcher.Instance.RaiseEvent(
                UiEventTypes.RESET_MISSION_LIMIT,
                buyCountElement.curMissionId);
        }

        /// <summary>
        /// dataArray[1] selects the panel: 0 shows energy, 1 power, and 1005 is treated as mission
        /// 1005. With fewer than two entries, only the base class handles the data. Convert.ToInt16
        /// throws if the value does not convert or does not fit a short.
        /// </summary>
        public override void FillData(object[] dataArray)
        {
            base.FillData(dataArray);

            if (dataArray.Length < 2)
            {
                return;
            }
            
            short value = System.Convert.ToInt16(dataArray[1]);

            if (value < 2)
            {
                HideBuyCountElement();
                ShowBuyPowerElement(value);
            }
            else
            {
                HideBuyPowerElement();
                ShowBuyCountElement(value);
            }
        }

        /// <summary>
        /// Receives the answer to the QUERY_SHOP_ITEM_PRICE event raised while showing the recovery
        /// panel.
        /// </summary>
        public override void SetPrice(int price)
        {
            ResetItemPrice(price);
        }
    }
}
