// Stand-in for the Apache Thrift C# runtime's binary protocol (Thrift.Protocol.TBinaryProtocol): big-endian, as on the wire.
using System;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
    public class TBinaryProtocol : TProtocol
    {
        readonly byte[] scratch = new byte[8];

        public TBinaryProtocol(TTransport trans) : base(trans) { }

        void WriteBigEndian(ulong v, int size)
        {
            for (int i = size - 1; i >= 0; --i) { scratch[i] = (byte)v; v >>= 8; }
            trans.Write(scratch, 0, size);
        }

        ulong ReadBigEndian(int size)
        {
            trans.ReadAll(scratch, 0, size);
            ulong v = 0;
            for (int i = 0; i < size; ++i) v = (v << 8) | scratch[i];
            return v;
        }

        int ReadSize()
        {
            int size = ReadI32();
            if (size < 0) throw new TProtocolException("Negative size: " + size);
            return size;
        }

        public override void WriteStructBegin(TStruct struc) { }
        public override void WriteStructEnd() { }
        public override void WriteFieldBegin(TField field) { WriteByte((sbyte)field.Type); WriteI16(field.ID); }
        public override void WriteFieldEnd() { }
        public override void WriteFieldStop() { WriteByte((sbyte)TType.Stop); }
        public override void WriteMapBegin(TMap map) { WriteByte((sbyte)map.KeyType); WriteByte((sbyte)map.ValueType); WriteI32(map.Count); }
        public override void WriteMapEnd() { }
        public override void WriteListBegin(TList list) { WriteByte((sbyte)list.ElementType); WriteI32(list.Count); }
        public override void WriteListEnd() { }
        public override void WriteBool(bool b) { WriteByte(b ? (sbyte)1 : (sbyte)0); }
        public override void WriteByte(sbyte b) { WriteBigEndian((byte)b, 1); }
        public override void WriteI16(short i16) { WriteBigEndian((ushort)i16, 2); }
        public override void WriteI32(int i32) { WriteBigEndian((uint)i32, 4); }
        public override void WriteI64(long i64) { WriteBigEndian((ulong)i64, 8); }
        public override void WriteDouble(double d) { WriteI64(BitConverter.DoubleToInt64Bits(d)); }
        /// <summary>
        /// A null string is written here as an empty one with length 0. The Thrift runtime passes
        /// it straight to Encoding.UTF8.GetBytes, which throws ArgumentNullException.
        /// </summary>
        public override void WriteString(string s) { WriteBinary(Encoding.UTF8.GetBytes(s ?? "")); }
        public override void WriteBinary(byte[] b, int offset, int length) { WriteI32(length); trans.Write(b, offset, length); }

        public override TStruct ReadStructBegin() { return new TStruct(); }
        public override void ReadStructEnd() { }
        public override TField ReadFieldBegin()
        {
            TField field = new TField();
            field.Type = (TType)ReadByte();
            if (field.Type != TType.Stop) field.ID = ReadI16();
            return field;
        }
        public override void ReadFieldEnd() { }
        public override TMap ReadMapBegin()
        {
            TType k = (TType)ReadByte();
            TType v = (TType)ReadByte();
            return new TMap(k, v, ReadSize());
        }
        public override void ReadMapEnd() { }
        public override TList ReadListBegin() { TType e = (TType)ReadByte(); return new TList(e, ReadSize()); }
        public override void ReadListEnd() { }
        public override TSet ReadSetBegin() { TType e = (TType)ReadByte(); return new TSet(e, ReadSize()); }
        public override void ReadSetEnd() { }
        public override bool ReadBool() { return ReadByte() != 0; }
        public override sbyte ReadByte() { return (sbyte)ReadBigEndian(1); }
        public override short ReadI16() { return (short)ReadBigEndian(2); }
        public override int ReadI32() { return (int)ReadBigEndian(4); }
        public override long ReadI64() { return (long)ReadBigEndian(8); }
        public override double ReadDouble() { return BitConverter.Int64BitsToDouble(ReadI64()); }
        public override string ReadString() { return Encoding.UTF8.GetString(ReadBinary()); }
        public override byte[] ReadBinary()
        {
            byte[] b = new byte[ReadSize()];
            trans.ReadAll(b, 0, b.Length);
            return b;
        }
    }
}
