using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


#if !SILVERLIGHT
[Serializable]
#endif
public class TerrainGetRandWayRequest : TBase
{

    /// <summary>
    /// 寻路的场景号
    /// </summary>
    public int scene_id_ = 0;

    public int scene_no_ = 0;

    /// <summary>
    /// 寻路的生物ID
    /// </summary>
    public long creature_id_ = 0;

    public Coodinate2D begin_pos_ = new Coodinate2D();

    /// <summary>
    /// 中心点
    /// </summary>
    public Coodinate2D center_pos_ = new Coodinate2D();

    /// <summary>
    /// 半径
    /// </summary>
    public int radius_ = 0;

    public TerrainGetRandWayRequest() {
        scene_id_ = 0;
        scene_no_ = 0;
        creature_id_ = (long)0;
        begin_pos_ = new Coodinate2D();
        center_pos_ = new Coodinate2D();
        radius_ = 0;
    }

    public TerrainGetRandWayRequest(TerrainGetRandWayRequest src) : this() {
        this.Clone(src);
    }

    public void Clone (TerrainGetRandWayRequest src)
    {
        this.scene_id_ = src.scene_id_;
        this.scene_no_ = src.scene_no_;
        this.creature_id_ = src.creature_id_;
        this.begin_pos_.Clone(src.begin_pos_);
        this.center_pos_.Clone(src.center_pos_);
        this.radius_ = src.radius_;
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
                    if (field.Type == TType.I32) {
                        {
                            scene_no_ = iprot.ReadI32();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I64) {
                        {
                            creature_id_ = iprot.ReadI64();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Struct) {
                        {
                            begin_pos_.Read(iprot);
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Struct) {
                        {
                            center_pos_.Read(iprot);
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32) {
                        {
                            radius_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("TerrainGetRandWayRequest");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "scene_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(scene_id_);
        oprot.WriteFieldEnd();
        field.Name = "scene_no_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(scene_no_);
        oprot.WriteFieldEnd();
        field.Name = "creature_id_";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(creature_id_);
        oprot.WriteFieldEnd();
        if (begin_pos_ != null) {
            field.Name = "begin_pos_";
            field.Type = TType.Struct;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            begin_pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (center_pos_ != null) {
            field.Name = "center_pos_";
            field.Type = TType.Struct;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            center_pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "radius_";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(radius_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString() {
        StringBuilder __sb = new StringBuilder("TerrainGetRandWayRequest(");
        __sb.Append("scene_id_: ");
        __sb.Append(scene_id_);
        __sb.Append(",scene_no_: ");
        __sb.Append(scene_no_);
        __sb.Append(",creature_id_: ");
        __sb.Append(creature_id_);
        __sb.Append(",begin_pos_: ");
        __sb.Append(begin_pos_== null ? "<null>" : begin_pos_.ToString());
        __sb.Append(",center_pos_: ");
        __sb.Append(center_pos_== null ? "<null>" : center_pos_.ToString());
        __sb.Append(",radius_: ");
        __sb.Append(radius_);
        __sb.Append(")");
        return __sb.ToString();
    }
}
