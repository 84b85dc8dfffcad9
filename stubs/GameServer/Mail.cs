// Stand-in game server's mail: a role's mailbox (the list, bodies, attachments taken once, read mail cleared) and the mail the server's rules send.
using System;
using System.Collections.Generic;
using GameData.NetMsgDef;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>
        /// The body and attachment of each mail, by mail id; the headers stand in Info.email_datas_.
        /// </summary>
        public readonly Dictionary<long, GetEmailInfoBodyDataRsp> MailBodies = new Dictionary<long, GetEmailInfoBodyDataRsp>();
    }

    public static class Mail
    {
        public static void Register(Store store)
        {
            GameSide.OnRpc("GetPlayerEmailList", (link, role, args) => SendList(link, role));

            // GetEmailBody(mailId): the body and attachment; the mail is read from now on.
            GameSide.OnRpc("GetEmailBody", (link, role, args) =>
            {
                long id = args.Length > 0 ? Convert.ToInt64(args[0]) : 0;
                EmailInfo info = Find(role, id);
                if (info == null)
                {
                    Console.WriteLine("GetEmailBody " + id + " of role " + role.Info.id_ + ": no such mail");
                    return;
                }
                info.be_read_ = 1;
                MsgMiscSendEmailBodyGC rsp = new MsgMiscSendEmailBodyGC();
                rsp.body_ = role.MailBodies[id];
                link.Send(rsp);
            });

            // GetEmailAttachment(mailId) answers GetAttachmentRsp(code, mailId, handle type).
            GameSide.OnRpc("GetEmailAttachment", (link, role, args) =>
            {
                long id = args.Length > 0 ? Convert.ToInt64(args[0]) : 0;
                EmailInfo info = Find(role, id);
                short code = Take(link, store, role, info);
                List<EmailAttachmentItem> items = info == null ? new List<EmailAttachmentItem>() : role.MailBodies[id].attachment_data_.attachment_list_;
                Console.WriteLine("GetEmailAttachment " + id + " of role " + role.Info.id_ + ": " + code + Held(role, items));
                GameSide.SendRpc(link, "GetAttachmentRsp", code, (int)id, (sbyte)OPER_DELETE_EMAIL.DEFAULT_CLEAR_READED_EMAILS);
            });

            // DeleteReadedEmail(mode): the client's clear box sends GET_ALL_ATTACHMENT_CLEAR_EMAILS
            // on OK (the read mail's attachments are taken, then the mail goes) and
            // SKIP_ATTACHMENT_CLEAR_EMAILS on Cancel (read mail with an attachment not yet taken stays).
            GameSide.OnRpc("DeleteReadedEmail", (link, role, args) =>
            {
                sbyte mode = args.Length > 0 ? Convert.ToSByte(args[0]) : (sbyte)0;
                List<EmailInfo> mails = role.Info.email_datas_;
                List<EmailAttachmentItem> items = new List<EmailAttachmentItem>();
                foreach (EmailInfo info in mails.ToArray())
                {
                    if (info.be_read_ == 0)
                        continue;
                    if (mode == (sbyte)OPER_DELETE_EMAIL.GET_ALL_ATTACHMENT_CLEAR_EMAILS)
                        Take(link, store, role, info);
                    if (Untaken(info))
                        continue;
                    mails.Remove(info);
                    items.AddRange(role.MailBodies[info.email_id_].attachment_data_.attachment_list_);
                    role.MailBodies.Remove(info.email_id_);
                }
                Console.WriteLine("DeleteReadedEmail " + mode + " of role " + role.Info.id_ + ": " + mails.Count + " mails left" + Held(role, items));
                link.Send(new MsgMiscDeleteEmailResultGC());
                SendList(link, role);
            });
        }

        /// <summary>
        /// Puts a mail in the role's mailbox and tells the role's client if it is in a scene.
        /// Other jobs send their rewards this way: gold, silver and items (see Item) wait in the
        /// attachment until the role takes them.
        /// </summary>
        public static EmailInfo Send(Store store, Role role, string subject, string text, EmailAttachment attachment)
        {
            EmailInfo info = new EmailInfo();
            info.email_id_ = store.NewId();
            info.subject_ = subject;
            info.received_time_ = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            bool holds = attachment != null && (attachment.gold_val_ != 0 || attachment.sliver_val_ != 0 || attachment.attachment_list_.Count > 0);
            info.contain_attachment_ = (sbyte)(holds ? 1 : 0);
            role.Info.email_datas_.Add(info);

            GetEmailInfoBodyDataRsp body = new GetEmailInfoBodyDataRsp();
            body.email_id_ = info.email_id_;
            body.email_text_ = text;
            if (holds)
                body.attachment_data_ = attachment;
            role.MailBodies[info.email_id_] = body;

            foreach (Session session in Program.Sessions)
            {
                if (session.Role == role)
                {
                    MsgMiscAddOrUpdateEmailGC msg = new MsgMiscAddOrUpdateEmailGC();
                    msg.body_.email_info_ = info;
                    session.Send(msg);
                }
            }
            return info;
        }

        /// <summary>
        /// An attachment line of count items of the class, with the type and quality of its
        /// ItemCfg row (the mail's item types follow the item types: stuff, equipment, talent).
        /// </summary>
        public static EmailAttachmentItem Item(int classId, int count)
        {
            EmailAttachmentItem item = new EmailAttachmentItem();
            item.class_id_ = classId;
            item.count_ = count;
            ItemCfgData cfg;
            if (Configs.Get<ItemCfg>("ItemCfg").item_datas_.TryGetValue(classId, out cfg))
            {
                item.item_type_ = cfg.item_type_;
                item.attr_ = cfg.quality_;
            }
            return item;
        }

        /// <summary>
        /// A new role finds two mails: the welcome, with the city's gift, and a word on the
        /// chat window.
        /// </summary>
        public static void Welcome(Store store, Role role)
        {
            EmailAttachment gift = new EmailAttachment();
            gift.attachment_list_.Add(Item(WelcomeTonic, 2));
            gift.attachment_list_.Add(Item(WelcomeScroll, 1));
            Send(store, role, "Welcome to the city", "Welcome, " + role.Info.name_ + "!'Enter'The city sends you a small gift: take it from this mail.", gift);
            Send(store, role, "Talk to the world", "The chat button opens the world channel: every traveller in the city reads what you send there.", null);
        }

        /// <summary>
        /// The welcome gift's items (ItemCfg rows of the mail job).
        /// </summary>
        public const int WelcomeTonic = 20001;
        public const int WelcomeScroll = 20002;

        static EmailInfo Find(Role role, long id)
        {
            return role.Info.email_datas_.Find(info => info.email_id_ == id);
        }

        static bool Untaken(EmailInfo info)
        {
            return info.contain_attachment_ != 0 && info.get_attachment_ == 0;
        }

        /// <summary>
        /// Gives the role the mail's gold, silver and items, once: a mail taken before, or one
        /// with no attachment, gives nothing and answers its error code.
        /// </summary>
        static short Take(Link link, Store store, Role role, EmailInfo info)
        {
            if (info == null)
                return (short)ErrorNoDefs.RET_EMAIL_NOT_EXIST;
            if (info.contain_attachment_ == 0)
                return (short)ErrorNoDefs.RET_EAMIL_CONTAIN_NO_ATTACHMENT;
            if (info.get_attachment_ != 0)
                return (short)ErrorNoDefs.RSP_EMAIL_ALREADY_GET_ATTACHMENT;
            info.get_attachment_ = 1;
            EmailAttachment attachment = role.MailBodies[info.email_id_].attachment_data_;
            if (attachment.gold_val_ != 0)
                Goods.Earn(link, role, SelfLookingDataTypes.GOLD_UPDATE, attachment.gold_val_);
            if (attachment.sliver_val_ != 0)
                Goods.Earn(link, role, SelfLookingDataTypes.SILVER_UPDATE, attachment.sliver_val_);
            foreach (EmailAttachmentItem item in attachment.attachment_list_)
                Goods.AddItem(link, store, role, item.class_id_, item.count_, DataChangeReasons.EMAIL_ATTACHMENT);
            return 0;
        }

        /// <summary>
        /// For the log: how many of each attached class the role's bag now holds.
        /// </summary>
        static string Held(Role role, List<EmailAttachmentItem> items)
        {
            return items.Count == 0 ? "" : " (the bag holds " + string.Join(", ", items.ConvertAll(item => item.class_id_ + " x" + Goods.Count(role, item.class_id_))) + ")";
        }

        static void SendList(Link link, Role role)
        {
            MsgMiscReceiveEmailListGC mails = new MsgMiscReceiveEmailListGC();
            mails.body_.email_datas_ = role.Info.email_datas_;
            link.Send(mails);
        }
    }
}
