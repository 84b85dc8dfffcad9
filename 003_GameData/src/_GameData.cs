/*
 * Defines records that travel over Thrift as structs. Each record keeps its data in public fields
 * and writes itself through a TProtocol as numbered, typed fields ended by a Stop marker. It reads
 * back by looping over incoming fields until Stop, matching each by ID and type and skipping the
 * rest. Clone makes a deep copy, and TaskInfo hands its map values to TaskStateInfo's own Clone,
 * Read and Write. TrapInfo extends NpcInfo and puts the base struct on the wire before its own, so
 * readers and writers must keep that order. The field IDs, not the member names, are the contract
 * between both sides.
 */
using System;
using System.Collections.Generic;
using System.Text;

using CoreSystem;
using CoreSystem.Basis;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Holds a list of short values and a map from short keys to TaskStateInfo records. Both
/// collections are created empty with the object, so a fresh instance writes an empty list and an
/// empty map instead of leaving them out.
/// </summary>
[Serializable]
public class TaskInfo : TBase
{
  public List<short> delivered_ = new List<short>();
  /// <summary>
  /// Keys go on the wire as I16 and values as nested structs under field ID 3. ID 2 is not read, so
  /// an incoming field 2 falls to the default branch and is skipped.
  /// </summary>
  public Map<short, TaskStateInfo> task_states_ = new Map<short, TaskStateInfo> (0);

  public TaskInfo()
  {
  }

  /// <summary>
  /// The field initializers have already built the empty collections by the time this body runs,
  /// and Clone then fills them from src.
  /// </summary>
  public TaskInfo(TaskInfo src)
  {
    Clone(src);
  }

  /// <summary>
  /// Makes a deep copy: the list gets src's values, and each map entry gets a new TaskStateInfo
  /// filled by that type's own Clone, so later edits to either object's states do not reach the
  /// other. src and both of its collections must be non-null, because their Count is read.
  /// </summary>
  public void Clone(TaskInfo src)
  {
    delivered_.Clear();
    // The list was just cleared, so setting Capacity to the source count lets it take every copied
    // value without growing; for example, 5 source entries fill a list of capacity 5 exactly.
    delivered_.Capacity = src.delivered_.Count;
    for(int i=0; i<src.delivered_.Count; ++i)
    {
      short var = 0;
      var = src.delivered_[i];
      delivered_.Add(var);
    }
    // Entries are stored through the indexer, so each source key ends up mapped to its own cloned
    // value, never to the source's instance.
    task_states_.Reset(src.task_states_.Count);
    Map<short,TaskStateInfo>.Enumerator itK = src.task_states_.GetEnumerator ();
    while (itK.MoveNext ())
    {
      short kKey = 0;
      TaskStateInfo kVal = new TaskStateInfo ();
      kKey = itK.Current.Key;
      kVal.Clone (itK.Current.Value);
      task_states_ [kKey] = kVal;
    }
  }

