/*
 * Shows a list of notice titles next to the title and body of the selected notice. OnInitialized
 * hooks the list's binder and selection callbacks and finds the drag scroll view on the info
 * label, which SelectItem needs. OnRefresh takes the announcement list from the request data, pads
 * the cell count to whole rows, and selects the first notice. Selecting a notice copies its title
 * and text into the bound fields, refreshes the bindings and resizes the label collider.
 */
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

using CoreSystem.Basis;
using CoreSystem.Assistant;


namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/NoticeWindow")]
    public class NoticeWindow : UIWindow
    {
        [SerializeField]
        private UIListView listView = null;
        [SerializeField]
        [HideInInspector]
        protected string titleText = string.Empty;
        [SerializeField]
        [HideInInspector]
        protected string infoText = string.Empty;

        [SerializeField]
        protected UILabel infoLabel = null;

        protected UIDragScrollView dragScrollView = null;

        List<Announcement> noticeInfo = new List<Announcement>();

        private bool FillData(UIListView sender, GameObject go, int index)
        {
            NoticeTitleTemplete component = go.GetComponent<NoticeTitleTemplete>();
            // Padding cells past the notice count get an empty title.
            component.FillData(index < noticeInfo.Count ? noticeInfo[index].title_ : string.Empty);
            return true;
        }

        private void SelectItem(GameObject go, int index)
        {
            // A padding cell past the notice count has no notice to show.
            if (index >= noticeInfo.Count)
            {
                return;
            }
            // The text area scrolls back to the top before the new notice is shown.
            dragScrollView.scrollView.ResetPosition();
            Announcement announcement = noticeInfo[index];
            titleText = announcement.title_;
            infoText = announcement.text_;
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
            // The collider is resized after the text changes so dragging matches the new text
            // size.
            infoLabel.ResizeCollider();
        }

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
        	listView.dataBinder += FillData;
        	listView.selectItemEvent += SelectItem;

        	dragScrollView = infoLabel.GetComponent<UIDragScrollView>();

        	return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            noticeInfo = (List<Announcement>)requestDataArray[0];
            int totalItem = 0;

            // Rounds up to whole rows: 7 notices with 3 rows gives (2 + 1) × 3 = 9 cells, and 6
            // gives 6. An empty list still gets one row's worth of blank cells, e.g. 3.
            if (noticeInfo.Count % listView.rows != 0)
            {

                totalItem = (noticeInfo.Count / listView.rows + 1) * listView.rows;
            }
            else
            {

                totalItem = noticeInfo.Count;
                if (totalItem == 0)
                {
                    totalItem = listView.rows;
                }
            }

            listView.Refresh(0, totalItem);

            if (noticeInfo.Count > 0)
            {
                // SelectItem does not use the game object, so null is passed for the first notice.
                SelectItem(null, 0);
            }

            base.OnRefresh();
        }

        protected override void OnPostHide()
        {

            base.OnPostHide();
        }

        protected override void OnPostShow()
        {
            // Resized again on show, once the label's layout is in place.
            infoLabel.ResizeCollider();
            base.OnPostShow();
        }

        private void Close(UIEventDispatcher sender)
        {
            DefaultClose(sender, null);
        }


    }
}
