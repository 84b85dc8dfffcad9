// Thrift-generated form, written from its callers: one task
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class TaskData : TBase
{
  /// <summary>
  /// The ids and levels are 16-bit, so they range from -32768 to 32767; type_ is a signed byte from
  /// -128 to 127.
  /// </summary>
  public short id_ = 0;
  public sbyte type_ = 0;
  public string name_ = "";
  public string desc_ = "";
  public string icon_ = "";
  public short level_ = 0;
  public short max_level_ = 0;
  public short pre_task_id_ = 0;
  public short next_task_id_ = 0;
  public short mission_tag_ = 0;
  /// <summary>
  /// The three FindWay members and rewards_ start as empty instances rather than null, so Write
  /// emits them by default. They become null only if assigned null or cloned from a source holding
  /// null.
  /// </summary>
  public FindWay can_obtain_ = new FindWay();
  public FindWay obtained_ = new FindWay();
  public FindWay canDeliver_ = new FindWay();
  public TaskReward rewards_ = new TaskReward();
  /// <summary>
  /// Holds the raw bytes of field 15. Read fills it through Reset, and Write sends the range given
  /// by its ReadPos and Size.
  /// </summary>
  public TBinaryData conditions_list_ = new TBinaryData();

  public TaskData() {
  }

  public TaskData(TaskData src) {
    Clone(src);
  }

  /// <summary>
  /// Numbers and strings are copied directly. Each nested struct is rebuilt through its copy
  /// constructor, so the clone and src share no FindWay or TaskReward, and a null nested member in
  /// src stays null here. src must be non-null.
  /// </summary>
  public void Clone(TaskData src) {
    this.id_ = src.id_;
    this.type_ = src.type_;
    this.name_ = src.name_;
    this.desc_ = src.desc_;
    this.icon_ = src.icon_;
    this.level_ = src.level_;
    this.max_level_ = src.max_level_;
    this.pre_task_id_ = src.pre_task_id_;
    this.next_task_id_ = src.next_task_id_;
    this.mission_tag_ = src.mission_tag_;
    this.can_obtain_ = src.can_obtain_ == null ? null : new FindWay(src.can_obtain_);
    this.obtained_ = src.obtained_ == null ? null : new FindWay(src.obtained_);
    this.canDeliver_ = src.canDeliver_ == null ? null : new FindWay(src.canDeliver_);
    this.rewards_ = src.rewards_ == null ? null : new TaskReward(src.rewards_);
    // Unlike the members above, conditions_list_ is not replaced. The existing object's Clone is
    // called with src's value, so this.conditions_list_ must already be non-null; the field
    // initialiser ensures that unless it was later set to null.
    this.conditions_list_.Clone(src.conditions_list_);
  }

  /// <summary>
  /// Reads until the Stop marker without clearing fields first, so any field absent from the stream
  /// keeps its current value.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I16) {
            id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            desc_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.String) {
            icon_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I16) {
            level_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I16) {
            max_level_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I16) {
            pre_task_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I16) {
            next_task_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.I16) {
            mission_tag_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.Struct) {
            // A matching struct field replaces the member with a new instance before reading, so
            // data from an earlier Read is discarded rather than merged. Ids 12 to 14 work the
            // same way.
            can_obtain_ = new FindWay();
            can_obtain_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.Struct) {
            obtained_ = new FindWay();
            obtained_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.Struct) {
            canDeliver_ = new FindWay();
            canDeliver_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Struct) {
            rewards_ = new TaskReward();
            rewards_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.String) {
            // Binary data travels under the String wire type, which is why id 15 is accepted as
            // String. Reset is then given the whole new array, from offset 0 for its full length.
            byte[] _buf1 = iprot.ReadBinary();
            conditions_list_.Reset(_buf1, 0, _buf1.Length);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Ids other than 1 to 15 are skipped, so extra fields do not stop loading.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// The numeric fields (ids 1, 2 and 6 to 10) are always written. Strings, nested structs and the
  /// binary field are written only when non-null, and a reader keeps its own defaults for any field
  /// that is left out.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TaskData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(id_);
    oprot.WriteFieldEnd();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    if (desc_ != null) {
      field.Name = "desc_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(desc_);
      oprot.WriteFieldEnd();
    }
    if (icon_ != null) {
      field.Name = "icon_";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(icon_);
      oprot.WriteFieldEnd();
    }
    field.Name = "level_";
    field.Type = TType.I16;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(level_);
    oprot.WriteFieldEnd();
    field.Name = "max_level_";
    field.Type = TType.I16;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(max_level_);
    oprot.WriteFieldEnd();
    field.Name = "pre_task_id_";
    field.Type = TType.I16;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(pre_task_id_);
    oprot.WriteFieldEnd();
    field.Name = "next_task_id_";
    field.Type = TType.I16;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(next_task_id_);
    oprot.WriteFieldEnd();
    field.Name = "mission_tag_";
    field.Type = TType.I16;
    field.ID = 10;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(mission_tag_);
    oprot.WriteFieldEnd();
    // The nested struct writes its own begin, fields, stop and end between this field's begin and
    // end. That is what lets Read's case 11 pass the same protocol straight to FindWay.Read.
    if (can_obtain_ != null) {
      field.Name = "can_obtain_";
      field.Type = TType.Struct;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      can_obtain_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (obtained_ != null) {
      field.Name = "obtained_";
      field.Type = TType.Struct;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      obtained_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (canDeliver_ != null) {
      field.Name = "canDeliver_";
      field.Type = TType.Struct;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      canDeliver_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (rewards_ != null) {
      field.Name = "rewards_";
      field.Type = TType.Struct;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      rewards_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (conditions_list_ != null) {
      field.Name = "conditions_list_";
      field.Type = TType.String;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      // Passes the buffer to WriteBinary together with ReadPos and Size, while the Read side
      // always resets with offset 0 and the full array length.
      oprot.WriteBinary(conditions_list_.GetBuffer(), conditions_list_.ReadPos, conditions_list_.Size);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Nested members are appended through object.ToString. A null one appends nothing, so its label
  /// is followed directly by the next comma.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TaskData(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",type_: ");
    __sb.Append(type_);
    __sb.Append(",name_: ");
    __sb.Append(name_);
    __sb.Append(",desc_: ");
    __sb.Append(desc_);
    __sb.Append(",icon_: ");
    __sb.Append(icon_);
    __sb.Append(",level_: ");
    __sb.Append(level_);
    __sb.Append(",max_level_: ");
    __sb.Append(max_level_);
    __sb.Append(",pre_task_id_: ");
    __sb.Append(pre_task_id_);
    __sb.Append(",next_task_id_: ");
    __sb.Append(next_task_id_);
    __sb.Append(",mission_tag_: ");
    __sb.Append(mission_tag_);
    __sb.Append(",can_obtain_: ");
    __sb.Append((object)can_obtain_);
    __sb.Append(",obtained_: ");
    __sb.Append((object)obtained_);
    __sb.Append(",canDeliver_: ");
    __sb.Append((object)canDeliver_);
    __sb.Append(",rewards_: ");
    __sb.Append((object)rewards_);
    __sb.Append(",conditions_list_: ");
    __sb.Append((object)conditions_list_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
