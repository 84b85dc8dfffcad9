/// <summary>
/// Holds one record of two sbyte values and five strings and moves it to and from a Thrift protocol
/// stream. Read walks the incoming fields by numeric id until a Stop marker. It keeps only ids 1 to
/// 7 whose wire type matches and skips everything else. Write emits the same ids in ascending
/// order, and Clone makes a field-by-field copy. Read and Write must agree on each id and type, or
/// a value is skipped.
/// </summary>
public class EnhanceFighting : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {

  public sbyte enhance_type_ = 0;
  /// <summary>
  /// The strings start as empty strings rather than null, so a freshly built instance has all five
  /// written by Write and copied by Clone.
  /// </summary>
  public string type_name_ = "";
  public string title_ = "";
  public string describe_ = "";
  public sbyte target_type_ = 0;
  public string icon_path_ = "";
  public string tab_icon_path_ = "";

  public EnhanceFighting() {
  }

  public EnhanceFighting(EnhanceFighting src) {
    Clone(src);
  }

  /// <summary>
  /// The sbyte fields copy by value and each string goes through string.Copy, which throws
  /// ArgumentNullException when the source string is null.
  /// </summary>
  public void Clone(EnhanceFighting src)  {
    enhance_type_ = src.enhance_type_;
    type_name_ = string.Copy(src.type_name_);
    title_ = string.Copy(src.title_);
    describe_ = string.Copy(src.describe_);
    target_type_ = src.target_type_;
    icon_path_ = string.Copy(src.icon_path_);
    tab_icon_path_ = string.Copy(src.tab_icon_path_);
  }

  /// <summary>
  /// Fills this instance from the stream; fields that do not arrive keep whatever value they had,
  /// so reading into a reused instance can leave earlier values in place.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      // The Stop marker that Write places after the last field ends this loop.
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // Each case checks the wire type before reading; id 1 sent as a string, for example, is
          // skipped and enhance_type_ keeps its prior value.
          if (field.Type == Thrift.Protocol.TType.Byte) {
            enhance_type_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.String) {
            type_name_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.String) {
            title_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.String) {
            describe_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            target_type_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == Thrift.Protocol.TType.String) {
            icon_path_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == Thrift.Protocol.TType.String) {
            tab_icon_path_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Ids outside 1 to 7 are skipped whole, so a stream with extra fields still reads.
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes ids 1 and 5 on every call and each string only when it is not null; with title_ set to
  /// null it writes ids 1, 2, 4, 5, 6 and 7, and a reader keeps its own title_.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EnhanceFighting");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "enhance_type_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(enhance_type_);
    oprot.WriteFieldEnd();
    if (type_name_ != null) {
      field.Name = "type_name_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(type_name_);
      oprot.WriteFieldEnd();
    }
    if (title_ != null) {
      field.Name = "title_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(title_);
      oprot.WriteFieldEnd();
    }
    if (describe_ != null) {
      field.Name = "describe_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(describe_);
      oprot.WriteFieldEnd();
    }
    field.Name = "target_type_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(target_type_);
    oprot.WriteFieldEnd();
    if (icon_path_ != null) {
      field.Name = "icon_path_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(icon_path_);
      oprot.WriteFieldEnd();
    }
    if (tab_icon_path_ != null) {
      field.Name = "tab_icon_path_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(tab_icon_path_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// A null string appends nothing, so its label runs straight into the next comma.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("EnhanceFighting(");
    __sb.Append("enhance_type_: ");
    __sb.Append(enhance_type_);
    __sb.Append(",type_name_: ");
    __sb.Append(type_name_);
    __sb.Append(",title_: ");
    __sb.Append(title_);
    __sb.Append(",describe_: ");
    __sb.Append(describe_);
    __sb.Append(",target_type_: ");
    __sb.Append(target_type_);
    __sb.Append(",icon_path_: ");
    __sb.Append(icon_path_);
    __sb.Append(",tab_icon_path_: ");
    __sb.Append(tab_icon_path_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
