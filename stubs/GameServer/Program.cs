// Stand-in for the game's account server and game server: one program on 127.0.0.1 that speaks the client's NetPacket framing.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameCommon.Net;
using Thrift.Transport;

namespace GameServer
{
    /// <summary>
    /// Accepts links on 127.0.0.1, gives each its session key, moves sessions on reuse and hands every
    /// message to the handler registered for its op code. All handling runs under one lock, so the
    /// in-memory state needs no other locking.
    /// </summary>
    public class Program
    {
        public const ushort DefaultPort = 7100;

        internal static readonly object gate = new object();
        static readonly Dictionary<int, Action<Link, TMemoryBufferEx>> handlers = new Dictionary<int, Action<Link, TMemoryBufferEx>>();
        static readonly Dictionary<ulong, Session> sessions = new Dictionary<ulong, Session>();
        static readonly Random random = new Random();

        /// <summary>
        /// Arguments: [port] [city scene number]; the server list hands out this port.
        /// </summary>
        public static void Main(string[] args)
        {
            ushort port = args.Length > 0 ? ushort.Parse(args[0]) : DefaultPort;
            short citySceneNo = args.Length > 1 ? short.Parse(args[1]) : Store.DefaultCitySceneNo;

            Store store = new Store(port, citySceneNo);
            AccountSide.Register(store);
            GameSide.Register(store);
            Guides.Register(store);
            Entering.Register(store);
            SignIn.Register(store);
            Bag.Register(store);
            Mail.Register(store);
            Chat.Register(store);
            Tasks.Register(store);
            Servants.Register(store);
            Equipment.Register(store);
            Shops.Register(store);
            Recruit.Register(store);
            Talents.Register(store);
            Rankings.Register(store);
            Activities.Register(store);
            Hegemony.Register(store);
            Missions.Register(store);
            Pvp.Register(store);

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("GameServer listening on 127.0.0.1:" + port + " (city scene " + citySceneNo + ")");
            while (true)
            {
                Socket socket = listener.AcceptSocket();
                socket.NoDelay = true;
                Link link = new Link(socket);
                Thread thread = new Thread(link.Run);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        public static void On<T>(int opCode, Action<Link, T> handler) where T : MsgHeader, new()
        {
            handlers[opCode] = (link, buff) =>
            {
                T msg = new T();
                if (MsgHeader.GetMsg<T>(buff, ref msg))
                    handler(link, msg);
                else
                    Console.WriteLine("Malformed message " + opCode);
            };
        }

        internal static void Open(Link link)
        {
            lock (gate)
            {
                ulong key;
                do
                {
                    key = (ulong)random.NextInt64(1, long.MaxValue);
                } while (sessions.ContainsKey(key));
                link.Session = new Session(key, link);
                sessions.Add(key, link.Session);
                link.SendFrame(NetPacket.Pack(NetPacket.SessionKey, key));
            }
        }

        internal static void Receive(Link link, int opCode, byte[] data)
        {
            lock (gate)
            {
                if (opCode == NetPacket.ReuseSession)
                {
                    Reuse(link, NetPacket.ReadKey(data));
                    return;
                }
                if (opCode < 0)
                    return;
                Action<Link, TMemoryBufferEx> handler;
                if (handlers.TryGetValue(opCode, out handler))
                    handler(link, new TMemoryBufferEx(data));
                else
                    Console.WriteLine("No handler for message " + opCode);
            }
        }

        /// <summary>
        /// A session outlives its link until it logs out, so a client that lost its link can take
        /// it over from a new one; the new link's own fresh session is dropped.
        /// </summary>
        static void Reuse(Link link, ulong key)
        {
            Session session;
            if (!sessions.TryGetValue(key, out session) || session == link.Session)
            {
                link.SendFrame(NetPacket.Pack(NetPacket.ReuseFailed, key));
                return;
            }
            if (link.Session.Account == null)
                sessions.Remove(link.Session.Key);
            Link old = session.Link;
            session.Link = link;
            link.Session = session;
            if (old != null)
                old.Close();
            link.SendFrame(NetPacket.Pack(NetPacket.ReuseSuccess, key));
        }

        internal static void Closed(Link link)
        {
            lock (gate)
            {
                Session session = link.Session;
                if (session == null || session.Link != link)
                    return;
                session.Link = null;
                if (session.Account == null)
                    sessions.Remove(session.Key);
            }
        }

        /// <summary>
        /// Every session the server holds, for messages to roles other than the caller's.
        /// </summary>
        public static IEnumerable<Session> Sessions
        {
            get { return sessions.Values; }
        }

        internal static void Forget(Session session)
        {
            sessions.Remove(session.Key);
        }
    }

    /// <summary>
    /// What the server holds for one client across its links: the account logged in and the role in
    /// a scene.
    /// </summary>
    public class Session
    {
        public readonly ulong Key;
        public Link Link;
        public Account Account;
        public Role Role;

        public Session(ulong key, Link link)
        {
            Key = key;
            Link = link;
        }

        public void Send(MsgHeader msg)
        {
            if (Link != null)
                Link.SendFrame(NetPacket.Pack(msg));
        }
    }

    public class Link
    {
        readonly Socket socket;
        public Session Session;

        public Link(Socket socket)
        {
            this.socket = socket;
        }

        public void Send(MsgHeader msg)
        {
            SendFrame(NetPacket.Pack(msg));
        }

        public void SendFrame(byte[] frame)
        {
            try
            {
                socket.Send(frame);
            }
            catch (Exception)
            {
            }
        }

        public void Close()
        {
            try
            {
                socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            socket.Close();
        }

        public void Run()
        {
            Program.Open(this);
            NetPacketReader reader = new NetPacketReader();
            byte[] buff = new byte[8192];
            try
            {
                int n;
                while ((n = socket.Receive(buff)) > 0)
                {
                    reader.Append(buff, n);
                    int opCode;
                    byte[] data;
                    while (reader.Next(out opCode, out data))
                        Program.Receive(this, opCode, data);
                }
            }
            catch (Exception e)
            {
                if (!(e is SocketException || e is ObjectDisposedException))
                    Console.WriteLine(e);
            }
            Program.Closed(this);
            socket.Close();
        }
    }
}
