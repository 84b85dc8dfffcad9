/*
 * Shows one training type for a servant. FillData gets the growth per training for that type, the
 * points already spent, the item cost against the owned count, and the point cap. It publishes all
 * of them through data-binder fields and enables the train button only when the items suffice and
 * the cap is not reached. TrainPopUpWindow calls FillData on each template with its list index as
 * the type, and calls PlayEffect after a training upgrade.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using CoreSystem.Basis;
using UserInterface.Events;
using UserInterface.Data;
using GameData;
using GameObj;
using GameObj.Configs;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/TrainTemplate")]
    public class TrainTemplate : Basis.UIDataSource
    {
        [SerializeField]
        protected UIPlayTween effectObject = null;

        [SerializeField]
        [HideInInspector]
        protected string trainCount = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string trainGrowUp = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string trainEffect = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string trainCost = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected Color btnColor = Color.white;
        /// <summary>
        /// True, with a white button, only when training is possible.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected bool isTrigger = true;

        /// <summary>
        ///   更新面板数据显示
        /// </summary>
        public void FillData(ServantItemData servantItemData, int type, bool isDoubleTrain)
        {
            var servantAttrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);

            TrainRecord trainRecord = null;
            short trainCountValue = 0;
            short fixedCountValue = 0;
            short ordinaryCountValue = 0;

            //当前消耗
            int cost = ((ServantCfg)ServantCfgHelper.Instance).servant_misc_cfg_.train_item_count_;
            //当前拥有保有
            int ownNum = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(
                    ((ServantCfg)ServantCfgHelper.Instance).servant_misc_cfg_.train_item_classid_);

            int effect = 0;
            double growthValue = 0;
            double doubleGrowthValue = 0;
            double resultValue = 0;
            // Points allowed per servant level; the total cap is the servant's level times this.
            sbyte trLvLimit = ((GlobalConstCfg)GlobalConstCfgHelper.Instance).level_train_point_;

            ServantMiscData svtMiscData = ((ServantCfg)ServantCfgHelper.Instance).servant_misc_cfg_;
            // A type other than the three handled here leaves every value at zero.
            if (type == (int)EnumTrainType.TYPE_ATTACK)
            {
                growthValue = servantAttrCfg.train_growing_atk_;
                if (servantItemData.train_record_.ContainsKey((sbyte)ETrainType.TRAIN_TYPE_ATTACK))
                {
                    trainRecord = servantItemData.train_record_[(sbyte)ETrainType.TRAIN_TYPE_ATTACK];
                    // Strengthened points count strengthen_train_rate_ times: 10 ordinary and 3
                    // strengthened at rate 2 give 16 effective points, and growth 1.5 then gives
                    // an effect of 24.
                    trainCountValue = (short)(trainRecord.ordinary_point_ + trainRecord.strengthen_point_ * svtMiscData.strengthen_train_rate_);
                    fixedCountValue = trainRecord.strengthen_point_;
                    ordinaryCountValue = trainRecord.ordinary_point_ ;
                }
                doubleGrowthValue = growthValue * svtMiscData.strengthen_train_rate_;
                effect = (int)(growthValue * trainCountValue);
            }
            else if (type == (int)EnumTrainType.TYPE_DEFENSE)
            {
                growthValue = servantAttrCfg.train_growing_def_;
                if (servantItemData.train_record_.ContainsKey((sbyte)ETrainType.TRAIN_TYPE_DEFENSE))
                {
                    trainRecord = servantItemData.train_record_[(sbyte)ETrainType.TRAIN_TYPE_DEFENSE];
                    trainCountValue = (short)(trainRecord.ordinary_point_ + trainRecord.strengthen_point_ * svtMiscData.strengthen_train_rate_);
                    fixedCountValue = trainRecord.strengthen_point_;
                    ordinaryCountValue = trainRecord.ordinary_point_;
                }
                doubleGrowthValue = growthValue * svtMiscData.strengthen_train_rate_;
                effect = (int)(growthValue * trainCountValue);
            }
            else if (type == (int)EnumTrainType.TYPE_HP)
            { 
                growthValue = servantAttrCfg.train_growing_hp_;
                if (servantItemData.train_record_.ContainsKey((sbyte)ETrainType.TRAIN_TYPE_HP))
                {
                    trainRecord = servantItemData.train_record_[(sbyte)ETrainType.TRAIN_TYPE_HP];
                    trainCountValue = (short)(trainRecord.ordinary_point_ + trainRecord.strengthen_point_ * svtMiscData.strengthen_train_rate_);
                    fixedCountValue = trainRecord.strengthen_point_;
                    ordinaryCountValue = trainRecord.ordinary_point_;
                }
                doubleGrowthValue = growthValue * svtMiscData.strengthen_train_rate_;
                effect = (int)(growthValue * trainCountValue);
            }

            // Growth per training uses the strengthened rate when the popup's toggle is on.
            if (isDoubleTrain)
            {
                resultValue = doubleGrowthValue;
            }
            else
            {
                resultValue = growthValue;
            }
          
            bool isCanTrain = true;

            // Shown as cost/owned, with a color prefix when the owned count is short.
            trainCost = cost + "/" + ownNum;

            if (cost > ownNum)
            {
                isCanTrain = false;

                trainCost = ColorCfgHelper.Instance.Get("条件不足") + trainCost;
            }

            //升到最大级数后 不显示培训按键
            if (fixedCountValue + ordinaryCountValue >= servantItemData.level_ * trLvLimit)
            {
                // The cap counts raw points, not weighted ones: level 20 with a limit of 5 allows
                // 100 ordinary plus strengthened points.
                isCanTrain = false;
            }

            if(isCanTrain)
            {
                btnColor = Color.white;
            }
            else
            {
                btnColor = Color.gray;
            }

            isTrigger = isCanTrain;

            // Displays spent/cap, for example 13/100.
            trainCount = (fixedCountValue + ordinaryCountValue) + "/" + (servantItemData.level_ * trLvLimit);

            trainEffect = effect.ToString();

            // Growth is shown with two decimals.
            trainGrowUp = string.Format("{0:f2}", resultValue);

            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        public void PlayEffect()
        {
            // DontRequireReceiver keeps SendMessage from logging an error when nothing handles
            // OnClick.
            effectObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }
}
