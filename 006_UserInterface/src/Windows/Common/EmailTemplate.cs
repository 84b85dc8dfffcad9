/*
 * Draws one mail header row: read state, subject, received time and an attachment marker. A
 * selection mark is toggled separately by SelectedItem.
 */
using CoreSystem.Basis;
using System;
using UnityEngine;
using UserInterface.Controls;
using GameCommon.Time;
using GameData.DataDefs;
using UserInterface.Basis;
using UserInterface.Data;
using GameObj;
using GameObj.Assistant;

namespace UserInterface.Windows.Common
{
    public class EmailTemplate : UIListViewItem
    {
        #region member
        [SerializeField]
        private UILabel readTag = null;

        [SerializeField]
        private GameObject emailAttachmentIcon = null;

        [SerializeField]
        private UILabel emailTile = null;

        [SerializeField]
        private UILabel emailTime = null;

        [SerializeField]
        private UITexture selectedTag = null;

        #endregion

        #region func
        public void SelectedItem(bool tag)
        {
            selectedTag.gameObject.SetActive(tag);
        }


        public void InitEmailItem(EmailInfo emailItem)
        {

            // A be_read_ of 0 shows the unread text, and any other value shows the read text; both
            // come from localization keys.
            if (emailItem.be_read_ == (sbyte)0)
            {
                readTag.text = Localization.Get("Email_UnRead");
            }
            else
            {
                readTag.text = Localization.Get("Email_Read");
            } 
            emailTile.text = emailItem.subject_;
            // received_time_ is wrapped in a GameTime, and that object's baseDate is printed as
            // yyyy-MM-dd HH:mm:ss.
            GameTime gameTime = new GameTime((long)emailItem.received_time_);
            string time = gameTime.baseDate.ToString("yyyy-MM-dd HH:mm:ss");
            emailTime.text = time;

            // The attachment marker shows only when the mail has attachments and get_attachment_
            // is still 0.
            if (Convert.ToBoolean(emailItem.contain_attachment_))
            {
                if (emailItem.get_attachment_ == (sbyte)0)
                    emailAttachmentIcon.SetActive(true);
                else
                    emailAttachmentIcon.SetActive(false);
            }
            else
                emailAttachmentIcon.SetActive(false);
        }
        #endregion
    }
}
