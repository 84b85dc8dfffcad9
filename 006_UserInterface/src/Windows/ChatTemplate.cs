/*
 * Fills one chat row's four labels from a ChatInfo. The send time goes through GameTime and is
 * formatted as HH:mm:ss. The name gets a trailing full-width colon and the level is prefixed with
 * "Lv.".
 */
using UnityEngine;

using GameData;
using GameCommon;
using GameCommon.Time;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/ChatTemplate")]
    public class ChatTemplate : MonoBehaviour
    {
        [SerializeField]  private UILabel kingnameLabel = null;
        [SerializeField]  private UILabel lvLabel = null;
        [SerializeField]  private UILabel chatLabel = null;
        [SerializeField] private UILabel timeLabel = null;

        //设置聊天模板
        public void SetChatTemplate(ChatInfo chatmessage)
        {
            string stime = string.Empty;
            // Locally built messages from ChatWindow.SendLocalMessage carry send_time_ as whole
            // seconds since 1970-01-01 UTC.
            GameTime time = new GameTime(chatmessage.send_time_);
            stime = time.baseDate.ToString("HH:mm:ss");

            kingnameLabel.text    = chatmessage.sender_name_ + "：";
            lvLabel.text          = "Lv." + chatmessage.sender_level_.ToString();
            chatLabel.text        = chatmessage.msg_content_;
            timeLabel.text        = stime;
        }
    }
}
