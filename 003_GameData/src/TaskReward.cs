// Thrift-generated form, written from its callers: a task's rewards (held by TaskData.rewards_)
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class TaskReward : TBase
{
  /// <summary>
  /// The four amounts are 32-bit ints that are always written. Any int value, negative included, is
  /// stored and sent as is.
  /// </summary>
  public int exp_ = 0;
  public int silver_ = 0;
  public int gold_ = 0;
  public int soul_ = 0;
  /// <summary>
  /// The three lists start empty, not null, so Write emits them as zero-length lists by default.
  /// </summary>
  public List<TaskRewardItem> items_ = new List<TaskRewardItem>();
  public List<TaskRewardItem> servants_ = new List<TaskRewardItem>();
  public List<TaskRewardItem> covenants_ = new List<TaskRewardItem>();
  public string events_str_ = "";

  public TaskReward() {
  }

  public TaskReward(TaskReward src) {
    Clone(src);
  }

  /// <summary>
  /// src must be non-null. Each list is rebuilt with a copy of every element, and null entries stay
  /// null, as does a null list, so editing the clone's items never touches src's.
  /// </summary>
  public void Clone(TaskReward src) {
    this.exp_ = src.exp_;
    this.silver_ = src.silver_;
    this.gold_ = src.gold_;
    this.soul_ = src.soul_;
    if (src.items_ != null) {
      this.items_ = new List<TaskRewardItem>();
      foreach (TaskRewardItem _e1 in src.items_) {
        this.items_.Add(_e1 == null ? null : new TaskRewardItem(_e1));
      }
    } else {
      this.items_ = null;
    }
    if (src.servants_ != null) {
      this.servants_ = new List<TaskRewardItem>();
      foreach (TaskRewardItem _e2 in src.servants_) {
        this.servants_.Add(_e2 == null ? null : new TaskRewardItem(_e2));
      }
    } else {
      this.servants_ = null;
    }
    if (src.covenants_ != null) {
      this.covenants_ = new List<TaskRewardItem>();
      foreach (TaskRewardItem _e3 in src.covenants_) {
        this.covenants_.Add(_e3 == null ? null : new TaskRewardItem(_e3));
      }
    } else {
      this.covenants_ = null;
    }
    // The string reference is shared. Strings cannot change in place, so this needs no copy.
    this.events_str_ = src.events_str_;
  }

  /// <summary>
  /// Reads until the Stop marker. As with the scalar fields, a list missing from the stream keeps
  /// its current contents.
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
          if (field.Type == TType.I32) {
            exp_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            silver_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            gold_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            soul_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.List) {
            // A matching list field replaces the existing list rather than appending to it. For
            // example, a list of 3 items on the wire leaves items_ with exactly those 3, whatever
            // it held before.
            items_ = new List<TaskRewardItem>();
            TList _list4 = iprot.ReadListBegin();
            // The loop runs exactly the count from the list header. Each element reads its own
            // struct body from the same protocol, so elements must be consumed in order for the
            // following field to line up.
            for (int _i5 = 0; _i5 < _list4.Count; ++_i5) {
              TaskRewardItem _elem6;
              _elem6 = new TaskRewardItem();
              _elem6.Read(iprot);
              items_.Add(_elem6);
            }
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.List) {
            // servants_ is replaced and filled the same way as items_, and covenants_ below
            // follows the same pattern.
            servants_ = new List<TaskRewardItem>();
            TList _list7 = iprot.ReadListBegin();
            for (int _i8 = 0; _i8 < _list7.Count; ++_i8) {
              TaskRewardItem _elem9;
              _elem9 = new TaskRewardItem();
              _elem9.Read(iprot);
              servants_.Add(_elem9);
            }
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.List) {
            covenants_ = new List<TaskRewardItem>();
            TList _list10 = iprot.ReadListBegin();
            for (int _i11 = 0; _i11 < _list10.Count; ++_i11) {
              TaskRewardItem _elem12;
              _elem12 = new TaskRewardItem();
              _elem12.Read(iprot);
              covenants_.Add(_elem12);
            }
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.String) {
            events_str_ = iprot.ReadString();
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
    TStruct struc = new TStruct("TaskReward");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "exp_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(exp_);
    oprot.WriteFieldEnd();
    field.Name = "silver_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(silver_);
    oprot.WriteFieldEnd();
    field.Name = "gold_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(gold_);
    oprot.WriteFieldEnd();
    field.Name = "soul_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(soul_);
    oprot.WriteFieldEnd();
    if (items_ != null) {
      field.Name = "items_";
      field.Type = TType.List;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      // The header declares the element type as Struct and gives the current Count, and exactly
      // Count elements follow, which is the count Read's loop relies on.
      oprot.WriteListBegin(new TList(TType.Struct, items_.Count));
      foreach (TaskRewardItem _iter13 in items_) {
        _iter13.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (servants_ != null) {
      field.Name = "servants_";
      field.Type = TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, servants_.Count));
      foreach (TaskRewardItem _iter14 in servants_) {
        _iter14.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (covenants_ != null) {
      field.Name = "covenants_";
      field.Type = TType.List;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, covenants_.Count));
      foreach (TaskRewardItem _iter15 in covenants_) {
        _iter15.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    // A null events_str_ is omitted, and a fresh reader then keeps its default empty string.
    if (events_str_ != null) {
      field.Name = "events_str_";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(events_str_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TaskReward(");
    __sb.Append("exp_: ");
    __sb.Append(exp_);
    __sb.Append(",silver_: ");
    __sb.Append(silver_);
    __sb.Append(",gold_: ");
    __sb.Append(gold_);
    __sb.Append(",soul_: ");
    __sb.Append(soul_);
    // The lists are appended through object.ToString, so the output names the list type instead of
    // listing each item.
    __sb.Append(",items_: ");
    __sb.Append((object)items_);
    __sb.Append(",servants_: ");
    __sb.Append((object)servants_);
    __sb.Append(",covenants_: ");
    __sb.Append((object)covenants_);
    __sb.Append(",events_str_: ");
    __sb.Append(events_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
