/*
 * A stationary, non-combat NPC built from a FunctionNpcInfo. Every movement request is refused:
 * Move and Jump return false, FastMove returns a zero vector, and CancelMove reports success. It
 * is never a valid target and never attackable. Being picked runs its pick events and then tells
 * the scene. Whether it is hostile is decided first by the scene, with players as the fallback
 * enemies.
 */
using UnityEngine;
using GameData;
using GameObj.Components;
using GameObj.GameStates;
using GameCommon;
using GameObj.Configs;
using GameObj.Interfaces;
using GameObj.Assistant;

namespace GameObj
{
    public class FuncNpc : Npc
    {
        #region ---·ö×ÖÇø---

        #region ---Êý¾Ý---

        /// <summary>
        /// The same object handed to the base constructor, kept with its concrete type so
        /// FuncNpcData can return it without a cast.
        /// </summary>
        protected FunctionNpcInfo funcNpcData;
        public FuncNpc(FunctionNpcInfo data)
            : base(data)
        {
            funcNpcData = data;
        }

        public FunctionNpcInfo FuncNpcData
        {
            get
            {
                return funcNpcData;
            }
        }

        /// <summary>
        /// Succeeds unconditionally, because the Move, Jump and FastMove overrides never start any
        /// movement to cancel.
        /// </summary>
        public override bool CancelMove()
        {
            return true;
        }

        public override bool Move(Vector3 target, float stopDistance)
        {
            return false;
        }

        public override bool Jump(Vector3 target)
        {
            return false;
        }

        public override Vector3 FastMove(Vector3 dir, float time, float distance, bool turnDirection)
        {
            return Vector3.zero;
        }

        #endregion
        #region ---¶¯×÷---

        protected override void OnAssetLoaded()
        {
            base.OnAssetLoaded();
            // Runs after the base asset setup. The prefab name that follows takes the class ID
            // cast to ushort, so only its low 16 bits appear; for example, 70000 would become
            // "Npc_4464".
            CategoryHelper.Attach(Transform, "Npc", true);

            // ³¡¾°¹¤¾ßÐèÒªIDµ¹Ðò²éÕÒ,ËùÒÔ²»¿ÉÒÔ×ÔÐÐ¸ü¸Ä
            prefab.name = "Npc_" + (ushort)NpcIDPolicy.GetClassID(creatureData.id_);
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override void OnBePick(Creature picker)
        {
            if (OnBePickEvents != null)
            {
                // runParams is shared state. The picker is placed in self only for this call, and
                // Reset clears it afterwards so later uses do not see it. The scene is notified
                // whether or not any events exist.
                runParams.self = picker;
                OnBePickEvents.Execute(runParams);
                runParams.Reset();
            }
            CurrScene.OnPickFuncNpc(this, picker);

            return;
        }

        public override bool IsValidTarget()
        {
            return false;
        }

        public override bool IsAttackable()
        {
            return false;
        }

        #endregion
        #region ---é¨×é¼þ---

        protected override void InitLogicComponents()
        {
            base.InitLogicComponents();

            // Added on top of the base components at setup, using the BaTi level
            // HURT_FASTMOVE_FUKONG_DAODI.
            AddBaTi(BatiLevel.HURT_FASTMOVE_FUKONG_DAODI);
        }

        public override bool IsEnemy(Creature target)
        {
            // A definite IS_ENEMY or NOT_ENEMY from the scene wins. Any other result falls
            // through, so only a Player target counts as an enemy.
            EnemyResult res = CurrScene.IsEnemy(this, target);
            switch (res)
            {
                case EnemyResult.IS_ENEMY: return true;
                case EnemyResult.NOT_ENEMY: return false;
                default:
                    break;
            }

            return target is GameObj.Player;
        }

        #endregion

        #endregion
    }
}
