// Stand-in game server's chat: world messages to every role in a scene, and the GM lines that the chat window sends.
using System;
using GameData.NetMsgDef;

namespace GameServer
{
    public static class Chat
    {
        public static void Register(Store store)
        {
            // SendWorldChatMessage(channel, text): the world channel reaches every role in a scene,
            // the sender too; there is no guild to reach, and an empty text is not sent.
            GameSide.OnRpc("SendWorldChatMessage", (link, role, args) =>
            {
                sbyte channel = args.Length > 0 ? Convert.ToSByte(args[0]) : (sbyte)-1;
                string text = args.Length > 1 ? Convert.ToString(args[1]) : "";
                if (channel != (sbyte)ChatChannelTypes.Word || string.IsNullOrWhiteSpace(text))
                {
                    Console.WriteLine("Chat of role " + role.Info.id_ + " not sent: channel " + channel + ", text '" + text + "'");
                    return;
                }
                MsgMiscBroadCastChatMessageGC msg = new MsgMiscBroadCastChatMessageGC();
                ChatInfo chat = msg.body_.chat_info_;
                chat.channel_type_ = channel;
                chat.sender_name_ = role.Info.name_;
                chat.sender_level_ = role.Info.level_;
                chat.send_time_ = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                chat.msg_content_ = text;
                int heard = 0;
                foreach (Session session in Program.Sessions)
                {
                    if (session.Role != null && session.Link != null)
                    {
                        session.Send(msg);
                        heard++;
                    }
                }
                Console.WriteLine("Chat of role " + role.Info.id_ + " sent to " + heard + " roles");
            });

            // GMOrderEvent("Name(arguments)"): GiveGold(amount), GiveSilver(amount) and
            // GiveItem(class id[, count]) of an ItemCfg item, as the chat window's @gold, @silver
            // and @item send them.
            GameSide.OnRpc("GMOrderEvent", (link, role, args) =>
            {
                string order = args.Length > 0 ? Convert.ToString(args[0]) : "";
                long[] n = Numbers(order);
                bool done = n.Length > 0 && Array.TrueForAll(n, v => v > 0);
                if (done && n.Length == 1 && order.StartsWith("GiveGold("))
                    Goods.Earn(link, role, SelfLookingDataTypes.GOLD_UPDATE, n[0]);
                else if (done && n.Length == 1 && order.StartsWith("GiveSilver("))
                    Goods.Earn(link, role, SelfLookingDataTypes.SILVER_UPDATE, n[0]);
                else if (done && n.Length <= 2 && order.StartsWith("GiveItem(") && Configs.Get<ItemCfg>("ItemCfg").item_datas_.ContainsKey((int)n[0]))
                    Goods.AddItem(link, store, role, (int)n[0], n.Length > 1 ? (int)n[1] : 1, DataChangeReasons.ITEM_GM_OPERATOR);
                else
                    done = false;
                Console.WriteLine("GM order '" + order + "' of role " + role.Info.id_ + (done ? " done" : " not carried out"));
            });
        }

        /// <summary>
        /// The numbers between the order's parentheses; none where one of them is not a number.
        /// </summary>
        static long[] Numbers(string order)
        {
            int left = order.IndexOf('(');
            int right = order.LastIndexOf(')');
            if (left < 0 || right < left)
                return new long[0];
            string[] parts = order.Substring(left + 1, right - left - 1).Split(',');
            long[] numbers = new long[parts.Length];
            for (int i = 0; i < parts.Length; ++i)
            {
                if (!long.TryParse(parts[i].Trim(), out numbers[i]))
                    return new long[0];
            }
            return numbers;
        }
    }
}
