/*
 * Confirmation window for resetting one servant's training in one attribute. OnPreShow takes the
 * attribute type and servant from the request data and runs Init. Init shows the reset panel when
 * the reset item is in the bag; otherwise it shows the buy panel and sends a shop price query. It
 * also fills the refund and cost labels. SetResetItemPrice overwrites the tip label with a given
 * price. The reset button raises TRAIN_RESET, and the buy button raises a purchase and then
 * TRAIN_RESET.
 */
using System;
using CoreSystem;
using CoreSystem.Assistant;
using GameObj.Configs;
using UserInterface.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    [UnityEngine.AddComponentMenu("SylaNo/UIWindows/TrainConfirmWindow")]
    public class TrainConfirmWindow : UIWindow
    {
        #region 变量

        [UnityEngine.SerializeField]
		private BuyTrainItemElement buyTrainItemElement = null;
		[UnityEngine.SerializeField]
		private ReturnTrainElement returnTrainElement = null;
        //修炼不可以重置时显示 
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject BuyTrainItem = null;

        //修炼可以重置时显示
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject ResetTrain = null;


        /// <summary>
        /// Read from DataProvider in Init for the gold comparisons.
        /// </summary>
        private FullPlayerInfo playerInfo = null;
        //0:武力 1：智力 2：体质
        private int resetType = -1;
        //重置的副将
        private ServantItemData servantItemData = null;
        /// <summary>
        /// Condition color prefix placed before the gold amount when gold is below the cost,
        /// otherwise empty.
        /// </summary>
        private string colorStr = "";
        //返还的元宝数量
        private int returnMoneyCount = 0;
        //返还的训练符数量
        private int returnItemCount = 0;

        /// <summary>
        /// Set by Init: true with a white color when gold covers the cost, false with gray
        /// otherwise.
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
		public bool flag = true;
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public UnityEngine.Color colorButton = UnityEngine.Color.white;
        
        #endregion
        
		#region  方法
		
		
        protected override void OnPreShow()
        {

            // Element 0 must be a boxed int and element 1 a ServantItemData, or the casts throw. A
            // type of -1 logs an error and returns before Init and base.OnPreShow.
            resetType = (int)requestDataArray[0];
            servantItemData = (ServantItemData)requestDataArray[1];
            if (resetType == -1)
            {
                DebugHelper.LogError("重置类型错误");
                return;
            }
            Init();
            base.OnPreShow();
        }

        public void SetResetItemPrice(int price)
        {
            buyTrainItemElement.tipLabel.text = price.ToString();
        }

        #endregion

        #region 私有方法

        private void Init()
        {
            playerInfo = DataProvider.LocalFullPlayerData;
            //先判断人物背包中是否有次修炼材料
            int haveItemCount = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(ServantCfgHelper.Instance.servant_misc_cfg_.reset_train_item_classid_);
            bool havaItem = false;

            if (haveItemCount > 0)
            {
                havaItem = true;
            }
            else
            {
                //没有重置药水时发送询问消息
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.QUERY_SHOP_ITEM_PRICE, new object[] { (sbyte)ShopTypes.ST_STAMINA, ServantCfgHelper.Instance.servant_misc_cfg_.reset_train_item_classid_ });
            }
            // Exactly one panel is active: reset when the item is owned, buy otherwise.
            ResetTrain.SetActive(havaItem);
            BuyTrainItem.SetActive(!havaItem);
            //重置副将消耗材料个数
            short length = ServantCfgHelper.Instance.servant_misc_cfg_.train_item_count_;
            //重置副将消耗元宝数
            int requirecost = ServantCfgHelper.Instance.servant_misc_cfg_.strengthen_train_cost_;
            
            if(playerInfo.gold_money_<requirecost)
            {
                colorStr = ColorCfgHelper.Instance.Get("条件不足");
            }
            else
            {
                colorStr = "";
            }
            //普通修炼点数
            int ordinaryPoint = 0;
            //强化修炼点数
            int enhancePoint = 0;
            //当前副将的修炼 
            switch ((AttrTypes)resetType)
            {
                case AttrTypes.AT_STRENGTH:
                    if (servantItemData.train_record_.ContainsKey((sbyte)TrainRecordType.STRENGTH_ADD))
                    {
                        TrainRecord tempTrainRecord = servantItemData.train_record_[(sbyte)TrainRecordType.STRENGTH_ADD];
                        ordinaryPoint = tempTrainRecord.ordinary_point_;
                        enhancePoint = tempTrainRecord.strengthen_point_;
                        
                    }
                    break;
                case AttrTypes.AT_INTELLIGENCE:
                    if (servantItemData.train_record_.ContainsKey((sbyte)TrainRecordType.INTELLIGENCE_ADD))
                    {
                        TrainRecord tempTrainRecord = servantItemData.train_record_[(sbyte)TrainRecordType.INTELLIGENCE_ADD];
                        ordinaryPoint = tempTrainRecord.ordinary_point_;
                        enhancePoint = tempTrainRecord.strengthen_point_;
                    }
                    break;
                case AttrTypes.AT_PHYSIQUE:
                    if (servantItemData.train_record_.ContainsKey((sbyte)TrainRecordType.PHYSIQUE_ADD))
                    {
                        TrainRecord tempTrainRecord = servantItemData.train_record_[(sbyte)TrainRecordType.PHYSIQUE_ADD];
                        ordinaryPoint = tempTrainRecord.ordinary_point_;
                        enhancePoint = tempTrainRecord.strengthen_point_;
                    }
                    break;
            }

            // The gold refund counts only strengthened points, while the item refund counts both
            // kinds. With cost 50, count 2, ordinary 3 and strengthened 1, the refund is 50 gold
            // and 2*(3+1) = 8 items.
            returnMoneyCount = requirecost * enhancePoint;
            returnItemCount = length * (ordinaryPoint + enhancePoint);


            returnTrainElement.returnMoneyLabel.text = "元宝x" + returnMoneyCount.ToString();
            returnTrainElement.returnItemCountLabel.text = "训练符x" + returnItemCount.ToString();

            buyTrainItemElement.moneyLabel.text =  colorStr+playerInfo.gold_money_.ToString();
            buyTrainItemElement.ItemCountLabel.text = haveItemCount.ToString();

            // Shows the cost with the condition color or with a fixed color tag; a later
            // SetResetItemPrice call replaces this text.
            if(playerInfo.gold_money_ < requirecost)
            {
                buyTrainItemElement.tipLabel.text = ColorCfgHelper.Instance.Get("条件不足") + requirecost.ToString();
                flag = false;
                colorButton = UnityEngine.Color.gray;
            }
            else
            {
                buyTrainItemElement.tipLabel.text = "[DAA520]" + requirecost.ToString();
                flag = true;
                colorButton = UnityEngine.Color.white;
            }
                
        }
 

        #endregion

		#region 按钮响应函数

        /// <summary>
        /// 点击重置
        /// </summary>
        private void OnClickReset(UIEventDispatcher sender)
        {
            // Raises the reset only when a servant and a valid type are set; otherwise it logs an
            // error.
            if (servantItemData != null && resetType!=-1)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.TRAIN_RESET, new object[] { resetType, servantItemData.guid_ });
            }
            else
            {
                DebugHelper.LogError("副将选择错误/重置类型错误");
            }
        }
        #endregion 

        /// <summary>
        /// 快捷购买重置物品
        /// </summary>
        private void OnClickBuyResetItem(UIEventDispatcher sender)
        {
            // Buys one reset item from the ST_STAMINA shop and raises the reset for the same type
            // and servant in the same call.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_COMMODITY, new object[] { (sbyte)ShopTypes.ST_STAMINA, ServantCfgHelper.Instance.servant_misc_cfg_.reset_train_item_classid_,(byte)1});
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.TRAIN_RESET, new object[] { resetType, servantItemData.guid_});
        }

        /// <summary>
        /// Serializable so the inspector can hold these label groups as fields of the window.
        /// </summary>
        [System.Serializable]
        [UnityEngine.HideInInspector]
        private sealed class BuyTrainItemElement
        {
            public UILabel moneyLabel = null;
            public UILabel ItemCountLabel = null;
            public UILabel tipLabel = null;
        }

        [System.Serializable]
        [UnityEngine.HideInInspector]
        private sealed class ReturnTrainElement
        {
            public UILabel returnMoneyLabel = null;
            public UILabel returnItemCountLabel = null;
        }
    }
}
