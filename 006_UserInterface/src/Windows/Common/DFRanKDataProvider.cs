/*
 * List-row binder for a rank list. BindData takes the entry at the row index from
 * ActivityComponent.Rank, writes rank position, name, VIP level, level and rank key into its
 * labels, then fills the UIGridItem icons under iconList with one servant icon per fight servant,
 * in order. Initialize does nothing.
 */
using System.Collections.Generic;
using GameObj;
using GameObj.Components;
using UnityEngine;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows.Common
{
    class DFRanKDataProvider : UIListViewItem 
    {
        public UILabel playerRankNum = null;
        public UILabel playerName = null;
        public UILabel playerVipNum = null;
        public UILabel playerLevel = null;
        public UILabel playerLayer = null;
        public GameObject iconList = null;
        public UIWindow uiWindow = null;

        [HideInInspector]
        public long playerId = 0;

        public override void Initialize(UIListView listView, GameObject go)
        {
        }

		public override bool BindData(GameObject go, int index)  
        {
            if(go != null)
            {
				List<RankInfo> rank = ActivityComponent.Rank;
			    RankInfo role = rank[index];

					playerId = role.player_.id_;
					// The shown rank is the zero-based index plus one, so row 0 shows 1.
					playerRankNum.text = (index + 1).ToString();
					playerName.text = role.player_.name_;
					playerVipNum.text = "VIP " + role.player_.vip_level_;
					playerLevel.text = "Lv." + role.player_.level_;
					playerLayer.text = role.rank_keys_ + "层";

					UIGridItem[] grids = iconList.GetComponentsInChildren<UIGridItem>(true);
					int iconIndex = 0;

					// Begin restarts the iteration and each Next moves on. Icon slots are taken in
					// order, so iconList needs at least as many UIGridItem children as the entry
					// has fight servants.
					role.fight_servants_.Begin();
					while(role.fight_servants_.Next())
					{
						UIGridItem iconItem = grids[iconIndex];
						iconItem.SetWindow(uiWindow);
						iconItem.ShowName(false);
						iconItem.ShowNum(false);

						// Only class_id_ is copied into a fresh ServantItemData before it is
						// shown.
						ServantItemData servantItem = new ServantItemData();
						servantItem.class_id_ = role.fight_servants_.Value.class_id_;

						iconItem.ShowServantInfo(servantItem, 0);

						iconIndex++;
					}
			}

            return true;
        }
    }
}
