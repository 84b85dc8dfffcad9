/*
 * Defines Thrift-serializable records for a secret commodity configuration: SecretCommodityData
 * holds scalar settings, a SysRefreshRule, a ConsumeRefreshRule and a list of SecretPayType, while
 * ConsumeRefreshRule extends SysRefreshRule and carries a list of RefreshTimes; TriggerNumber and
 * TriggerQuality follow the same pattern on their own. Each type reads itself from a TProtocol by
 * looping over tagged fields until a Stop marker, writes every present field in ascending ID order
 * followed by Stop, deep-copies another instance through Clone, and renders itself as text. Nested
 * structs and list elements are read and written by calling their own Read and Write, so a whole
 * SecretCommodityData tree travels in one pass. Reads fill existing instances in place, so fields
 * absent from the stream keep whatever value they held before.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Three scalar settings keyed by field IDs 1 to 3; SecretCommodityData keeps a list of these under
/// its field 7.
/// </summary>
[Serializable]
public class SecretPayType : TBase
{
	public sbyte index_ = (sbyte)0;
	public sbyte pay_type_ = (sbyte)0;
	public double trigger_rate_ = (double)0;
	
	public SecretPayType() {
	}
	
	/// <summary>
	/// Copy constructor; delegates to Clone, so a null src throws NullReferenceException as soon as
	/// its fields are read.
	/// </summary>
	public SecretPayType(SecretPayType src) {
		Clone(src);
	}
	
	/// <summary>
	/// Copies field by field into this instance; all three members are value types, so the copy
	/// shares nothing with src. The casts are to the same types and change no value.
	/// </summary>
	public void Clone(SecretPayType src) {
		index_ = (sbyte)src.index_;
		pay_type_ = (sbyte)src.pay_type_;
		trigger_rate_ = (double)src.trigger_rate_;
	}
	

	
	/// <summary>
	/// Consumes one struct from iprot: each field header is read, dispatched by ID, and the value
	/// is stored only when the wire type matches the expected one, otherwise it is skipped so the
	/// stream stays aligned for the next field. Reading into a reused instance keeps earlier values
	/// for any field the stream lacks.
	/// </summary>
	public virtual void Read (TProtocol iprot)
	{

		iprot.ReadStructBegin();
		while (true)
		{
			TField field = iprot.ReadFieldBegin();

			// The Stop marker is the only way out of the loop; ReadStructEnd then closes the
			// struct.
			if (field.Type == TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
				// ID 0 is not a field of this type, so its value is skipped like any unknown ID.
				case 0:
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
				// Example: a field with ID 1 sent as I32 instead of Byte fails the type check and
				// is skipped, leaving index_ at its old value.
				case 1:
					if (field.Type == TType.Byte) {
						index_ = iprot.ReadByte();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.Byte) {
						pay_type_ = iprot.ReadByte();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.Double) {
						trigger_rate_ = iprot.ReadDouble();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				// IDs this type does not define are skipped with their full nested content, so
				// extra fields in the stream do not break the read.
				default: 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			// Called for every field that reached the switch, pairing with the ReadFieldBegin
			// above.
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Emits all three fields unconditionally, each with the same ID and wire type that Read
	/// checks, followed by a Stop marker; changing an ID or type here without the matching case in
	/// Read would make the reader skip that value. One TField instance is reused and reassigned per
	/// field.
	/// </summary>
	public virtual void Write(TProtocol oprot) {
		TStruct struc = new TStruct("SecretPayType");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		field.Name = "index_";
		field.Type = TType.Byte;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(index_);
		oprot.WriteFieldEnd();
		field.Name = "pay_type_";
		field.Type = TType.Byte;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(pay_type_);
		oprot.WriteFieldEnd();
		field.Name = "trigger_rate_";
		field.Type = TType.Double;
		field.ID = 3;
		oprot.WriteFieldBegin(field);
		oprot.WriteDouble(trigger_rate_);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	/// <summary>
	/// Produces text such as SecretPayType(index_: 1,pay_type_: 2,trigger_rate_: 0.5).
	/// </summary>
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("SecretPayType(");
		__sb.Append("index_: ");
		__sb.Append(index_);
		__sb.Append(",pay_type_: ");
		__sb.Append(pay_type_);
		__sb.Append(",trigger_rate_: ");
		__sb.Append(trigger_rate_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}

/// <summary>
/// Six settings stored under non-contiguous IDs 3, 4, 5, 6, 9 and 10; only these numbers are
/// recognized, so a writer must use exactly them. It serves both as SecretCommodityData field 5 and
/// as the base part of ConsumeRefreshRule.
/// </summary>
[Serializable]
public class SysRefreshRule : TBase
{
	public double trigger_again_rate_ = (double)0;
	public sbyte max_again_num_ = (sbyte)0;
	public double half_rate_ = (double)0;
	public sbyte max_half_num_ = (sbyte)0;
	public sbyte atleast_convenant_ = (sbyte)0;
	public sbyte atleast_item_ = (sbyte)0;
	
	public SysRefreshRule() {
	}
	
	public SysRefreshRule(SysRefreshRule src) {
		Clone(src);
	}
	
	/// <summary>
	/// Non-virtual; a call through a SysRefreshRule reference copies only these six fields, even
	/// when both objects are ConsumeRefreshRule instances.
	/// </summary>
	public void Clone(SysRefreshRule src) {
		trigger_again_rate_ = (double)src.trigger_again_rate_;
		max_again_num_ = (sbyte)src.max_again_num_;
		half_rate_ = (double)src.half_rate_;
		max_half_num_ = (sbyte)src.max_half_num_;
		atleast_convenant_ = (sbyte)src.atleast_convenant_;
		atleast_item_ = (sbyte)src.atleast_item_;
	}
	

	
	/// <summary>
	/// Virtual so ConsumeRefreshRule can read its base struct first and then its own; this method
	/// alone consumes exactly one struct up to its Stop marker.
	/// </summary>
	public virtual void Read (TProtocol iprot)
	{

		iprot.ReadStructBegin();
		while (true)
		{
			TField field = iprot.ReadFieldBegin();

			if (field.Type == TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
				case 0:
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
				// ID 3 is the lowest ID this type uses; IDs 1 and 2 fall to the default branch and
				// are skipped.
				case 3:
					if (field.Type == TType.Double) {
						trigger_again_rate_ = iprot.ReadDouble();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 4:
					if (field.Type == TType.Byte) {
						max_again_num_ = iprot.ReadByte();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 5:
					if (field.Type == TType.Double) {
						half_rate_ = iprot.ReadDouble();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 6:
					if (field.Type == TType.Byte) {
						max_half_num_ = iprot.ReadByte();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				// IDs 7 and 8 are not defined here, so they go to the default branch if present.
				case 9:
					if (field.Type == TType.Byte) {
						atleast_convenant_ = iprot.ReadByte();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 10:
					if (field.Type == TType.Byte) {
						atleast_item_ = iprot.ReadByte();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default: 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Writes the six fields in ascending ID order, then Stop and StructEnd, so the output is a
	/// complete struct on its own; ConsumeRefreshRule.Write relies on that when it writes this
	/// struct before its own.
	/// </summary>
	public virtual void Write(TProtocol oprot) {
		TStruct struc = new TStruct("SysRefreshRule");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		field.Name = "trigger_again_rate_";
		field.Type = TType.Double;
		field.ID = 3;
		oprot.WriteFieldBegin(field);
		oprot.WriteDouble(trigger_again_rate_);
		oprot.WriteFieldEnd();
		field.Name = "max_again_num_";
		field.Type = TType.Byte;
		field.ID = 4;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(max_again_num_);
		oprot.WriteFieldEnd();
		field.Name = "half_rate_";
		field.Type = TType.Double;
		field.ID = 5;
		oprot.WriteFieldBegin(field);
		oprot.WriteDouble(half_rate_);
		oprot.WriteFieldEnd();
		field.Name = "max_half_num_";
		field.Type = TType.Byte;
		field.ID = 6;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(max_half_num_);
		oprot.WriteFieldEnd();
		field.Name = "atleast_convenant_";
		field.Type = TType.Byte;
		field.ID = 9;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(atleast_convenant_);
		oprot.WriteFieldEnd();
		field.Name = "atleast_item_";
		field.Type = TType.Byte;
		field.ID = 10;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(atleast_item_);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("SysRefreshRule(");
		__sb.Append("trigger_again_rate_: ");
		__sb.Append(trigger_again_rate_);
		__sb.Append(",max_again_num_: ");
		__sb.Append(max_again_num_);
		__sb.Append(",half_rate_: ");
		__sb.Append(half_rate_);
		__sb.Append(",max_half_num_: ");
		__sb.Append(max_half_num_);
		__sb.Append(",atleast_convenant_: ");
		__sb.Append(atleast_convenant_);
		__sb.Append(",atleast_item_: ");
		__sb.Append(atleast_item_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}

/// <summary>
/// One entry of ConsumeRefreshRule's refresh_times_ list, with IDs 1, 4 and 5; IDs 2 and 3 are not
/// read.
/// </summary>
[Serializable]
public class RefreshTimes : TBase
{
	/// <summary>
	/// Stored and sent as a 32-bit integer, unlike the sbyte counters elsewhere in these records.
	/// </summary>
	public int times_ = 0;
	public double half_rate_ = (double)0;
	public sbyte half_number_ = (sbyte)0;
	
	public RefreshTimes() {
	}
	
	public RefreshTimes(RefreshTimes src) {
		Clone(src);
	}
	
	public void Clone(RefreshTimes src) {
		times_ = (int)src.times_;
		half_rate_ = (double)src.half_rate_;
		half_number_ = (sbyte)src.half_number_;
	}
	

	
	/// <summary>
	/// Same read pattern as the other types: matching ID and type stores the value, anything else
	/// is skipped, and Stop ends the loop.
	/// </summary>
	public virtual void Read (TProtocol iprot)
	{

		iprot.ReadStructBegin();
		while (true)
		{
			TField field = iprot.ReadFieldBegin();

			if (field.Type == TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
				case 0:
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
				case 1:
					if (field.Type == TType.I32) {
						times_ = iprot.ReadI32();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 4:
					if (field.Type == TType.Double) {
						half_rate_ = iprot.ReadDouble();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 5:
					if (field.Type == TType.Byte) {
						half_number_ = iprot.ReadByte();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default: 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Always writes all three fields, so a default instance still encodes times_ 0, half_rate_ 0
	/// and half_number_ 0 rather than omitting them.
	/// </summary>
	public virtual void Write(TProtocol oprot) {
		TStruct struc = new TStruct("RefreshTimes");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		field.Name = "times_";
		field.Type = TType.I32;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteI32(times_);
		oprot.WriteFieldEnd();
		field.Name = "half_rate_";
		field.Type = TType.Double;
		field.ID = 4;
		oprot.WriteFieldBegin(field);
		oprot.WriteDouble(half_rate_);
		oprot.WriteFieldEnd();
		field.Name = "half_number_";
		field.Type = TType.Byte;
		field.ID = 5;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(half_number_);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("RefreshTimes(");
		__sb.Append("times_: ");
		__sb.Append(times_);
		__sb.Append(",half_rate_: ");
		__sb.Append(half_rate_);
		__sb.Append(",half_number_: ");
		__sb.Append(half_number_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}

/// <summary>
/// Extends SysRefreshRule, so an instance carries the six inherited settings plus its own two
/// integers and list. On the wire it is encoded as two consecutive structs, the base one first and
/// this one second, and Read and Write keep that order on both sides.
/// </summary>
[Serializable]
public class ConsumeRefreshRule : SysRefreshRule
{
	/// <summary>
	/// Read and written as a 64-bit integer under ID 15.
	/// </summary>
	public long ingot_ = 0;
	public long first_refresh_ingot_ = 0;
	/// <summary>
	/// Owned by this instance; Clone and Read replace its contents rather than the list reference,
	/// so outside references to the list see the changes.
	/// </summary>
	public List<RefreshTimes> refresh_times_ = new List<RefreshTimes>();
	
	public ConsumeRefreshRule() {
	}
	
	public ConsumeRefreshRule(ConsumeRefreshRule src) {
		Clone(src);
	}
	
	/// <summary>
	/// Overload rather than override of the base Clone, chosen when the argument's static type is
	/// ConsumeRefreshRule. It copies the six inherited fields, then the two integers, then rebuilds
	/// the list with fresh RefreshTimes copies so the two instances share no elements. Example: a
	/// src list of three entries gives Capacity 3 and three new objects here.
	/// </summary>
	public void Clone(ConsumeRefreshRule src) {
		base.Clone(src);
		ingot_ = (long)src.ingot_;
		first_refresh_ingot_ = (long)src.first_refresh_ingot_;
		refresh_times_.Clear();
		// Clear runs first so Capacity is never set below the current Count, which would throw;
		// presizing then avoids growth while adding.
		refresh_times_.Capacity = src.refresh_times_.Count;

		for(int i = 0; i < src.refresh_times_.Count; i++) {
			RefreshTimes tmp = new RefreshTimes();
			tmp.Clone(src.refresh_times_[i]);
			refresh_times_.Add(tmp);
		}
	}
	

	
	/// <summary>
	/// Reads two structs in sequence: base.Read consumes the first up to its Stop and
	/// ReadStructEnd, then this loop reads the second, which holds IDs 15, 20 and 21.
	/// </summary>
	public override void Read (TProtocol iprot)
	{
		// Must come before ReadStructBegin below, because Write emits the base struct first.
		base.Read(iprot);

		iprot.ReadStructBegin();
		while (true)
		{
			TField field = iprot.ReadFieldBegin();

			if (field.Type == TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
				case 0:
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
				case 15:
					if (field.Type == TType.I64) {
						ingot_ = iprot.ReadI64();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 20:
					if (field.Type == TType.I64) {
						first_refresh_ingot_ = iprot.ReadI64();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 21:
					// Old entries are discarded before reading, so the list mirrors the stream
					// instead of appending to earlier content; each element is a new RefreshTimes
					// filled by its own Read. A count of 0 leaves the list empty, and a negative
					// count would make the Capacity assignment throw.
					if (field.Type == TType.List) {
						refresh_times_.Clear();
						TList _list82 = iprot.ReadListBegin();
						refresh_times_.Capacity = _list82.Count;
						for( int _i83 = 0; _i83 < _list82.Count; ++_i83) {
							RefreshTimes _elem84 = new RefreshTimes();
							_elem84.Read(iprot);
							refresh_times_.Add(_elem84);
						}
						iprot.ReadListEnd();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default: 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Writes the complete base struct first, then a second struct named ConsumeRefreshRule with
	/// the three own fields, each struct ended by its own Stop marker.
	/// </summary>
	public override void Write(TProtocol oprot) {
		base.Write(oprot);
		TStruct struc = new TStruct("ConsumeRefreshRule");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		field.Name = "ingot_";
		field.Type = TType.I64;
		field.ID = 15;
		oprot.WriteFieldBegin(field);
		oprot.WriteI64(ingot_);
		oprot.WriteFieldEnd();
		field.Name = "first_refresh_ingot_";
		field.Type = TType.I64;
		field.ID = 20;
		oprot.WriteFieldBegin(field);
		oprot.WriteI64(first_refresh_ingot_);
		oprot.WriteFieldEnd();
		// A null list is omitted entirely; a reader then keeps whatever its list already held,
		// since Read only clears on receiving ID 21.
		if (refresh_times_ != null) {
			field.Name = "refresh_times_";
			field.Type = TType.List;
			field.ID = 21;
			oprot.WriteFieldBegin(field);
			{
				// The list header records element type Struct and the count, which Read uses to
				// size the list and bound its loop.
				oprot.WriteListBegin(new TList(TType.Struct, refresh_times_.Count));
				foreach (RefreshTimes _iter85 in refresh_times_)
				{
					_iter85.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	/// <summary>
	/// Nests the base text directly, e.g. ConsumeRefreshRule(SysRefreshRule(...)ingot_: 5,...),
	/// with no separator before ingot_. refresh_times_ is appended as an object, and since
	/// List&lt;T&gt; does not override ToString, this shows the list's type name rather than its
	/// entries.
	/// </summary>
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("ConsumeRefreshRule(");
		__sb.Append(base.ToString());
		__sb.Append("ingot_: ");
		__sb.Append(ingot_);
		__sb.Append(",first_refresh_ingot_: ");
		__sb.Append(first_refresh_ingot_);
		__sb.Append(",refresh_times_: ");
		__sb.Append(refresh_times_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}

/// <summary>
/// Top-level record: three scalars under IDs 1 to 3, the system rule under 5, the consume rule
/// under 6 and the pay type list under 7; ID 4 is not used.
/// </summary>
[Serializable]
public class SecretCommodityData : TBase
{
	public short field_num_ = (short)0;
	public int refresh_interval_ = 0;
	public int refresh_card_class_id_ = 0;
	/// <summary>
	/// Created at construction so Clone and Read can fill it in place; both call methods on it and
	/// so expect it to be non-null.
	/// </summary>
	public SysRefreshRule system_refresh_rule_ = new SysRefreshRule();
	public ConsumeRefreshRule consume_refresh_rule_ = new ConsumeRefreshRule();
	public List<SecretPayType> pay_type_list_ = new List<SecretPayType>();
	
	public SecretCommodityData() {
	}
	
	public SecretCommodityData(SecretCommodityData src) {
		Clone(src);
	}
	
	/// <summary>
	/// Copies scalars, then copies into the existing nested rule objects instead of replacing them,
	/// then rebuilds the pay type list with new SecretPayType copies. The consume rule copy
	/// resolves to ConsumeRefreshRule.Clone and so also copies its inherited fields and its
	/// RefreshTimes list.
	/// </summary>
	public void Clone(SecretCommodityData src) {
		field_num_ = (short)src.field_num_;
		refresh_interval_ = (int)src.refresh_interval_;
		refresh_card_class_id_ = (int)src.refresh_card_class_id_;
		// The declared type is SysRefreshRule, so this uses the six-field base Clone.
		system_refresh_rule_.Clone(src.system_refresh_rule_);
		consume_refresh_rule_.Clone(src.consume_refresh_rule_);
		pay_type_list_.Clear();
		pay_type_list_.Capacity = src.pay_type_list_.Count;

		for(int i = 0; i < src.pay_type_list_.Count; i++) {
			SecretPayType tmp = new SecretPayType();
			tmp.Clone(src.pay_type_list_[i]);
			pay_type_list_.Add(tmp);
		}
	}
	

	
	/// <summary>
	/// Struct fields 5 and 6 are read into the existing nested objects, so their members missing
	/// from the stream keep prior values; field 6 dispatches to ConsumeRefreshRule.Read, which
	/// consumes two structs.
	/// </summary>
	public virtual void Read (TProtocol iprot)
	{

		iprot.ReadStructBegin();
		while (true)
		{
			TField field = iprot.ReadFieldBegin();

			if (field.Type == TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
				case 0:
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
				case 1:
					if (field.Type == TType.I16) {
						field_num_ = iprot.ReadI16();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.I32) {
						refresh_interval_ = iprot.ReadI32();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.I32) {
						refresh_card_class_id_ = iprot.ReadI32();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 5:
					if (field.Type == TType.Struct) {
						system_refresh_rule_.Read(iprot);
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 6:
					if (field.Type == TType.Struct) {
						consume_refresh_rule_.Read(iprot);
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 7:
					// As with refresh_times_, the list is cleared and rebuilt from the stream,
					// presized to the encoded count; a count of 0 leaves it empty.
					if (field.Type == TType.List) {
						pay_type_list_.Clear();
						TList _list86 = iprot.ReadListBegin();
						pay_type_list_.Capacity = _list86.Count;
						for( int _i87 = 0; _i87 < _list86.Count; ++_i87) {
							SecretPayType _elem88 = new SecretPayType();
							_elem88.Read(iprot);
							pay_type_list_.Add(_elem88);
						}
						iprot.ReadListEnd();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default: 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Scalars are always written; the two rule objects and the list are written only when
	/// non-null, and each omitted one is simply absent from the stream.
	/// </summary>
	public virtual void Write(TProtocol oprot) {
		TStruct struc = new TStruct("SecretCommodityData");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		field.Name = "field_num_";
		field.Type = TType.I16;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteI16(field_num_);
		oprot.WriteFieldEnd();
		field.Name = "refresh_interval_";
		field.Type = TType.I32;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		oprot.WriteI32(refresh_interval_);
		oprot.WriteFieldEnd();
		field.Name = "refresh_card_class_id_";
		field.Type = TType.I32;
		field.ID = 3;
		oprot.WriteFieldBegin(field);
		oprot.WriteI32(refresh_card_class_id_);
		oprot.WriteFieldEnd();
		if (system_refresh_rule_ != null) {
			field.Name = "system_refresh_rule_";
			field.Type = TType.Struct;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			system_refresh_rule_.Write(oprot);
			oprot.WriteFieldEnd();
		}
		if (consume_refresh_rule_ != null) {
			field.Name = "consume_refresh_rule_";
			field.Type = TType.Struct;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			// Writes two back-to-back structs inside this one field, which ConsumeRefreshRule.Read
			// expects when it reads field 6.
			consume_refresh_rule_.Write(oprot);
			oprot.WriteFieldEnd();
		}
		if (pay_type_list_ != null) {
			field.Name = "pay_type_list_";
			field.Type = TType.List;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteListBegin(new TList(TType.Struct, pay_type_list_.Count));
				foreach (SecretPayType _iter89 in pay_type_list_)
				{
					_iter89.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	/// <summary>
	/// Nested rules print as their own text, or &lt;null&gt; when unset; pay_type_list_ prints as
	/// the list object, showing its type name, not its elements.
	/// </summary>
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("SecretCommodityData(");
		__sb.Append("field_num_: ");
		__sb.Append(field_num_);
		__sb.Append(",refresh_interval_: ");
		__sb.Append(refresh_interval_);
		__sb.Append(",refresh_card_class_id_: ");
		__sb.Append(refresh_card_class_id_);
		__sb.Append(",system_refresh_rule_: ");
		__sb.Append(system_refresh_rule_== null ? "<null>" : system_refresh_rule_.ToString());
		__sb.Append(",consume_refresh_rule_: ");
		__sb.Append(consume_refresh_rule_== null ? "<null>" : consume_refresh_rule_.ToString());
		__sb.Append(",pay_type_list_: ");
		__sb.Append(pay_type_list_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}

/// <summary>
/// Four settings under IDs 1 to 4, three sbytes and a double.
/// </summary>
[Serializable]
public class TriggerNumber : TBase
{
	public sbyte index_ = (sbyte)0;
	public sbyte type_ = (sbyte)0;
	public sbyte number_ = (sbyte)0;
	public double trigger_rate_ = (double)0;
	
	public TriggerNumber() {
	}
	
	public TriggerNumber(TriggerNumber src) {
		Clone(src);
	}
	
	public void Clone(TriggerNumber src) {
		index_ = (sbyte)src.index_;
		type_ = (sbyte)src.type_;
		number_ = (sbyte)src.number_;
		trigger_rate_ = (double)src.trigger_rate_;
	}
	

	
	/// <summary>
	/// Same tagged read loop; each of the four IDs requires its exact wire type, Byte for 1 to 3
	/// and Double for 4, or the value is skipped.
	/// </summary>
	public virtual void Read (TProtocol iprot)
	{

		iprot.ReadStructBegin();
		while (true)
		{
			TField field = iprot.ReadFieldBegin();

			if (field.Type == TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
				case 0:
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
				case 1:
					if (field.Type == TType.Byte) {
						index_ = iprot.ReadByte();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.Byte) {
						type_ = iprot.ReadByte();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.Byte) {
						number_ = iprot.ReadByte();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 4:
					if (field.Type == TType.Double) {
						trigger_rate_ = iprot.ReadDouble();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default: 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Writes all four fields in ID order, then Stop; the IDs and types here must stay equal to the
	/// cases in Read.
	/// </summary>
	public virtual void Write(TProtocol oprot) {
		TStruct struc = new TStruct("TriggerNumber");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		field.Name = "index_";
		field.Type = TType.Byte;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(index_);
		oprot.WriteFieldEnd();
		field.Name = "type_";
		field.Type = TType.Byte;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(type_);
		oprot.WriteFieldEnd();
		field.Name = "number_";
		field.Type = TType.Byte;
		field.ID = 3;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(number_);
		oprot.WriteFieldEnd();
		field.Name = "trigger_rate_";
		field.Type = TType.Double;
		field.ID = 4;
		oprot.WriteFieldBegin(field);
		oprot.WriteDouble(trigger_rate_);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	/// <summary>
	/// Example output: TriggerNumber(index_: 1,type_: 2,number_: 3,trigger_rate_: 0.25). Appending
	/// a double uses the current culture, so the decimal separator can differ between machines.
	/// </summary>
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("TriggerNumber(");
		__sb.Append("index_: ");
		__sb.Append(index_);
		__sb.Append(",type_: ");
		__sb.Append(type_);
		__sb.Append(",number_: ");
		__sb.Append(number_);
		__sb.Append(",trigger_rate_: ");
		__sb.Append(trigger_rate_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}

/// <summary>
/// Three settings under IDs 1 to 3, laid out like SecretPayType but with quality_ in place of
/// pay_type_.
/// </summary>
[Serializable]
public class TriggerQuality : TBase
{
	public sbyte index_ = (sbyte)0;
	public sbyte quality_ = (sbyte)0;
	public double trigger_rate_ = (double)0;
	
	public TriggerQuality() {
	}
	
	public TriggerQuality(TriggerQuality src) {
		Clone(src);
	}
	
	/// <summary>
	/// All members are value types, so this copy is complete and independent of src.
	/// </summary>
	public void Clone(TriggerQuality src) {
		index_ = (sbyte)src.index_;
		quality_ = (sbyte)src.quality_;
		trigger_rate_ = (double)src.trigger_rate_;
	}
	

	
	/// <summary>
	/// Reads until Stop, storing IDs 1 and 2 only as Byte and ID 3 only as Double; mismatches and
	/// unknown IDs are skipped.
	/// </summary>
	public virtual void Read (TProtocol iprot)
	{

		iprot.ReadStructBegin();
		while (true)
		{
			TField field = iprot.ReadFieldBegin();

			if (field.Type == TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
				case 0:
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
				case 1:
					if (field.Type == TType.Byte) {
						index_ = iprot.ReadByte();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.Byte) {
						quality_ = iprot.ReadByte();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.Double) {
						trigger_rate_ = iprot.ReadDouble();
					} else { 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default: 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Writes all three fields then Stop, mirroring the IDs and types that Read checks.
	/// </summary>
	public virtual void Write(TProtocol oprot) {
		TStruct struc = new TStruct("TriggerQuality");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		field.Name = "index_";
		field.Type = TType.Byte;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(index_);
		oprot.WriteFieldEnd();
		field.Name = "quality_";
		field.Type = TType.Byte;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(quality_);
		oprot.WriteFieldEnd();
		field.Name = "trigger_rate_";
		field.Type = TType.Double;
		field.ID = 3;
		oprot.WriteFieldBegin(field);
		oprot.WriteDouble(trigger_rate_);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	/// <summary>
	/// A default instance prints as TriggerQuality(index_: 0,quality_: 0,trigger_rate_: 0).
	/// </summary>
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("TriggerQuality(");
		__sb.Append("index_: ");
		__sb.Append(index_);
		__sb.Append(",quality_: ");
		__sb.Append(quality_);
		__sb.Append(",trigger_rate_: ");
		__sb.Append(trigger_rate_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}
