/// <summary>
/// Holds a single entry: an int id plus four strings for title text, info text, a picture path and
/// an event string. It maps the entry to a Thrift struct with IDs 1 to 5. Read assigns each field
/// only when its ID and wire type match. Write always emits the id and emits each string only when
/// it is non-null. Clone copies all five fields into this instance. There are no collections or
/// nested structs, so each field takes a single protocol call to read or write.
/// </summary>
public class FuncEnableDataCfg : Thrift.Protocol.TBase
{
  public int func_id_ = 0;
  /// <summary>
  /// Strings start empty instead of null, so a fresh instance writes all five fields and can serve
  /// as a Clone source without error.
  /// </summary>
  public string title_text_ = "";
  public string info_text_ = "";
  public string pic_path_ = "";
  public string event_ = "";
  
  public FuncEnableDataCfg() {
  }
  
  public FuncEnableDataCfg(FuncEnableDataCfg src) {
    Clone(src);
  }
  
  /// <summary>
  /// string.Copy throws ArgumentNullException on a null argument, so each string in src must be
  /// non-null. The id is copied by value.
  /// </summary>
  public void Clone(FuncEnableDataCfg src)
  {
    func_id_ = src.func_id_;
    title_text_ = string.Copy(src.title_text_);
    info_text_ = string.Copy(src.info_text_);
    pic_path_ = string.Copy(src.pic_path_);
    event_ = string.Copy(src.event_);
  }
  
  /// <summary>
  /// A field missing from the stream leaves its current value, so a reused instance may end up
  /// mixing new data with earlier data.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // Example: if field 1 arrives as String instead of I32, the else branch skips the
          // string's bytes and leaves func_id_ unchanged.
          if (field.Type == Thrift.Protocol.TType.I32) {
            func_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.String) {
            title_text_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.String) {
            info_text_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.String) {
            pic_path_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.String) {
            event_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs, such as a field 6, are skipped so that the remaining fields still parse.
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }
  
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FuncEnableDataCfg");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "func_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(func_id_);
    oprot.WriteFieldEnd();
    // A null string omits its field entirely rather than writing an empty value. The reader then
    // keeps its own current value for that ID.
    if (title_text_ != null) {
      field.Name = "title_text_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(title_text_);
      oprot.WriteFieldEnd();
    }
    if (info_text_ != null) {
      field.Name = "info_text_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(info_text_);
      oprot.WriteFieldEnd();
    }
    if (pic_path_ != null) {
      field.Name = "pic_path_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(pic_path_);
      oprot.WriteFieldEnd();
    }
    if (event_ != null) {
      field.Name = "event_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(event_);
      oprot.WriteFieldEnd();
    }
    // The stop marker ends the struct, and Read's loop breaks when it reaches it.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
  
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("FuncEnableDataCfg(");
    __sb.Append("func_id_: ");
    __sb.Append(func_id_);
    __sb.Append(",title_text_: ");
    __sb.Append(title_text_);
    __sb.Append(",info_text_: ");
    __sb.Append(info_text_);
    __sb.Append(",pic_path_: ");
    __sb.Append(pic_path_);
    __sb.Append(",event_: ");
    __sb.Append(event_);
    __sb.Append(")");
    return __sb.ToString();
  }
  
}
