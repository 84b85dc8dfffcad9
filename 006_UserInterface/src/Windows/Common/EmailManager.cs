/*
 * Drives the mail panel: a list of mail headers, the selected mail's body and that body's
 * attachment list. RefreshData sorts the player's mail, selects the first entry and raises a
 * request for its body. The body arrives through the static GetEmailBodyHander delegate, and
 * FillEmailBody fills in the text and turns gold, silver and item attachments into rows. InitEmail
 * must run before use to hook the list view binders and the static delegates, and ShutdownEvent
 * unhooks them again. Selecting another header raises a new body request.
 */
using CoreSystem.Assistant;
using System;
using System.Collections.Generic;
using UnityEngine;
using GameData.DataDefs;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Assistant;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using GameCommon.Time;
using UserInterface.Data;

namespace UserInterface.Windows.Common
{
    public class EmailManager : UIDataSource
    {
        #region member

        [SerializeField]
        private UIListView email_listView = null;

        [SerializeField]
        private UIListView attachment_listView = null;

        [SerializeField]
        private UILabel emailTex = null;

        [SerializeField]
        private GameObject emailAttachmentObj = null;

        [SerializeField]
        private GameObject emailBodyObj = null;

        [SerializeField]
        private UILabel emailTile = null;

        [SerializeField]
        private GameObject noEmail = null;

        [SerializeField]
        private GameObject clearEmailBtn = null;

        [SerializeField]
        private GameObject getAttachmentBtn = null;

        /// <summary>
        /// The mail list currently shown. After RefreshData it is the same list object as the
        /// player's email_datas_, not a copy, and selectEmailIndex indexes into it.
        /// </summary>
        private List<EmailInfo> emailInfo = new List<EmailInfo>();

        public int selectEmailIndex = 0;

        /// <summary>
        /// Rows for the attachment list view of the selected mail, rebuilt from scratch on each
        /// body response.
        /// </summary>
        private List<EmailAttachmentData> emailAttachmentDataList = new List<EmailAttachmentData>();

        #region emailScrollView

        [SerializeField]
        private UIScrollView emailTexScrollView = null;

        /// <summary>
        /// Clip regions for the panel holding the body text. The yes-attachment region is used when
        /// the selected mail has attachments, and the other one when it does not.
        /// </summary>
        [SerializeField]
        private Vector4 clipRange_noAch = Vector4.zero;

        [SerializeField]
        private Vector4 clipRange_yesAch = Vector4.zero;

        public delegate void GetEmailBodyEvent(GetEmailInfoBodyDataRsp emailBody);

        public delegate void GetEmailAttachmentEvent();

        /// <summary>
        /// These delegates are static, so every instance shares them. InitEmail adds this
        /// instance's FillEmailBody and RefreshAttachmentBtn, and ShutdownEvent removes them.
        /// </summary>
        static public GetEmailBodyEvent GetEmailBodyHander = null;

        static public GetEmailAttachmentEvent getEmailAttachmentHander = null;
        #endregion


        #endregion

        /// <summary>
        /// Returns true when at least one mail has a be_read_ of 0 and stores the same result in
        /// UsableDataMgr.tagEmail. An empty mail list yields false.
        /// </summary>
        public static bool CheckTag()
        {
            bool flag = false;
            List<EmailInfo> email_list = DataProvider.LocalFullPlayerData.email_datas_;
            for (int i = 0; i < email_list.Count; i++)
            {
                if (email_list[i].be_read_ == (sbyte)0)
                {
                    flag = true;
                    break;
                }
            }

            DataProvider.UsableDataMgr.tagEmail = flag;
            return flag;
        }

        #region func

        /// <summary>
        /// Call it once for each ShutdownEvent. Delegate += does not skip duplicates, so a second
        /// call would bind every handler twice.
        /// </summary>
        public void InitEmail()
        {
            email_listView.dataBinder += this.OnFillEmailData;
            email_listView.selectItemEvent += this.OnSelectEmailItem;
            GetEmailBodyHander += FillEmailBody;

            attachment_listView.dataBinder += this.OnFillEmaillAttachmentData;
            attachment_listView.selectItemEvent += this.OnSelectAttachmentItem;

            getEmailAttachmentHander += RefreshAttachmentBtn;
        }

