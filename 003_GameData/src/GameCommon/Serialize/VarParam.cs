using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace GameCommon.Serialize
{
	/// <summary>
	/// A list of values sent as one parameter; it travels as a nested array.
	/// </summary>
	public class VarParamList : List<object>
	{
	}

	/// <summary>
	/// Writes an array of boxed values as an i16 count, then for each value its Thrift type code
	/// and the value, so the reader gets back values of the same types (a byte, which Thrift does
	/// not have, travels as its byte and comes back as an sbyte).
	/// </summary>
	public static class VarParam
	{
		public static void WriteArray(object[] values, TProtocol protocol)
		{
			short count = (short)(values == null ? 0 : values.Length);
			protocol.WriteI16(count);
			for (int i = 0; i < count; ++i)
				Write(values[i], protocol);
		}

		public static void ReadArray(ref object[] values, TProtocol protocol)
		{
			values = new object[protocol.ReadI16()];
			for (int i = 0; i < values.Length; ++i)
				values[i] = Read(protocol);
		}

		static void Write(object value, TProtocol protocol)
		{
			if (value is bool) { protocol.WriteByte((sbyte)TType.Bool); protocol.WriteBool((bool)value); }
			else if (value is sbyte) { protocol.WriteByte((sbyte)TType.Byte); protocol.WriteByte((sbyte)value); }
			else if (value is byte) { protocol.WriteByte((sbyte)TType.Byte); protocol.WriteByte(unchecked((sbyte)(byte)value)); }
			else if (value is short) { protocol.WriteByte((sbyte)TType.I16); protocol.WriteI16((short)value); }
			else if (value is int) { protocol.WriteByte((sbyte)TType.I32); protocol.WriteI32((int)value); }
			else if (value is long) { protocol.WriteByte((sbyte)TType.I64); protocol.WriteI64((long)value); }
			else if (value is double) { protocol.WriteByte((sbyte)TType.Double); protocol.WriteDouble((double)value); }
			// Thrift has no single float: it goes as a double.
			else if (value is float) { protocol.WriteByte((sbyte)TType.Double); protocol.WriteDouble((float)value); }
			else if (value is string) { protocol.WriteByte((sbyte)TType.String); protocol.WriteString((string)value); }
			else if (value is VarParamList) { protocol.WriteByte((sbyte)TType.List); WriteArray(((VarParamList)value).ToArray(), protocol); }
			else throw new ArgumentException("VarParam cannot send a value of type " + (value == null ? "null" : value.GetType().Name));
		}

		static object Read(TProtocol protocol)
		{
			TType type = (TType)protocol.ReadByte();
			switch (type)
			{
				case TType.Bool: return protocol.ReadBool();
				case TType.Byte: return protocol.ReadByte();
				case TType.I16: return protocol.ReadI16();
				case TType.I32: return protocol.ReadI32();
				case TType.I64: return protocol.ReadI64();
				case TType.Double: return protocol.ReadDouble();
				case TType.String: return protocol.ReadString();
				case TType.List:
					object[] items = null;
					ReadArray(ref items, protocol);
					VarParamList list = new VarParamList();
					list.AddRange(items);
					return list;
				default: throw new TProtocolException("VarParam: unknown type " + (int)type);
			}
		}
	}
}
