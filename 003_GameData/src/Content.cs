// Thrift-generated form, written from its callers: one titled paragraph of a notice
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds two strings under wire fields 1 and 2. There is no copy constructor or Clone, and ToString
/// is the one inherited from object.
/// </summary>
public class Content : TBase
{
  public string title_ = "";
  public string content_ = "";

  public Content() {
  }

  /// <summary>
  /// Reads until Stop. A field with an unknown ID or a non-String type is skipped, and that member
  /// keeps its prior value, which is "" on a fresh object.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1:
          if (field.Type == TType.String) {
            title_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            content_ = iprot.ReadString();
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
  /// Both fields are optional on the wire: each is written only when non-null. An object with both
  /// set to null writes just the Stop marker.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("Content");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (title_ != null) {
      field.Name = "title_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(title_);
      oprot.WriteFieldEnd();
    }
    if (content_ != null) {
      field.Name = "content_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(content_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
