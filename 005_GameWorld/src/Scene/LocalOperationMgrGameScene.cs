/*
 * Turns local scene events, reported through the skill, move, buff and bullet listener interfaces,
 * into MsgSceneOperationCG messages for the game server. Each sender follows the same path. It
 * takes a typed operation from SceneOperationPool and fills it from the creature's data and the
 * call arguments. It serializes the operation with the Thrift binary protocol into a shared static
 * buffer and attaches that buffer to a pooled message stamped with a scene and player id. It sends
 * the message through GameServer and returns both objects to their pools. The store-power
 * callbacks, and the first step of a stage change, are passed to a weakly held scene listener
 * instead; SetHostPlayer sets the flag NeedSync reads.
 */
using System;
using System.Diagnostics;
using CoreSystem.Assistant;
using GameCommon;
using GameCommon.Pool;
using GameData.DataDefs;
using GameData.NetMsgDef;
using GameObj;
using GameObj.Configs;
using GameObj.Interfaces;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

namespace GameWorld.Scene
{
    /// <summary>
    /// 游戏场景中本地的操作管理类,并负责与服务器同步状态
    /// </summary>
    public class LocalOperationMgrGameScene : ISkillListenner, IMoveListenner, IBuffListenner, IBulletListenner
    {
        /// <summary>
        /// 操作监听器
        /// </summary>
        private WeakReference listenner;
        protected long hostPlayerID;
        /// <summary>
        /// Starts true, so before SetHostPlayer is called NeedSync accepts only LocalServant
        /// creatures.
        /// </summary>
        protected bool justSyncLocalPlayer = true;


        public LocalOperationMgrGameScene()
        {
        }

        /// <summary>
        /// The scene listener is held through a WeakReference, so this object does not keep it
        /// alive.
        /// </summary>
        public ISceneOperationListenner Listenner
        {
            set
            {
                // Assigning null drops the reference entirely rather than wrapping null.
                this.listenner = value != null ? new WeakReference(value) : null;
            }
            get
            {
                // Returns null both when no listener was set and when the weakly held target has
                // been collected, so callers of the getter can receive null.
                return this.listenner == null ? null : (ISceneOperationListenner)this.listenner.Target;
            }
        }

        /// <summary>
        /// Identity used to stamp most outgoing messages; it is read fresh from World on every
        /// access, so it follows whichever player is the real local player at send time.
        /// </summary>
        protected PlayerInfo SenderInfo
        {
            get
            {
                return (World.Instance.RealLocalPlayer).PlayerData;
            }
        }
        
        //改变，对地图中查看的对象状态继续同步，对非地图中的对象状态不同步
        public void SetHostPlayer(long hostPlayerID)
        {
            // Stores the id of the player whose view the scene is showing.
            this.hostPlayerID = hostPlayerID;
            // True when the viewed player is not the local player. For example, with local id 100,
            // SetHostPlayer(100) gives false and SetHostPlayer(200) gives true.
            justSyncLocalPlayer = hostPlayerID != SenderInfo.id_;
        }

        /// <summary>
        /// Decides whether a creature's state is sent. The type checks run in order and the first
        /// match wins: LocalServant always syncs and OtherServant never does. OfflineServant and
        /// all other creatures sync only when the local player is the host. With local id 100 and
        /// host 200, only LocalServant passes; with host 100, everything except OtherServant
        /// passes.
        /// </summary>
        public bool NeedSync(Creature creature)
        {
            if (creature is LocalServant)
                return true;
            if (creature is OfflineServant)
                return justSyncLocalPlayer ? false : true;
            if (creature is OtherServant)
                return false;

            return justSyncLocalPlayer ? false : true;
        }

        public void UnInit()
        {
            // Clearing the listener means later listener lookups return null.
            this.Listenner = null;
        }

        /// <summary>
        /// Completion, cancel, unreachable-target and position-change notices send nothing; only
        /// move requests produce a message.
        /// </summary>
        public void OnMoveComplete()
        { }