        /// <summary>
        /// Removes exactly the handlers InitEmail added. Removing a handler that is not attached
        /// leaves the delegate unchanged.
        /// </summary>
        public void ShutdownEvent()
        {
            if (email_listView.dataBinder != null)
                email_listView.dataBinder -= this.OnFillEmailData;
            email_listView.selectItemEvent -= this.OnSelectEmailItem;
            if (GetEmailBodyHander != null)
                GetEmailBodyHander -= FillEmailBody;

            if (attachment_listView.dataBinder != null)
                attachment_listView.dataBinder -= this.OnFillEmaillAttachmentData;
            attachment_listView.selectItemEvent -= this.OnSelectAttachmentItem;

            if (getEmailAttachmentHander != null)
                getEmailAttachmentHander -= RefreshAttachmentBtn;
        }

        /// <summary>
        /// Hides the claim button and redraws the visible mail rows so their attachment markers are
        /// rebuilt from the current mail data.
        /// </summary>
        private void RefreshAttachmentBtn()
        {
            getAttachmentBtn.SetActive(false);
            email_listView.Refresh(email_listView.BeginIndex, emailInfo.Count);
        }

        /// <summary>
        /// 一键清除已读邮件
        /// </summary>
        /// <param name="sender"></param>
        private void OnClearReadEmail(UIEventDispatcher sender)
        {
            // OK raises CLEAR_READEMAIL with 1 and Cancel raises it with 2. Both handlers are
            // added to MsgBoxWindow's static events before the box is shown.
            MsgBoxInfo info = new MsgBoxInfo();
            info.message = "MsgBox_Message_Clear_Email";
            info.type = MsgBoxInfo.ButtonType.OkCancel;
            MsgBoxWindow.OnOkEvent += delegate(MsgBoxObject itemObject, object itemData)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CLEAR_READEMAIL, (sbyte)1);
            };
            MsgBoxWindow.OnCancelEvent += delegate(MsgBoxObject itemObject, object itemData)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CLEAR_READEMAIL, (sbyte)2);
            };

            MsgBoxWindow.Show("HOkCanel", "Warning", info);
        }

        private void OnGetEmailAttachment(UIEventDispatcher sender)
        {
            // Uses the mail at selectEmailIndex, so that index must be valid for emailInfo.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GET_EMAILATTACHMENT, emailInfo[selectEmailIndex].email_id_);
        }

        private bool OnFillEmailData(UIListView sender, GameObject go, int index)
        {
            EmailTemplate sd_template = go.GetComponent<EmailTemplate>();
            // Only the row whose index equals selectEmailIndex shows the selection mark, and the
            // mark is set explicitly in both cases.
            if (selectEmailIndex == index)
                sd_template.SelectedItem(true);
            else
                sd_template.SelectedItem(false);

            sd_template.InitEmailItem(emailInfo[index]);
            return true;
        }

        private void OnSelectEmailItem(GameObject obj, int index)
        {
            // Reselecting the current mail does nothing. Otherwise the body scroll view is reset,
            // the rows are redrawn with the new mark, and the new mail's body is requested.
            if (selectEmailIndex != index)
            {
                emailTexScrollView.ResetPosition();
                selectEmailIndex = index;
                email_listView.Refresh(email_listView.BeginIndex, emailInfo.Count);
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GET_EMAILBODY, emailInfo[selectEmailIndex].email_id_);
            }
        }

        private bool OnFillEmaillAttachmentData(UIListView sender, GameObject go, int index)
        {
            EmailAttachmentTemplate template = go.GetComponent<EmailAttachmentTemplate>();
            // Type, class ID and quality from the stored row are cast to sbyte, int and sbyte to
            // match ShowItemIcon.
            template.ShowItemIcon((sbyte)emailAttachmentDataList[index].item_type_, (int)emailAttachmentDataList[index].class_id_, (sbyte)emailAttachmentDataList[index].qulity_, emailAttachmentDataList[index].count_);

            return true;
        }

        private void FillEmailBody(GetEmailInfoBodyDataRsp emailBody)
        {
            // Each body response first refreshes the unread tag and the visible rows, then
            // rebuilds the attachment rows from scratch.
            CheckTag();
            email_listView.Refresh(email_listView.BeginIndex, emailInfo.Count);
            emailAttachmentDataList.Clear();

            emailBodyObj.SetActive(true);
            // The panel that clips the body text is the label's parent, and its region depends on
            // whether the selected mail has attachments.
            UIPanel panel = (emailTex as UIRect).parent.GetComponent<UIPanel>();
            if (Convert.ToBoolean(emailInfo[selectEmailIndex].contain_attachment_))
                panel.baseClipRegion = clipRange_yesAch;
            else
                panel.baseClipRegion = clipRange_noAch;

            emailAttachmentObj.SetActive(Convert.ToBoolean(emailInfo[selectEmailIndex].contain_attachment_));
            // The claim button shows only while get_attachment_ is zero.
            getAttachmentBtn.SetActive(!Convert.ToBoolean(emailInfo[selectEmailIndex].get_attachment_));

            emailTile.text = emailInfo[selectEmailIndex].subject_;

            // 替换换行符
            string strBody = emailBody.email_text_.Replace("'Enter'", "\r\n");
            // The literal token 'Enter' in the body text becomes a CRLF, so "a'Enter'b" is shown
            // on two lines.
            emailTex.text = strBody;

            EmailAttachment att = emailBody.attachment_data_;

            // Gold and silver amounts become item rows that use the configured gold and silver
            // item IDs, take their quality from the item config, and have type NORMAL. A zero
            // amount adds no row. The rows come in the order gold, silver, then the listed items.
            if (att.gold_val_ != 0)
            {
                EmailAttachmentData temp = new EmailAttachmentData();
                temp.class_id_ = GlobalConstCfgHelper.Instance.gold_item_id_;
                ItemCfgDataHelper helper = ItemCfgHelper.Instance.Get(temp.class_id_);
                temp.qulity_ = helper.data.quality_;
                temp.count_ = att.gold_val_;
                temp.item_type_ = (int)EMAIL_ITEM_TYPE.E_EMAIL_ITEM_TYPE_NORMAL;
                emailAttachmentDataList.Add(temp);
            }
            if (att.sliver_val_ != 0)
            {
                EmailAttachmentData temp = new EmailAttachmentData();
                temp.class_id_ = GlobalConstCfgHelper.Instance.silver_item_id_;
                ItemCfgDataHelper helper = ItemCfgHelper.Instance.Get(temp.class_id_);
                temp.qulity_ = helper.data.quality_;
                temp.count_ = att.sliver_val_;
                temp.item_type_ = (int)EMAIL_ITEM_TYPE.E_EMAIL_ITEM_TYPE_NORMAL;
                emailAttachmentDataList.Add(temp);
            }
            // Listed attachments keep their own type, class ID and count, and their attr_ field is
            // used as the quality.
            if (att.attachment_list_.Count != 0)
            {
                for (int i = 0; i < att.attachment_list_.Count; i++)
                {
                    EmailAttachmentData temp = new EmailAttachmentData();
                    temp.class_id_ = att.attachment_list_[i].class_id_;
                    temp.qulity_ = att.attachment_list_[i].attr_;
                    temp.item_type_ = att.attachment_list_[i].item_type_;
                    temp.count_ = att.attachment_list_[i].count_;
                    emailAttachmentDataList.Add(temp);
                }
            }
            // Redraws the attachment list from row 0 with the new count; an empty list shows no
            // rows.
            attachment_listView.Refresh(0, emailAttachmentDataList.Count);
        }

        /// <summary>
        /// Opens the popup that matches the attachment type: servant, talent, equipment, normal
        /// item or gift box. Any other type opens nothing. A gift box is always shown with a count
        /// of 1, whatever its count_.
        /// </summary>
        private void OnSelectAttachmentItem(GameObject obj, int index)
        {
            EmailAttachmentData data = emailAttachmentDataList[index];
            if (data.item_type_ == (int)EMAIL_ITEM_TYPE.E_EMAIL_ITEM_TYPE_SERVANT)
            {
                ServantItemData servant = DefsHelper.ServantItemDataHelper.Create((short)(data.class_id_));
                UIManager.Show<ServantPopupWindow>(servant, -1, -1);
            }
            else if (data.item_type_ == (int)EMAIL_ITEM_TYPE.E_EMAIL_ITEM_TYPE_TALENT)
            {
                short qulity = (short)data.qulity_;
                ItemDataBase talentData = TalentCfgHelper.Instance.CreateTalentItemData(data.class_id_, qulity);
                UIManager.Show<TalentPopUpWindow>(new TalentPopUpWindowData(
                    100,    //hand_id
                    talentData,    //talent
                    TalentPopUpWindowData.ITEM_POS_OTHER,   //item_pos
                    TalentPopUpWindowData.BUTTON_TYPE_CLOSE    //btn_type
                     ));
            }
            else if (data.item_type_ == (int)EMAIL_ITEM_TYPE.E_EMAIL_ITEM_TYPE_EQUIP)
            {
                ItemDataBase eqData = ItemFactory.CreateEquip(data.class_id_, (sbyte)data.qulity_);
                UIManager.Show<EquipPopUpWindow>(eqData, 2);
            }
            else if (data.item_type_ == (int)EMAIL_ITEM_TYPE.E_EMAIL_ITEM_TYPE_NORMAL)
            {
                ItemDataBase data_ = ItemFactory.CreateItem(data.class_id_, data.count_, (sbyte)data.qulity_);
                UIManager.Show<ItemPopUpWindow>(data_, 2);
            }
            else if (data.item_type_ == (int)EMAIL_ITEM_TYPE.E_EMAIL_ITEM_TYPE_GIFTBOX)
            {
                ItemDataBase data_ = ItemFactory.CreateItem(data.class_id_, 1, (sbyte)data.qulity_);
                UIManager.Show<GiftPopUpWindow>(data_, GiftPopUpWindow.BUTTON_CLOSE);
            }
        }

        /// <summary>
        /// Resets the panel and reloads the mail list. The sort puts mail with be_read_ of 0 first,
        /// then newer received_time_ first, then lower email_id_ first. Because emailInfo is the
        /// player's own list, this reorders the shared list in place.
        /// </summary>
        public void RefreshData()
        {
            emailTexScrollView.ResetPosition();
            CheckTag();
            emailAttachmentObj.SetActive(false);
            emailBodyObj.SetActive(false);
            emailInfo = DataProvider.LocalFullPlayerData.email_datas_;
            emailInfo.Sort((a, b) =>
            {
                int r1 = a.be_read_.CompareTo(b.be_read_);
                int r2 = b.received_time_.CompareTo(a.received_time_);
                int r3 = a.email_id_.CompareTo(b.email_id_);
                if (r1 != 0) return r1;
                else if (r2 != 0) return r2;
                else if (r3 != 0) return r3;
                return 0;
            });
            // Selection resets to the first mail. With no mail, the empty notice shows and no body
            // is requested; otherwise the first mail's body is requested.
            selectEmailIndex = 0;
            if (emailInfo.Count == 0)
            {
                noEmail.SetActive(true);
                clearEmailBtn.SetActive(false);
            }
            else
            {
                // 发送协议获取邮件内容
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GET_EMAILBODY, emailInfo[0].email_id_);
                noEmail.SetActive(false);
                clearEmailBtn.SetActive(true);
            }
            email_listView.Refresh(0, emailInfo.Count);
        }
        #endregion
    }
}
