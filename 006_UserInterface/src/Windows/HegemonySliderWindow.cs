/*
 * A window whose list view shows one item per entry in the local player's hegemony build map, with
 * the item count set on every refresh. When shown again through rollback it reopens near the item
 * that was selected. It also tells GuideManager when it is shown and hidden. DoSearch maps a
 * condition name to a transform inside one of the first four list items, such as a grid cell or a
 * button, and otherwise defers to the base window.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using System;
using CoreSystem.Basis;
using UserInterface.Windows.Common;
using UserInterface.Data;

namespace UserInterface.Windows
{
    /// <summary>
    /// 丰碑
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HegemonySliderWindow")]
    public class HegemonySliderWindow : UIWindow
    {
        [SerializeField]
        public UIListView listView = null;

        /// <summary>
        /// String.GetHashCode is not guaranteed to be stable across runtimes or processes, but the
        /// same value is used for both the show and hide notifications within a run.
        /// </summary>
        private int GuideWindowID = ("HegemonySliderWindow").GetHashCode();
        /// <summary>
        /// Each known condition picks a fixed list item: ShuaiYing and GetExp use item 0, XiaoChang
        /// and GetRes use item 1, WeiSuo uses item 2 and ShuYuan uses item 3. Any condition that
        /// returns nothing here falls through to the base search.
        /// </summary>
        protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            // conditionValue is converted for every condition, so it must be convertible to a
            // 16-bit integer even when only ShuaiYing reads it.
            short objID = Convert.ToInt16(conditionValue);
            GameObject itemGO = null;
            if (conditionType == "ShuaiYing")
            {
                itemGO = listView.GetItem(0);
                // Passing true includes inactive children. The loop keeps the last template whose
                // GameObject carries the expected name, so other templates of the same type are
                // skipped.
                HegemonyShuaiYinTemplate[] shuaiyin = itemGO.GetComponentsInChildren<HegemonyShuaiYinTemplate>(true);
                HegemonyShuaiYinTemplate shuaiYinTemp = null;
                for (int i = 0; i < shuaiyin.Length; i++)
                {
                    if (shuaiyin[i].gameObject.name == "AHegemonyShuaiYinTemplate")
                        shuaiYinTemp = shuaiyin[i];
                }
                if (null != shuaiYinTemp)
                {
                    // objID is used directly as an index into the template's grid cells, including
                    // inactive ones; for example, 2 returns the third cell under itemContainer.
                    UIGridItem[] listItems = shuaiYinTemp.itemContainer.GetComponentsInChildren<UIGridItem>(true);
                    return listItems[objID].gameObject.transform;
                }
            }
            else if (conditionType == "XiaoChang")
            {
                itemGO = listView.GetItem(1);
                HegemonyXiaoChangTemplate[] shuaiyin = itemGO.GetComponentsInChildren<HegemonyXiaoChangTemplate>(true);
                HegemonyXiaoChangTemplate shuaiYinTemp = null;
                for (int i = 0; i < shuaiyin.Length; i++)
                {
                    if (shuaiyin[i].gameObject.name == "BHegemonyXiaoChangTemplate")
                        shuaiYinTemp = shuaiyin[i];
                }
                if (null != shuaiYinTemp)
                {
                }
            }
            else if (conditionType == "WeiSuo")
            {
                itemGO = listView.GetItem(2);
                HegemonyXiaoChangTemplate[] shuaiyin = itemGO.GetComponentsInChildren<HegemonyXiaoChangTemplate>(true);
                HegemonyXiaoChangTemplate shuaiYinTemp = null;
                for (int i = 0; i < shuaiyin.Length; i++)
                {
                    if (shuaiyin[i].gameObject.name == "CHegemonyXiaoChangTemplate")
                        shuaiYinTemp = shuaiyin[i];
                }
                if (null != shuaiYinTemp)
                {
                }
            }
            else if (conditionType == "ShuYuan")
            {
                itemGO = listView.GetItem(3);
                HegemonyXiaoChangTemplate[] shuaiyin = itemGO.GetComponentsInChildren<HegemonyXiaoChangTemplate>(true);
                HegemonyXiaoChangTemplate shuaiYinTemp = null;
                for (int i = 0; i < shuaiyin.Length; i++)
                {
                    if (shuaiyin[i].gameObject.name == "DHegemonyXiaoChangTemplate")
                        shuaiYinTemp = shuaiyin[i];
                }
                if (null != shuaiYinTemp)
                {
                }
            }
            else if (conditionType == "GetExp")
            {
                itemGO = listView.GetItem(0);
                HegemonyShuaiYinTemplate[] shuaiyin = itemGO.GetComponentsInChildren<HegemonyShuaiYinTemplate>(true);
                HegemonyShuaiYinTemplate shuaiYinTemp = null;
                for (int i = 0; i < shuaiyin.Length; i++)
                {
                    if (shuaiyin[i].gameObject.name == "AHegemonyShuaiYinTemplate")
                        shuaiYinTemp = shuaiyin[i];
                }
                if (null != shuaiYinTemp)
                {
                    // The first ShuaiYinItem found under the template supplies the button.
                    ShuaiYinItem[] getExpBtn = shuaiYinTemp.GetComponentsInChildren<ShuaiYinItem>(true);
                    GameObject itemGO1 = getExpBtn[0].getExpBtn.gameObject;
                    return itemGO1.transform;
                }
            }
            else if (conditionType == "GetRes")
            {
                itemGO = listView.GetItem(1);
                HegemonyXiaoChangTemplate[] shuaiyin = itemGO.GetComponentsInChildren<HegemonyXiaoChangTemplate>(true);
                HegemonyXiaoChangTemplate shuaiYinTemp = null;
                for (int i = 0; i < shuaiyin.Length; i++)
                {
                    if (shuaiyin[i].gameObject.name == "BHegemonyXiaoChangTemplate")
                        shuaiYinTemp = shuaiyin[i];
                }
                if (null != shuaiYinTemp)
                {
                    // The gain button's parent is returned rather than the button itself.
                    return shuaiYinTemp.gainBtn.transform.parent;
                }
            }
            return base.DoSearch(conditionType,conditionValue);
        }

        public HegemonySliderWindow()
            : base()
        {

        }


        protected override bool OnInitialized()
        {

            return base.OnInitialized();
        }

        protected override void OnPreShow()
        {
            base.OnPreShow();
        }

        /// <summary>
        /// Set by OnRequestShowByRollback and cleared on the next OnPostShow.
        /// </summary>
        private bool rollbackFlag = false;
        protected override void OnPostShow()
        {
            if (rollbackFlag)
            {
                rollbackFlag = false;
            }
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }

        protected override void OnRefresh()
        {
            #region 实时刷新
            // The list count comes from walking the map with Begin and Next and counting entries,
            // so three builds give a list count of 3.
            CoreSystem.Basis.Map<sbyte, HegemonyBuildData> builds = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
            int listCount = 0;
            builds.Begin();
            while (builds.Next())
            {
                listCount++;
            }

            listView.Count = listCount;
            // The first request element is a one-based index stored by OnRequestShowByRollback. It
            // is stepped back by one and clamped at 0 before it becomes the list's begin index.
            if (requestDataArray != null)
            {
                // The value is cast to sbyte, so it must fit in the signed byte range.
                sbyte sindex = (sbyte)requestDataArray[0];
                sindex--;
                sindex = (sbyte)Mathf.Max(0, sindex);
                listView.BeginIndex = sindex;
            }
            #endregion
            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
        }

        protected override void OnPreHide()
        {
            base.OnPreHide();
        }


        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
        }

        /// <summary>
        /// The stored value is SelectIndex plus one, which OnRefresh undoes. SelectIndex 2 stores
        /// 3, and the list reopens at begin index 2. SelectIndex -1 stores 0; OnRefresh turns that
        /// into -1 and clamps it to 0.
        /// </summary>
        protected override object OnRequestShowByRollback()
        {
            rollbackFlag = true;
            sbyte curIdx = (sbyte)this.listView.SelectIndex;
            return new object[] { (sbyte)(curIdx + 1) };
        }
    }
}
