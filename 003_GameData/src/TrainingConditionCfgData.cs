/*
 * Holds one training condition entry: a signed-byte position and two strings. These are copied
 * field by field and read from or written to a Thrift struct as fields 1 to 3. Write always sends
 * field 1 because pos_ is a value type, but sends each string only when it is non-null.
 */
using System.Text;

using Thrift.Protocol;

/* 修习后可得到的增益效果 */
public class TrainingConditionCfgData : TBase
{
  public sbyte pos_ = 0;
  public string condition_str_ = "";
  public string condition_desc_ = "";

  public TrainingConditionCfgData()
  {
  }

  public TrainingConditionCfgData(TrainingConditionCfgData src)
  {
    Clone(src);
  }


  /// <summary>
  /// string.Copy throws on null, so both strings in src must be set before cloning.
  /// </summary>
  public void Clone(TrainingConditionCfgData src)
  {
    pos_ = src.pos_;
    condition_str_ = string.Copy(src.condition_str_);
    condition_desc_ = string.Copy(src.condition_desc_);
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      var schemeField = iprot.ReadFieldBegin();
      if (schemeField.Type == TType.Stop) { 
				break;
      }
			
      switch (schemeField.ID)
      {
        // Field 1 is accepted only as a Byte. Any other type is skipped, and pos_ keeps its
        // previous value.
        case 1: 
					if (schemeField.Type == TType.Byte) {
					      pos_ = iprot.ReadByte();
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        case 2: 
					if (schemeField.Type == TType.String) {
					      condition_str_ = iprot.ReadString();
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        case 3: 
					if (schemeField.Type == TType.String) {
					      condition_desc_ = iprot.ReadString();
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        default: 
	        TProtocolUtil.Skip(iprot, schemeField.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    var struc = new TStruct("TrainingConditionCfgData");
    oprot.WriteStructBegin(struc);
    var field = new TField();
    // pos_ has no null check, so it is always written, even when it is 0.
    field.Name = "pos_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(pos_);
    oprot.WriteFieldEnd();
    if (condition_str_ != null) {
      field.Name = "condition_str_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(condition_str_);
      oprot.WriteFieldEnd();
    }
    // If a string is null its field is left out, and a reader of that data keeps its own default
    // for it.
    if (condition_desc_ != null) {
      field.Name = "condition_desc_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(condition_desc_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Strings are appended as they are; a null string adds nothing between the labels.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TrainingConditionCfgData(");
    __sb.Append("pos_: ");
    __sb.Append(pos_);
    __sb.Append(",condition_str_: ");
    __sb.Append(condition_str_);
    __sb.Append(",condition_desc_: ");
    __sb.Append(condition_desc_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
