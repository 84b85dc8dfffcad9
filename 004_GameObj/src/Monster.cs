/*
 * Builds hostile NPCs from monster data, taking their attack float from it, and settles enmity
 * with the scene's rules first.
 */
namespace GameObj
{
	using UnityEngine;
	using GameData;
	using GameObj.Configs;
	using GameObj.Assistant;
	using GameObj.Interfaces;

	public class Monster : Npc
	{
		protected MonsterInfo monsterData;

        public Monster(MonsterInfo data) : base(data)
        {
			monsterData = data;
            atkFloat = data.atk_float_;
		}

		public MonsterInfo MonsterData
		{
			get { return monsterData; }
		}

		public override bool IsEnemy( Creature target )
		{
			// The scene's verdict wins; when it is undecided, only players count as enemies.
			switch (CurrScene.IsEnemy(this, target))
			{
				case EnemyResult.IS_ENEMY:
					return true;
				case EnemyResult.NOT_ENEMY:
					return false;
				default:
					break;
			}
			return target is Player;
		}

        protected override void OnAssetLoaded()
        {
            base.OnAssetLoaded();
            // Groups the object under a Monster category and names the prefab by its class id.
            CategoryHelper.Attach(Transform, "Monster", true);
            prefab.name = "Monster_" + (ushort)NpcIDPolicy.GetClassID(creatureData.id_);
        }
        public override void Destroy()
        {
            base.Destroy();
        }
	}
}
