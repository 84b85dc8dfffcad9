/*
 * Describes panel guides. PanelGuideData pairs a name with an ordered list of GuideStepData, and
 * PanelGuideCfgData maps int keys to those entries. Each class deep-copies through Clone, reads
 * itself from a Thrift protocol field by field and writes the same fields back. PanelGuideCfgData
 * hands each value to PanelGuideData.Read or Write, which passes each step on to GuideStepData.
 * Field IDs and wire types in Read must match those in Write for data to round-trip.
 */
using System.Text;

using Thrift.Protocol;

/* 面板引导的每一步信息 */
public class PanelGuideData : TBase
{
  /// <summary>
  /// Wire field 1; it starts as an empty string rather than null, so Write sends it unless
  /// something sets it to null.
  /// </summary>
  public string name_ = "";
  /// <summary>
  /// Wire field 2; steps keep the order they were read in, which is the order Write sends them
  /// back.
  /// </summary>
  public System.Collections.Generic.List<GuideStepData> step_list_ = new System.Collections.Generic.List<GuideStepData>();

  public PanelGuideData()
  {
  }

  public PanelGuideData(PanelGuideData src)
  {
    Clone(src);
  }


  /// <summary>
  /// name_ is copied first, then the step list is cleared and refilled with new GuideStepData
  /// clones. string.Copy throws if src.name_ is null.
  /// </summary>
  public void Clone(PanelGuideData src)
  {
    name_ = string.Copy(src.name_);
    {
      step_list_.Clear();
      step_list_.Capacity = (src.step_list_).Count;
      for (int _idx0 = 0; _idx0 < (src.step_list_).Count; ++_idx0) {
        var _elem1 = new GuideStepData();
        _elem1.Clone((src.step_list_)[_idx0]);
        step_list_.Add(_elem1);
      }
    }
  }

  /// <summary>
  /// Unknown field IDs, and known IDs with an unexpected wire type, are skipped; a field absent
  /// from the stream keeps its current value.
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
					if (schemeField.Type == TType.String) {
					      name_ = iprot.ReadString();
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        case 2: 
					if (schemeField.Type == TType.List) {
					  {
					    // Clearing first means that if field 2 appears twice in one stream, only
					    // the last list read is kept.
					    step_list_.Clear();
					    var _list2 = iprot.ReadListBegin();
					    // Setting Capacity to the declared count avoids regrowth while the steps
					    // are added.
					    step_list_.Capacity = _list2.Count;
					    for(var _i3 = 0; _i3 < _list2.Count; ++_i3)
					    {
					      var _elem4 = new GuideStepData();
					      _elem4.Read(iprot);
					      step_list_.Add(_elem4);
					    }
					    iprot.ReadListEnd();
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
    var struc = new TStruct("PanelGuideData");
    oprot.WriteStructBegin(struc);
    var field = new TField();
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    // Each reference field is written only when non-null, so a null list is sent as absent rather
    // than as an empty list.
    if (step_list_ != null) {
      field.Name = "step_list_";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, step_list_.Count));
        for(int _idx5 = 0; _idx5 < step_list_.Count; ++_idx5)
        {
          step_list_[_idx5].Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("PanelGuideData(");
    __sb.Append("name_: ");
    __sb.Append(name_);
    __sb.Append(",step_list_: ");
    // The cast sends the List to StringBuilder.Append(object), which uses List's own ToString;
    // that gives the type name, not the steps.
    __sb.Append((object)step_list_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/*
 面板的引导数据
 */
public class PanelGuideCfgData : TBase
{
  /// <summary>
  /// Keyed by int; after Clone each value is its own PanelGuideData, not shared with the source
  /// object.
  /// </summary>
  public CoreSystem.Basis.Map<int,PanelGuideData> panel_guide_map_ = new CoreSystem.Basis.Map<int,PanelGuideData>(0);

  public PanelGuideCfgData()
  {
  }

  public PanelGuideCfgData(PanelGuideCfgData src)
  {
    Clone(src);
  }


  /// <summary>
  /// Each value is a new PanelGuideData filled by its own Clone, so the name and the step list are
  /// deep-copied as well.
  /// </summary>
  public void Clone(PanelGuideCfgData src)
  {
    {
      this.panel_guide_map_.Reset(src.panel_guide_map_.Count);
      var __enumerator6 = (src.panel_guide_map_).GetEnumerator();
      while (__enumerator6.MoveNext())
      {
        var _key0 = (int)0;
        var _value1 = new PanelGuideData();
        _key0 = __enumerator6.Current.Key;
        {
          _value1.Clone(__enumerator6.Current.Value);
        }
        panel_guide_map_[_key0] = _value1;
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
					if (schemeField.Type == TType.Map) {
					  {
					    panel_guide_map_.Clear();
					    var _map7 = iprot.ReadMapBegin();
					    panel_guide_map_.Reset(_map7.Count);
					    for(var _i8 = 0; _i8 < _map7.Count; ++_i8)
					    {
					      var _key9 = (int)0;
					      var _val10 = new PanelGuideData();
					      // The key is read before the struct body because Write sends them in
					      // that order.
					      _key9 = iprot.ReadI32();
					      {
					        _val10.Read(iprot);
					      }
					      panel_guide_map_[_key9] = _val10;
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
    var struc = new TStruct("PanelGuideCfgData");
    oprot.WriteStructBegin(struc);
    var field = new TField();
    if (panel_guide_map_ != null) {
      field.Name = "panel_guide_map_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header declares I32 keys, Struct values and the entry count, and the loop must write
        // exactly that many pairs.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, panel_guide_map_.Count));
        var __enumerator11 = panel_guide_map_.GetEnumerator();
        while (__enumerator11.MoveNext())
        {
          oprot.WriteI32(__enumerator11.Current.Key);
          __enumerator11.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("PanelGuideCfgData(");
    __sb.Append("panel_guide_map_: ");
    __sb.Append((object)panel_guide_map_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
