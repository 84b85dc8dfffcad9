/*
 * Shows a list of servant fragment items with their counts. RecruitSeekHeroWindow.OnRefresh copies
 * a class-id-to-count map from its request data into two static lists kept in parallel and sets
 * the list view's row count. Each row's BindData then reads the entries at its index, looks up the
 * servant config and its fragment item, builds an item object to display, and shows it with an "X"
 * count. Because the lists are static, rows show whatever the most recent refresh stored.
 */
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Controls;
using UserInterface.Windows;
using CoreSystem.Basis;
using GameObj.Configs;
using GameData;
using UserInterface.Basis;

namespace UserInterface.Windows.Common
{
    //抽取英雄界面
    //随机抽取英雄界面
    public class RecruitSeekHeroDataProvider : UIListViewItem
    {
        public UIGridItem _item = null;
        public UILabel itemNum = null;

        public override void Initialize(UIListView listView, GameObject go)
        {

        }

        /// <summary>
        /// Inactive rows are skipped but still report success; index must be within _class_ids.
        /// </summary>
        public override bool BindData(GameObject go, int index)
        {
            if (go.activeSelf == false)
            {
                return true;
            }
            ServantAttrCfg servantCfg = ServantCfgHelper.Instance.GetAttrCfg(RecruitSeekHeroWindow._class_ids[index]);

            ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(servantCfg.fragment_item_id);

            _item.SetWindow(UIManager.Window<RecruitSeekHeroWindow>());
            // The display item is built from the fragment's class id and quality.
            ItemDataBase itemData = GameObj.Assistant.ItemFactory.CreateItem(cfg.data.class_id_, cfg.data.quality_, 0);

            _item.ShowName(true);
            _item.ShowItemInfo(itemData, 9);

            itemNum.text = "X" + RecruitSeekHeroWindow._num[index].ToString();
            return true;
        }

    }

    [AddComponentMenu("SylaNo/UIWindows/RecruitSeekHeroWindow")]
    public class RecruitSeekHeroWindow : UIWindow
    {
        public UIListView _list_view = null;

        /// <summary>
        /// Parallel with _num: entry i of each list belongs to the same servant.
        /// </summary>
        public static List<short> _class_ids = new List<short>();
        public static List<short> _num = new List<short>();

        protected override void OnRefresh()
        {
            // Entry 0 must be a Map<short, short> of class id to count; both lists are cleared
            // first so entries from an earlier refresh are not kept.
            Map<short, short> map = (Map<short, short>)requestDataArray[0];
            _class_ids.Clear();
            _num.Clear();
            map.Begin();
            while (map.Next())
            {
                _class_ids.Add(map.Key);
                _num.Add(map.Value);
            }

            // The row count is set from the refilled lists before the base refresh runs.
            _list_view.Count = _class_ids.Count;

            base.OnRefresh();
        }

        protected override void OnPreShow()
        {

            base.OnPreShow();
        }

        protected override void OnPostShow()
        {

            base.OnPostShow();
        }

        protected override void OnPreHide()
        {

            base.OnPreHide();
        }

        protected override void OnPostHide()
        {

            base.OnPostHide();
        }

    }
}
