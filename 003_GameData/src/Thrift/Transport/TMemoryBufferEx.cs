using System;

namespace Thrift.Transport
{
	/// <summary>
	/// Reusable memory transport: bytes are written at the end and read from ReadPos; Size is what
	/// is still unread. GetBuffer returns the underlying array itself.
	/// </summary>
	public class TMemoryBufferEx : TTransport
	{
		byte[] buffer;
		int readPos;
		int writePos;

		public TMemoryBufferEx() : this(256)
		{
		}

		public TMemoryBufferEx(int capacity)
		{
			buffer = new byte[Math.Max(capacity, 1)];
		}

		public TMemoryBufferEx(byte[] buf)
		{
			buffer = (byte[])buf.Clone();
			writePos = buf.Length;
		}

		public int ReadPos
		{
			get { return readPos; }
		}

		public int Size
		{
			get { return writePos - readPos; }
		}

		public byte[] GetBuffer()
		{
			return buffer;
		}

		public void Reset()
		{
			readPos = 0;
			writePos = 0;
		}

		/// <summary>
		/// Holds a copy of length bytes of buf from offset, to be read from the start.
		/// </summary>
		public void Reset(byte[] buf, int offset, int length)
		{
			if (buffer.Length < length)
				buffer = new byte[length];
			Buffer.BlockCopy(buf, offset, buffer, 0, length);
			readPos = 0;
			writePos = length;
		}

		/// <summary>
		/// Holds a copy of the unread bytes of src.
		/// </summary>
		public void Reset(TMemoryBufferEx src)
		{
			Reset(src.buffer, src.readPos, src.Size);
		}

		public void Clone(TMemoryBufferEx src)
		{
			Reset(src);
		}

		public override int Read(byte[] buf, int off, int len)
		{
			int n = Math.Min(len, Size);
			Buffer.BlockCopy(buffer, readPos, buf, off, n);
			readPos += n;
			return n;
		}

		public override void Write(byte[] buf, int off, int len)
		{
			if (buffer.Length < writePos + len)
				Array.Resize(ref buffer, Math.Max(buffer.Length * 2, writePos + len));
			Buffer.BlockCopy(buf, off, buffer, writePos, len);
			writePos += len;
		}
	}
}
