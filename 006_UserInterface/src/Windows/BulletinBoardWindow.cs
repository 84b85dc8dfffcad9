/*
 * Shows the bulletin board: a list of notices and the chosen notice's body. Opening while
 * m_GetData is set raises UI_OPEN_BB_WINDOW and shows a wait indicator. The data arrives as a
 * command whose first request value is 1, which ends the wait, sets m_Refresh and calls Refresh.
 * OnRefresh then rebuilds the notice list from NoticeConfigHelper, keeping only notices inside
 * their show time, and selects the first one, or hides the window if none remain. Closing resets
 * both flags, so the next opening asks for data again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CoreSystem.Asset;
using CoreSystem.Basis;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows {

    [AddComponentMenu("SylaNo/UIWindows/BulletinBoardWindow")]
    public class BulletinBoardWindow : UIWindow {

        [SerializeField]
        private ContentElement contentElement = null;

        [SerializeField]
        private UIListView listViewElement = null;

        private List<NoticeInfoHelper> noticeList = new List<NoticeInfoHelper>();

        /// <summary>
        /// Index of the highlighted row; the binder, the select handler and OnFindWayClick all read
        /// it.
        /// </summary>
        private int curSelectIndex = 0;

        /// <summary>
        /// m_Refresh lets OnRefresh rebuild only once per received command, and m_GetData decides
        /// whether showing the window requests data and waits.
        /// </summary>
        private bool m_Refresh = false;
        private bool m_GetData = true;

        public void OnInitListViewElement() {
            listViewElement.dataBinder += this.listViewElement_dataBinder;
            listViewElement.scrollEvent += this.listViewElement_scrollEvent;
            listViewElement.selectItemEvent += this.listViewElement_selectItemEvent;
        }

        private void listViewElement_selectItemEvent(GameObject param1, int param2) {
            // The previous row's highlight is cleared first; the row found by GetItem is checked
            // for null before use.
            var oldSelectItem = listViewElement.GetItem(curSelectIndex);
            if (oldSelectItem != null) {
                var itemScript = oldSelectItem.GetComponent<BBListItemTemplete>();
                if (itemScript != null) {
                    itemScript.ChangeSelect(false);
                }
            }

            var item = param1.GetComponent<BBListItemTemplete>();
            if (item != null) {
                contentElement.FillData(this, item.GetData());
                item.ChangeSelect(true);
            }

            // Stored after the update, so the next selection clears this row's highlight.
            curSelectIndex = param2;
        }

        private void listViewElement_scrollEvent(float param) {
        }

        private bool listViewElement_dataBinder(UIListView sender, GameObject go, int index) {
            BBListItemTemplete showItem = go.GetComponent<BBListItemTemplete>();
            // Rows at or past the notice count are blanked; for example, with 3 notices, index 3
            // hides its row.
            bool select = index == curSelectIndex;
            if (index < noticeList.Count) {
                showItem.FillData(this, noticeList[index], select);
            } else {
                showItem.FillData();
            }
            return true;
        }

        protected override bool OnPrepared() {
            return base.OnPrepared();
        }

        protected override bool OnInitialized() {
            OnInitListViewElement();
            return base.OnInitialized();
        }

        protected override void OnRefresh() {
            if (m_Refresh) { //接收到公告数据，才刷新
                // Cleared at once, so later refreshes do nothing until the next data command sets
                // it again.
                m_Refresh = false;
                noticeList.Clear();
                NoticeConfigHelper.Instance.noticeMap.Begin();
                while (NoticeConfigHelper.Instance.noticeMap.Next()) {
                    //先判断当前时间是否处于在配置内，没有在配置中的不显示
                    if (NoticeConfigHelper.Instance.noticeMap.Value.defData.show_time_ != null) {
                        // A notice with no show_time_ block, or with an empty start or end string,
                        // has no limit on that side.
                        String startTime = NoticeConfigHelper.Instance.noticeMap.Value.defData.show_time_.start_time_;
                        String endTime = NoticeConfigHelper.Instance.noticeMap.Value.defData.show_time_.end_time_;
                        // Times are parsed exactly as yyyy-MM-dd HH:mm:ss with zh-CN format info
                        // and compared with the local DateTime.Now; a string in any other format
                        // makes ParseExact throw a FormatException.
                        DateTimeFormatInfo localTime = new CultureInfo("zh-CN", false).DateTimeFormat;
                        if (!string.IsNullOrEmpty(startTime)) {
                            DateTime startDate = DateTime.ParseExact(startTime, "yyyy-MM-dd HH:mm:ss",
                           localTime, DateTimeStyles.None);
                            if (DateTime.Compare(DateTime.Now, startDate) == -1) { //现在时间 在 启动时间之前，则不显示
                                continue;
                            }
                        }
                        // The start time is inclusive, and the end time is exclusive: a notice is
                        // dropped once the current time equals or passes it.
                        if (!string.IsNullOrEmpty(endTime)) {

                            DateTime endDate = DateTime.ParseExact(endTime, "yyyy-MM-dd HH:mm:ss",
                            localTime, DateTimeStyles.None);
                            if (DateTime.Compare(DateTime.Now, endDate) != -1) { //现在时间 在 结束时间之后，则不显示
                                continue;
                            }

                        }
                    }

                    noticeList.Add(NoticeConfigHelper.Instance.noticeMap.Value);
                }
                if (noticeList.Count > 0) {
                    // A rebuild always reselects the first notice and fills the body with it, so
                    // the list highlight and the body match.
                    curSelectIndex = 0;
                    listViewElement.Refresh(curSelectIndex, noticeList.Count);
                    contentElement.FillData(this, noticeList[curSelectIndex]);
                } else {
                    // When no notice passes the time filter, the window is hidden instead of being
                    // shown empty.
                    UIManager.Hide<BulletinBoardWindow>();
                }
            }
            base.OnRefresh();
        }

        protected override void OnCommand() {
            // Only a command whose first request value converts to 1 counts as notice data
            // arriving. Clearing m_GetData stops OnPreShow from raising the request and waiting
            // again until the window is closed.
            if (requestDataArray != null && Convert.ToInt32(requestDataArray[0]) == 1) {
                StopWaitting();
                m_Refresh = true;
                m_GetData = false;
                Refresh();
                UIManager.Hide<SceneLoadWindow>();
            }
          
            base.OnCommand();
        }

        protected override void OnPreShow() {
            if (m_GetData) {
                // The request event and the wait indicator pair with OnCommand, which stops the
                // wait when the data command arrives.
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_OPEN_BB_WINDOW);
                UIManager.Wait(1, -1, "WaitWin_Connecting_Msg");
            }
            base.OnPreShow();
        }

        protected override void OnPostHide() {
            base.OnPostHide();
        }

        private void OnFindWayClick(UIEventDispatcher sender) {
            if (noticeList == null) return;
            if (noticeList.Count <= curSelectIndex) return;
            // Does nothing when the selected index is out of range or the selected notice has no
            // move event.
            if (noticeList[curSelectIndex].moveEvent == null) return;
            noticeList[curSelectIndex].moveEvent.Execute(new EventParams());
        }

        private void OnCloseButtonClick(UIEventDispatcher sender) {
            // Resetting the flags makes the next opening request fresh data and ignore refreshes
            // until that data arrives.
            m_Refresh = false;
            m_GetData = true;
            DefaultClose(sender);
        }

        [System.Serializable]
        [HideInInspector]
        private sealed class ContentElement {
            [SerializeField]
            private BBContentELement noButtonPanel = null;
            [SerializeField]
            private BBContentELement hasButtonPanel = null;
            [SerializeField]
            private GameObject buttonElement = null;

            public void FillData(UIWindow win, NoticeInfoHelper data) {
                // A notice with a move event uses the panel that has the button, and a notice
                // without one uses the other panel.
                if (data.moveEvent == null) {
                    ShowButtonElement(false);
                    noButtonPanel.FillData(win, data);
                } else {
                    ShowButtonElement(true);
                    hasButtonPanel.FillData(win, data);
                }
            }

            private void ShowButtonElement(bool bol) {
                // Exactly one of the two panels ends up active, with the button element following
                // hasButtonPanel; each SetActive runs only when the state differs.
                if (buttonElement.activeSelf != bol) {
                    buttonElement.SetActive(bol);
                }
                if (hasButtonPanel.gameObject.activeSelf != bol) {
                    hasButtonPanel.gameObject.SetActive(bol);
                }
                if (noButtonPanel.gameObject.activeSelf == bol) {
                    noButtonPanel.gameObject.SetActive(!bol);
                }
            }
        }
    }
}
