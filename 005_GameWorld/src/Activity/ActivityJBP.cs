/*
 * Runs the JBP coin activity. NPCs named "聚宝盆" and "宝箱贼" get a PrefabEmitter that throws coin
 * prefabs. "聚宝盆" emits one coin for each step of 1% of its max HP lost, and emits once more when
 * it dies. A coin that touches a matching trigger, or whose lifetime ends, flies along the HUD
 * curve animation, and when it arrives OnPickMoney adds money to the HUD. Before "聚宝盆" dies each
 * coin adds a configured amount; after that, coins only raise the HUD total up to
 * serverCallBackMoney. OnInitialize must run before coins arrive, because it hooks OnPickMoney,
 * and OnUnIntialize unhooks it and destroys the emitters.
 */
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using CoreSystem.Components;

using EngineCommon.Components;

using UnityEngine;

using UserInterface.Common;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Windows;
using UserInterface.Windows.Common;

using GameWorld.Scene;

using GameObj;
using UserInterface.Basis;
using GameObj.Interfaces;
using GameObj.Configs;

using GameCommon;
using GameCommon.Timer;

namespace GameWorld.Activity {

    class ActivityJBP : ActivityBase
    {
        /// <summary>
        /// Found on the HUD window in OnInitialize. While it is null, coins are destroyed without
        /// flying to the HUD.
        /// </summary>
        private UISpriteCurveAnimEmitter CurveAni = null;
        /// <summary>
        /// Holds the "宝箱贼" NPCs still alive. A death removes its entry and increments numDieSZ.
        /// </summary>
        private List<Creature> curXZ = new List<Creature>();

        int numDieSZ = 0;
        /// <summary>
        /// Set when "聚宝盆" dies. It switches OnPickMoney from adding per coin to topping up to
        /// serverCallBackMoney.
        /// </summary>
        private bool isOver = false;

        protected ActivityJBPData jbpData = null;

        public List<PrefabEmitter> emitterList = new List<PrefabEmitter>();
        /// <summary>
        /// These hold the max HP of "聚宝盆" and its HP at the last emission, which is the baseline
        /// for the next 1% step.
        /// </summary>
        long _max_hp = 0;
        long _pre_hp = 0;

        long tempHp_JBP = 0;
        long preHp_JBP = 0;
        /// <summary>
        /// The total the HUD should reach after "聚宝盆" dies. While it is zero, no top-up happens.
        /// </summary>
        public long serverCallBackMoney = 0;
        public long thirtfDamege = 0;
        public long preThirtfDamege = 0;

        /// <summary>
        /// Reset for every prepared creature so that the next hurt event reads the baselines again.
        /// </summary>
        bool isFirstHit = true;

        public ActivityJBP(ActivityScene scene, ActivityNpcGenerator activitynpcgenerator, NpcGenerator npcgenerator, ActivityStatus activityStatus, PrepareSkillEffectsHandler Handler)
            : base(scene, activitynpcgenerator, npcgenerator, activityStatus, Handler)
        {
            cfgData = ActivityCfgHelper.Instance.Get((short)ActivityType.JBP);

            jbpData = cfgData.activity as ActivityJBPData;
        }

        public override void OnInitialize()
        {
            // Assumes the HUD window exists. Its emitter component is subscribed only when
            // present.
            UnsafeHUDWindow mytip = UIManager.Window<UnsafeHUDWindow>();

            if (mytip.GetComponent<UISpriteCurveAnimEmitter>() != null)
            {
                CurveAni = mytip.GetComponent<UISpriteCurveAnimEmitter>();
                CurveAni.OnReachTarget += OnPickMoney;
            }

            curXZ.Clear();
            numDieSZ = 0;
            tempHp_JBP = 0;
            preHp_JBP = 0; 
            isOver = false;
            JBPActivityManager.isJBP = true;

            serverCallBackMoney = 0;
            thirtfDamege = 0;
            preThirtfDamege = 0;
        }

        public override void PrepareCreature(Creature creature)
        {
            isFirstHit = true;
            // 人物不做处理
            if (creature is LocalPlayer)
                return;

            // Gives the baselines their starting values as soon as "聚宝盆" is prepared.
            if (creature.CreatureData.name_ == "聚宝盆")
            {
                _max_hp = creature.CreatureData.max_hp_;
                _pre_hp = creature.CreatureData.max_hp_;   
            }
        }

        public override void OnSceneNpcCreate()
        {
            // The level is multiplied by servant_float_level_ and truncated to short.
            Scene.OnSceneNpcCreateWithLevel((short)(World.Instance.RealLocalPlayer.CreatureData.level_ * GlobalConstCfgHelper.Instance.servant_float_level_));
        }
    

