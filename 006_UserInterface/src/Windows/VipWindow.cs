/*
 * VIP window. OnPreShow records the player's VIP level and exp, flushes all data and can jump the
 * list to a requested entry. OnUpdate flushes again when the level rises or the exp changes, and
 * also when the bag data is dirty while the window is shown. Button handlers page the list between
 * 0 and the VIP level limit, claim level gift boxes, and either close or show a tip depending on
 * whether a PayWindow is in the rollback list. Static helpers sum per-level exp from the VIP
 * level-up config.
 */
using System.Collections.Generic;
using GameObj;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Windows.Common;
using GameObj.Configs;
using UserInterface.Assistant;
using UserInterface.Basis;
using UnityEngine;
using UserInterface.Events;
using UserInterface.Common;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/VipWindow")]
    public sealed partial class VipWindow : UIWindow
    {

        public UILabel curVipLevel = null;
        public UILabel progressNum = null;
        public UILabel nextVipLevel = null;
        public UILabel needMoney = null;
        public UISlider sliderObject = null;
        public UIListView listView = null;
        /// <summary>
        /// Snapshots compared every frame in OnUpdate to spot VIP changes.
        /// </summary>
        private short oldVipLevel = 0;
        private long oldVipExp = 0;


        public void OnEndLeft()
        {
        }

        #region 事件绑定

        private void OnVisa(UIEventDispatcher sender)
        {
            bool isShow = true;
            // If any window returned by PeekRoolback is a PayWindow, this window hides; otherwise
            // a fly tip is shown.
            List<UIWindow> windows = UIManager.PeekRoolback();
            if (windows != null)
            {
                for (int i = 0; i < windows.Count; ++i)
                {
                    if (windows[i] is PayWindow)
                    {
                       isShow = false;
                       break;
                    }
                }
            }
            if (isShow)
            {
                FlyTipsWindow.PushFlyTips("敬请期待……");
            }
            else
            {
                UIManager.Hide<VipWindow>();
            }
        }

        private void OnGetBox(UIEventDispatcher sender, GameObject go)
        {
            VipWindowProvider provider = go.GetComponent<VipWindowProvider>();

            FullPlayerInfo info = DataProvider.LocalFullPlayerData;
            LocalPlayer local = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            // Requests the box only when its gift has not been taken and the VIP level reaches the
            // box index; at level 3, box 5 does nothing.
            if (!local.IsVipLevelGiftGotted((byte)provider.curIndex))
            {
                if (info.vip_level_ >= provider.curIndex)
                {
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUG_VIP_BOX, new object[] { (short) provider.curIndex});
                }
            }
        }

        private void OnCheckBoxInfo(UIEventDispatcher sender, GameObject go)
        {
        }

        private void PageNext(UIEventDispatcher sender)
        {
            // Stops at the configured VIP level limit, and PageBack stops at 0.
            if (listView.SelectIndex != GlobalConstCfgHelper.Instance.player_vip_level_limit_)
            {
                listView.SelectIndex++;
            }
        }

        private void PageBack(UIEventDispatcher sender)
        {
            if (listView.SelectIndex != 0)
            {
                listView.SelectIndex--;
            }
        }
        #endregion

        #region 私有方法
        protected override void OnPreShow()
        {
            FullPlayerInfo info = DataProvider.LocalFullPlayerData;
            oldVipLevel = info.vip_level_;
            oldVipExp = info.vip_exp_;
            this.FlushAllData(false);

            if (requestDataArray != null && requestDataArray.Length > 0)
            {
                //将状态时写死在配置文件中的，所以直接指定列表中的序号
                listView.BeginIndex = (short)System.Convert.ToUInt32(requestDataArray[0]) - 1;
            }
            base.OnPreShow();
        }

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override void OnUpdate()
        {
            this.UpdataWindow();
            FullPlayerInfo info = DataProvider.LocalFullPlayerData;
            // A level rise or any exp change triggers a flush; a level drop alone does not.
            if (oldVipLevel < info.vip_level_ || oldVipExp != info.vip_exp_)
            {
                this.FlushAllData(false);
                oldVipLevel = info.vip_level_;
                oldVipExp = info.vip_exp_;
            }
            base.OnUpdate();
        }

        public void UpdataWindow()
        {
            //检测是否有数据更新
            if (this.IsShow() && DataProvider.LocalPlayerDataMgr != null && DataProvider.LocalPlayerDataMgr.ItemBagDataDirty)
            {
                this.FlushAllData(true);
            }
        }

        /// <summary>
        /// Cumulative exp for levels 1 through level; missing entries add 0, and level 0 or below
        /// gives 0. With 10, 20 and 30 for levels 1 to 3, level 3 gives 60.
        /// </summary>
        public static long GetNeedVipExp(short level)
        {
            VipLevelUpCfgData data = null;
            long expNumber = 0;
            for (short i=1; i <= level; i++)
            {
                VipLevelUpCfgHelper.Instance.data_.TryGetValue(i, out data);
                if (data != null)
                {
                    expNumber += data.need_exp_;
                }
            }
            return expNumber;
        }

        /// <summary>
        /// Exp for that one level, or 0 when the config has no entry.
        /// </summary>
        public static long GetNeedVipExpSingle(short level)
        {
            VipLevelUpCfgData data = null;
            VipLevelUpCfgHelper.Instance.data_.TryGetValue(level, out data);
            if (data != null)
            {
                return data.need_exp_;
            }
            return 0;
        }

        /// <summary>
        /// Exp left after subtracting the costs of levels 1 to curLevel from the player's total.
        /// For example, 75 exp with costs 10 and 20 at curLevel 2 leaves 45, and the result goes
        /// negative if the total is short.
        /// </summary>
        long GetCurExpToNextLevel(short curLevel)
        {
            FullPlayerInfo info = DataProvider.LocalFullPlayerData;
            long expNum = info.vip_exp_;
            for (short i= 1; i <= curLevel; i++)
            {
                long needExp = GetNeedVipExpSingle(i);
                expNum -= needExp;
            }
            return expNum;
        }
        protected override void OnRefresh()
        {
            base.OnRefresh();
        }
        #endregion
    }
}
