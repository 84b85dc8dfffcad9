/*
 * Window that reports what was collected from one of three producing buildings, picked by an open
 * type of 2, 3 or 4. OnRefresh reads the type, money, wood and a third count from the request
 * data, and sets the money and wood labels. For a matching type it also looks up the produced item
 * in the misc config, loads its icon, labels it with the third count and activates only that
 * building's panel. The OK button raises the gain-resource event with the same type. Any other
 * type leaves the panels as they were, and OK does nothing.
 */
namespace UserInterface.Windows
{
    using CoreSystem;
    using CoreSystem.Basis;
    using GameData;
    using GameObj.Configs;
    using UnityEngine;
    using UserInterface;
    using UserInterface.Assistant;
    using UserInterface.Basis;
    using UserInterface.Controls;
    using UserInterface.Events;
    using UserInterface.Windows.Common;
    using GameObj;
    using GameObj.Configs;
    using CoreSystem;
    using CoreSystem.Assistant;
    using CoreSystem.Basis;
    using GameData;
    using GameObj;
    using UserInterface.Basis;
    using UserInterface.Controls;
    using UserInterface.Events;
    using UserInterface.Windows.Common;
    using UnityEngine;
    using UnityEngine;
    using UserInterface.Basis;
    using UserInterface.Controls;

    /// <summary>
    /// 军机营奖励获得窗体
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HegemonyRewardGainWindow")]
    public class HegemonyRewardGainWindow : UIWindow
    {
		public GameObject xiaoChang = null;
		public GameObject junJiYin = null;
		public GameObject shuYuan = null;

		public UILabel xiaoChangLabel = null;
		public UILabel junJiYinLabel = null;
		public UILabel shuYuanLabel = null;

		public UILabel money = null;
		public UILabel wood = null;

		public UITexture xiaoChang_Icon = null;
		public UITexture junJiYin_Icon = null;
		public UITexture shuYuan_Icon = null;
		/// <summary>
		/// Stays -1 until the first refresh. OnOk only raises an event for the values 2, 3 and 4.
		/// </summary>
		private sbyte _openType = -1;
        private int GuideWindowID = "HegemonyRewardGainWindow".GetHashCode();
		/// <summary>
		/// Icon folder prefix. The item's icon id and ".png" are appended to it to form the load
		/// path.
		/// </summary>
		private string iconPath = "Textures/UI/Icon/";
		protected override bool OnPrepared()
		{
			return base.OnPrepared();
		}

		protected override bool OnInitialized()
		{
			return base.OnInitialized();
		}

		#region 事件

		private void OnOk(UIEventDispatcher sender)
		{
			if(_openType == 2)//小厂
			{
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_GAIN_RES, new object[] { (sbyte)2});
			}
			else if(_openType == 3)//军机
			{
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_GAIN_RES, new object[] { (sbyte)3});
			}
			else if(_openType == 4)//树园
			{
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_GAIN_RES, new object[] { (sbyte)4});
			}
		}

		#endregion

		protected override void OnRefresh()
		{
            // These are unboxing casts, so each entry must be boxed as exactly that type: sbyte
            // first, then three longs. An int in any slot throws InvalidCastException, and the
            // rollback array follows these types.
            sbyte openType = (sbyte)requestDataArray[0];
            _openType = openType;
            long moneyCnt = (long)requestDataArray[1];
            long woodCnt = (long)requestDataArray[2];
            long weiWangCnt = (long)requestDataArray[3];
            money.text = "银币X" + moneyCnt;
            wood.text = "木材X" + woodCnt;
			sbyte type = 0;
			string iconStr = "";

			if(openType == 2)
			{
				type = 2;
				// The open type is used directly as the index, so produce_item_class_id_ needs
				// entries up to index 4.
				int itemClassId = ((HegemonyCfg)GameObj.Configs.HegemonyCfgHelper.Instance).misc_data_.produce_item_class_id_[type];
				var itemConfig = ItemCfgHelper.Instance.Get(itemClassId);
				iconStr = iconPath+itemConfig.data.icon_id_;
                // iconStr always begins with iconPath, so it is never empty and the load is always
                // requested. For example, an icon id of 12 loads Textures/UI/Icon/12.png.
                if (iconStr != "")
                {
                    iconStr = iconStr + ".png";
                    this.RequestLoad(iconStr, this.xiaoChang_Icon);
                }
				// The third request value is shown here next to the produced item's name, for
				// example "name X30".
				xiaoChangLabel.text = itemConfig.data.name_+"X"+weiWangCnt;
				xiaoChang.SetActive(true);
				junJiYin.SetActive(false);
				shuYuan.SetActive(false);
			}
			else if(openType == 3)
			{
				type = 3;
				int itemClassId = ((HegemonyCfg)GameObj.Configs.HegemonyCfgHelper.Instance).misc_data_.produce_item_class_id_[type];
				var itemConfig = ItemCfgHelper.Instance.Get(itemClassId);
				iconStr = iconPath+itemConfig.data.icon_id_;
                if (iconStr != "")
                {
                    iconStr = iconStr + ".png";
                    this.RequestLoad(iconStr, this.junJiYin_Icon);
                }
				junJiYinLabel.text = itemConfig.data.name_+"X"+weiWangCnt;
				xiaoChang.SetActive(false);
				junJiYin.SetActive(true);
				shuYuan.SetActive(false);
			}
			else if(openType == 4)
			{
				type = 4;
				int itemClassId = ((HegemonyCfg)GameObj.Configs.HegemonyCfgHelper.Instance).misc_data_.produce_item_class_id_[type];
				var itemConfig = ItemCfgHelper.Instance.Get(itemClassId);
				iconStr = iconPath+itemConfig.data.icon_id_;
                if (iconStr != "")
                {
                    iconStr = iconStr + ".png";
                    this.RequestLoad(iconStr, this.shuYuan_Icon);
                }
				shuYuanLabel.text = itemConfig.data.name_+"X"+weiWangCnt;
				xiaoChang.SetActive(false);
				junJiYin.SetActive(false);
				shuYuan.SetActive(true);
			}
			// Called after the branch has made its RequestLoad call. It is still called when the
			// type matched no branch and nothing was requested.
			BeginLoad();
			base.OnRefresh();
		}

		private void Update()
		{

		}

        protected override object OnRequestShowByRollback()
        {
            // Type 0 matches no branch, so a rollback reshow updates only the money and wood
            // labels, both to 0.
            return new object[]{(sbyte)0, 0L, 0L, 0L};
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
