/*
 * Flies a bullet along an arc using a ParabolaMover, which is advanced manually from OnUpdate
 * while the stage is FLYING. Init snaps the target onto terrain and starts the mover. The mover's
 * floor callback ends the flight. Turning is handled through OnSetDirection, and a non-piercing
 * bullet stops on its first hit in flight.
 */
using UnityEngine;
using EngineCommon;
using GameData;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj.Configs;
using GameObj.Components;

namespace GameObj
{
	public class BulletParabola : BulletBase
	{
		public BulletParabola(int bulletUID, Creature owner, byte targetType, BulletCfgDataHelper cfgData, BulletLevelCfgDataHelper levelData, Vector3 pos, Vector3 targetPos, double hitRate, int hitVal)
			: this(bulletUID, owner, targetType, cfgData, levelData, pos, targetPos, hitRate, hitVal, true)
		{
		}

		public BulletParabola(int bulletUID, Creature owner, byte targetType, BulletCfgDataHelper cfgData, BulletLevelCfgDataHelper levelData, Vector3 pos, Vector3 targetPos, double hitRate, int hitVal, bool hurtEnable)
			: base(bulletUID, owner, targetType, cfgData, levelData, pos, targetPos, hitRate, hitVal, hurtEnable)
		{
		}

		protected ParabolaMover mover = new ParabolaMover();

		private bool isFlyOver = false;

		public override void OnUpdate()
		{
			base.OnUpdate();
			if (!isObjectReady || !isActive)
				return;

			if (stage == (byte)BulletStage.FLYING)
			{
				// This runs after base.OnUpdate even when the base returned early for unsynced
				// owners. Movement therefore advances on every side, while stage timers advance
				// only on the synced one.
				mover.Update(this);
			}
		}

		protected override bool Init()
		{
			if (!base.Init())
				return false;

			// Casts down from height 50 for up to 100 units on the Terrain layer. If nothing is
			// hit, targetPos stays unchanged.
			PickTerrainPos(targetPos, ref targetPos);

			mover.TurnDirection = true;
			mover.DecreaseSpeed = false;
			mover.OnFloorHandler += OnMoveOver;
			mover.Play(this, targetPos, 3);

			return true;
		}

		public override void DoCollision(Creature target)
		{
			if (target == owner)
				return;

			base.DoCollision(target);

			if (!cfgData.data.is_through_ && stage == (byte)BulletStage.FLYING)
			{
				mover.Stop(this);
			}
		}

		protected void OnMoveOver(BaseObject obj)
		{
			if (!isFlyOver)
			{
				isFlyOver = true;
				mover.Stop(this);
				CoreSystem.Assistant.DebugHelper.Log("Stop & FlyOver");
			}

			// The stage change is left to the synced side, although the mover stops on every side.
			if (CurrScene.NeedSync(owner))
			{
				OnFlyOver();
			}
		}

		public override void OnFlyOver()
		{
			if (!isFlyOver)
			{
				isFlyOver = true;
				mover.Stop(this);
				CoreSystem.Assistant.DebugHelper.Log("Stop & FlyOver");
			}

			base.OnFlyOver();
		}

		protected override void OnSetDirection(Vector3 dir)
		{
			// Transform is null before the prefab exists, so the constructor's Direction
			// assignment does not rotate anything.
			if (Transform != null)
			{
				Transform.LookAt(Pos + dir);
			}
		}

	}
}
