/*
 * Popup shown when the player has too few tokens to finish training early. OnRefresh takes the
 * training item from the request data, copies its cooldown and raises a shop price query for the
 * token item class in the level-1 base config. Update counts the cooldown down once per second.
 * The OK button raises a buy request for that same item class; the cancel button only hides the
 * window. A rollback reshows the window with the stored item.
 */
namespace UserInterface.Windows
{
    using GameObj.Configs;
    using UnityEngine;
	using UserInterface.Events;
	using UserInterface.Basis;
    using CoreSystem;
	using GameObj.Configs;
    using CoreSystem.Basis;
    using UserInterface.Controls;

    using UserInterface.Assistant;
    using UserInterface.Basis;
    using UserInterface.Controls;
    using UserInterface.Data;
    using UserInterface.Events;
    using UserInterface.Windows;
    using UserInterface.Windows.Common;
    using GameData;
    using GameCommon;
    using GameObj;
    using GameObj.Configs;
    using GameObj.Assistant;
    [AddComponentMenu("SylaNo/UIWindows/HegemonyBuyItemWindow")]
    public class HegemonyBuyItemWindow : UIWindow {
        public UILabel remainCdTime = null;
        public UILabel goldMoney = null;
        public UILabel itemNum = null;
        public UILabel itemNumTex = null;
        private long cdTime = 0;
        private float elapseTime = 0f;
        private ShuaiYinItem shuaiYinItemData = null;
        /// <summary>
        /// Hash of the window name, used as this window's id with GuideManager.
        /// </summary>
        private int GuideWindowID = "HegemonyBuyItemWindow".GetHashCode();

        #region 按钮事件


        protected override bool OnPrepared() {
            return base.OnPrepared();
        }

        protected override bool OnInitialized() {
            return base.OnInitialized();
        }

        private void OnCancel(UIEventDispatcher sender)    // 取消
        {
            this.Hide();
        }

        private void OnOk(UIEventDispatcher sender)        // 前往
        {
			// Always reads the level-1 base entry, whatever level the base is. The item class
			// therefore comes from the same entry that OnRefresh queries the price for.
			var rewardConfig = GameObj.Configs.HegemonyCfgHelper.Instance.base_camp_.level_data_[1];
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_COMMODITY, new object[] { (sbyte)1, rewardConfig.item_class_id_,(byte)1});
        }

		protected override void OnRefresh()
		{
			var rewardConfig = GameObj.Configs.HegemonyCfgHelper.Instance.base_camp_.level_data_[1];
			// A direct cast, so the first request entry must be a ShuaiYinItem.
			// OnRequestShowByRollback returns the stored item for this reason.
			shuaiYinItemData = (ShuaiYinItem)base.requestDataArray[0];

			cdTime = shuaiYinItemData.cdTime;
			// Only the price query is raised here; this method does not write goldMoney.
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.QUERY_SHOP_ITEM_PRICE,new object[] { (sbyte)1, rewardConfig.item_class_id_ });
			base.OnRefresh();
		}

		private void Update()
		{
			// Once a second has built up, the cooldown drops by one, stopping at 0, and the
			// fraction past the second is discarded when the timer resets.
			this.elapseTime += Time.deltaTime;
			if (this.elapseTime >= 1.0f)
			{
				if (cdTime > 0)
					this.cdTime--;
				remainCdTime.text = ConvertTimeFormatCustom(cdTime);
				this.elapseTime = 0f;


			}
		}

        protected override object OnRequestShowByRollback()
        {
            // Before the first OnRefresh this returns an array holding null, and OnRefresh's cast
            // would then pass null on to the cdTime read.
            return new object[]{ shuaiYinItemData };
        }
        #endregion 按钮事件

        /// <summary>
        /// Same HH:MM:SS conversion as the abort window. For example, 59 gives 00:00:59, and hours
        /// go past 24 without wrapping.
        /// </summary>
        private string ConvertTimeFormatCustom(long totalSeconds)
        {
            if (totalSeconds == -1)
            {
                return "00:00:00";
            }
            string str = "";
            long hours = totalSeconds / 3600;
            if (hours < 10)
            {
                str = str + "0" + hours.ToString();
            }
            else
            {
                str = str + hours.ToString();
            }
            str = str + ":";
            long minutes = (totalSeconds % 3600) / 60;
            if (minutes < 10)
            {
                str = str + "0" + minutes.ToString();
            }
            else
            {
                str = str + minutes.ToString();
            }
            str = str + ":";
            long seconds = (totalSeconds % 3600) % 60;
            if (seconds < 10)
            {
                str = str + "0" + seconds.ToString();
            }
            else
            {
                str = str + seconds.ToString();
            }
            return str;
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
        }

        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }
    }
}
