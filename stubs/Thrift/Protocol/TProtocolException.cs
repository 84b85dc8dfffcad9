// Stand-in for the Apache Thrift C# runtime's protocol error (Thrift.Protocol.TProtocolException).
namespace Thrift.Protocol
{
    public class TProtocolException : TException
    {
        public TProtocolException(string message) : base(message) { }
    }
}
