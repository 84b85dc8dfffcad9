/*
 * Shows a servant's training panel. Each TrainTemplate in trainList displays one training type,
 * with its list index as the type. OnRefresh reads the servant GUID and fills every template.
 * OnUpdate refills them on dirty player, money or servant flags, and plays the effect of the
 * template trained last when TRAIN_UPGRADE is raised. It also recolors the strengthen-cost text
 * against gold_money_. The double-growth toggle switches all templates to the strengthened rate,
 * and OnTrain and OnTrainReset read the type from the button's paramStr.
 */
using UnityEngine;
using System;
using UserInterface.Basis;
using UserInterface.Events;
using GameData;
using GameObj;
using CoreSystem;
using UserInterface.Controls;
using CoreSystem.Basis;
using System.Collections.Generic;
using GameObj.Configs;
using UserInterface.Data;

namespace UserInterface.Windows
{
    /// <summary>
    /// 仆从培养界面
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/TrainPopUpWindow")]
    public class TrainPopUpWindow : Basis.UIWindow
    {       
        /// <summary>
        /// 培养模板列表
        /// </summary>
        [SerializeField]
        private List<TrainTemplate> trainList = null;

        [SerializeField]
        private UIToggle doubletrainToggle = null;

        /// <summary>
        /// 仆从GUID
        /// </summary>
        private long servantGUID = 0;

        private int GuideWindowID = "TrainPopUpWindow".GetHashCode();

        private bool isDoubleTrain = false;

        /// <summary>
        /// Index of the template whose train request was sent last; -1 means none, so a
        /// TRAIN_UPGRADE flag with nothing pending only clears the flag.
        /// </summary>
        private int tempTrainType = -1;

        /// <summary>
        /// Rebuilt each frame in OnUpdate, colored by whether gold_money_ covers
        /// strengthen_train_cost_.
        /// </summary>
        [SerializeField]
        private string strengthenCostLabel = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected Color labelColor = Color.white;

        public TrainPopUpWindow()
            : base()
        {
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // requestDataArray[0] must be a boxed long.
            servantGUID = (long)requestDataArray[0];

            RefreshData(servantGUID);

            base.OnPreShow();
        }

        protected override void OnUpdate()
        {
            //角色
            if (DataProvider.LocalPlayerDataMgr != null)
            {
                //角色属性脏了，刷新
                if (DataProvider.LocalPlayerDataMgr.PlayAttrDirty
                    || DataProvider.LocalPlayerDataMgr.MoneyDataDirty
                    || DataProvider.LocalPlayerDataMgr.ServantDataDirty)
                {
                    RefreshData(servantGUID);
                }
            }

            if(DataProvider.EnvDataMgr.UpdateSourceFlag[(int)EnumUpdateSourceFlag.TRAIN_UPGRADE])
            {
                if(tempTrainType != -1)
                {
                    trainList[tempTrainType].PlayEffect();
                }
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)EnumUpdateSourceFlag.TRAIN_UPGRADE] = false;
                tempTrainType = -1;
            }

            int cost = ((ServantCfg)ServantCfgHelper.Instance).servant_misc_cfg_.strengthen_train_cost_;
            if(DataProvider.LocalFullPlayerData.gold_money_ >= cost)
            {
                strengthenCostLabel = "使用 [ffc823]" + cost + "[-]      得到双倍成长";
            }
            else
            {
                strengthenCostLabel = "使用 [FF0033]" + cost + "[-]      得到双倍成长";
            }

            base.OnUpdate();
        }

        protected override void OnPostHide()
        {
            // Cleared on hide; the next OnRefresh supplies the GUID again.
            servantGUID = 0;

            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
        }

        protected override void OnPreShow()
        {
            base.OnPreShow();
        }

        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }

        protected override void OnPreHide()
        {
            base.OnPreHide();
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="servantID"></param>
        private void RefreshData(long servantID)
        {
            var servantData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(servantID);
            if (servantData == null)
            {
                return;
            }
       
            // Index i is passed as the train type, so trainList order must match the EnumTrainType
            // values.
            for (int i = 0; i < trainList.Count; i++)
            {
                trainList[i].FillData(servantData, i, isDoubleTrain);
            }
        }

        /// <summary>
        /// 执行培养
        /// </summary>
        private void OnTrain(UIEventDispatcher send)
        {
            // paramStr holds the type index, which is kept so OnUpdate can play that template's
            // effect.
            tempTrainType = Convert.ToInt32(send.paramStr);
            var servantData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(servantGUID);
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.TRAIN, new object[] { tempTrainType, servantData.guid_, isDoubleTrain });
        }

        /// <summary>
        /// 重置培养
        /// </summary>
        private void OnTrainReset(UIEventDispatcher sender)
        {
            int type = Convert.ToInt32(sender.paramStr);
            var servantData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(servantGUID);
            // The confirmation window gets the type and the servant data object.
            UIManager.Show<TrainConfirmWindow>(new object[] { type, servantData });
        }

        /// <summary>
        /// 强化培养
        /// </summary>
        public void ChangeDoubleTrainToggle()
        {
            // Turning the toggle on with gold below strengthen_train_cost_ turns it back off and
            // shows a tip; turning it off is never checked.
            if(UIToggle.current.value)
            {
                int cost = ((ServantCfg)ServantCfgHelper.Instance).servant_misc_cfg_.strengthen_train_cost_;
                if (DataProvider.LocalFullPlayerData.gold_money_ < cost)
                {
                    doubletrainToggle.value = false;
                    FlyTipsWindow.PushFlyTips("元宝不足，无法使用双倍成长");
                }
            }

            // Reads the toggle after that correction; the label color and every template's growth
            // value follow it.
            isDoubleTrain = doubletrainToggle.value;
            if (isDoubleTrain)
            {
                labelColor = Color.green;
            }
            else
            {
                labelColor = Color.white;
            }
            RefreshData(servantGUID);
        }
    }
}
