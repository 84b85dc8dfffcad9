/*
 * Turns raw touch events from InputManager into actions by the player's active servant: a tap
 * attacks and moves, a release fires a release skill, a double tap plays a trail skill, a hold
 * plays a held skill, a one-finger slide plays a circle-move skill, and a single multi-click can
 * walk the servant to a function NPC. Initialize subscribes every handler once and Shutdown
 * removes them, so the two must be paired. Each handler first asks GetActivedServant for a servant
 * and ignores the event without one. It then drops touches whose id is not 0 or that land on UI.
 * Screen points become world targets by raycasting against the Walkable layer within 100 units.
 */
using CoreSystem.Basis;
using EngineCommon.Basis;
using EngineCommon.Components;
using GameObj;
using GameObj.Assistant;
using GameObj.Interfaces;
using GameWorld.Scene;
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Windows;

namespace GameWorld.IOManager
{
    /// <summary>
    /// 输入管理
    /// </summary>
    public static class InputHandler
    {
        static Param1ReturnHandler<Vector3, GameObject> pickSelector;// 选取挑选函数方式

        /// <summary>
        /// Pooled in OnSceneLoadEffects and spawned by OnTouchMultiClick as the ground marker, so
        /// both must use the same path.
        /// </summary>
        static string cursorAssetPath = "Effects/Skill/Npc/P_E_ICON_0001.prefab";

        /// <summary> 冲刺技能ID </summary>
        const int SpeedSkillId = 824;

        /// <summary> 是否已经初始化了 </summary>
        static bool ms_Initialized = false;
        public static bool IsInitialized()
        {
            return ms_Initialized;
        }

        /// <summary> 初始化函数 </summary>
        public static void Initialize()
        {
            // The flag keeps repeated calls from subscribing the same handlers twice; Shutdown
            // clears it so a later Initialize subscribes again.
            if (ms_Initialized)
            {
                return;
            }
            ms_Initialized = true;

            InputManager.Instance.DownEvent += OnTouchDown;
            InputManager.Instance.UpEvent += OnTouchUp;
            InputManager.Instance.MultiClickEvent += OnTouchMultiClick; // 多点点击事件
            InputManager.Instance.DoubleClickEvent += OnTouchDoubleClick; // 双击事件
            InputManager.Instance.HoldingEvent += OnTouchHolding;  // 按住事件
            InputManager.Instance.SlidingEvent += OnTouchSliding;  // 滑动事件
      
            // Pick Selector Flow，选择射线检测优先
            InputManager.Instance.pickSelector += PickUIObject;
        }

        static GameObject PickUIObject(Vector3 pos)
        {
            return UIManager.Raycast(pos);
        }
        #region 初始化资源
        public static void OnSceneLoadEffects()
        {
            // Pre-registers the cursor effect in the pool with a size of 20 and Add growth, before
            // OnTouchMultiClick calls Generate on the same path.
            EffectPoolManager.Instance.AddFixed(cursorAssetPath, new PoolEffectInfo(20, PoolGrowMode.Add));
        }
        #endregion
        /// <summary>
        /// 关闭输入函数
        /// </summary>
        public static void Shutdown()
        {
            // Removing a handler that is not subscribed has no effect on a C# event, so Shutdown
            // can run even when Initialize never did.
            InputManager.Instance.DownEvent -= OnTouchDown;
            InputManager.Instance.UpEvent -= OnTouchUp;
            InputManager.Instance.MultiClickEvent -= OnTouchMultiClick;
            InputManager.Instance.DoubleClickEvent -= OnTouchDoubleClick;
            InputManager.Instance.HoldingEvent -= OnTouchHolding;
            InputManager.Instance.SlidingEvent -= OnTouchSliding;
            InputManager.Instance.pickSelector -= PickUIObject;
            ms_Initialized = false;
        }

        /// <summary>
        /// 启用和屏蔽输入
        /// </summary>
        /// <param name="enable"></param>
        public static void Enable(bool enable)
        {
            InputManager.Instance.enableInput = enable;
        }
        /// <summary>
        /// 点击事件
        /// </summary>
        static void OnTouchDown(List<PositionInfo> args)
        {
            LocalServant servant = GetActivedServant();
            if (args.Count == 0 || servant == null)
            {
                return;
            }
            for (int i = 0; i < args.Count; ++i)
            {
                PositionInfo pos = args[i];
                // Only the touch with id 0 is acted on, and a touch that starts on a UI element
                // never reaches the world.
                if (IsTouchUIObject(pos.current) || pos.id != 0)
                {
                    continue;
                }
                // This is a return, not a continue: outside the GAME stage the rest of the batch
                // is dropped as well.
                if (World.Instance.GameScene.SceneStage != SceneStageTypes.GAME)
                {
                    return;
                }

                Vector3 wordPos;
                if (!TryScreenToWorldPosition(pos.current, out wordPos))
                {
                    continue;
                }
                // The old move target is cleared before attacking, so the attack and the new move
                // both use this tap's point; the move is issued whether or not attacking is
                // limited.
                servant.ClearMoveTarget();
                if (!World.Instance.GameScene.IsServantSkillLimited(servant, SkillOpTypes.Attack))
                {
                    servant.IsAttendToAttack = true;
                    servant.PlaySkill(SkillOpTypes.Attack, wordPos);
                }
                servant.MoveToPos(wordPos, false);
            }
        }

