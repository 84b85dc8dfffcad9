/*
 * Turns local movement and buff callbacks into scene-operation messages for the game server. Each
 * handler takes a pooled operation object and fills it from the creature's data and the callback
 * arguments. It serializes the operation with the Thrift binary protocol into a shared static
 * buffer, then wraps those bytes in a pooled MsgSceneOperationCG stamped with the local player's
 * scene and id. It sends the message and returns both objects to their pools. Buff handlers first
 * serialize the EventDataList into a second static buffer and embed those bytes in the operation
 * before the operation itself is written.
 */
using UnityEngine;
using Thrift.Protocol;
using Thrift.Transport;
using GameCommon;
using GameCommon.Pool;
using UserInterface;
using GameData.DataDefs;
using GameData.NetMsgDef;
using GameData.DataDefs.DefsHelper;
using GameObj;
using GameObj.Interfaces;

namespace GameWorld.Scene {
    //################## World->Scene->OpearationManager ##################
    public class LocalOperationMgrSafeScene :
        IMoveListenner,
        IBuffListenner {

        /// <summary>
        /// Holds the serialized operation for whichever handler is running. It is static, so all
        /// instances and handlers share it, and each handler resets it before writing. Two handlers
        /// must therefore never write to it at the same time, or their bytes would mix.
        /// </summary>
        static TMemoryBufferEx serBuffIn = new TMemoryBufferEx(32 * 1024);
        static TBinaryProtocol protocolIn = new TBinaryProtocol(serBuffIn);

        /// <summary>
        /// Holds only the serialized EventDataList of a buff callback. It is separate from
        /// serBuffIn because the event bytes must be finished and placed inside the operation
        /// before the operation is written to serBuffIn.
        /// </summary>
        static TMemoryBufferEx serBuffInEvents = new TMemoryBufferEx(16 * 1024);
        static TBinaryProtocol protocolInEvents = new TBinaryProtocol(serBuffInEvents);

        public LocalOperationMgrSafeScene() {
        }

        #region 监听

        /// <summary>
        /// 动作完成
        /// </summary>
        public void OnMoveComplete() {
        }

        /// <summary>
        /// 动作取消
        /// </summary>
        public void OnMoveCancel(Creature creature, Vector3 nowPos) {
        }

        /// <summary>
        /// 角色移动无法到达
        /// </summary>
        public void OnMoveCannotArrive() {
        }

        /// <summary>
        /// 位置变化
        /// </summary>
        public void OnPosChange(Creature creature) {
        }

        /// <summary>
        /// 请求移动
        /// </summary>
        public void OnRequestMove(Creature creature, float speed, Vector3 targetPos, float stopDistance) {
            // The message header takes its scene id and player id from the local player. The
            // operation body carries the data of the creature passed in.
            Player t = World.Instance.RealLocalPlayer;

            // Operations are pooled per operation-type key. The same key must be passed to Free
            // afterwards so the object returns to the matching pool.
            OperationMove o = SceneOperationPool.Instance.Get<OperationMove>((int)SceneOperationTypes.MOVE);
            o.creature_.Clone(creature.CreatureData);
            o.speed_ = speed;
            o.stop_distance_ = stopDistance;
            // Copies the target Vector3 into the operation's coordinate field rather than
            // assigning a Unity type to the Thrift struct.
            Coodinate3DHelper.Set(o.dest_pos_, targetPos);

            // Clears whatever the previous call left, so the buffer holds only this operation's
            // bytes after Write.
            serBuffIn.Reset();
            o.Write(protocolIn);

            MsgSceneOperationCG goo = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            goo.body_.scene_id_ = t.CreatureData.scene_id_;
            goo.body_.player_id_ = t.CreatureData.id_;
            goo.body_.op_type_ = (int)SceneOperationTypes.MOVE;
            // Loads the message payload from serBuffIn after the write has finished, so the
            // payload is exactly this MOVE operation's serialized form.
            goo.body_.op_data_.Reset(serBuffIn);
            GameServer.Instance.Send(goo);

            // Both pooled objects are released only after Send. Once freed they may be handed to
            // the next caller, so neither may be used again here.
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.MOVE, o);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, goo);
        }

        /// <summary>
        /// Same sequence as OnRequestMove. The only difference is the MOVE_FORWARD type, used both
        /// for the pool key and for op_type_, which tells the receiver how to decode op_data_.
        /// </summary>
        public void OnRequestMoveForward(Creature creature, float speed, Vector3 targetPos, float stopDistance) {
            Player t = World.Instance.RealLocalPlayer;

            OperationMoveForward o = SceneOperationPool.Instance.Get<OperationMoveForward>((int)SceneOperationTypes.MOVE_FORWARD);
            o.creature_.Clone(creature.CreatureData);
            o.speed_ = speed;
            o.stop_distance_ = stopDistance;
            Coodinate3DHelper.Set(o.dest_pos_, targetPos);

            serBuffIn.Reset();
            o.Write(protocolIn);

            MsgSceneOperationCG goo = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            goo.body_.scene_id_ = t.CreatureData.scene_id_;
            goo.body_.player_id_ = t.CreatureData.id_;
            goo.body_.op_type_ = (int)SceneOperationTypes.MOVE_FORWARD;
            goo.body_.op_data_.Reset(serBuffIn);
            GameServer.Instance.Send(goo);

            SceneOperationPool.Instance.Free((int)SceneOperationTypes.MOVE_FORWARD, o);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, goo);
        }

        /// <summary>
        /// Besides the creature and buff id, an attach operation also records who added the buff,
        /// its level and the number of layers attached.
        /// </summary>
        public void OnBuffAttach(Creature creature, BaseObjectInfo adder, short classId, int curLevel, int layerCount, EventDataList eventDataLst) {
            Player t = World.Instance.RealLocalPlayer;

            OperationBuffAttach o = SceneOperationPool.Instance.Get<OperationBuffAttach>((int)SceneOperationTypes.BUFF_ATTACHE);
            o.creature_.Clone(creature.CreatureData);
            o.adder_.Clone(adder);
            o.buff_id_ = classId;
            o.level_ = curLevel;
            o.attach_layer_count_ = layerCount;
            // The events go into their own buffer and then into events_data_ before o.Write. If
            // the order were reversed, the operation would be serialized without the current
            // events.
            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            o.events_data_.Reset(serBuffInEvents);

            MsgSceneOperationCG goo = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            goo.body_.player_id_ = t.CreatureData.id_;
            goo.body_.scene_id_ = t.CreatureData.scene_id_;
            goo.body_.op_type_ = (int)SceneOperationTypes.BUFF_ATTACHE;
            serBuffIn.Reset();
            o.Write(protocolIn);
            // The operation is freed right after Write and before op_data_ is loaded. From this
            // point only its serialized bytes in serBuffIn are needed, not the object itself.
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.BUFF_ATTACHE, o);
            goo.body_.op_data_.Reset(serBuffIn);

            GameServer.Instance.Send(goo);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, goo);
        }

        /// <summary>
        /// A periodic-tick operation carries only the creature, the buff id and the serialized
        /// events. The level and layer count are not written into it.
        /// </summary>
        public virtual void OnBuffPeriod(Creature creature, short classId, int curLevel, int layerCount, EventDataList eventDataLst) {
            Player t = World.Instance.RealLocalPlayer;

            OperationBuffPeriod o = SceneOperationPool.Instance.Get<OperationBuffPeriod>((int)SceneOperationTypes.BUFF_PERIOD);
            o.creature_.Clone(creature.CreatureData);
            o.buff_id_ = classId;
            // Same events-first order as in OnBuffAttach: serBuffInEvents is reset and filled,
            // then copied into events_data_ before the outer write.
            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            o.events_data_.Reset(serBuffInEvents);

            MsgSceneOperationCG goo = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            goo.body_.player_id_ = t.CreatureData.id_;
            goo.body_.scene_id_ = t.CreatureData.scene_id_;
            goo.body_.op_type_ = (int)SceneOperationTypes.BUFF_PERIOD;
            serBuffIn.Reset();
            o.Write(protocolIn);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.BUFF_PERIOD, o);
            goo.body_.op_data_.Reset(serBuffIn);

            GameServer.Instance.Send(goo);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, goo);
        }

        /// <summary>
        /// 被动技能时
        /// </summary>
        public virtual void OnBuffPassiveStage(Creature creature, short classId, int curLevel, int layerCount, EventDataList eventDataLst) {
            Player t = World.Instance.RealLocalPlayer;

            // Passive-stage operations use the BUFF_PASSIVE key, both for the pool and for
            // op_type_. Like the periodic case, they carry only the creature, the buff id and the
            // events.
            OperationBuffPassive o = SceneOperationPool.Instance.Get<OperationBuffPassive>((int)SceneOperationTypes.BUFF_PASSIVE);
            o.creature_.Clone(creature.CreatureData);
            o.buff_id_ = classId;
            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            o.events_data_.Reset(serBuffInEvents);

            MsgSceneOperationCG goo = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            goo.body_.player_id_ = t.CreatureData.id_;
            goo.body_.scene_id_ = t.CreatureData.scene_id_;
            goo.body_.op_type_ = (int)SceneOperationTypes.BUFF_PASSIVE;
            serBuffIn.Reset();
            o.Write(protocolIn);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.BUFF_PASSIVE, o);
            goo.body_.op_data_.Reset(serBuffIn);

            GameServer.Instance.Send(goo);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, goo);
        }

        /// <summary>
        /// BUFF被移除
        /// </summary>
        public virtual void OnBuffDetach(Creature creature, short classId, int curLevel, int layerCount, EventDataList eventDataLst) {
            Player t = World.Instance.RealLocalPlayer;

            OperationBuffDetach o = SceneOperationPool.Instance.Get<OperationBuffDetach>((int)SceneOperationTypes.BUFF_DETACHE);
            o.creature_.Clone(creature.CreatureData);
            o.buff_id_ = classId;
            // A detach operation records how many layers were removed, taken from layerCount.
            // Unlike attach, it does not record level or adder.
            o.detach_layer_count_ = layerCount;
            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            o.events_data_.Reset(serBuffInEvents);

            MsgSceneOperationCG goo = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            goo.body_.player_id_ = t.CreatureData.id_;
            goo.body_.scene_id_ = t.CreatureData.scene_id_;
            goo.body_.op_type_ = (int)SceneOperationTypes.BUFF_DETACHE;
            // serBuffIn is reset only after the event bytes have been embedded in the operation.
            // The events live in the other buffer, so resetting this one leaves them intact.
            serBuffIn.Reset();
            o.Write(protocolIn);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.BUFF_DETACHE, o);
            goo.body_.op_data_.Reset(serBuffIn);

            GameServer.Instance.Send(goo);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, goo);
        }

        /// <summary>
        /// BUFF被打断
        /// </summary>
        public virtual void OnBuffInterrupt(Creature creature, short classId, int curLevel, int layerCount, EventDataList eventDataLst) {
            Player t = World.Instance.RealLocalPlayer;

            // Interrupt follows the same events-then-operation sequence under the BUFF_INTERRUPT
            // key. It carries only the creature, the buff id and the events.
            var o = SceneOperationPool.Instance.Get<OperationBuffInterrupt>((int)SceneOperationTypes.BUFF_INTERRUPT);
            o.creature_.Clone(creature.CreatureData);
            o.buff_id_ = classId;
            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            o.events_data_.Reset(serBuffInEvents);

            MsgSceneOperationCG goo = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            goo.body_.player_id_ = t.CreatureData.id_;
            goo.body_.scene_id_ = t.CreatureData.scene_id_;
            goo.body_.op_type_ = (int)SceneOperationTypes.BUFF_INTERRUPT;
            serBuffIn.Reset();
            o.Write(protocolIn);
            // Returned to the pool before the message is filled, which is allowed because op_data_
            // reads from serBuffIn, not from the operation object.
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.BUFF_INTERRUPT, o);
            goo.body_.op_data_.Reset(serBuffIn);

            // Sending happens after op_data_ is set. The message goes back to its pool only once
            // Send returns.
            GameServer.Instance.Send(goo);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, goo);
        }

        #endregion

        #region 每帧函数

        /// <summary>
        /// 每帧函数
        /// </summary>
        public void Update() { }

        #endregion
    }
}
