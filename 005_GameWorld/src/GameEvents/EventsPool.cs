/*
 * A static library of event handlers that skills, buffs, guide scripts and scene scripts run by
 * name-like registration. Each handler receives an EventParams (self, other, positions, HitRate,
 * HitValue, undo handler) and an object[] of configured values. It converts those values, returns
 * early on short arrays or a missing other, and applies a stat, HP, buff, movement, scene or UI
 * change. Most handlers then record the outcome with SaveEffect, and reversible stat and limit
 * changes register their inverse with undoHandler. Damage runs TargetGetHit, then CalcHit, then
 * DoChangeHP/DoChangeTargetHP, then ShowCharacter. Static fields pass run params into per-creature
 * scene callbacks, so callers save and restore runParams.other around each walk.
 */
using System;
using System.Collections.Generic;
using EngineCommon.Components;
using GameWorld.Scene;
using GameData.DataDefs;
using GameObj;
using GameObj.Components;
using GameObj.Configs;
using UnityEngine;
using CoreSystem.Assistant;
using UserInterface.Basis;
using GameObj.Interfaces;
using CoreSystem.Basis;
using UserInterface.Windows;
using UserInterface.Events;
using UserInterface.Controls;
using UserInterface.Data;
using YINGZHILEVEL = GameObj.Components.YingZhiTypes;
using TaskType = Data.TaskTypes;

namespace GameWorld.GameEvents
{
    /// <summary>
    /// 调用
    /// </summary>
    class EventsPool
    {
        /// <summary>
        /// Selectors for the dirType parameter read by Move, FastMove, TargetFastMove, AddJiFei,
        /// ForceJiFei, TargetAddJiFei, TargetAddFuKong and TargetForceJiFei. Each of those switches
        /// maps 0..3 to a vector built from runParams.direction or from occurPos and the mover's
        /// position. Any other number falls to the default case and leaves the direction as a zero
        /// vector.
        /// </summary>
        public class FastMoveDirType
        {
            /// <summary>不填方向则未设定方向，</summary>
            public const byte EVT_DIR			    = 0;	//执行者的方向
            public const byte EVT_DIR_REVERSE	    = 1;	//执行者方向的反方向
            public const byte EVT_CENTER_DIR		= 2;	//中心到执行者方向
            public const byte EVT_CENTER_DIR_REVERSE= 3;	//执行者到中心方向
            /// <summary>
            /// One past the last selector, so it equals the number of direction modes. None of the
            /// switches below has a case for it, so passing 4 behaves like any other unknown
            /// dirType and yields a zero direction.
            /// </summary>
            public const byte MAX				    = 4;
        }

        #region 全局运行变量
        /// <summary>
        /// Carries the EventParams of the AddBuffByDistance call that is walking a camp, because
        /// the per-creature callback only receives the creature and an object[]. It is set just
        /// before ForEachCampCreature and set back to null right after the walk.
        /// </summary>
        private static GameObj.Configs.EventParams exRunParams = null;
        /// <summary>
        /// Plays the same role for AreaHit and DoAreaHit, but holds the caller's own EventParams
        /// object rather than a copy. Writes through it to HitRate and other therefore land on the
        /// caller's params, which is why AreaHit saves and restores both around the walk.
        /// </summary>
        public static GameObj.Configs.EventParams areaHitParams = null;
        /// <summary>
        /// Percentage in units of 1/10000 used by the camp HP walk; 2500 means 25%. It is written
        /// by CampChangeHPByPercent or CampChangeHPByCasterPercent before the walk and read by the
        /// matching DoCamp callback for each creature.
        /// </summary>
        private static int campChangeHpIntPercent = 0;
        /// <summary>
        /// EventParams of the running camp HP change, read by the per-creature callbacks and reset
        /// to null when the walk ends. A camp change started from inside the walk would overwrite
        /// it and campChangeHpIntPercent before the outer walk finishes.
        /// </summary>
        private static GameObj.Configs.EventParams campChangeHpRunParams = null;
        #endregion

        public EventsPool()
        {
        }

        /// <summary>
        /// Registers the attribute handlers with the pool: flat and percent attack, defense and max
        /// HP, neglect, dodge, damage modifiers, HP changes, the one-calculation counters, anger,
        /// and the HP or stat changes scaled by a creature's own stats. Each is wrapped in an
        /// EventCallType delegate with the shared (EventParams, params object[]) signature.
        /// </summary>
        public static void InitAboutAttr(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(ChangeAtk));
            pool.Add(new EventCallType(ChangeAtkByPercent));
            pool.Add(new EventCallType(TargetChangeAtk));
            pool.Add(new EventCallType(TargetChangeAtkByPercent));

            pool.Add(new EventCallType(ChangeDef));
            pool.Add(new EventCallType(ChangeDefByPercent));
            pool.Add(new EventCallType(TargetChangeDef));
            pool.Add(new EventCallType(TargetChangeDefByPercent));

            pool.Add(new EventCallType(ChangeAtkNeglect));
            pool.Add(new EventCallType(TargetChangeAtkNeglect));
            pool.Add(new EventCallType(ChangeDefNeglect));
            pool.Add(new EventCallType(TargetChangeDefNeglect));

            pool.Add(new EventCallType(ChangeDodge));
            pool.Add(new EventCallType(TargetChangeDodge));
            pool.Add(new EventCallType(ChangeNohit));
            pool.Add(new EventCallType(TargetChangeNohit));

            pool.Add(new EventCallType(ChangeDamageIncrease));
            pool.Add(new EventCallType(TargetChangeDamageIncrease));
            pool.Add(new EventCallType(ChangeHurtDecrease));
            pool.Add(new EventCallType(TargetChangeHurtDecrease));
            pool.Add(new EventCallType(ChangeHurtReflect));
            pool.Add(new EventCallType(TargetChangeHurtReflect));
            pool.Add(new EventCallType(ChangeSuckHp));
            pool.Add(new EventCallType(TargetChangeSuckHp));

            pool.Add(new EventCallType(ChangeMaxHp));
            pool.Add(new EventCallType(TargetChangeMaxHp));

            pool.Add(new EventCallType(ChangeMaxHpByPercent));
            pool.Add(new EventCallType(TargetChangeMaxHpByPercent));

            pool.Add(new EventCallType(CampChangeHPByPercent));
            pool.Add(new EventCallType(ChangeHP));
            pool.Add(new EventCallType(TargetChangeHP));
            pool.Add(new EventCallType(ChangeHPByPercent));
            pool.Add(new EventCallType(TargetChangeHPByPercent));

            pool.Add(new EventCallType(ChangeAtkNeglectOnce));
            pool.Add(new EventCallType(ChangeDefNeglectOnce));
            pool.Add(new EventCallType(ChangeDamageIncreaseOnce));
            pool.Add(new EventCallType(ChangeHurtDecreaseOnce));
            pool.Add(new EventCallType(ChangeSuckHpOnce));
            pool.Add(new EventCallType(ChangeHurtReflectOnce));
            pool.Add(new EventCallType(ChangeAngerVal));

            pool.Add(new EventCallType(RecoveryByMaxHp));
            pool.Add(new EventCallType(RemoveHpByMaxHp));
            pool.Add(new EventCallType(RecoveryByAdderMaxHp));
            pool.Add(new EventCallType(RemoveHpByAdderMaxHp));
            pool.Add(new EventCallType(IncreaseDefByAdderDef));
            pool.Add(new EventCallType(DecreaseDefByAdderDef));
            pool.Add(new EventCallType(DecreaseAtkByAdderDef));
            pool.Add(new EventCallType(IncreaseAtkByAdderAtk));

            pool.Add(new EventCallType(TargetRemoveHpByMaxHp));

        }

        /// <summary>
        /// Multiplies HitRate by the defense of runParams.other, negates the result and passes it
        /// to ChangeAtk on self. With HitRate 0.3 and other def_ 500 the value is -150. Nothing
        /// happens when other is null. Because ChangeAtk records the undo, the change is reversible
        /// like a direct ChangeAtk. The int goes through Convert.ToInt16, so a product outside the
        /// short range throws OverflowException.
        /// </summary>
        private static void DecreaseAtkByAdderDef(GameObj.Configs.EventParams envParams, params object[] parametors)
        {
            if (envParams.other != null)
            {
                int val = 0 - (int)(envParams.HitRate * envParams.other.CreatureData.def_);
                ChangeAtk(envParams, new object[] { val });
            }
        }

        /// <summary>
        /// Same scaling as DecreaseAtkByAdderDef, but the negated product lowers self's defense
        /// through ChangeDef. With HitRate 0.2 and other def_ 400, self's defense drops by 80 and
        /// the undo entry restores +80.
        /// </summary>
        private static void DecreaseDefByAdderDef(GameObj.Configs.EventParams envParams, params object[] parametors)
        {
            if (envParams.other != null)
            {
                int val = 0 - (int)(envParams.HitRate * envParams.other.CreatureData.def_);
                ChangeDef(envParams, new object[] { val });
            }
        }

        /// <summary>
        /// Adds HitRate times other's defense to self's defense through ChangeDef. With HitRate 0.5
        /// and other def_ 300, self gains 150 defense. The value is truncated toward zero by the
        /// int cast before the short conversion.
        /// </summary>
        private static void IncreaseDefByAdderDef(GameObj.Configs.EventParams envParams, params object[] parametors)
        {
            if (envParams.other != null)
            {
                int val = (int)(envParams.HitRate * envParams.other.CreatureData.def_);
                ChangeDef(envParams, new object[] { val });
            }
        }

        /// <summary>
        /// Adds HitRate times other's attack to self's attack through ChangeAtk, so a buff can copy
        /// part of its adder's attack. With HitRate 0.25 and other atk_ 800, the value is +200. It
        /// is skipped when other is null.
        /// </summary>
        private static void IncreaseAtkByAdderAtk(GameObj.Configs.EventParams envParams, params object[] parametors)
        {
            if (envParams.other != null)
            {
                int val = (int)(envParams.HitRate * envParams.other.CreatureData.atk_);
                ChangeAtk(envParams, new object[] { val });
            }
        }

        /// <summary>
        /// Damages self by HitRate times other's max HP through ChangeHP, so the amount follows the
        /// adder's HP pool rather than the victim's. With HitRate 0.1 and other max_hp_ 3000,
        /// ChangeHP gets -300. ChangeHP takes an int, so there is no short limit here, and a
        /// product truncated to 0 is ignored inside ChangeHP.
        /// </summary>
        private static void RemoveHpByAdderMaxHp(GameObj.Configs.EventParams envParams, params object[] parametors)
        {
            if(envParams.other != null)
            {
                int val = 0 - (int)(envParams.HitRate * envParams.other.CreatureData.max_hp_);
                ChangeHP(envParams, new object[] { val });
            }
        }

        /// <summary>
        /// Heals self by HitRate times other's max HP through ChangeHP. The heal is dropped in
        /// DoChangeHP when self carries the RECOVERY limit.
        /// </summary>
        private static void RecoveryByAdderMaxHp(GameObj.Configs.EventParams envParams, params object[] parametors)
        {
            if (envParams.other != null)
            {
                int val = (int)(envParams.HitRate * envParams.other.CreatureData.max_hp_);
                ChangeHP(envParams, new object[] { val });
            }
        }

        /// <summary>
        /// Damages self by a fraction of its own max HP, for example HitRate 0.05 and max_hp_ 2000
        /// gives -100. It returns first when self is not attackable, so invincible creatures take
        /// nothing from this handler.
        /// </summary>
        private static void RemoveHpByMaxHp(GameObj.Configs.EventParams envParams, params object[] parametors)
        {
            if(!envParams.self.IsAttackable())
                return;
            int val = 0 - (int)(envParams.HitRate * envParams.self.CreatureData.max_hp_);
            ChangeHP(envParams, new object[] { val });
        }

        /// <summary>
        /// Heals self by HitRate times its own max HP; 0.1 of 1500 restores 150. There is no
        /// attackable check. Only the RECOVERY limit in DoChangeHP can block it.
        /// </summary>
        private static void RecoveryByMaxHp(GameObj.Configs.EventParams envParams, params object[] parametors)
        {
            int val = (int)(envParams.HitRate * envParams.self.CreatureData.max_hp_);
            ChangeHP(envParams, new object[] { val });
        }

        /// <summary>
        /// Requires other to be present and attackable. The amount is computed from
        /// self.CreatureData.max_hp_ and applied to other through TargetChangeHP, which also
        /// records it under TargetChangeHP.
        /// </summary>
        private static void TargetRemoveHpByMaxHp(GameObj.Configs.EventParams envParams, params object[] parametors)
        {
            if(envParams.other != null && envParams.other.IsAttackable())
            {
                int val = 0 - (int)(envParams.HitRate * envParams.self.CreatureData.max_hp_);
                TargetChangeHP(envParams, new object[] { val });
            }
        }

