// Stand-in for the Apache Thrift C# runtime's synchronous transport base (Thrift.Transport.TTransport).
namespace Thrift.Transport
{
    /// <summary>
    /// Unlike Thrift's transport, this stub has no Open, Close, IsOpen or Flush.
    /// </summary>
    public abstract class TTransport
    {
        public abstract int Read(byte[] buf, int off, int len);
        public abstract void Write(byte[] buf, int off, int len);

        public void Write(byte[] buf) { Write(buf, 0, buf.Length); }

        public int ReadAll(byte[] buf, int off, int len)
        {
            int got = 0;
            while (got < len)
            {
                int n = Read(buf, off + got, len - got);
                if (n <= 0) throw new TTransportException("Cannot read: end of data after " + got + " of " + len + " bytes");
                got += n;
            }
            return got;
        }
    }

    public class TTransportException : TException
    {
        public TTransportException(string message) : base(message) { }
    }
}