        public void OnMoveCancel(Creature creature, Vector3 nowPos)
        {}
        public void OnMoveCannotArrive()
        {}

        public void OnPosChange(Creature creature)
        { }

        /// <summary>
        /// Sends a MOVE operation for any creature; unlike OnRequestMoveForward it does not consult
        /// NeedSync.
        /// </summary>
        public void OnRequestMove(Creature creature, float speed, Vector3 targetPos, float stopDistance)
        {

            OperationMove op = SceneOperationPool.Instance.Get<OperationMove>((int)SceneOperationTypes.MOVE);
            // Clone copies the creature's data into the pooled operation, so the operation does
            // not hold the live CreatureData.
            op.creature_.Clone(creature.CreatureData);
            op.speed_ = speed;
            op.stop_distance_ = stopDistance;
            // Set writes into the operation's existing dest_pos_ object rather than replacing it.
            DefsHelper.Coodinate3DHelper.Set(op.dest_pos_, targetPos);


            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.scene_id_ = SenderInfo.scene_id_;
            msg.body_.player_id_ = SenderInfo.id_;
            // The op_type_ byte tells the receiver which operation type op_data_ holds, so it must
            // match the pool key and the object written below.
            msg.body_.op_type_ = (sbyte)SceneOperationTypes.MOVE;
            

            // The buffer is shared by every sender, so it is reset before each write to start this
            // operation from an empty buffer.
            serBuffIn.Reset();
            op.Write(protocolIn);
            // The message takes its payload from the shared buffer, which must be filled before
            // this call and left untouched until the send has finished.
            msg.body_.op_data_.Reset(serBuffIn);

            GameServer.Instance.Send(msg);
            // Both pooled objects are returned after sending; each is freed under the same key it
            // was taken with.
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.MOVE, op);
        }

