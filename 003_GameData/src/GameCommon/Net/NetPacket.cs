using System;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameCommon.Net
{
    /// <summary>
    /// The frame both ends of a link write and read: a 4-byte big-endian count of the bytes that
    /// follow, then the message as its Serialize writes it (MsgHeader, whose op code comes first,
    /// then the Thrift body). Op codes below zero are the link's own control frames, whose op code
    /// is followed by an 8-byte big-endian session key.
    /// </summary>
    public static class NetPacket
    {
        public const int MaxSize = 1 << 24;

        public const int SessionKey = -1;      // server to client: the key of this link's session
        public const int ReuseSession = -2;    // client to server: take over the session of the key
        public const int ReuseSuccess = -3;    // server to client: the key's session is now this link's
        public const int ReuseFailed = -4;     // server to client: the key's session is gone
        public const int KeepAlive = -5;       // client to server: nothing to do

        public static byte[] Pack(MsgHeader msg)
        {
            TMemoryBufferEx buff = new TMemoryBufferEx();
            msg.Serialize(new SerializeArchiveWriter(new TBinaryProtocol(buff)));
            byte[] frame = new byte[4 + buff.Size];
            WriteInt(frame, 0, buff.Size);
            Buffer.BlockCopy(buff.GetBuffer(), buff.ReadPos, frame, 4, buff.Size);
            return frame;
        }

        public static byte[] Pack(int opCode, ulong key)
        {
            byte[] frame = new byte[16];
            WriteInt(frame, 0, 12);
            WriteInt(frame, 4, opCode);
            for (int i = 0; i < 8; ++i)
                frame[8 + i] = (byte)(key >> (56 - 8 * i));
            return frame;
        }

        /// <summary>
        /// The session key of a control frame's data.
        /// </summary>
        public static ulong ReadKey(byte[] data)
        {
            ulong key = 0;
            for (int i = 4; i < 12 && i < data.Length; ++i)
                key = (key << 8) | data[i];
            return key;
        }

        internal static void WriteInt(byte[] buff, int pos, int value)
        {
            buff[pos] = (byte)(value >> 24);
            buff[pos + 1] = (byte)(value >> 16);
            buff[pos + 2] = (byte)(value >> 8);
            buff[pos + 3] = (byte)value;
        }

        internal static int ReadInt(byte[] buff, int pos)
        {
            return (buff[pos] << 24) | (buff[pos + 1] << 16) | (buff[pos + 2] << 8) | buff[pos + 3];
        }
    }

    /// <summary>
    /// Cuts the bytes received on one link into frames; a length outside 4..MaxSize throws, since
    /// the stream can no longer be followed.
    /// </summary>
    public class NetPacketReader
    {
        private byte[] buffer = new byte[4096];
        private int count = 0;

        public void Append(byte[] data, int length)
        {
            if (count + length > buffer.Length)
            {
                Array.Resize(ref buffer, Math.Max(buffer.Length * 2, count + length));
            }
            Buffer.BlockCopy(data, 0, buffer, count, length);
            count += length;
        }

        /// <summary>
        /// Takes the next whole frame: its op code, and its data from the op code on, which is
        /// what MsgHeader.GetMsg reads.
        /// </summary>
        public bool Next(out int opCode, out byte[] data)
        {
            opCode = 0;
            data = null;
            if (count < 4)
                return false;
            int size = NetPacket.ReadInt(buffer, 0);
            if (size < 4 || size > NetPacket.MaxSize)
                throw new InvalidOperationException("Bad frame length " + size);
            if (count < 4 + size)
                return false;
            opCode = NetPacket.ReadInt(buffer, 4);
            data = new byte[size];
            Buffer.BlockCopy(buffer, 4, data, 0, size);
            count -= 4 + size;
            Buffer.BlockCopy(buffer, 4 + size, buffer, 0, count);
            return true;
        }
    }
}
