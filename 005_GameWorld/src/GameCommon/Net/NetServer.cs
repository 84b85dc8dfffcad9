using System;
using System.Net.Sockets;
using System.Threading;

namespace GameCommon.Net
{
    /// <summary>
    /// One TCP link to a server. A thread connects and then reads frames (see NetPacket), which
    /// NetManager hands on from Execute; sends are written at once from the caller's thread.
    /// </summary>
    public class NetServer
    {
        /// <summary>
        /// When set, NetManager.Execute sends a keep-alive frame on a link that has sent nothing
        /// for KeepAliveSeconds.
        /// </summary>
        public static bool NeedKeepAlive = false;
        public const int KeepAliveSeconds = 10;

        private readonly Socket socket;
        private readonly string host;
        private readonly ushort port;
        private volatile bool connected = false;
        private volatile bool closed = false;
        internal readonly IServerListenner listenner;
        internal NetServer reuseFrom = null;
        internal DateTime lastSend = DateTime.UtcNow;

        public ulong LinkID { get; private set; }
        public ulong SessionKey { get; internal set; }
        public bool Reusable { get; private set; }

        internal NetServer(ulong linkID, string host, ushort port, IServerListenner listenner, bool reusable)
        {
            LinkID = linkID;
            this.host = host;
            this.port = port;
            this.listenner = listenner;
            Reusable = reusable;
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.NoDelay = true;
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public bool IsConnected()
        {
            return connected && !closed;
        }

        public bool Send<T>(T msg) where T : MsgHeader
        {
            if (!IsConnected())
                return false;
            if (listenner != null)
                listenner.OnSendRequest(this);
            return SendFrame(NetPacket.Pack(msg));
        }

        /// <summary>
        /// Asks the server to move the session of the old link to this one; the answer comes as
        /// OnReuseSessionSuccess or OnReuseSessionFailed.
        /// </summary>
        public bool Reuse(NetServer old)
        {
            if (old == null || old.SessionKey == 0 || !IsConnected())
                return false;
            reuseFrom = old;
            return SendFrame(NetPacket.Pack(NetPacket.ReuseSession, old.SessionKey));
        }

        /// <summary>
        /// Closes the link on purpose; the listener then gets OnDestory.
        /// </summary>
        public void Disconnect()
        {
            if (Close())
                NetManager.Instance.Post(this, NetManager.EventKind.Destroyed, 0, null);
        }

        /// <summary>
        /// Drops the link as a broken network would; the listener then gets OnDisconnected.
        /// </summary>
        public void ForceDisconnect()
        {
            if (Close())
                NetManager.Instance.Post(this, NetManager.EventKind.Disconnected, 0, null);
        }

        internal bool SendFrame(byte[] frame)
        {
            try
            {
                socket.Send(frame);
                lastSend = DateTime.UtcNow;
                return true;
            }
            catch (Exception)
            {
                ForceDisconnect();
                return false;
            }
        }

        /// <summary>
        /// Returns false when the link was already closed, so each link reports its end once.
        /// </summary>
        internal bool Close()
        {
            lock (socket)
            {
                if (closed)
                    return false;
                closed = true;
            }
            try
            {
                if (connected)
                    socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            socket.Close();
            return true;
        }

        private void Run()
        {
            try
            {
                socket.Connect(host, port);
                connected = true;
            }
            catch (Exception)
            {
                if (!closed)
                {
                    Close();
                    NetManager.Instance.Post(this, NetManager.EventKind.Connected, 0, null);
                }
                return;
            }
            NetManager.Instance.Post(this, NetManager.EventKind.Connected, 1, null);

            NetPacketReader reader = new NetPacketReader();
            byte[] buff = new byte[8192];
            try
            {
                while (true)
                {
                    int n = socket.Receive(buff);
                    if (n <= 0)
                        break;
                    reader.Append(buff, n);
                    int opCode;
                    byte[] data;
                    while (reader.Next(out opCode, out data))
                    {
                        NetManager.Instance.Post(this, NetManager.EventKind.Frame, opCode, data);
                    }
                }
            }
            catch (Exception)
            {
            }
            if (Close())
                NetManager.Instance.Post(this, NetManager.EventKind.Disconnected, 0, null);
        }
    }
}
