/*
 * Keeps a map from int keys to strings, and copies it, reads it from a Thrift stream or writes it
 * to one as field 1 with I32 keys and string values. Clone and Read each fill the existing map in
 * place. Write and Read must agree on the field ID and on the key and value types for data to
 * round-trip.
 */
using System.Text;

using Thrift.Protocol;

/* 策划配置的头像信息 */
public class HeadResCfg : TBase
{
  public CoreSystem.Basis.Map<int,string> head_res_data_ = new CoreSystem.Basis.Map<int,string>(0);

  public HeadResCfg()
  {
  }

  public HeadResCfg(HeadResCfg src)
  {
    Clone(src);
  }


  /// <summary>
  /// string.Copy throws on a null value, so every value in src must be non-null for the copy to
  /// finish.
  /// </summary>
  public void Clone(HeadResCfg src)
  {
    {
      this.head_res_data_.Reset(src.head_res_data_.Count);
      var __enumerator13 = (src.head_res_data_).GetEnumerator();
      while (__enumerator13.MoveNext())
      {
        var _key0 = (int)0;
        var _value1 = "";
        _key0 = __enumerator13.Current.Key;
        _value1 = string.Copy(__enumerator13.Current.Value);
        head_res_data_[_key0] = _value1;
      }
    }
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
        case 1: 
					// Any other wire type for field 1 is skipped, and the map keeps its current
					// contents.
					if (schemeField.Type == TType.Map) {
					  {
					    head_res_data_.Clear();
					    var _map2 = iprot.ReadMapBegin();
					    head_res_data_.Reset(_map2.Count);
					    for(var _i3 = 0; _i3 < _map2.Count; ++_i3)
					    {
					      var _key4 = (int)0;
					      var _val5 = "";
					      // Each pair arrives as the key and then the value, the same order Write
					      // uses.
					      _key4 = iprot.ReadI32();
					      _val5 = iprot.ReadString();
					      head_res_data_[_key4] = _val5;
					    }
					    iprot.ReadMapEnd();
					  }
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
    var struc = new TStruct("HeadResCfg");
    oprot.WriteStructBegin(struc);
    var field = new TField();
    // A null map leaves field 1 out entirely; the Stop marker is still written, so the struct
    // stays well formed.
    if (head_res_data_ != null) {
      field.Name = "head_res_data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.String, head_res_data_.Count));
        var __enumerator6 = head_res_data_.GetEnumerator();
        while (__enumerator6.MoveNext())
        {
          oprot.WriteI32(__enumerator6.Current.Key);
          oprot.WriteString(__enumerator6.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("HeadResCfg(");
    __sb.Append("head_res_data_: ");
    // Casting to object makes the map format itself through its own ToString.
    __sb.Append((object)head_res_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