  /// <summary>
  /// Reads fields in whatever order they arrive until the Stop marker, choosing a branch by field
  /// ID. A known ID with the wrong wire type, and any unknown ID, is passed to TProtocolUtil.Skip,
  /// so data from a writer with extra or retyped fields still parses. A field that is absent leaves
  /// its member as it was.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
      { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // Only a List-typed field 1 is accepted. The list is cleared first so the read replaces
          // any earlier contents instead of appending to them.
          if (field.Type == TType.List) {
            delivered_.Clear();
            TList _list0 = iprot.ReadListBegin();
            delivered_.Capacity = _list0.Count;
            for(int _i1 = 0; _i1 < _list0.Count; ++_i1)
            {
              short _elem2 = 0;
              _elem2 = iprot.ReadI16();
              delivered_.Add(_elem2);
            }
            iprot.ReadListEnd();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Map) {
            // The map is cleared before filling so only the incoming entries remain. Each value is
            // a new TaskStateInfo that reads its own nested struct from the same protocol, and if
            // a key repeats, the last value read wins.
            task_states_.Clear();
            TMap _map3 = iprot.ReadMapBegin();
            task_states_.Reset(_map3.Count);
            for(int _i4 = 0; _i4 < _map3.Count; ++_i4)
            {
              short _key5 = 0;
              TaskStateInfo _val6 = new TaskStateInfo();
                _key5 = iprot.ReadI16();
                _val6.Read(iprot);
              task_states_[_key5] = _val6;
            }
            iprot.ReadMapEnd();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // ReadFieldEnd runs after every field, skipped ones included, which keeps the protocol's
      // field framing in step for the next ReadFieldBegin.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes field 1 (a list of I16), then field 3 (a map from I16 to struct), then the Stop marker
  /// that ends Read's loop. One TField object is reused, so Name, Type and ID are all set again
  /// before each WriteFieldBegin.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TaskInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A collection set to null is left out of the output instead of written as empty. The
    // receiving Read then keeps whatever its own member already held.
    if (delivered_ != null) {
      field.Name = "delivered_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The list header carries the element type and count, which Read uses to bound its loop.
        // The count must equal the number of WriteI16 calls that follow.
        oprot.WriteListBegin(new TList(TType.I16, delivered_.Count));
        for (int _iter7 = 0; _iter7 < delivered_.Count; ++_iter7)
        {
          oprot.WriteI16(delivered_[_iter7]);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (task_states_ != null) {
      field.Name = "task_states_";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The header declares I16 keys and struct values. Each entry goes out as the key followed
        // by the value's own Write, the same key-then-struct order that Read consumes.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, task_states_.Count));
        Map<short, TaskStateInfo>.Enumerator _iter8 = task_states_.GetEnumerator();
        while (_iter8.MoveNext())
        {
          oprot.WriteI16(_iter8.Current.Key);
          _iter8.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Appends the collections through StringBuilder.Append(object), which calls each collection's
  /// own ToString. For List&lt;short&gt;, that gives the type name, not the elements.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TaskInfo(");
      __sb.Append("delivered_: ");
      __sb.Append(delivered_);
      __sb.Append(",task_states_: ");
      __sb.Append(task_states_);
    __sb.Append(")");
    return __sb.ToString();
  }

}




/// <summary>
/// Adds trap settings to NpcInfo. Every added member is a fixed-width scalar, so Write emits each
/// one unconditionally and Clone is a plain member-by-member copy after the base part.
/// </summary>
[Serializable]
public class TrapInfo : NpcInfo
{
  public int live_time_ = 0;
  public sbyte can_damage_ = 0;
  public sbyte atk_attr_source_type_ = 0;
  public sbyte def_attr_source_type_ = 0;
  public sbyte bind_type_ = 0;
  public sbyte visiable_type_ = 0;
  public sbyte visiable_level_ = 0;
  public int visiable_delay_ = 0;
  public int reset_delay_ = 0;
  public sbyte available_type_ = 0;
  public sbyte trigger_type_ = 0;
  public int trigger_length_ = 0;
  public int trigger_width_ = 0;
  public int trigger_delay_ = 0;
  public int trigger_reset_delay_ = 0;
  public sbyte destory_after_trigger_ = 0;
  public int period_delay_ = 0;

  public TrapInfo()
  {
  }

  public TrapInfo(TrapInfo src)
  {
    Clone(src);
  }

  /// <summary>
  /// Copies the NpcInfo part first through base.Clone, then each trap member. A member added to the
  /// class must also be added here and in Read, Write and ToString, or copies and round trips will
  /// lose it.
  /// </summary>
  public void Clone(TrapInfo src)
  {
    base.Clone (src);
    live_time_ = src.live_time_;
    can_damage_ = src.can_damage_;
    atk_attr_source_type_ = src.atk_attr_source_type_;
    def_attr_source_type_ = src.def_attr_source_type_;
    bind_type_ = src.bind_type_;
    visiable_type_ = src.visiable_type_;
    visiable_level_ = src.visiable_level_;
    visiable_delay_ = src.visiable_delay_;
    reset_delay_ = src.reset_delay_;
    available_type_ = src.available_type_;
    trigger_type_ = src.trigger_type_;
    trigger_length_ = src.trigger_length_;
    trigger_width_ = src.trigger_width_;
    trigger_delay_ = src.trigger_delay_;
    trigger_reset_delay_ = src.trigger_reset_delay_;
    destory_after_trigger_ = src.destory_after_trigger_;
    period_delay_ = src.period_delay_;
  }

  /// <summary>
  /// Reads two structs in a row: the NpcInfo struct through base.Read, then a separate struct
  /// holding IDs 101 to 117. This matches Write, which emits the base struct first. A reader that
  /// stops after the base struct leaves the trap struct still waiting in the stream.
  /// </summary>
  public override void Read(TProtocol iprot)
  {
    base.Read (iprot);
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
      { 
        break;
      }
      switch (field.ID)
      {
        case 101:
          if (field.Type == TType.I32) {
            live_time_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 102:
          // Byte fields come back as sbyte, so each of these codes and flags holds a value from
          // -128 to 127. The I32 fields carry the full int range.
          if (field.Type == TType.Byte) {
            can_damage_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 103:
          if (field.Type == TType.Byte) {
            atk_attr_source_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 104:
          if (field.Type == TType.Byte) {
            def_attr_source_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 105:
          if (field.Type == TType.Byte) {
            bind_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 106:
          if (field.Type == TType.Byte) {
            visiable_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 107:
          if (field.Type == TType.Byte) {
            visiable_level_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 108:
          if (field.Type == TType.I32) {
            visiable_delay_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 109:
          if (field.Type == TType.I32) {
            reset_delay_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 110:
          if (field.Type == TType.Byte) {
            available_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 111:
          if (field.Type == TType.Byte) {
            trigger_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 112:
          if (field.Type == TType.I32) {
            trigger_length_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 113:
          if (field.Type == TType.I32) {
            trigger_width_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 114:
          if (field.Type == TType.I32) {
            trigger_delay_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 115:
          if (field.Type == TType.I32) {
            trigger_reset_delay_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 116:
          if (field.Type == TType.Byte) {
            destory_after_trigger_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 117:
          if (field.Type == TType.I32) {
            period_delay_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Any ID outside 101 to 117 is skipped here, including low IDs that look like base fields,
        // because base.Read has already consumed the base struct.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes the base struct, then a second struct holding all seventeen trap members with IDs 101
  /// to 117. Each member is always present, even when it is zero. The order of the two structs is
  /// what Read depends on.
  /// </summary>
  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct struc = new TStruct("TrapInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "live_time_";
    field.Type = TType.I32;
    field.ID = 101;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(live_time_);
    oprot.WriteFieldEnd();
    field.Name = "can_damage_";
    field.Type = TType.Byte;
    field.ID = 102;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(can_damage_);
    oprot.WriteFieldEnd();
    field.Name = "atk_attr_source_type_";
    field.Type = TType.Byte;
    field.ID = 103;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(atk_attr_source_type_);
    oprot.WriteFieldEnd();
    field.Name = "def_attr_source_type_";
    field.Type = TType.Byte;
    field.ID = 104;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(def_attr_source_type_);
    oprot.WriteFieldEnd();
    field.Name = "bind_type_";
    field.Type = TType.Byte;
    field.ID = 105;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(bind_type_);
    oprot.WriteFieldEnd();
    field.Name = "visiable_type_";
    field.Type = TType.Byte;
    field.ID = 106;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(visiable_type_);
    oprot.WriteFieldEnd();
    field.Name = "visiable_level_";
    field.Type = TType.Byte;
    field.ID = 107;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(visiable_level_);
    oprot.WriteFieldEnd();
    field.Name = "visiable_delay_";
    field.Type = TType.I32;
    field.ID = 108;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(visiable_delay_);
    oprot.WriteFieldEnd();
    field.Name = "reset_delay_";
    field.Type = TType.I32;
    field.ID = 109;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(reset_delay_);
    oprot.WriteFieldEnd();
    field.Name = "available_type_";
    field.Type = TType.Byte;
    field.ID = 110;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(available_type_);
    oprot.WriteFieldEnd();
    field.Name = "trigger_type_";
    field.Type = TType.Byte;
    field.ID = 111;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(trigger_type_);
    oprot.WriteFieldEnd();
    field.Name = "trigger_length_";
    field.Type = TType.I32;
    field.ID = 112;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(trigger_length_);
    oprot.WriteFieldEnd();
    field.Name = "trigger_width_";
    field.Type = TType.I32;
    field.ID = 113;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(trigger_width_);
    oprot.WriteFieldEnd();
    field.Name = "trigger_delay_";
    field.Type = TType.I32;
    field.ID = 114;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(trigger_delay_);
    oprot.WriteFieldEnd();
    field.Name = "trigger_reset_delay_";
    field.Type = TType.I32;
    field.ID = 115;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(trigger_reset_delay_);
    oprot.WriteFieldEnd();
    field.Name = "destory_after_trigger_";
    field.Type = TType.Byte;
    field.ID = 116;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(destory_after_trigger_);
    oprot.WriteFieldEnd();
    field.Name = "period_delay_";
    field.Type = TType.I32;
    field.ID = 117;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(period_delay_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Puts the base class's text right after the TrapInfo prefix and adds the trap members directly
  /// after it, with no separator before live_time_.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TrapInfo(");
    __sb.Append(base.ToString());
      __sb.Append("live_time_: ");
      __sb.Append(live_time_);
      __sb.Append(",can_damage_: ");
      __sb.Append(can_damage_);
      __sb.Append(",atk_attr_source_type_: ");
      __sb.Append(atk_attr_source_type_);
      __sb.Append(",def_attr_source_type_: ");
      __sb.Append(def_attr_source_type_);
      __sb.Append(",bind_type_: ");
      __sb.Append(bind_type_);
      __sb.Append(",visiable_type_: ");
      __sb.Append(visiable_type_);
      __sb.Append(",visiable_level_: ");
      __sb.Append(visiable_level_);
      __sb.Append(",visiable_delay_: ");
      __sb.Append(visiable_delay_);
      __sb.Append(",reset_delay_: ");
      __sb.Append(reset_delay_);
      __sb.Append(",available_type_: ");
      __sb.Append(available_type_);
      __sb.Append(",trigger_type_: ");
      __sb.Append(trigger_type_);
      __sb.Append(",trigger_length_: ");
      __sb.Append(trigger_length_);
      __sb.Append(",trigger_width_: ");
      __sb.Append(trigger_width_);
      __sb.Append(",trigger_delay_: ");
      __sb.Append(trigger_delay_);
      __sb.Append(",trigger_reset_delay_: ");
      __sb.Append(trigger_reset_delay_);
      __sb.Append(",destory_after_trigger_: ");
      __sb.Append(destory_after_trigger_);
      __sb.Append(",period_delay_: ");
      __sb.Append(period_delay_);
    __sb.Append(")");
    return __sb.ToString();
  }

}




///////////////////////////////////////////////////
//
// Start of Account Section
//
///////////////////////////////////////////////////

[Serializable]
public class PrevValiRsp : TBase
{
  /// <summary>
  /// This is the record's single member, a short result code carried as field 1 of type I16. A
  /// reply without that field leaves it at 0, or at whatever an earlier Read stored.
  /// </summary>
  public short result_ = 0;

  public PrevValiRsp()
  {
  }

  public PrevValiRsp(PrevValiRsp src)
  {
    Clone(src);
  }

  /// <summary>
  /// Copying the single value-type member is the whole deep copy.
  /// </summary>
  public void Clone(PrevValiRsp src)
  {
    result_ = src.result_;
  }

  /// <summary>
  /// Any field other than an I16 with ID 1 is skipped, so extra fields from a different writer do
  /// not stop parsing.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
      { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I16) {
            result_ = iprot.ReadI16();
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
  /// The result is always written, including when it is 0, so the reader always receives field 1.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("PrevValiRsp");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "result_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(result_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("PrevValiRsp(");
      __sb.Append("result_: ");
      __sb.Append(result_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

///////////////////////////////////////////////////
//
// Start of Server Section
//
///////////////////////////////////////////////////

[Serializable]
public class ServerData : TBase
{
  /// <summary>
  /// The field IDs are 1 and 2, then 12 to 15. That gap is part of the wire format, so Read and
  /// Write must keep these exact numbers to stay compatible with the other side.
  /// </summary>
  public int server_id_ = 0;
  public string name_ = "";
  public string ip_ = "";
  /// <summary>
  /// This is carried as Thrift I16, which is signed, so it ranges from -32768 to 32767. A value
  /// such as 40000 could only be held as its wrapped short value, -25536.
  /// </summary>
  public short port_ = 0;
  public short server_status_ = 0;
  public short server_condition_ = 0;

  public ServerData()
  {
  }

  public ServerData(ServerData src)
  {
    Clone(src);
  }

  /// <summary>
  /// Strings are copied with string.Copy, which throws ArgumentNullException on null, so src.name_
  /// and src.ip_ must be non-null. The other members are value types and are assigned directly.
  /// </summary>
  public void Clone(ServerData src)
  {
    server_id_ = src.server_id_;
    name_ = string.Copy(src.name_);
    ip_ = string.Copy(src.ip_);
    port_ = src.port_;
    server_status_ = src.server_status_;
    server_condition_ = src.server_condition_;
  }

  /// <summary>
  /// Uses the same tolerant loop as the other Read methods. An incoming ID from 3 to 11 has no
  /// case, so the default branch skips it.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
      { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            server_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.String) {
            ip_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.I16) {
            port_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.I16) {
            server_status_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.I16) {
            server_condition_ = iprot.ReadI16();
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

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ServerData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "server_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(server_id_);
    oprot.WriteFieldEnd();
    // The strings are optional on the wire: a null member is left out, while the numeric members
    // are always written.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    if (ip_ != null) {
      field.Name = "ip_";
      field.Type = TType.String;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ip_);
      oprot.WriteFieldEnd();
    }
    field.Name = "port_";
    field.Type = TType.I16;
    field.ID = 13;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(port_);
    oprot.WriteFieldEnd();
    field.Name = "server_status_";
    field.Type = TType.I16;
    field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(server_status_);
    oprot.WriteFieldEnd();
    field.Name = "server_condition_";
    field.Type = TType.I16;
    field.ID = 15;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(server_condition_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServerData(");
      __sb.Append("server_id_: ");
      __sb.Append(server_id_);
      __sb.Append(",name_: ");
      __sb.Append(name_);
      __sb.Append(",ip_: ");
      __sb.Append(ip_);
      __sb.Append(",port_: ");
      __sb.Append(port_);
      __sb.Append(",server_status_: ");
      __sb.Append(server_status_);
      __sb.Append(",server_condition_: ");
      __sb.Append(server_condition_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

[Serializable]
public class ValiLogin : TBase
{
  /// <summary>
  /// Holds two strings and three integer identifiers. The strings start empty, so they are written
  /// unless a caller sets them to null.
  /// </summary>
  public string account_name_ = "";
  public long account_id_ = 0;
  public string cd_key_ = "";
  public long client_link_id_ = 0;
  public int platform_id_ = 0;

  public ValiLogin()
  {
  }

  public ValiLogin(ValiLogin src)
  {
    Clone(src);
  }

  /// <summary>
  /// As in ServerData, string.Copy needs both account_name_ and cd_key_ in src to be non-null, or
  /// it throws.
  /// </summary>
  public void Clone(ValiLogin src)
  {
    account_name_ = string.Copy(src.account_name_);
    account_id_ = src.account_id_;
    cd_key_ = string.Copy(src.cd_key_);
    client_link_id_ = src.client_link_id_;
    platform_id_ = src.platform_id_;
  }

  /// <summary>
  /// Accepts fields 1 to 5 only with their declared types, in order String, I64, String, I64 and
  /// I32. Any other field is skipped, and members whose fields are absent keep their prior values.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
      { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.String) {
            account_name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            account_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            cd_key_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I64) {
            client_link_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            platform_id_ = iprot.ReadI32();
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
  /// Writes fields in ID order from 1 to 5. The two strings are left out when null, and the three
  /// numbers are always written.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ValiLogin");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (account_name_ != null) {
      field.Name = "account_name_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(account_name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "account_id_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(account_id_);
    oprot.WriteFieldEnd();
    if (cd_key_ != null) {
      field.Name = "cd_key_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(cd_key_);
      oprot.WriteFieldEnd();
    }
    field.Name = "client_link_id_";
    field.Type = TType.I64;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(client_link_id_);
    oprot.WriteFieldEnd();
    field.Name = "platform_id_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(platform_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Lists every member, cd_key_ included, so the returned text carries the same values that go
  /// over the wire.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ValiLogin(");
      __sb.Append("account_name_: ");
      __sb.Append(account_name_);
      __sb.Append(",account_id_: ");
      __sb.Append(account_id_);
      __sb.Append(",cd_key_: ");
      __sb.Append(cd_key_);
      __sb.Append(",client_link_id_: ");
      __sb.Append(client_link_id_);
      __sb.Append(",platform_id_: ");
      __sb.Append(platform_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