        /// <summary>
        /// 释放事件
        /// </summary>
        static void OnTouchUp(List<PositionInfo> args)
        {
            LocalServant servant = GetActivedServant();
            if (args.Count == 0 || servant == null)
            {
                return;
            }
            for (int i = 0; i < args.Count; ++i)
            {
                PositionInfo pos = args[i];
                if (IsTouchUIObject(pos.current) || pos.id != 0)
                {
                    continue;
                }
                // There is no stage or skill-limit check here; the release is aimed at the point
                // one Direction step ahead of the servant's current position, not at the touch
                // point.
                servant.PlaySkill(SkillOpTypes.Release, servant.Pos + servant.Direction);
            }
        }

        /// <summary>
        /// 多点点击事件
        /// </summary>
        static void OnTouchMultiClick(List<PositionInfo> args)
        {
            LocalServant servant = GetActivedServant();
            if (args.Count == 0 || servant == null)
            {
                return;
            }
            if (args.Count == 2)
            {
            }
            else if (args.Count == 1)
            {
                // Only a single-touch multi-click does anything; a two-touch batch falls through
                // with no action.
                if (IsTouchUIObject(args[0].current))
                {
                    return;
                }

                Camera camera = InputManager.Instance.camera;
                Ray ray = camera.ScreenPointToRay(args[0].current);
                RaycastHit hit;
                // 目标指示光效
                if (args[0].frame == Time.renderedFrameCount)
                {
                    int mask = LayerHelper.GetTypeMask(LayerType.Walkable);
                    if (Physics.Raycast(ray, out hit, 100, mask))
                    {
                        GameObject effect = EffectPoolManager.Instance.Generate(cursorAssetPath);
                        effect.transform.position = hit.point;
                    }
                }

                // The same ray is cast again against the Moveable layer, and this raycast
                // overwrites hit; the marker raycast above used the Walkable layer.
                int layerMask = LayerHelper.GetTypeMask(LayerType.Moveable);
                if (!Physics.Raycast(ray, out hit, 100, layerMask))
                {
                    return;
                }
                if (World.Instance.GameScene.SceneStage != SceneStageTypes.GAME)
                {
                    return;
                }

                // Creatures are looked up by the instance ID of the collider's GameObject, and
                // only FuncNpc creatures start pathfinding; a Moveable hit on any other creature
                // is ignored.
                Creature creature = World.Instance.GameScene.GetCreature(hit.transform.gameObject.GetInstanceID());
                if (creature == null || !(creature is FuncNpc))
                {
                    return;
                }

                // 寻路
                servant.MoveToNpc(creature as Npc);
            }
        }

        /// <summary>
        /// 双击事件
        /// </summary>
        static void OnTouchDoubleClick(List<PositionInfo> args)
        {
            LocalServant servant = GetActivedServant();
            if (args.Count == 0 || servant == null)
            {
                return;
            }
            for (int i = 0; i < args.Count; ++i)
            {
                PositionInfo pos = args[i];
                if (IsTouchUIObject(pos.current) || pos.id != 0)
                {
                    continue;
                }
                // The stage and Trail-limit check ends the whole handler rather than skipping one
                // touch.
                if (World.Instance.GameScene.SceneStage != SceneStageTypes.GAME || World.Instance.GameScene.IsServantSkillLimited(servant, SkillOpTypes.Trail))
                {
                    return;
                }
                Vector3 trailPos;
                if (!TryScreenToWorldPosition(pos.current, out trailPos))
                {
                    continue;
                }
                // The break limits each double-click event to one Trail skill. A touch whose point
                // misses the ground goes on to the next touch instead.
                servant.PlaySkill(SkillOpTypes.Trail, trailPos);
                break;
            }
        }


        static void TestSummonServant()
        {
            LocalPlayer player = World.Instance.RealLocalPlayer;
            ServantBagData bag = player.FullPlayerData.servant_bag_data_;
            foreach (var pair in bag.assist_servant_guid_)
            {
                long guid = pair.Value.guid_;
                if (guid == player.CurrServant.CreatureData.id_)
                {
                    continue;
                }

                ((LocalServant)player.CurrServant).PlaySummonSkill(guid);
                break;
            }
        }

