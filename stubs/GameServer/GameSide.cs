// Stand-in for the game server: version check, login, roles, first servant, entering and leaving scenes, and the RPC calls on the way into the city.
using System;
using System.Collections.Generic;
using GameCommon.Net;
using GameCommon.Serialize;
using GameData.NetMsgDef;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameServer
{
    /// <summary>
    /// Answers the client's login, role and scene messages through handlers registered with
    /// Program.On, keeping the logged-in account and the entered role on the link's Session, and
    /// routes scene RPC calls by function name to handlers that other code adds with OnRpc. An RPC
    /// reaches its handler only when the session's role has the player id and scene id the call
    /// names; otherwise, as with a name that has no handler, the call is only logged. Session.Role
    /// is set only on entering a scene, so the scene-loaded, back-to-role-select and RPC messages
    /// find no role before that. Move keeps the role's line, changes its scene number and sends the
    /// scene change that the client loads; SendRpc packs its arguments with VarParam over a binary
    /// protocol.
    /// </summary>
    public static class GameSide
    {
        public static void Register(Store store)
        {
            OnRpc("ChangeScene", ChangeScene);

            Program.On<MsgVersionCheckRequest>(MsgVersionCheckRequest.opCode, (link, req) =>
            {
                MsgVersionCheckRespone rsp = new MsgVersionCheckRespone();
                rsp.body_.result_ = req.body_.version_ == msg_base_defConstants.MESSAGE_VERSION_CG ? 0 : (int)ErrorNoDefs.RET_CLIENT_MSG_VER_ERROR;
                link.Send(rsp);
            });

            Program.On<MsgLoginRequest>(MsgLoginRequest.opCode, (link, req) => link.Send(Login(store, link.Session, req.body_)));

            Program.On<MsgLogoutRequest>(MsgLogoutRequest.opCode, (link, req) =>
            {
                Session session = link.Session;
                if (Owner(session, req.body_.account_id_) != null)
                    LogOut(session);
            });

            Program.On<MsgGenRandNameRequestCG>(MsgGenRandNameRequestCG.opCode, (link, req) =>
            {
                MsgGenRandNameResponeGC rsp = new MsgGenRandNameResponeGC();
                rsp.body_.rand_name = store.RandomName();
                link.Send(rsp);
            });

            Program.On<MsgLoginCreatePlayerRequestCG>(MsgLoginCreatePlayerRequestCG.opCode, (link, req) =>
            {
                MsgLoginCreatePlayerResponeGC rsp = new MsgLoginCreatePlayerResponeGC();
                Account account = Owner(link.Session, req.body_.account_id_);
                string name = req.body_.name_ == null ? "" : req.body_.name_.Trim();
                if (account == null)
                    rsp.body_.result_ = (short)ErrorNoDefs.RET_LOGIN_ACCOUNT_NOT_EXIST;
                else if (name == "")
                    rsp.body_.result_ = (short)ErrorNoDefs.RET_LOGIN_PLAYER_NAME_ERROR;
                else if (store.NameTaken(name))
                    rsp.body_.result_ = (short)ErrorNoDefs.RET_LOGIN_PLAYER_ALREADY_EXIST;
                else
                    rsp.body_.player_info_ = store.CreateRole(account, name, req.body_.job_).Info;
                Console.WriteLine("Create role '" + name + "': " + rsp.body_.result_);
                link.Send(rsp);
            });

            // Codes as the message documents them: 1 already chosen, 2 role and account don't match.
            Program.On<MsgLoginSelectFirstServantRequestCG>(MsgLoginSelectFirstServantRequestCG.opCode, (link, req) =>
            {
                MsgLoginSelectFirstServantResponeGC rsp = new MsgLoginSelectFirstServantResponeGC();
                Role role = Store.FindRole(Owner(link.Session, req.body_.account_id_), req.body_.player_id_);
                if (role == null)
                    rsp.body_.result_ = 2;
                else if (role.Info.servant_bag_data_.items_.Count > 0)
                    rsp.body_.result_ = 1;
                else
                    rsp.body_.servant_item_ = GiveFirstServant(store, role.Info, req.body_.class_id_);
                link.Send(rsp);
            });

            // Codes as the message documents them: -1 the role does not exist.
            Program.On<MsgLoginDeletePlayerRequestCG>(MsgLoginDeletePlayerRequestCG.opCode, (link, req) =>
            {
                MsgLoginDeletePlayerResponeGC rsp = new MsgLoginDeletePlayerResponeGC();
                Account account = Owner(link.Session, req.body_.account_id_);
                Role role = Store.FindRole(account, req.body_.player_id_);
                if (role == null || role == link.Session.Role)
                    rsp.body_.result_ = -1;
                else
                    account.Roles.Remove(role);
                link.Send(rsp);
            });

            Program.On<MsgScenePlayerEnterSceneRequest>(MsgScenePlayerEnterSceneRequest.opCode, (link, req) =>
            {
                MsgScenePlayerEnterSceneRespone rsp = new MsgScenePlayerEnterSceneRespone();
                Session session = link.Session;
                Account account = Owner(session, req.body_.account_id_);
                Role role = Store.FindRole(account, req.body_.player_id_);
                if (role == null)
                {
                    rsp.body_.result_ = (int)ErrorNoDefs.RET_SCENE_ACCOUNT_NOT_EXIST;
                }
                else
                {
                    short lineNo = req.body_.line_no_ > 0 ? req.body_.line_no_ : Store.Line;
                    role.Info.scene_id_ = Store.SceneId(lineNo, Store.SceneNo(role.Info.scene_id_));
                    session.Role = role;
                    account.ActivePlayerId = role.Info.id_;
                    account.ActiveSceneId = role.Info.scene_id_;
                    role.Info.login_time_ = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    rsp.body_.scene_id_ = role.Info.scene_id_;
                    rsp.body_.scene_type_ = role.SceneType;
                    rsp.body_.scene_player_info_ = InScene(role);
                    // Only the first entry is the first login.
                    if (role.Info.game_stage_ == -1)
                        role.Info.game_stage_ = 0;
                }
                Console.WriteLine("Enter scene of role " + req.body_.player_id_ + ": " + rsp.body_.result_);
                link.Send(rsp);
            });

            Program.On<MsgScenePlayerSceneInitComplete>(MsgScenePlayerSceneInitComplete.opCode, (link, req) =>
            {
                Role role = InScene(link.Session, req.body_.scene_id_, req.body_.player_id_);
                Console.WriteLine("Scene " + req.body_.scene_id_ + " loaded by role " + req.body_.player_id_ + (role == null ? " (not there)" : ""));
                if (role != null && SceneLoaded != null)
                    SceneLoaded(link, role);
            });

            Program.On<MsgScenePlayerBackToRoleSelectRequest>(MsgScenePlayerBackToRoleSelectRequest.opCode, (link, req) =>
            {
                MsgScenePlayerBackToRoleSelectRespone rsp = new MsgScenePlayerBackToRoleSelectRespone();
                rsp.body_.scene_id_ = req.body_.scene_id_;
                if (InScene(link.Session, req.body_.scene_id_, req.body_.player_id_) == null)
                    rsp.body_.result_ = (int)ErrorNoDefs.RET_SCENE_ACCOUNT_NOT_EXIST;
                else
                    link.Session.Role = null;
                link.Send(rsp);
            });

            Program.On<MsgSceneRpcCallCG>(MsgSceneRpcCallCG.opCode, (link, req) =>
            {
                Role role = InScene(link.Session, req.body_.scene_id_, req.body_.player_id_);
                object[] args = null;
                VarParam.ReadArray(ref args, new TBinaryProtocol(req.body_.parameters_data_));
                Console.WriteLine("RPC " + req.body_.func_name_ + "(" + string.Join(", ", args) + ")" + (role == null ? " from a role not in a scene" : ""));
                if (role != null)
                    Call(link, role, req.body_.func_name_, args);
            });
        }

        /// <summary>
        /// The account logged in on this session, if it is the one the request names.
        /// </summary>
        static Account Owner(Session session, long accountId)
        {
            return session.Account != null && session.Account.Id == accountId ? session.Account : null;
        }

        static Role InScene(Session session, int sceneId, long playerId)
        {
            Role role = session.Role;
            return role != null && role.Info.id_ == playerId && role.Info.scene_id_ == sceneId ? role : null;
        }

        static SceneFullPlayerInfo InScene(Role role)
        {
            SceneFullPlayerInfo info = new SceneFullPlayerInfo();
            // The role's fight power is its fighting servants' at the time it enters a scene.
            role.Info.fight_point_ = Rankings.FightPoint(role.Info);
            info.Clone(role.Info);
            return info;
        }

        /// <summary>
        /// The first login of a name opens the account; a login elsewhere drops the session that
        /// held it.
        /// </summary>
        static MsgLoginRespone Login(Store store, Session session, LoginRequestCG req)
        {
            MsgLoginRespone rsp = new MsgLoginRespone();
            Account account = store.Find(req.account_name_);
            if (req.account_name_ == "")
                rsp.body_.result_ = (short)ErrorNoDefs.RET_LOGIN_ACCOUNT_NOT_EXIST;
            else if (account != null && account.Password != req.account_password_)
                rsp.body_.result_ = (short)ErrorNoDefs.RET_LOGIN_ACCOUNT_PWD_ERROR;
            Console.WriteLine("Login of '" + req.account_name_ + "': " + rsp.body_.result_);
            if (rsp.body_.result_ != 0)
                return rsp;

            account = store.Open(req.account_name_, req.account_password_);
            if (account.Session != null && account.Session != session)
            {
                Session other = account.Session;
                MsgLoginPlayerDisconnectGC kick = new MsgLoginPlayerDisconnectGC();
                kick.body_.result_ = (short)ErrorNoDefs.RET_CLIENT_KICKED_BY_OTHER_LOGIN;
                other.Send(kick);
                LogOut(other);
                if (other.Link != null)
                    other.Link.Close();
            }
            if (session.Account != null && session.Account != account)
                LogOut(session);
            session.Account = account;
            account.Session = session;

            rsp.body_.account_info_.account_id_ = account.Id;
            rsp.body_.account_info_.active_player_id_ = account.ActivePlayerId;
            rsp.body_.account_info_.active_scene_id_ = account.ActiveSceneId;
            foreach (Role role in account.Roles)
                rsp.body_.player_list_.Add(role.Info);
            return rsp;
        }

        static void LogOut(Session session)
        {
            if (session.Account != null && session.Account.Session == session)
                session.Account.Session = null;
            session.Account = null;
            session.Role = null;
            if (session.Link == null)
                Program.Forget(session);
        }

        /// <summary>
        /// The chosen servant joins the bag at level 1 and takes the first fight slot.
        /// </summary>
        static ServantItemData GiveFirstServant(Store store, FullPlayerInfo player, short classId)
        {
            ServantItemData servant = Servants.Create(store, classId);
            servant.status_ = (sbyte)ServantStatus.SERVANT_FIGHTTING;
            player.servant_bag_data_.items_.Add(servant);
            ServantRune slot = new ServantRune();
            slot.guid_ = servant.guid_;
            player.servant_bag_data_.fight_servant_guid_[0] = slot;
            return servant;
        }

        /// <summary>
        /// Raised when the client has loaded the scene its role stands in; a job whose scenes start
        /// on the server's word (rooms) answers it.
        /// </summary>
        public static event Action<Link, Role> SceneLoaded;

        static readonly Dictionary<string, Action<Link, Role, object[]>> rpcs = new Dictionary<string, Action<Link, Role, object[]>>();

        /// <summary>
        /// Registers the handler of an RPC call that the client makes from a scene; each job's file
        /// registers its own. Calls with no handler are only logged.
        /// </summary>
        public static void OnRpc(string funcName, Action<Link, Role, object[]> handler)
        {
            rpcs[funcName] = handler;
        }

        static void Call(Link link, Role role, string funcName, object[] args)
        {
            Action<Link, Role, object[]> handler;
            if (rpcs.TryGetValue(funcName, out handler))
                handler(link, role, args);
        }

        /// <summary>
        /// ChangeScene(sceneNo[, x, y, direction]) moves the role to another city scene of its line:
        /// the client answers the call by ChangeSceneRsp(sceneNo, code), then loads the scene.
        /// </summary>
        static void ChangeScene(Link link, Role role, object[] args)
        {
            short sceneNo = args.Length > 0 ? Convert.ToInt16(args[0]) : (short)0;
            short code = sceneNo > 0 ? (short)0 : (short)ErrorNoDefs.RET_SCENE_NOT_EXIST;
            if (code == 0 && args.Length >= 4)
            {
                role.Info.pos_.x_ = Convert.ToInt32(args[1]);
                role.Info.pos_.y_ = Convert.ToInt32(args[2]);
                role.Info.direction_ = Convert.ToDouble(args[3]);
            }
            SendRpc(link, "ChangeSceneRsp", sceneNo, code);
            if (code == 0)
                Move(link, role, sceneNo, Store.SafeSceneType);
        }

        /// <summary>
        /// Moves the role into a scene of its line and tells the client, which loads it.
        /// </summary>
        public static void Move(Link link, Role role, short sceneNo, sbyte sceneType)
        {
            role.Info.scene_id_ = Store.SceneId(Store.LineNo(role.Info.scene_id_), sceneNo);
            role.SceneType = sceneType;
            SendSceneChange(link, role);
        }

        /// <summary>
        /// Tells the client that the role now stands in its scene (scene_id_, SceneType): the client
        /// loads that scene with the role's data.
        /// </summary>
        public static void SendSceneChange(Link link, Role role)
        {
            link.Session.Account.ActiveSceneId = role.Info.scene_id_;
            MsgScenePlayerChangeSceneRespone rsp = new MsgScenePlayerChangeSceneRespone();
            rsp.body_.now_scene_id_ = role.Info.scene_id_;
            rsp.body_.now_scene_type_ = role.SceneType;
            rsp.body_.scene_player_info_ = InScene(role);
            link.Send(rsp);
        }

        public static void SendRpc(Link link, string funcName, params object[] args)
        {
            MsgSceneRpcCallGC msg = new MsgSceneRpcCallGC();
            msg.body_.func_name_ = funcName;
            TMemoryBufferEx buff = new TMemoryBufferEx();
            VarParam.WriteArray(args, new TBinaryProtocol(buff));
            msg.body_.parameters_data_.Reset(buff);
            link.Send(msg);
        }
    }
}
