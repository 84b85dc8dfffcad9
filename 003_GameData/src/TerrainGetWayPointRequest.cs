using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


#if !SILVERLIGHT
[Serializable]
#endif
public class TerrainGetWayPointRequest : TBase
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

    public Coodinate2D curr_pos_ = new Coodinate2D();

    /// <summary>
    /// 目标点
    /// </summary>
    public Coodinate2D dest_pos_ = new Coodinate2D();

    /// <summary>
    /// 距离目标多远
    /// </summary>
    public int distance_from_dest_ = 0;

    public TerrainGetWayPointRequest() {
        scene_id_ = 0;
        scene_no_ = 0;
        creature_id_ = (long)0;
        curr_pos_ = new Coodinate2D();
        dest_pos_ = new Coodinate2D();
        distance_from_dest_ = 0;
    }

    public TerrainGetWayPointRequest(TerrainGetWayPointRequest src) : this() {
        this.Clone(src);
    }

    public void Clone (TerrainGetWayPointRequest src)
    {
        this.scene_id_ = src.scene_id_;
        this.scene_no_ = src.scene_no_;
        this.creature_id_ = src.creature_id_;
        this.curr_pos_.Clone(src.curr_pos_);
        this.dest_pos_.Clone(src.dest_pos_);
        this.distance_from_dest_ = src.distance_from_dest_;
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
                            curr_pos_.Read(iprot);
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Struct) {
                        {
                            dest_pos_.Read(iprot);
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32) {
                        {
                            distance_from_dest_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("TerrainGetWayPointRequest");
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
        if (curr_pos_ != null) {
            field.Name = "curr_pos_";
            field.Type = TType.Struct;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            curr_pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (dest_pos_ != null) {
            field.Name = "dest_pos_";
            field.Type = TType.Struct;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            dest_pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "distance_from_dest_";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(distance_from_dest_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString() {
        StringBuilder __sb = new StringBuilder("TerrainGetWayPointRequest(");
        __sb.Append("scene_id_: ");
        __sb.Append(scene_id_);
        __sb.Append(",scene_no_: ");
        __sb.Append(scene_no_);
        __sb.Append(",creature_id_: ");
        __sb.Append(creature_id_);
        __sb.Append(",curr_pos_: ");
        __sb.Append(curr_pos_== null ? "<null>" : curr_pos_.ToString());
        __sb.Append(",dest_pos_: ");
        __sb.Append(dest_pos_== null ? "<null>" : dest_pos_.ToString());
        __sb.Append(",distance_from_dest_: ");
        __sb.Append(distance_from_dest_);
        __sb.Append(")");
        return __sb.ToString();
    }
}
