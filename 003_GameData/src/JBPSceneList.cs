/*
 * Wraps a list of SceneInfoCfgData so that it can travel as a single Thrift struct field, as
 * ActivityJBPData's scene_list does. Clone and Read both rebuild the list with new element
 * objects. Write emits the list as field 1 with element type Struct.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class JBPSceneList : TBase
{

  public List<SceneInfoCfgData> scene_list_ = new List<SceneInfoCfgData>();

  public JBPSceneList()
  {
  }

  public JBPSceneList(JBPSceneList src)
  {
    Clone(src);
  }

  public void Clone(JBPSceneList src)
  {
    // The list is cleared and then presized to the source count. An empty source leaves this list
    // empty with a capacity of 0.
    scene_list_.Clear();
    scene_list_.Capacity = src.scene_list_.Count;
    for(int _i574 = 0; _i574 < src.scene_list_.Count; ++_i574)
    {
      // Each element is a new object filled by its own Clone, so the two lists do not share
      // SceneInfoCfgData instances.
      SceneInfoCfgData _item575 = new SceneInfoCfgData();
      _item575.Clone(src.scene_list_[_i574]);
      scene_list_.Add(_item575);
    }
  }

  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.List) {
            {
              scene_list_.Clear();
              TList _list576 = iprot.ReadListBegin();
              // The capacity comes from the count in the list header, and each element then reads
              // its own nested struct.
              scene_list_.Capacity = _list576.Count;
              for(int _i577 = 0; _i577 < _list576.Count; ++_i577)
              {
                SceneInfoCfgData _elem578 = new SceneInfoCfgData();
                _elem578.Read(iprot);
                scene_list_.Add(_elem578);
              }
              iprot.ReadListEnd();
            }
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
    TStruct struc = new TStruct("JBPSceneList");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null list writes no field, which produces a struct containing only the stop marker.
    if (scene_list_ != null) {
      field.Name = "scene_list_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, scene_list_.Count));
        foreach (SceneInfoCfgData _iter579 in scene_list_)
        {
          _iter579.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("JBPSceneList(");
    __sb.Append("scene_list_: ");
    __sb.Append(scene_list_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
