/*
 * Holds a map from a signed-byte key to a list of GuideData entries, and moves it between memory
 * and a Thrift protocol stream. Clone builds a deep copy by cloning each list element. Read fills
 * the map from field 1 of a struct, and Write sends the same field back under ID 1. The two must
 * stay in step on that ID and on the byte-key, list-of-struct shape.
 */
using System.Text;

using Thrift.Protocol;

/// <summary>
/// 新手引导配置Data
/// </summary>
public class GuideCfgData : TBase
{

  /// <summary>
  /// Starts empty; Read and Clone both fill this instance rather than assigning a new map.
  /// </summary>
  public CoreSystem.Basis.Map<sbyte,System.Collections.Generic.List<GuideData>> guide_map_ = new CoreSystem.Basis.Map<sbyte,System.Collections.Generic.List<GuideData>>(0);

  public GuideCfgData()
  {
  }

  public GuideCfgData(GuideCfgData src)
  {
    Clone(src);
  }


  /// <summary>
  /// Each list is rebuilt with fresh GuideData objects, so changes to the copy never reach the
  /// lists or elements held by src.
  /// </summary>
  public void Clone(GuideCfgData src)
  {
    {
      this.guide_map_.Reset(src.guide_map_.Count);
      var __enumerator2 = (src.guide_map_).GetEnumerator();
      while (__enumerator2.MoveNext())
      {
        var _key0 = (sbyte)0;
        var _value1 = new System.Collections.Generic.List<GuideData>();
        _key0 = __enumerator2.Current.Key;
        {
          _value1.Clear();
          // Presizing to the source count lets the following Adds run without the list regrowing.
          _value1.Capacity = (__enumerator2.Current.Value).Count;
          for (int _idx3 = 0; _idx3 < (__enumerator2.Current.Value).Count; ++_idx3) {
            var _elem4 = new GuideData();
            _elem4.Clone((__enumerator2.Current.Value)[_idx3]);
            _value1.Add(_elem4);
          }
        }
        guide_map_[_key0] = _value1;
      }
    }
  }

  /// <summary>
  /// Reads fields until the Stop marker. A field with another ID, or field 1 with a type other than
  /// Map, is skipped whole so the stream stays aligned.
  /// </summary>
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
					if (schemeField.Type == TType.Map) {
					  {
					    guide_map_.Clear();
					    var _map5 = iprot.ReadMapBegin();
					    guide_map_.Reset(_map5.Count);
					    for(var _i6 = 0; _i6 < _map5.Count; ++_i6)
					    {
					      var _key7 = (sbyte)0;
					      var _val8 = new System.Collections.Generic.List<GuideData>();
					      // Every entry is read as the key and then the list, the order Write
					      // sends them.
					      _key7 = iprot.ReadByte();
					      {
					        _val8.Clear();
					        var _list9 = iprot.ReadListBegin();
					        _val8.Capacity = _list9.Count;
					        for(var _i10 = 0; _i10 < _list9.Count; ++_i10)
					        {
					          var _elem11 = new GuideData();
					          _elem11.Read(iprot);
					          _val8.Add(_elem11);
					        }
					        iprot.ReadListEnd();
					      }
					      guide_map_[_key7] = _val8;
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
    var struc = new TStruct("GuideCfgData");
    oprot.WriteStructBegin(struc);
    var field = new TField();
    // A null map sends no field 1 at all, and a reader of such data keeps whatever its map already
    // held.
    if (guide_map_ != null) {
      field.Name = "guide_map_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header count must equal the number of pairs written below, since Read loops exactly
        // that many times.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, guide_map_.Count));
        var __enumerator12 = guide_map_.GetEnumerator();
        while (__enumerator12.MoveNext())
        {
          oprot.WriteByte(__enumerator12.Current.Key);
          {
            oprot.WriteListBegin(new TList(TType.Struct, (__enumerator12.Current.Value).Count));
            for(int _idx13 = 0; _idx13 < (__enumerator12.Current.Value).Count; ++_idx13)
            {
              ((__enumerator12.Current.Value)[_idx13]).Write(oprot);
            }
            oprot.WriteListEnd();
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("GuideCfgData(");
    __sb.Append("guide_map_: ");
    __sb.Append((object)guide_map_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
