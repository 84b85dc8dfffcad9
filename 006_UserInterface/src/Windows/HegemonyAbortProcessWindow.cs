/*
 * Popup that offers to end a base training run early. OnRefresh finds the base building (build key
 * 1), takes that level's config, shows its token cost and captures the training item with its slot
 * and cooldown. Update then counts the cooldown down once per second. The finish-now button
 * compares the held tokens with that same config: if too few, it opens the buy window; otherwise
 * it raises the finish-immediately event, computes experience and opens the experience popup. The
 * abort button only marks the item and opens that popup. Both buttons use state that OnRefresh
 * sets, so a refresh must come first.
 */
namespace UserInterface.Windows
{
    using CoreSystem.Basis;
    using UnityEngine;
    using UserInterface;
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
    [AddComponentMenu("SylaNo/UIWindows/HegemonyAbortProcessWindow")]
    public class HegemonyAbortProcessWindow : UIWindow
    {
        public UILabel remainCdTime = null;
        public UILabel itemNum = null;
        public UILabel itemNumTex = null;

        private long cdTime = 0;
        private float elapseTime = 0;
        private short pos = 0;
        private ShuaiYinItem shuaiYinItemData = null;
        // The config of the cost that OnRefresh shows, which the finish button pays.
        private TrainingLevelData shownCostConfig = null;
        /// <summary>
        /// Shared by all instances of this window. OnRefresh falls back to it when the first
        /// request entry is not a ShuaiYinItem, such as the (short)0 from OnRequestShowByRollback.
        /// That fallback only works after an earlier refresh has stored an item here.
        /// </summary>
        public static ShuaiYinItem lastItem = null;

        /// <summary>
        /// Hash of the window name, passed to GuideManager on show and hide so guide steps can
        /// match this window.
        /// </summary>
        private int GuideWindowID = "HegemonyAbortProcessWindow".GetHashCode();

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }


		#region 界面打开/隐藏相关

        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
        }

		#endregion

		/// <summary>
		/// Marks the item as finished at its current progress, then passes it to the experience
		/// popup unchanged.
		/// </summary>
		private void OnFinishAbort(UIEventDispatcher sender)
		{
            shuaiYinItemData.finishType = FinshType.CUR;
            Hide();

            UIManager.Show<HegemonyExpPopUpWindow>(new object[] { shuaiYinItemData });
		}

		private void OnFinishSuccessful(UIEventDispatcher sender)
		{
			// Price check uses the config whose cost OnRefresh shows.
			var rewardConfig = shownCostConfig;
            // The item class and required count both come from shownCostConfig, so the check
            // always matches the cost the player was shown.
            long ticketCount = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(rewardConfig.item_class_id_);
            int costTicketCount = rewardConfig.item_count_;
			if(ticketCount < costTicketCount)
			{
				Hide();
                UIManager.Show<HegemonyBuyItemWindow>(new object[] { shuaiYinItemData });
				return;
			}
			Hide();
            // The finish type is set before the experience popup opens, because the popup receives
            // this same item object.
            shuaiYinItemData.finishType = FinshType.IMMI;
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_SHUAIYING_FINISH_IMMEDIATE,new object[]{(sbyte)pos});

            //计算步兵的经验
            var builds = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
            HegemonyBuildData data = null;
            // Scans the builds for key 1 and stops at the first match. If there is no base, data
            // stays null and the item's exp keeps its previous value.
            builds.Begin();
            while (builds.Next())
            {
                if (builds.Key == 1)//基地
                {
                    data = builds.Value;
                    break;
                }
            }
            if (data != null)
            {
                var totalTime = ((HegemonyCfg)HegemonyCfgHelper.Instance).base_camp_.training_time_limit_ * 60;
				var levelConfig = ((HegemonyCfg)HegemonyCfgHelper.Instance).base_camp_.level_data_[(short)data.level_];
                // Multiplying by 60 and then dividing by 60 gives back the limit, so exp =
                // training_time_limit_ * exp_. For example, a limit of 120 and exp_ of 5 gives
                // 7200 / 60 * 5 = 600.
                shuaiYinItemData.exp = (totalTime / 60) * levelConfig.exp_;
            }
			UIManager.Show<HegemonyExpPopUpWindow>(new object[] { shuaiYinItemData });
		}

		protected override void OnRefresh()
		{
            var builds = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
            HegemonyBuildData data = null;
            builds.Begin();
            while (builds.Next())
            {
                if (builds.Key == 1)//基地
                {
                    data = builds.Value;
                    break;
                }
            }
			TrainingLevelData config = null;
			if (data != null)
			{
				config = ((HegemonyCfg)GameObj.Configs.HegemonyCfgHelper.Instance).base_camp_.level_data_[(short)data.level_];
			}
			else
			{
				// With no base building, the level-1 entry supplies the cost.
				config = ((HegemonyCfg)GameObj.Configs.HegemonyCfgHelper.Instance).base_camp_.level_data_[(short)1];
			}

			// Kept so that OnFinishSuccessful charges the cost that the labels below display.
			shownCostConfig = config;
			var costs = config.item_count_;
			itemNumTex.text = costs.ToString();
            itemNum.text = "消耗 [00ffff]" + costs.ToString() + "[-]个 令牌立即完成吗？";

            // Uses the request item when there is one and remembers it in lastItem for later
            // refreshes that carry no item.
            var temp = (this.requestDataArray[0] as ShuaiYinItem) ?? lastItem;
            lastItem = temp;
            shuaiYinItemData = temp;
            this.pos = temp.pos;
            this.cdTime = temp.cdTime;

			base.OnRefresh();
		}

        protected override object OnRequestShowByRollback()
        {
            // A rollback reshow carries no item, so OnRefresh falls back to lastItem.
            return new object[] { (short)0 };
        }

        private void Update()
        {
            // Time builds up until one second has passed. The reset to 0 drops any leftover
            // fraction, and the count stops at 0.
            this.elapseTime += Time.deltaTime;

            if (this.elapseTime >= 1.0f)
            {
                if (this.cdTime > 0)
                    this.cdTime--;

                this.remainCdTime.text = this.ConvertTimeFormatCustom(this.cdTime);
                this.elapseTime = 0f;
            }
        }

        /// <summary>
        /// Converts seconds to HH:MM:SS. For example, 3725 gives 01:02:05. Hours do not wrap at 24,
        /// so 90000 gives 25:00:00. The value -1 is shown as 00:00:00.
        /// </summary>
        private string ConvertTimeFormatCustom(long t)
        {
            if (t == -1)
                return "00:00:00";
            
            string result = "";
            long temp = t / 3600;
            if (temp < 10)
            {
                result = result + "0" + temp.ToString();
            }
            else
            {
                result = result + temp.ToString();
            }
            result = result + ":";
            long temp2 = (t % 3600) / 60;
            if (temp2 < 10)
            {
                result = result + "0" + temp2.ToString();
            }
            else
            {
                result = result + temp2.ToString();
            }
            result = result + ":";
            long temp3 = (t % 3600) % 60;
            if (temp3 < 10)
            {
                result = result + "0" + temp3.ToString();
            }
            else
            {
                result = result + temp3.ToString();
            }
            return result;
        }
    }
}
