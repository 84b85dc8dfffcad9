using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameCommon.Net
{
	/// <summary>
	/// Base of every network message: the op code goes first on the wire, the message's Thrift
	/// body after it.
	/// </summary>
	public class MsgHeader
	{
		int opCode;

		/// <summary>
		/// A message made without its code gets it from the bytes it reads.
		/// </summary>
		public MsgHeader()
		{
		}

		public MsgHeader(int opCode)
		{
			this.opCode = opCode;
		}

		/// <summary>
		/// direction (1 client to game, 2 game to client, 17/18 client and account server) in the
		/// high byte, the module in the next one, the message id in the low 16 bits.
		/// </summary>
		public static int MakeOpCode(int direction, int module, int id)
		{
			return (direction << 24) | (module << 16) | id;
		}

		public int GetOpCode()
		{
			return opCode;
		}

		public virtual void Serialize(ISerializeArchiveBase ar)
		{
			ar.Handle(ref opCode);
		}

		/// <summary>
		/// Reads msg from the unread bytes of packetBuff; false when they are cut short or malformed.
		/// </summary>
		public static bool GetMsg<T>(TMemoryBufferEx packetBuff, ref T msg) where T : MsgHeader
		{
			try
			{
				msg.Serialize(new SerializeArchiveReader(new TBinaryProtocol(packetBuff)));
			}
			catch (TException)
			{
				return false;
			}
			return true;
		}
	}
}
