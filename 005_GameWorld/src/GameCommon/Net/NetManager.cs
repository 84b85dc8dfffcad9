/*
 * Link threads report through Post, which queues a NetEvent under a lock. Execute drains that
 * queue on the calling thread. Dispatch then updates the links table and calls the listener, or,
 * for frames, the message handler registered for the op code. Negative op codes are control frames
 * about the session key and session reuse, and OnControl handles them. Execute also sends
 * keep-alives on connected links that have been quiet too long. Frames for links no longer in the
 * table are dropped.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Assistant;
using Thrift.Transport;

namespace GameCommon.Net
{
    /// <summary>
    /// The handler receives the link id and the frame's bytes wrapped in a TMemoryBufferEx.
    /// </summary>
    public delegate void MsgHandler(ulong linkID, TMemoryBufferEx packetBuff);

    /// <summary>
    /// Opens the client's links and hands what arrives on them to the listeners and to the message
    /// handlers registered by op code. The link threads only queue; Execute, called once a frame,
    /// delivers on the main thread.
    /// </summary>
    public class NetManager
    {
        internal enum EventKind
        {
            Connected,
            Frame,
            Disconnected,
            Destroyed,
        }

        /// <summary>
        /// For Connected events, opCode carries the result: 0 means the connection failed, anything
        /// else means it succeeded.
        /// </summary>
        private struct NetEvent
        {
            public NetServer server;
            public EventKind kind;
            public int opCode;
            public byte[] data;
        }

        private static NetManager instance = null;
        public static NetManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new NetManager();
                return instance;
            }
        }

        /// <summary>
        /// Ids are pre-incremented, so the first link gets 1 and 0 is never assigned.
        /// </summary>
        private ulong nextLinkID = 0;
        /// <summary>
        /// The links table is used without a lock, unlike events.
        /// </summary>
        private Dictionary<ulong, NetServer> links = new Dictionary<ulong, NetServer>();
        private Dictionary<int, MsgHandler> handlers = new Dictionary<int, MsgHandler>();
        private Queue<NetEvent> events = new Queue<NetEvent>();

        public void Init()
        {
            // Init also removes every registered message handler, so handlers must be registered
            // again after it.
            Clear();
            handlers.Clear();
        }

        public void RegMsgHandler(int opCode, MsgHandler handler)
        {
            // Each op code has one handler; registering again replaces the previous one.
            handlers[opCode] = handler;
        }

        /// <summary>
        /// Starts connecting and returns the link at once; the listener learns the result through
        /// OnConnected in a later Execute.
        /// </summary>
        public NetServer ConnectEx(string ip, ushort port, IServerListenner listenner, bool reusable)
        {
            // The link is stored before any event can be dispatched for it, so its first frames
            // find it in the table.
            NetServer server = new NetServer(++nextLinkID, ip, port, listenner, reusable);
            links[server.LinkID] = server;
            return server;
        }

        public void Disconnect(ulong linkID)
        {
            NetServer server;
            // Unknown ids are ignored. After removal, later frames for this link are dropped in
            // Dispatch, but Disconnected or Destroyed events still reach the listener.
            if (links.TryGetValue(linkID, out server))
            {
                links.Remove(linkID);
                server.Close();
            }
        }

        /// <summary>
        /// Closes every link without telling the listeners and forgets what was queued.
        /// </summary>
        public void Clear()
        {
            foreach (NetServer server in links.Values)
            {
                server.Close();
            }
            links.Clear();
            // Events queued for any link are discarded, so listeners hear nothing about these
            // closes.
            lock (events)
            {
                events.Clear();
            }
        }

        internal void Post(NetServer server, EventKind kind, int opCode, byte[] data)
        {
            NetEvent e = new NetEvent();
            e.server = server;
            e.kind = kind;
            e.opCode = opCode;
            e.data = data;
            // Link threads and the main thread share this queue, so it is only touched under its
            // lock.
            lock (events)
            {
                events.Enqueue(e);
            }
        }

        public void Execute()
        {
            while (true)
            {
                NetEvent e;
                // The lock covers only the dequeue, so dispatching never blocks link threads, and
                // events posted meanwhile are handled in the same call.
                lock (events)
                {
                    if (events.Count == 0)
                        break;
                    e = events.Dequeue();
                }
                Dispatch(e);
            }

            if (NetServer.NeedKeepAlive)
            {
                DateTime now = DateTime.UtcNow;
                // Looping over a copy lets the table change while the loop runs.
                foreach (NetServer server in new List<NetServer>(links.Values))
                {
                    // A link is due for a keep-alive once KeepAliveSeconds have passed since
                    // lastSend. With 30 seconds, a link last sent to 31 seconds ago gets a
                    // keep-alive carrying its session key.
                    if (server.IsConnected() && (now - server.lastSend).TotalSeconds >= NetServer.KeepAliveSeconds)
                    {
                        server.SendFrame(NetPacket.Pack(NetPacket.KeepAlive, server.SessionKey));
                    }
                }
            }
        }

        private void Dispatch(NetEvent e)
        {
            NetServer server = e.server;
            IServerListenner listenner = server.listenner;
            switch (e.kind)
            {
                case EventKind.Connected:
                    // A failed connect drops the link from the table, but the listener is still
                    // told of the failure.
                    if (e.opCode == 0)
                        links.Remove(server.LinkID);
                    if (listenner != null)
                        listenner.OnConnected(server.LinkID, e.opCode != 0);
                    break;
                case EventKind.Disconnected:
                    links.Remove(server.LinkID);
                    if (listenner != null)
                        listenner.OnDisconnected(server.LinkID);
                    break;
                case EventKind.Destroyed:
                    links.Remove(server.LinkID);
                    if (listenner != null)
                        listenner.OnDestory(server.LinkID);
                    break;
                case EventKind.Frame:
                    // Links that were disconnected, cleared or taken over by a reuse are no longer
                    // in the table, so their late frames are ignored.
                    if (!links.ContainsKey(server.LinkID))
                        break;
                    // A negative op code marks a control frame whose payload is a key read by
                    // NetPacket.ReadKey.
                    if (e.opCode < 0)
                        OnControl(server, e.opCode, NetPacket.ReadKey(e.data));
                    else
                        OnMessage(server, e.opCode, e.data);
                    break;
            }
        }

        private void OnControl(NetServer server, int opCode, ulong key)
        {
            IServerListenner listenner = server.listenner;
            if (opCode == NetPacket.SessionKey)
            {
                // Later keep-alives for this link send this key.
                server.SessionKey = key;
            }
            else if (opCode == NetPacket.ReuseSuccess)
            {
                // The session, and with it the key, now belongs to this link; the old link is
                // closed without events, as its session lives on here.
                NetServer old = server.reuseFrom;
                server.reuseFrom = null;
                server.SessionKey = key;
                if (old != null)
                {
                    // The old link is removed before Close, so any frames it still delivers are
                    // dropped.
                    links.Remove(old.LinkID);
                    old.Close();
                }
                if (listenner != null)
                    listenner.OnReuseSessionSuccess(server.LinkID, key);
            }
            else if (opCode == NetPacket.ReuseFailed)
            {
                // After a failed reuse the old link stays in the table and remains usable.
                server.reuseFrom = null;
                if (listenner != null)
                    listenner.OnReuseSessionFailed(server.LinkID, key);
            }
        }

        private void OnMessage(NetServer server, int opCode, byte[] data)
        {
            MsgHandler handler;
            if (!handlers.TryGetValue(opCode, out handler))
            {
                // Frames whose op code has no handler are logged and dropped.
                DebugHelper.LogWarning("No handler for message " + opCode + " on link " + server.LinkID);
                return;
            }
            // Each delivery wraps the frame's bytes in a new buffer.
            handler(server.LinkID, new TMemoryBufferEx(data));
        }
    }
}