        /// <summary>
        /// Resets the HUD money display and clock, destroys every object each emitter produced, and
        /// unsubscribes OnPickMoney.
        /// </summary>
        public override void OnUnIntialize()
        {
            UnsafeHUDWindow mytip = UIManager.Window<UnsafeHUDWindow>();
            mytip.MMM.text = "0";
            mytip.MONEYSHOW.SetActive(false);
            mytip.VALTIME.gameObject.SetActive(false);

            for (int i = 0; i < emitterList.Count; i++)
            {
                PrefabEmitter emitter = emitterList[i];
                emitter.DestroyAll();
            }

            if (CurveAni != null)
            {
                CurveAni.OnReachTarget -= OnPickMoney;
            }
        }

        public override void OnLocalPlayerServantInit()
        {
        }

        #region 事件处理
        public void OnCreatureGotAttack(Creature creature, BaseObjectInfo attacker, int hurtVal)
        {
            if (creature.CreatureData.name_ == "聚宝盆")
            {
                #region 聚宝盆钱币计算
                if (isFirstHit)
                {
                    _max_hp = creature.CreatureData.max_hp_;
                    _pre_hp = creature.CreatureData.max_hp_;
                    isFirstHit = false;
                }
                // The step is (long)(max_hp * 0.01). For example, with max 10000 the step is 100.
                // If HP falls from 10000 to 9750, val is 250 and hpdelta is 2, so two coins are
                // emitted and _pre_hp becomes 9750.
                if (_pre_hp - creature.CreatureData.hp_ >= (long)(_max_hp * 0.01f))
                {
                    long val = (_pre_hp - creature.CreatureData.hp_);

                    long hpdelta = val / (long)(_max_hp * 0.01f);
                    for (int i = 0; i < hpdelta; ++i)
                    {
                        creature.Transform.gameObject.GetComponent<PrefabEmitter>().Emit();
                    }

                    _pre_hp = creature.CreatureData.hp_;
                }
                #endregion
            }
        }

        public void OnCreatureGotDie(Creature creature, BaseObjectInfo attacker)
        {
            // Removes the creature from curXZ at most once and counts it.
            for (int i = 0; i < curXZ.Count; i++)
            {
                if (curXZ[i] == creature)
                {
                    curXZ.Remove(creature);
                    numDieSZ++;
                    break;
                }
            }
            // The death of "聚宝盆" emits one last coin and sets isOver.
            if (creature != null && creature is Npc && creature.CreatureData.name_ == "聚宝盆")
            {
                creature.Transform.gameObject.GetComponent<PrefabEmitter>().Emit();
                isOver = true;

            }
        }

        public void OnMoneyTriggered()
        {

        }

        #endregion


