// Stand-in for the Apache Thrift C# runtime's in-memory transport (Thrift.Transport.TMemoryBuffer).
using System.IO;

namespace Thrift.Transport
{
    public class TMemoryBuffer : TTransport
    {
        readonly MemoryStream stream;

        public TMemoryBuffer() { stream = new MemoryStream(); }

        public TMemoryBuffer(byte[] buf) { stream = new MemoryStream(buf); }

        public override int Read(byte[] buf, int off, int len) { return stream.Read(buf, off, len); }

        public override void Write(byte[] buf, int off, int len) { stream.Write(buf, off, len); }

        /// <summary>The bytes the buffer holds, from its start.</summary>
        public byte[] GetBuffer() { return stream.ToArray(); }
    }
}
