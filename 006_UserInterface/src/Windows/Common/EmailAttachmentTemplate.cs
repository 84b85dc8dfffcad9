/*
 * Renders one mail attachment cell. ShowItemIcon picks how to draw the grid item from the
 * attachment type and then writes the count label.
 */
using CoreSystem.Basis;
using CoreSystem.Assistant;
using System;
using UnityEngine;
using UserInterface.Controls;
using UserInterface.Windows.Common;
using UserInterface.Basis;
using GameData.DataDefs;

namespace UserInterface.Windows.Common
{
    public class EmailAttachmentTemplate : UIListViewItem
    {
        #region member
        [SerializeField]
        private UIGridItem attachmentItem = null;

        [SerializeField]
        private UILabel countLabel = null;
        #endregion

        #region func
        public void ShowItemIcon(sbyte type, int classid,sbyte qulity,int count)
        {
            try
            {
                // Normal, equipment, talent and gift box items share one ShowItem path with the
                // convert tag hidden. Servants are drawn from a new ServantItemData whose class ID
                // is cast to short, and the tag is shown. Any other type leaves the grid item as
                // it was.
                switch (type)
                {
                    case (sbyte)EMAIL_ITEM_TYPE.E_EMAIL_ITEM_TYPE_NORMAL:
                    case (sbyte)EMAIL_ITEM_TYPE.E_EMAIL_ITEM_TYPE_EQUIP:
                    case (sbyte)EMAIL_ITEM_TYPE.E_EMAIL_ITEM_TYPE_TALENT:
                    case (sbyte)EMAIL_ITEM_TYPE.E_EMAIL_ITEM_TYPE_GIFTBOX:
                        {
                            attachmentItem.ShowItem(UIManager.Window<JianghuWindow>(), classid, qulity);
                            attachmentItem.ShowConvantTag(false);
                            break;
                        }
                    case (sbyte)EMAIL_ITEM_TYPE.E_EMAIL_ITEM_TYPE_SERVANT:
                        {
                            ServantItemData servant = new ServantItemData();
                            servant.class_id_ = (short)(classid);
                            attachmentItem.SetWindow(UIManager.Window<JianghuWindow>());
                            attachmentItem.ShowServantInfo(servant, 0);
                            attachmentItem.ShowConvantTag(true);
                            break;
                        }
                    default:
                        break;
                }
                // The count is written for every type, so 3 becomes "x3". If an exception is
                // thrown above, this step is skipped and only the message is logged; the exception
                // is not passed on.
                countLabel.text = "x" + count;
            }
            catch(System.Exception e)
            {
                DebugHelper.LogError("邮件附件发生错误：" + e.Message);
            }
        }
        #endregion
    }
}
