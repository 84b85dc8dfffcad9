// Stand-in for the account server: login check with the announcements, CD key and the list of game servers (this program).
using System;
using GameData.NetMsgDef;

namespace GameServer
{
    public static class AccountSide
    {
        public const int ServerId = 1;

        public static void Register(Store store)
        {
            Program.On<MsgRequestValiLoginCA>(MsgRequestValiLoginCA.opCode, (link, req) =>
                link.Send(Check(store, req.body_, req.body_.account_name_ == "" ? (short)ErrorNoDefs.RET_LOGIN_ACCOUNT_NOT_EXIST : (short)0)));

            // No CD key was ever issued here, so none that a client sends is valid.
            Program.On<MsgRequestRegisterCDKeyCA>(MsgRequestRegisterCDKeyCA.opCode, (link, req) =>
                link.Send(Check(store, req.body_, (short)ErrorNoDefs.RET_ACCOUNTSERVER_CDKEY_ERROR)));

            Program.On<MsgRequestServersListCA>(MsgRequestServersListCA.opCode, (link, req) =>
            {
                MsgRequestServersListAC rsp = new MsgRequestServersListAC();
                AddServers(store, rsp.body_.servers_);
                link.Send(rsp);
            });
        }

        /// <summary>
        /// The servers come only with a successful check.
        /// </summary>
        static MsgRequestValiLoginRspAC Check(Store store, ValiLogin req, short retCode)
        {
            MsgRequestValiLoginRspAC rsp = new MsgRequestValiLoginRspAC();
            ValiLoginRsp body = rsp.body_;
            body.ret_code_ = retCode;
            body.account_name_ = req.account_name_;
            Account account = store.Find(req.account_name_);
            body.account_id_ = account != null ? account.Id : req.account_id_;
            body.client_link_id_ = req.client_link_id_;
            body.platform_id_ = req.platform_id_;
            if (retCode == 0)
            {
                AddServers(store, body.servers_);
                body.announcement_ = Notices.Announcements();
            }
            Console.WriteLine("Login check of '" + req.account_name_ + "': " + retCode);
            return rsp;
        }

        static void AddServers(Store store, CoreSystem.Basis.Map<int, ServerData> servers)
        {
            ServerData server = new ServerData();
            server.server_id_ = ServerId;
            server.name_ = "127.0.0.1:" + store.Port;
            server.ip_ = "127.0.0.1";
            server.port_ = (short)store.Port;
            servers[ServerId] = server;
        }
    }
}
