/*
 * Fills one cell of the recharge shop list from a RechargeCfgData entry. FillData picks one of two
 * nested serialized views by the entry's type_: type 1 uses the month-card view, every other type
 * uses the gold-pack view, and the view not chosen is hidden. The parameterless FillData hides
 * both views and forgets the entry, leaving a blank cell. Both views compute the charged price as
 * price_ × discount_ / 100 in integer arithmetic, and the gold-pack view also works out a bonus
 * amount from the player's recharge history.
 */
using System;
using System.Collections.Generic;

using CoreSystem;
using GameObj;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Windows;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;
using UnityEngine;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/PayShopItemTemplete")]
    public sealed class PayShopItemTemplete : UIDataSource
    {
        /// <summary>
        /// Month-card view: a node with two alternative card images for the 30 and 90 price
        /// variants, plus name and price labels. When nodeGo is missing, both methods return
        /// without doing anything.
        /// </summary>
        [Serializable]
        [HideInInspector]
        private sealed class MethodCardElement
        {
            [SerializeField]
            private GameObject nodeGo = null;
            [SerializeField]
            private GameObject cardTexture_30 = null;
            [SerializeField]
            private GameObject cardTexture_90 = null;
            [SerializeField]       
            private UILabel nameLabel = null;
            [SerializeField]
            private UILabel priceLabel = null;

            public void ShowElement(RechargeCfgData data)
            {
                if (nodeGo == null)
                {
                    return;
                }

                if (!nodeGo.activeSelf)
                {
                    nodeGo.SetActive(true);
                }

                // Only prices 30 and 90 switch the images; any other price leaves both images as
                // an earlier fill set them.
                if(data.price_ == 30)
                {
                    if(!cardTexture_30.activeSelf)
                    {
                        cardTexture_30.SetActive(true);
                    }
                    if(cardTexture_90.activeSelf)
                    {
                        cardTexture_90.SetActive(false);
                    }
                }
                else if(data.price_ == 90)
                {
                    if (!cardTexture_90.activeSelf)
                    {
                        cardTexture_90.SetActive(true);
                    }
                    if (cardTexture_30.activeSelf)
                    {
                        cardTexture_30.SetActive(false);
                    }
                }

                nameLabel.text = data.price_.ToString() + "元月卡";
                // Integer division truncates: price 30 with discount 85 gives 2550 / 100 = 25, not
                // 25.5.
                int realPrice = data.price_ * data.discount_ / 100;
                priceLabel.text = "￥" + realPrice.ToString();
            }

            public void HideElement()
            {
                if(nodeGo == null)
                {
                    return;
                }
                if(nodeGo.activeSelf)
                {
                    nodeGo.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Gold-pack view: the gold amount, the price, and an optional bonus badge (giveGo) whose
        /// label shows the extra gold granted.
        /// </summary>
        [Serializable]
        [HideInInspector]
        private sealed class ShopItemElement
        {
            [SerializeField]
            private GameObject nodeGo = null;
            [SerializeField]
            private GameObject giveGo = null;
            [SerializeField]
            private UILabel goldLabel = null;
            [SerializeField]
            private UILabel giveLable = null;
            [SerializeField]
            private UILabel priceLabel = null;

            public void ShowElement(RechargeCfgData data)
            {
                if(!nodeGo.activeSelf)
                {
                    nodeGo.SetActive(true);
                }
                FullPlayerInfo fullData = DataProvider.LocalFullPlayerData;
                goldLabel.text = data.volume_.ToString();
                int realPrice = data.price_ * data.discount_ / 100;
                priceLabel.text = realPrice.ToString();
                short giveCount = 0;
                // With no limited rewards configured, the bonus is the fixed RECHARGE_GOLD value
                // from extra_data_, or 0 when that key is absent.
                if (data.limit_reward_ == null || (data.limit_reward_ != null && data.limit_reward_.Count == 0))
                {
                    data.extra_data_.TryGetValue((sbyte)RECHARGE_EXTRA_DATA.RECHARGE_GOLD, out giveCount);
                }
                else
                {
                    // Expands limit_reward_ into one bonus per purchase. For example, entries
                    // (vaule_ 100, time_ 2) and (vaule_ 50, time_ 1) give [100, 100, 50].
                    List<short> vecValue = new List<short>();
                    for(int i = 0; i<data.limit_reward_.Count;++i)
                    {
                        for(int j = 0; j<data.limit_reward_[i].time_; ++j)
                        {
                            vecValue.Add(data.limit_reward_[i].vaule_);
                        }
                    }
                    short haveTimes = 0;
                    // The player's past purchase count for this entry id, or 0 when the id has no
                    // record.
                    fullData.recharge_time_.TryGetValue(data.id_, out haveTimes);
                    // With the list [100, 100, 50]: 0 or 1 earlier purchases give 100, 2 give 50,
                    // and 3 or more fall back to the fixed RECHARGE_GOLD value.
                    if(haveTimes == 0)
                    {
                        giveCount = vecValue[0];
                    }else if(haveTimes >= vecValue.Count)
                    {
                        data.extra_data_.TryGetValue((sbyte)RECHARGE_EXTRA_DATA.RECHARGE_GOLD, out giveCount);
                    }
                    else
                    {
                        giveCount = vecValue[haveTimes];
                    }
                }
                // A bonus of 0 hides the badge entirely instead of showing a zero.
                if (giveCount == 0)
                {
                    if(giveGo.activeSelf)
                    {
                        giveGo.SetActive(false);
                    }

                }
                else
                {
                    if(!giveGo.activeSelf)
                    {
                        giveGo.SetActive(true);
                    }
                    giveLable.text = giveCount.ToString();
                }
            }

            public void HideElement()
            {
                if(nodeGo.activeSelf)
                {
                    nodeGo.SetActive(false);
                }
            }
        }


        [SerializeField]
        MethodCardElement methodCardElement = null;
        [SerializeField]
        ShopItemElement shopItemElement = null;

        private RechargeCfgData curData = null;

        /// <summary>
        /// Stores the entry and shows exactly one of the two views. data must be non-null, because
        /// type_ is read immediately.
        /// </summary>
        public void FillData(RechargeCfgData data)
        {
            curData = data;
            if(data.type_ == 1)
            {
                shopItemElement.HideElement();
                methodCardElement.ShowElement(data);
            }
            else
            {
                methodCardElement.HideElement();
                shopItemElement.ShowElement(data);
            }
        }

        /// <summary>
        /// Overload for padding cells beyond the last entry: clears the stored entry and hides both
        /// views.
        /// </summary>
        public void FillData()
        {
            curData = null;
            methodCardElement.HideElement();
            shopItemElement.HideElement();
        }
    }
}
