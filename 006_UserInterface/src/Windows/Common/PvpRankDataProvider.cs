/*
 * Row binders for list views: PvpRankDataProvider fills one PVP ranking row from
 * RankComponent.Rank_Pvp at the row index, and HegemonyResOutDataProvider accepts any row without
 * changing it.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows.Common
{
	class PvpRankDataProvider : UIListViewItem
	{
        public UILabel playerRankNum = null;
        public UILabel playerName = null;
        public UILabel playerVipNum = null;
        public UILabel playerLevel = null;
        public UILabel playerLayer = null;
        public GameObject iconList = null;
        public UIWindow uiWindow = null;
        public UILabel curPoint = null;

        /// <summary>
        /// Id of the player bound to this row, kept so other code can read which player a row
        /// shows.
        /// </summary>
        [HideInInspector]
        public long playerID = 0;

		public override void Initialize(UIListView listView, GameObject go)
		{

		}
		
		public override bool BindData(GameObject go, int index)
		{
			if (go != null)
			{
                RankInfo data = GameObj.Components.RankComponent.Rank_Pvp[index];
                playerID = data.player_.id_;

				// The row index doubles as the rank position, so row 0 is shown as rank 1.
				playerRankNum.text = (index + 1).ToString();
                playerName.text = data.player_.name_;
                playerVipNum.text = "VIP:" + data.player_.vip_level_;
                playerLevel.text = "Lv." + data.player_.level_;

                UIGridItem[] heroList = iconList.GetComponentsInChildren<UIGridItem>(true);
                // Each fight servant, in iteration order, fills the next hero icon, built from its
                // class id alone; heroList therefore needs at least as many items as there are
                // servants.
                int count = 0;
                data.fight_servants_.Begin();
                while (data.fight_servants_.Next())
                {
                    UIGridItem item = heroList[count];
                    item.SetWindow(uiWindow);
                    item.ShowName(false);
                    item.ShowNum(false);
                    ServantItemData heroItemData = new ServantItemData();
                    heroItemData.class_id_ = data.fight_servants_.Value.class_id_;
                    item.ShowServantInfo(heroItemData, 0);

                    // curPoint is set inside the loop, so it only updates for entries with at
                    // least one fight servant.
                    curPoint.text = data.rank_keys_.ToString();
                    ++count;
                }
              
			}

			return true;
		}
	}

    internal class HegemonyResOutDataProvider : UIListViewItem
    {
        public UIGridItem gridItem = null;

        public override void Initialize(UIListView listView, GameObject go)
        {

        }

        /// <summary>
        /// Returns true with no binding work in either case.
        /// </summary>
        public override bool BindData(GameObject go, int index)
        {
            if (go.activeSelf)
            {

            }


            return true;
        }

    }
}
