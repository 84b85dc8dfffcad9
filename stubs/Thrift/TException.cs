// Stand-in for the Apache Thrift C# runtime's base exception (Thrift.TException).
using System;

namespace Thrift
{
    public class TException : Exception
    {
        public TException() { }
        public TException(string message) : base(message) { }
    }
}
