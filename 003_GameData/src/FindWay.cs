// Thrift-generated form, written from its callers: where a task is taken or handed in (held by TaskData.can_obtain_/obtained_/canDeliver_)
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Two 16-bit IDs and a string, carried as Thrift fields 1 to 3.
/// </summary>
public class FindWay : TBase
{
  /// <summary>
  /// short limits secne_id_ and npc_id_ to -32768..32767; they travel as Thrift I16.
  /// </summary>
  public short secne_id_ = 0;
  public short npc_id_ = 0;
  public string event_str_ = "";

  public FindWay() {
  }

  public FindWay(FindWay src) {
    Clone(src);
  }

  /// <summary>
  /// Strings are immutable in .NET, so sharing event_str_ leaves the copy independent of src.
  /// </summary>
  public void Clone(FindWay src) {
    this.secne_id_ = src.secne_id_;
    this.npc_id_ = src.npc_id_;
    this.event_str_ = src.event_str_;
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // Matched by ID and expected type; unknown or mistyped fields are skipped whole. Fields
      // absent from the stream keep their current values, 0 or an empty string for a new object.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I16) {
            secne_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            npc_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          // A field 3 sent with another type is skipped, so event_str_ keeps its earlier value.
          if (field.Type == TType.String) {
            event_str_ = iprot.ReadString();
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
  /// secne_id_ and npc_id_ are always written, even at 0. event_str_ is written only when non-null;
  /// a freshly built reader then keeps its default empty string.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("FindWay");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "secne_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(secne_id_);
    oprot.WriteFieldEnd();
    field.Name = "npc_id_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(npc_id_);
    oprot.WriteFieldEnd();
    if (event_str_ != null) {
      field.Name = "event_str_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(event_str_);
      oprot.WriteFieldEnd();
    }
    // The stop marker is what ends the reader's field loop.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// For secne_id_ 3 and npc_id_ 40 with an empty event_str_, this gives FindWay(secne_id_:
  /// 3,npc_id_: 40,event_str_: ).
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("FindWay(");
    __sb.Append("secne_id_: ");
    __sb.Append(secne_id_);
    __sb.Append(",npc_id_: ");
    __sb.Append(npc_id_);
    __sb.Append(",event_str_: ");
    __sb.Append(event_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
