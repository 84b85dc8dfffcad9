// Thrift-generated form, written from its callers: the player's emails
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Wraps a list of EmailInfo as Thrift field 1, so the whole list goes over the wire as one struct.
/// </summary>
public class EmailInfoListData : TBase
{
  /// <summary>
  /// Non-null by default, so a freshly built object reading a stream without field 1 still has an
  /// empty list.
  /// </summary>
  public List<EmailInfo> email_datas_ = new List<EmailInfo>();

  public EmailInfoListData() {
  }

  public EmailInfoListData(EmailInfoListData src) {
    Clone(src);
  }

  /// <summary>
  /// Deep copy: each non-null EmailInfo is copied through its copy constructor and null entries
  /// stay null. A null source list gives a null list here.
  /// </summary>
  public void Clone(EmailInfoListData src) {
    if (src.email_datas_ != null) {
      this.email_datas_ = new List<EmailInfo>();
      foreach (EmailInfo _e1 in src.email_datas_) {
        this.email_datas_.Add(_e1 == null ? null : new EmailInfo(_e1));
      }
    } else {
      this.email_datas_ = null;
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
          if (field.Type == TType.List) {
            // A fresh list replaces any old one, so reading into a reused object drops earlier
            // entries. If field 1 is absent, the old list is kept.
            email_datas_ = new List<EmailInfo>();
            TList _list2 = iprot.ReadListBegin();
            // Runs exactly the count in the list header; each EmailInfo consumes its own fields
            // and stop marker.
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              EmailInfo _elem4;
              _elem4 = new EmailInfo();
              _elem4.Read(iprot);
              email_datas_.Add(_elem4);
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
    TStruct struc = new TStruct("EmailInfoListData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null list writes no field 1, and a reader then keeps its default.
    if (email_datas_ != null) {
      field.Name = "email_datas_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Five emails give a Struct header with count 5. Write is called on each element, so none
      // may be null.
      oprot.WriteListBegin(new TList(TType.Struct, email_datas_.Count));
      foreach (EmailInfo _iter5 in email_datas_) {
        _iter5.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("EmailInfoListData(");
    __sb.Append("email_datas_: ");
    // Prints the list's type name only, since List<T> keeps Object's ToString.
    __sb.Append((object)email_datas_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
