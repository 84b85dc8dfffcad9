/*
 * Binds one row of the hegemony ranking list to entry index of RankComponent.Rank_Hegemony. It
 * shows the position, name, VIP and level, one icon per fighting servant, and the entry's
 * rank_keys_ value. Initialize does nothing, so all of the work happens in BindData.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj;
using GameObj.Components;


namespace UserInterface.Windows.Common
{
    class HegemonyRankDataProvider : UIListViewItem 
    {
        public UILabel playerRankNum = null;    //排名
        public UILabel playerName = null;   //玩家名字
        public UILabel playerVipNum = null; //玩家VIP数
        public UILabel playerLevel = null;  //玩家等级
        public UILabel playerLayer = null;  //阵容名字
        public GameObject iconList = null;  //高级武将组建
        public UIWindow uiWindow = null;    //武将Icon UIWindow
        public UILabel curPoint = null; //圣杯数

        /// <summary>
        /// Set to the ranked player's id on each bind, replacing the value from any earlier bind.
        /// </summary>
        [HideInInspector]
        public long playerID = 0;   //ID
    

	    public override void Initialize(UIListView listView, GameObject go)
	    {
	    }

        /// <summary>
        /// Returns true in every case; when go is null nothing is read or written.
        /// </summary>
        public override bool BindData(GameObject go, int index)
        {
            if (go != null)
            {
                var rank_ = RankComponent.Rank_Hegemony[index];
                playerID = rank_.player_.id_;

                // The position shown is one-based, so index 0 displays 1.
                playerRankNum.text = (index + 1).ToString();
                playerName.text = rank_.player_.name_;
                playerVipNum.text = "VIP:" + rank_.player_.vip_level_.ToString();
                playerLevel.text = "Lv." + rank_.player_.level_.ToString();

                // Passing true also returns inactive slots. Every slot is first cleared with null
                // data, so slots beyond this entry's servant count show empty rather than a
                // servant bound earlier.
                UIGridItem[] uiGrids = iconList.GetComponentsInChildren<UIGridItem>(true);
                for (int i = 0; i < uiGrids.Length; ++i)
                {
                    uiGrids[i].SetWindow(uiWindow);
                    uiGrids[i].ShowServantInfo(null, 0);
                }

                int index2 = 0;
                // Begin must be called before Next. Each Next that returns true moves to the next
                // servant, which fills the next grid slot in order.
                rank_.fight_servants_.Begin();
                while (rank_.fight_servants_.Next())
                {
                    var grid = uiGrids[index2];
                    grid.SetWindow(uiWindow);
                    grid.ShowName(false);
                    grid.ShowNum(false);

                    ServantItemData itemData = new ServantItemData();
                    // Only class_id_ is set; the ShowName and ShowNum calls above hide the name
                    // and count.
                    itemData.class_id_ = rank_.fight_servants_.Value.class_id_;

                    grid.ShowServantInfo(itemData, 0);

                    // Written inside the loop, so an entry with no fighting servants leaves
                    // curPoint unchanged.
                    curPoint.text = rank_.rank_keys_.ToString();

                    ++index2;
                }
            }
            return true;
        }

    }
}
