/*
 * Shows the monarch status panel: countdowns for energy and power restoration, plus a set of
 * fight-servant slots. OnInitialized collects the slot templates under fightServantRoot once and
 * hands each a back-reference to this window. Each update calls RefreshData when money data is
 * dirty. UpdateTime then rewrites the four timer labels every update while the local player data
 * manager exists. Button handlers open the VIP window or the quick-buy dialogs, or show a
 * confirmation box that uses a restore item.
 */
namespace UserInterface.Windows
{
    using GameData;
    using GameObj;
    using GameObj.Configs;
    using UnityEngine;
    using UserInterface.Basis;
    using UserInterface.Controls;
    using UserInterface.Data;
    using UserInterface.Events;

    [AddComponentMenu("SylaNo/UIWindows/MonarchWindow")]
    public partial class MonarchWindow : UIWindow
    {
        /// <summary>
        /// "Cur" labels show the time until the next single point returns. "All" labels show the
        /// time until the value is full; see UpdateTime for how both are derived.
        /// </summary>
        [SerializeField]
        private UILabel CurEnergyRestoreTime = null;

        [SerializeField]
        private UILabel AllEnergyRestoreTime = null;

        [SerializeField]
        private UILabel CurPowerRestoreTime = null;

        [SerializeField]
        private UILabel AllPowerRestoreTime = null;

        [SerializeField]
        private UIProgressBar powerRestoreTimeBar = null;

        [SerializeField]
        private UIProgressBar energyRestoreTimeBar = null;

        [SerializeField]
        private GameObject fightServantRoot = null;

        [HideInInspector, SerializeField]
        protected string playName = null;

        [HideInInspector, SerializeField]
        protected string playLevel = null;

        [SerializeField, HideInInspector]
        protected string playExp = null;

        [HideInInspector, SerializeField]
        protected string playEnergy = null;

        [HideInInspector, SerializeField]
        protected string goldMoney = null;

        [HideInInspector, SerializeField]
        protected string playVIP = null;

        [SerializeField, HideInInspector]
        protected string growUpMax = null;

        [SerializeField, HideInInspector]
        protected string servantLevelMax = null;

        [SerializeField, HideInInspector]
        protected string playPower = null;

        [HideInInspector, SerializeField]
        protected string silverMoney = null;

        [HideInInspector, SerializeField]
        protected string allFightPoint = null;

        #region Members
        /// <summary>
        /// Filled once in OnInitialized from the children of fightServantRoot.
        /// </summary>
        private System.Collections.Generic.List<FightServantTemplate> fightServantList = new System.Collections.Generic.List<FightServantTemplate>();

        #endregion


        #region Method override


        protected override bool OnInitialized()
        {
            if (fightServantRoot != null)
            {
                // Passing true includes inactive children, so hidden slots are collected too.
                FightServantTemplate[] tempItemList = fightServantRoot.GetComponentsInChildren<FightServantTemplate>(true);
                fightServantList.AddRange(tempItemList);

                for (int i = 0; i < fightServantList.Count; i++)
                {
                    fightServantList[i].SetWindow(this);
                }
            }

            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            RefreshData();
            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            if (DataProvider.LocalPlayerDataMgr != null)
            {
                // Only the money flag triggers RefreshData here. The timers below are redrawn on
                // every update regardless.
                if (DataProvider.LocalPlayerDataMgr.MoneyDataDirty)
                {
                    RefreshData();
                }

                UpdateTime();
            }

            base.OnUpdate();
        }

