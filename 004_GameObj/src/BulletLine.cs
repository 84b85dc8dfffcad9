/*
 * Moves a bullet in a straight line using a Mover. Init aligns the target with the start height
 * and starts the mover. Each update event copies the mover's position into Pos, and the completed
 * event marks the end of flight. A non-piercing bullet stops its mover on its first hit while
 * flying.
 */
using UnityEngine;
using EngineCommon;
using EngineCommon.Atomic;
using GameData;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj.Configs;

namespace GameObj
{
	public class BulletLine : BulletBase
	{
		public BulletLine(int bulletUID, Creature owner, byte targetType, BulletCfgDataHelper cfgData, BulletLevelCfgDataHelper levelData, Vector3 pos, Vector3 targetPos, double hitRate, int hitVal)
			: this(bulletUID, owner, targetType, cfgData, levelData, pos, targetPos, hitRate, hitVal, true)
		{
		}

		public BulletLine(int bulletUID, Creature owner, byte targetType, BulletCfgDataHelper cfgData, BulletLevelCfgDataHelper levelData, Vector3 pos, Vector3 targetPos, double hitRate, int hitVal, bool hurtEnable)
			: base(bulletUID, owner, targetType, cfgData, levelData, pos, targetPos, hitRate, hitVal, hurtEnable)
		{
		}

		protected Mover mover = new Mover();

		private bool isFlyOver = false;

		protected override bool Init()
		{
			if (!base.Init())
				return false;

			// Keeps the flight level. For example, a start y of 1.2 with target (5,0,8) gives
			// target (5,1.2,8).
			targetPos.y = startPos.y;

			mover.position = Pos;
			mover.target = targetPos;
			mover.speed = (float)levelData.data.fly_speed_;
			mover.CompletedEvent += MoveOverHandler;
			mover.UpdateEvent += MoveHandler;
			mover.Play();

			return true;
		}

		private void MoveHandler(Atom atom)
		{
			Pos = mover.position;
		}

		private void MoveOverHandler(Animer atom)
		{
			isFlyOver = true;
			Pos = mover.position;

			// Only the synced side advances the bullet to standby or bomb.
			if (CurrScene.NeedSync(owner))
			{
				OnFlyOver();
			}
		}

		public override void OnFlyOver()
		{
			// When OnFlyOver is called from outside before the mover finishes, the mover is
			// stopped once and the bullet is snapped to its current position.
			if (!isFlyOver)
			{
				isFlyOver = true;
				mover.Stop();
				Pos = mover.position;
				CoreSystem.Assistant.DebugHelper.Log("Stop & FlyOver");
			}

			base.OnFlyOver();
		}

		public override void DoCollision(Creature target)
		{
			if (target == owner)
				return;


			base.DoCollision(target);

			if (!cfgData.data.is_through_ && stage == (byte)BulletStage.FLYING)
			{
				mover.Stop();
			}
		}

		public override void Destroy()
		{
			// The handlers were attached in Init, so they are detached only when Init completed.
			if (isObjectReady)
			{
				mover.CompletedEvent -= MoveOverHandler;
				mover.UpdateEvent -= MoveHandler;
			}

			base.Destroy();
		}
	}
}
