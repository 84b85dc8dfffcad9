// Stand-in for the Apache Thrift C# runtime's struct interfaces (TAbstractBase, TBase).
namespace Thrift.Protocol
{
    public interface TAbstractBase
    {
        void Write(TProtocol oprot);
    }

    public interface TBase : TAbstractBase
    {
        void Read(TProtocol iprot);
    }
}
