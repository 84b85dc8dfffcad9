/*
 * Carries a player id, a scene id, a full data block and a boolean result, and reads and writes
 * them through Thrift as fields 1 to 4. Read fills hegemony_data_ in place through that object's
 * own Read. Clone likewise copies into the existing object, so the instance created by the
 * initializer is reused, not replaced. Write always emits the three value fields, and emits field
 * 3 only while hegemony_data_ is not null.
 */
using System;
using System.Text;
using Thrift.Protocol;

//数据更新
public class MiscHegemonyDataSync : TBase
{
  public long player_id_;
  public int scene_id_;
  /// <summary>
  /// Read and Clone never reassign this reference; both call into this same instance.
  /// </summary>
  public HegemonyFullData hegemony_data_ = new HegemonyFullData();
  public bool op_ret_;

  public MiscHegemonyDataSync()
  {
    this.player_id_ = 0L;
    this.scene_id_ = 0;
    // hegemony_data_ is set by its initializer, so only the value fields need defaults here.
    this.op_ret_ = false;
  }

  public MiscHegemonyDataSync(MiscHegemonyDataSync src)
  {
    this.Clone(src);
  }

  public void Clone(MiscHegemonyDataSync src)
  {
    this.player_id_ = src.player_id_;
    this.scene_id_ = src.scene_id_;
    this.hegemony_data_.Clone(src.hegemony_data_);
    this.op_ret_ = src.op_ret_;
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64)
          {
            this.player_id_ = iprot.ReadI64();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 2:
          if (field.Type == TType.I32)
          {
            this.scene_id_ = iprot.ReadI32();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 3:
          if (field.Type == TType.Struct)
          {
            // Decoding of the nested struct is handed to HegemonyFullData.Read; afterwards this
            // loop resumes with the next field of the outer struct.
            this.hegemony_data_.Read(iprot);
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 4:
          if (field.Type == TType.Bool)
          {
            this.op_ret_ = iprot.ReadBool();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot)
  {
    TStruct structure = new TStruct(nameof (MiscHegemonyDataSync));
    oprot.WriteStructBegin(structure);
    TField tfield = new TField();
    tfield.Name = "player_id_";
    tfield.Type = TType.I64;
    tfield.ID = (short) 1;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteI64(this.player_id_);
    oprot.WriteFieldEnd();
    tfield.Name = "scene_id_";
    tfield.Type = TType.I32;
    tfield.ID = (short) 2;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteI32(this.scene_id_);
    oprot.WriteFieldEnd();
    // When hegemony_data_ is null, field 3 is left out, and a reader then keeps its own current
    // hegemony_data_.
    if (this.hegemony_data_ != null)
    {
      tfield.Name = "hegemony_data_";
      tfield.Type = TType.Struct;
      tfield.ID = (short) 3;
      oprot.WriteFieldBegin(tfield);
      this.hegemony_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    tfield.Name = "op_ret_";
    tfield.Type = TType.Bool;
    tfield.ID = (short) 4;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteBool(this.op_ret_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("MiscHegemonyDataSync(");
    stringBuilder.Append("player_id_: ");
    stringBuilder.Append(this.player_id_);
    stringBuilder.Append(",scene_id_: ");
    stringBuilder.Append(this.scene_id_);
    stringBuilder.Append(",hegemony_data_: ");
    stringBuilder.Append(this.hegemony_data_ == null ? "<null>" : this.hegemony_data_.ToString());
    stringBuilder.Append(",op_ret_: ");
    // Append(bool) writes True or False.
    stringBuilder.Append(this.op_ret_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
