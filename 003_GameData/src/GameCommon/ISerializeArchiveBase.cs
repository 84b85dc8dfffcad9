using Thrift.Protocol;

namespace GameCommon
{
	/// <summary>
	/// One Serialize method serves both directions: a writing archive puts each value handed to it
	/// on the protocol, a reading archive fills it from the protocol.
	/// </summary>
	public interface ISerializeArchiveBase
	{
		void Handle(ref int value);

		void HandleThirft<T>(ref T value) where T : TBase, new();
	}

	public class SerializeArchiveWriter : ISerializeArchiveBase
	{
		TProtocol protocol;

		public SerializeArchiveWriter(TProtocol protocol)
		{
			this.protocol = protocol;
		}

		public void Handle(ref int value)
		{
			protocol.WriteI32(value);
		}

		public void HandleThirft<T>(ref T value) where T : TBase, new()
		{
			value.Write(protocol);
		}
	}

	public class SerializeArchiveReader : ISerializeArchiveBase
	{
		TProtocol protocol;

		public SerializeArchiveReader(TProtocol protocol)
		{
			this.protocol = protocol;
		}

		public void Handle(ref int value)
		{
			value = protocol.ReadI32();
		}

		public void HandleThirft<T>(ref T value) where T : TBase, new()
		{
			if (value == null)
				value = new T();
			value.Read(protocol);
		}
	}
}