        /// <summary>
        /// 按住事件
        /// </summary>
        static void OnTouchHolding(List<PositionInfo> args)
        {
            LocalServant servant = GetActivedServant();
            if (args.Count == 0 || servant == null)
            {
                return;
            }
            for (int i = 0; i < args.Count; ++i)
            {
                PositionInfo pos = args[i];
                if (IsTouchUIObject(pos.current) || pos.id != 0)
                {
                    continue;
                }
                // Touches with the stay flag are skipped, so a Held skill fires only for touches
                // without that flag.
                if (pos.stay)
                {
                    continue;
                }
                if (World.Instance.GameScene.SceneStage != SceneStageTypes.GAME || World.Instance.GameScene.IsServantSkillLimited(servant, SkillOpTypes.Held))
                {
                    return;
                }
                // Held uses ScreenToWorldPosition, not the Try variant, so the fallback point from
                // a ground miss is passed on as the target.
                servant.PlaySkill(SkillOpTypes.Held, ScreenToWorldPosition(pos.current));
            }
        }

        /// <summary>
        /// 滑屏事件
        /// </summary>
        static void OnTouchSliding(List<PositionInfo> args)
        {
            LocalServant servant = GetActivedServant();
            if (args.Count == 0 || servant == null)
            {
                return;
            }
            if (args.Count == 1)
            {
                PositionInfo pos = args[0];
                if (pos.id != 0 || pos.stay || IsTouchUIObject(pos.current))
                {
                    return;
                }
                if (World.Instance.GameScene.SceneStage != SceneStageTypes.GAME || World.Instance.GameScene.IsServantSkillLimited(servant, SkillOpTypes.CircleMove))
                {
                    return;
                }

                // The drag is measured in world space and applied as an offset from the servant.
                // For example, start maps to (2,0,5), current to (5,0,9) and the servant stands at
                // (10,0,10): the target becomes (13,0,14).
                Vector3 start = ScreenToWorldPosition(pos.start);
                Vector3 current = ScreenToWorldPosition(pos.current);
                Vector3 wordPos = servant.Pos + (current - start);
                int skillId = (int)servant.PlaySkill(SkillOpTypes.CircleMove, wordPos);
                // The skill that actually played is compared with SpeedSkillId. The warning
                // appears only when the current scene is a FightScene that is not also a
                // SafeScene, and only if the HUD window exists.
                if (skillId == SpeedSkillId)
                {
                    //检查当前是否是组队战
                    if (World.Instance.CurrentScene is FightScene && !(World.Instance.CurrentScene is SafeScene))
                    {
                        UnsafeHUDWindow window = UIManager.Window<UnsafeHUDWindow>();
                        if (window != null)
                            window.ShowTrailSkillWarring();
                    }
                }

            }
            else if (args.Count == 2)
            {
                // A two-finger slide only checks for UI hits and performs no action.
                if (IsTouchUIObject(args[0].current) || IsTouchUIObject(args[1].current))
                {
                    return;
                }
            }
        }

        /// <summary> 屏幕坐标转世界坐标 </summary>
        public static Vector3 ScreenToWorldPosition(Vector3 screenPos)
        {
            Vector3 worldPos;
            // The success flag is dropped, so callers cannot tell a real ground hit from the
            // fallback point.
            TryScreenToWorldPosition(screenPos, out worldPos);
            return worldPos;
        }

        static bool TryScreenToWorldPosition(Vector3 screenPos, out Vector3 worldPos)
        {
            Camera camera = InputManager.Instance.camera;
            Ray ray = camera.ScreenPointToRay(screenPos);
            RaycastHit hit;
            int layerMask = LayerHelper.GetTypeMask(LayerType.Walkable);
            if (!Physics.Raycast(ray, out hit, 100, layerMask))
            {
                // A miss, or ground farther than 100 units, gives the world origin, and callers
                // that take it directly use it as an ordinary target.
                worldPos = Vector3.zero;
                return false;
            }
            worldPos = hit.point;
            return true;
        }

        /// <summary>
        /// 点中了UI
        /// </summary>
        static bool IsTouchUIObject(Vector3 pos)
        {
            // Any UI object under the point counts, so every handler treats touches over UI as
            // consumed by the interface.
            if (UIManager.Raycast(pos) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获得玩家主仆对象
        /// </summary>
        static LocalServant GetActivedServant()
        {
            if (World.Instance == null || World.Instance.GameScene == null)
            {
                return null;
            }
            LocalServant servant = World.Instance.GameScene.GetActivedServant();
            // A paused game (timeScale 0), a servant that is not ready or a dead servant all give
            // null, which makes every touch handler ignore its input.
            if (servant == null || !servant.IsReady() || !servant.IsAlive() || Time.timeScale == 0)
            {
                return null;
            }
            return servant;
        }
    }
}
