/*
 * Runs a projectile through three stages: flying, standby and bomb, after which it is removed from
 * the scene. BaseObject.Update calls Init once per frame until it succeeds. Init takes a pooled
 * template prefab, places and aims it, hooks collision events and plays the flying effect, and
 * OnInitComplete then registers the bullet with the scene. OnUpdate advances the standby and bomb
 * timers only where the scene says the owner needs sync. Hits from collision events and from
 * periodic standby sweeps both pass CheckTarget and then DoCollision, which runs the current
 * stage's configured events on the target. Stage changes and hits are reported through the owner's
 * BulletSyncer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EngineCommon;
using EngineCommon.Components;
using GameData;
using GameData.DataDefs;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj.Configs;

namespace GameObj
{
	public class BulletBase : BaseObject
	{
		public delegate void BulletDestoryHandler(int id);

		protected int id;
		protected Creature owner;
		protected BulletCfgDataHelper cfgData;
		protected BulletLevelCfgDataHelper levelData;
		protected Vector3 startPos;
		protected Vector3 targetPos;
		protected double hitRate;
		protected int hitVal;
		/// <summary>
		/// IDs of non-ground effects started through PlayEffect. ClearEffect stops and empties them
		/// at each stage change and in Destroy.
		/// </summary>
		public List<uint> effectNeedRemove = new List<uint>();
		protected bool hurtEnable = true;
		protected byte targetType = (byte)SkillTargetType.ENEMY;
		/// <summary>
		/// Current BulletStage as a byte. OnFlyOver and OnBomb compare it numerically, so these
		/// stage changes only move forward and repeated calls do nothing.
		/// </summary>
		protected byte stage = 1; //FLYING  
		/// <summary>
		/// Instance IDs already handled by OnCollision. OnFlyOver clears the list, so a creature
		/// hit in flight can be hit again by collision events in later stages.
		/// </summary>
		protected List<int> ignoreCollisionObjIDs = new List<int>();

		protected CollisionReceiver collisionReceiver;

		public BulletBase(int bulletUID, Creature owner, byte targetType, BulletCfgDataHelper cfgData, BulletLevelCfgDataHelper levelData, Vector3 pos, Vector3 targetPos, double hitRate, int hitVal)
			: this(bulletUID, owner, targetType, cfgData, levelData, pos, targetPos, hitRate, hitVal, true)
		{
		}

		public BulletBase(int bulletUID, Creature owner, byte targetType, BulletCfgDataHelper cfgData, BulletLevelCfgDataHelper levelData, Vector3 pos, Vector3 targetPos, double hitRate, int hitVal, bool hurtEnable)
		{
			this.id = bulletUID;
			this.owner = owner;
			this.cfgData = cfgData;
			this.levelData = levelData;
			// The direction is measured from the owner's position, not from pos. Setting Direction
			// also sets DataDirection.
			Direction = targetPos - owner.Pos;
			this.hitRate = hitRate;
			this.hitVal = hitVal;
			this.hurtEnable = hurtEnable;
			this.targetType = targetType;
			this.camp = owner.GetCamp();

			this.targetPos = targetPos;
			this.startPos = pos;
			// Only the data position is set here because no prefab exists yet; Init later applies
			// Pos = startPos to the transform.
			DataPosition = this.startPos;

			if (owner.BulletSyncer != null && owner.NeedSync())
			{
				owner.BulletSyncer.OnBulletFly(owner, id, cfgData.data.class_id_, levelData.data.level_, targetPos, targetType, hitRate, hitVal);
			}
		}

		protected static int idBase = 0;
		public int ID { get { return id; } }

		// camp
		private sbyte camp = 0;

		public override void SetCamp(sbyte destCamp)
		{
			camp = destCamp;
		}

		public override sbyte GetCamp()
		{
			return camp;
		}

		/// <summary>
		/// The FLYING case does nothing here; movement is left to subclasses. Everything below runs
		/// only on the side where the owner needs sync.
		/// </summary>
		public override void OnUpdate()
		{
			base.OnUpdate();
			if (!CurrScene.NeedSync(owner))
				return;

			float curTime = Time.time;
			switch ((BulletStage)stage)
			{
				case BulletStage.FLYING:
					break;
				case BulletStage.STANDBY:
					{
						// Worked example: standby_period_ 0.5 entered at t=10 gives a first tick
						// after 10.5. A frame at 10.52 fires it and moves the next tick to 11.0.
						// At most one tick fires per frame, and a value of -1 disables ticks.
						if (curTime < standbyEndTime)
						{
							// 准备时间内, 每个周期对半径内的物体做一次碰撞检测
							if (standbyPeriodEndTime > 0 && curTime > standbyPeriodEndTime)
							{
								standbyPeriodEndTime += (float)levelData.data.standby_period_;
								OnStandByPeriod();
							}
							return;
						}
						// Once the standby end time is reached, the bullet moves to BOMB in the
						// same frame. OnBomb sets destoryTime.
						OnBomb();

						// 如果 准备时间完成了, 调用OnBomb()
					}
					break;
				case BulletStage.BOMB:
					{
						if (curTime < destoryTime) return;
						OnBombOver();
					}
					break;
			}
		}

		/// <summary>
		/// The period effect plays on every tick, even when the radius is 0 or less and no
		/// creatures are checked.
		/// </summary>
		private void OnStandByPeriod()
		{
			PlayEffect(levelData.standby.periodEffectData);

			if (levelData.data.standby_radius_ <= 0)
				return;

			CurrScene.ForEachCreature(DoStandbyPeriod, (float)levelData.data.standby_radius_);
		}

		private void DoStandbyPeriod(Creature target, params object[] parameters)
		{
			// The radius handed to ForEachCreature is read back from parameters[0].
			float radius = Convert.ToSingle(parameters[0]);
			if (!CheckTarget(target))
				return;
			// Uses squared distance to avoid a square root. With radius 3, creatures whose
			// sqrMagnitude is above 9 are skipped.
			if ((target.Pos - Pos).sqrMagnitude > radius * radius)
				return;
			DoCollision(target);
		}

		protected void PlayEffect(EffectCfgDataHelper effectCfgData)
		{
			if (effectCfgData == null) return;
			effectCfgData.Play(EffectHandler, this);
		}

		public void EffectHandler(EffectCfgDataHelper cfg, uint effectID)
		{
			// Ground effects are not tracked, so ClearEffect leaves them running.
			if (cfg.data.is_ground_)
				return;

			effectNeedRemove.Add(effectID);
		}

		private void ClearEffect()
		{
			for (int i = 0; i < effectNeedRemove.Count; ++i)
			{
				effection.Stop(effectNeedRemove[i]);
			}

			effectNeedRemove.Clear();
		}

		/// <summary>
		/// Overlap sphere around the prefab. It skips terrain, the bullet itself, non-creatures,
		/// dead creatures and the owner, but does not apply CheckTarget.
		/// </summary>
		protected List<Creature> GetBombedCreatures(float radius)
		{
			List<Creature> found = new List<Creature>();
			var pos = prefab.transform.position;

			var colliders = Physics.OverlapSphere(pos, radius);
			if (colliders.Length <= 0) return found;

			for (int i = 0; i < colliders.Length; ++i)
			{
				var collider = colliders[i];
				if (collider is TerrainCollider) continue;
				if (collider.gameObject.GetInstanceID() == prefab.GetInstanceID()) continue;

				var target = CurrScene.GetCreature(collider.gameObject.GetInstanceID());
				if (target == null || !target.IsAlive() || target == owner)
					continue;

				found.Add(target);
			}

			return found;
		}

		public virtual void OnFlyOver()
		{
			if (stage >= (byte)BulletStage.STANDBY)
				return;

			ignoreCollisionObjIDs.Clear();

			// A standby duration of about zero goes straight to bomb. Otherwise, with duration 2
			// and period 0.5 entered at t=10, standby ends at 12 and the first tick is due at
			// 10.5.
			if (levelData.data.standby_duration_ <= float.Epsilon)
			{
				OnBomb();
				return;
			}
			stage = (byte)BulletStage.STANDBY;
			BulletStageDataHelper standbyStage = levelData.standby;

			ClearEffect();
			PlayEffect(standbyStage.effectData);

			float curTime = Time.time;
			standbyEndTime = (float)(curTime + levelData.data.standby_duration_);
			standbyPeriodEndTime = -1;
			if (levelData.data.standby_period_ > 0)
			{
				standbyPeriodEndTime = (float)(curTime + levelData.data.standby_period_);
			}

			if (owner.BulletSyncer != null && owner.NeedSync())
			{
				owner.BulletSyncer.OnBulletStandBy(owner, id);
			}
		}

		/// <summary>
		/// BOTH accepts either side, ENEMY needs an enemy of the owner, SELF needs a non-enemy, and
		/// other types skip the side check. Every target must also be attackable.
		/// </summary>
		protected bool CheckTarget(Creature target)
		{
			switch ((SkillTargetType)targetType)
			{
				case SkillTargetType.BOTH:
					break;
				case SkillTargetType.ENEMY:
					if (!owner.IsEnemy(target))
						return false;
					break;
				case SkillTargetType.SELF:
					if (owner.IsEnemy(target))
						return false;
					break;
			}

			if (!target.IsAttackable()) return false;

			return true;
		}

		public virtual void OnBomb()
		{
			if (stage >= (byte)BulletStage.BOMB)
				return;

			ClearEffect();

			stage = (byte)BulletStage.BOMB;
			BulletStageDataHelper bomb = levelData.bomb;
			PlayEffect(bomb.effectData);

			// The bomb stage lasts bomb_duration_ seconds from now. After that, OnUpdate calls
			// OnBombOver.
			destoryTime = (float)(Time.time + levelData.data.bomb_duration_);

			if (owner.BulletSyncer != null && owner.NeedSync())
			{
				owner.BulletSyncer.OnBulletBomb(owner, id);
			}
		}

		protected float standbyEndTime;
		protected float standbyPeriodEndTime;
		protected float destoryTime;

		protected virtual void OnBombOver()
		{
			stage = 0;

			if (owner.BulletSyncer != null && owner.NeedSync())
			{
				owner.BulletSyncer.OnBulletDestory(owner, id);
			}

			// Setting stage to 0 first takes the bullet out of every defined stage before it
			// leaves the scene.
			CurrScene.RemoveObject(this);
		}

		#region Collision

		public bool NeedIgnore(int instanceID)
		{
			for (int i = 0; i < ignoreCollisionObjIDs.Count; ++i)
			{
				if (ignoreCollisionObjIDs[i] == instanceID)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// A value of -1 means the layer has not been looked up yet. The lookup is cached after the
		/// first collision.
		/// </summary>
		protected int monsterLayerBit = -1;
		protected int playerLayerBit = -1;

		protected void OnCollision(CollisionEventArgs evtArgs)
		{
			if (monsterLayerBit < 0)
				monsterLayerBit = LayerMask.NameToLayer("Monster");

			if (playerLayerBit < 0)
				playerLayerBit = LayerMask.NameToLayer("Player");

			if ((evtArgs.target.layer & monsterLayerBit) == 0 &&
				(evtArgs.target.layer & playerLayerBit) == 0)
			{
				return;
			}

			int instanceID = evtArgs.target.GetInstanceID();
			if (NeedIgnore(instanceID)) return;

			// The ID is recorded before the creature lookup. Each instance is therefore processed
			// once per cycle, even if it is not a creature or fails CheckTarget.
			ignoreCollisionObjIDs.Add(instanceID);
			Creature target = CurrScene.GetCreature(instanceID);
			if (target == null || target == owner) return;

			if (!CheckTarget(target))
				return;

			DoCollision(target);

			// Visual hit feedback: a living target is discoloured and a dead one fades out.
			if (target.materialEffect == null)
				return;

			if (target.IsAlive())
			{
				target.materialEffect.Discolour();
			}
			else
			{
				target.materialEffect.Fadeout(-1);
			}
		}

		/// <summary>
		/// Reused for every hit to avoid allocation. The list passed to OnBulletHit keeps its
		/// results until the next DoCollision clears it.
		/// </summary>
		GameData.DataDefs.EventDataList effectList = new GameData.DataDefs.EventDataList();
		
		GameObj.Configs.EventParams runParams = new GameObj.Configs.EventParams();

		public virtual void DoCollision(Creature target)
		{
			// Only the side that hosts the owner applies hit effects. The stage in effect decides
			// which configured stage data is used.
			if (!owner.NeedHost()) return;

			// 确定伤害计算stage
			BulletStageDataHelper stageData = null;
			switch ((BulletStage)stage)
			{
				case BulletStage.FLYING:
					stageData = levelData.flying;
					break;
				case BulletStage.STANDBY:
					stageData = levelData.standby;
					break;
				case BulletStage.BOMB:
					stageData = levelData.bomb;
					break;
				default:
					return;
			}

			// Stage data without events produces no effect and no hit report.
			if (stageData.events != null)
			{
				// 设置参数
				runParams.self = owner;
				runParams.other = target;
				runParams.direction = Direction;
				runParams.occurPos = Pos;
				runParams.targetPos = targetPos;
				runParams.hurtEffect = stageData.hurtEffectData;
				runParams.HitRate = hitRate;
				runParams.HitValue = hitVal;
				runParams.hurtEnable = hurtEnable;

				effectList.Clear();

				runParams.eventResults = effectList;

				// 检查运行条件
				if (stageData.conditions != null && !Convert.ToBoolean(stageData.conditions.Execute(runParams)))
				{
					runParams.Reset();
					return;
				}

				// 设置死亡策略
				DiePolicyCfgDataHelper diePolicy = target.SetDiePolicy(stageData.diePolicy);

				// 改变属性
				var sourceAttrChanger = target.SetAttrChanger(owner.CreatureData);

				// 应用效果列表
				stageData.events.Execute(runParams);

				// The values returned when installing the stage's die policy and the owner's
				// attribute data are handed back here. This restores the target's own settings
				// after the events have run.
				target.SetAttrChanger(sourceAttrChanger);
				target.SetDiePolicy(diePolicy);
				runParams.Reset();

				// The hit is reported whenever a syncer exists, without the NeedSync check used
				// for stage notifications.
				if (owner.BulletSyncer != null)
				{
					owner.BulletSyncer.OnBulletHit(owner, id, target, effectList);
				}
			}
		}

		#endregion

		#region Init

		/// <summary>
		/// Loading is synchronous. On the first Update, BaseObject.Init calls this and returns
		/// false. On the next Update, IsAssetReady returns true and BulletBase.Init continues.
		/// </summary>
		protected override void InitAsset()
		{
			prefab = PrefabPoolManager.Instance.Get("Templates/P_T_Bullet.prefab").Pool.Generate();
			isPrefabReady = true;
			OnAssetLoaded();
		}

		protected override void OnInitComplete()
		{
			CurrScene.AddBullet(this);
		}

		protected override bool Init()
		{
			if (!base.Init())
				return false;
			Pos = startPos;

			// effection was created in OnAssetLoaded when InitAsset finished.
			effection.colliderGroup = (byte)CollisionGroups.BULLET;

			collisionReceiver = PrefabAddComponent<CollisionReceiver>();
			// This subscription is removed in Destroy only when isObjectReady is set.
			collisionReceiver.EnterEvent += OnCollision;

			Transform.LookAt(targetPos);

			// Play Fly Effect
			BulletStageDataHelper flySt = levelData.flying;
			PlayEffect(flySt.effectData);

			return true;
		}

		#endregion

		/// <summary>
		/// The prefab goes back to the template pool instead of being destroyed through
		/// BaseObject.Destroy.
		/// </summary>
		public override void Destroy()
		{
			if (isObjectReady)
			{
				ClearEffect();
				collisionReceiver.EnterEvent -= OnCollision;
			}
			PrefabPoolManager.Instance.Get("Templates/P_T_Bullet.prefab").Pool.Collect(prefab);
			CurrScene = null;
			CurrObjectResController = null;
			isObjectReady = false;
		}
	}
}
