/*
 * Turns scene operations from the game server into client-side changes to creatures, bullets,
 * skills and buffs. The constructor maps each operation type to a handler, and Execute decodes the
 * outer message type and calls the matching handler with the payload. Each handler reads its typed
 * message from the payload, finds the creature it names, and then either acts on it directly
 * (moving, cancelling, starting skills, spawning or ending bullets) or decodes a nested list of
 * events and runs each through CallEvent. The event list and the event parameters are single
 * fields shared by every handler, so one operation's events are decoded, run and cleared before
 * the next operation uses them.
 */
using UnityEngine;
using GameData;
using GameData.DataDefs;
using NetMsgDef = GameData.NetMsgDef;
using GameCommon.Pool;
using GameObj;
using GameObj.Configs;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameWorld.Scene
{
    /// <summary>
    /// 游戏场景
    /// </summary>
    public class NetOperationMgrGameScene : NetOperationMgrBase
    {
        /// <summary>
        /// Holds the events decoded from one operation's nested event blob. Every event-running
        /// handler clears and refills this same instance, so it is only valid during a single
        /// handler call.
        /// </summary>
        private EventDataList currEventDataList = new EventDataList();
        /// <summary>
        /// Context handed to every event function. Handlers fill in self and sometimes direction,
        /// position, target and hurt effect; CallEvent sets other for each event; the handler
        /// resets it once all its events have run.
        /// </summary>
        private EventParams runParams = new EventParams();
        /// <summary>
        /// Registers one handler for each scene operation type this scene understands; Execute
        /// looks handlers up by the operation type carried in each message.
        /// </summary>
        public NetOperationMgrGameScene()
        {
            operationHandlers[SceneOperationTypes.MOVE] 			= OnNetMove;
			operationHandlers[SceneOperationTypes.MOVE_FORWARD] 	= OnNetMoveFoward;
            operationHandlers[SceneOperationTypes.CANCEL_MOVE] 	= OnNetCancelMove;
            operationHandlers[SceneOperationTypes.SUMMON_ASSIST_SERVANT] = OnNetSummonAssistServant;
            operationHandlers[SceneOperationTypes.SKILL_START] 	= OnNetSkill;
            operationHandlers[SceneOperationTypes.SKILL_CANCEL] 	= OnNetCancelSkill;
            operationHandlers[SceneOperationTypes.SKILL_STAGE] 	= OnNetSkillStage;
            operationHandlers[SceneOperationTypes.SKILL_HIT] 		= OnNetSkillHit;
            operationHandlers[SceneOperationTypes.BUFF_ATTACHE] 	= OnBuffAttach;
            operationHandlers[SceneOperationTypes.BUFF_PASSIVE] 	= OnBuffPassiveStage;
            operationHandlers[SceneOperationTypes.BUFF_INTERRUPT] = OnBuffInterrupt;
            operationHandlers[SceneOperationTypes.BUFF_PERIOD] 	= OnBuffPeriod;
            operationHandlers[SceneOperationTypes.BUFF_DETACHE] 	= OnBuffDetach;
            operationHandlers[SceneOperationTypes.BULLET_FLY] 	= OnBulletFly;
            operationHandlers[SceneOperationTypes.BULLET_STANDBY] = OnBulletStandBy;
            operationHandlers[SceneOperationTypes.BULLET_BOMB] 	= OnBulletBomb;
            operationHandlers[SceneOperationTypes.BULLET_DESTORY] = OnBulletDestory;
            operationHandlers[SceneOperationTypes.BULLET_HIT] 	= OnBulletHit;
        }

        /// <summary>
        /// Returns true when a handler was found and ran to the end, and false when the lookup or
        /// anything inside the handler threw. Handlers that quietly return early, such as for an
        /// unknown creature, still count as success.
        /// </summary>
        protected override bool Execute(SceneOperation body)
        {
            try
            {
                // The wire value is cast straight to the enum, so a number with no registered
                // handler fails here and is reported as false by the catch.
                SceneOperationHandler handler = operationHandlers[(SceneOperationTypes)body.op_type_];
                handler(body.op_data_);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs one decoded event against its target creature, using runParams as the shared
        /// context. Callers must set runParams.self first, because its CreatureData is read before
        /// the event function is called.
        /// </summary>
        private void CallEvent(EventData eventData)
        {
            //找到对象
            runParams.other = World.Instance.GameScene.GetCreature(eventData.eventTarget);
            // A target that is no longer in the scene skips the event. The other events in the
            // list still run.
            if (runParams.other == null)
            {
                return;
            }

            //拿到函数
            GameObj.Configs.EventCallType eventCall = GameEvents.EventsFuncMgr.Instance.Get(eventData.eventName);
            // An event name with no registered function is skipped in the same way.
            if (eventCall == null)
            {
                return;
            }

            //调整属性对象再执行
            BaseObjectInfo originTarget = runParams.other.SetAttrChanger(runParams.self.CreatureData);
            eventCall(runParams, eventData.eventParams);
            //还原属性对象
            runParams.other.SetAttrChanger(originTarget);
        }

        /// <summary>
        /// GAME SERVER->MOVE: 移动
        /// 玩家普通移动(AI触发也用这个)
        /// </summary>
        /// <param name="opData"></param>
        private void OnNetMove(TBinaryData opData)
        {
            OperationMove move = NetMsgDef.SceneOperationPool.Instance.Get<OperationMove>((ushort)SceneOperationTypes.MOVE);
            // The shared input buffer must be reset onto this operation's payload before Read;
            // otherwise the protocol would read leftover bytes from an earlier message.
            serBuffOut.Reset(opData);
            move.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(move.creature_);
            // Move orders for missing or dead creatures are dropped. Unlike the forward-move
            // handler, no move limit is checked here.
            if (creature == null || creature.IsAlive() == false)
            {
                return;
            }
            // Any current movement and the creature's YingZhi state are cleared before the new
            // speed and destination are applied, so the new move starts from a clean state.
            creature.ForceCancelMove();
            creature.ClearYingZhi();
            creature.DataSpeed = move.speed_;
            Vector3 targetPos = DefsHelper.Coodinate3DHelper.GetVector3(move.dest_pos_);
            // The stop distance arrives in a wider numeric type and is narrowed to float for the
            // engine-side move.
            creature.Move(targetPos, (float)move.stop_distance_);
        }

        /// <summary>
        /// GAME SERVER->MOVE: 朝方向移动
        /// </summary>
        /// <param name="opData"></param>
        private void OnNetMoveFoward(TBinaryData opData)
        {
            OperationMoveForward move = NetMsgDef.SceneOperationPool.Instance.Get<OperationMoveForward>((ushort)SceneOperationTypes.MOVE_FORWARD);
			serBuffOut.Reset(opData);
			move.Read(protocolOut);
			Creature creature = World.Instance.GameScene.GetCreature(move.creature_);
			if (creature == null || creature.IsAlive() == false) 
            {
				return;
			}

            // A creature that currently has a MOVE limit ignores forward-move orders entirely,
            // keeping its current movement.
            if (creature.HasLimit(LimitTypes.MOVE))
            {
                return;
            }

			creature.ForceCancelMove();
            creature.ClearYingZhi();
			creature.DataSpeed = move.speed_;
			Vector3 targetPos = GameData.DataDefs.DefsHelper.Coodinate3DHelper.GetVector3(move.dest_pos_);
			creature.MoveForward(targetPos, (float)move.stop_distance_);
        }

        /// <summary>
        /// GAME SERVER->MOVE: 中断当前的移动
        /// </summary>
        /// <param name="opData"></param>
        private void OnNetCancelMove(TBinaryData opData)
        {
            OperationCancelMove cancel = NetMsgDef.SceneOperationPool.Instance.Get<OperationCancelMove>((ushort)SceneOperationTypes.CANCEL_MOVE);
            serBuffOut.Reset(opData);
            cancel.Read(protocolOut);
            Creature target = World.Instance.GameScene.GetCreature(cancel.creature_);
            // Only existence is checked, so a move is cancelled even on a creature that is no
            // longer alive.
            if (target == null)
            {
                return;
            }

            target.ForceCancelMove();
        }

        /// <summary>
        /// GAME SERVER->STATE: 触发buff结束
        /// </summary>
        /// <param name="opData"></param>
        private void OnBuffDetach(TBinaryData opData)
        {
            OperationBuffDetach opBuffDetach = NetMsgDef.SceneOperationPool.Instance.Get<OperationBuffDetach>((ushort)SceneOperationTypes.BUFF_DETACHE);
            serBuffOut.Reset(opData);
            opBuffDetach.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(opBuffDetach.creature_);
            if (creature == null)
            {
                return;
            }
            // Cleared before reading so the list holds only this operation's events.
            currEventDataList.Clear();
            // The events travel as a nested binary blob inside the operation, so they are decoded
            // through a second buffer and protocol pair. This keeps the outer message's buffer
            // untouched.
            serBuffOutEvents.Reset(opBuffDetach.events_data_);
            currEventDataList.Read(protocolOutEvents);
            // The buff's owner becomes the event source. No direction, position or hurt effect is
            // set for buff events, unlike the skill and bullet handlers.
            runParams.self = creature;
            for (int i = 0; i < currEventDataList.Count; ++i)
            {
                CallEvent(currEventDataList[i]);
            }
            // Resets the shared context so this creature and its values do not carry into the next
            // operation that uses runParams.
            runParams.Reset();
        }

        /// <summary>
        /// GAME SERVER->STATE: 触发buff循环效果
        /// </summary>
        /// <param name="opData"></param>
        private void OnBuffPeriod(TBinaryData opData)
        {
            // Same flow as the buff-detach handler: decode the message, find the creature, and run
            // its nested events with the creature as self. Only the message type differs.
            OperationBuffPeriod opBuffPeriod = NetMsgDef.SceneOperationPool.Instance.Get<OperationBuffPeriod>((ushort)SceneOperationTypes.BUFF_PERIOD);
            serBuffOut.Reset(opData);
            opBuffPeriod.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(opBuffPeriod.creature_);
            if (creature == null)
            {
                return;
            }
            currEventDataList.Clear();
            serBuffOutEvents.Reset(opBuffPeriod.events_data_);
            currEventDataList.Read(protocolOutEvents);
            runParams.self = creature;
            for (int i = 0; i < currEventDataList.Count; ++i)
            {
                CallEvent(currEventDataList[i]);
            }
            runParams.Reset();
        }

        /// <summary>
        /// GAME SERVER->STATE: 触发buff打断效果
        /// </summary>
        /// <param name="opData"></param>
        private void OnBuffInterrupt(TBinaryData opData)
        {
            // Same decode-and-run flow as the other buff handlers, for the interrupt message.
            OperationBuffInterrupt opBuffInterrupt = NetMsgDef.SceneOperationPool.Instance.Get<OperationBuffInterrupt>((ushort)SceneOperationTypes.BUFF_INTERRUPT);
            serBuffOut.Reset(opData);
            opBuffInterrupt.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(opBuffInterrupt.creature_);
            if (creature == null)
            {
                return;
            }
            currEventDataList.Clear();
            serBuffOutEvents.Reset(opBuffInterrupt.events_data_);
            currEventDataList.Read(protocolOutEvents);
            runParams.self = creature;
            for (int i = 0; i < currEventDataList.Count; ++i)
            {
                CallEvent(currEventDataList[i]);
            }
            runParams.Reset();
        }

        /// <summary>
        /// GAME SERVER->STATE: 触发buff被动技能效果
        /// </summary>
        /// <param name="opData"></param>
        private void OnBuffPassiveStage(TBinaryData opData)
        {
            // Same decode-and-run flow as the other buff handlers, for the passive-stage message.
            OperationBuffPassive opBuffPassive = NetMsgDef.SceneOperationPool.Instance.Get<OperationBuffPassive>((ushort)SceneOperationTypes.BUFF_PASSIVE);
            serBuffOut.Reset(opData);
            opBuffPassive.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(opBuffPassive.creature_);
            if (creature == null)
            {
                return;
            }
            currEventDataList.Clear();
            serBuffOutEvents.Reset(opBuffPassive.events_data_);
            currEventDataList.Read(protocolOutEvents);
            runParams.self = creature;
            for (int i = 0; i < currEventDataList.Count; ++i)
            {
                CallEvent(currEventDataList[i]);
            }
            runParams.Reset();
        }

        /// <summary>
        /// GAME SERVER->STATE: 触发buff添加效果
        /// </summary>
        /// <param name="opData"></param>
        private void OnBuffAttach(TBinaryData opData)
        {
            // Same decode-and-run flow as the other buff handlers, for the attach message.
            OperationBuffAttach opBuffAttach = NetMsgDef.SceneOperationPool.Instance.Get<OperationBuffAttach>((ushort)SceneOperationTypes.BUFF_ATTACHE);
            serBuffOut.Reset(opData);
            opBuffAttach.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(opBuffAttach.creature_);
            if (creature == null)
            {
                return;
            }
            currEventDataList.Clear();
            serBuffOutEvents.Reset(opBuffAttach.events_data_);
            currEventDataList.Read(protocolOutEvents);
            runParams.self = creature;
            for (int i = 0; i < currEventDataList.Count; ++i)
            {
                CallEvent(currEventDataList[i]);
            }
            runParams.Reset();
        }

        /// <summary>
        /// Resolves bullet config, then level config, then stage data, returning null as soon as
        /// any step is missing. The bullet-hit handler uses the result only for its hurt effect.
        /// </summary>
        private BulletStageDataHelper GetBulletStageData(short classID, int bulletLevel, int stageNo)
        {
            BulletCfgDataHelper cfg = BulletCfgHelper.Instance.Get(classID);
            if(cfg == null)
            {
                return null;
            }
            BulletLevelCfgDataHelper levelData = cfg.GetLevelData(bulletLevel);
            if(levelData == null)
            {
                return null;
            }
            // Stage numbers 1, 2 and 3 all resolve to levelData.flying. Any other value, such as 0
            // or 4, yields null, so the hit runs with no hurt effect set.
            switch (stageNo)
            {
                case 1:
                    return levelData.flying;
                case 2:
                    return levelData.flying;
                case 3:
                    return levelData.flying;
                default:
                    return null;
            }
        }
        /// <summary>
        /// GAME SERVER->子弹：命中
        /// </summary>
        private void OnBulletHit(TBinaryData opData)
        {
            OperationBulletHit bulletHit = NetMsgDef.SceneOperationPool.Instance.Get<OperationBulletHit>((ushort)SceneOperationTypes.BULLET_HIT);
            serBuffOut.Reset(opData);
            bulletHit.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(bulletHit.creature_);
            if (creature == null)
            {
                return;
            }
            // The events are decoded before the stage lookup, so they still run when the bullet
            // config cannot be found.
            currEventDataList.Clear();
            serBuffOutEvents.Reset(bulletHit.events_data_);
            currEventDataList.Read(protocolOutEvents);
            // The message's class id is a short, matching the key type that BulletCfgHelper.Get
            // takes.
            BulletStageDataHelper stageData = GetBulletStageData(bulletHit.bullet_class_id_, bulletHit.bullet_level_, bulletHit.bullet_stage_no_);
            runParams.self = creature;
            // Direction, origin and target come from the creature's current skill state, not from
            // the bullet's own position.
            runParams.direction = creature.SkillDirection;
            runParams.occurPos = creature.Pos;
            runParams.targetPos = creature.SkillTarget;
            // The hurt effect is set only when stage data was found. Otherwise it keeps the value
            // left by the last reset.
            if(stageData != null)
            {
                runParams.hurtEffect = stageData.hurtEffectData;
            }
            for (int i = 0; i < currEventDataList.Count; ++i)
            {
                CallEvent(currEventDataList[i]);
            }
            runParams.Reset();
        }
        /// <summary>
        /// GAME SERVER->子弹：销毁
        /// </summary>
        private void OnBulletDestory(TBinaryData opData)
        {
            OperationBulletDestory bulletDestory = NetMsgDef.SceneOperationPool.Instance.Get<OperationBulletDestory>((ushort)SceneOperationTypes.BULLET_DESTORY);
            serBuffOut.Reset(opData);
            bulletDestory.Read(protocolOut);
            // The named creature must still be in the scene. If it is gone, this handler returns
            // and the bullet is left in the scene.
            Creature creature = World.Instance.GameScene.GetCreature(bulletDestory.creature_);
            if (creature == null)
            {
                return;
            }

            BulletBase bullet = World.Instance.GameScene.GetBullet(bulletDestory.bullet_id_);
            if (bullet == null)
            {
                return;
            }

            // Removal goes through the scene, so the bullet is no longer found by later lookups of
            // its id.
            World.Instance.GameScene.RemoveObject(bullet);
        }
        /// <summary>
        /// GAME SERVER->子弹：爆炸
        /// </summary>
        private void OnBulletBomb(TBinaryData opData)
        {
            OperationBulletBomb bulletBomb = NetMsgDef.SceneOperationPool.Instance.Get<OperationBulletBomb>((ushort)SceneOperationTypes.BULLET_BOMB);
            serBuffOut.Reset(opData);
            bulletBomb.Read(protocolOut);
            // Both the creature and the bullet must exist before the bomb is applied. A missing
            // one makes the operation a no-op.
            Creature creature = World.Instance.GameScene.GetCreature(bulletBomb.creature_);
            if (creature == null)
            {
                return;
            }

            BulletBase bullet = World.Instance.GameScene.GetBullet(bulletBomb.bullet_id_);
            if (bullet == null)
            {
                return;
            }

            bullet.OnBomb();
        }
        /// <summary>
        /// GAME SERVER->子弹：弹道结束，进入待机状态
        /// </summary>
        private void OnBulletStandBy(TBinaryData opData)
        {
            OperationBulletStandby bulletFly = NetMsgDef.SceneOperationPool.Instance.Get<OperationBulletStandby>((ushort)SceneOperationTypes.BULLET_STANDBY);
            serBuffOut.Reset(opData);
            bulletFly.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(bulletFly.creature_);
            if (creature == null)
            {
                return;
            }

            // Standby needs the same two lookups. The bullet's own OnFlyOver handles the switch
            // out of flight.
            BulletBase bullet = World.Instance.GameScene.GetBullet(bulletFly.bullet_id_);
            if(bullet == null)
            {
                return;
            }

            bullet.OnFlyOver();
        }
        /// <summary>
        /// GAME SERVER->技能：子弹释放
        /// </summary>
        private void OnBulletFly(TBinaryData opData)
        {
            OperationBulletFly bulletFly = NetMsgDef.SceneOperationPool.Instance.Get<OperationBulletFly>((ushort)SceneOperationTypes.BULLET_FLY);
            serBuffOut.Reset(opData);
            bulletFly.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(bulletFly.creature_);
            if (creature == null)
            {
                return;
            }

            // Both the bullet class config and its level entry are required. A missing one means
            // no bullet is created.
            BulletCfgDataHelper cfg = BulletCfgHelper.Instance.Get(bulletFly.class_id_);
            if(cfg == null)
            {
                return;
            }
            BulletLevelCfgDataHelper levelCfg = cfg.GetLevelData(bulletFly.level_);
            if(levelCfg == null)
            {
                return;
            }
            BulletBase bullet;
            // Looked up with the same id as creature above, so it resolves to the same creature,
            // which has already been checked for null.
            Creature source = World.Instance.GameScene.GetCreature(bulletFly.creature_);
            // Only line and parabola flight types produce a bullet. Both start at the source's
            // current position and fly toward the decoded target with the message's hit rate and
            // hit value.
            switch (cfg.data.fly_type_)
            {
                case BulletFlyType.BulletFlyType_Line:
                    {
                        // The target type is narrowed to a byte when passed to the constructor, so
                        // only its low eight bits reach the bullet.
                        bullet = new BulletLine(bulletFly.bullet_id_, source, (byte)bulletFly.target_type_, cfg, levelCfg, source.Pos, DefsHelper.Coodinate3DHelper.GetVector3(bulletFly.target_pos_), bulletFly.hit_rate_, bulletFly.hit_val_);
                        break;
                    }
                case BulletFlyType.BulletFlyType_Parabola:
                    {
                        bullet = new BulletParabola(bulletFly.bullet_id_, source, (byte)bulletFly.target_type_, cfg, levelCfg, source.Pos, DefsHelper.Coodinate3DHelper.GetVector3(bulletFly.target_pos_), bulletFly.hit_rate_, bulletFly.hit_val_);
                        break;
                    }
                default:
                    // Unknown flight types are dropped without creating or adding a bullet.
                    return;
            }

            // New bullets join the scene through its preparing list rather than being added
            // directly.
            World.Instance.GameScene.AddPreparingOjbect(bullet);
        }
        /// <summary>
        /// GAME SERVER->APPROACH: 随从召唤请求
        /// </summary>
        private void OnNetSummonAssistServant(TBinaryData opData)
        {
            OperationSummonAssistServant summon = NetMsgDef.SceneOperationPool.Instance.Get<OperationSummonAssistServant>((ushort)SceneOperationTypes.SUMMON_ASSIST_SERVANT);
            serBuffOut.Reset(opData);
            summon.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(summon.creature_);
            // Only a live creature that is a Servant can summon an assist servant. Any other
            // creature ignores the request.
            if (creature == null || creature.IsAlive() == false || creature is Servant == false)
            {
                return;
            }

            // The summon runs in the servant's own current scene, not through
            // World.Instance.GameScene as the lookups above do.
            creature.CurrScene.DoSummonServant(creature as Servant, summon.assist_servant_guid_, DefsHelper.Coodinate3DHelper.GetVector3(summon.target_pos_));
        }
        /// <summary>
        /// GAME SERVER->SKILL: 技能释放|智力生物主动战斗逻辑
        /// </summary>
        /// <param name="opData"></param>
        private void OnNetSkill(TBinaryData opData)
        {
            OperationSkillStart skillStart = NetMsgDef.SceneOperationPool.Instance.Get<OperationSkillStart>((ushort)SceneOperationTypes.SKILL_START);
            serBuffOut.Reset(opData);
            skillStart.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(skillStart.creature_);
            if (creature == null || creature.IsAlive() == false)
            {
                return;
            }

            // A start order for the creature's spawn skill is ignored. For example, if
            // GetSpawnSkill() returns the same id as skill_id_, nothing is played.
            if (creature.GetSpawnSkill() == skillStart.skill_id_)
            {
                return;
            }

            Vector3 targetPos = DefsHelper.Coodinate3DHelper.GetVector3(skillStart.target_pos_);
            // The ignore_end_stage_ flag from the server is passed through unchanged with the id,
            // level and target.
            creature.PlaySkill(skillStart.skill_id_, skillStart.skill_level_, targetPos, skillStart.ignore_end_stage_);
        }

        /// <summary>
        /// GAME SERVER->SKILL: 中断当前的主动技能
        /// </summary>
        /// <param name="opData"></param>
        private void OnNetCancelSkill(TBinaryData opData)
        {
            OperationSkillCancel cancel = NetMsgDef.SceneOperationPool.Instance.Get<OperationSkillCancel>((ushort)SceneOperationTypes.SKILL_CANCEL);
            serBuffOut.Reset(opData);
            cancel.Read(protocolOut);
            Creature target = World.Instance.GameScene.GetCreature(cancel.creature_);
            if (target == null)
            {
                return;
            }

            // Like cancel-move, only existence is checked, so the skill is cancelled even for a
            // creature that is no longer alive.
            target.ForceCancelSkill();
        }

        /// <summary>
        /// Walks skill config, then level data, then stage, returning null at the first missing
        /// step. The stage and hit handlers use the result only for its hurt effect.
        /// </summary>
        private SkillStageDataHelper GetSkillStageData(int skillID, int skillLevel, int stageNo)
		{
			SkillCfgDataHelper skillData = SkillCfgHelper.Instance.Get(skillID);
			if(skillData == null)
			{
				return null;
			}

			SkillLevelDataHelper skillLevelData = skillData.GetLevelData(skillLevel);
			if(skillLevelData == null)
			{
				return null;
			}

			SkillStageDataHelper stageData = skillLevelData.GetStage(stageNo);
			if(stageData  == null)
			{
				return null;
			}

			return stageData;
		}

        /// <summary>
        /// GAME SERVER->SKILL: 进入技能的不同阶段
        /// </summary>
        /// <param name="opData"></param>
        private void OnNetSkillStage(TBinaryData opData)
        {
            OperationSkillStage skillStage = NetMsgDef.SceneOperationPool.Instance.Get<OperationSkillStage>((ushort)SceneOperationTypes.SKILL_STAGE);
            serBuffOut.Reset(opData);
            skillStage.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(skillStage.creature_);
            if (creature == null)
            {
                return;
            }

            // Same decode-then-lookup order as the bullet hit: the events always run, and the
            // stage config only adds the hurt effect when it exists.
            currEventDataList.Clear();
            serBuffOutEvents.Reset(skillStage.events_data_);
            currEventDataList.Read(protocolOutEvents);
            SkillStageDataHelper stageData = GetSkillStageData(skillStage.skill_id_, skillStage.skill_level_, skillStage.stage_no_);
            runParams.self = creature;
            // Direction, origin and target are taken from the creature's current skill state, so
            // the events see where the skill was aimed.
            runParams.direction = creature.SkillDirection;
            runParams.occurPos = creature.Pos;
            runParams.targetPos = creature.SkillTarget;
            if(stageData != null)
            {
                runParams.hurtEffect = stageData.hurtEffect;
            }
            for (int i = 0; i < currEventDataList.Count; ++i)
            {
                CallEvent(currEventDataList[i]);
            }
            runParams.Reset();
        }

        /// <summary>
        /// GAME SERVER->SKILL: 打击点
        /// </summary>
        /// <param name="opData"></param>
        private void OnNetSkillHit(TBinaryData opData)
        {
            // Identical in flow to the skill-stage handler, including the shared context and its
            // reset. Only the incoming message type differs.
            OperationSkillHit skillHit = NetMsgDef.SceneOperationPool.Instance.Get<OperationSkillHit>((ushort)SceneOperationTypes.SKILL_HIT);
            serBuffOut.Reset(opData);
            skillHit.Read(protocolOut);
            Creature creature = World.Instance.GameScene.GetCreature(skillHit.creature_);
            if (creature == null)
            {
                return;
            }

            currEventDataList.Clear();
            serBuffOutEvents.Reset(skillHit.events_data_);
            currEventDataList.Read(protocolOutEvents);
            SkillStageDataHelper stageData = GetSkillStageData(skillHit.skill_id_, skillHit.skill_level_, skillHit.stage_no_);
            runParams.self = creature;
            runParams.direction = creature.SkillDirection;
            runParams.occurPos = creature.Pos;
            runParams.targetPos = creature.SkillTarget;
            if(stageData != null)
            {
                runParams.hurtEffect = stageData.hurtEffect;
            }
            for (int i = 0; i < currEventDataList.Count; ++i)
            {
                CallEvent(currEventDataList[i]);
            }
            runParams.Reset();
        }
    }
}