		/// <summary>
		/// Applies a flat attack change to self. AddAttrChange takes the attribute, a flat amount
		/// in the second argument and a percent amount in the third; compare ChangeAtkByPercent.
		/// Convert.ToInt16 throws OverflowException for values outside -32768..32767. An empty
		/// parameter array leaves everything untouched.
		/// </summary>
		public static void ChangeAtk(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
            if (parameters.Length < 1)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_ATK, val, 0);
            // SaveEffect records the creature, the handler name and the value actually applied.
            runParams.SaveEffect(runParams.self, "ChangeAtk", val);
            if (runParams.undoHandler != null)
            {
                // The undo entry re-runs ChangeAtk with the negated value, so undoing +50 applies
                // -50. It is registered only when the caller supplied an undo handler; otherwise
                // the change is permanent.
                runParams.undoHandler.StoreValChange(ChangeAtk, -val);
            }
        }

        /// <summary>
        /// Percent version of ChangeAtk: the value goes into AddAttrChange's third argument with 0
        /// as the flat part. The undo again calls this same handler with the negated value.
        /// </summary>
        public static void ChangeAtkByPercent(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_ATK, 0, val);
            runParams.SaveEffect(runParams.self, "ChangeAtkByPercent", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(ChangeAtkByPercent, -val);
            }
        }

        /// <summary>
        /// Target version of ChangeAtk. It returns when other is null, applies the change to other,
        /// and records the effect against other so the record points at the creature that changed.
        /// </summary>
        public static void TargetChangeAtk(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_ATK, val, 0);
            runParams.SaveEffect(runParams.other, "TargetChangeAtk", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(TargetChangeAtk, -val);
            }
        }

        /// <summary>
        /// Percent attack change on other. The guards match TargetChangeAtk, and the undo calls
        /// TargetChangeAtkByPercent with the negated value.
        /// </summary>
        public static void TargetChangeAtkByPercent(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_ATK, 0, val);
            runParams.SaveEffect(runParams.other, "TargetChangeAtkByPercent", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(TargetChangeAtkByPercent, -val);
            }
        }

        /// <summary>
        /// Flat defense change on self through ATTR_DEF. It follows the ChangeAtk pattern,
        /// including the short conversion limit and the negated undo.
        /// </summary>
        public static void ChangeDef(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_DEF, val, 0);
            runParams.SaveEffect(runParams.self, "ChangeDef", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(ChangeDef, -val);
            }
        }

        /// <summary>
        /// Percent defense change on self, passed in AddAttrChange's third argument.
        /// </summary>
        public static void ChangeDefByPercent(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_DEF, 0, val);
            runParams.SaveEffect(runParams.self, "ChangeDefByPercent", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(ChangeDefByPercent, -val);
            }
        }

        /// <summary>
        /// Flat defense change on other; does nothing when other is null.
        /// </summary>
        public static void TargetChangeDef(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_DEF, val, 0);
            runParams.SaveEffect(runParams.other, "TargetChangeDef", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(TargetChangeDef, -val);
            }
        }

        /// <summary>
        /// Percent defense change on other; does nothing when other is null.
        /// </summary>
        public static void TargetChangeDefByPercent(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_DEF, 0, val);
            runParams.SaveEffect(runParams.other, "TargetChangeDefByPercent", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(TargetChangeDefByPercent, -val);
            }
        }

        /// <summary>
        /// Needs two parameters: a flat amount for ATTR_ATK_NEGLECT and a rate for
        /// ATTR_ATK_NEGLECT_RATE. Both go in the flat slot of AddAttrChange. Because two values
        /// change together, the undo uses StoreEventChange with both negated instead of the
        /// single-value StoreValChange.
        /// </summary>
        public static void ChangeAtkNeglect(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_ATK_NEGLECT, val, 0);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_ATK_NEGLECT_RATE, valRate, 0);
            runParams.SaveEffect(runParams.self, "ChangeAtkNeglect", val, valRate);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(ChangeAtkNeglect, -val, -valRate);
            }
        }

        /// <summary>
        /// Two-value attack-neglect change applied to other, with a combined undo of both negated
        /// values. Fewer than two parameters or a null other skips it.
        /// </summary>
        public static void TargetChangeAtkNeglect(GameObj.Configs.EventParams runParams, params object[] parameters)
        {

            if (parameters.Length < 2 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_ATK_NEGLECT, val, 0);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_ATK_NEGLECT_RATE, valRate, 0);
            runParams.SaveEffect(runParams.other, "TargetChangeAtkNeglect", val, valRate);

            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(TargetChangeAtkNeglect, -val, -valRate);
            }
        }

        /// <summary>
        /// Two-value change to self's defense neglect and defense-neglect rate, undone as a pair.
        /// </summary>
        public static void ChangeDefNeglect(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_DEF_NEGLECT, val, 0);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_DEF_NEGLECT_RATE, valRate, 0);
            runParams.SaveEffect(runParams.self, "ChangeDefNeglect", val, valRate);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(ChangeDefNeglect, -val, -valRate);
            }
        }

        /// <summary>
        /// Two-value change to other's defense neglect and defense-neglect rate; skipped when other
        /// is null.
        /// </summary>
        public static void TargetChangeDefNeglect(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_DEF_NEGLECT, val, 0);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_DEF_NEGLECT_RATE, valRate, 0);
            runParams.SaveEffect(runParams.other, "TargetChangeDefNeglect", val, valRate);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(TargetChangeDefNeglect, -val, -valRate);
            }
        }

        /// <summary>
        /// Flat dodge change on self through ATTR_DODGE, undone with the negated value.
        /// </summary>
        public static void ChangeDodge(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_DODGE, val, 0);
            runParams.SaveEffect(runParams.self, "ChangeDodge", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(ChangeDodge, -val);
            }
        }

        /// <summary>
        /// Flat dodge change on other; skipped when other is null.
        /// </summary>
        public static void TargetChangeDodge(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_DODGE, val, 0);
            runParams.SaveEffect(runParams.other, "TargetChangeDodge", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(TargetChangeDodge, -val);
            }
        }

        /// <summary>
        /// Flat change to self's ATTR_NOHIT, undone with the negated value.
        /// </summary>
        public static void ChangeNohit(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_NOHIT, val, 0);
            runParams.SaveEffect(runParams.self, "ChangeNohit", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(ChangeNohit, -val);
            }
        }

        /// <summary>
        /// Flat change to other's ATTR_NOHIT; skipped when other is null.
        /// </summary>
        public static void TargetChangeNohit(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_NOHIT, val, 0);
            runParams.SaveEffect(runParams.other, "TargetChangeNohit", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(TargetChangeNohit, -val);
            }
        }

        /// <summary>
        /// Changes self's damage-increase value and rate as a pair. It accepts an optional third
        /// parameter only when exactly three are given: 1 sets isShowCrit true and any other number
        /// sets it false. That flag picks the crit color and the larger floating number for the
        /// next HP number this creature shows. Only the two stats are undone, not the flag.
        /// </summary>
        public static void ChangeDamageIncrease(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            if(parameters.Length == 3)
            {
                // The flag is stored on self's data component and read by DoChangeHP for self and
                // by DoChangeTargetHP for hits on other. DoChangeTargetHP clears it afterwards.
                runParams.self.CreatureDataComponent.isShowCrit = Convert.ToInt16(parameters[2]) == 1 ? true : false;
            }
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_DAMAGE_INCREASE, val, 0);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_DAMAGE_INCREASE_RATE, valRate, 0);
            runParams.SaveEffect(runParams.self, "ChangeDamageIncrease", val, valRate);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(ChangeDamageIncrease, -val, -valRate);
            }
        }

        /// <summary>
        /// Target version of ChangeDamageIncrease. Here the optional crit flag is written to
        /// other's data component, so it affects numbers shown when other is the attacking side.
        /// </summary>
        public static void TargetChangeDamageIncrease(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            if (parameters.Length == 3)
            {
                runParams.other.CreatureDataComponent.isShowCrit = Convert.ToInt16(parameters[2]) == 1 ? true : false;
            }
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_DAMAGE_INCREASE, val, 0);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_DAMAGE_INCREASE_RATE, valRate, 0);
            runParams.SaveEffect(runParams.other, "TargetChangeDamageIncrease", val, valRate);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(TargetChangeDamageIncrease, -val, -valRate);
            }
        }

        /// <summary>
        /// Changes self's hurt-decrease value and rate as a pair, with a combined negated undo.
        /// </summary>
        public static void ChangeHurtDecrease(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_HURT_DECREASE, val, 0);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_HURT_DECREASE_RATE, valRate, 0);
            runParams.SaveEffect(runParams.self, "ChangeHurtDecrease", val, valRate);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(ChangeHurtDecrease, -val, -valRate);
            }
        }

        /// <summary>
        /// Changes other's hurt-decrease value and rate; skipped without two parameters or without
        /// other.
        /// </summary>
        public static void TargetChangeHurtDecrease(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_HURT_DECREASE, val, 0);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_HURT_DECREASE_RATE, valRate, 0);
            runParams.SaveEffect(runParams.other, "TargetChangeHurtDecrease", val, valRate);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(TargetChangeHurtDecrease, -val, -valRate);
            }
        }

        /// <summary>
        /// Changes self's hurt-reflect value and rate as a pair, with a combined negated undo.
        /// </summary>
        public static void ChangeHurtReflect(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_HURT_REFLECT, val, 0);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_HURT_REFLECT_RATE, valRate, 0);
            runParams.SaveEffect(runParams.self, "ChangeHurtReflect", val, valRate);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(ChangeHurtReflect, -val, -valRate);
            }
        }

        /// <summary>
        /// Changes other's hurt-reflect value and rate; skipped when other is null.
        /// </summary>
        public static void TargetChangeHurtReflect(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_HURT_REFLECT, val, 0);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_HURT_REFLECT_RATE, valRate, 0);
            runParams.SaveEffect(runParams.other, "TargetChangeHurtReflect", val, valRate);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(TargetChangeHurtReflect, -val, -valRate);
            }
        }

        /// <summary>
        /// Changes self's suck-HP value and rate as a pair, with a combined negated undo.
        /// </summary>
        public static void ChangeSuckHp(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_SUCK_HP, val, 0);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_SUCK_HP_RATE, valRate, 0);
            runParams.SaveEffect(runParams.self, "ChangeSuckHp", val, valRate);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(ChangeSuckHp, -val, -valRate);
            }
        }

        /// <summary>
        /// Changes other's suck-HP value and rate; skipped when other is null.
        /// </summary>
        public static void TargetChangeSuckHp(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_SUCK_HP, val, 0);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_SUCK_HP_RATE, valRate, 0);
            runParams.SaveEffect(runParams.other, "TargetChangeSuckHp", val, valRate);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(TargetChangeSuckHp, -val, -valRate);
            }
        }

        /// <summary>
        /// Flat change to self's ATTR_HP attribute, recorded as ChangeMaxHp. It goes through
        /// AddAttrChange and does not call ChangeHP, so it is separate from the current-HP handlers
        /// below.
        /// </summary>
        public static void ChangeMaxHp(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_HP, val, 0);
            runParams.SaveEffect(runParams.self, "ChangeMaxHp", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(ChangeMaxHp, -val);
            }
        }

        /// <summary>
        /// Percent change to self's ATTR_HP attribute, using AddAttrChange's third argument.
        /// </summary>
        public static void ChangeMaxHpByPercent(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.self.AddAttrChange((sbyte)AttrTypes.ATTR_HP, 0, val);
            runParams.SaveEffect(runParams.self, "ChangeMaxHpByPercent", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(ChangeMaxHpByPercent, -val);
            }
        }

        /// <summary>
        /// Flat ATTR_HP change on other; skipped when other is null.
        /// </summary>
        public static void TargetChangeMaxHp(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_HP, val, 0);
            runParams.SaveEffect(runParams.other, "TargetChangeMaxHp", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(TargetChangeMaxHp, -val);
            }
        }

        /// <summary>
        /// Percent ATTR_HP change on other; skipped when other is null.
        /// </summary>
        public static void TargetChangeMaxHpByPercent(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null)
            {
                return;
            }
            short val = Convert.ToInt16(parameters[0]);
            runParams.other.AddAttrChange((sbyte)AttrTypes.ATTR_HP, 0, val);
            runParams.SaveEffect(runParams.other, "TargetChangeMaxHpByPercent", val);
            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreValChange(TargetChangeMaxHpByPercent, -val);
            }
        }

        /// <summary>
        /// Spawns the floating HP number over a creature. The color comes from one of three
        /// configured key pairs: negative values on a LocalServant, negative values on any other
        /// creature, and zero or positive values. Within each pair, doubleHit selects the crit key.
        /// doubleHit also switches from GenerateNormalNumber to GenerateCrazyNumber. Without an
        /// open UnsafeHUDWindow nothing is shown.
        /// </summary>
        public static void ShowCharacter(GameObj.Creature creaure, int value, bool doubleHit)
        {
            Color color = Color.white;
            if (value < 0)
            {
                if (creaure is LocalServant)
                {
                    color = ColorCfgHelper.Instance.GetColor("受击");
                    if (doubleHit) color = ColorCfgHelper.Instance.GetColor("受击暴击");
                }
                else
                {
                    color = ColorCfgHelper.Instance.GetColor("攻击");
                    if (doubleHit) color = ColorCfgHelper.Instance.GetColor("攻击暴击");
                }
            }
            else
            {
                color = ColorCfgHelper.Instance.GetColor("治疗");
                if (doubleHit) color = ColorCfgHelper.Instance.GetColor("治疗暴击");
            }
            UnsafeHUDWindow HUDWND = UIManager.Window<UnsafeHUDWindow>();
            if (HUDWND != null)
            {
                if (doubleHit)
                {
                    HUDWND.GenerateCrazyNumber(creaure.Pos, value, color);
                }
                else
                {
                    HUDWND.GenerateNormalNumber(creaure.Pos, value, color);
                }
            }
        }

        /// <summary>
        /// Shortcut that plays the hurt effect; DoChangeHP(runParams, val, false) is used where
        /// only the number should appear.
        /// </summary>
        public static void DoChangeHP(GameObj.Configs.EventParams runParams, int val)
        {
            DoChangeHP(runParams, val, true);
        }

        /// <summary>
        /// Applies an HP delta to self and gives feedback. A zero delta does nothing. A heal is
        /// dropped while self has the RECOVERY limit. Damage is dropped once hp_ is already 0, so a
        /// dead creature shows no more numbers. Otherwise self.ChangeHP runs, then an optional hurt
        /// effect, then the floating number.
        /// </summary>
        public static void DoChangeHP(GameObj.Configs.EventParams runParams, int val, bool isPlayEffect)
        {
            CreatureInfo info = runParams.self.CreatureData;

            if (val == 0)
            {
                return;
            }
            else if (val > 0)
            {
                // 不可回复
                if (runParams.self.HasLimit(LimitTypes.RECOVERY))
                {
                    return;
                }
            }
            else if (val < 0)
            {
                if (info.hp_ == 0)
                {
                    return;
                }
            }
            
            runParams.self.ChangeHP(val);

            // hurtEffectCount lives on the EventParams, so one params object shared across many
            // targets, as in AreaHit, plays at most maxHurtEffectCount effects in total. The
            // floating number is still shown for every target.
            if(isPlayEffect && runParams.hurtEffect != null 
                && runParams.hurtEffectCount < EffectCfgDataHelper.maxHurtEffectCount)
            {
                runParams.hurtEffect.Play(null, runParams.self);
                runParams.hurtEffectCount++;
            }

			// Self's crit flag chooses the number style here and is left set; only
			// DoChangeTargetHP resets it.
			ShowCharacter(runParams.self, val, runParams.self.CreatureDataComponent.isShowCrit);
		}

        public static void DoChangeTargetHP(GameObj.Configs.EventParams runParams, int val)
        {
            DoChangeTargetHP(runParams, val, true);
        }

        /// <summary>
        /// Mirror of DoChangeHP for runParams.other, with the same zero, recovery-limit and
        /// already-dead checks. It reads other.CreatureData before any null check, so callers must
        /// supply other.
        /// </summary>
        public static void DoChangeTargetHP(GameObj.Configs.EventParams runParams, int val, bool isPlayEffect)
        {
            CreatureInfo info = runParams.other.CreatureData;

            if (val == 0)
            {
                return;
            }
            else if (val > 0)
            {
                // 不可回复
                if (runParams.other.HasLimit(LimitTypes.RECOVERY))
                {
                    return;
                }
            }
            else if (val < 0)
            {
                if (info.hp_ == 0)
                {
                    return;
                }
            }

            runParams.other.ChangeHP(val);

            if (isPlayEffect && runParams.hurtEffect != null
                && runParams.hurtEffectCount < EffectCfgDataHelper.maxHurtEffectCount)
            {
                runParams.hurtEffect.Play(null, runParams.other);
                runParams.hurtEffectCount++;
            }

            // The style comes from the attacker's isShowCrit, and the next line clears it. A crit
            // flag set by ChangeDamageIncrease therefore styles exactly one number on a target.
            ShowCharacter(runParams.other, val, runParams.self.CreatureDataComponent.isShowCrit);

            runParams.self.CreatureDataComponent.isShowCrit = false;
        }

        /// <summary>
        /// Per-creature callback for CampChangeHPByPercent. It skips dead or invalid targets. The
        /// amount is the target's own max HP times the percent over 10000, so 8000 × 2500 / 10000 =
        /// 2000, and a negative percent damages. The caster's info is swapped in as the target's
        /// attribute changer for the TargetChangeHP call. The value SetAttrChanger returned is then
        /// put back.
        /// </summary>
        private static void DoCampChangeHPByPercent(GameObj.Creature creature, params object[] parameters)
        {
            if (!creature.IsAlive() || !creature.IsValidTarget())
            {
                return;
            }
            CreatureInfo info = campChangeHpRunParams.self.CreatureData;
            int val = creature.CreatureData.max_hp_ * campChangeHpIntPercent / 10000;
            BaseObjectInfo _saveInfo = creature.SetAttrChanger(info);
            // TargetChangeHP acts on runParams.other, so the shared params are pointed at the
            // current creature before each call. The outer handler restores the original other
            // after the walk.
            campChangeHpRunParams.other = creature;
            TargetChangeHP(campChangeHpRunParams, new object[] { val });
            creature.SetAttrChanger(_saveInfo);
        }

        /// <summary>
        /// Caster-based callback: every creature gets the same amount, derived from the caster's
        /// max HP. A caster with 5000 max HP and a percent of -1000 changes each living camp member
        /// by -500.
        /// </summary>
        private static void DoCampChangeHPByCasterPercent(GameObj.Creature creature, params object[] parameters)
        {
            if (!creature.IsAlive() || !creature.IsValidTarget())
            {
                return;
            }
            CreatureInfo info = campChangeHpRunParams.self.CreatureData;
            int val = info.max_hp_ * campChangeHpIntPercent / 10000;
            BaseObjectInfo _saveInfo = creature.SetAttrChanger(info);
            campChangeHpRunParams.other = creature;
            TargetChangeHP(campChangeHpRunParams, new object[] { val });
            creature.SetAttrChanger(_saveInfo);
        }

        /// <summary>
        /// Expects a camp id and a percent in 1/10000 units. It stores both in statics, walks the
        /// camp, then clears the static params and restores the caller's other. Fewer than two
        /// parameters does nothing.
        /// </summary>
        public static void CampChangeHPByPercent(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            sbyte camp = Convert.ToSByte(parameters[0]);
            campChangeHpIntPercent = Convert.ToInt32(parameters[1]);
            GameObj.Creature saveCreature = runParams.other;
            campChangeHpRunParams = runParams;
            runParams.self.CurrScene.ForEachCampCreature(camp, DoCampChangeHPByPercent);
            campChangeHpRunParams = null;
            runParams.other = saveCreature;
        }

        /// <summary>
        /// Same flow as CampChangeHPByPercent, but the callback scales by the caster's max HP
        /// instead of each target's.
        /// </summary>
        public static void CampChangeHPByCasterPercent(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            sbyte camp = Convert.ToSByte(parameters[0]);
            campChangeHpIntPercent = Convert.ToInt32(parameters[1]);
            GameObj.Creature saveCreature = runParams.other;
            campChangeHpRunParams = runParams;
            runParams.self.CurrScene.ForEachCampCreature(camp, DoCampChangeHPByCasterPercent);
            campChangeHpRunParams = null;
            runParams.other = saveCreature;
        }

		/// <summary>
		/// 这个值通常指真实的数值而非角色攻击
		/// </summary>
		public static void ChangeHP(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
            // Takes an absolute int delta from parameters[0]: negative damages and positive heals.
            // Zero returns before DoChangeHP and before recording, so no empty effect is saved.
            // The hurt effect is played because the two-argument DoChangeHP overload is used.
            if (parameters.Length < 1)
            {
                return;
            }
            int val = Convert.ToInt32(parameters[0]);
            if (0 == val)
            {
                return;
            }
            DoChangeHP(runParams, val);
            runParams.SaveEffect(runParams.self, "ChangeHP", val);
        }

        /// <summary>
        /// The parameter is a share of self's max HP in 1/10000 units. With max_hp_ 5000 and 300,
        /// valEx is 150. Integer division truncates toward zero, so max_hp_ 100 with 50 gives 0 and
        /// nothing happens. The computed absolute amount is recorded under the name ChangeHP, so
        /// the record holds HP points rather than the percentage.
        /// </summary>
        public static void ChangeHPByPercent(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            int val = Convert.ToInt32(parameters[0]);
            int valEx = runParams.self.CreatureData.max_hp_ * val / 10000;
            if(0 == valEx)
            {
                return;
            }
            DoChangeHP(runParams, valEx);
            runParams.SaveEffect(runParams.self, "ChangeHP", valEx);
        }

		/// <summary>
		/// 尽量避免这种情况，难于判定 HitRate  HitValue
		/// </summary>
		public static void TargetChangeHP(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
			// Target version of ChangeHP, gated by other.IsReady() instead of a null test. The
			// effect is recorded against other under TargetChangeHP with the absolute amount.
			if (parameters.Length < 1 || !runParams.other.IsReady())
			{
				return;
			}
			int val = Convert.ToInt32(parameters[0]);
			if (0 == val)
			{
				return;
			}
			DoChangeTargetHP(runParams, val);
            runParams.SaveEffect(runParams.other, "TargetChangeHP", val);
        }

        /// <summary>
        /// Scales by other's max HP: 200 on a 6000 max-HP target gives 120. Like the self version,
        /// it records the absolute amount under TargetChangeHP.
        /// </summary>
        public static void TargetChangeHPByPercent(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || !runParams.other.IsReady())
            {
                return;
            }
            int val = Convert.ToInt32(parameters[0]);
            int valEx = runParams.other.CreatureData.max_hp_ * val / 10000;
            if(valEx == 0)
            {
                return;
            }
            DoChangeTargetHP(runParams, valEx);
            runParams.SaveEffect(runParams.other, "TargetChangeHP", valEx);
        }

        /// <summary>
        /// Adds to counters on self's data component instead of to attributes, with no undo or
        /// record. CalcHit and DotCalcHit read AtkNeglect and AtkNeglectRate from the defender and
        /// set them back to 0. The bonus therefore lowers the attacker's effective attack during
        /// the next damage calculation in which self is the defender.
        /// </summary>
        public static void ChangeAtkNeglectOnce(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            int val = Convert.ToInt32(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);

            runParams.self.CreatureDataComponent.AtkNeglect += val;
            runParams.self.CreatureDataComponent.AtkNeglectRate += valRate;
        }

        /// <summary>
        /// Adds to DefNeglect and DefNeglectRate on self's data component. The damage calculations
        /// read these from the attacker and then reset them to 0, so they count for self's next
        /// landed or DoT calculation as attacker.
        /// </summary>
        public static void ChangeDefNeglectOnce(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            int val = Convert.ToInt32(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);

            runParams.self.CreatureDataComponent.DefNeglect += val;
            runParams.self.CreatureDataComponent.DefNeglectRate += valRate;
        }

        /// <summary>
        /// Adds a flat damage bonus and a rate to self's HurtAdditionalValue and HurtPositiveRate.
        /// The damage calculations consume these from the attacker. An optional exactly-third
        /// parameter sets the crit display flag, as in ChangeDamageIncrease.
        /// </summary>
        public static void ChangeDamageIncreaseOnce(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            int val = Convert.ToInt32(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);
            if (parameters.Length == 3)
            {
                runParams.self.CreatureDataComponent.isShowCrit = Convert.ToInt16(parameters[2]) == 1 ? true : false;
            }
            runParams.self.CreatureDataComponent.HurtAdditionalValue += val;
            runParams.self.CreatureDataComponent.HurtPositiveRate += valRate;
        }

        /// <summary>
        /// Adds to self's HurtAbsorbValue and HurtAbsorbRate. The damage calculations subtract
        /// these from the damage when self is the defender and then reset them to 0.
        /// </summary>
        public static void ChangeHurtDecreaseOnce(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            int val = Convert.ToInt32(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);

            runParams.self.CreatureDataComponent.HurtAbsorbValue += val;
            runParams.self.CreatureDataComponent.HurtAbsorbRate += valRate;
        }

        /// <summary>
        /// Adds to self's FixedVampireValue and VampireRate. CalcHit uses VampireRate from the
        /// attacker's data component for the healing share and then zeros it; DotCalcHit also zeros
        /// it.
        /// </summary>
        public static void ChangeSuckHpOnce(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            int val = Convert.ToInt32(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);

            runParams.self.CreatureDataComponent.FixedVampireValue += val;
            runParams.self.CreatureDataComponent.VampireRate += valRate;
        }

        /// <summary>
        /// Adds to self's FixedAntiInjuryValue and AntiInjuryRate. CalcHit reads AntiInjuryRate
        /// from the defender's data component, subtracts that share from the attacker's heal, and
        /// zeros it.
        /// </summary>
        public static void ChangeHurtReflectOnce(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            int val = Convert.ToInt32(parameters[0]);
            short valRate = Convert.ToInt16(parameters[1]);

            runParams.self.CreatureDataComponent.FixedAntiInjuryValue += val;
            runParams.self.CreatureDataComponent.AntiInjuryRate += valRate;
        }

        /// <summary>
        /// Adds the int parameter to self's total anger through a read-then-set pair. Any range
        /// checking is left to SetTotalAngerVal.
        /// </summary>
        public static void ChangeAngerVal(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            int val = Convert.ToInt32(parameters[0]);
            runParams.self.SetTotalAngerVal(runParams.self.GetTotalAngerVal() + val);
        }

        /// <summary>
        /// Registers buff handlers with the pool: add and remove variants for self, for other, and
        /// for the Attacker forms that reuse the Target code. It also registers ThrowBulletToTarget
        /// and HurtReflectByMaxHp here.
        /// </summary>
        public static void InitAboutBuff(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(AddBuff));
            pool.Add(new EventCallType(TargetAddBuff));
            pool.Add(new EventCallType(AttackerAddBuff));
            pool.Add(new EventCallType(AddBuffByDistance));
            pool.Add(new EventCallType(AddBuffEx));
            pool.Add(new EventCallType(TargetAddBuffEx));

            pool.Add(new EventCallType(RemoveBuff));
            pool.Add(new EventCallType(TargetRemoveBuff));
            pool.Add(new EventCallType(AttackerRemoveBuff));
            pool.Add(new EventCallType(RemoveBeneficialBuff));
            pool.Add(new EventCallType(TargetRemoveBeneficialBuff));
            pool.Add(new EventCallType(AttackerRemoveBeneficialBuff));
            pool.Add(new EventCallType(RemoveHarmfulBuff));
            pool.Add(new EventCallType(TargetRemoveHarmfulBuff));
            pool.Add(new EventCallType(AttackerRemoveHarmfulBuff));

            pool.Add(new EventCallType(ThrowBulletToTarget));
            pool.Add(new EventCallType(HurtReflectByMaxHp));

            pool.Add(new EventCallType(RemoveAllBuff));
            pool.Add(new EventCallType(TargetRemoveAllBuff));
            pool.Add(new EventCallType(AttackerRemoveAllBuff));
        }

        /// <summary>
        /// Adds a buff to self with an extra value that the buff can use for its duration. It needs
        /// id, level and time. A fourth parameter supplies the value directly; otherwise it comes
        /// from self.GetSkillTimeRelatedVal(). hurtEnable and HitRate are passed through to the
        /// buff.
        /// </summary>
        public static void AddBuffEx(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }
            // Convert.ToUInt16 accepts 0..65535, and the short cast then stores ids above 32767 as
            // negative numbers, so 40000 is kept as -25536. A negative input throws
            // OverflowException.
            short id = (short)Convert.ToUInt16(parameters[0]);
            int lv = Convert.ToInt32(parameters[1]);
            int time = Convert.ToInt32(parameters[2]);
            double relatedVal = 0.0f;
            // buff的持续时间可以和技能相关
            if(parameters.Length >= 4)
            {
                relatedVal = Convert.ToDouble(parameters[3]);
            }
            else
            {
                relatedVal = runParams.self.GetSkillTimeRelatedVal();
            }

            runParams.self.AddBuffEx(id, lv, time, runParams.hurtEnable, runParams.HitRate, relatedVal);
            // Recorded under TargetAddBuffEx, including the resolved relatedVal, so the record
            // holds the value actually used rather than depending on the skill at read time.
            runParams.SaveEffect(runParams.self, "TargetAddBuffEx", id, lv, time, relatedVal);
        }

        /// <summary>
        /// Target version of AddBuffEx. The related value still defaults to self's skill value,
        /// because the caster's skill decides it, but the buff lands on other.
        /// </summary>
        public static void TargetAddBuffEx(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (runParams.other == null || parameters.Length < 3)
            {
                return;
            }
            short id = (short)Convert.ToUInt16(parameters[0]);
            int lv = Convert.ToInt32(parameters[1]);
            int time = Convert.ToInt32(parameters[2]);
            double relatedVal = 0.0f;
            // buff的持续时间可以和技能相关
            if (parameters.Length >= 4)
            {
                relatedVal = Convert.ToDouble(parameters[3]);
            }
            else
            {
                relatedVal = runParams.self.GetSkillTimeRelatedVal();
            }

            runParams.other.AddBuffEx(id, lv, time, runParams.hurtEnable, runParams.HitRate, relatedVal);
            runParams.SaveEffect(runParams.other, "TargetAddBuffEx", id, lv, time, relatedVal);
        }

        /// <summary>
        /// Adds a buff to self without the skill-related value. It needs id, level and time, and
        /// records under TargetAddBuff.
        /// </summary>
        public static void AddBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }
            short id = (short)Convert.ToUInt16(parameters[0]);
            int lv = Convert.ToInt32(parameters[1]);
            int time = Convert.ToInt32(parameters[2]);
            runParams.self.AddBuff(id, lv, time, runParams.hurtEnable, runParams.HitRate);
            runParams.SaveEffect(runParams.self, "TargetAddBuff", id, lv, time);
        }

        /// <summary>
        /// Adds a buff to other; it does nothing when other is null or fewer than three values are
        /// given.
        /// </summary>
        public static void TargetAddBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (runParams.other == null || parameters.Length < 3)
            {
                return;
            }
            short id = (short)Convert.ToUInt16(parameters[0]);
            int lv = Convert.ToInt32(parameters[1]);
            int time = Convert.ToInt32(parameters[2]);
            runParams.other.AddBuff(id, lv, time, runParams.hurtEnable, runParams.HitRate);
            runParams.SaveEffect(runParams.other, "TargetAddBuff", id, lv, time);
        }

        /// <summary>
        /// Forwards to TargetAddBuff, so the attacker is whatever runParams.other holds when the
        /// event fires.
        /// </summary>
        public static void AttackerAddBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            TargetAddBuff(runParams, parameters);
        }

        /// <summary>
        /// Adds a buff to every living creature of a camp that is within radius of the occur
        /// position. A camp of -1 means the caster's own camp.
        /// </summary>
        public static void AddBuffByDistance(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 5)
            {
                return;
            }
            short id = (short)Convert.ToUInt16(parameters[0]);
            int lv = Convert.ToInt32(parameters[1]);
            int time = Convert.ToInt32(parameters[2]);
            sbyte camp = Convert.ToSByte(parameters[3]);
            float radius = Convert.ToSingle(parameters[4]);
            // -1 is swapped for the caster's camp before the walk; other camp ids are used as
            // given.
            if (camp == -1)
            {
                camp = runParams.self.GetCamp();
            }
            // The callback overwrites exRunParams.other, which is the caller's own params object,
            // so other is saved here and restored after the walk.
            GameObj.Creature saveCreature = runParams.other;
            exRunParams = runParams;
            // The extra arguments become the callback's object[] in this exact order: attacker,
            // id, level, time, occurPos, radius. DoAddBuffByDistance reads them by position.
            runParams.self.CurrScene.ForEachCampCreature(camp, DoAddBuffByDistance, runParams.self, id, lv, time, runParams.occurPos, radius);
            exRunParams = null;
            runParams.other = saveCreature;
        }

        /// <summary>
        /// Per-creature callback for AddBuffByDistance. It unpacks the walk arguments and skips
        /// null creatures, the caster itself and dead creatures.
        /// </summary>
        private static void DoAddBuffByDistance(GameObj.Creature creature, params object[] parameters)
        {
            GameObj.Creature attacker = (GameObj.Creature)parameters[0];
            short id = Convert.ToInt16(parameters[1]);
            int lv = Convert.ToInt32(parameters[2]);
            int time = Convert.ToInt32(parameters[3]);
            Vector3 occurPos = (Vector3)parameters[4];
            float radius = Convert.ToSingle(parameters[5]);
            if (creature == null || creature == attacker || !creature.IsAlive())
            {
                return;
            }
            // Compares squared distances to avoid a square root. With radius 4 the limit is 16, so
            // a creature offset by (3, 0, 3), which is 18, is left out.
            if ((occurPos - creature.Pos).sqrMagnitude <= radius * radius)
            {
                // The caster's data is set as the creature's attribute changer while TargetAddBuff
                // runs, and the previous changer returned here is put back afterwards.
                BaseObjectInfo _saveInfo = creature.SetAttrChanger(attacker.CreatureData);
                exRunParams.other = creature;
                // The id was stored as a short; casting it back to ushort lets TargetAddBuff's
                // Convert.ToUInt16 accept ids that became negative, so -25536 passes as 40000 and
                // ends up as -25536 again.
                TargetAddBuff(exRunParams, (ushort)id, lv, time);
                creature.SetAttrChanger(_saveInfo);
            }
        }

        /// <summary>
        /// Removes a buff from self by id and level; fewer than two values does nothing. The id
        /// uses the same unsigned-to-short conversion as AddBuff.
        /// </summary>
        public static void RemoveBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            short id = (short)Convert.ToUInt16(parameters[0]);
            int lv = Convert.ToInt32(parameters[1]);

            runParams.self.RemoveBuff(id, lv);
            runParams.SaveEffect(runParams.self, "TargetRemoveBuff", id, lv);
        }

        /// <summary>
        /// Removes a buff from other by id and level; skipped when other is null.
        /// </summary>
        public static void TargetRemoveBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (runParams.other == null || parameters.Length < 2)
            {
                return;
            }
            short id = (short)Convert.ToUInt16(parameters[0]);
            int lv = Convert.ToInt32(parameters[1]);
            runParams.other.RemoveBuff(id, lv);
            runParams.SaveEffect(runParams.other, "TargetRemoveBuff", id, lv);
        }

        /// <summary>
        /// Forwards to TargetRemoveBuff, so it acts on runParams.other.
        /// </summary>
        public static void AttackerRemoveBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            TargetRemoveBuff(runParams, parameters);
        }

        /// <summary>
        /// Removes all buffs of the beneficial type from self; no parameters are read.
        /// </summary>
        public static void RemoveBeneficialBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            runParams.self.RemoveBuffByType((sbyte)(BuffTypes.BUFFT_BENEFICIAL));
            runParams.SaveEffect(runParams.self, "TargetRemoveBeneficialBuff");
        }

        /// <summary>
        /// Removes beneficial buffs from other; skipped when other is null.
        /// </summary>
        public static void TargetRemoveBeneficialBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (runParams.other == null)
            {
                return;
            }
            runParams.other.RemoveBuffByType((sbyte)(BuffTypes.BUFFT_BENEFICIAL));
            runParams.SaveEffect(runParams.other, "TargetRemoveBeneficialBuff");
        }

        /// <summary>
        /// Forwards to TargetRemoveBeneficialBuff.
        /// </summary>
        public static void AttackerRemoveBeneficialBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            TargetRemoveBeneficialBuff(runParams, parameters);
        }

        /// <summary>
        /// Removes all buffs of the harmful type from self; no parameters are read.
        /// </summary>
        public static void RemoveHarmfulBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            runParams.self.RemoveBuffByType((sbyte)(BuffTypes.BUFFT_HARMFUL));
            runParams.SaveEffect(runParams.self, "TargetRemoveHarmfulBuff");
        }

        /// <summary>
        /// Removes harmful buffs from other; skipped when other is null.
        /// </summary>
        public static void TargetRemoveHarmfulBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (runParams.other == null)
            {
                return;
            }
            runParams.other.RemoveBuffByType((sbyte)(BuffTypes.BUFFT_HARMFUL));
            runParams.SaveEffect(runParams.other, "TargetRemoveHarmfulBuff");
        }

        /// <summary>
        /// Forwards to TargetRemoveHarmfulBuff.
        /// </summary>
        public static void AttackerRemoveHarmfulBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            TargetRemoveHarmfulBuff(runParams, parameters);
        }

        /// <summary>
        /// Clears every buff from self through RemoveAllBuff.
        /// </summary>
        public static void RemoveAllBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            runParams.self.RemoveAllBuff();
            runParams.SaveEffect(runParams.self, "TargetRemoveAllBuff");
        }

        /// <summary>
        /// Clears every buff from other; skipped when other is null.
        /// </summary>
        public static void TargetRemoveAllBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (runParams.other == null)
            {
                return;
            }
            runParams.other.RemoveAllBuff();
            runParams.SaveEffect(runParams.other, "TargetRemoveAllBuff");
        }

        /// <summary>
        /// Forwards to TargetRemoveAllBuff.
        /// </summary>
        public static void AttackerRemoveAllBuff(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            TargetRemoveAllBuff(runParams, parameters);
        }

        /// <summary>
        /// Returns damage to the attacker, runParams.other, as a flat amount plus a share of self's
        /// max HP. It only runs in a FightScene. A missing other logs a warning instead.
        /// </summary>
        public static void HurtReflectByMaxHp(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || World.Instance.CurrentScene as FightScene == null)
            {
                return;
            }
            if (runParams.other == null)
            {
                DebugHelper.LogWarning("HurtReflectByMaxHp 没有找到攻击者");
                return;
            }
            int val = Convert.ToInt32(parameters[0]);
            // The rate is in 1/10000 units. With val 100, rate 500 and self max_hp_ 4000, the
            // attacker loses 0.05 × 4000 + 100 = 300 HP. other.ChangeHP is called directly, so
            // DoChangeTargetHP's recovery and dead checks, the floating number and SaveEffect do
            // not take part.
            double rate = Convert.ToInt16(parameters[1]) / 10000.0f;
            int valEx = (int)(rate * runParams.self.CreatureData.max_hp_) + val;
            runParams.other.ChangeHP(0 - valEx);
        }

		/// <summary>
		/// Registers the combat handlers with the pool: single-target hits, buff-sourced and DoT
		/// damage, area hits, and the two Result handlers that re-apply recorded numbers.
		/// </summary>
		public static void InitAboutFightCalc(IEventPoolMgr pool)
		{
            pool.Add(new EventCallType(TargetGetHit));
            pool.Add(new EventCallType(GetHitByBuffAdder));
            pool.Add(new EventCallType(AreaHit));
            pool.Add(new EventCallType(DotHit));

            pool.Add(new EventCallType(TargetGetHitResult));
            pool.Add(new EventCallType(GetHitByBuffAdderResult));
		}

        /// <summary>
        /// Hits enemies around self. The first value is the range in world units and the second is
        /// a hit rate in 1/10000 units, so 15000 means 1.5. It does nothing when the params have
        /// hurting disabled.
        /// </summary>
        public static void AreaHit(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (!runParams.hurtEnable)
            {
                return;
            }
            float fAreaRange = Convert.ToSingle(parameters[0]);
            float hitRate = Convert.ToSingle(parameters[1]) / 10000f;
            GameObj.Creature savedCreature = runParams.other;
            double saveHitRate = runParams.HitRate;
            // areaHitParams is the caller's own object, so setting HitRate here also changes
            // runParams.HitRate. The original value is saved above and restored after the walk.
            areaHitParams = runParams;
            areaHitParams.HitRate = hitRate;
            // The range is squared once before the walk; the callback compares it against squared
            // distances, so a range of 3 becomes 9.
            runParams.self.CurrScene.ForEachOtherCampCreature(runParams.self.CreatureData.camp_, DoAreaHit, runParams.self, fAreaRange * fAreaRange);
            runParams.other = savedCreature;
            runParams.HitRate = saveHitRate;
        }

        /// <summary>
        /// Per-creature callback for AreaHit. It skips null creatures, the attacker, dead creatures
        /// and creatures that are not enemies of the attacker, even though the walk already limits
        /// it to other camps.
        /// </summary>
        private static void DoAreaHit(GameObj.Creature creature, params object[] parameters)
        {
            GameObj.Creature attacker = (GameObj.Creature)parameters[0];
            float areaRange = Convert.ToSingle(parameters[1]);
            if (creature == null || creature == attacker || !creature.IsAlive() || !creature.IsEnemy(attacker))
            {
                return;
            }

            // Squared distance from the attacker: with a range limit of 9, a creature 2.5 away
            // (6.25) is hit and one 3.5 away (12.25) is not.
            if ((creature.Pos - attacker.Pos).sqrMagnitude > areaRange)
            {
                return;
            }

            // Each area victim gets the same 0.3 stagger delay, passed as TargetGetHit's optional
            // first parameter.
            float delay = 0.3f;
            areaHitParams.other = creature;
            TargetGetHit(areaHitParams, delay);
        }

        /// <summary>
        /// Full single-target hit from self to other. It requires hurtEnable, a non-null other and
        /// an attackable other. The optional first value is the stagger delay, 0.3 by default.
        /// CalcHit decides the damage and returns -1 on a miss.
        /// </summary>
        public static void TargetGetHit(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
            if (!runParams.hurtEnable || runParams.other == null || !runParams.other.IsAttackable())
            {
                return;
            }

            GameObj.Creature attacker = runParams.self;
            GameObj.Creature defender = runParams.other;

            float delay = 0.3f;
            if (parameters.Length > 0)
            {
                delay = Convert.ToSingle(parameters[0]);
            }

            int creatureValue = 0;
            // passiveGroup 0 is the group handed to each CauseBuffPassiveStage call in CalcHit.
            int Value = CalcHit(attacker, defender, runParams, out creatureValue, 0);
            if (Value >= 1)
			{
                // On a landed hit, the attacker first gets the net vampire/anti-injury value, with
                // no hurt effect. Then the target takes the damage with the hurt effect, and then
                // TargetAddYingZhi staggers it for the delay.
                DoChangeHP(runParams, creatureValue, false);
				DoChangeTargetHP(runParams, -Value);
                TargetAddYingZhi(runParams, delay);
            }

            // 被击改变怒气
            int atkVal = 0;
            // Anger is granted whether or not the hit landed: the defender gains its HurtAngerVal,
            // and the attacker gains DamageAngerVal only while it is attackable.
            int defVal = runParams.other.HurtAngerVal;
            runParams.other.SetTotalAngerVal(runParams.other.GetTotalAngerVal() + defVal);
            if (runParams.self.IsAttackable())
            {
                atkVal = runParams.self.DamageAngerVal;
                runParams.self.SetTotalAngerVal(runParams.self.GetTotalAngerVal() + atkVal);
            }
            // Recorded under TargetGetHitResult with damage, vampire value and both anger amounts,
            // which are the four numbers that handler takes. It reproduces the HP and anger
            // outcome without rolling again.
            runParams.SaveEffect(runParams.other, "TargetGetHitResult", Value, creatureValue, atkVal, defVal);
            // A hit dealt by the local servant adds one to the mission combo, whether or not it
            // landed.
            if(runParams.self is LocalServant)
            {
                MissionScene ms = runParams.self.CurrScene as MissionScene;
                ms.OnComboChange(1);
            }
        }

		/// <summary>
		/// 造成类的持续伤害
		/// </summary>
		public static void DotHit(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
            // Damage over time from a buff. The roles are reversed: runParams.other is the buff's
            // adder and acts as attacker, and self is the victim. It needs the victim to be
            // attackable and the adder to exist. The first two values are a hit rate in 1/10000
            // units and a flat addition.
            if (runParams.other == null || !runParams.self.IsAttackable())
            {
				return;
			}

            int hitRate = Convert.ToInt32(parameters[0]);
            int hitValue = Convert.ToInt32(parameters[1]);
            double selfHitRate = runParams.HitRate;
            // HitRate is overridden for the calculation and restored after it; 5000 becomes 0.5.
            runParams.HitRate = hitRate / 10000f;
            runParams.HitValue = hitValue;

            GameObj.Creature attacker = runParams.other;
            GameObj.Creature defender = runParams.self;

            int creatureValue = 0;
            // DotCalcHit skips dodge and the passive stages; the -1 passiveGroup is not read
            // there.
            int value = DotCalcHit(attacker, defender, runParams, out creatureValue, -1);
            if (value >= 1)
			{
                // Self takes the damage through ChangeHP, which also records ChangeHP.
                // creatureValue comes back as 0 from DotCalcHit, and TargetChangeHP returns at
                // zero, so the adder is not healed here.
                ChangeHP(runParams, new object[] { -value });
				TargetChangeHP(runParams, new object[] { creatureValue });
			}
            runParams.HitRate = selfHitRate;

            int atkVal = 0;
            int defVal = 0;
            // The anger amounts are recorded as 0, so the record changes HP only.
            runParams.SaveEffect(runParams.self, "GetHitByBuffAdderResult", value, creatureValue, atkVal, defVal);
        }

        /// <summary>
        /// Damage from a buff's adder to self that uses the full CalcHit, including the dodge roll
        /// and passive stages. The third value is the passive group passed to those stages. As in
        /// DotHit, other is the attacker and self the defender.
        /// </summary>
        public static void GetHitByBuffAdder(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (runParams.other == null || !runParams.self.IsAttackable())
            {
                return;
            }

            int hitRate = Convert.ToInt32(parameters[0]);
            int hitValue = Convert.ToInt32(parameters[1]);
            int passiveGroup = Convert.ToInt32(parameters[2]);
            double selfHitRate = runParams.HitRate;
            runParams.HitRate = hitRate / 10000f;
            runParams.HitValue = hitValue;

            GameObj.Creature attacker = runParams.other;
            GameObj.Creature defender = runParams.self;

            int creatureValue = 0;
            int value = CalcHit(attacker, defender, runParams, out creatureValue, passiveGroup);
            // A dodged or missed hit returns -1 and skips both HP changes, but the record below
            // still stores the returned value.
            if (value >= 1)
            {
                ChangeHP(runParams, new object[] { -value });
                // The net vampire/anti-injury value is applied to the adder through
                // TargetChangeHP, so a positive value heals the attacker.
                TargetChangeHP(runParams, new object[] { creatureValue });
            }
            runParams.HitRate = selfHitRate;
            int atk = 0;
            int def = 0;
            runParams.SaveEffect(runParams.self, "GetHitByBuffAdderResult", value, creatureValue, atk, def);
        }

        /// <summary>
        /// 通过持续伤害计算时不计算暴击 闪避 等一次性技能
        /// </summary>
        private static int DotCalcHit(GameObj.Creature atk, GameObj.Creature dst, GameObj.Configs.EventParams runParams, out int VampireAndantiInjury, int passiveGroup)
        {
            // Unlike CalcHit, this version fires no passive stages, shows no HUD words and adds no
            // local-mode random. It leaves VampireAndantiInjury at 0. It still consumes and zeroes
            // the same one-calculation counters on both sides.
            CreatureInfo atkInfo = atk.CreatureData;
            CreatureInfo dstInfo = dst.CreatureData;
            VampireAndantiInjury = 0;

            #region  攻击力部分

            double atkVal = 0;
            atkVal = atk.atkFloat;

            //随机数
            short atkRandom = atk.GetRandom();
            // The random value scales atkFloat: with atkFloat 0.1 and atkRandom 1000, atkBaseVal
            // is 0.1 × 8000/10000 = 0.08, and at 5000 it is 0. Larger rolls make the factor
            // negative.
            double atkBaseVal = atkVal * ((10000 - 2 * atkRandom) / 10000f);

            // 对方的攻击降低的状态
            int neglectVal = dst.CreatureDataComponent.AtkNeglect + dstInfo.atk_neglect_;
            int neglectRateVal = dst.CreatureDataComponent.AtkNeglectRate + dstInfo.atk_neglect_rate_;

            // These defender counters are read once and then zeroed, which is what makes the Once
            // handlers last a single calculation.
            dst.CreatureDataComponent.AtkNeglect = 0;
            dst.CreatureDataComponent.AtkNeglectRate = 0;

            // Attack after the defender's neglect: atk_ 1000, neglect 100, rate 2000 and
            // atkBaseVal 0.08 give (900) × 0.8 × 1.08 = 777.6.
            double _atk = (atkInfo.atk_ - neglectVal) * (1 - neglectRateVal / 10000f) * (1 + atkBaseVal);
            #endregion

            #region  防御力计算
            // 忽视防御
            int defneglectVal = atk.CreatureDataComponent.DefNeglect + atkInfo.def_neglect_;
            int defneglectRateVal = atk.CreatureDataComponent.DefNeglectRate + atkInfo.def_neglect_rate_;

            atk.CreatureDataComponent.DefNeglect = 0;
            atk.CreatureDataComponent.DefNeglectRate = 0;

            // Defense after the attacker's neglect: def_ 500 with 50 flat and 1000 rate gives 450
            // × 0.9 = 405.
            double _def = (dstInfo.def_ - defneglectVal) * (1 - defneglectRateVal / 10000f);

            #endregion

            // 防谎
            double dhurt = (_atk - GlobalConstCfgHelper.Instance.coefficient_def_ * _def) * GlobalConstCfgHelper.Instance.init_hurt_effrate_;

            // 小小的增加
            dhurt *= runParams.HitRate;
            // The base damage is multiplied by the per-event HitRate and then increased by
            // HitValue. Base 300 with HitRate 1.5 and HitValue 50 gives 500.
            dhurt += runParams.HitValue;

            // 造成伤害时增加的状态和吸收伤害的状态
            int hurtpos = atk.CreatureDataComponent.HurtPositiveRate + atkInfo.hurt_positive_rate_;
            int hurt1 = atk.CreatureDataComponent.HurtAdditionalValue + atkInfo.hurt_additional_value_;
            int resthurt = dst.CreatureDataComponent.HurtAbsorbRate + dstInfo.hurt_absorb_rate_;
            int resthurt1 = dst.CreatureDataComponent.HurtAbsorbValue + dstInfo.hurt_absorb_value_;

            atk.CreatureDataComponent.HurtPositiveRate = 0;
            atk.CreatureDataComponent.HurtAdditionalValue = 0;
            dst.CreatureDataComponent.HurtAbsorbRate = 0;
            dst.CreatureDataComponent.HurtAbsorbValue = 0;

            // Rate modifiers are in 1/10000 units and the flat ones are added last. 500 with
            // hurtpos 1000, resthurt 500, hurt1 20 and resthurt1 30 gives 500 × 1.05 + 20 - 30 =
            // 515.
            dhurt = dhurt * ((10000 + hurtpos - resthurt) / 10000f) + hurt1 - resthurt1;

            // These rates are zeroed even though this calculation does not use them, so a Once
            // vampire or reflect rate does not carry into a later CalcHit.
            atk.CreatureDataComponent.VampireRate = 0;
            dst.CreatureDataComponent.AntiInjuryRate = 0;

            // A 15% bonus applies when a warrior hits a magic-type target, or when the defender's
            // job_type_ is exactly one above the attacker's; job types 2 and 3 qualify.
            if ((atkInfo.job_type_ == (int)JOBTYPE.JOB_WARRIOR && dstInfo.job_type_ == (int)JOBTYPE.JOB_MAGIC) || atkInfo.job_type_ - dstInfo.job_type_ == -1)
            {
                dhurt *= 1.15f;
            }

            int value = (int)dhurt;
            // Any non-positive result becomes 1, so a DoT tick deals at least 1.
            value = (value > 0) ? value : 1;

            return value;
        }

		/// <summary>
		/// Computes one hit from atk to dst. It returns the damage, at least 1, or -1 on a dodge or
		/// miss, and outputs the attacker's net vampire minus the defender's anti-injury through
		/// VampireAndantiInjury. Passive stages fire at fixed points: evasion on the defender,
		/// damage-effect on the attacker, hurt-effect on the defender, then the two after-calc
		/// stages. Those stages can change the counters read right after them.
		/// </summary>
		private static int CalcHit(GameObj.Creature atk, GameObj.Creature dst, GameObj.Configs.EventParams runParams, out int VampireAndantiInjury, int passiveGroup)
		{
            // The HUD is fetched up front only for the miss words; a missing HUD just hides them.
            UnsafeHUDWindow HUDWND = UIManager.Window<UnsafeHUDWindow>();

            CreatureInfo atkInfo = atk.CreatureData;
			CreatureInfo dstInfo = dst.CreatureData;
			VampireAndantiInjury = 0;

			// 开始被击的时候状态发生变化
			dst.CauseBuffPassiveStage((int)BuffPassiveTypes.CAUSE_EVA_CALC, atk, passiveGroup);

			// 闪避
			int dodge = dstInfo.ddg_ - atkInfo.hit_;
            // One roll decides the outcome. Below (ddg_ - hit_) means dodge, below ddg_ means the
            // normal miss result, and anything else is treated as a landed hit.
            int random = atk.GetRandom();
            byte hitType = (byte)(random < dodge ? (byte)CalcHitTypes.ECH_DODGE
                : (random < dstInfo.ddg_ ? (byte)CalcHitTypes.ECH_NORMAL : (byte)CalcHitTypes.ECH_CRIT));

            // Only ECH_CRIT continues to the damage formula; every lower hit type ends the
            // calculation here.
            if (hitType < (byte)CalcHitTypes.ECH_CRIT)
            {
				switch ((CalcHitTypes)hitType)
				{
					case CalcHitTypes.ECH_DODGE:
                        DebugHelper.Log("闪避 val = " + dstInfo.ddg_ + " random = " + random.ToString());
						if (HUDWND != null)
						{
                            // Dodge and the normal miss result show the same word id and color.
                            HUDWND.GenerateGainWord(dst.Pos, 101, ColorCfgHelper.Instance.GetColor("闪避"));
						}
						break;
					case CalcHitTypes.ECH_NORMAL:
						if (HUDWND != null)
						{
                            HUDWND.GenerateGainWord(dst.Pos, 101, ColorCfgHelper.Instance.GetColor("闪避"));
						}
						break;
					default:
						break;
				}
				// -1 is returned before any one-calculation counter is read, so counters set on
				// either side survive a miss and apply to the next calculation that gets this far.
				return -1;
			}

            #region  攻击力部分

            double atkVal = 0;

            atkVal = atk.atkFloat;

            //随机数
            short atkRandom = atk.GetRandom();
            // Same attack-random scaling as DotCalcHit: atkFloat 0.2 and atkRandom 2500 give 0.2 ×
            // 0.5 = 0.1.
            double atkBaseVal = atkVal * ((10000 - 2 * atkRandom) / 10000f);

			// 先处理忽视攻击的状态的效果
			atk.CauseBuffPassiveStage((int)BuffPassiveTypes.CAUSE_DAMAGE_EFFECT_CALC, dst, passiveGroup);

			// 对方的攻击降低的状态
            int neglectVal = dst.CreatureDataComponent.AtkNeglect + dstInfo.atk_neglect_;
            int neglectRateVal = dst.CreatureDataComponent.AtkNeglectRate + dstInfo.atk_neglect_rate_;

            dst.CreatureDataComponent.AtkNeglect = 0;
            dst.CreatureDataComponent.AtkNeglectRate = 0;

			// With atk_ 1200, no neglect and atkBaseVal 0.1, _atk is 1320.
			double _atk = (atkInfo.atk_ - neglectVal) * (1 - neglectRateVal / 10000f) * (1 + atkBaseVal);
			#endregion

			// 对方的防御被削减
			dst.CauseBuffPassiveStage((int)BuffPassiveTypes.CAUSE_HURT_EFFECT_CALC, atk, passiveGroup);

			// 忽视防御
            int defNeglectVal = atk.CreatureDataComponent.DefNeglect + atkInfo.def_neglect_;
            int defNeglectRateVal = atk.CreatureDataComponent.DefNeglectRate + atkInfo.def_neglect_rate_;
            //清0重置技能副作用
            atk.CreatureDataComponent.DefNeglect = 0;
            atk.CreatureDataComponent.DefNeglectRate = 0;

            // def_ 600, defNeglectVal 100 and rate 2500 give 500 × 0.75 = 375.
            double _def = (dstInfo.def_ - defNeglectVal) * (1 - defNeglectRateVal / 10000f);

			// 防谎
            double hurt = (_atk - GlobalConstCfgHelper.Instance.coefficient_def_ * _def) * GlobalConstCfgHelper.Instance.init_hurt_effrate_;

            // 小小的增加
            hurt *= runParams.HitRate;
            // The per-event HitRate and HitValue scale the base, so skills and bullets with the
            // same stats can hit differently.
            hurt += runParams.HitValue;

            // 造成伤害时增加的状态和吸收伤害的状态

            atk.CauseBuffPassiveStage((int)BuffPassiveTypes.CAUSE_DAMAGE_AFTER_CALC, dst, passiveGroup);

			dst.CauseBuffPassiveStage((int)BuffPassiveTypes.CAUSE_HURT_AFTER_CALC, atk, passiveGroup);

            int hurtpos =  atk.CreatureDataComponent.HurtPositiveRate + atkInfo.hurt_positive_rate_;
            int hurt1 =  atk.CreatureDataComponent.HurtAdditionalValue + atkInfo.hurt_additional_value_;
            int resthurt = dst.CreatureDataComponent.HurtAbsorbRate + dstInfo.hurt_absorb_rate_;
            int resthurt1 = dst.CreatureDataComponent.HurtAbsorbValue + dstInfo.hurt_absorb_value_;

            atk.CreatureDataComponent.HurtPositiveRate = 0;
            atk.CreatureDataComponent.HurtAdditionalValue = 0;
            dst.CreatureDataComponent.HurtAbsorbRate = 0;
            dst.CreatureDataComponent.HurtAbsorbValue = 0;

            // Same combining as DotCalcHit: 400 × (10000 + 2000 - 1000)/10000 + 10 - 0 = 450.
            hurt = hurt * ((10000 + hurtpos - resthurt) / 10000f) + hurt1 - resthurt1;

			// 造成伤害时加的吸血和受伤害时加的伤害反
			int vam = atk.CreatureDataComponent.VampireRate + atkInfo.vampire_rate_;
			// Anti-injury rate from the defender's component plus base data; both rates are in
			// 1/10000 units.
			int antivam = dst.CreatureDataComponent.AntiInjuryRate + dstInfo.anti_injury_rate_;

            atk.CreatureDataComponent.VampireRate = 0;
            dst.CreatureDataComponent.AntiInjuryRate = 0;

            if ((atkInfo.job_type_ == (int)JOBTYPE.JOB_WARRIOR && dstInfo.job_type_ == (int)JOBTYPE.JOB_MAGIC) || atkInfo.job_type_ - dstInfo.job_type_ == -1)
			{
                hurt *= 1.15f;
            }

            // With the local-mode config flag set and a LocalPlayer attacking, a random amount
            // based on the defender's max HP is added. max_hp_ 1000 adds an int from -200 up to
            // 499, since UnityEngine.Random.Range with ints excludes the maximum.
            if (LocalPlayerCfgHelper.Instance.localMode && atk is LocalPlayer)
            {
                hurt += UnityEngine.Random.Range(-(int)(dstInfo.max_hp_ * 0.2), (int)(dstInfo.max_hp_ * 0.5));
            }

            int value = (int)hurt;
			// The int cast truncates, and anything not positive becomes 1, so a landed hit deals
			// at least 1.
			value = (value > 0) ? value : 1;

            // Each share is rounded half up by adding 0.5 before truncation. Damage 500 with vam
            // 1000 and antivam 400 and no fixed values gives 50 - 20 = 30, which heals the
            // attacker; a negative result damages it.
            VampireAndantiInjury = atkInfo.fixed_vampire_value_ + (int)(value * (vam / 10000f) + 0.5) 
                - (dstInfo.fixed_anti_injury_value_ + (int)(value * (antivam / 10000f) + 0.5));
            return value;
		}

		/// <summary>
		/// Re-applies a recorded TargetGetHit outcome from its four numbers: damage, net vampire
		/// value, attacker anger and defender anger. It does no roll, does not stagger, and plays
		/// no hurt effect for the vampire part.
		/// </summary>
		public static void TargetGetHitResult(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
			if (runParams.other == null || parameters.Length < 4)
			{
				return;
			}
			int value = Convert.ToInt32(parameters[0]);
			int creatureValue = Convert.ToInt32(parameters[1]);
            int atkVal = Convert.ToInt32(parameters[2]);
            int defVal = Convert.ToInt32(parameters[3]);
            DoChangeHP(runParams, creatureValue, false);
			DoChangeTargetHP(runParams, -value);
            runParams.self.SetTotalAngerVal(runParams.self.GetTotalAngerVal() + atkVal);
            runParams.other.SetTotalAngerVal(runParams.other.GetTotalAngerVal() + defVal);
        }

        /// <summary>
        /// Re-applies a recorded buff-sourced hit: self takes the damage, self's anger gets atkVal,
        /// and other, when present, gets the net vampire value and defVal anger. The names match
        /// GetHitByBuffAdder's roles, with self as victim.
        /// </summary>
        public static void GetHitByBuffAdderResult(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 4)
            {
                return;
            }
            int value = Convert.ToInt32(parameters[0]);
            int creatureValue = Convert.ToInt32(parameters[1]);
            int atkVal = Convert.ToInt32(parameters[2]);
            int defVal = Convert.ToInt32(parameters[3]);
            DebugHelper.Log("GetHitByBuffAdderResult(" + value + ", " + creatureValue + ", " + atkVal + "," + defVal + ")");
            DoChangeHP(runParams, -value);
            runParams.self.SetTotalAngerVal(runParams.self.GetTotalAngerVal() + atkVal);

            if(runParams.other != null)
            {
                DoChangeTargetHP(runParams, creatureValue, false);
                runParams.other.SetTotalAngerVal(runParams.other.GetTotalAngerVal() + defVal);
            }
        }

        /// <summary>
        /// Registers the guide handlers with the pool: highlighting UI elements, stepping and
        /// waiting, UI locks, monitors, guide completion, and the fight guide and its reward
        /// screen.
        /// </summary>
        public static void InitAboutGuide(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(GuideElement));
			pool.Add(new EventCallType(GuideNPCTalkElement));
			pool.Add(new EventCallType(UnfoldToolBar));
            pool.Add(new EventCallType(GuideServantPackElement));
            pool.Add(new EventCallType(GuideServantPackLocalServantElement));
            pool.Add(new EventCallType(GuideServantInfoElement));
            pool.Add(new EventCallType(GuideBackPackElement));
            pool.Add(new EventCallType(GuideTalentWindowElement));
            pool.Add(new EventCallType(GuideMissionSelectElement));
            pool.Add(new EventCallType(GuideFightConfigWindowElement));
            pool.Add(new EventCallType(GuideEmperorTaskWindowElement));
            pool.Add(new EventCallType(GuideEquipGrowUpWindowElement));
            pool.Add(new EventCallType(GuideTaskWindowElement));
            pool.Add(new EventCallType(GuideActivityWindowElement));
            pool.Add(new EventCallType(GuideHegemonySliderWindowElement));
            pool.Add(new EventCallType(LockAssisSkillCell));
            pool.Add(new EventCallType(LockFightServantCell));
            pool.Add(new EventCallType(ExcuteNextGuide));
            pool.Add(new EventCallType(ExcuteNextStep));
            pool.Add(new EventCallType(AddEventMonitor)); 
            pool.Add(new EventCallType(ShowFightGuide));
            pool.Add(new EventCallType(SendGuideCompleteMsg));
            pool.Add(new EventCallType(TestControlTrace));
            pool.Add(new EventCallType(WaitingSeconds));
            pool.Add(new EventCallType(EnterGame));
            pool.Add(new EventCallType(CloseOpGuideWindow));
        }

        /// <summary>
        /// Advances the active guide by one step.
        /// </summary>
        public static void ExcuteNextStep(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            GuideManager.Instance.ExcuteNextStep();
        }

        /// <summary>
        /// Waits the given seconds, then advances the guide. It registers a countdown ticking every
        /// 0.1 seconds whose callback fires the next step when the remaining time reaches zero. An
        /// empty parameter array does nothing.
        /// </summary>
        public static void WaitingSeconds(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length == 0)
            {
                return;
            }
            float seconds = System.Convert.ToSingle(parameters[0]);
            long timeID = 0;

            // The lambda captures the local timeID variable, not its value, so the id assigned
            // when Region returns is what UnRegion later removes. The callback cancels its own
            // countdown before advancing, so the step fires once.
            timeID = CountDownManager.Instance.Region(seconds, 0.1f, (float t) =>
            {
                if (t <= 0)
                {
                    CountDownManager.Instance.UnRegion(timeID);
                    GuideManager.Instance.ExcuteNextStep();
                }
            });
        }

        /// <summary>
        /// Hides the operation guide window when it exists and clears GuideManager.isGuiding either
        /// way.
        /// </summary>
        public static void CloseOpGuideWindow(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            OpGuideWindow win = UIManager.Window<OpGuideWindow>();
            if (win != null)
            {
                UIManager.Hide<OpGuideWindow>();
            }

            GuideManager.Instance.isGuiding = false;
        }

		/// <summary>
		/// Writes the first parameter to the debug log as a string; no parameters does nothing.
		/// </summary>
		public static void TestControlTrace(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
            if(parameters.Length == 0)
            {
                return;
            }
			string str = System.Convert.ToString(parameters[0]);

			DebugHelper.Log(str);
		}

		/// <summary>
		/// Starts an element guide keyed by the hash code of the first parameter, so the same key
		/// object or string maps to the same guide element.
		/// </summary>
		public static void GuideElement(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
			int hashcode = parameters[0].GetHashCode();

			GuideManager.Instance.StartElementGuide(hashcode);
		}

		/// <summary>
		/// Searches the NPC talk window for an element by condition type and an optional value; the
		/// value is read only when exactly two parameters are given. UIManager.Search hands the
		/// found Transform, or null, to the callback. Null reports the search keys through
		/// OnGuideError; otherwise the object becomes the guide target under the TempTaskElement
		/// template.
		/// </summary>
		public static void GuideNPCTalkElement(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
			string conditionType = System.Convert.ToString(parameters[0]);
            int conditionValue = 0;
            if(parameters.Length == 2)
            {
                conditionValue = System.Convert.ToInt32(parameters[1]);
            }

			UIManager.Search<NPCTalkWindow>(conditionType, conditionValue, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError("GuideNPCTalkElement:" + conditionType + " " + conditionValue);
					return;
				}

				GuideManager.Instance.StartElementGuide("TempTaskElement", trans.gameObject);
			});
		}

        /// <summary>
        /// Finds the mission select entry for a scene id and guides to it with the
        /// TempMissionSelectElement template; a missing entry reports the id.
        /// </summary>
        public static void GuideMissionSelectElement(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            short sceneId = System.Convert.ToInt16(parameters[0]);

			UIManager.Search<MissionSelectWindow>("", sceneId, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError("GuideMissionSelectElement : "+sceneId);
					return;
				}

				GuideManager.Instance.StartElementGuide("TempMissionSelectElement", trans.gameObject);
			});
        }

        /// <summary>
        /// Searches the servant pack window by condition type and value and guides to the result
        /// with the TempServantPackElement template.
        /// </summary>
        public static void GuideServantPackElement(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            string conditionType = System.Convert.ToString(parameters[0]);
            short conditionValue = System.Convert.ToInt16(parameters[1]);

			UIManager.Search<ServantPackWindow>(conditionType, conditionValue, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError("GuideServantPackElement : "+conditionType+" " + conditionValue);
					return;
				}

				GuideManager.Instance.StartElementGuide("TempServantPackElement", trans.gameObject);
			});
        }

        /// <summary>
        /// Uses the currently active servant's class_id_ as the search value instead of a
        /// parameter, so the guide points at that servant's entry in the pack under the Servant
        /// condition.
        /// </summary>
        public static void GuideServantPackLocalServantElement(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            GameObj.LocalServant localServant = UserInterface.Data.DataProvider.SceneObjProvider.GetActivedServant();
            short conditionValue = localServant.ServantItemData.class_id_;

			UIManager.Search<ServantPackWindow>("Servant", conditionValue, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError("GuideServantPackElement : Servant " + conditionValue);
					return;
				}

				GuideManager.Instance.StartElementGuide("TempServantPackElement", trans.gameObject);
			});
        }

        /// <summary>
        /// Searches the servant info window with a condition type plus a ServantInfoDoSearchData
        /// built from a search type and, when exactly three parameters are given, a value.
        /// </summary>
        public static void GuideServantInfoElement(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            string conditionType = System.Convert.ToString(parameters[0]);
            string searchType = System.Convert.ToString(parameters[1]);
            int searchValue = 0;
            if (parameters.Length == 3)
            {
                searchValue = System.Convert.ToInt32(parameters[2]);
            }

            ServantInfoDoSearchData doSearchData = new ServantInfoDoSearchData(searchType, searchValue);
			UIManager.Search<ServantInfoWindow>(conditionType, doSearchData, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError("GuideServantInfoElement : "+conditionType+"  "+searchType+"  "+searchValue);
					return;
				}

				GuideManager.Instance.StartElementGuide("TempServantInfoElement", trans.gameObject);
			});
        }

        /// <summary>
        /// Guides to a backpack item found by item id, reporting the id on failure.
        /// </summary>
        public static void GuideBackPackElement(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            int itemId = System.Convert.ToInt32(parameters[0]);

			UIManager.Search<BackPackWindow>("", itemId, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError("GuideBackPackElement : "+itemId);
					return;
				}

				GuideManager.Instance.StartElementGuide("TempBackPackElement", trans.gameObject);
			});
        }

        /// <summary>
        /// Guides to a talent found by id in the talent window.
        /// </summary>
        public static void GuideTalentWindowElement(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            int telentId = System.Convert.ToInt32(parameters[0]);

			UIManager.Search<TalentWindow>("", telentId, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError("GuideTalentWindowElement : "+telentId);
					return;
				}

				GuideManager.Instance.StartElementGuide("TempTalentElement", trans.gameObject);
			});
        }

        /// <summary>
        /// Guides to a fight-config window element found by condition type and value.
        /// </summary>
        public static void GuideFightConfigWindowElement(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            string conditionType = System.Convert.ToString(parameters[0]);
            short conditionValue = System.Convert.ToInt16(parameters[1]);

			UIManager.Search<FightConfigWindow>(conditionType, conditionValue, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError("GuideFightConfigWindowElement :"+conditionType+"  "+conditionValue);
					return;
				}

				GuideManager.Instance.StartElementGuide("TempFightConfigElement", trans.gameObject);
			});
        }

        /// <summary>
        /// Guides to an emperor-task window element found by the first value; an empty parameter
        /// array does nothing.
        /// </summary>
        public static void GuideEmperorTaskWindowElement(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length <= 0) { return; }
            short conditionValue = System.Convert.ToInt16(parameters[0]);

			UIManager.Search<EmperorTaskWindow>("", conditionValue, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError(" GuideEmperorTaskWindowElement :" + conditionValue);
					return;
				}

				GuideManager.Instance.StartElementGuide("TempEmperorTaskWindowElement", trans.gameObject);
			});
        }

		/// <summary>
		/// Guides to an equipment-upgrade element. The template name gets the condition value
		/// appended, so each value uses its own guide element name.
		/// </summary>
		public static void GuideEquipGrowUpWindowElement(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
            if (parameters.Length <= 0) { return; }
            string conditionType = System.Convert.ToString(parameters[0]);
            int conditionValue = System.Convert.ToInt32(parameters[1]);

			UIManager.Search<EquipGrowUpWindow>(conditionType, conditionValue, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError("GuideEquipGrowUpWindowElement : " + conditionType + " " + conditionValue);
					return;
				}

				GuideManager.Instance.StartElementGuide("TempEquipGrowUpWindowElement"+conditionValue, trans.gameObject);
			});
		}

        /// <summary>
        /// Guides to a task window element; needs a type and a value, and appends the value to the
        /// TaskWindow template name.
        /// </summary>
        public static void GuideTaskWindowElement(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2) { return; }
            string conditionType = System.Convert.ToString(parameters[0]);
            short conditionValue = System.Convert.ToInt16(parameters[1]);

			UIManager.Search<TaskWindow>(conditionType, conditionValue, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError("TaskWindow : " + conditionType + " " + conditionValue);
					return;
				}

				GuideManager.Instance.StartElementGuide("TaskWindow" + conditionValue, trans.gameObject);
			});
        }

        /// <summary>
        /// Guides to an activity window element by value; the template name is ActivityWindow plus
        /// that value.
        /// </summary>
        public static void GuideActivityWindowElement(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length == 0) { return; }
            short conditionValue = System.Convert.ToInt16(parameters[0]);

			UIManager.Search<ActivityWindow>("", conditionValue, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError("ActivityWindow : " + conditionValue);
					return;
				}

				GuideManager.Instance.StartElementGuide("ActivityWindow" + conditionValue, trans.gameObject);
			});
        }

        /// <summary>
        /// Guides to a hegemony slider element. The value defaults to 0 unless exactly two
        /// parameters are given, and the template name is HegemonySliderWindow plus that value.
        /// </summary>
        public static void GuideHegemonySliderWindowElement(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1) { return; }
            string conditionType = System.Convert.ToString(parameters[0]);
            short conditionValue = 0;
            if (parameters.Length == 2)
            {
                conditionValue = System.Convert.ToInt16(parameters[1]);
            }

			UIManager.Search<HegemonySliderWindow>(conditionType, conditionValue, (trans) =>
			{
				if (trans == null)
				{
					GuideManager.Instance.OnGuideError("HegemonySliderWindow : " + conditionValue);
					return;
				}

				GuideManager.Instance.StartElementGuide("HegemonySliderWindow" + conditionValue, trans.gameObject);
			});
        }

        /// <summary>
        /// Locks or unlocks the fight-servant cell in the battle HUD. Without a parameter it
        /// unlocks, because isLock starts false; without the HUD nothing happens.
        /// </summary>
        public static void LockFightServantCell(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            bool isLock = false;
            if (parameters.Length > 0)
            {
                isLock = System.Convert.ToBoolean(parameters[0]);
            }

            UnsafeHUDWindow win = UIManager.Window<UnsafeHUDWindow>();

            if (win == null) { return; }

            win.LockFightServant(isLock);
        }

        /// <summary>
        /// Locks or unlocks the assist-skill cells in the battle HUD, with the same default and HUD
        /// check as LockFightServantCell.
        /// </summary>
        public static void LockAssisSkillCell(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            bool isLock = false;
            if (parameters.Length > 0)
            {
                isLock = System.Convert.ToBoolean(parameters[0]);
            }

            UnsafeHUDWindow win = UIManager.Window<UnsafeHUDWindow>();

            if (win == null) { return; }

            win.LockAssisSkills(isLock);
        }

		/// <summary>
		/// Opens the toolbar. A missing toolbar window is logged as an exception. An already open
		/// toolbar is left alone so its animation can finish.
		/// </summary>
		public static void UnfoldToolBar(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
			ToolBarWindow window = UIManager.Window<ToolBarWindow>();
			if (window == null)
			{
				DebugHelper.LogException(new Exception("UIELement ToolBarWindow is Null"));
				return;
			}

			// 等待动画播完
			if (window.IsOpen) { return; }

			window.IsOpen = true;
		}

        /// <summary>
        /// Starts the guide whose id is the first value.
        /// </summary>
        public static void ExcuteNextGuide(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length == 0)
            {
                return;
            }
            int id = System.Convert.ToInt32(parameters[0]);

            GuideManager.Instance.ExecuteNextGuide(id);
        }

        /// <summary>
        /// Adds a control type for the guide manager to monitor; the value must fit an sbyte.
        /// </summary>
        public static void AddEventMonitor(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length == 0)
            {
                return;
            }
            sbyte controlType = System.Convert.ToSByte(parameters[0]);

            GuideManager.Instance.AddGuideMonitorType(controlType);
        }

        /// <summary>
        /// Subscribes a one-shot handler to the recruit panel's template animation-finish event.
        /// The handler variable is declared null first so the lambda can reference itself and
        /// unsubscribe when it runs. A missing window or template logs a warning instead.
        /// </summary>
        private static void AddReruitEventListener()
        {
            RecruitWindow win = UIManager.Window<RecruitWindow>();
            if (win == null)
            {
                OnError("招募面板不存在……");
                return;
            }

            if (win.showTemplate == null)
            {
                OnError("招募面板不存在……");
                return;
            }

            DefaultHandler OnEventMonitorComponent = null;

            OnEventMonitorComponent = () =>
            {
                win.showTemplate.AnimationFinishEvent -= OnEventMonitorComponent;
            };

            win.showTemplate.AnimationFinishEvent += OnEventMonitorComponent;
        }

        /// <summary>
        /// Writes guide problems as warnings with a fixed prefix.
        /// </summary>
        private static void OnError(string str)
        {
            DebugHelper.LogWarning("引导Error: " + str);
        }

        /// <summary>
        /// Raises the guide-complete UI event with the guide id from the first value.
        /// </summary>
        public static void SendGuideCompleteMsg(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length == 0)
            {
                return;
            }
            int id = System.Convert.ToInt32(parameters[0]);

            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ET_GUIDE_COMPLETE, id);
        }

        /// <summary>
        /// Shows the fight guide window and passes the whole parameter array to its Refresh; fewer
        /// than two values does nothing.
        /// </summary>
        public static void ShowFightGuide(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            UIManager.Show<FightGuideWindow>();
            UIManager.Refresh<FightGuideWindow>(parameters);
        }

        /// <summary>
        /// Hides the fight guide and opens the mission reward window with a locally built result
        /// marked passed and a reward level of 3.
        /// </summary>
        public static void EnterGame(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            UIManager.Hide<FightGuideWindow>();

            SceneMissionReward sp = new SceneMissionReward();
            sp.is_passed_ = true;
            sp.rewards_.level_ = 3;

            UIManager.Show<MissionRewardWindow>(sp);
        }

        /// <summary>
        /// Registers the hegemony handler with the pool.
        /// </summary>
        public static void InitAboutHegemony(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(PutDefendServant));
        }

        /// <summary>
        /// Places a defend servant in the hegemony scene from the first value; it does nothing
        /// outside a HegemonyScene.
        /// </summary>
        public static void PutDefendServant(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            int val = Convert.ToInt32(parameters[0]);

            if (!(World.Instance.GameScene is HegemonyScene))
            {
                return;
            }
            HegemonyScene scene = (HegemonyScene)World.Instance.GameScene;
            scene.PutDefendServant(val);
        }


        #region 位置改变
        /// <summary>
        /// Registers movement and facing handlers with the pool, together with the two Result
        /// handlers that re-apply recorded positions.
        /// </summary>
        public static void InitAboutPos(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(MoveTo));
            pool.Add(new EventCallType(TargetMoveTo));

            pool.Add(new EventCallType(FastMoveToTargetPos));
            pool.Add(new EventCallType(TargetFastMoveToTargetPos));
            pool.Add(new EventCallType(FastMoveTo));
            pool.Add(new EventCallType(TargetFastMoveTo));

            pool.Add(new EventCallType(MoveFoward));

            pool.Add(new EventCallType(Move));
            pool.Add(new EventCallType(FastMove));
            pool.Add(new EventCallType(TargetFastMove));

            pool.Add(new EventCallType(FaceToRelativeDir));
            pool.Add(new EventCallType(FaceToAiTarget));

            pool.Add(new EventCallType(TargetMoveToResult));
            pool.Add(new EventCallType(TargetFastMoveToResult));
        }

        /// <summary>
        /// Turns self by an angle in degrees around the Y axis, measured from runParams.direction.
        /// The distance to the old targetPos is kept, so later events in the same run aim at the
        /// rotated point. With direction (0,0,1), angle 90 and a target 5 away, the new target is
        /// self.Pos + (5,0,0).
        /// </summary>
        private static void FaceToRelativeDir(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            float angle = Convert.ToSingle(parameters[0]);
            Vector3 _dir = Quaternion.Euler(0, angle, 0) * runParams.direction.normalized;
            runParams.self.Direction = _dir.normalized;

            float distance = (runParams.targetPos - runParams.self.Pos).magnitude;
            Vector3 _target = runParams.self.Pos + distance * runParams.self.Direction;
            
            // SkillTarget, targetPos and direction are all updated so that the creature and the
            // remaining events in this run agree on the new aim.
            runParams.self.SkillTarget = _target;
            runParams.targetPos = _target;

            runParams.direction = runParams.self.Direction;
        }

        /// <summary>
        /// Faces self toward its AI target and aims the skill at that target's position; without a
        /// target nothing changes.
        /// </summary>
        private static void FaceToAiTarget(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            GameObj.Creature target = runParams.self.AiGetTarget();
            if (target == null)
            {
                return;
            }
            Vector3 _dir = target.Pos - runParams.self.Pos;
            runParams.self.Direction = _dir.normalized;
                        
            runParams.self.SkillTarget = target.Pos;
            runParams.targetPos = target.Pos;
            runParams.direction = runParams.self.Direction;
        }

        /// <summary>
        /// Moves self to the absolute x, y, z given as the first three values. The move is recorded
        /// under TargetMoveToResult, the handler that moves runParams.other to recorded
        /// coordinates.
        /// </summary>
        public static void MoveTo(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            float x = Convert.ToSingle(parameters[0]);
            float y = Convert.ToSingle(parameters[1]);
            float z = Convert.ToSingle(parameters[2]);
            runParams.self.Move(new Vector3(x, y, z), 0);
            runParams.SaveEffect(runParams.self, "TargetMoveToResult", x, y, z);
        }

        /// <summary>
        /// Moves other to the absolute x, y, z; skipped when other is null.
        /// </summary>
        public static void TargetMoveTo(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null)
            {
                return;
            }
            float x = Convert.ToSingle(parameters[0]);
            float y = Convert.ToSingle(parameters[1]);
            float z = Convert.ToSingle(parameters[2]);
            
            runParams.other.Move(new Vector3(x, y, z), 0);

            runParams.SaveEffect(runParams.other, "TargetMoveToResult", x, y, z);
        }

        /// <summary>
        /// Steps self forward by a distance along its current facing, normalized so only the
        /// distance counts, and records the end point.
        /// </summary>
        public static void MoveFoward(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            float dis = Convert.ToSingle(parameters[0]);

            Vector3 pos = runParams.self.Pos + runParams.self.Direction.normalized * dis;
            runParams.self.Move(pos, 0);

            runParams.SaveEffect(runParams.self, "TargetMoveToResult", pos.x, pos.y, pos.z);
        }

        /// <summary>
        /// Steps self a distance in one of the FastMoveDirType directions. An unknown dirType
        /// leaves dir as zero, and Vector3.normalized of zero is zero, so the creature is moved to
        /// where it already stands.
        /// </summary>
        public static void Move(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            int dirType = Convert.ToInt32(parameters[0]);
            float dis = Convert.ToSingle(parameters[1]);
            Vector3 dir = new Vector3(); 
            switch ((int)dirType)
            {
                case FastMoveDirType.EVT_DIR:
                    dir = runParams.direction;
                    break;
                case FastMoveDirType.EVT_DIR_REVERSE:
                    dir = -runParams.direction;
                    break;
                case FastMoveDirType.EVT_CENTER_DIR:
                    // This direction points toward occurPos. A negative distance would move away
                    // from it, and a distance past the center overshoots it.
                    dir = (runParams.occurPos - runParams.self.Pos);
                    break;
                case FastMoveDirType.EVT_CENTER_DIR_REVERSE:
                    dir = runParams.self.Pos - runParams.occurPos;
                    break;
                default:
                    break;
            }

            Vector3 pos = runParams.self.Pos + dir.normalized * dis;
            runParams.self.Move(pos, 0);

            runParams.SaveEffect(runParams.self, "TargetMoveToResult", pos.x, pos.y, pos.z);            
        }

        /// <summary>
        /// Dashes self to runParams.targetPos at the given speed and records the destination and
        /// speed for TargetFastMoveToResult.
        /// </summary>
        public static void FastMoveToTargetPos(GameObj.Configs.EventParams runParams, object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            float speed = Convert.ToSingle(parameters[0]);
            runParams.self.FastMove(runParams.targetPos, speed, false);
            runParams.SaveEffect(runParams.self, "TargetFastMoveToResult", runParams.targetPos.x, runParams.targetPos.y, runParams.targetPos.z, speed);
        }

        /// <summary>
        /// Dashes other to targetPos, unless other holds the HURT_FASTMOVE BaTi level, which
        /// resists being dashed.
        /// </summary>
        public static void TargetFastMoveToTargetPos(GameObj.Configs.EventParams runParams, object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null || runParams.other.HasBaTi(BatiLevel.HURT_FASTMOVE))
            {
                return;
            }
            float speed = Convert.ToSingle(parameters[0]);
            runParams.other.FastMove(runParams.targetPos, speed, false);
            runParams.SaveEffect(runParams.other, "TargetFastMoveToResult", runParams.targetPos.x, runParams.targetPos.y, runParams.targetPos.z, speed);
        }

        /// <summary>
        /// Dashes self to an absolute point; needs x, y, z and speed.
        /// </summary>
        public static void FastMoveTo(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 4)
            {
                return;
            }
            float x = Convert.ToSingle(parameters[0]);
            float y = Convert.ToSingle(parameters[1]);
            float z = Convert.ToSingle(parameters[2]);
            float speed = Convert.ToSingle(parameters[3]);

            runParams.self.FastMove(new Vector3(x, y, z), speed, false);
            runParams.SaveEffect(runParams.self, "TargetFastMoveToResult", x, y, z, speed);
        }

        /// <summary>
        /// Dashes other to an absolute point at a speed; skipped when other is null or holds
        /// HURT_FASTMOVE BaTi.
        /// </summary>
        public static void TargetFastMoveTo(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null || runParams.other.HasBaTi(BatiLevel.HURT_FASTMOVE))
            {
                return;
            }
            float x = Convert.ToSingle(parameters[0]);
            float y = Convert.ToSingle(parameters[1]);
            float z = Convert.ToSingle(parameters[2]);
            float speed = Convert.ToSingle(parameters[3]);
            runParams.other.FastMove(new Vector3(x, y, z), speed, false);
            runParams.SaveEffect(runParams.other, "TargetFastMoveToResult", x, y, z, speed);
        }

        /// <summary>
        /// Dashes self in a FastMoveDirType direction. The values are dirType, speed and distance.
        /// </summary>
        public static void FastMove(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }
            int dirType = Convert.ToInt32(parameters[0]);
            float speed = Convert.ToSingle(parameters[1]);
            float dis = Convert.ToSingle(parameters[2]);

            Vector3 dir = new Vector3();
            switch ((int)dirType)
            {
                case FastMoveDirType.EVT_DIR:
                    dir = runParams.direction;
                    break;
                case FastMoveDirType.EVT_DIR_REVERSE:
                    dir = -runParams.direction;
                    break;
                case FastMoveDirType.EVT_CENTER_DIR:
                    dir = (runParams.occurPos - runParams.self.Pos);
                    break;
                case FastMoveDirType.EVT_CENTER_DIR_REVERSE:
                    dir = runParams.self.Pos - runParams.occurPos;
                    break;
                default:
                    break;
            }
            // A negative distance ignores the direction and dashes to targetPos. Otherwise the
            // directional FastMove returns where the dash ends, and that point is recorded.
            if (dis < 0)
            {
                runParams.self.FastMove(runParams.targetPos, speed, false);
                runParams.SaveEffect(runParams.self, "TargetFastMoveToResult", runParams.targetPos.x, runParams.targetPos.y, runParams.targetPos.z, speed);
            }
            else
            {
                Vector3 _moveTarget = runParams.self.FastMove(dir, speed, dis, false);

                runParams.SaveEffect(runParams.self, "TargetFastMoveToResult", _moveTarget.x, _moveTarget.y, _moveTarget.z, speed);
            }
        }

        /// <summary>
        /// Dashes other in a FastMoveDirType direction with the same negative-distance rule as
        /// FastMove; other with HURT_FASTMOVE BaTi is left in place.
        /// </summary>
        public static void TargetFastMove(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3 || runParams.other == null || runParams.other.HasBaTi(BatiLevel.HURT_FASTMOVE))
            {
                return;
            }
            int dirType = Convert.ToInt32(parameters[0]);
            float speed = Convert.ToSingle(parameters[1]);
            float dis = Convert.ToSingle(parameters[2]);

            Vector3 dir = new Vector3();
            switch ((int)dirType)
            {
                case FastMoveDirType.EVT_DIR:
                    dir = runParams.direction;
                    break;
                case FastMoveDirType.EVT_DIR_REVERSE:
                    dir = -runParams.direction;
                    break;
                case FastMoveDirType.EVT_CENTER_DIR:
                    dir = (runParams.occurPos - runParams.other.Pos);
                    // When pulled toward the center, the distance is capped at the current gap, so
                    // a target 3 away with dis 5 stops at the center instead of passing it.
                    float distance = dir.magnitude;
                    if (dis > distance)
                    {
                        dis = distance;
                    }
                    break;
                case FastMoveDirType.EVT_CENTER_DIR_REVERSE:
                    dir = runParams.other.Pos - runParams.occurPos;
                    break;
                default:
                    break;
            }
            if (dis < 0)
            {
                runParams.other.FastMove(runParams.targetPos, speed, false);
                runParams.SaveEffect(runParams.other, "TargetFastMoveToResult", runParams.targetPos.x, runParams.targetPos.y, runParams.targetPos.z, speed);
            }
            else
            {
                Vector3 _moveTarget = runParams.other.FastMove(dir, speed, dis, false);
                runParams.SaveEffect(runParams.other, "TargetFastMoveToResult", _moveTarget.x, _moveTarget.y, _moveTarget.z, speed);
            }
        }

        /// <summary>
        /// Moves other to a recorded x, y, z; this is the handler name the Move and MoveTo family
        /// record under.
        /// </summary>
        public static void TargetMoveToResult(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null)
            {
                return;
            }
            float x = Convert.ToSingle(parameters[0]);
            float y = Convert.ToSingle(parameters[1]);
            float z = Convert.ToSingle(parameters[2]);
            Vector3 pos = new Vector3(x, y, z);
            runParams.other.Move(pos, 0);
        }

        /// <summary>
        /// Dashes other to a recorded point at a recorded speed; this is the name the dash handlers
        /// record under.
        /// </summary>
        public static void TargetFastMoveToResult(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 4 || runParams.other == null)
            {
                return;
            }
            float x = Convert.ToSingle(parameters[0]);
            float y = Convert.ToSingle(parameters[1]);
            float z = Convert.ToSingle(parameters[2]);
            float speed = Convert.ToSingle(parameters[3]);
            Vector3 pos = new Vector3(x, y, z);
            runParams.other.FastMove(pos, speed, false);
        }

        #endregion

        #region 场景操作
        /// <summary>
        /// Registers the scene handlers with the pool: creature removal, mission stage and end,
        /// spawning, camps, invincibility, scene animation, blocking, skill and function unlocks,
        /// pausing, input, forced life, position sync, facing, activity and traps.
        /// </summary>
        public static void InitAboutScene(IEventPoolMgr pool)
		{
			pool.Add(new EventCallType(RemoveCreature));
            pool.Add(new EventCallType(SetMissionStage));
            pool.Add(new EventCallType(SetMissionOver));
            pool.Add(new EventCallType(PutMonster));
            pool.Add(new EventCallType(PutMonsters));
            pool.Add(new EventCallType(PutMonsterRelatively));
            pool.Add(new EventCallType(SetMonsterCamp));
            pool.Add(new EventCallType(StageOver));
            pool.Add(new EventCallType(ReturnTown));
            pool.Add(new EventCallType(SetCamp));
            pool.Add(new EventCallType(SetAttackable));
            pool.Add(new EventCallType(ScenePlayAnimation));
            pool.Add(new EventCallType(SwitchDynBlock));
            pool.Add(new EventCallType(EnableSkillOp));
            pool.Add(new EventCallType(SkillTrainComplete));
			pool.Add(new EventCallType(EnableSkillOpHurt));
            pool.Add(new EventCallType(EnableGameFunction));
            pool.Add(new EventCallType(PauseScene));
            pool.Add(new EventCallType(PauseSceneAi));
            pool.Add(new EventCallType(PauseSceneAiByBatch));
            pool.Add(new EventCallType(EnableExitScene));
            pool.Add(new EventCallType(SetMissionTarget));
            pool.Add(new EventCallType(Transmit));
            pool.Add(new EventCallType(ChangeScene));
            pool.Add(new EventCallType(EnterRoom));
            pool.Add(new EventCallType(EnterActivityRoom));
            pool.Add(new EventCallType(SetActivityOver));
            pool.Add(new EventCallType(EnableInput));
            pool.Add(new EventCallType(SetForceAliveByOrgID));
            pool.Add(new EventCallType(CreaturePosSyncTo));
            pool.Add(new EventCallType(CreatureFaceToTarget));
            pool.Add(new EventCallType(CreatureFaceToPos));
            pool.Add(new EventCallType(SetCreatureActive));
            pool.Add(new EventCallType(PutTrap));
            pool.Add(new EventCallType(SetTrapActive));
            pool.Add(new EventCallType(StopFinghtCoundDown));
		}

		/// <summary>
		/// Resolves a creature from an org id: -1 is the given creature, -2 is its AI target, and
		/// any other value is looked up in the creature's scene. The result can be null when the AI
		/// has no target or the id is not present.
		/// </summary>
		public static GameObj.Creature GetCreatureByOrgID(GameObj.Creature creature, short orgID)
		{
			GameObj.Creature target = null;
			switch (orgID)
			{
				case -1:
					target = creature;
					break;
				case -2:
					target = creature.AiGetTarget();
					break;
				default:
					target = creature.CurrScene.GetNpcByOrgID(orgID);
					break;
			}
			return target;
		}

		/// <summary>
		/// Removes self from its scene and records RemoveCreature.
		/// </summary>
		public static void RemoveCreature(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
			runParams.self.CurrScene.RemoveObject(runParams.self);
			runParams.SaveEffect(runParams.self, "RemoveCreature");
		}

        /// <summary>
        /// Sets the mission stage in a MissionScene; it does nothing in other scenes or without a
        /// value.
        /// </summary>
        public static void SetMissionStage(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            int val = Convert.ToInt32(parameters[0]);

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }
            MissionScene scene = (MissionScene)World.Instance.GameScene;
            scene.ChangeStage(val);
            runParams.SaveEffect(runParams.self, "SetMissionStage", val);
        }

        /// <summary>
        /// Marks the mission completed with the given flag, only in a MissionScene, and logs the
        /// end.
        /// </summary>
        public static void SetMissionOver(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            bool flag = Convert.ToBoolean(parameters[0]);

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }
			DebugHelper.Log("关卡结束");
            MissionScene scene = (MissionScene)World.Instance.GameScene;
            scene.SetMissionCompleted(flag);
            runParams.SaveEffect(runParams.self, "SetMissionOver", flag);
        }

        /// <summary>
        /// Reports an activity's outcome to the server. True sends CheckActivityComplete and false
        /// sends ActivityFailed. It runs only in a MissionScene.
        /// </summary>
        public static void SetActivityOver(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            bool flag = Convert.ToBoolean(parameters[0]);

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }

            if (flag)
            {
                GameServer.Instance.SendRpcCall("CheckActivityComplete", flag);
            }else
            {
                GameServer.Instance.SendRpcCall("ActivityFailed");
            }
        }

        /// <summary>
        /// Spawns an NPC in a MissionScene. With three or more values it uses an explicit position;
        /// otherwise it uses the NPC's default spawn.
        /// </summary>
        public static void PutMonster(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            short npcID = Convert.ToInt16(parameters[0]);

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }
            MissionScene scene = (MissionScene)World.Instance.GameScene;
            if (parameters.Length > 2)
            {
                // 指定位置的
                Coodinate2D position = new Coodinate2D();
                // World units are scaled by 100 and truncated into the integer coordinate, so
                // 12.345 becomes 1234.
                position.x_ = (int)(Convert.ToSingle(parameters[1]) * 100f);
                position.y_ = (int)(Convert.ToSingle(parameters[2]) * 100f);
                scene.CreateNpc(npcID, position, (double)0);
                runParams.SaveEffect(runParams.self, "PutMonster", npcID, position.x_, position.y_);
            }
            else
            {
                // 默认位置的
                scene.CreateNpc(npcID);
                runParams.SaveEffect(runParams.self, "PutMonster", npcID);
            }
        }

		/// <summary>
		/// Spawns the trap at the given index by resolving the index to an org id through the
		/// scene.
		/// </summary>
		public static void PutTrap(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
			if (parameters.Length < 1)
			{
				return;
			}
			short index = Convert.ToInt16(parameters[0]);

			if (!(World.Instance.GameScene is MissionScene))
			{
				return;
			}
			MissionScene scene = (MissionScene)World.Instance.GameScene;

            short orgID = scene.GetTrapOrgID(index);
            scene.CreateNpc(orgID);
            DebugHelper.Log("PutTrap");
        }

        /// <summary>
        /// Activates or deactivates the trap at an index. The index is turned into an org id, and
        /// then into a creature through GetCreatureByOrgID. A missing creature is skipped.
        /// </summary>
        public static void SetTrapActive(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }
            MissionScene scene = (MissionScene)World.Instance.GameScene;
            short index = Convert.ToInt16(parameters[0]);
            bool active = Convert.ToBoolean(parameters[1]);
            short orgID = scene.GetTrapOrgID(index);
            DebugHelper.Log("SetTrapActive index:" + index.ToString() + "orgid:" + orgID.ToString());
            GameObj.Creature creature = GetCreatureByOrgID(runParams.self, orgID);
            if (creature == null)
            {
                return;
            }
            creature.Active = active;
        }

        /// <summary>
        /// Spawns an NPC at a distance from self. The direction is runParams.direction turned by
        /// the given degrees around Y, so 0 puts it straight ahead and 180 behind.
        /// </summary>
        public static void PutMonsterRelatively(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }
            short npcID = Convert.ToInt16(parameters[0]);
            int direction = Convert.ToInt16(parameters[1]);
            float distance = Convert.ToSingle(parameters[2]);


            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }
            MissionScene scene = (MissionScene)World.Instance.GameScene;

            Vector3 dir = Quaternion.Euler(0, direction, 0) * runParams.direction.normalized;
            Coodinate2D position = GameData.DataDefs.DefsHelper.Coodinate2DHelper.From(runParams.self.Pos + dir.normalized * distance);
            scene.CreateNpc(npcID, position, (double)0);
            runParams.SaveEffect(runParams.self, "PutMonster", npcID, position.x_, position.y_);
        }

        /// <summary>
        /// Spawns an NPC batch in a MissionScene. When the scene is also an ActivityScene, AddNpcs
        /// runs afterwards as well.
        /// </summary>
        public static void PutMonsters(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            int batch = Convert.ToInt32(parameters[0]);

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }
            MissionScene scene = (MissionScene)World.Instance.GameScene;
            scene.CreateNpcByBatch(batch);
            if (World.Instance.GameScene is ActivityScene)
            {
                ActivityScene activityScene = (ActivityScene)World.Instance.GameScene;
                activityScene.AddNpcs();
            }
        }

        /// <summary>
        /// Changes the camp of the NPC found by org id; needs a MissionScene.
        /// </summary>
        public static void SetMonsterCamp(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            short orgID = Convert.ToInt16(parameters[0]);
            sbyte camp = Convert.ToSByte(parameters[1]);

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }
            MissionScene scene = (MissionScene)World.Instance.GameScene;
            GameObj.Npc npc = scene.GetNpcByOrgID(orgID);
            npc.NpcData.camp_ = camp;
            runParams.SaveEffect(runParams.self, "SetMonsterCamp", orgID, camp);
        }

        public static void StageOver(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length != 0)
            {
                return;
            }

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }
        }

        /// <summary>
        /// Sends the player back to town; only a FightScene does this.
        /// </summary>
        public static void ReturnTown(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (!(World.Instance.GameScene is FightScene))
            {
                return;
            }
            ((FightScene)World.Instance.GameScene).ReturnTown();
        }

        /// <summary>
        /// Sets self's camp directly on its creature data and records it.
        /// </summary>
        public static void SetCamp(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            sbyte camp = Convert.ToSByte(parameters[0]);
            runParams.self.CreatureData.camp_ = camp;
            runParams.SaveEffect(runParams.self, "SetCamp", camp);
        }

        /// <summary>
        /// Attackable = true removes the invincible limit and false adds it.
        /// </summary>
        public static void SetAttackable(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            // orgID is resolved with GetCreatureByOrgID, so -1 targets self and -2 self's AI
            // target. The HURT limit added here is the same one AddInvincibleState uses.
            if (parameters.Length < 2)
            {
                return;
            }
            short orgID = Convert.ToInt16(parameters[0]);
            bool attackable = Convert.ToBoolean(parameters[1]);

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }
            GameObj.Creature creature = GetCreatureByOrgID(runParams.self, orgID);
            if (!attackable)
            {
                creature.AddLimit(LimitTypes.HURT);
            }
            else
            {
                creature.RemoveLimit(LimitTypes.HURT);
            }
            runParams.SaveEffect(creature, "SetAttackable", attackable);
        }

        /// <summary>
        /// Plays an animation on a creature chosen by org id in a MissionScene. Skill layer plays
        /// it along, Blend layer sets BlendId, and other layers only get recorded. The animation id
        /// is converted with ToByte, so it must be 0..255.
        /// </summary>
        public static void ScenePlayAnimation(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }
            short orgId = Convert.ToInt16(parameters[0]);
            AnimationLayer layer = (AnimationLayer)Convert.ToByte(parameters[1]);
            int animationId = Convert.ToByte(parameters[2]);

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }
            GameObj.Creature creature = GetCreatureByOrgID(runParams.self, orgId);
            switch (layer)
            {
                case AnimationLayer.Skill:
                    creature.PlayAlongAnimation(animationId);
                    break;
                case AnimationLayer.Blend:
                    creature.Animation.BlendId = animationId;
                    break;
            }
            runParams.SaveEffect(creature, "PlayAnimation", (int)layer, animationId);
        }

        /// <summary>
        /// Opens or closes a dynamic block in a MissionScene. The block id is cast to byte, and any
        /// nonzero open value counts as open.
        /// </summary>
        public static void SwitchDynBlock(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            int blockId = Convert.ToInt32(parameters[0]);
            byte open = Convert.ToByte(parameters[1]);
            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }

            MissionScene scene = (MissionScene)World.Instance.GameScene;
            scene.SetDynBlock((byte)blockId, (open == 0) ? false : true);

        }

        /// <summary>
        /// Hides the NPC talk window first, even when the parameters are too short. It then toggles
        /// a skill operation for the real local player and informs the server. When enabling a
        /// nonzero op, it looks up the bound skill and the op's config and starts the op's training
        /// flow; a 0 skill id or missing config stops there.
        /// </summary>
        public static void EnableSkillOp(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            UIManager.Hide<NPCTalkWindow>();
            if (parameters.Length < 2)
            {
                return;
            }
            sbyte opType = Convert.ToSByte(parameters[0]);
            bool enable = Convert.ToBoolean(parameters[1]);
            if (World.Instance.GameScene == null)
            {
                return;
            }
            GameObj.LocalPlayer player = World.Instance.GameScene.GetRealLocalPlayer();
            player.SwitchSkillOp((SkillOpTypes)opType, enable);
            GameServer.Instance.SendRpcCall("OnEnableSkillOp", opType, enable);

            if (enable && opType != 0)
            {
                int skillId = player.CurrServant.GetSkillByOpType(opType);
                if (skillId == 0)
                {
                    return;
                }
                SkillOpenCfgData data = SkillOpenCfgHelper.Instance.Get(opType);
                if (data == null)
                {
                    return;
                }
                World.Instance.GameScene.OnOpenSkillOp(skillId, opType, data.train_scene_no_);
            }
        }

		// 设置技能的伤害是否禁用
		public static void EnableSkillOpHurt(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
			// Enables or disables the damage of a skill operation for the real local player; needs
			// two values and a game scene.
			if (parameters.Length < 2)
			{
				return;
			}
			sbyte opType = Convert.ToSByte(parameters[0]);
			bool enable = Convert.ToBoolean(parameters[1]);
			if (World.Instance.GameScene == null)
			{
				return;
			}
			GameObj.LocalPlayer player = World.Instance.GameScene.GetRealLocalPlayer();
			player.SkillOpEnableHurt((SkillOpTypes)opType, enable);
		}

        /// <summary>
        /// Marks a skill operation's training as complete on the local player and tells the server.
        /// </summary>
        public static void SkillTrainComplete(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            sbyte opType = Convert.ToSByte(parameters[0]);
            if (World.Instance.GameScene == null)
            {
                return;
            }
            GameObj.LocalPlayer player = World.Instance.GameScene.GetRealLocalPlayer();
            player.SetSkillTrainFlag((SkillOpTypes)opType, true);
            GameServer.Instance.SendRpcCall("OnSkillTrainComplete", opType);
        }

        /// <summary>
        /// Turns on a game function for the local player and tells the server; this handler cannot
        /// turn one off.
        /// </summary>
        public static void EnableGameFunction(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            sbyte gameOpType = Convert.ToSByte(parameters[0]);
            if (World.Instance.GameScene == null)
            {
                return;
            }
            GameObj.LocalPlayer player = World.Instance.GameScene.GetRealLocalPlayer();
            player.SwitchGameFunction((GameFunctionTypes)gameOpType, true);
            GameServer.Instance.SendRpcCall("OnEnableGameFunction", gameOpType);
        }
        /// <summary>
        /// Pauses or resumes the whole game scene. Pausing also cancels the active local servant's
        /// current skill and movement.
        /// </summary>
        public static void PauseScene(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            if (World.Instance.GameScene == null)
            {
                return;
            }
            bool pause = Convert.ToBoolean(parameters[0]);
            World.Instance.GameScene.Pause(pause);
            if (pause)
            {
                // bugfix:主角可能在跳跃取消后跳跃后才会暂停
                LocalServant localServant = runParams.self.CurrScene.GetActivedServant();
                if (localServant == null)
                {
                    return;
                }
                localServant.ForceCancelSkill();
                localServant.ForceCancelMove();
            }
        }

        /// <summary>
        /// Pauses or resumes only scene AI. Pausing also cancels the active local servant's skill
        /// and movement, as PauseScene does.
        /// </summary>
        public static void PauseSceneAi(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            if (World.Instance.GameScene == null)
            {
                return;
            }
            bool pause = Convert.ToBoolean(parameters[0]);
            World.Instance.GameScene.PauseAi(pause);
            if (pause)
            {
                // bugfix:主角可能在跳跃取消后跳跃后才会暂停
                LocalServant localServant = runParams.self.CurrScene.GetActivedServant();
                if (localServant == null)
                {
                    return;
                }
                localServant.ForceCancelSkill();
                localServant.ForceCancelMove();
            }
        }

        /// <summary>
        /// Puts every NPC of a batch to sleep for a delay by setting AiSleepToTime to now plus the
        /// delay, so 2.5 seconds from time 10 lets their AI resume at 12.5.
        /// </summary>
        public static void PauseSceneAiByBatch(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            if (World.Instance.GameScene == null)
            {
                return;
            }
            int batch = Convert.ToInt32(parameters[0]);
            float delay = Convert.ToSingle(parameters[1]);
			World.Instance.GameScene.ForEachNpcByBatch(batch, (creature, handlerParams) =>
			{
				creature.AiSleepToTime = Time.time + delay;
			});
        }

        /// <summary>
        /// Shows or hides the mission pause button, which lets the player exit; needs a
        /// MissionScene.
        /// </summary>
        public static void EnableExitScene(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            if (World.Instance.GameScene == null || !(World.Instance.GameScene is MissionScene))
            {
                return;
            }
            bool enable = Convert.ToBoolean(parameters[0]);
            ((MissionScene)World.Instance.GameScene).ShowPauseButton(enable);
        }

        /// <summary>
        /// Hands the whole parameter array to the MissionScene to set the mission target; at least
        /// one value is required.
        /// </summary>
        public static void SetMissionTarget(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            if (World.Instance.GameScene == null || !(World.Instance.GameScene is MissionScene))
            {
                return;
            }
            ((MissionScene)World.Instance.GameScene).SetMissionTarget(parameters);
        }

        /// <summary>
        /// Teleports self to an x, z point with y taken from the terrain by PickTerrainPos.
        /// </summary>
        public static void Transmit(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
			if (parameters.Length < 2)
			{
				return;
			}

			Vector3 targetVector3 = new Vector3();
			targetVector3.x = Convert.ToSingle(parameters[0]);
			targetVector3.z = Convert.ToSingle(parameters[1]);
			BaseObject.PickTerrainPos(targetVector3, ref targetVector3);
			
			runParams.self.Transmit(targetVector3);
        }

        /// <summary>
        /// Changes scene. One value changes by id only; four or more add a spawn point and
        /// orientation; two or three values do nothing. x is scaled by 100 and truncated, while z
        /// first goes through Convert.ToInt32, which rounds to the nearest whole number, ties to
        /// even. So x 2.5 becomes 250 but z 2.5 becomes 200.
        /// </summary>
        public static void ChangeScene(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if(parameters.Length == 1)
            {
                short sceneId = Convert.ToInt16(parameters[0]);
                runParams.self.CurrScene.ChangeScene(sceneId);
            }
            else if (parameters.Length >= 4)
            {
                short sceneId = Convert.ToInt16(parameters[0]);
                int x = (int)(Convert.ToSingle(parameters[1]) * 100f);
				int z = Convert.ToInt32(parameters[2]) * 100;
                double orientation = Convert.ToDouble(parameters[3]);
                runParams.self.CurrScene.ChangeScene(sceneId, x, z, orientation);
            }
        }

		/// <summary>
		/// Asks the server to enter a room. It follows ChangeScene's parameter rules and the same x
		/// and y conversions, but sends an EnterRoom RPC instead of changing the scene locally.
		/// </summary>
		public static void EnterRoom(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
			if (parameters.Length == 1)
			{
				short sceneId = Convert.ToInt16(parameters[0]);
				GameServer.Instance.SendRpcCall("EnterRoom", sceneId);
				return;
			}

			if (parameters.Length >= 4)
			{
				short sceneId = Convert.ToInt16(parameters[0]);
				int x = (int)(Convert.ToSingle(parameters[1]) * 100f);
				int y = Convert.ToInt32(parameters[2]) * 100;
				double orientation = Convert.ToDouble(parameters[3]);
                GameServer.Instance.SendRpcCall("EnterRoom", sceneId, x, y, orientation);
			}
		}

        /// <summary>
        /// 暂时没有用处 活动用的都是NPC对话 不是传送门右侧
        /// </summary>
		public static void EnterActivityRoom(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
            if(parameters.Length < 1)
            {
                return ;
            }
		}

        /// <summary>
        /// Turns player input on or off through the input handler.
        /// </summary>
        public static void EnableInput(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            bool enable = Convert.ToBoolean(parameters[0]);

            IOManager.InputHandler.Enable(enable);
        }

        /// <summary>
        /// Sets or clears forced-alive on a creature chosen by org id; needs a MissionScene.
        /// </summary>
        public static void SetForceAliveByOrgID(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            short orgId = Convert.ToInt16(parameters[0]);
            bool forceAlive = Convert.ToBoolean(parameters[1]);

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }

            GameObj.Creature creature = GetCreatureByOrgID(runParams.self, orgId);
            creature.SetForceAlive(forceAlive);
        }

        /// <summary>
        /// Makes the slave creature follow the master. The slave is added to the master's sync list
        /// and snapped to the master's current position. Only a missing master stops it.
        /// </summary>
        public static void CreaturePosSyncTo(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            short orgIdMaster = Convert.ToInt16(parameters[0]);
            short orgIdSlave = Convert.ToInt16(parameters[1]);

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }

            GameObj.Creature creatureMaster = GetCreatureByOrgID(runParams.self, orgIdMaster);
            GameObj.Creature creatureSlave = GetCreatureByOrgID(runParams.self, orgIdSlave);

            if(creatureMaster == null)
            {
                return;
            }
            creatureMaster.PosSyncToCreature.Add(creatureSlave);

            creatureSlave.Pos = creatureMaster.Pos;
        }

        /// <summary>
        /// Makes one creature face another; both are chosen by org id, and a missing facer is
        /// skipped.
        /// </summary>
        public static void CreatureFaceToTarget(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            short orgIdFacer = Convert.ToInt16(parameters[0]);
            short orgIdTarget = Convert.ToInt16(parameters[1]);

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }

            GameObj.Creature creatureFacer = GetCreatureByOrgID(runParams.self, orgIdFacer);
            GameObj.Creature creatureTarget = GetCreatureByOrgID(runParams.self, orgIdTarget);

            if (creatureFacer == null)
            {
                return;
            }

            creatureFacer.AiFaceTo(creatureTarget);
        }

        /// <summary>
        /// Faces a creature toward an x, z point. The optional fourth value defaults to true and is
        /// passed on to AiFaceToPos. When it is false, the terrain height is picked here first, so
        /// the point handed on already has a height.
        /// </summary>
        public static void CreatureFaceToPos(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }

            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }
            short orgIdFacer = Convert.ToInt16(parameters[0]);
            Vector3 targetPos = new Vector3();
            targetPos.x = Convert.ToSingle(parameters[1]);
            targetPos.z = Convert.ToSingle(parameters[2]);

			bool PickTerrain = true;
			if (parameters.Length > 3)
			{
				PickTerrain = Convert.ToBoolean(parameters[3]);
			}

            GameObj.Creature creatureFacer = GetCreatureByOrgID(runParams.self, orgIdFacer);
            if (creatureFacer == null)
            {
                return;
            }

			if (!PickTerrain)
			{
				GameObj.BaseObject.PickTerrainPos(targetPos, ref targetPos);
			}

            creatureFacer.AiFaceToPos(targetPos, PickTerrain);
        }

        /// <summary>
        /// Activates or deactivates a creature chosen by org id in a MissionScene.
        /// </summary>
        public static void SetCreatureActive(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

			if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }

			short orgId = Convert.ToInt16(parameters[0]);
			bool active = Convert.ToBoolean(parameters[1]);

            GameObj.Creature creature = GetCreatureByOrgID(runParams.self, orgId);
            if (creature == null)
            {
                return;
            }

            creature.Active = active;
        }

        /// <summary>
        /// Stops the battle HUD countdown in a MissionScene.
        /// </summary>
        public static void StopFinghtCoundDown(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (!(World.Instance.GameScene is MissionScene))
            {
                return;
            }
            UnsafeHUDWindow win = UIManager.Window<UnsafeHUDWindow>();
            if (win == null)
            {
                return;
            }
            win.StopCountDown();
        }

        #endregion

        #region Skill
        /// <summary>
        /// Registers skill handlers with the pool: servant switching and summoning with their
        /// Result forms, animations, effects, target removal, charge level, weapon trails and
        /// visibility, and bullets.
        /// </summary>
        public static void InitAboutSkill(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(SwitchServant));
            pool.Add(new EventCallType(SummonServant));
            pool.Add(new EventCallType(PlayAnimation));
            pool.Add(new EventCallType(TargetPlayDeadAnimation));
            pool.Add(new EventCallType(TargetPlayAnimation));
            pool.Add(new EventCallType(PlayEffect));
            pool.Add(new EventCallType(TargetPlayEffect));
            pool.Add(new EventCallType(TargetPlayClassfiedEffect));
            pool.Add(new EventCallType(RemoveTarget));
            pool.Add(new EventCallType(StorePower));
            pool.Add(new EventCallType(ShowLeftWeaponTail));
            pool.Add(new EventCallType(ShowRightWeaponTail));
            pool.Add(new EventCallType(ShowWeapon));
            pool.Add(new EventCallType(ThrowBullet));

            pool.Add(new EventCallType(SwitchServantResult));
            pool.Add(new EventCallType(SummonServantResult));

		}

        /// <summary>
        /// Switches to the next servant when self is the local servant. It switches locally, sends
        /// ServantSwitch to the server, and records the guid under SwitchServantResult.
        /// </summary>
        public static void SwitchServant(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (runParams.self is GameObj.LocalServant)
            {
                GameObj.LocalServant Servant = (GameObj.LocalServant)runParams.self;
                Servant.CurrScene.DoSwitchLocalServant(Servant.NextServantGuid);
                GameServer.Instance.SendRpcCall("ServantSwitch", Servant.NextServantGuid);
                runParams.SaveEffect(runParams.self, "SwitchServantResult", Servant.NextServantGuid);
            }
        }

        /// <summary>
        /// Summons the next servant at a point the given distance ahead of the local servant, 0 by
        /// default. GetCanMovePos adjusts the point to a reachable one. The point is sent to the
        /// server and recorded for SummonServantResult.
        /// </summary>
        public static void SummonServant(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            float distance = 0;
            if (parameters.Length >= 1)
            {
                distance = Convert.ToSingle(parameters[0]);
            }
            if (runParams.self is GameObj.LocalServant)
            {
                GameObj.LocalServant localServant = (GameObj.LocalServant)runParams.self;
                Vector3 pos = localServant.GetCanMovePos(localServant.Pos + localServant.Direction.normalized * distance);
                localServant.CurrScene.DoSummonLocalServant(localServant.NextServantGuid, pos);
                GameServer.Instance.SendRpcCall("ServantSummon", localServant.NextServantGuid, pos.x, pos.y, pos.z);
                runParams.SaveEffect(runParams.self, "SummonServantResult", localServant.NextServantGuid, pos.x, pos.y, pos.z);
            }
        }

        /// <summary>
        /// Plays an animation on self. Skill layer plays it along, Blend layer sets BlendId, and
        /// other layers are recorded without playing.
        /// </summary>
        public static void PlayAnimation(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            AnimationLayer layer = (AnimationLayer)Convert.ToByte(parameters[0]);
            int animationId = Convert.ToInt32(parameters[1]);
            switch (layer)
            {
                case AnimationLayer.Skill:
                    runParams.self.PlayAlongAnimation(animationId);
                    break;
                case AnimationLayer.Blend:
                    runParams.self.Animation.BlendId = animationId;
                    break;
            }
            runParams.SaveEffect(runParams.self, "TargetPlayAnimation", (int)layer, animationId);
        }

        /// <summary>
        /// Plays an animation on other. Its id is converted with ToByte, unlike PlayAnimation's
        /// Int32, so values must be 0..255.
        /// </summary>
        public static void TargetPlayAnimation(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2 || runParams.other == null)
            {
                return;
            }
            AnimationLayer layer = (AnimationLayer)Convert.ToByte(parameters[0]);
            int animationId = Convert.ToByte(parameters[1]);
            switch (layer)
            {
                case AnimationLayer.Skill:
                    runParams.other.PlayAlongAnimation(animationId);
                    break;
                case AnimationLayer.Blend:
                    runParams.other.Animation.BlendId = animationId;
                    break;
            }
            runParams.SaveEffect(runParams.other, "TargetPlayAnimation", (int)layer, animationId);
        }

		/// <summary>
		/// Plays a death animation on other, id 1 unless a value is given.
		/// </summary>
		public static void TargetPlayDeadAnimation(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
			if (runParams.other == null)
			{
				return;
			}
			int animationId = 1;
			if (parameters.Length > 0)
			{
				animationId = Convert.ToByte(parameters[0]);
			}
			runParams.other.PlayAlongAnimation(animationId);
			runParams.SaveEffect(runParams.other, "TargetPlayDeadAnimation", animationId);
		}

        /// <summary>
        /// Plays a named effect on a socket of self.
        /// </summary>
        public static void PlayEffect(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            string effectName = Convert.ToString(parameters[0]);
            string socketName = Convert.ToString(parameters[1]);
            runParams.self.Effection.Play(effectName, socketName);
            runParams.SaveEffect(runParams.self, "TargetPlayEffect", effectName, socketName);
        }

        /// <summary>
        /// Plays a named effect on a socket of other; skipped when other is null.
        /// </summary>
        public static void TargetPlayEffect(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2 || runParams.other == null)
            {
                return;
            }
            string effectName = Convert.ToString(parameters[0]);
            string socketName = Convert.ToString(parameters[1]);
            runParams.other.Effection.Play(effectName, socketName);
            runParams.SaveEffect(runParams.self, "TargetPlayEffect", effectName, socketName);
        }

        /// <summary>
        /// Plays the effect other has for a given category, looked up through GetClassfiedEffect; a
        /// category with no entry plays nothing.
        /// </summary>
        public static void TargetPlayClassfiedEffect(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2 || runParams.other == null)
            {
                return;
            }
            int effectType = Convert.ToInt32(parameters[0]);
            string socketName = Convert.ToString(parameters[1]);
            CountedEffectCacheInfo info = runParams.other.GetClassfiedEffect(effectType);
            if (info == null)
            {
                return;
            }
            runParams.other.Effection.Play(info.name_, socketName);
            runParams.SaveEffect(runParams.self, "TargetPlayClassfiedEffect", effectType, socketName);
        }

        /// <summary>
        /// Removes other from self's scene and records RemoveCreature against it.
        /// </summary>
        public static void RemoveTarget(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (runParams.other == null)
            {
                return;
            }
            runParams.self.CurrScene.RemoveObject(runParams.other);
            runParams.SaveEffect(runParams.other, "RemoveCreature");
        }

        /// <summary>
        /// Raises self's charge level by one while a skill is playing; outside a skill it does
        /// nothing.
        /// </summary>
        public static void StorePower(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (!runParams.self.IsPlayingSkill())
            {
                return;
            }
            runParams.self.StorePowerLevel++;
        }

        /// <summary>
        /// Shows the left weapon trail for a time; it only applies when self is a Servant.
        /// </summary>
        public static void ShowLeftWeaponTail(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || !(runParams.self is GameObj.Servant))
            {
                return;
            }
            int time = Convert.ToInt32(parameters[0]);
            ((GameObj.Servant)runParams.self).EnableLeftWeaponTail(true, time);
            runParams.SaveEffect(runParams.self, "ShowLeftWeaponTail", time);
        }

        /// <summary>
        /// Shows the right weapon trail for a time; it only applies when self is a Servant.
        /// </summary>
        public static void ShowRightWeaponTail(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || !(runParams.self is GameObj.Servant))
            {
                return;
            }
            int time = Convert.ToInt32(parameters[0]);
            ((GameObj.Servant)runParams.self).EnableRightWeaponTail(true, time);
            runParams.SaveEffect(runParams.self, "ShowRightWeaponTail", time);
        }

        /// <summary>
        /// Shows or hides self's weapon.
        /// </summary>
        public static void ShowWeapon(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            bool show = Convert.ToBoolean(parameters[0]);
            runParams.self.ShowWeapon(show);
            runParams.SaveEffect(runParams.self, "ShowWeapon", show);
        }

        /// <summary>
        /// Fires a bullet from self in a FightScene. It needs bullet id and level. Optional extras:
        /// a turn in degrees from runParams.direction, a scatter radius, and an attack-power rate
        /// in 1/10000 units that replaces HitRate. A missing bullet config, a missing level config,
        /// or a fly type that is neither line nor parabola creates no bullet.
        /// </summary>
        public static void ThrowBullet(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2 || !(World.Instance.CurrentScene is FightScene))
            {
                return;
            }
            short bulletId = (short)Convert.ToUInt16(parameters[0]);
            int level = Convert.ToInt32(parameters[1]);

			double atkPowerRate = runParams.HitRate;

            Vector3 dir = runParams.direction;
            // 无指定X轴，无方向
            if (parameters.Length > 2)
            {
                int direction = Convert.ToInt32(parameters[2]);
                dir = Quaternion.Euler(0, direction, 0) * dir.normalized;
            }
            BulletCfgDataHelper bulletData = BulletCfgHelper.Instance.Get(bulletId);
            if (bulletData == null)
            {
                return;
            }
            BulletLevelCfgDataHelper levelData = bulletData.GetLevelData(level);
            if (levelData == null)
            {
                return;
            }
            // The target type comes from the playing skill; with no skill playing, 1 is used.
            sbyte type = 1;
            if (runParams.self.PlayingSkill != null)
            {
                type = runParams.self.PlayingSkill.data.target_type_;
            }

            Vector3 endPos = new Vector3();
			// A negative fly distance aims at runParams.targetPos. Otherwise the bullet flies the
			// configured distance along dir, so 8 along (0,0,1) ends 8 ahead.
			if (levelData.data.fly_distance_ < 0)
			{
				endPos = runParams.targetPos;
			}
			else
			{
				endPos = runParams.self.Pos + dir.normalized * (float)levelData.data.fly_distance_;
			}

			if (parameters.Length > 3)
			{
				float radius = Convert.ToSingle(parameters[3]);
				// The end point moves by a random radius from 0 to r at a random angle, which
				// scatters bullets inside a circle around the aimed point.
				radius = UnityEngine.Random.Range(0f, radius);
				float angleRandom = UnityEngine.Random.Range(0f, 360f);
				
				Vector3 centerRand = Quaternion.Euler(0, angleRandom, 0) * Vector3.forward;
				
				endPos += centerRand.normalized * radius;
			}
            if (parameters.Length > 4)
            {
                // A fifth value of 12000 sets the power rate to 1.2 for this bullet instead of the
                // event's HitRate.
                atkPowerRate = Convert.ToInt16(parameters[4]) / 10000f;
            }

            BulletBase bullet;
            // The bullet id is taken from the scene before the fly-type check; an unknown type
            // returns after that.
            int bulletEntity = World.Instance.GameScene.GenBulletID();
            switch (bulletData.data.fly_type_)
            {
                case BulletFlyType.BFT_LINE:
                    bullet = new BulletLine(bulletEntity, runParams.self, (byte)type, bulletData, levelData, runParams.self.Pos, endPos, atkPowerRate, runParams.HitValue, runParams.hurtEnable);
                    break;
                case BulletFlyType.BFT_PARABOLA:
                    bullet = new BulletParabola(bulletEntity, runParams.self, (byte)type, bulletData, levelData, runParams.self.Pos, endPos, atkPowerRate, runParams.HitValue, runParams.hurtEnable);
                    break;
                default:
                    return;
            }
            World.Instance.GameScene.AddPreparingOjbect(bullet);
        }

        /// <summary>
        /// Fires a bullet from self at other's current position in a FightScene. It reads id,
        /// level, a rate in 1/10000 units and a flat hit value, and uses target type 1.
        /// </summary>
        public static void ThrowBulletToTarget(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2 || !(World.Instance.CurrentScene is FightScene))
            {
                return;
            }

            short bulletId = (short)Convert.ToUInt16(parameters[0]);
            int bulletLv = Convert.ToInt32(parameters[1]);
            short atkPowerRateS = Convert.ToInt16(parameters[2]);
            int hitValue = Convert.ToInt32(parameters[3]);

            BulletCfgDataHelper bulletData = BulletCfgHelper.Instance.Get(bulletId);
            if (bulletData == null)
            {
                return;
            }
            BulletLevelCfgDataHelper levelData = bulletData.GetLevelData(bulletLv);
            if (levelData == null)
            {
                return;
            }

            sbyte type = 1;
            Vector3 endPos = runParams.other.Pos;
            float hitRate = atkPowerRateS / 10000f;

            BulletBase bullet;
            int bulletEntity = World.Instance.GameScene.GenBulletID();
            switch (bulletData.data.fly_type_)
            {
                case BulletFlyType.BFT_LINE:
                    bullet = new BulletLine(bulletEntity, runParams.self, (byte)type, bulletData, levelData, runParams.self.Pos, endPos, hitRate, hitValue, runParams.hurtEnable);
                    break;
                case BulletFlyType.BFT_PARABOLA:
                    bullet = new BulletParabola(bulletEntity, runParams.self, (byte)type, bulletData, levelData, runParams.self.Pos, endPos, hitRate, hitValue, runParams.hurtEnable);
                    break;
                default:
                    return;
            }
            World.Instance.GameScene.AddPreparingOjbect(bullet);
        }

        /// <summary>
        /// Re-applies a recorded servant switch. The owner is resolved from self's type:
        /// LocalServant and OtherServant use their owner, while LocalPlayer and OtherPlayer are
        /// used directly.
        /// </summary>
        public static void SwitchServantResult(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
			if (parameters.Length < 1)
			{
				return;
			}
			long servantGuid = Convert.ToInt64(parameters[0]);
            if (runParams.self is GameObj.LocalServant)
            {
                World.Instance.GameScene.DoSwitchServant(((GameObj.LocalServant)runParams.self).owner, servantGuid);
            }
            else if (runParams.self is GameObj.OtherServant)
            {
                World.Instance.GameScene.DoSwitchServant(((GameObj.OtherServant)runParams.self).owner, servantGuid);
            }
            else if (runParams.self is GameObj.LocalPlayer)
            {
                World.Instance.GameScene.DoSwitchServant(((GameObj.LocalPlayer)runParams.self), servantGuid);
            }
            else if (runParams.self is GameObj.OtherPlayer)
            {
                World.Instance.GameScene.DoSwitchServant(((GameObj.OtherPlayer)runParams.self), servantGuid);
            }
        }

        /// <summary>
        /// Re-applies a recorded summon: the guid and x, y, z are read, and the summon is performed
        /// when self is a Servant.
        /// </summary>
        public static void SummonServantResult(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            long servantGuid = Convert.ToInt64(parameters[0]);
            Vector3 pos;
            pos.x = Convert.ToSingle(parameters[1]);
            pos.y = Convert.ToSingle(parameters[2]);
            pos.z = Convert.ToSingle(parameters[3]);
            if (runParams.self is GameObj.Servant)
            {
                World.Instance.GameScene.DoSummonServant((GameObj.Servant)runParams.self, servantGuid, pos);
            }
        }
        #endregion

        #region 状态切换
        /// <summary>
        /// Registers the limit and state handlers with the pool: move, skill, item, recovery and
        /// invincibility limits, plus active state and BaTi.
        /// </summary>
        public static void InitAboutStatus(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(AddMoveLimit));
            pool.Add(new EventCallType(AddSkillLimit));
            pool.Add(new EventCallType(AddItemLimit));
            pool.Add(new EventCallType(AddRecoveryLimit));
            pool.Add(new EventCallType(AddInvincibleState));

            pool.Add(new EventCallType(RemoveMoveLimit));
            pool.Add(new EventCallType(RemoveSkillLimit));
            pool.Add(new EventCallType(RemoveItemLimit));
            pool.Add(new EventCallType(RemoveRecoveryLimit));            
            pool.Add(new EventCallType(RemoveInvincibleState));
            pool.Add(new EventCallType(SetActive));
            pool.Add(new EventCallType(SetBati));


        }

        /// <summary>
        /// Blocks healing on self; DoChangeHP and DoChangeTargetHP drop heals while this limit is
        /// set. The undo entry calls RemoveRecoveryLimit.
        /// </summary>
        public static void AddRecoveryLimit(GameObj.Configs.EventParams runParams,params object[] parameters)
        {
            runParams.self.AddLimit(LimitTypes.RECOVERY);
            runParams.SaveEffect(runParams.self, "AddRecoveryLimit");

            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(RemoveRecoveryLimit);
            }
        }
        /// <summary>
        /// Lifts the recovery limit from self; this is the inverse AddRecoveryLimit registers.
        /// </summary>
        public static void RemoveRecoveryLimit(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            runParams.self.RemoveLimit(LimitTypes.RECOVERY);
            runParams.SaveEffect(runParams.self, "RemoveRecoveryLimit");
        }

        /// <summary>
        /// Adds the move limit to self and registers RemoveMoveLimit as its undo.
        /// </summary>
        public static void AddMoveLimit(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            runParams.self.AddLimit(LimitTypes.MOVE);
            runParams.SaveEffect(runParams.self, "AddMoveLimit");

            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(RemoveMoveLimit);
            }
        }

        /// <summary>
        /// Lifts the move limit from self.
        /// </summary>
        public static void RemoveMoveLimit(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            runParams.self.RemoveLimit(LimitTypes.MOVE);
            runParams.SaveEffect(runParams.self, "RemoveMoveLimit");
        }

        /// <summary>
        /// Adds the skill limit to self and registers RemoveSkillLimit as its undo.
        /// </summary>
        public static void AddSkillLimit(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            runParams.self.AddLimit(LimitTypes.PLAY_SKILL);
            runParams.SaveEffect(runParams.self, "AddSkillLimit");

            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(RemoveSkillLimit);
            }
        }

        /// <summary>
        /// Lifts the skill limit from self.
        /// </summary>
        public static void RemoveSkillLimit(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            runParams.self.RemoveLimit(LimitTypes.PLAY_SKILL);
            runParams.SaveEffect(runParams.self, "RemoveSkillLimit");
        }

        /// <summary>
        /// Adds the item limit to self and registers RemoveItemLimit as its undo.
        /// </summary>
        public static void AddItemLimit(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            runParams.self.AddLimit(LimitTypes.USE_ITEM);
            runParams.SaveEffect(runParams.self, "AddItemLimit");

            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(RemoveItemLimit);
            }
        }

        /// <summary>
        /// Lifts the item limit from self.
        /// </summary>
        public static void RemoveItemLimit(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            runParams.self.RemoveLimit(LimitTypes.USE_ITEM);
            runParams.SaveEffect(runParams.self, "RemoveItemLimit");
        }

        /// <summary>
        /// Adds the HURT limit to self and registers RemoveInvincibleState as its undo;
        /// SetAttackable with false adds the same limit.
        /// </summary>
        public static void AddInvincibleState(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            runParams.self.AddLimit(LimitTypes.HURT);
            runParams.SaveEffect(runParams.self, "AddInvincibleState");

            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(RemoveInvincibleState);
            }
        }

        /// <summary>
        /// Removes the HURT limit from self.
        /// </summary>
        public static void RemoveInvincibleState(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            runParams.self.RemoveLimit(LimitTypes.HURT);
            runParams.SaveEffect(runParams.self, "RemoveInvincibleState");
        }

        /// <summary>
        /// Sets self's Active flag and records the new value.
        /// </summary>
        public static void SetActive(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            bool val = Convert.ToBoolean(parameters[0]);
            runParams.self.Active = val;
            runParams.SaveEffect(runParams.self, "SetActive", val);
        }

        /// <summary>
        /// Adds a BaTi level to self by default, or removes it when the second value is false. The
        /// undo calls SetBati again with the opposite flag, so an add is undone by a remove of the
        /// same level.
        /// </summary>
        public static void SetBati(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            bool set = true;
            int val = Convert.ToInt32(parameters[0]);
            if (parameters.Length > 1)
            {
                set = Convert.ToBoolean(parameters[1]);
            }
            if (set)
            {
                (runParams.self as GameObj.Creature).AddBaTi((BatiLevel)val);
            }
            else
            {
                (runParams.self as GameObj.Creature).RemoveBaTi((BatiLevel)val);
            }
            runParams.SaveEffect(runParams.self, "SetBati", val, set);

            if (runParams.undoHandler != null)
            {
                runParams.undoHandler.StoreEventChange(SetBati, val, !set);
            }
        }

        #endregion

        #region 对话及任务

        /// <summary>
        /// Registers the dialogue handlers with the pool.
        /// </summary>
        public static void InitAboutTalk(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(OpenMsgBox));
            pool.Add(new EventCallType(CloseMsgBox));
            pool.Add(new EventCallType(ShowMissionTalk));
            pool.Add(new EventCallType(AnalysisTask));
        }

        /// <summary>
        /// Shows the NPC talk panel for an npc id and talk id in the current scene.
        /// </summary>
        public static void OpenMsgBox(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            int npcID = Convert.ToInt32(parameters[0]);
            int talkID = Convert.ToInt32(parameters[1]);
			GameSceneBase scene = World.Instance.CurrentScene as GameSceneBase;
			scene.OnShowNpcTalkPanel(npcID, talkID);
        }

        /// <summary>
        /// Hides the NPC talk panel in the current scene.
        /// </summary>
        public static void CloseMsgBox(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
			GameSceneBase scene = World.Instance.CurrentScene as GameSceneBase;
			scene.OnHideNpcTalkPanel();
        }

        /// <summary>
        /// Shows a mission talk by id; the second value is passed on as the exit-mission flag.
        /// </summary>
        public static void ShowMissionTalk(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

			GameSceneBase scene = World.Instance.GameScene;
            if(scene == null)
            {
                return;
            }

            int talkID = Convert.ToInt32(parameters[0]);
            bool isExitMiss = Convert.ToBoolean(parameters[1]);

            scene.ShowMissionTalkPanel(talkID, isExitMiss);
        }

        /// <summary>
        /// Chooses which dialogue to show from the state the local player's task check returns. A
        /// task not accepted shows the not-accepted talk, one in progress shows the in-progress
        /// talk, and 0 shows the finished talk. Every case uses the NPC id from the second value.
        /// ERR_TASK_NO_FIND and unknown codes show nothing.
        /// </summary>
        public static void AnalysisTask(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            short taskID = Convert.ToInt16(parameters[0]);

            int noEarnNpcID = Convert.ToInt32(parameters[1]);	//没接任务的NPC ID
            int noEarnTalkID = Convert.ToInt32(parameters[2]); //没接任务的对白ID

            int onEarningID = Convert.ToInt32(parameters[3]); // 进行中的对白ID
            int overtakenID = Convert.ToInt32(parameters[4]); // 完成任务的对白ID

			GameSceneBase _gamescene = World.Instance.CurrentScene as GameSceneBase;

            //显示
            short errgorNo = World.Instance.RealLocalPlayer.CheckDeliverTask(taskID);
            switch ((ErrorNoDefs)errgorNo)
            {
                case ErrorNoDefs.ERR_TASK_NO_FIND:
                    {
                        // 此NPC 没有此任务 对话未完成任务
                    }
                    break;
                case ErrorNoDefs.ERR_TASK_NO_EARN:
                    {
                        //任务未接

						_gamescene.OnShowNpcTalkPanel(noEarnNpcID, noEarnTalkID);
                        break;
                    }
                case ErrorNoDefs.ERR_TASK_NOT_COMPLETE:
                    {
                        //任务进行中

						_gamescene.OnShowNpcTalkPanel(noEarnNpcID, onEarningID);
                        break;
                    }
                case 0:
                    {
                        //完成

						_gamescene.OnShowNpcTalkPanel(noEarnNpcID, overtakenID);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Registers the task handlers with the pool.
        /// </summary>
        public static void InitAboutTask(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(ReceiveTask));
            pool.Add(new EventCallType(DeliverTask));
        }

        /// <summary>
        /// Requests a task from the server when the local obtain check returns 0, and otherwise
        /// logs the check result. The talk panel is then hidden when the dialogue id is -1, or
        /// shown with that NPC and dialogue, whether or not the request was sent.
        /// </summary>
        public static void ReceiveTask(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            short taskID = Convert.ToInt16(parameters[0]);

            int npcID = Convert.ToInt32(parameters[1]); //结束后关闭的NPC ID
            int exitsID = Convert.ToInt32(parameters[2]); //详解后打开的对白ID

            // 领取任务
            if (World.Instance.RealLocalPlayer.CheckObtainTask(taskID) == 0)
            {
                GameServer.Instance.SendRpcCall("ObtainTask", taskID);
            }
            else
            {
                DebugHelper.Log("ReceiveTask Error : " + taskID + " == " + World.Instance.RealLocalPlayer.CheckObtainTask(taskID));
            }

            GameSceneBase _gamescene = World.Instance.CurrentScene as GameSceneBase;
            // 显示

            if (exitsID == -1)
            {
                _gamescene.OnHideNpcTalkPanel();
            }
            else
            {
                _gamescene.OnShowNpcTalkPanel(npcID, exitsID);
            }
        }

        /// <summary>
        /// Hands in a task when the local deliver check returns 0, then hides or shows the talk
        /// panel by the same -1 rule as ReceiveTask.
        /// </summary>
        public static void DeliverTask(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            short taskID = Convert.ToInt16(parameters[0]);

            int npcID = Convert.ToInt32(parameters[1]); //结束后关闭的NPC ID
            int exitsID = Convert.ToInt32(parameters[2]); //详解后打开的对白ID

            if (World.Instance.RealLocalPlayer.CheckDeliverTask(taskID) == 0)
            {
                GameServer.Instance.SendRpcCall("DeliverTask", taskID);
            }

            GameSceneBase _gamescene = World.Instance.CurrentScene as GameSceneBase;

            // 显示
            if (exitsID == -1)
            {
                _gamescene.OnHideNpcTalkPanel();
            }
            else
            {
                _gamescene.OnShowNpcTalkPanel(npcID, exitsID);
            }
        }
        #endregion

        #region 测试用
        /// <summary>
        /// Registers the test handler with the pool.
        /// </summary>
        public static void InitAboutTest(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(Do));
        }

        /// <summary>
        /// Prints a float and a string from the first two values to the console.
        /// </summary>
        public static void Do(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            float param1 = Convert.ToSingle(parameters[0]);
            string param2 = Convert.ToString(parameters[1]);

            Console.WriteLine("EventsPool.Do:{0},{1}", param1, param2);
        }
        #endregion

        #region 打开UI逻辑功能函数
        /// <summary>
        /// Registers the handlers that open UI windows with the pool, plus fly tips, the
        /// function-unlock popup and the pay placeholder.
        /// </summary>
        public static void InitAboutUIFunc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(OpenVipWindow));
            pool.Add(new EventCallType(OpenSignDayWindow));
            pool.Add(new EventCallType(OpenMysteryShopWindow));
            pool.Add(new EventCallType(OpenMonarchWindow));
            pool.Add(new EventCallType(OpenEnhanceWindow));
            pool.Add(new EventCallType(OpenEmperorTaskWindow));

            pool.Add(new EventCallType(OpenPVPWindow));
            pool.Add(new EventCallType(OpenMissionSelectWindow));
            pool.Add(new EventCallType(OpenActiveWindow));
            pool.Add(new EventCallType(OpenRecruitWindow));
            pool.Add(new EventCallType(OpenShopWindow));
            pool.Add(new EventCallType(OpenHeroMissionSelectWindow));
            pool.Add(new EventCallType(OpenTalentWindow));
            pool.Add(new EventCallType(OpenBackPackWindow));
            pool.Add(new EventCallType(OpenServantPackWindow));
            pool.Add(new EventCallType(OpenStorePackWindow));
            pool.Add(new EventCallType(OpenTaskWindow));
            pool.Add(new EventCallType(OpenSettingConfigWindow));
            pool.Add(new EventCallType(OpenFightConfigWindow));
            pool.Add(new EventCallType(OpenHegemonyWindow));
            pool.Add(new EventCallType(OpenJianghuWindow));

            pool.Add(new EventCallType(ShowFlyTips));
            pool.Add(new EventCallType(OpenFuncEnableWindow));
            pool.Add(new EventCallType(OpenPayWindow));     
        }


		public static void OpenVipWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
			UIManager.Show<VipWindow>();
		}

		public static void OpenSignDayWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
			UIManager.Show<SignDayWindow>();
		}

		/// <summary>
		/// Opens the mystery shop when its function is enabled, passing the last commodity refresh
		/// time with the event. Otherwise it shows a fly tip built from the localized
		/// Level_Limit_Text template for the unlock type, filled with the configured requirement
		/// text.
		/// </summary>
		public static void OpenMysteryShopWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            GameObj.LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (player.IsGameFunctionEnable(GameFunctionTypes.GFT_BUTIKE_SYS))
            {
                long preTime = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_;
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ET_OPEN_MYSTERY_SHOP_WINDOW, preTime);
            }
            else
            {
                FuncLimitData data = FuncLimitCfgHelper.Instance.Get((int)GameFunctionTypes.GFT_BUTIKE_SYS);
                if (data != null)
                {
                    string str = DataProvider.Localize("Level_Limit_Text" + data.open_type_);
                    string levelStr = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.GFT_BUTIKE_SYS);
                    FlyTipsWindow.PushFlyTips(string.Format(str, levelStr));
                }
            }
		}

        public static void OpenMonarchWindow(EventParams envParams, params object[] parameters)
        {
            UIManager.Show<MonarchWindow>();
        }

        public static void OpenEnhanceWindow(EventParams envParams, params object[] parameters)
        {
            UIManager.Show<EnhanceWindow>();
        }

        public static void OpenEmperorTaskWindow(EventParams envParams, params object[] parameters)
        {
            UIManager.Show<EmperorTaskWindow>();
        }

		/// <summary>
		/// Opens the PVP window. While a PVP state other than IDLE is active, the HUD's running
		/// time is copied first. The floating PVP widget is hidden.
		/// </summary>
		public static void OpenPVPWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            if (PvpWindow.curType != PVPTYPE.IDLE)
            {
                PvpWindow.pvpTime = UIManager.Window<SafeHUDWindow>().curTime;
            }
            UIManager.Window<SafeHUDWindow>().pvpFloatWindow.SetActive(false);
            UIManager.Show<PvpWindow>();		
		}

		/// <summary>
		/// With one value, that value is the mission id. Otherwise the first accepted story task's
		/// mission tag is used. 0 opens the battle select window; any other id opens its mission
		/// select page, and an id missing from the chapter table only logs.
		/// </summary>
		public static void OpenMissionSelectWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            short missionid = 0;
            if (parameters.Length == 1)
            {
                missionid = Convert.ToInt16(parameters[0]);
            }
            else
            {
                List<TaskStateInfo> taskList = World.Instance.RealLocalPlayer.GetAllObtainedTaskByType((sbyte)TaskType.TASK_STORYMODE);
                if (taskList.Count > 0)
                {
                    TaskDataHelper data = TaskCfgHelper.Instance.Get(taskList[0].task_id_);
					if (data != null)
					{
						missionid = data.data.mission_tag_;
					}
                }
            }

            if (missionid == 0)
            {
                UIManager.Show<BattleSelectWindow>();
            }
            else
            {
                MissionBattleData mission = new MissionBattleData();
                if (ChapterCfgHelper.Instance.missiondataList.TryGetValue(missionid, out mission))
                {
                    UIManager.Show<MissionSelectWindow>(mission.battle_index, (int)mission.types_);
                }
                else
                {
                    DebugHelper.Log("ExcuteEvent OpenMissionSelectWindow missionID Get MissionBattleData Error" + missionid);
                }

            }			
		}

        /// <summary>
        /// Stores the activity tab index, 0 by default, in shared env data and raises the
        /// open-activity event with it.
        /// </summary>
        public static void OpenActiveWindow(EventParams envParams, params object[] parameters)
        {
            short idx = 0;
            if (parameters.Length > 0)
            {
                idx = System.Convert.ToInt16(parameters[0]);
            }
            DataProvider.EnvDataMgr.activityOpenType = idx;
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ET_OPEN_WINDOW_ACTIVE, (int)idx);
        }

		/// <summary>
		/// Raises the recruit event when recruiting is unlocked; otherwise it shows the same
		/// unlock-requirement fly tip as the mystery shop.
		/// </summary>
		public static void OpenRecruitWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            GameObj.LocalPlayer realLocalPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (realLocalPlayer.IsGameFunctionEnable(GameFunctionTypes.GFT_RECRUIT_SYS))
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ET_RECRUIT_PRE, new object[0]);
            }
            else
            {
                FuncLimitData data = FuncLimitCfgHelper.Instance.Get((int)GameFunctionTypes.GFT_RECRUIT_SYS);
                if (data != null)
                {
                    string str  = DataProvider.Localize("Level_Limit_Text" + data.open_type_);
                    string levelStr = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.GFT_RECRUIT_SYS);
                    FlyTipsWindow.PushFlyTips(string.Format(str, levelStr));
                }
            }
		}

		/// <summary>
		/// Opens a shop by id, or by type and id when two values are given. No values, or more than
		/// two, opens nothing.
		/// </summary>
		public static void OpenShopWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            if (parameters.Length == 0) { return; }

            if (parameters.Length == 1)
            {
                int shopID = System.Convert.ToInt32(parameters[0]);
                UIManager.Show<ShopWindow>(shopID);  
            }  
            else if (parameters.Length == 2)
            {
                sbyte type = System.Convert.ToSByte(parameters[0]);
                int shopID = System.Convert.ToInt32(parameters[1]);
                UIManager.Show<ShopWindow>(type, shopID);  
            }          
		}

		/// <summary>
		/// Opens the hero mission select window, at the given id when one is supplied.
		/// </summary>
		public static void OpenHeroMissionSelectWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            if (parameters.Length > 0)
            {
                short id = System.Convert.ToInt16(parameters[0]);
                UIManager.Show<HeroMissionSelectWindow>(id);
            }
            else
            {
                UIManager.Show<HeroMissionSelectWindow>();
            }			
		}

		/// <summary>
		/// Opens the talent window with level-up data built from 1L.
		/// </summary>
		public static void OpenTalentWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            UIManager.Show<TalentWindow>(new TalentWindowLevelUpData(1L));			
		}

		/// <summary>
		/// Opens the backpack with false as its argument.
		/// </summary>
		public static void OpenBackPackWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            UIManager.Show<BackPackWindow>(false);
		}

		/// <summary>
		/// Opens the servant pack in show mode with -1 for both index arguments.
		/// </summary>
		public static void OpenServantPackWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            UIManager.Show<ServantPackWindow>(MESSAGE_TYPE.SERVANT_SHOW, -1, -1, EXE_TYPE.EXETYPE_NULL);
		}

        public static void OpenStorePackWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
        {
            UIManager.Show<StorePackWindow>();
        }

		/// <summary>
		/// Opens the task window at a task id, 0 when none is given.
		/// </summary>
		public static void OpenTaskWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            int taskId = 0;

            if (parameters.Length > 0)
            {
                taskId = System.Convert.ToInt32(parameters[0]);
            }

            UIManager.Show<TaskWindow>(taskId);
		}

		public static void OpenSettingConfigWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            UIManager.Show<SettingConfigWindow>();
		}

		public static void OpenFightConfigWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            UIManager.Show<FightConfigWindow>();
		}

		/// <summary>
		/// Raises the hegemony event when that function is unlocked; otherwise it shows the
		/// unlock-requirement fly tip.
		/// </summary>
		public static void OpenHegemonyWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
		{
            GameObj.LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (player.IsGameFunctionEnable(GameFunctionTypes.GFT_DISPUTE_SYS))
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ET_HEGEMONY_PRE);
            }
            else
            {
                FuncLimitData data = FuncLimitCfgHelper.Instance.Get((int)GameFunctionTypes.GFT_DISPUTE_SYS);
                if (data != null)
                {
                    string str = DataProvider.Localize("Level_Limit_Text" + data.open_type_);
                    string levelStr = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.GFT_DISPUTE_SYS);
                    FlyTipsWindow.PushFlyTips(string.Format(str, levelStr));
                }
            }
		}

        public static void OpenJianghuWindow(GameObj.Configs.EventParams envParams, params object[] parameters)
        {
            UIManager.Show<JianghuWindow>();            
        }

		/// <summary>
		/// Pushes the first value as a fly tip. The value is read with as string, so a non-string
		/// value pushes null.
		/// </summary>
		public static void ShowFlyTips(GameObj.Configs.EventParams runParams, params object[] parameters)
		{
			if (parameters.Length < 1)
			{
				return;
			}
			string text = parameters[0] as string;
			FlyTipsWindow.PushFlyTips(text);
		}

        /// <summary>
        /// Opens the function-unlock popup. The first value is unboxed with (int), so it must be a
        /// boxed int; a boxed short or a string throws InvalidCastException.
        /// </summary>
        public static void OpenFuncEnableWindow(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            int unlockNum = (int)parameters[0];

            UIManager.Show<FuncEnablePopUpWindow>(unlockNum);      
        }

        /// <summary>
        /// Shows a fixed fly tip instead of a pay window.
        /// </summary>
        public static void OpenPayWindow(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            FlyTipsWindow.PushFlyTips("敬请期待……");         
        }

        #endregion

        #region 影质相关
        /// <summary>
        /// Registers stagger, knock-down, knock-up and float handlers for self and other with the
        /// pool, plus their two Result handlers.
        /// </summary>
        public static void InitAboutYingZhi(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(AddYingZhi));
            pool.Add(new EventCallType(AddDaoDi));
            pool.Add(new EventCallType(AddJiFei));
            pool.Add(new EventCallType(ForceJiFei));

            pool.Add(new EventCallType(TargetAddYingZhi));
            pool.Add(new EventCallType(TargetAddDaoDi));
            pool.Add(new EventCallType(TargetAddJiFei));
            pool.Add(new EventCallType(TargetAddFuKong));
            pool.Add(new EventCallType(TargetForceJiFei));
            pool.Add(new EventCallType(TargetJiFeiResult));
            pool.Add(new EventCallType(TargetFuKongResult));
        }

        /// <summary>
        /// Staggers self at the LVL_YING level for the given value and records it.
        /// </summary>
        public static void AddYingZhi(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            float val = Convert.ToSingle(parameters[0]);
            runParams.self.AddYingZhi((byte)YINGZHILEVEL.LVL_YING, val);
            runParams.SaveEffect(runParams.self, "AddYingZhi", val);
        }

        /// <summary>
        /// Knocks self down at the LVL_DAO level for the given value and records it.
        /// </summary>
        public static void AddDaoDi(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            float val = Convert.ToSingle(parameters[0]);
            runParams.self.AddYingZhi((byte)YINGZHILEVEL.LVL_DAO, val);
            runParams.SaveEffect(runParams.self, "AddDaoDi", val);
        }

        /// <summary>
        /// Launches self in a FastMoveDirType direction with a distance and speed. The fourth value
        /// is passed to AddJiFei and defaults to 49.8. The target position AddJiFei computes is
        /// read back and recorded for TargetJiFeiResult.
        /// </summary>
        public static void AddJiFei(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }
            int dirType = Convert.ToInt32(parameters[0]);
            float dis = Convert.ToSingle(parameters[1]);
            float speed = Convert.ToSingle(parameters[2]);
			float distance = 49.8f;
			if (parameters.Length > 3)
			{
				distance = Convert.ToSingle(parameters[3]);
			}

            Vector3 dir = new Vector3();
            switch ((int)dirType)
            {
                case FastMoveDirType.EVT_DIR:
                    dir = runParams.direction;
                    break;
                case FastMoveDirType.EVT_DIR_REVERSE:
                    dir = -runParams.direction;
                    break;
                case FastMoveDirType.EVT_CENTER_DIR:
                    dir = (runParams.occurPos - runParams.self.Pos);
                    break;
                case FastMoveDirType.EVT_CENTER_DIR_REVERSE:
                    dir = runParams.self.Pos - runParams.occurPos;
                    break;
                default:
                    break;
            }

            runParams.self.AddJiFei(dir, dis, speed, true, distance);


            Vector3 moveTarget = runParams.self.JifeiTargetPos;
            runParams.SaveEffect(runParams.self, "TargetJiFeiResult", moveTarget.x, moveTarget.y, moveTarget.z, speed);
        }

        /// <summary>
        /// Floats self with physics in a FastMoveDirType direction and records the resulting float
        /// target under TargetJiFeiResult.
        /// </summary>
        public static void ForceJiFei(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }
            int dirType = Convert.ToInt32(parameters[0]);
            float dis = Convert.ToSingle(parameters[1]);
            float speed = Convert.ToSingle(parameters[2]);

            Vector3 dir = new Vector3();
            switch ((int)dirType)
            {
                case FastMoveDirType.EVT_DIR:
                    dir = runParams.direction;
                    break;
                case FastMoveDirType.EVT_DIR_REVERSE:
                    dir = -runParams.direction;
                    break;
                case FastMoveDirType.EVT_CENTER_DIR:
                    dir = (runParams.occurPos - runParams.self.Pos);
                    break;
                case FastMoveDirType.EVT_CENTER_DIR_REVERSE:
                    dir = runParams.self.Pos - runParams.occurPos;
                    break;
                default:
                    break;
            }

            runParams.self.AddFuKongWithPhysix(dir, dis, speed, false);
            Vector3 moveTarget = runParams.self.FukongTargetPos;
            runParams.SaveEffect(runParams.self, "TargetJiFeiResult", moveTarget.x, moveTarget.y, moveTarget.z, speed);
        }

        /// <summary>
        /// Staggers other unless it holds HURT_FASTMOVE BaTi; TargetGetHit calls this with its
        /// delay after a landed hit.
        /// </summary>
        public static void TargetAddYingZhi(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null || runParams.other.HasBaTi(BatiLevel.HURT_FASTMOVE))
            {
                return;
            }
            float val = Convert.ToSingle(parameters[0]);
            runParams.other.AddYingZhi((byte)YINGZHILEVEL.LVL_YING, val);
            runParams.SaveEffect(runParams.other, "TargetAddYingZhi", val);
        }

        /// <summary>
        /// Knocks other down unless it holds the HURT_FASTMOVE_FUKONG_DAODI BaTi level.
        /// </summary>
        public static void TargetAddDaoDi(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1 || runParams.other == null || runParams.other.HasBaTi(BatiLevel.HURT_FASTMOVE_FUKONG_DAODI))
            {
                return;
            }
            float val = Convert.ToSingle(parameters[0]);
            runParams.other.AddYingZhi((byte)YINGZHILEVEL.LVL_DAO, val);
            runParams.SaveEffect(runParams.other, "TargetAddDaoDi", val);
        }

        /// <summary>
        /// Launches other in a FastMoveDirType direction, resisted by HURT_FASTMOVE_FUKONG_DAODI
        /// BaTi. When pulled toward the center, the distance is capped at the current gap, so a
        /// target 2 away with dis 6 stops at the center.
        /// </summary>
        public static void TargetAddJiFei(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3 || runParams.other == null || runParams.other.HasBaTi(BatiLevel.HURT_FASTMOVE_FUKONG_DAODI))
            {
                return;
            }
            int dirType = Convert.ToInt32(parameters[0]);
            float dis = Convert.ToSingle(parameters[1]);
            float speed = Convert.ToSingle(parameters[2]);

			float distance = 49.8f;
			if (parameters.Length > 3)
			{
				distance = Convert.ToSingle(parameters[3]);
			}

            Vector3 dir = new Vector3();
            switch ((int)dirType)
            {
                case FastMoveDirType.EVT_DIR:
                    dir = runParams.direction;
                    break;
                case FastMoveDirType.EVT_DIR_REVERSE:
                    dir = -runParams.direction;
                    break;
                case FastMoveDirType.EVT_CENTER_DIR:
                    dir = (runParams.occurPos - runParams.other.Pos);
                    float pretendDis = dir.magnitude;
                    if (dis > pretendDis)
                    {
                        dis = pretendDis;
                    }
                    break;
                case FastMoveDirType.EVT_CENTER_DIR_REVERSE:
                    dir = runParams.other.Pos - runParams.occurPos;
                    break;
                default:
                    break;
            }
            runParams.other.AddJiFei(dir, dis, speed, true, distance);

            Vector3 moveTarget = runParams.other.JifeiTargetPos;
            runParams.SaveEffect(runParams.other, "TargetJiFeiResult", moveTarget.x, moveTarget.y, moveTarget.z, speed);
        }

        /// <summary>
        /// Floats other with the same direction, center cap and default 49.8 value as
        /// TargetAddJiFei. The float target is recorded under TargetFuKongResult.
        /// </summary>
        public static void TargetAddFuKong(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3 || runParams.other == null || runParams.other.HasBaTi(BatiLevel.HURT_FASTMOVE_FUKONG_DAODI))
            {
                return;
            }
            int dirType = Convert.ToInt32(parameters[0]);
            float dis = Convert.ToSingle(parameters[1]);
            float speed = Convert.ToSingle(parameters[2]);

			float distance = 49.8f;
			if (parameters.Length > 3)
			{
				distance = Convert.ToSingle(parameters[3]);
			}

            Vector3 dir = new Vector3();
            switch ((int)dirType)
            {
                case FastMoveDirType.EVT_DIR:
                    dir = runParams.direction;
                    break;
                case FastMoveDirType.EVT_DIR_REVERSE:
                    dir = -runParams.direction;
                    break;
                case FastMoveDirType.EVT_CENTER_DIR:
                    dir = (runParams.occurPos - runParams.other.Pos);
                    float pretendDis = dir.magnitude;
                    if (dis > pretendDis)
                    {
                        dis = pretendDis;
                    }
                    break;
                case FastMoveDirType.EVT_CENTER_DIR_REVERSE:
                    dir = runParams.other.Pos - runParams.occurPos;
                    break;
                default:
                    break;
            }
            runParams.other.AddFuKong(dir, dis, speed, true, distance);

            Vector3 moveTarget = runParams.other.FukongTargetPos;
            runParams.SaveEffect(runParams.other, "TargetFuKongResult", moveTarget.x, moveTarget.y, moveTarget.z, speed);
        }

        /// <summary>
        /// Physics float on other with no BaTi check. The center direction is capped to the current
        /// gap, and the float target is recorded under TargetJiFeiResult.
        /// </summary>
        public static void TargetForceJiFei(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3 || runParams.other == null)
            {
                return;
            }
            int dirType = Convert.ToInt32(parameters[0]);
            float dis = Convert.ToSingle(parameters[1]);
            float speed = Convert.ToSingle(parameters[2]);

            Vector3 dir = new Vector3();
            switch ((int)dirType)
            {
                case FastMoveDirType.EVT_DIR:
                    dir = runParams.direction;
                    break;
                case FastMoveDirType.EVT_DIR_REVERSE:
                    dir = -runParams.direction;
                    break;
                case FastMoveDirType.EVT_CENTER_DIR:
                    dir = (runParams.occurPos - runParams.other.Pos);
                    float pretendDis = dir.magnitude;
                    if (dis > pretendDis)
                    {
                        dis = pretendDis;
                    }
                    break;
                case FastMoveDirType.EVT_CENTER_DIR_REVERSE:
                    dir = runParams.other.Pos - runParams.occurPos;
                    break;
                default:
                    break;
            }
            runParams.other.AddFuKongWithPhysix(dir, dis, speed, false);

            Vector3 moveTarget = runParams.other.FukongTargetPos;
            runParams.SaveEffect(runParams.other, "TargetJiFeiResult", moveTarget.x, moveTarget.y, moveTarget.z, speed);
        }

        

        /// <summary>
        /// Re-applies a recorded launch on other, using the recorded x, y, z target and speed.
        /// </summary>
        public static void TargetJiFeiResult(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3 || runParams.other == null)
            {
                return;
            }
            float x = Convert.ToSingle(parameters[0]);
            float y = Convert.ToSingle(parameters[1]);
            float z = Convert.ToSingle(parameters[2]);
            float speed = Convert.ToSingle(parameters[3]);
            Vector3 pos = new Vector3(x, y, z);
            runParams.other.AddJiFei(pos, speed, false);
        }

        /// <summary>
        /// Re-applies a recorded float on other, using the recorded x, y, z target and speed.
        /// </summary>
        public static void TargetFuKongResult(GameObj.Configs.EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3 || runParams.other == null)
            {
                return;
            }
            float x = Convert.ToSingle(parameters[0]);
            float y = Convert.ToSingle(parameters[1]);
            float z = Convert.ToSingle(parameters[2]);
            float speed = Convert.ToSingle(parameters[3]);
            Vector3 pos = new Vector3(x, y, z);
            runParams.other.AddFuKong(pos, speed, false);
        }
        #endregion
    }
}
