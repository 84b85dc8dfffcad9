/// <summary>
/// Carries one record for a creature's changed values across a Thrift protocol: a nested
/// BaseObjectInfo, a 64-bit player_id, and the atk_, def_, hit_ and max_hp_ numbers. Write puts
/// these under field IDs 1, 2, 4, 5, 6 and 7, and Read switches on the same IDs, so any renumbering
/// must change both methods together. Read only overwrites the fields it finds with the expected
/// wire type. Anything absent or mistyped keeps the value the instance already held. Clone and the
/// copy constructor copy every field, and info_ is filled through its own Clone rather than shared
/// with the source.
/// </summary>
public class MiscCreatureADHChange : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public BaseObjectInfo info_ = new BaseObjectInfo();

  public long player_id = 0;

  public int atk_ = 0;

  public int def_ = 0;

  public short hit_ = 0;

  public int max_hp_ = 0;

  public MiscCreatureADHChange() {
  }

  public MiscCreatureADHChange(MiscCreatureADHChange src) {
    Clone(src);
  }

  /// <summary>
  /// Copies into the existing info_ object, so info_ must be non-null on this instance. A null src
  /// throws NullReferenceException at the first dereference.
  /// </summary>
  public void Clone(MiscCreatureADHChange src) {
    info_.Clone(src.info_);
    player_id = src.player_id;
    atk_ = src.atk_;
    def_ = src.def_;
    hit_ = src.hit_;
    max_hp_ = src.max_hp_;
  }

  public virtual void Read (Thrift.Protocol.TProtocol iprot)
  {
    Thrift.Protocol.TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // The Stop marker is the loop's only exit; it ends the struct.
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.Struct) {
            info_.Read(iprot);
          } else { 
            // A known ID that arrives with the wrong wire type is skipped, not read, so the field
            // keeps its current value instead of failing.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // No case handles ID 3. A field with that ID falls to default and is skipped, so the
        // numbering goes 1, 2, 4 to 7.
        case 4:
          if (field.Type == Thrift.Protocol.TType.I32) {
            atk_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.I32) {
            def_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == Thrift.Protocol.TType.I16) {
            hit_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == Thrift.Protocol.TType.I32) {
            max_hp_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscCreatureADHChange");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // The nested struct is written only when non-null. If it is left out, a reader's info_ keeps
    // whatever it already held.
    if (info_ != null) {
      field.Name = "info_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // The scalar fields have no null check and are always written, zeros included. For example,
    // atk_ = 0 still goes out as an I32 field with ID 4.
    field.Name = "player_id";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id);
      oprot.WriteFieldEnd();
    field.Name = "atk_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(atk_);
      oprot.WriteFieldEnd();
    field.Name = "def_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(def_);
      oprot.WriteFieldEnd();
    field.Name = "hit_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(hit_);
      oprot.WriteFieldEnd();
    field.Name = "max_hp_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(max_hp_);
      oprot.WriteFieldEnd();
    // The stop marker has to come before WriteStructEnd, because it is what ends the field loop in
    // Read on the other side.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscCreatureADHChange(");
    __sb.Append("info_: ");
    // A null info_ prints as "<null>" instead of throwing.
    __sb.Append(info_== null ? "<null>" : info_.ToString());
    __sb.Append(",player_id: ");
    __sb.Append(player_id);
    __sb.Append(",atk_: ");
    __sb.Append(atk_);
    __sb.Append(",def_: ");
    __sb.Append(def_);
    __sb.Append(",hit_: ");
    __sb.Append(hit_);
    __sb.Append(",max_hp_: ");
    __sb.Append(max_hp_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
