/*
 * Defines five Thrift records: RoomResBaseData with one short, RoomInstanceData with three shorts,
 * RoomResData nesting a RoomResBaseData and a list of RoomInstanceData plus a signed byte and two
 * strings, RoomPlayerInfo with ids, a name and a level, and RoomRewards with a byte, an int and a
 * list of ints. Each class reads fields until the stop marker, matching each by id and wire type.
 * Each writes its fields in id order and ends with a stop marker, and each deep-copies in Clone.
 * Only RoomResData delegates to other classes, for its nested record and list entries.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift.Protocol;
using CoreSystem;
using CoreSystem.Basis;
 
// 场景基本数据
public class RoomResBaseData : TBase {	
	// 场景ID
	public short room_no_ = 0;
	
	// RoomResBaseData
	public RoomResBaseData() {
	}
	 
	public  RoomResBaseData(RoomResBaseData src) {
		Clone(src);
	}
	
	public  void Clone(RoomResBaseData src) {
		room_no_ = src.room_no_;
		
	}
	
	
	public virtual void Read (TProtocol iprot)
	{
		iprot.ReadStructBegin();
		// The loop has no field count and ends only on a field of type Stop, so fields may arrive
		// in any order, and a repeated id simply overwrites the earlier value.
		while (true)
        {
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop){ 
				break;
			}
			switch (field.ID)
			{
				// Only an I16 field 1 is accepted. Other ids or types go to TProtocolUtil.Skip,
				// which consumes the whole value so the next ReadFieldBegin starts at a field
				// boundary.
				case 1:
					if (field.Type == TType.I16) {
						room_no_ = iprot.ReadI16();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default:
					TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}
	
	public virtual void Write (TProtocol oprot) {
		TStruct struc = new TStruct("RoomResBaseData");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		field.Name = "room_no_";
		field.Type = TType.I16;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		
		oprot.WriteI16(room_no_);
		oprot.WriteFieldEnd();
		
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("RoomResBaseData(");
		__sb.Append("room_no_: ");
		__sb.Append(room_no_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}
 
// 实例数据
public class RoomInstanceData : TBase {	
	// 副本编号
	public short instance_no_ = 0;
	
	// 等级下限
	public short min_level_ = 0;
	
	// 等级上限
	public short max_level_ = 0;
	
	// RoomInstanceData
	public RoomInstanceData() {
	}
	 
	public  RoomInstanceData(RoomInstanceData src) {
		Clone(src);
	}
	
	public  void Clone(RoomInstanceData src) {
		instance_no_ = src.instance_no_;
		
		min_level_ = src.min_level_;
		
		max_level_ = src.max_level_;
		
	}
	
	
	public virtual void Read (TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
        {
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop){ 
				break;
			}
			switch (field.ID)
			{
				case 1:
					if (field.Type == TType.I16) {
						instance_no_ = iprot.ReadI16();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.I16) {
						min_level_ = iprot.ReadI16();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.I16) {
						max_level_ = iprot.ReadI16();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default:
					TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}
	
	/// <summary>
	/// All three shorts are value types and are always written, so a reader of this struct receives
	/// fields 1 to 3 every time.
	/// </summary>
	public virtual void Write (TProtocol oprot) {
		TStruct struc = new TStruct("RoomInstanceData");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		field.Name = "instance_no_";
		field.Type = TType.I16;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		
		oprot.WriteI16(instance_no_);
		oprot.WriteFieldEnd();
		field.Name = "min_level_";
		field.Type = TType.I16;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		
		oprot.WriteI16(min_level_);
		oprot.WriteFieldEnd();
		field.Name = "max_level_";
		field.Type = TType.I16;
		field.ID = 3;
		oprot.WriteFieldBegin(field);
		
		oprot.WriteI16(max_level_);
		oprot.WriteFieldEnd();
		
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("RoomInstanceData(");
		__sb.Append("instance_no_: ");
		__sb.Append(instance_no_);
		__sb.Append(",min_level_: ");
		__sb.Append(min_level_);
		__sb.Append(",max_level_: ");
		__sb.Append(max_level_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}
 
// 场景数据
public class RoomResData : TBase {	
	// 基本数据
	public RoomResBaseData base_data_ = new RoomResBaseData();
	
	// 类型,1为普通副本
	public sbyte type_ = 0;
	
	// RoomInstanceData，当场景类型为副本时有数据
	public List<RoomInstanceData> room_instance_datas_ = new List<RoomInstanceData>();
	
	// 实例数据
	public string instance_data_ = "";
	
	// 基础条件
	public string base_condition_data_ = "";
	
	// RoomResData
	public RoomResData() {
	}
	 
	public  RoomResData(RoomResData src) {
		Clone(src);
	}
	
	public  void Clone(RoomResData src) {
		// base_data_ is copied into the existing nested object rather than replaced, so other
		// holders of this instance's base_data_ reference see the new values.
		base_data_.Clone(src.base_data_);
		
		type_ = src.type_;
		
		// The list is rebuilt from new RoomInstanceData objects, each filled by Clone, so the copy
		// shares no elements with src; an empty source list leaves this list empty.
		room_instance_datas_.Clear();
		room_instance_datas_.Capacity = src.room_instance_datas_.Count;
		for(int i0 = 0; i0 < src.room_instance_datas_.Count; ++i0) {
			RoomInstanceData elem0 = new RoomInstanceData();
			elem0.Clone(src.room_instance_datas_[i0]);
			
			room_instance_datas_.Add(elem0);
		}
		
		// string.Copy throws ArgumentNullException on a null source string; by then base_data_,
		// type_ and the list have already been overwritten.
		instance_data_ = string.Copy(src.instance_data_);
		
		base_condition_data_ = string.Copy(src.base_condition_data_);
		
	}
	
	
	public virtual void Read (TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
        {
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop){ 
				break;
			}
			switch (field.ID)
			{
				case 1:
					if (field.Type == TType.Struct) {
						// The nested struct is read into the existing base_data_ object, so any of
						// its fields missing from the stream keep their earlier values instead of
						// returning to defaults.
						base_data_.Read(iprot);
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.Byte) {
						// TProtocol.ReadByte returns a signed byte, matching type_, so an 8-bit
						// value with the high bit set arrives as a negative number.
						type_ = iprot.ReadByte();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.List) {
						// The list is cleared only once a List-typed field 3 arrives, and its
						// capacity is then set from the declared count before any element is read.
						room_instance_datas_.Clear();
						{
							TList _list_room_instance_datas_ = iprot.ReadListBegin();
							room_instance_datas_.Capacity = _list_room_instance_datas_.Count;
							for( int _i_room_instance_datas_ = 0; _i_room_instance_datas_ < _list_room_instance_datas_.Count; ++_i_room_instance_datas_)
							{
								// Each element needs its own new object because Read fills the
								// instance it is called on; reusing one would leave every slot
								// pointing at the last entry read.
								RoomInstanceData _elem_room_instance_datas_ = new RoomInstanceData();
								
								_elem_room_instance_datas_.Read(iprot);
								
								room_instance_datas_.Add(_elem_room_instance_datas_);
							}
							iprot.ReadListEnd();
						}
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 4:
					if (field.Type == TType.String) {
						instance_data_ = iprot.ReadString();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 5:
					if (field.Type == TType.String) {
						base_condition_data_ = iprot.ReadString();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default:
					TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}
	
	public virtual void Write (TProtocol oprot) {
		TStruct struc = new TStruct("RoomResData");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		// Fields 1, 3, 4 and 5 are reference types and are written only when non-null, but type_
		// is always written; a reader keeps its own current value for any field left out.
		if (base_data_ != null) {
			field.Name = "base_data_";
			field.Type = TType.Struct;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			base_data_.Write(oprot);
			
			oprot.WriteFieldEnd();
		}
		field.Name = "type_";
		field.Type = TType.Byte;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		
		oprot.WriteByte(type_);
		oprot.WriteFieldEnd();
		if (room_instance_datas_ != null) {
			field.Name = "room_instance_datas_";
			field.Type = TType.List;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			
			// For two instance entries, the field holds a list header of type Struct and count 2,
			// then each entry's own struct with its stop marker.
			oprot.WriteListBegin(new TList(TType.Struct, room_instance_datas_.Count));
			for(int i0 = 0; i0 < room_instance_datas_.Count; i0++) {
				room_instance_datas_[i0].Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (instance_data_ != null) {
			field.Name = "instance_data_";
			field.Type = TType.String;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			
			oprot.WriteString(instance_data_);
			oprot.WriteFieldEnd();
		}
		if (base_condition_data_ != null) {
			field.Name = "base_condition_data_";
			field.Type = TType.String;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			
			oprot.WriteString(base_condition_data_);
			oprot.WriteFieldEnd();
		}
		
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("RoomResData(");
		__sb.Append("base_data_: ");
		// Only base_data_ is null-checked here. The list goes through
		// StringBuilder.Append(object), which for a List<T> prints the type name rather than the
		// elements.
		__sb.Append(base_data_==null?"<null>":base_data_.ToString());
		__sb.Append(",type_: ");
		__sb.Append(type_);
		__sb.Append(",room_instance_datas_: ");
		__sb.Append(room_instance_datas_);
		__sb.Append(",instance_data_: ");
		__sb.Append(instance_data_);
		__sb.Append(",base_condition_data_: ");
		__sb.Append(base_condition_data_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}
 
// 场景队伍数据
public class RoomPlayerInfo : TBase {	
	// 场景实例ID
	public int scene_id_ = 0;
	
	// 玩家ID
	public long player_id_ = 0L;
	
	// 玩家名字
	public string player_name_ = "";
	
	// 玩家等级
	public short player_level_ = 0;
	
	// RoomPlayerInfo
	public RoomPlayerInfo() {
	}
	 
	public  RoomPlayerInfo(RoomPlayerInfo src) {
		Clone(src);
	}
	
	/// <summary>
	/// player_name_ goes through string.Copy, which throws ArgumentNullException if the source name
	/// is null; scene_id_ and player_id_ are already copied by then.
	/// </summary>
	public  void Clone(RoomPlayerInfo src) {
		scene_id_ = src.scene_id_;
		
		player_id_ = src.player_id_;
		
		player_name_ = string.Copy(src.player_name_);
		
		player_level_ = src.player_level_;
		
	}
	
	
	public virtual void Read (TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
        {
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop){ 
				break;
			}
			switch (field.ID)
			{
				case 1:
					if (field.Type == TType.I32) {
						scene_id_ = iprot.ReadI32();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					// player_id_ needs wire type I64; a 32-bit value sent under id 2 is skipped
					// rather than widened, and player_id_ stays unchanged.
					if (field.Type == TType.I64) {
						player_id_ = iprot.ReadI64();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.String) {
						player_name_ = iprot.ReadString();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 4:
					if (field.Type == TType.I16) {
						player_level_ = iprot.ReadI16();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default:
					TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}
	
	public virtual void Write (TProtocol oprot) {
		TStruct struc = new TStruct("RoomPlayerInfo");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		field.Name = "scene_id_";
		field.Type = TType.I32;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		
		oprot.WriteI32(scene_id_);
		oprot.WriteFieldEnd();
		field.Name = "player_id_";
		field.Type = TType.I64;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		
		oprot.WriteI64(player_id_);
		oprot.WriteFieldEnd();
		// A null name is omitted, while fields 1, 2 and 4 are always written, so the output order
		// is 1, 2, field 3 only when present, then 4.
		if (player_name_ != null) {
			field.Name = "player_name_";
			field.Type = TType.String;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			
			oprot.WriteString(player_name_);
			oprot.WriteFieldEnd();
		}
		field.Name = "player_level_";
		field.Type = TType.I16;
		field.ID = 4;
		oprot.WriteFieldBegin(field);
		
		oprot.WriteI16(player_level_);
		oprot.WriteFieldEnd();
		
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("RoomPlayerInfo(");
		__sb.Append("scene_id_: ");
		__sb.Append(scene_id_);
		__sb.Append(",player_id_: ");
		__sb.Append(player_id_);
		__sb.Append(",player_name_: ");
		__sb.Append(player_name_);
		__sb.Append(",player_level_: ");
		__sb.Append(player_level_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}
 
// 场景奖励
public class RoomRewards : TBase {	
	// 货币类型
	public sbyte money_type_ = 0;
	
	// 货币
	public int money_ = 0;
	
	// 物品集合
	public List<int> items_ = new List<int>();
	
	// RoomRewards
	public RoomRewards() {
	}
	 
	public  RoomRewards(RoomRewards src) {
		Clone(src);
	}
	
	public  void Clone(RoomRewards src) {
		money_type_ = src.money_type_;
		
		money_ = src.money_;
		
		// items_ holds ints, so copying element by element already gives an independent list; the
		// capacity is set first so adding the items does not reallocate.
		items_.Clear();
		items_.Capacity = src.items_.Count;
		for(int i0 = 0; i0 < src.items_.Count; ++i0) {
			int elem0 = 0;
			elem0 = src.items_[i0];
			
			items_.Add(elem0);
		}
		
	}
	
	
	public virtual void Read (TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
        {
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop){ 
				break;
			}
			switch (field.ID)
			{
				case 1:
					if (field.Type == TType.Byte) {
						money_type_ = iprot.ReadByte();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.I32) {
						money_ = iprot.ReadI32();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.List) {
						// Only a List-typed field 3 clears items_. For a stream holding [7, 9],
						// the header gives count 2, the capacity becomes 2, and two ReadI32 calls
						// append 7 then 9.
						items_.Clear();
						{
							TList _list_items_ = iprot.ReadListBegin();
							items_.Capacity = _list_items_.Count;
							for( int _i_items_ = 0; _i_items_ < _list_items_.Count; ++_i_items_)
							{
								int _elem_items_ = 0;
								
								_elem_items_ = iprot.ReadI32();
								
								items_.Add(_elem_items_);
							}
							iprot.ReadListEnd();
						}
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default:
					TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}
	
	public virtual void Write (TProtocol oprot) {
		TStruct struc = new TStruct("RoomRewards");
		oprot.WriteStructBegin(struc);
		// money_type_ and money_ are value types and are always written; only items_ depends on a
		// null check.
		TField field = new TField();
		field.Name = "money_type_";
		field.Type = TType.Byte;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		
		oprot.WriteByte(money_type_);
		oprot.WriteFieldEnd();
		field.Name = "money_";
		field.Type = TType.I32;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		
		oprot.WriteI32(money_);
		oprot.WriteFieldEnd();
		if (items_ != null) {
			field.Name = "items_";
			field.Type = TType.List;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			
			// The list header records I32 as the element type and the current count, which Read
			// uses as its loop bound; items [7, 9] are written as header (I32, 2), then 7, then 9.
			oprot.WriteListBegin(new TList(TType.I32, items_.Count));
			for(int i0 = 0; i0 < items_.Count; i0++) {
				oprot.WriteI32(items_[i0]);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("RoomRewards(");
		__sb.Append("money_type_: ");
		__sb.Append(money_type_);
		__sb.Append(",money_: ");
		__sb.Append(money_);
		__sb.Append(",items_: ");
		__sb.Append(items_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}
