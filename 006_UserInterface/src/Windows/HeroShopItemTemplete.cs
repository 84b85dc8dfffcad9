/*
 * Fills one cell of the hero shop list with a commodity. It switches between a filled and an empty
 * layout, shows the item icon, name and owned count, and decides whether the entry is locked by
 * its buy condition or can be bought. FillData with arguments stores the commodity and shelf in
 * _curData and _curShelfId, which OnBuyClick later reads to raise a buy event; the parameterless
 * FillData clears them so a blank cell ignores clicks. mGridItem, taken from the first object
 * given to InitGridItem, must exist before FillData runs, because FillData uses it on every call.
 */
using System;
using UnityEngine;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using GameObj.Configs;
using GameObj;
using GameData;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/HeroShopItemTemplete")]
    public sealed class HeroShopItemTemplete : UIDataSource
    {
        /// <summary>
        /// Shown while the cell holds a commodity; the parameterless FillData hides it and shows
        /// mNullGo instead.
        /// </summary>
        [SerializeField]
        private GameObject mFullGo = null;

        [SerializeField]
        private GameObject mNullGo = null;

        /// <summary>
        /// Shown instead of mUnLockedGo when the buy condition is not met; FillData keeps exactly
        /// one of the two active.
        /// </summary>
        [SerializeField]
        private GameObject mLockedGo = null;

        [SerializeField]
        private GameObject mUnLockedGo = null;

        [SerializeField]
        private UILabel nameLabel = null;

        [SerializeField]
        private UILabel ownLabel = null;

        [SerializeField]
        private UILabel priceLabel = null;

        [SerializeField]
        private UILabel descLabel = null;

        /// <summary>
        /// Written only in the locked state, with the explanation from the buy-condition config.
        /// </summary>
        [SerializeField]
        private UILabel wringLabel = null;

        [SerializeField]
        private UIButtonControl buyButton = null;

        private UIGridItem mGridItem = null;

        /// <summary>
        /// Commodity currently shown, or null for an empty cell; OnBuyClick does nothing while it
        /// is null.
        /// </summary>
        private CommodityCommonData _curData = null;

        /// <summary>
        /// Shelf id sent with the buy event; it comes from the window, while the config lookups
        /// below use data.shelf_id_.
        /// </summary>
        private sbyte _curShelfId = 0;



        public void FillData(UIWindow win, sbyte shelfId, CommodityCommonData data)
        {
            if (!mFullGo.activeSelf)
            {
                mFullGo.SetActive(true);
            }

            if (mNullGo.activeSelf)
            {
                mNullGo.SetActive(false);
            }

            _curData = data;
            _curShelfId = shelfId;

            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            ItemCfgDataHelper itemCfg = ItemCfgHelper.Instance.Get(data.class_id_);

            // Count is hidden by default; only a consumable with a count above one turns it back
            // on.
            mGridItem.ShowNum(false);
            // 装备
            if (itemCfg.data.item_type_ == (byte)ErrorCode.ITEM_TYPE.ITEM_TYPE_EQUIP)
            {
                // Equipment colour and grid value both come from data.value_; the trailing [-]
                // closes the colour tag opened by GetQualityColor.
                nameLabel.text = ColorCfgHelper.Instance.GetQualityColor(data.value_) + itemCfg.data.name_.ToString() + "[-]";
                mGridItem.ShowItem(win, data.class_id_, data.value_);
            }
            // 消耗品
            else if (itemCfg.data.item_type_ == (byte)ErrorCode.ITEM_TYPE.ITEM_TYPE_COST)
            {
                // Consumables take their colour from the configured quality and show the stack
                // count, so count_ 5 shows the number and count_ 1 hides it.
                nameLabel.text = ColorCfgHelper.Instance.GetQualityColor((short)(itemCfg.data.quality_)) + itemCfg.data.name_.ToString() + "[-]";
                mGridItem.ShowItem(win, data.class_id_, data.count_);
                if (data.count_ > 1)
                {
                    mGridItem.ShowNum(true);
                }
            }
            // 英雄碎片
            else if (itemCfg.data.item_type_ == (byte)ErrorCode.ITEM_TYPE.ITEM_TYPE_LEADER)
            {
                nameLabel.text = ColorCfgHelper.Instance.GetQualityColor(data.value_) + itemCfg.data.name_.ToString() + "[-]";
                mGridItem.ShowItem(win, data.class_id_, data.value_);
            }
            // Reached for every item type; a type other than the three above leaves the name and
            // icon from the cell's previous fill in place.
            int num = player.GetItemCount(data.class_id_);
            string str = Localization.Get("OWN_ITEM_COUNT_BASE_TEXT");
            // The localized text carries a {0} placeholder, so owning 3 turns {0} into 3.
            ownLabel.text = str.Replace("{0}", num.ToString());
                
            
            CommodityCfgData commodityData = CommodityCfgHelper.Instance.Get(data.shelf_id_, data.class_id_);

            // Condition met: show the unlocked layout, the item tips and a price coloured by
            // affordability.
            if (CheckConditions(commodityData.buy_condition_str_))
            {
                if (!mUnLockedGo.activeSelf)
                {
                    mUnLockedGo.SetActive(true);
                }

                if (mLockedGo.activeSelf)
                {
                    mLockedGo.SetActive(false);
                }
                descLabel.text = itemCfg.data.tips_;
                
                // Price turns red and the button is disabled when the player cannot pay;
                // OnBuyClick repeats the same check before buying.
                if (player.HasEnoughMoney(data.pay_type_, data.price_, data.pay_item_classid_))
                {
                    priceLabel.text = "[ffffff]" + data.price_.ToString() + "[-]";
                    buyButton.Disabled = false;
                }
                else
                {
                    priceLabel.text = "[ff0000]" + data.price_.ToString() + "[-]";
                    buyButton.Disabled = true;
                }
                
            }
            else
            {
                if (!mLockedGo.activeSelf)
                {
                    mLockedGo.SetActive(true);
                }

                if (mUnLockedGo.activeSelf)
                {
                    mUnLockedGo.SetActive(false);
                }
                // Locked: the explanation comes from the buy-condition config, keyed by class id
                // then shelf id; a missing entry is logged and shown as a fixed error text.
                ItemBuyConditionCfgDataHelper nowCfg = ItemBuyConditionsCfgDataHelper.Instance.Get(data.class_id_, data.shelf_id_);
                
                if (nowCfg == null)
                {
                    DebugHelper.Log("查询物品购买限制配置错误！物品ID：" + data.class_id_ + " 货架ID：" + data.shelf_id_);
                    wringLabel.text = "条件配置错误";
                }
                else
                {
                    wringLabel.text = nowCfg.explainStr;
                }
            }
        }

        public void FillData()
        {
            _curData = null;
            _curShelfId = 0;

            if (!mNullGo.activeSelf)
            {
                mNullGo.SetActive(true);
            }

            if (mFullGo.activeSelf)
            {
                mFullGo.SetActive(false);
            }
        }

        private void InitGridItem(GameObject[] gos)
        {
            if (gos.Length <= 0)
            {
                return;
            }
            mGridItem = gos[0].GetComponent<UIGridItem>();
        }

        // 购买物品
        private void OnBuyClick(UIEventDispatcher sender)
        {
            if (_curData == null)
            {
                return;
            }

            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();            

            // Funds are checked again at click time because FillData's check only reflects the
            // moment the cell was filled; when short, the click does nothing.
            if (player.HasEnoughMoney(_curData.pay_type_, _curData.price_, _curData.pay_item_classid_))
            {
                // Always buys one unit; the event payload order is shelf id, class id, count.
                byte buyCount = 1;
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_COMMODITY_BYITEM, new object[] { _curShelfId, _curData.class_id_, buyCount});
            }
        }

        // 是否满足要求
        private bool CheckConditions(string str)
        {
            // A null parse result counts as met, so the item shows as unlocked; otherwise the
            // expression result goes through Convert.ToBoolean, which gives false for null.
            ExprBase expr = ConditionParser.Instance.Parse(str);
            if (expr == null)
            {
                return true;
            }

            object result = expr.Execute(new EventParams());
            return Convert.ToBoolean(result);
        }
    }
}