        /// <summary>
        /// Used as the coin's lifetime end. An expired coin still flies to the HUD and is counted,
        /// just like a coin that hits a trigger.
        /// </summary>
        private void AutoMoneyDestroy(GameObject val)
        {
            if (CurveAni != null)
                CurveAni.Emit(val.transform.position);
            PrefabParticle com = val.GetComponent<PrefabParticle>();
            if (com != null)
            {
                com.Destroy();
            }
        }
        #region npc加载
        /// <summary>
        /// Hurt and die events are hooked for every added NPC. Only the two named NPCs get an
        /// emitter: "聚宝盆" with Count 1, and "宝箱贼" with Count 2, which is also tracked in curXZ.
        /// </summary>
        public override void OnAddNpc(Creature creature)
        {
            creature.HurtEvent += OnCreatureGotAttack;
            creature.DieEvent += OnCreatureGotDie;

            if (creature != null)
            {
                if (creature.CreatureData.name_ == "聚宝盆")
                {
                    PrefabEmitter emitter = creature.Transform.gameObject.AddComponent<PrefabEmitter>();
                    emitter.OnTrigger += OnTriggerEmit;
                    emitter.OnEmit += (go) =>
                    {
                        var life = go.GetComponent<LifeComponent>();
                        // The seed is reset to the frame number before the random yaw and the 3–6
                        // lifetime are drawn.
                        Random.seed = Time.frameCount;
                        go.transform.eulerAngles = new Vector3(0, Random.Range(0f, 360f), 0);
                        life.lifeTime = Random.Range(3f, 6f);

                        life.destroyMethod = AutoMoneyDestroy;
                    };

                    emitter.Capacity = 10;
                    emitter.Count = 1;
                    emitter.Interval = 0.1f;
                    emitter.Height = 4f;
                    emitter.FlyTime = 0.5f;
                    emitter.RadiusMin = 4f;
                    emitter.RadiusMax = 6f;
                    emitter.ScenePath = "_Creatures/Item";

                    UnsafeHUDWindow mytip = UIManager.Window<UnsafeHUDWindow>();
                    // The coin prefab comes from the HUD window's FLYMONEY object.
                    emitter.Prefab = mytip.FLYMONEY;
                    emitter.Init();

                    emitterList.Add(emitter);
                }

                if (creature.CreatureData.name_ == "宝箱贼")
                {
                    PrefabEmitter emitter = creature.Transform.gameObject.AddComponent<PrefabEmitter>();
                    emitter.OnTrigger += OnTriggerEmit;
                    emitter.OnEmit += (go) =>
                    {
                        var life = go.GetComponent<LifeComponent>();
                        Random.seed = Time.frameCount;
                        go.transform.eulerAngles = new Vector3(0, Random.Range(0f, 360f), 0);
                        life.lifeTime = Random.Range(3f, 6f);

                        life.destroyMethod = AutoMoneyDestroy;
                    };

                    emitter.Capacity = 10;
                    emitter.Count = 2;
                    emitter.Interval = 0.1f;
                    emitter.Height = 4f;
                    emitter.FlyTime = 0.5f;
                    emitter.RadiusMin = 4f;
                    emitter.RadiusMax = 6f;
                    emitter.ScenePath = "_Creatures/Item";

                    UnsafeHUDWindow mytip = UIManager.Window<UnsafeHUDWindow>();
                    emitter.Prefab = mytip.FLYMONEY;
                    emitter.Init();

                    emitterList.Add(emitter);
                    curXZ.Add(creature);
                }
            }
        }
        #endregion
        private void OnPickMoney(GameObject obj)
        {
            #region 金币统计
            UnsafeHUDWindow mytip = UIManager.Window<UnsafeHUDWindow>();

            // Before isOver, each coin adds jbp_rate_ * gold_rate_ * 0.009 for the player's level,
            // truncated to a whole number. Rates of 100 and 100 give about 90 per coin.
            if (isOver == false)
            {
                JBPParams param = jbpData.level_rate_[UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.level_];

                Random.seed = Time.frameCount;
                mytip.AddMoney((long)(param.jbp_rate_ * param.gold_rate_ * 0.01f*0.9f));
            }

            else
            {
                Random.seed = Time.frameCount;
                // After isOver, the first coin to arrive lifts the HUD to the server total. For
                // example, with a server total of 500 and a HUD showing 430, it adds 70, and later
                // coins add nothing.
                if (serverCallBackMoney != 0)
                {
                    long val = serverCallBackMoney - mytip.m_Money;
                    if (val > 0)
                    {
                        mytip.AddMoney(val);
                    }
                }
            }
            #endregion
        }

        private void OnTriggerEmit(TriggerObject obj, TriggerEventArgs args)
        {
            // Only colliders on layer 16 count, and the one named "Collider_Right" is ignored. A
            // coin that counts flies to the HUD and its particle is destroyed.
            if (args.target.layer != 16)
                return;

            if (args.target.name == "Collider_Right")
                return;

            if (CurveAni != null)
                CurveAni.Emit(obj.transform.position);
            PrefabParticle com = obj.GetComponent<PrefabParticle>();
            if(com!=null)
            {
                com.Destroy();
            }
        }

        public override void OnInitActivity()
        {
            // Hides the activity window if it is open, then shows the money panel with both money
            // counters set to zero.
            ActivityWindow mytip1 = UIManager.Window<ActivityWindow>();
            if (mytip1 != null)
            {
                mytip1.Hide();
            }


            UnsafeHUDWindow mytip = UIManager.Window<UnsafeHUDWindow>();
            mytip.MONEYSHOW.SetActive(true);
            mytip.MMM.text = "0";
            mytip.m_Money = 0;
            mytip.m_CurrentMoney = 0;
        }

        /// <summary>
        /// Passes the given time to the HUD activity clock.
        /// </summary>
        public override void StartActivityOver(long time)
        {
            UnsafeHUDWindow mytip = UIManager.Window<UnsafeHUDWindow>();
            mytip.StartActivityClock(time);
        }

        public override void OnAcitivitySceneLoaded()
        {
        }

        public override void OnMissionReward()
        {
 
        }

        public override void ChangeScene(short sceneNo)
        { 
        }
    }
}
