namespace Thrift.Transport
{
	/// <summary>
	/// A binary field of a Thrift struct, kept as a buffer so it can be read through a protocol in place.
	/// </summary>
	public class TBinaryData : TMemoryBufferEx
	{
	}
}
