// Thrift-generated form, written from its callers: a system message by id
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// System message referenced by a 64-bit id, with a list of extra strings. msg_id_ is always
/// written, and the list only when it is non-null.
/// </summary>
public class MiscConstSystemMsg : TBase
{
  public long msg_id_ = 0;
  public List<string> extra_str_ = new List<string>();

  public MiscConstSystemMsg() {
  }

  public MiscConstSystemMsg(MiscConstSystemMsg src) {
    Clone(src);
  }

  /// <summary>
  /// Builds a new list holding the same strings, so adding or removing on one instance doesn't
  /// affect the other. A null source list gives a null list.
  /// </summary>
  public void Clone(MiscConstSystemMsg src) {
    this.msg_id_ = src.msg_id_;
    if (src.extra_str_ != null) {
      this.extra_str_ = new List<string>();
      foreach (string _e1 in src.extra_str_) {
        this.extra_str_.Add(_e1);
      }
    } else {
      this.extra_str_ = null;
    }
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
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64) {
            msg_id_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            // A new list is created for each field 2, so earlier entries don't carry over; strings
            // are appended in stream order.
            extra_str_ = new List<string>();
            TList _list2 = iprot.ReadListBegin();
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              string _elem4;
              _elem4 = iprot.ReadString();
              extra_str_.Add(_elem4);
            }
            iprot.ReadListEnd();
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
    TStruct struc = new TStruct("MiscConstSystemMsg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "msg_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(msg_id_);
    oprot.WriteFieldEnd();
    if (extra_str_ != null) {
      field.Name = "extra_str_";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The header states string elements and the count. For example, ["a","b"] writes count 2
      // then "a" and "b" in list order, and Read restores them in that same order.
      oprot.WriteListBegin(new TList(TType.String, extra_str_.Count));
      foreach (string _iter5 in extra_str_) {
        oprot.WriteString(_iter5);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscConstSystemMsg(");
    __sb.Append("msg_id_: ");
    __sb.Append(msg_id_);
    __sb.Append(",extra_str_: ");
    // The list is appended as an object through its own ToString, not element by element.
    __sb.Append((object)extra_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
