using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


#if !SILVERLIGHT
[Serializable]
#endif
public class TerrainGetWayPointRespone : TBase
{
    /// <summary>
    /// 寻路的场景号
    /// </summary>
    public int scene_id_ = 0;

    /// <summary>
    /// 寻路的生物ID
    /// </summary>
    public long creature_id_ = 0;

    /// <summary>
    /// 寻路的路径
    /// </summary>
    public List<Coodinate2D> way_points_ = new List<Coodinate2D>();

    public TerrainGetWayPointRespone() {
        scene_id_ = 0;
        creature_id_ = (long)0;
        way_points_ = new List<Coodinate2D>();
    }

    public TerrainGetWayPointRespone(TerrainGetWayPointRespone src) : this() {
        this.Clone(src);
    }

    public void Clone (TerrainGetWayPointRespone src)
    {
        this.scene_id_ = src.scene_id_;
        this.creature_id_ = src.creature_id_;
        this.way_points_.Clear();
        this.way_points_.Capacity = src.way_points_.Count;
        for(int _i13 = 0; _i13 < src.way_points_.Count; ++_i13)
        {
            Coodinate2D _item14;
            _item14 = new Coodinate2D();
            _item14.Clone(src.way_points_[_i13]);
            this.way_points_.Add(_item14);
        }
    }
    
    public virtual void Read (TProtocol iprot)
    {

        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            { 
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32) {
                        {
                            scene_id_ = iprot.ReadI32();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I64) {
                        {
                            creature_id_ = iprot.ReadI64();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.List) {
                        {
                            way_points_.Clear();
                            TList _list15 = iprot.ReadListBegin();
                            this.way_points_.Capacity = _list15.Count;
                            for ( int _i16 = 0; _i16 < _list15.Count; ++_i16)
                            {
                                Coodinate2D _elem17;
                                _elem17 = new Coodinate2D();
                                _elem17.Read(iprot);
                                way_points_.Add(_elem17);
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
        TStruct struc = new TStruct("TerrainGetWayPointRespone");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "scene_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(scene_id_);
        oprot.WriteFieldEnd();
        field.Name = "creature_id_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(creature_id_);
        oprot.WriteFieldEnd();
        if (way_points_ != null) {
            field.Name = "way_points_";
            field.Type = TType.List;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteListBegin(new TList(TType.Struct, way_points_.Count));
                foreach (Coodinate2D _iter18 in way_points_)
                {
                    _iter18.Write(oprot);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString() {
        StringBuilder __sb = new StringBuilder("TerrainGetWayPointRespone(");
        __sb.Append("scene_id_: ");
        __sb.Append(scene_id_);
        __sb.Append(",creature_id_: ");
        __sb.Append(creature_id_);
        __sb.Append(",way_points_: ");
        __sb.Append(way_points_);
        __sb.Append(")");
        return __sb.ToString();
    }
}