        /// <summary>
        /// Same MOVE_FORWARD message layout as OnRequestMove, but filtered: of the senders here,
        /// only this one checks NeedSync before sending.
        /// </summary>
        public void OnRequestMoveForward(Creature creature, float speed, Vector3 targetPos, float stopDistance)
        {
            //只同步本地角色自己的状态
            if (!NeedSync(creature))
            {
                return;
            }

            
            OperationMoveForward op = SceneOperationPool.Instance.Get<OperationMoveForward>((int)SceneOperationTypes.MOVE_FORWARD);
            op.creature_.Clone(creature.CreatureData);
            op.speed_ = speed;
            op.stop_distance_ = stopDistance;
            DefsHelper.Coodinate3DHelper.Set(op.dest_pos_, targetPos);


            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.scene_id_ = SenderInfo.scene_id_;
            msg.body_.player_id_ = SenderInfo.id_;
            msg.body_.op_type_ = (sbyte)SceneOperationTypes.MOVE_FORWARD;


            serBuffIn.Reset();
            op.Write(protocolIn);
            msg.body_.op_data_.Reset(serBuffIn);

            GameServer.Instance.Send(msg);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.MOVE_FORWARD, op);
        }

        /// <summary>
        /// Per-frame hook with no work to do; all messages are sent from the listener callbacks.
        /// </summary>
        public void Update()
        { }

        #region ISkillListenner Members
        /// <summary>
        /// Static buffers shared by every instance and every sender. serBuffIn holds the serialized
        /// operation and serBuffInEvents holds a nested event list. Two buffers are needed because
        /// the event bytes must already be attached to the operation before the operation itself is
        /// written.
        /// </summary>
        private static TMemoryBufferEx serBuffIn = new TMemoryBufferEx(0x8000);
        private static TBinaryProtocol protocolIn = new TBinaryProtocol(serBuffIn);
        private static TMemoryBufferEx serBuffInEvents = new TMemoryBufferEx(0x4000);
        private static TBinaryProtocol protocolInEvents = new TBinaryProtocol(serBuffInEvents);

        /// <summary>
        /// Reports a buff being attached, including who added it, its level and the layer count.
        /// Unlike the move, bullet and skill senders, the buff senders stamp the message with
        /// RealLocalPlayer's CreatureData id and scene rather than SenderInfo.
        /// </summary>
        public void OnBuffAttach(Creature creature, BaseObjectInfo adder, short classId, int curLevel, int layerCount,
                                 EventDataList eventDataLst)
        {
            // The local player is read once here and used below for both the player id and the
            // scene id.
            Player localPlayer = World.Instance.RealLocalPlayer;
            OperationBuffAttach op = SceneOperationPool.Instance.Get<OperationBuffAttach>((int) SceneOperationTypes.BUFF_ATTACHE);
            op.creature_.Clone(creature.CreatureData);
            op.adder_.Clone(adder);
            op.buff_id_ = classId;
            op.level_ = curLevel;
            op.attach_layer_count_ = layerCount;
            // The event list is written into its own buffer first, then attached to the operation,
            // so it travels nested inside op_data_.
            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            op.events_data_.Reset(serBuffInEvents);

            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.player_id_ = localPlayer.CreatureData.id_;
            msg.body_.scene_id_ = localPlayer.CreatureData.scene_id_;
            msg.body_.op_type_ = (sbyte)SceneOperationTypes.BUFF_ATTACHE;
            serBuffIn.Reset();
            op.Write(protocolIn);
            // The operation is freed before the message takes the buffer; this order works because
            // its bytes are already in serBuffIn.
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.BUFF_ATTACHE, op);            
            msg.body_.op_data_.Reset(serBuffIn);
            
            GameServer.Instance.Send(msg);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// Sends a BUFF_PERIOD tick carrying the buff id and event list; curLevel and layerCount
        /// are accepted but not written into the operation.
        /// </summary>
        public virtual void OnBuffPeriod(Creature creature, short classId, int curLevel, int layerCount,
                                         EventDataList eventDataLst)
        {
            Player localPlayer = World.Instance.RealLocalPlayer;
            OperationBuffPeriod op = SceneOperationPool.Instance.Get<OperationBuffPeriod>((int)SceneOperationTypes.BUFF_PERIOD);
            op.creature_.Clone(creature.CreatureData);
            op.buff_id_ = classId;
            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.player_id_ = localPlayer.CreatureData.id_;
            msg.body_.scene_id_ = localPlayer.CreatureData.scene_id_;
            msg.body_.op_type_ = (sbyte)SceneOperationTypes.BUFF_PERIOD;
            // Event serialization here happens after the message is fetched, unlike OnBuffAttach;
            // the order is harmless because the message does not touch serBuffInEvents.
            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            op.events_data_.Reset(serBuffInEvents);

            serBuffIn.Reset();
            op.Write(protocolIn);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.BUFF_PERIOD, op);            
            msg.body_.op_data_.Reset(serBuffIn);
            
            GameServer.Instance.Send(msg);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        
        /// <summary>
        /// Same flow as OnBuffPeriod with the BUFF_PASSIVE type and OperationBuffPassive; only the
        /// buff id and event list are filled.
        /// </summary>
        public virtual void OnBuffPassiveStage(Creature creature, short classId, int curLevel, int layerCount,
                                               EventDataList eventDataLst)
        {
            Player localPlayer = World.Instance.RealLocalPlayer;
            OperationBuffPassive op = SceneOperationPool.Instance.Get<OperationBuffPassive>((int)SceneOperationTypes.BUFF_PASSIVE);
            op.creature_.Clone(creature.CreatureData);
            op.buff_id_ = classId;

            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            op.events_data_.Reset(serBuffInEvents);
            
            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.player_id_ = localPlayer.CreatureData.id_;
            msg.body_.scene_id_ = localPlayer.CreatureData.scene_id_;
            msg.body_.op_type_ = (sbyte)SceneOperationTypes.BUFF_PASSIVE;
            serBuffIn.Reset();
            op.Write(protocolIn);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.BUFF_PASSIVE, op);            
            msg.body_.op_data_.Reset(serBuffIn);
            
            GameServer.Instance.Send(msg);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// Reports a buff being removed, with layerCount sent as the number of layers detached.
        /// </summary>
        public virtual void OnBuffDetach(Creature creature, short classId, int curLevel, int layerCount,
                                         EventDataList eventDataLst)
        {
            Player localPlayer = World.Instance.RealLocalPlayer;
            OperationBuffDetach op = SceneOperationPool.Instance.Get<OperationBuffDetach>((int)SceneOperationTypes.BUFF_DETACHE);
            op.creature_.Clone(creature.CreatureData);
            op.buff_id_ = classId;
            op.detach_layer_count_ = layerCount;
            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            op.events_data_.Reset(serBuffInEvents);
            
            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.player_id_ = localPlayer.CreatureData.id_;
            msg.body_.scene_id_ = localPlayer.CreatureData.scene_id_;
            msg.body_.op_type_ = (sbyte)SceneOperationTypes.BUFF_DETACHE;
            serBuffIn.Reset();
            op.Write(protocolIn);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.BUFF_DETACHE, op);            
            msg.body_.op_data_.Reset(serBuffIn);
            
            GameServer.Instance.Send(msg);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// Reports a buff being interrupted; like the period and passive senders, it sends only the
        /// creature, buff id and events.
        /// </summary>
        public virtual void OnBuffInterrupt(Creature creature, short classId, int curLevel, int layerCount,
                                            EventDataList eventDataLst)
        {
            Player localPlayer = World.Instance.RealLocalPlayer;
            OperationBuffInterrupt op = SceneOperationPool.Instance.Get<OperationBuffInterrupt>((int)SceneOperationTypes.BUFF_INTERRUPT);
            op.creature_.Clone(creature.CreatureData);
            op.buff_id_ = classId;
            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            op.events_data_.Reset(serBuffInEvents);
            
            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.player_id_ = localPlayer.CreatureData.id_;
            msg.body_.scene_id_ = localPlayer.CreatureData.scene_id_;
            msg.body_.op_type_ = (sbyte)SceneOperationTypes.BUFF_INTERRUPT;
            serBuffIn.Reset();
            op.Write(protocolIn);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.BUFF_INTERRUPT, op);            
            msg.body_.op_data_.Reset(serBuffIn);
            
            GameServer.Instance.Send(msg);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// Sends a bullet launch from the owner's view, including the skill the owner is currently
        /// playing.
        /// </summary>
        public void OnBulletFly(Creature owner, int bulletID, short classID, int level, Vector3 targetPos, byte targetType, double hitRate, int hitVal)
        {
            // The type is computed once and reused as the pool key, the op_type_ byte and the free
            // key, so the three cannot drift apart.
            sbyte type = (sbyte)SceneOperationTypes.BULLET_FLY;
            OperationBulletFly op = SceneOperationPool.Instance.Get<OperationBulletFly>((int)type);
            op.creature_.Clone(owner.CreatureData);
            op.bullet_id_ = bulletID;
            op.class_id_ = classID;
            op.level_ = level;
            op.skill_id_ = owner.PlayingSkillID;
            // From builds a new coordinate object from the vector, whereas other senders use Set
            // on the operation's existing field.
            op.target_pos_ = DefsHelper.Coodinate3DHelper.From(targetPos);
            // Casting byte to sbyte keeps the bits, so values above 127 arrive negative; for
            // example 200 becomes -56.
            op.target_type_ = (sbyte)targetType;
            op.hit_rate_ = hitRate;
            op.hit_val_ = hitVal;

            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.scene_id_ = SenderInfo.scene_id_;
            msg.body_.player_id_ = SenderInfo.id_;
            msg.body_.op_type_ = type;

            serBuffIn.Reset();
            op.Write(protocolIn);
            msg.body_.op_data_.Reset(serBuffIn);
            
            GameServer.Instance.Send(msg);
            // In the bullet senders the operation is freed after the send, not before it as in the
            // buff senders.
            SceneOperationPool.Instance.Free((int)type, op); 
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// Reports a bullet reaching a target, carrying copies of both the owner and target
        /// creature data plus the hit's event list.
        /// </summary>
        public void OnBulletHit(Creature owner, int bulletID, Creature target, EventDataList eventDataLst)
        {
            sbyte type = (sbyte)SceneOperationTypes.BULLET_HIT;
            OperationBulletHit op = SceneOperationPool.Instance.Get<OperationBulletHit>((int)type);
            op.creature_.Clone(owner.CreatureData);
            op.bullet_id_ = bulletID;
            // target must be non-null because its CreatureData is read directly.
            op.target_.Clone(target.CreatureData);
            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            op.events_data_.Reset(serBuffInEvents);

            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.scene_id_ = SenderInfo.scene_id_;
            msg.body_.player_id_ = SenderInfo.id_;
            msg.body_.op_type_ = type;

            serBuffIn.Reset();
            op.Write(protocolIn);
            msg.body_.op_data_.Reset(serBuffIn);
            
            GameServer.Instance.Send(msg);
            SceneOperationPool.Instance.Free((int)type, op); 
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// Minimal bullet message: only the owner and bullet id are sent, with no position or event
        /// data.
        /// </summary>
        public void OnBulletStandBy(Creature owner, int bulletID)
        {
            sbyte type = (sbyte)SceneOperationTypes.BULLET_STANDBY;
            OperationBulletStandby op = SceneOperationPool.Instance.Get<OperationBulletStandby>((int)type);
            op.creature_.Clone(owner.CreatureData);
            op.bullet_id_ = bulletID;
            

            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.scene_id_ = SenderInfo.scene_id_;
            msg.body_.player_id_ = SenderInfo.id_;
            msg.body_.op_type_ = type;

            serBuffIn.Reset();
            op.Write(protocolIn);
            msg.body_.op_data_.Reset(serBuffIn);
            
            GameServer.Instance.Send(msg);
            SceneOperationPool.Instance.Free((int)type, op); 
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// Same two-field layout as OnBulletStandBy, under the BULLET_BOMB type.
        /// </summary>
        public void OnBulletBomb(Creature owner, int bulletID)
        {
            sbyte type = (sbyte)SceneOperationTypes.BULLET_BOMB;
            OperationBulletBomb op = SceneOperationPool.Instance.Get<OperationBulletBomb>((int)type);
            op.creature_.Clone(owner.CreatureData);
            op.bullet_id_ = bulletID;
            

            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.scene_id_ = SenderInfo.scene_id_;
            msg.body_.player_id_ = SenderInfo.id_;
            msg.body_.op_type_ = type;

            serBuffIn.Reset();
            op.Write(protocolIn);
            msg.body_.op_data_.Reset(serBuffIn);
            
            GameServer.Instance.Send(msg);
            SceneOperationPool.Instance.Free((int)type, op); 
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// Same two-field layout as OnBulletStandBy, under the BULLET_DESTORY type.
        /// </summary>
        public void OnBulletDestory(Creature owner, int bulletID)
        {
            sbyte type = (sbyte)SceneOperationTypes.BULLET_DESTORY;
            OperationBulletDestory op = SceneOperationPool.Instance.Get<OperationBulletDestory>((int)type);
            op.creature_.Clone(owner.CreatureData);
            op.bullet_id_ = bulletID;
            

            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.scene_id_ = SenderInfo.scene_id_;
            msg.body_.player_id_ = SenderInfo.id_;
            msg.body_.op_type_ = type;
            serBuffIn.Reset();
            op.Write(protocolIn);
                        
            msg.body_.op_data_.Reset(serBuffIn);
            
            GameServer.Instance.Send(msg);
            SceneOperationPool.Instance.Free((int)type, op); 
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// Sends a request to summon the assist servant with the given guid at targetPos.
        /// </summary>
        public virtual void OnSummonServant(Creature creature, long guid, Vector3 targetPos)
        {
            OperationSummonAssistServant op = SceneOperationPool.Instance.Get<OperationSummonAssistServant>((int)SceneOperationTypes.SUMMON_ASSIST_SERVANT);
            op.creature_.Clone(creature.CreatureData);
            DefsHelper.Coodinate3DHelper.Set(op.target_pos_, targetPos);
            op.assist_servant_guid_ = guid;

            //message
            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.scene_id_ = SenderInfo.scene_id_;
            msg.body_.player_id_ = SenderInfo.id_;
            msg.body_.op_type_ = (sbyte)SceneOperationTypes.SUMMON_ASSIST_SERVANT;
            serBuffIn.Reset();
            op.Write(protocolIn);
            
            msg.body_.op_data_.Reset(serBuffIn);

            GameServer.Instance.Send(msg);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.SUMMON_ASSIST_SERVANT, op);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// Sends a skill start with both the caster's current position and the aimed target
        /// position. skillLevel and ignoreEndStage pass straight through, while levelData is not
        /// used here.
        /// </summary>
        public virtual void OnSkillStart(Creature creature, SkillCfgDataHelper cfgData, int skillLevel, int skillLearnID,
                                         SkillLevelDataHelper levelData, Vector3 targetPos, bool ignoreEndStage)
        {
            OperationSkillStart op = SceneOperationPool.Instance.Get<OperationSkillStart>((int)SceneOperationTypes.SKILL_START);
            op.creature_.Clone(creature.CreatureData);
            // The start position is sampled from creature.Pos at call time, not taken from an
            // argument.
            DefsHelper.Coodinate3DHelper.Set(op.pos_, creature.Pos);
            DefsHelper.Coodinate3DHelper.Set(op.target_pos_, targetPos);
            op.skill_id_ = cfgData.data.id_;
            op.skill_learn_id_ = skillLearnID; //玩家的技能学习ID，策划的技能编号会有冲突
            op.skill_level_ = skillLevel;
            op.ignore_end_stage_ = ignoreEndStage;

            //message
            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.scene_id_ = SenderInfo.scene_id_;
            msg.body_.player_id_ = SenderInfo.id_;
            msg.body_.op_type_ = (sbyte)SceneOperationTypes.SKILL_START;
            serBuffIn.Reset();
            op.Write(protocolIn);
            msg.body_.op_data_.Reset(serBuffIn);
            

            GameServer.Instance.Send(msg);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.SKILL_START, op);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// Sends a skill end for the configured skill id.
        /// </summary>
        public virtual void OnSkillOver(Creature creature, SkillCfgDataHelper cfgData)
        {
            OperationSkillOver op = SceneOperationPool.Instance.Get<OperationSkillOver>((int)SceneOperationTypes.SKILL_OVER);
            // With no config there is no skill id to send, so the call logs an error with the
            // current stack trace and returns without sending anything.
            if (cfgData == null)
            {
                DebugHelper.LogError("OnSkillOver");
                DebugHelper.LogError(new StackTrace());
                return;
            }
            op.creature_.Clone(creature.CreatureData);
            op.skill_id_ = cfgData.data.id_;

            //message
            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.scene_id_ = SenderInfo.scene_id_;
            msg.body_.player_id_ = SenderInfo.id_;
            msg.body_.op_type_ = (sbyte)SceneOperationTypes.SKILL_OVER;
            serBuffIn.Reset();
            op.Write(protocolIn);
            msg.body_.op_data_.Reset(serBuffIn);
            

            GameServer.Instance.Send(msg);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.SKILL_OVER, op);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// The store-power notices are only forwarded to the scene listener; nothing is sent to the
        /// server for them.
        /// </summary>
        public virtual void OnSkillStorePowerBegin(Creature creature, double duration)
        {
            ((ISkillListenner)Listenner).OnSkillStorePowerBegin(creature, duration);
        }

        public virtual void OnSkillStorePowerLevel(Creature creature, int level)
        {
            ((ISkillListenner)Listenner).OnSkillStorePowerLevel(creature, level);
        }

        public virtual void OnSkillStorePowerEnd(Creature creature)
        {
            ((ISkillListenner)Listenner).OnSkillStorePowerEnd(creature);
        }

        /// <summary>
        /// The listener is told first on every stage change. A server message follows only when
        /// stageData is non-null, so a null stage reaches the listener but is never synced.
        /// </summary>
        public virtual void OnSkillStageChange(Creature creature, SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int PlayingSkillLevel, EventDataList eventDataLst)
        {
            ((ISkillListenner)Listenner).OnSkillStageChange(creature, cfgData, stageData, PlayingSkillLevel, eventDataLst);

            //同步自己的技能状态
            if (stageData == null)
                return;

            OperationSkillStage op = SceneOperationPool.Instance.Get<OperationSkillStage>((int)SceneOperationTypes.SKILL_STAGE);
            op.creature_.Clone(creature.CreatureData);

            op.skill_id_ = cfgData.data.id_;
            op.skill_level_ = PlayingSkillLevel;
            // The stage number comes from the stage's own data, not from a counter kept here.
            op.stage_no_ = stageData.data.stage_id_;

            // The stage's event list is nested into the operation the same way the buff senders
            // nest theirs.
            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            op.events_data_.Reset(serBuffInEvents);

            //message
            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.scene_id_ = SenderInfo.scene_id_;
            msg.body_.player_id_ = SenderInfo.id_;
            msg.body_.op_type_ = (sbyte)SceneOperationTypes.SKILL_STAGE;
            serBuffIn.Reset();
            op.Write(protocolIn);
            msg.body_.op_data_.Reset(serBuffIn);
            
            GameServer.Instance.Send(msg);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.SKILL_STAGE, op);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }

        /// <summary>
        /// Reports a skill hitting a target, with the skill id, stage number, level and events.
        /// cfgData, stageData and target must all be non-null because their fields are read without
        /// checks.
        /// </summary>
        public virtual void OnSkillHit(Creature creature, SkillCfgDataHelper cfgData, SkillStageDataHelper stageData,
                                       int skillLevel, SkillLevelDataHelper levelData, Creature target,
                                       EventDataList eventDataLst)
        {
            OperationSkillHit op = SceneOperationPool.Instance.Get<OperationSkillHit>((int)SceneOperationTypes.SKILL_HIT);
            op.creature_.Clone(creature.CreatureData);
            op.skill_id_ = cfgData.data.id_;
            op.target_.Clone(target.CreatureData);
            // The stage id ties the hit to the stage message sent earlier by OnSkillStageChange
            // for the same skill.
            op.stage_no_ = stageData.data.stage_id_;
            op.skill_level_ = skillLevel;
            serBuffInEvents.Reset();
            eventDataLst.Write(protocolInEvents);
            op.events_data_.Reset(serBuffInEvents);

            //message
            MsgSceneOperationCG msg = MsgPool.Instance.Get<MsgSceneOperationCG>(MsgSceneOperationCG.opCode);
            msg.body_.scene_id_ = SenderInfo.scene_id_;
            msg.body_.player_id_ = SenderInfo.id_;
            msg.body_.op_type_ = (sbyte)SceneOperationTypes.SKILL_HIT;
            serBuffIn.Reset();
            op.Write(protocolIn);
            msg.body_.op_data_.Reset(serBuffIn);
            

            GameServer.Instance.Send(msg);
            SceneOperationPool.Instance.Free((int)SceneOperationTypes.SKILL_HIT, op);
            MsgPool.Instance.Free(MsgSceneOperationCG.opCode, msg);
        }
        #endregion
    }
}
