/*
 * Carries one player's PvP reward values: five integers and a name, moved between objects and a
 * Thrift protocol. Clone copies each field, Read fills fields by field ID until the stop marker,
 * and Write emits them in ascending ID order. The IDs are 1, 2, 3, 5, 6 and 7, with no 4; a field
 * 4 in an incoming stream falls to the default branch and is skipped.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift;
using Thrift.Protocol;
public class PvpPlayerRewardInfo : TBase
{
  public int pvp_point_;
  public int total_damage_;
  public int silver_;
  public int gold_;
  public int duration_;
  /// <summary>
  /// Starts as the empty string; Write omits it when null.
  /// </summary>
  public string name_;
  public PvpPlayerRewardInfo() {
    this.pvp_point_ = 0;
    this.total_damage_ = 0;
    this.silver_ = 0;
    this.gold_ = 0;
    this.duration_ = 0;
    this.name_ = "";
  }
  public PvpPlayerRewardInfo(PvpPlayerRewardInfo src) {
    this.Clone(src);
  }
  /// <summary>
  /// string.Copy throws on a null argument, so src.name_ must be non-null here even though Write
  /// tolerates a null name_.
  /// </summary>
  public void Clone(PvpPlayerRewardInfo src) {
    this.pvp_point_ = src.pvp_point_;
    this.total_damage_ = src.total_damage_;
    this.silver_ = src.silver_;
    this.gold_ = src.gold_;
    this.duration_ = src.duration_;
    this.name_ = string.Copy(src.name_);
  }
  /// <summary>
  /// Each integer is accepted only when its header says I32, and name_ only as String. Mismatched
  /// and unknown fields are skipped, so the stream stays aligned. Fields absent from the stream
  /// keep their current values, for example 0 and "" on a freshly constructed object.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField __field = iprot.ReadFieldBegin();
      if (__field.Type == TType.Stop) { 
        break;
      }
      switch (__field.ID)
      {
        case 1:
          if (__field.Type == TType.I32) {
            this.pvp_point_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        case 2:
          if (__field.Type == TType.I32) {
            this.total_damage_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        case 3:
          if (__field.Type == TType.I32) {
            this.silver_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        // ID 5, not 4; it must stay 5 for gold_ to match what Write emits.
        case 5:
          if (__field.Type == TType.I32) {
            this.gold_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        case 6:
          if (__field.Type == TType.I32) {
            this.duration_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        case 7:
          if (__field.Type == TType.String) {
            this.name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        // Catches IDs outside 1, 2, 3, 5, 6 and 7, including 4.
        default:
          TProtocolUtil.Skip(iprot, __field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// The five integers are always written. Only name_ depends on being non-null, and if it is
  /// omitted a reader keeps its previous name_.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct __struct = new TStruct("PvpPlayerRewardInfo");
    oprot.WriteStructBegin(__struct);
    TField __field = new TField();
    __field.Name = "pvp_point_";
    __field.Type = TType.I32;
    __field.ID = 1;
    oprot.WriteFieldBegin(__field);
    oprot.WriteI32(this.pvp_point_);
    oprot.WriteFieldEnd();
    __field.Name = "total_damage_";
    __field.Type = TType.I32;
    __field.ID = 2;
    oprot.WriteFieldBegin(__field);
    oprot.WriteI32(this.total_damage_);
    oprot.WriteFieldEnd();
    __field.Name = "silver_";
    __field.Type = TType.I32;
    __field.ID = 3;
    oprot.WriteFieldBegin(__field);
    oprot.WriteI32(this.silver_);
    oprot.WriteFieldEnd();
    // Written as ID 5, the same number Read expects for gold_.
    __field.Name = "gold_";
    __field.Type = TType.I32;
    __field.ID = 5;
    oprot.WriteFieldBegin(__field);
    oprot.WriteI32(this.gold_);
    oprot.WriteFieldEnd();
    __field.Name = "duration_";
    __field.Type = TType.I32;
    __field.ID = 6;
    oprot.WriteFieldBegin(__field);
    oprot.WriteI32(this.duration_);
    oprot.WriteFieldEnd();
    if (this.name_ != null) {
      __field.Name = "name_";
      __field.Type = TType.String;
      __field.ID = 7;
      oprot.WriteFieldBegin(__field);
      oprot.WriteString(this.name_);
      oprot.WriteFieldEnd();
    }
    // Ends the struct so the reader's loop stops.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Produces, for a new object, PvpPlayerRewardInfo(pvp_point_: 0,total_damage_: 0,silver_:
  /// 0,gold_: 0,duration_: 0,name_: ).
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("PvpPlayerRewardInfo(");
    __sb.Append("pvp_point_: ");
    __sb.Append(this.pvp_point_);
    __sb.Append(",total_damage_: ");
    __sb.Append(this.total_damage_);
    __sb.Append(",silver_: ");
    __sb.Append(this.silver_);
    __sb.Append(",gold_: ");
    __sb.Append(this.gold_);
    __sb.Append(",duration_: ");
    __sb.Append(this.duration_);
    __sb.Append(",name_: ");
    __sb.Append(this.name_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
