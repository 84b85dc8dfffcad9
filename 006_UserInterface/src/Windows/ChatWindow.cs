/*
 * Chat window over static, process-wide histories: world and guild lists capped at
 * maxChatMessageCount each, plus a preview list of at most three entries. Incoming messages arrive
 * through the static GetChatMessageHander delegate, which this window subscribes to only between
 * OnInitialized and OnShutdown. Each message is appended to its channel's list, and the list view
 * is repainted when the channel matches the active tab. Typed text goes to the server as a
 * CHAT_MESSAGE event unless it starts with '@'. In that case it is parsed and run as a local
 * command, and the result is echoed back as a locally built chat message. The list view pulls row
 * contents through FillChatMessageData, which indexes the active channel's list.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using CoreSystem;

using GameData;
using GameObj;
using GameCommon;

using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    //聊天窗口
    [AddComponentMenu("SylaNo/UIWindows/ChatWindow")]
    public class ChatWindow : UIWindow
    {
        /// <summary>
        /// Static, so any caller can raise it without a reference to the window; it is null while
        /// nothing is subscribed.
        /// </summary>
        public delegate void GetChatMessage(ChatInfo chat);

        public static GetChatMessage GetChatMessageHander = null;

        /// <summary>
        /// Receives the whole preview list after every addition and after "clear", always the same
        /// list object.
        /// </summary>
        public delegate void ReviewChatMessage(List<ChatInfo> reviewchatlsit);

        public static ReviewChatMessage ReviewChatMessageHander = null;

        /// <summary>
        /// Static lists outlive the window, so history survives closing and reopening it; entries
        /// are stored oldest first.
        /// </summary>
        public static List<ChatInfo>   word_ChatMessageList     = new List<ChatInfo>();
        public static List<ChatInfo>   guild_ChatMessageList    = new List<ChatInfo>();
        public static List<ChatInfo>   review_ChatMessageList   = new List<ChatInfo>();

        [SerializeField] private UITabControl m_tabControl = null;
        [SerializeField] private UIListView m_listView = null;

        [SerializeField] private UIInput m_chatMessageInput = null;
        [SerializeField] private UILabel channelLabel = null;

        /// <summary>
        /// Rolling cap: with 20 stored, the 21st message removes index 0 before being appended, so
        /// the count stays at 20.
        /// </summary>
        private int            maxChatMessageCount    = 20;
        /// <summary>
        /// Rows per visible page; used to choose the start index when jumping to the newest
        /// messages.
        /// </summary>
        private int            onePageChatMessageCount= 6;

        private ChatChannelTypes m_chatChannelType = ChatChannelTypes.Word;

        private static Dictionary<string, int> dt;

        /// <summary>
        /// Set just before a command echo is pushed through RefreshChatMessage so that the echo is
        /// kept out of the preview list; that method resets it on every call.
        /// </summary>
        private bool isLocaMessage = false;

        //窗口初始化时调用
        protected override bool OnInitialized()
        {
            m_chatChannelType = ChatChannelTypes.Word;
            m_tabControl.onSwitchGuard += onSwitchGuard;
            m_listView.dataBinder += FillChatMessageData;
            // Ties incoming messages to this instance; OnShutdown removes the handler, otherwise
            // the static delegate would keep calling a shut-down window.
            GetChatMessageHander += RefreshChatMessage;
            return base.OnInitialized();
        }

        //窗口准备的时候调用
        protected override bool OnPrepared()
        {
            // The default channel is World, so the list view is first sized to the world history.
            InitChatMessage();   
            return base.OnPrepared();
        }

        //窗口关闭时调用
        protected override void OnShutdown()
        {
            m_tabControl.onSwitchGuard -= onSwitchGuard;
            m_listView.dataBinder -= FillChatMessageData;
            GetChatMessageHander -= RefreshChatMessage;
            base.OnShutdown();
        }

        //填充聊天消息列表
        private bool FillChatMessageData(UIListView sender, GameObject go, int index)
        {
            // Called by the list view for each row to show; index is the position in the active
            // channel's list, and for any other channel the row is left as it was.
            ChatTemplate chat = go.GetComponent<ChatTemplate>();
            if (m_chatChannelType == ChatChannelTypes.Word)
            {
                chat.SetChatTemplate(word_ChatMessageList[index]);
            }
            else if (m_chatChannelType == ChatChannelTypes.Guild)
            {
                chat.SetChatTemplate(guild_ChatMessageList[index]);
            }
            return true;
        }

        //文本框发送按钮 如果类型是@ 在这里处理命令  
        private void OnSendChatMessage(UIEventDispatcher sender)
        {
            string msg = m_chatMessageInput.value;
            // The box is cleared before any checks, so it ends up empty even for blank input or a
            // failed command.
            m_chatMessageInput.value = "";

            if (msg.Length == 0)
            {
                return;
            }
            // Only a leading '@' marks a command; any other text is sent tagged with the current
            // channel cast to sbyte.
            if (msg[0] != '@')
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CHAT_MESSAGE,(sbyte)m_chatChannelType,msg);
                return;
            }

            isLocaMessage = true;
            string command = msg.Substring(1);
            //处理命令
            command = ProcessCommand(command);
            // ProcessCommand returns an empty string for a command handled locally; anything else
            // is an error or forwarding notice and is shown as it stands.
            if (command.Length != 0)
            {
                SendLocalMessage(command);
            }
            else
            {
                // Color-tagged success notice followed by the command text without its '@'.
                SendLocalMessage("[00ff00]命令执行成功！[-]\r\n" + msg.Substring(1));
            }
        }

        public void OnKeyboardEnter()
        {
            // The sender argument is never read, so null is passed.
            OnSendChatMessage(null);
        }

        private void OnTableChange()
        {
            // Reacts only to the tab being switched on, not to the one being switched off.
            if (UITabControl.current.value && m_tabControl != null)
            {
                // Copy of the active channel's history, used here only for its count.
                List<ChatInfo> chatlist = new List<ChatInfo>();
                if (m_tabControl.selectIndex == 0)
                {
                    
                    m_chatChannelType = ChatChannelTypes.Word;
                    channelLabel.text = "【世界】";
                    RefreshChatMessage(ChatChannelTypes.Word);
                    chatlist.AddRange(word_ChatMessageList);
                   
                }
                else if (m_tabControl.selectIndex == 1)
                {
                    m_chatChannelType = ChatChannelTypes.Guild;
                    channelLabel.text = "【公会】";
                    RefreshChatMessage(ChatChannelTypes.Guild);
                    chatlist.AddRange(guild_ChatMessageList);
                }
                // No start index yet: show from row 0. More than a page: jump to the last page,
                // e.g. 10 messages and 6 per page give Refresh(4, 10). Otherwise keep the current
                // start.
                if (m_listView.BeginIndex == -1)
                {
                    m_listView.Refresh(0, chatlist.Count);
                }
                else if (chatlist.Count > onePageChatMessageCount)
                {
                    m_listView.Refresh(chatlist.Count - onePageChatMessageCount, chatlist.Count);
                }
                else
                {
                    m_listView.Refresh(m_listView.BeginIndex, chatlist.Count);
                }
            }
        }

        /// <summary>
        /// Returning false vetoes the switch: index 1 is always refused with a fly tip, and every
        /// other tab is allowed.
        /// </summary>
        private bool onSwitchGuard(UITabItem item, int index)
        {
            if (index == 1)
            {
                FlyTipsWindow.PushFlyTips(Localization.Get("Chat_UnopenFaction"));
                return false;
            }
            
            return true;
        }

        //刷新列表
        public void RefreshChatMessage(ChatInfo chatmessage)
        {
            List<ChatInfo> m_chatmessagelist = new List<ChatInfo>();
            // Channel 0 goes to the world list and 1 to the guild list; any other value is stored
            // nowhere and leaves the copied list empty.
            if ((Int32)chatmessage.channel_type_ == 0)
            {
                if (word_ChatMessageList.Count < maxChatMessageCount)
                {
                    word_ChatMessageList.Add(chatmessage);  
                }
                else
                {
                    word_ChatMessageList.RemoveAt(0);
                    word_ChatMessageList.Add(chatmessage);
                }
                m_chatmessagelist.AddRange(word_ChatMessageList);
            }

            else if ((Int32)chatmessage.channel_type_ == 1)
            {
                

                if (guild_ChatMessageList.Count < maxChatMessageCount)
                {
                    guild_ChatMessageList.Add(chatmessage);
                }
                else
                {
                    guild_ChatMessageList.RemoveAt(0);
                    guild_ChatMessageList.Add(chatmessage);
                }
                m_chatmessagelist.AddRange(guild_ChatMessageList);
            }

            // The view is repainted only when the message belongs to the tab on screen; messages
            // for the other channel are just stored.
            if (chatmessage.channel_type_ == (sbyte)m_chatChannelType)
            {
                RefreshChatDataUI(m_chatmessagelist);
            }

			// Every message not flagged as local also feeds the preview, whatever its channel.
			if(isLocaMessage == false)
			{
            //预览窗口聊天设置
            AddReviewChatMessage(chatmessage);
			}
			// Reset unconditionally, so only the call right after a command is treated as local.
			isLocaMessage = false;

        }

        //刷新List窗口
        public void RefreshChatMessage(ChatChannelTypes chattype)
        {
            if (chattype == ChatChannelTypes.Word)
            {
                RefreshChatDataUI(word_ChatMessageList);
            }
            if (chattype == ChatChannelTypes.Guild)
            {
                RefreshChatDataUI(guild_ChatMessageList);
            }
        }

        //处理命令
        private string ProcessCommand(string command)
        {
            // Commands need the form name(args), e.g. "gold(100)" parses to ["gold", "100",
            // "100"], giving strCmd "gold" and strArg "100".
            string[] methodWithArgs = ParseCommandToMethod(command);
            // The parser returns an empty array only when '(' or ')' is missing; otherwise it
            // returns at least three entries.
            if (methodWithArgs.Length < 2)
            {
                return "[ff0000]命令格式不正确！[-]\r\n" + command;
            }

            string strCmd = methodWithArgs[0].ToLower();
            string strArg = methodWithArgs[1];
            switch (strCmd)
            {
                case "wireframe":
                {   
                    // First use adds WireFrame to the scene camera, and a new component starts
                    // enabled; later uses flip its enabled flag.
                    WireFrame wireframe = CoreSystem.App.AppInstance.sceneCamera.GetComponent<WireFrame>();
                    if (wireframe == null)
                    {
                        wireframe = CoreSystem.App.AppInstance.sceneCamera.gameObject.AddComponent<WireFrame>();
                    }
                    else
                    {
                        wireframe.enabled = !wireframe.enabled;
                    }
                }
                    break;
                case "clear":
                    {

                        // Clears all three histories, repaints the list view empty and hands the
                        // preview listener the now-empty list.
                        word_ChatMessageList.Clear();
                        guild_ChatMessageList.Clear();
                        review_ChatMessageList.Clear();
                        RefreshChatMessage(ChatChannelTypes.Word);
                        RefreshChatMessage(ChatChannelTypes.Guild);
                        if (ReviewChatMessageHander != null)
                            ReviewChatMessageHander(review_ChatMessageList);

                    }
                    break;
                case "unloadui":
                {
                    // Shuts down the window groups in this order: Topmost, MsgBox, Popup, Window.
                    UIManager.ShutdownGroup(UIWindowGroup.Topmost);
                    UIManager.ShutdownGroup(UIWindowGroup.MsgBox);
                    UIManager.ShutdownGroup(UIWindowGroup.Popup);
                    UIManager.ShutdownGroup(UIWindowGroup.Window);
                }
                    break;
                case "gold":
                {
                    // The argument text is wrapped in a call string, e.g. "@gold(100)" raises
                    // GM_ORDER with {"GMOrderEvent", "GiveGold(100)"}.
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GM_ORDER, 1, new string[] { "GMOrderEvent", "GiveGold(" + strArg + ")" });
                }
                    break;
                case "silver":
                {
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GM_ORDER, 1, new string[] { "GMOrderEvent", "GiveSilver(" + strArg + ")" });
                }
                    break;
                case "item":
                {
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GM_ORDER, 1, new string[] { "GMOrderEvent", "GiveItem(" + strArg + ")" });
                }
                    break;

                case "gm":
                    {
                        // The second entry is passed unchanged, e.g. "@gm Foo(1)" yields strArg
                        // "Foo(1)" because the word before the space is split off first.
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GM_ORDER, 1, new string[] { "GMOrderEvent", strArg });
                    }
                    break;
                default:
                    {
                        // Unrecognized names forward the whole command text, split on spaces, as
                        // the GM_ORDER arguments, and a color-tagged notice is returned.
                        string[] args = command.Split(new char[] { ' ' });
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.GM_ORDER, 1, args);
                        return "[00ff00]命令发送至服务器！[-]\r\n" + command;
                    }
            }
            // An empty result tells OnSendChatMessage that the command was handled locally.
            return string.Empty;
        }

        //解析命令
        private string[] ParseCommandToMethod(string command)
        {
            // Result: the name before the first '(', then the trimmed text between the first '('
            // and the last ')', then that text split on commas, e.g. "item(5, 2)" gives ["item",
            // "5, 2", "5", " 2"].
            List<string> strArgs = new List<string>();

            int left = command.IndexOf('(');
            int right = command.LastIndexOf(')');
            if (left < 0 || right < 0)
            {
                return strArgs.ToArray();
            }

            int space = command.IndexOf(' ');
            // A space before '(' (but not at index 0) puts the leading word and the rest as the
            // first two entries, e.g. "gm Foo(1)" starts with ["gm", "Foo(1)"].
            if (space > 0 && space < left)
            {
                string cmdPrefix = command.Substring(0, space);
                strArgs.Add(cmdPrefix);
                command = command.Substring(space + 1);
                strArgs.Add(command);

                left -= cmdPrefix.Length;
                right -= cmdPrefix.Length;
            }


            string strFun = command.Substring(0, left);
            strArgs.Add(strFun);

            string strPars = command.Substring(left + 1, right - left - 1);
            strPars = strPars.Trim();
            strArgs.Add(strPars);

            strArgs.AddRange(strPars.Split(new char[] { ',' }));

            return strArgs.ToArray();
        }

        //刷新聊天信息
        private void RefreshChatDataUI(List<ChatInfo> chatmessageList)
        {
            // Resizes the list view to the list's count, keeping the current start index or using
            // 0 when none is set yet.
            if (m_listView.BeginIndex == -1)
            {
                m_listView.Refresh(0, chatmessageList.Count);
            }
            else
            {
                m_listView.Refresh(m_listView.BeginIndex, chatmessageList.Count);
            }

            if (chatmessageList.Count > 0)
            {
                int endpos = 0;
                // The page runs from BeginIndex to min(BeginIndex + 6, Count), e.g. start 0 with 4
                // messages paints rows 0 to 3.
                if (chatmessageList.Count - m_listView.BeginIndex < onePageChatMessageCount)
                {
                    endpos = chatmessageList.Count;
                }
                else
                {
                    endpos = m_listView.BeginIndex + onePageChatMessageCount;
                }

                for (int i = m_listView.BeginIndex; i < endpos; ++i)
                {
                    // When exactly seven rows remain from the start, every slot is shifted by one,
                    // e.g. start 3 with 10 messages paints items 4 to 9, the last six.
                    if ((m_listView.BeginIndex + onePageChatMessageCount+1) == chatmessageList.Count)
                    {
                        GameObject go = m_listView.GetItem(i + 1, true);
                        ChatTemplate chattemplate = go.GetComponent<ChatTemplate>();
                        chattemplate.SetChatTemplate(chatmessageList[i + 1]);
                    }
                    else
                    {
                        GameObject go = m_listView.GetItem(i, true);
                        ChatTemplate chattemplate = go.GetComponent<ChatTemplate>();
                        chattemplate.SetChatTemplate(chatmessageList[i]);
                    }
                   
                }
            }
        }

        //初始化聊天信息
        private void InitChatMessage()
        {
            // Only sizes the list view to the world history; row contents come later through
            // FillChatMessageData.
            if (m_listView.BeginIndex == -1)
            {
                m_listView.Refresh(0, word_ChatMessageList.Count);
            }
            else
            {
                m_listView.Refresh(m_listView.BeginIndex, word_ChatMessageList.Count);
            }
        }

        //预览Test窗口聊天Chat设置
        private void AddReviewChatMessage(ChatInfo chat)
        {
            // Keeps the three newest: a fourth message drops index 0 first.
            if (review_ChatMessageList.Count >= 3)
            {
                review_ChatMessageList.RemoveAt(0); 
            }
            review_ChatMessageList.Add(chat);
            if (ReviewChatMessageHander != null)
                ReviewChatMessageHander(review_ChatMessageList);
        }

        //发送本地信息
        private void SendLocalMessage(string message)
        {
            // Builds a message as if the local player had sent it, then feeds it through
            // RefreshChatMessage so it is stored and shown like an incoming one.
            ChatInfo chat = new ChatInfo();
            chat.msg_content_       = message.ToString();
            // The selected tab index, 0 or 1, is used as the channel, matching the values
            // RefreshChatMessage checks.
            chat.channel_type_      = (sbyte)m_tabControl.selectIndex;
            chat.sender_level_      = ((CreatureInfo)UserInterface.Data.DataProvider.LocalFullPlayerData).level_;
            chat.sender_name_       = ((CreatureInfo)UserInterface.Data.DataProvider.LocalFullPlayerData).name_;

            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1);
            chat.send_time_         = (long)ts.TotalSeconds;

            RefreshChatMessage(chat);
        }

    }
}