        private void UpdateTime()
        {
            // Assumes a local player exists whenever LocalPlayerDataMgr is non-null.
            LocalPlayer tempPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            int restoreTime = 0;
            int energyRestoreTime = 0;

            if (tempPlayer.FullPlayerData.energy_ < tempPlayer.PlayerDataComponent.MaxEnergy)
            {
                // EnvDataMgr.EnergyRestoreTime is on the same clock as Time.realtimeSinceStartup,
                // so the difference is the seconds left until full. Convert.ToInt32 rounds it to
                // the nearest whole second.
                energyRestoreTime = System.Convert.ToInt32(DataProvider.EnvDataMgr.EnergyRestoreTime - Time.realtimeSinceStartup);
            }
            else
            {
                energyRestoreTime = 0;
            }

            // The remainder after whole restore intervals is the time to the next point. With an
            // interval of 300 and 1000 seconds left, restoreTime is 100: Cur reads 00:01:40 and
            // All reads 00:16:40.
            restoreTime = energyRestoreTime % GlobalConstCfgHelper.Instance.energy_restore_time_;
            // Hours are not wrapped, so the hours field is simply the whole number of hours.
            CurEnergyRestoreTime.text = string.Format("{0:00}:{1:00}:{2:00}", restoreTime / 3600, restoreTime / 60 % 60, restoreTime % 60);
            AllEnergyRestoreTime.text = string.Format("{0:00}:{1:00}:{2:00}", energyRestoreTime / 3600, energyRestoreTime / 60 % 60, energyRestoreTime % 60);

            if (tempPlayer.FullPlayerData.power_ < tempPlayer.PlayerDataComponent.MaxPower)
            {
                // The same local variable is reused to hold the power countdown.
                energyRestoreTime = System.Convert.ToInt32(DataProvider.EnvDataMgr.PowerRestoreTime - Time.realtimeSinceStartup);
            }
            else
            {
                energyRestoreTime = 0;
            }

            // Same derivation as for energy, using the power restore interval.
            restoreTime = energyRestoreTime % GlobalConstCfgHelper.Instance.power_restore_time_;
            CurPowerRestoreTime.text = string.Format("{0:00}:{1:00}:{2:00}", restoreTime / 3600, restoreTime / 60 % 60, restoreTime % 60);
            AllPowerRestoreTime.text = string.Format("{0:00}:{1:00}:{2:00}", energyRestoreTime / 3600, energyRestoreTime / 60 % 60, energyRestoreTime % 60);
        }

        private void UseRestoreItem(UIEventDispatcher send)
        {
            MsgBoxInfo tempMsgInfo = new MsgBoxInfo();

            // paramStr "0" shows the first message and uses class id 600002. Any other value shows
            // the second message and uses class id 600003.
            if (send.paramStr == "0")
            {
                tempMsgInfo.title = "体力恢复";
                tempMsgInfo.message = "使用体力恢复药可以恢复30点体力";
                tempMsgInfo.type = MsgBoxInfo.ButtonType.OkCancel;

                // The item is looked up only when OK is pressed. USE_ITEM is raised with its guid
                // only if the player still holds one at that moment.
                MsgBoxWindow.OnOkEvent += (itemObject, itemData) =>
                {
                    ItemDataBase tempItemData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetFirstItem(600002);

                    if (tempItemData != null)
                    {
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.USE_ITEM, tempItemData.guid_);
                    }
                };

                MsgBoxWindow.Show("HOkCanel", "Warning", tempMsgInfo);
            }
            else
            {
                tempMsgInfo.title = "耐力力恢复";
                tempMsgInfo.message = "使用耐力恢复药可以恢复30点耐力";
                tempMsgInfo.type = MsgBoxInfo.ButtonType.OkCancel;

                MsgBoxWindow.OnOkEvent += (itemObject, itemData) =>
                {
                    ItemDataBase tempItemData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetFirstItem(600003);

                    if (tempItemData != null)
                    {
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.USE_ITEM, tempItemData.guid_);
                    }
                };

                MsgBoxWindow.Show("HOkCanel", "Warning", tempMsgInfo);
            }
        }

        private void OnClickVip(UIEventDispatcher send)
        {
            UIManager.Show<VipWindow>();
        }

        private void OnRecoveryEnergy(UIEventDispatcher sender)
        {
            // Buying is delegated entirely to QuickBuyManager.
            QuickBuyManager.Instance.ShowBuyEnergy();
        }

        private void OnRecoveryPower(UIEventDispatcher sender)
        {
            QuickBuyManager.Instance.ShowBuyPower();
        }

        #endregion
    }
}
