/*
 * Runs one game map from loading through play to teardown. Initialize starts the map load, and its
 * completion calls OnSceneLoaded, which creates NPCs and counts the effects they will need.
 * UpdatePrepare ticks the objects still loading until all are ready, then OnObjLoaded fills the
 * effect pool, OnEffectsLoaded reports completion to the server, and the server's StartGame call
 * moves the scene into play. The sceneStage field decides which of these steps Update runs each
 * frame. Creatures and bullets sit in id-keyed maps plus indexes by original id, class id, batch,
 * instance id and camp, which the add and remove methods keep in step. Removals are queued to the
 * end of a frame, and Uninitialize destroys or hands on everything the scene still holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Asset;
using CoreSystem.App;
using CoreSystem.Assistant;
using EngineCommon.Assistant;
using EngineCommon.Components;
using GameCommon.Log;
using GameObj;
using GameObj.Configs;
using GameObj.Components;
using GameObj.Interfaces;
using GameData.DataDefs;
using GameWorld.IOManager;
using UserInterface.Data;
using UserInterface.Windows;
using UserInterface.Common;
using UserInterface.Basis;
using NpcSubTypes = GameObj.NpcTypes;

namespace GameWorld.Scene
{
    public class GameSceneBase : IScene, ISceneObjProvider, ISceneOpInterface, IObjectResController, ISkillListenner, ISceneOperationListenner
    {
        private const int soundEffectMaxCount = 3;
        private const int maxCampCount = 4;

        #region interval
        /// <summary>
        /// 控制场景中播放特效的最大数量
        /// </summary>
        protected int hurtEffectCount = EffectCfgDataHelper.maxHurtEffectCount * 2;

        /// <summary>
        /// 控制场景中播放特殊声音的最大数量
        /// </summary>
        protected int hurtSoundEffectCount = 3;
        #endregion

        #region protected member
        /// <summary>
        /// Scene config. Its data supplies the map path, the scene's buff effect list, NPC spawns,
        /// transports, camera values, the animation load mask and the scene type read throughout
        /// this class.
        /// </summary>
        public SceneCfgDataHelper sceneCfg;
        /// <summary>
        /// Static, so it is shared by every scene instance. DoAddNpc and DoAddFunctionNpc stamp it
        /// into each added NPC's fight_random_seed_.
        /// </summary>
        public static short NpcFightRandomSeed;
        public static short LocalPlayerSerialNo;
        /// <summary>
        /// OnSceneNpcCreate feeds it the config's spawn list and asks it to create every NPC,
        /// passing CountSkillEffects as the handler that tallies effects while they are built.
        /// </summary>
        protected NpcGenerator npcGenerator = new NpcGenerator();

        /// <summary>
        /// Objects whose resources are still loading. UpdatePrepare ticks each one and drops it
        /// once IsInitComplete. The scene cannot reach OnObjLoaded until this list is empty.
        /// </summary>
        protected List<BaseObject> preparingObjects = new List<BaseObject>();
        /// <summary>
        /// Set to the list's size after each AddPreparingOjbect, so it is the size at the last add
        /// and serves as the denominator of preparingObjectsProgress.
        /// </summary>
        protected int preparingObjectsTotalCount = 0;
        /// <summary>
        /// Fraction of loading done, computed as 1 - remaining/total. With 4 objects queued and 1
        /// finished it becomes 1 - 3/4 = 0.75.
        /// </summary>
        protected float preparingObjectsProgress = 0f;
        /// <summary>
        /// Removal queue filled by RemoveObject and drained by UpdateRemove at the end of Update,
        /// so the creature and bullet maps only change after Update has finished walking them.
        /// </summary>
        protected List<BaseObject> prepareRemoveObjs = new List<BaseObject>();
        /// <summary>
        /// Regular NPCs added by DoAddNpc wait here until UpdateFrameAdd copies them into npcs
        /// after that frame's update loops.
        /// </summary>
        protected List<BaseObject> frameAddObjects = new List<BaseObject>();

        /// <summary>
        /// NPCs with a nonzero original id, staged by DoAddReadyNpc and put into play only by
        /// CreateNpc. Each original id holds at most one entry, and a second NPC for the same id is
        /// rejected.
        /// </summary>
        protected Map<short, Npc> readyNpcs = new Map<short, Npc>();
        /// <summary>
        /// Batch id to every NPC that passed through AddPreparingOjbect with that batch.
        /// CreateNpcByBatch spawns a batch from here and GetBatchNpcCount counts its live members.
        /// </summary>
        protected Map<int, List<Npc>> readybatchNpcIndexes = new Map<int, List<Npc>>();

        /// <summary>
        /// Objects in play, keyed by id. Update ticks each active value, Uninitialize destroys
        /// them, and OnBlockStateChanged reapplies the block mask to them.
        /// </summary>
        protected Map<long, Npc> npcs = new Map<long, Npc>();
        protected Map<long, Player> players = new Map<long, Player>();
        protected Map<long, Servant> servants = new Map<long, Servant>();
        protected Map<int, BulletBase> bullets = new Map<int, BulletBase>();

        /// <summary>
        /// Original id to the NPC currently in play for it. Ids whose original part is 0 are never
        /// indexed here.
        /// </summary>
        protected Map<short, Npc> orgNpcIndexes = new Map<short, Npc>();
        /// <summary>
        /// Class id to every NPC added with that class, dead or alive and including functional
        /// NPCs. GetNpcCount filters this list by IsAlive.
        /// </summary>
        protected Map<short, List<Npc>> classNpcIndexes = new Map<short, List<Npc>>();
        /// <summary>
        /// Maps each added creature's GetInstanceID() back to the creature, for GetCreature(int).
        /// The removal paths delete the same key.
        /// </summary>
        protected Map<int, Creature> creatureInstanceIdxMap = new Map<int, Creature>();

        /// <summary>
        /// Camp to the objects in it, maintained by SetObjectCampIndex and RemoveObjectCampIndex
        /// and read by the ForEach camp walks.
        /// </summary>
        protected Map<sbyte, List<BaseObject>> campObjsIdxMap = new Map<sbyte, List<BaseObject>>();
        /// <summary>
        /// Trap config index to the trap's original id. It is filled in AddPreparingOjbect and read
        /// by GetTrapOrgID.
        /// </summary>
        protected Map<short, short> orgTrapIndexes = new Map<short, short>();

        /// <summary>
        /// Initialised when the scene is constructed and reset in OnStartGame, so after that
        /// GetElapseTime measures from the start of play.
        /// </summary>
        protected float startTime = Time.time;
        protected int sceneID = 0;

        /// <summary>
        /// OnNpcDie records each killed Monster's class id here.
        /// </summary>
        protected SceneEventCounter eventCounter = new SceneEventCounter();
        #endregion
        /// <summary>
        /// Functional NPCs by id. Unlike regular NPCs they are added directly by DoAddFunctionNpc,
        /// without waiting in frameAddObjects.
        /// </summary>
        public Map<long, FuncNpc> funcNpcs = new Map<long, FuncNpc>();
        /// <summary>
        /// Only stores the id and the config. Loading starts later, in Initialize.
        /// </summary>
        public GameSceneBase(int sceneID, SceneCfgDataHelper sceneCfg)
        {
            this.sceneID = sceneID;
            this.sceneCfg = sceneCfg;
        }

        /// <summary>
        /// Static, so bullet ids keep rising across scene changes within one run.
        /// </summary>
        protected static int bulletIDBase = 0;
        public int GetSceneID()
        {
            return sceneID;
        }
        public short GetLineNo()
        {
            // Both the line number and the scene number are derived from the same sceneID by
            // SceneIDPolicy.
            return SceneIDPolicy.GetLineNo(sceneID);
        }
        public short GetSceneNo()
        {
            return SceneIDPolicy.GetSceneNo(sceneID);
        }
        public SceneEventCounter EventCounter
        {
            get { return eventCounter; }
        }
        public virtual int GenBulletID()
        {
            // Pre-increment, so the first id handed out is 1 and each call returns one more than
            // the last.
            return ++bulletIDBase;
        }
        public virtual void OnMissionReward()//基类包含秒脱功能
        {
            // The base version only pauses AI. While aiIsPaused is set, NeedHost returns false for
            // every creature.
            PauseAi(true);
        }
        /// <summary>
        /// Starts at CREARE. Initialize sets PREPARESCENE, OnSceneLoaded PREPAREOBJ, OnObjLoaded
        /// PREPAREEFFECT, OnStartGame GAME and OnPrepareUninitialize UNINITIALIZE. Update compares
        /// against GAME with &gt;=, so the enum order matters.
        /// </summary>
        protected SceneStageTypes sceneStage = SceneStageTypes.CREARE;
        public SceneStageTypes SceneStage
        {
            get { return sceneStage; }
        }
        public void OpenLevelUpPanel(bool bol)
        {
            // IsShowLevelUp is cleared on every call. The window only opens when an old level is
            // recorded, and OldLevel is then reset to 0, so a second call shows nothing.
            UserInterface.Data.DataProvider.EnvDataMgr.IsShowLevelUp = false;
            if (UserInterface.Data.DataProvider.EnvDataMgr.OldLevel != 0)
            {
                UserInterface.Basis.UIManager.Show<UserInterface.Windows.LevelUpWindow>(UserInterface.Data.DataProvider.EnvDataMgr.OldLevel, bol);
                UserInterface.Data.DataProvider.EnvDataMgr.OldLevel = 0;
            }
        }

        int waitRspRefCount = 0;
        bool CheckWaitRspRefCount(bool flag)
        {
            //由于现在既轮询又监听，通信状态经常切换导致WaitRspWindow的计数器显示错误，这里暂时屏蔽计数器
            return true;
        }
        public bool ShowWaitRspPanel(bool flag)
        {
            // Shorthand with a one second delay and the default message key.
            return this.ShowWaitRspPanel(flag, 1.0f, "WaitWin_Connecting_Msg");
        }
        public bool ShowWaitRspPanel(bool flag, float delaytime)
        {
            return this.ShowWaitRspPanel(flag, delaytime, "WaitWin_Connecting_Msg");
        }
        public virtual bool ShowWaitRspPanel(bool flag, float delaytime, string message)
        {
            // A true flag shows the wait overlay after delaytime seconds, and false closes it. The
            // method returns false only when CheckWaitRspRefCount refuses the change.
            LogManager.Instance.LogInfo("ShowWaitRspPanel:{0}", flag);
            if (!CheckWaitRspRefCount(flag))
            {
                return false;
            }
            if (flag)
            {
                UIManager.Wait(delaytime, -1f, message, "");
            }
            else
            {
                UIManager.StopWaitting();
            }

            return true;
        }

        /// <summary>
        /// Stops reconnect prompts from stacking. Whichever of ReConnect or OnCancelConnect the
        /// message box calls clears it again.
        /// </summary>
        protected bool isWaitingReconnect = false;

        public virtual void RequestReconnect(string message)
        {
            // While a prompt is already open, later requests are ignored, including their message.
            if (isWaitingReconnect)
            {
                return;
            }

            isWaitingReconnect = true;
            DebugHelper.LogWarning("WaitMsgBox");
            UIManager.WaitMsgBox(message, 5, ReConnect, OnCancelConnect);
        }
        protected void OnCancelConnect()
        {
            // Cancel path: clears the guard so a later failure can prompt again, then abandons the
            // session through ReturnLogin.
            isWaitingReconnect = false;
            ReturnLogin();
        }
        protected void ReConnect()
        {
            // Clears the guard before asking the server connection to reconnect, so a new failure
            // during reconnection can raise a fresh prompt.
            isWaitingReconnect = false;
            GameServer.Instance.ReConnect();
        }

        /// <summary>
        /// Set by OnReuseSessionFailed and consumed by Update in the GAME stage. Update then calls
        /// ReLogin once and skips the rest of that frame.
        /// </summary>
        bool reuseSessionFailed = false;
        public virtual void OnReuseSessionFailed()
        {
            //当前异步网络状态下无法在此处做任何处理
            reuseSessionFailed = true;
        }

        #region 用于验证剧情播放是否成功过的方法
        /// <summary>
        /// Holds only the most recently finished talk group, so IsMissionTalkOver answers true for
        /// that one group alone. It stays 0 until a talk finishes.
        /// </summary>
        private int lastOverdMissionTalkGroupId = 0;
        /// <summary>
        /// Holds only the last opened skill operation type, so IsSkillOpenOver matches just that
        /// value.
        /// </summary>
        private sbyte lastOpenedSkillOpType = 0;
        #endregion
        #region IScene
        #region IScene.ReturnLogin
        public virtual void ReturnLogin()
        {
            // Closes the server connection before changing to scene 0, then marks the return in
            // the environment data and clears the UI rollback stack.
            GameServer.Instance.Close();
            World.Instance.ChangeScene(0);
            DataProvider.EnvDataMgr.isReturnLogin = true;
            UIManager.ClearRollback();
        }
        #endregion

        #region IScene.OnShowNpcTalkPanel
        public virtual void OnShowNpcTalkPanel(int talkID, int boxID)
        {
            UIManager.Show<NPCTalkWindow>();
            // Passes NPCTalkWindowData.NULL_NPC in place of an NPC, whereas OnPickFuncNpc passes
            // the picked NPC's class id.
            UIManager.Refresh<NPCTalkWindow>(new NPCTalkWindowData(NPCTalkWindowData.NULL_NPC, talkID, boxID));
        }
        #endregion

        #region IScene.OnHideNpcTalkPanel
        public virtual void OnHideNpcTalkPanel()
        {
            UIManager.Hide<NPCTalkWindow>();
        }
        #endregion

        #region IScene.ShowMissionTalkPanel
        public virtual void ShowMissionTalkPanel(int groupId, bool isSkip)
        {
            UIManager.Show<MissionTalkWindow>();
            // OnMissionTalkOver is handed to the window as its finish callback. It records the
            // group that IsMissionTalkOver later checks.
            UIManager.Refresh<MissionTalkWindow>(new MissionTalkWindowData(groupId, isSkip, OnMissionTalkOver));
        }
        #endregion

        #region IScene.HideMissionTalkPanel
        public virtual void HideMissionTalkPanel()
        {
            UIManager.Hide<MissionTalkWindow>();
        }
        private void OnMissionTalkOver(int groupID)
        {
            // The group is stored before GuideManager is told, so an IsMissionTalkOver check made
            // during that call already sees it.
            lastOverdMissionTalkGroupId = groupID;
            GuideManager.Instance.OnMissionTalkEnd();
        }
        public bool IsMissionTalkOver(int groupID)
        {
            return lastOverdMissionTalkGroupId == groupID;
        }
        #endregion

        #region IScene.OnSkillOpenOver
        public void OnSkillOpenOver(sbyte openedSkillOpType)
        {
            lastOpenedSkillOpType = openedSkillOpType;
        }
        #endregion

        #region IScene.IsSkillOpenOver
        public bool IsSkillOpenOver(sbyte skillOpType)
        {
            return lastOpenedSkillOpType == skillOpType;
        }
        #endregion
        #endregion
        #region 技能特效资源提前加载相关接口

        /// <summary>
        /// Buff effect name to copy count. Assignments to the same name replace the count rather
        /// than adding to it, so the last buff that names an effect decides its count.
        /// </summary>
        protected Map<string, short> preparingBuffEffects = new Map<string, short>();
        /// <summary>
        /// Skill and AI effects, keyed by the hash of the effect name, each holding a summed copy
        /// count and the first type seen for it.
        /// </summary>
        protected Map<int, CountedEffectCacheInfo> preparingEffects = new Map<int, CountedEffectCacheInfo>();
        /// <summary>
        /// Classified effect name to copy count. The first count recorded for a name is kept.
        /// </summary>
        protected Map<string, int> preparingClassfiedEffects = new Map<string, int>();
        /// <summary>
        /// Union of the classified effect keys from every counted skill and AI config. The value 1
        /// only marks presence. OnObjLoaded resolves these keys against each creature.
        /// </summary>
        protected Map<int, int> targetClassfiedEffects = new Map<int, int>();
        /// <summary>
        /// For each original id, the effect hashes already counted, so each effect counts once per
        /// original id however many of its skills or NPCs name it.
        /// </summary>
        private Map<short, Map<int, int>> npcAddedEffects = new Map<short, Map<int, int>>();
        /// <summary>
        /// Scratch reference shared by CountEffectsCache and OnObjLoaded as their current entry.
        /// </summary>
        CountedEffectCacheInfo info = null;

        void CountBuffEffectsCache()
        {
            // Seeds preparingBuffEffects with the scene config's own buff effect list.
            // OnSceneLoaded runs this before NPC creation, so per-buff counts written later
            // overwrite these entries for the same name.
            Map<string, short>.Enumerator iter = this.sceneCfg.data.buff_effect_infos_.GetEnumerator();
            while (iter.MoveNext())
            {
                preparingBuffEffects.Add(iter.Current.Key, iter.Current.Value);
            }
        }


        /// <summary>
        /// Buff ids already expanded during this load. Shared or looping used_buffs_ chains are
        /// therefore walked only once. It is cleared at the end of OnObjLoaded.
        /// </summary>
        Map<short, int> cachedBuffs = new Map<short, int>();

        void CountBuffEffectsCache(Map<short, short> usdBuffs)
        {
            Map<short, short>.Enumerator iter = usdBuffs.GetEnumerator();
            while (iter.MoveNext())
            {
                if (cachedBuffs.ContainsKey(iter.Current.Key))
                {
                    continue;
                }
                // The buff is marked before its config is looked up and before recursing into its
                // own used buffs. An unknown id is therefore not retried, and a buff that lists
                // itself further down stops the recursion.
                cachedBuffs[iter.Current.Key] = 1;
                BuffCfgDataHelper buffCfg = BuffCfgHelper.Instance.Get(iter.Current.Key);
                if (buffCfg == null)
                {
                    continue;
                }
                Map<int, EffectCfgDataHelper>.Enumerator it = buffCfg.effectsLib.GetEnumerator();
                while (it.MoveNext())
                {
                    // Each effect's count comes from BuffEffectCacheCfgHelper by effect name, not
                    // from how often the effect appears.
                    preparingBuffEffects[it.Current.Value.data.name_] = BuffEffectCacheCfgHelper.Instance.Get(it.Current.Value.data.name_);
                }
                CountBuffEffectsCache(buffCfg.data.used_buffs_);
            }
        }

        void CountBuffEffectsCache(Map<sbyte, ItemDataBase> learnedTalents)
        {
            Map<sbyte, ItemDataBase>.Enumerator iter = learnedTalents.GetEnumerator();
            while (iter.MoveNext())
            {
                // Resolves each talent item's class id to a talent config, and that to a buff.
                // Talents or buffs with no config are skipped.
                TalentCfgData talentCfg = TalentCfgHelper.Instance.Get(iter.Current.Value.class_id_);
                if (talentCfg == null)
                {
                    continue;
                }
                BuffCfgDataHelper buffCfg = BuffCfgHelper.Instance.Get(talentCfg.buff_id_);
                if (buffCfg == null)
                {
                    continue;
                }
                // The nested buffs go through the map overload, which marks each one in
                // cachedBuffs. The talent's own buff is not marked, so a later talent with the
                // same buff is counted again with the same result.
                CountBuffEffectsCache(buffCfg.data.used_buffs_);
                Map<int, EffectCfgDataHelper>.Enumerator it = buffCfg.effectsLib.GetEnumerator();
                while (it.MoveNext())
                {
                    preparingBuffEffects[it.Current.Value.data.name_] = BuffEffectCacheCfgHelper.Instance.Get(it.Current.Value.data.name_);
                }
            }
        }

        protected void CountSkillEffects(Creature creature, short orgID, AiCfgDataHelper aiCfg, List<int> skillList)
        {


            // Reuses the original id's set across calls, so an NPC sharing its original id with an
            // earlier one adds no duplicate counts.
            Map<int, int> addedEffects = null;
            if (!npcAddedEffects.TryGetValue(orgID, out addedEffects))
            {
                addedEffects = new Map<int, int>();
                npcAddedEffects[orgID] = addedEffects;
            }
            for (int i = 0; i < skillList.Count; i++)
            {
                int skillID = skillList[i];
                CountOneSkillEffects(creature, skillID, addedEffects);
            }


            // AI effects are counted after the listed skills, through the same per-original-id
            // set.
            if (aiCfg != null)
            {
                CountAiEffectCache(creature, aiCfg, addedEffects);
            }
        }
        private void CountAiEffectCache(Creature creature, AiCfgDataHelper aiCfg, Map<int, int> addedEffects)
        {
            // Same camp-based limits as CountOneSkillEffects. For a creature outside the real
            // local player's camp, the hit and hit-sound counts drop to at most 1 and the
            // per-effect cap drops from 100 to 20.
            int currHitCount = hurtEffectCount;
            int currHitSoundCount = hurtSoundEffectCount;
            int currMaxCacheCount = 100;
            if (creature.CreatureData.camp_ != GetRealLocalPlayer().FullPlayerData.camp_)
            {
                currHitCount = currHitCount > 1 ? 1 : currHitCount;
                currHitSoundCount = currHitSoundCount > 1 ? 1 : currHitSoundCount;
                currMaxCacheCount = 20;
            }
            CountEffectsCache(aiCfg.data.effect_cache_info_, addedEffects, currHitCount, currHitSoundCount, currMaxCacheCount);
            CountBuffEffectsCache(aiCfg.data.used_buffs_);
            CountClassfiedEffectCache(creature, aiCfg.data.classfied_effects_);
            CombineTargetClassfiedEffectsCache(aiCfg.data.classfied_effects_, targetClassfiedEffects);
            // Each key here is resolved to a concrete skill through the creature's
            // GetClassfiedSkillID, and that skill's effects are counted as well.
            Map<short, short>.Enumerator iter = aiCfg.data.used_skills_upon_res_id_.GetEnumerator();
            while (iter.MoveNext())
            {
                int skillID = creature.GetClassfiedSkillID((int)iter.Current.Key);
                CountOneSkillEffects(creature, skillID, addedEffects);
            }
        }
        public virtual bool IsServantSkillLimited(Servant servant, SkillOpTypes opType)
        {
            // An assisting servant is limited in every operation but SUMMON_MANUAL. A fighting
            // servant is limited only in SUMMON_MANUAL. Any other status is never limited.
            if (servant.CurrServantStatus == ServantStatus.ASSIST)
            {
                if (opType != SkillOpTypes.SUMMON_MANUAL)
                {
                    return true;
                }
            }
            else if (servant.CurrServantStatus == ServantStatus.FIGHT)
            {
                if (opType == SkillOpTypes.SUMMON_MANUAL)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 生成Npc之前，统计需要缓存的特效
        /// </summary>
        protected void CountSkillEffects(Creature creature, Map<int, LearnedSkill> learnedSkills)
        {
            // A fresh set per call, so de-duplication here applies to one creature and is separate
            // from npcAddedEffects.
            Map<int, int> addedEffects = new Map<int, int>();
            Map<int, LearnedSkill>.Enumerator iter = learnedSkills.GetEnumerator();
            while (iter.MoveNext())
            {
                LearnedSkill learnedSkill = iter.Current.Value;

                // Skills the servant may not use in its current status are skipped and add no
                // effects.
                if (creature is Servant && IsServantSkillLimited(creature as Servant, (SkillOpTypes)learnedSkill.op_type_))
                {

                }
                else
                {
                    int skillID = learnedSkill.skill_id_;
                    SkillLearnCfgData skillLearnCfg = SkillLearnCfgHelper.Instance.Get(skillID);
                    if (skillLearnCfg != null)
                    {//部分技能需要通过learnid取档位后再取技能的特效,此处用于cplay
                        skillID = skillLearnCfg.real_play_skill_id_;
                    }
                    CountOneSkillEffects(creature, skillID, addedEffects);
                }
            }
        }

        /// <summary>
        /// 统计某一个技能的特效
        /// </summary>
        protected void CountOneSkillEffects(Creature creature, int skillID, Map<int, int> addedEffects)
        {
            // Worked case for an enemy-camp creature: hurtEffectCount (any value above 1) and
            // hurtSoundEffectCount 3 both become 1, and the cap becomes 20. A creature in the
            // local player's own camp keeps the full counts and a cap of 100.
            int currHitCount = hurtEffectCount;
            int currHitSoundCount = hurtSoundEffectCount;
            int currMaxCacheCount = 100;
            // This dereferences the real local player, so effect counting can only run once that
            // player exists.
            if (creature.CreatureData.camp_ != GetRealLocalPlayer().FullPlayerData.camp_)
            {
                currHitCount = currHitCount > 1 ? 1 : currHitCount;
                currHitSoundCount = currHitSoundCount > 1 ? 1 : currHitSoundCount;
                currMaxCacheCount = 20;
            }
            SkillCfgDataHelper skillCfg = SkillCfgHelper.Instance.Get(skillID);
            // Skill ids with no config, including any id the caller passes without checking, add
            // nothing.
            if (skillCfg == null)
            {
                return;
            }
            CountEffectsCache(skillCfg.data.effect_cache_info_, addedEffects, currHitCount, currHitSoundCount, currMaxCacheCount);
            CountBuffEffectsCache(skillCfg.data.used_buffs_);
            CountClassfiedEffectCache(creature, skillCfg.data.classfied_effects_);
            CombineTargetClassfiedEffectsCache(skillCfg.data.classfied_effects_, targetClassfiedEffects);
        }

        private void CombineTargetClassfiedEffectsCache(Map<int, int> classfiedEffects, Map<int, int> destClassfiedEffects)
        {
            // Only keys are copied, with 1 as a presence mark, so repeated keys merge.
            foreach (var item in classfiedEffects)
            {
                destClassfiedEffects[item.Key] = 1;
            }
        }

        private void CountClassfiedEffectCache(Creature creature, Map<int, int> classfiedEffects)
        {
            Map<int, int>.Enumerator iter = classfiedEffects.GetEnumerator();
            while (iter.MoveNext())
            {
                // Each creature maps a key to its own effect. Keys it cannot resolve are skipped,
                // and a name already present keeps its first count, so counts are not summed
                // across creatures.
                CountedEffectCacheInfo info = creature.GetClassfiedEffect(iter.Current.Key);
                if (info == null)
                {
                    continue;
                }
                if (preparingClassfiedEffects.ContainsKey(info.name_))
                {
                    continue;
                }
                preparingClassfiedEffects.Add(info.name_, info.count_);
            }
        }

        /// <summary>
        /// 统计技能配置中的自身特效和受击特效
        /// </summary>
        private void CountEffectsCache(Map<string, EffectType> effectsCacheInfo, Map<int, int> addedEffects, int hitEffectCount, int hitSoundEffectCount, int effectMaxCacheCount)
        {
            Map<string, EffectType>.Enumerator iter = effectsCacheInfo.GetEnumerator();
            while (iter.MoveNext())
            {
                KeyValuePair<string, EffectType> pair = iter.Current;
                // Effects are keyed by the name's hash, both in addedEffects and in
                // preparingEffects.
                int effectID = pair.Key.GetHashCode();
                // Empty names are ignored. An effect already in the caller's set is counted at
                // most once per set.
                if (pair.Key.Length == 0 || addedEffects.ContainsKey(effectID))
                {
                    continue;
                }
                addedEffects[effectID] = 1;
                // The first type recorded for an effect is kept. Later sightings only add to its
                // count.
                if (!preparingEffects.TryGetValue(effectID, out info))
                {
                    info = new CountedEffectCacheInfo();
                    info.name_ = pair.Key;
                    info.type_ = pair.Value;
                    preparingEffects[effectID] = info;
                }
                // Normal and self-hit effects add one copy, target hit-status effects add
                // hitSoundEffectCount, and hit effects add hitEffectCount. Example: an enemy-camp
                // hit effect adds 1, while the same effect from the local camp adds the full
                // hurtEffectCount.
                switch (pair.Value)
                {
                    case EffectType.EFFECT_TYPE_NORMAL:
                    case EffectType.EFFECT_TYPE_HIT_TATUS://自己的hit特效从cplay播放
                        ++info.count_;
                        break;
                    case EffectType.EFFECT_TYPE_HIT_TARGET_TATUS:
                        info.count_ += hitSoundEffectCount;
                        break;
                    case EffectType.EFFECT_TYPE_HIT_EFFECT:
                        info.count_ += hitEffectCount;
                        break;
                    default:
                        break;
                }
                // The cap is applied after each addition, using the caller's cap. A same-camp
                // total of 130 is cut to 100. An entry cut to 20 by an enemy can grow again toward
                // 100 when a same-camp creature later adds to it.
                if (info.count_ > effectMaxCacheCount)
                {
                    info.count_ = effectMaxCacheCount;
                }
            }
        }

        protected void ResetSkillEffectCountInfo()
        {
            // Runs after the pool has been built from these tallies, so the next load starts its
            // skill, per-original-id and buff counts from empty.
            preparingEffects.Clear();
            npcAddedEffects.Clear();
            preparingBuffEffects.Clear();
        }
        #endregion
        public int RequestAnimation(Creature creature, int resID, RequestAnimationHandler handler)
        {
            // Returns how many animation entries apply, passing each path to handler when one is
            // given. Players always get 0 here, and a resource with no animation list gives 0.
            if (creature is Player)
            {
                return 0;
            }
            List<AniResCfgData> aniList = AniResCfgHelper.Instance.GetAniList(resID);
            if (aniList == null)
            {
                return 0;
            }
            int count = 0;
            // Non-servants, and servants in any status other than FIGHT or ASSIST, are treated as
            // SERVANT_IS_BOSS.
            CreatureServantStatus servantStatus = CreatureServantStatus.SERVANT_IS_BOSS;
            if (creature is Servant)
            {
                Servant servant = creature as Servant;
                if (servant.CurrServantStatus == ServantStatus.FIGHT)
                {
                    servantStatus = CreatureServantStatus.SERVANT_FIGHTTING;
                }
                else if (servant.CurrServantStatus == ServantStatus.ASSIST)
                {
                    servantStatus = CreatureServantStatus.SERVANT_ASSIST;
                }
            }
            var aniCfg = AniResCfgHelper.Instance;
            for (int i = 0; i < aniList.Count; ++i)
            {
                AniResCfgData aniData = aniList[i];
                // An entry must share at least one bit with the scene's ani_load_type_ mask,
                // otherwise it is not counted.
                if ((aniData.ani_type_ & sceneCfg.data.ani_load_type_) == 0)
                {
                    continue;
                }
                bool isBossAni = (aniData.ani_type_ & aniCfg.boss_ani_type_) != 0;
                bool isFightAni = (aniData.ani_type_ & aniCfg.fight_ani_type_) != 0;
                bool isAssistAni = (aniData.ani_type_ & aniCfg.assist_ani_type_) != 0;
                // Entries tagged boss, fight or assist must carry the tag that matches the
                // creature's status, while untagged entries always pass. Example: an entry with
                // both the boss and fight bits is kept for a boss or a fighting servant but
                // skipped for an assisting one.
                if (isBossAni || isFightAni || isAssistAni)
                {
                    if (servantStatus == CreatureServantStatus.SERVANT_IS_BOSS && !isBossAni)
                    {
                        continue;
                    }
                    if (servantStatus == CreatureServantStatus.SERVANT_FIGHTTING && !isFightAni)
                    {
                        continue;
                    }
                    if (servantStatus == CreatureServantStatus.SERVANT_ASSIST && !isAssistAni)
                    {
                        continue;
                    }
                }
                ++count;
                if (handler != null)
                {
                    handler(aniData.ani_path_);
                }
            }
            return count;
        }
        public virtual void OnSceneLoaded()
        {
            // Reached from the map-loaded event set up in Initialize. The scene's buff effects are
            // counted before NPCs are created, so the creation handler adds to that tally.
            sceneStage = SceneStageTypes.PREPAREOBJ;
            #region 专用于技能特效的资源提前缓存计数
            //-->注意：场景和角色的特效资源是来自两个不同的加载原头的,其加载时机是：无论角色特效资源还是场景特效资源，哪个先于对应的实例加载完成都需要提前缓存，将资源存入资源池
            CountBuffEffectsCache();
            OnSceneNpcCreate();//BattleScene需要重写此函数
            #endregion
        }

        protected virtual void OnSceneNpcCreate()
        {
            // The local map shadows the npcs field. Each created NPC is queued as a preparing
            // object, which also hooks its die events and records its batch and trap index.
            npcGenerator.Init(sceneCfg.GetNpcSpawns());
            Map<long, Npc> npcs = npcGenerator.CreateAll(new PrepareSkillEffectsHandler(CountSkillEffects));

            npcs.Begin();
            while (npcs.Next())
            {
                AddPreparingOjbect(npcs.Value);
            }
        }

        public virtual void OnObjLoaded()
        {
            // Runs once the preparing list empties and the active servant is ready. It adds
            // servant effects, resolves the classified keys per creature, then merges skill, buff
            // and classified tallies plus the boss death effect into one request per effect name
            // before rebuilding the pool.
            sceneStage = SceneStageTypes.PREPAREEFFECT;
            #region 专用于技能特效的缓存资源加载
            Map<string, EngineCommon.Components.PoolEffectInfo> effectCacheInfo = new Map<string, EngineCommon.Components.PoolEffectInfo>();
            // Shared by one servant's spawn, switch and summon skills, then cleared before that
            // servant's AI pass. Its learned skills use their own fresh set.
            Map<int, int> addedEffectNames = new Map<int, int>();
            Map<long, Servant>.Enumerator iterServants = servants.GetEnumerator();
            while (iterServants.MoveNext())
            {
                Servant servantData = iterServants.Current.Value;
                CountSkillEffects(servantData, servantData.ServantData.learned_skills_);
                // Spawn and switch skills are counted only for a fighting servant. The summon
                // skill is counted for every servant.
                if (servantData.CurrServantStatus == ServantStatus.FIGHT)
                {
                    CountOneSkillEffects(servantData, servantData.RoleData.spawn_skill_id_, addedEffectNames);
                    CountOneSkillEffects(servantData, servantData.RoleData.switch_skill_id_, addedEffectNames);
                }
                CountOneSkillEffects(servantData, servantData.RoleData.summon_skill_id_, addedEffectNames);
                CountBuffEffectsCache(servantData.ServantData.learned_talents_);
                addedEffectNames.Clear();
                AiCfgDataHelper aiCfg = AiCfgHelper.Instance.Get(servantData.CreatureData.ai_id_);
                if (aiCfg != null)
                {
                    CountAiEffectCache(servantData, aiCfg, addedEffectNames);
                }
            }

            //统计带标GUID的buff特效
            ForEachCreatureEx(delegate (Creature creature, object[] args)
            {
                // Through ForEachCreatureEx this walks staged readyNpcs plus players and servants,
                // resolving the shared key set to each creature's own classified effects.
                CountClassfiedEffectCache(creature, targetClassfiedEffects);
            });

            // Subscribed before Build so the completion callback is in place when the pool
            // finishes. OnEffectsLoaded unsubscribes itself.
            EffectPoolManager.Instance.CompletedEvent += OnEffectsLoaded;

            preparingEffects.Begin();
            while (preparingEffects.Next())
            {
                info = preparingEffects.Value;
                // An entry whose type matched no case in CountEffectsCache still has a count of 0
                // and is left out of the pool.
                if (info.count_ == 0)
                {
                    continue;
                }
                // Hit-status entries are set to exactly 3 whatever their tally, and every other
                // entry gets a floor of 3. An effect counted once is pooled with 3 copies, while a
                // tally of 40 stays 40.
                if (info.type_ == EffectType.EFFECT_TYPE_HIT_TARGET_TATUS || info.type_ == EffectType.EFFECT_TYPE_HIT_TATUS)
                {
                    info.count_ = 3;
                }
                if (info.count_ < 3)
                {
                    info.count_ = 3;
                }
                effectCacheInfo.Add(info.name_, new EngineCommon.Components.PoolEffectInfo(info.count_, EngineCommon.Basis.PoolGrowMode.Multiple));
            }
            EngineCommon.Components.PoolEffectInfo cc = default(EngineCommon.Components.PoolEffectInfo);
            preparingBuffEffects.Begin();
            while (preparingBuffEffects.Next())
            {
                // Buff counts add to any skill count already requested for the same name, and the
                // updated value is written back into the map. Example: 3 from skills plus 2 from
                // buffs requests 5.
                if (!effectCacheInfo.TryGetValue(preparingBuffEffects.Key, out cc))
                {
                    effectCacheInfo.Add(preparingBuffEffects.Key, new EngineCommon.Components.PoolEffectInfo(preparingBuffEffects.Value, EngineCommon.Basis.PoolGrowMode.Multiple));
                }
                else
                {
                    cc.count += preparingBuffEffects.Value;
                    effectCacheInfo[preparingBuffEffects.Key] = cc;
                }
            }
            preparingClassfiedEffects.Begin();
            while (preparingClassfiedEffects.Next())
            {
                // Classified effects merge the same way, adding to whatever skill and buff
                // requests already exist for the name.
                if (!effectCacheInfo.TryGetValue(preparingClassfiedEffects.Key, out cc))
                {
                    effectCacheInfo.Add(preparingClassfiedEffects.Key, new EngineCommon.Components.PoolEffectInfo(preparingClassfiedEffects.Value, EngineCommon.Basis.PoolGrowMode.Multiple));
                }
                else
                {
                    cc.count += preparingClassfiedEffects.Value;
                    effectCacheInfo[preparingClassfiedEffects.Key] = cc;
                }
            }
            //缓存bossdie特效
            if (GlobalConstCfgHelper.Instance.boss_die_effect_.Length > 0)
            {
                // The boss death effect adds 2 copies to an existing request, or is requested with
                // 2 when no other source named it.
                if (!effectCacheInfo.TryGetValue(GlobalConstCfgHelper.Instance.boss_die_effect_, out cc))
                {
                    effectCacheInfo.Add(GlobalConstCfgHelper.Instance.boss_die_effect_, new EngineCommon.Components.PoolEffectInfo(2, EngineCommon.Basis.PoolGrowMode.Multiple));
                }
                else
                {
                    cc.count += 2;
                    effectCacheInfo[GlobalConstCfgHelper.Instance.boss_die_effect_] = cc;
                }
            }
            // ReAdd hands back the entries it could not add. They are only logged, and loading
            // carries on without them.
            Map<string, EngineCommon.Components.PoolEffectInfo> invalids = EffectPoolManager.Instance.ReAdd(effectCacheInfo);
            if (invalids != null)
            {
                invalids.Begin();
                while (invalids.Next())
                {
                    DebugHelper.LogWarning("正在向特效池添加无效特效:" + invalids.Key);
                }
            }
            // Cleared here so the next load expands every buff again.
            cachedBuffs.Clear();
            //通知下game input里边应当缓存的特效
            IOManager.InputHandler.OnSceneLoadEffects();
            // Starts the pool load, which raises CompletedEvent and leads to OnEffectsLoaded.
            EffectPoolManager.Instance.Build();

            #endregion
        }
        public virtual void OnEffectsLoaded()
        {
            #region 专用于技能特效的资源提前加载LoadComplete事件回调
            // Unsubscribes first, so later pool builds do not call back into this scene.
            EffectPoolManager.Instance.CompletedEvent -= OnEffectsLoaded;
            ResetSkillEffectCountInfo();

            #endregion
            // Dereferences the active servant, so one must exist by now. UpdatePrepare only calls
            // OnObjLoaded once a ready servant is present.
            LocalServant localServant = GetActivedServant();
            localServant.CorrectPos();
            localServant.Show(true);
            if (Camera.main != null)
            {
                ThirdPersonCamera thirdPersonCam = Camera.main.GetComponent<ThirdPersonCamera>();
                if (thirdPersonCam != null)
                {
                    thirdPersonCam.LookAtTarget = localServant.Transform;
                    // Zoom, pitch and yaw come from the config only when the scene enables camera
                    // control. Otherwise the camera just retargets to the servant and keeps its
                    // angles.
                    if (sceneCfg != null && sceneCfg.data.camera_control_enable_)
                    {
                        thirdPersonCam.ZoomValue = (float)sceneCfg.data.zoom_value_;
                        thirdPersonCam.PitchAngle = (float)sceneCfg.data.pitch_angle_;
                        thirdPersonCam.DirectionProxy = null;
                        thirdPersonCam.YawAngle = (float)sceneCfg.data.yaw_angle_;
                    }
                }
            }
            //发送加载完成协议
            GameServer.Instance.SendSceneInitComplete(sceneID, World.Instance.RealLocalPlayer.PlayerData.id_);
            //不再此处回调OnStartGame，由服务器回调
        }


        /// <summary>
        /// The server starts a scene that has loaded its objects and effects, once.
        /// </summary>
        public void StartGame()
        {
            // Calls that arrive before effects finish loading, or after play has begun, are
            // ignored, because only PREPAREEFFECT passes this check.
            if (sceneStage == SceneStageTypes.PREPAREEFFECT)
            {
                OnStartGame();
            }
        }

        /// <summary>
        /// 从服务器回调
        /// </summary>
        protected virtual void OnStartGame()
        {
            // Resets startTime for GetElapseTime and resumes the audio paused in Initialize. The
            // loading window stays up while a bulletin board is shown. Any wait overlay is closed.
            sceneStage = SceneStageTypes.GAME;
            startTime = Time.time;
            AudioListener.pause = false;

            AssetManager.UnloadUnusedAssets(true);

            if (!DataProvider.EnvDataMgr.ShowBulletinBoard)
            {
                UIManager.Hide<SceneLoadWindow>();
            }
            ShowWaitRspPanel(false);
            DebugHelper.Log("战斗随机数:" + World.Instance.RealLocalPlayer.GerFightRandomSeed());
        }
        public virtual bool Initialize()
        {
            #region 桥接SDK暂停/自动开始游戏回调Func<>接口
            // The SDK logout callback routes to ReturnLogin for as long as this scene is the one
            // registered.
            if (AppInstance.sdkProxy != null)
            {
                AppInstance.sdkProxy.SetLogoutCallback((retMsg) => { ReturnLogin(); });
            }
            #endregion
            #region 暂停游戏
            // Audio is paused and a zero timeScale is restored to 1 before the map load starts, so
            // objects created during loading run at normal speed.
            AudioListener.pause = true;
            if (Time.timeScale == 0)
            {
                Time.timeScale = 1;
            }
            //第一帧Update之前调用，Time.time、Time.deltaTime都会为0
            #endregion
            #region 阻挡管理器相关
            BlockManager.OpenEvent += OnBlockStateChanged;
            BlockManager.CloseEvent += OnBlockStateChanged;
            #endregion
            // The operation manager, camp layers and SceneObjProvider are set up before the map
            // load begins, because the loaded callbacks create NPCs that rely on them.
            this.localOperationMgr.Listenner = this;
            this.InitObjectCampIndex();
            DataProvider.SceneObjProvider = this;
            this.sceneStage = SceneStageTypes.PREPARESCENE;

            AssetEventHandler onSceneLoaded = null;
            AssetEventHandler onSceneLoading = null;
            // Captured by reference in both delegates. They therefore see the id LoadScene returns
            // even though it is assigned after they subscribe, and they ignore events from other
            // asset loads.
            int handleId = 0;
            onSceneLoaded = delegate (AssetEventArgs args)
            {
                if (args.handleId != handleId) return;
                // Both handlers are removed once the map finishes, so a later scene load does not
                // call this scene again.
                AssetManager.AssetLoadedEvent -= onSceneLoaded;
                AssetManager.AssetLoadingEvent -= onSceneLoading;
                OnSceneLoaded();
            };
            onSceneLoading = delegate (AssetEventArgs args)
            {
                if (args.handleId != handleId) return;
                OnSceneLoading(args.percentage);
            };
            AssetManager.AssetLoadedEvent += onSceneLoaded;
            AssetManager.AssetLoadingEvent += onSceneLoading;
            handleId = AssetManager.LoadScene(sceneCfg.data.map_path_);
            // The post-hide handler is removed in Uninitialize, so it is only active while this
            // scene is live.
            UIManager.WindowPostHideEvent += UIWindowPostHide;
            UIManager.Show<FlyTipsWindow>();
            return true;
        }
        public virtual void OnPrepareUninitialize()
        {
            // From this point Update returns at once, so no object is ticked during teardown.
            sceneStage = SceneStageTypes.UNINITIALIZE;
        }
        public void OnPrevSceneHasPrepareingObjs(List<BaseObject> objs)
        {
            // Objects still loading in the previous scene are moved here and flagged for removal.
            // UpdatePrepare destroys each one when its load completes instead of bringing it into
            // this scene.
            for (int i = 0; i < objs.Count; ++i)
            {
                BaseObject obj = objs[i];
                obj.CurrScene = this;
                obj.CurrObjectResController = this;
                obj.RemoveFlag = true;
                preparingObjects.Add(obj);
            }
        }

        /// <summary>
        /// 卸载场景
        /// </summary>
        public virtual bool Uninitialize(PrevScenePrepareingObjsHandler handler, int newSceneID)
        {
            // Queued removals are applied first, so no queued object escapes the teardown below.
            UpdateRemove();

            short newSceneNo = SceneIDPolicy.GetSceneNo(newSceneID);
            SceneCfgDataHelper newScene = SceneCfgHelper.Instance.Get(newSceneNo);

            #region 当前场景的全部对象移除 或 预定场景移动 到预定场景
            players.Begin();
            while (players.Next())
            {
                players.Value.DieEvent -= this.OnCreatureDie;
                players.Value.DieTimeOutEvent -= this.OnCreatureDieTimeOut;
                // The local player survives scene changes and is only unsubscribed. Every other
                // player is destroyed, and the map is cleared either way.
                if (players.Value is LocalPlayer)
                {
                    continue;
                }
                players.Value.Destroy();
            }
            players.Clear();

            servants.Begin();
            while (servants.Next())
            {
                servants.Value.DieEvent -= this.OnCreatureDie;
                servants.Value.DieTimeOutEvent -= this.OnCreatureDieTimeOut;
                servants.Value.Destroy();
            }
            servants.Clear();

            readyNpcs.Begin();
            while (readyNpcs.Next())
            {
                readyNpcs.Value.DieEvent -= OnCreatureDie;
                readyNpcs.Value.DieTimeOutEvent -= OnCreatureDieTimeOut;
                readyNpcs.Value.Destroy();
                // A staged NPC may already be in play. Removing it from funcNpcs, or otherwise
                // from npcs, keeps the loops below from destroying it a second time.
                if (!funcNpcs.Remove(readyNpcs.Value.CreatureData.id_))
                {
                    npcs.Remove(readyNpcs.Value.CreatureData.id_);
                }
            }
            readyNpcs.Clear();

            npcs.Begin();
            while (npcs.Next())
            {
                npcs.Value.DieEvent -= OnCreatureDie;
                npcs.Value.DieTimeOutEvent -= OnCreatureDieTimeOut;
                npcs.Value.Destroy();
            }
            npcs.Clear();
            funcNpcs.Begin();
            while (funcNpcs.Next())
            {
                funcNpcs.Value.DieEvent -= OnCreatureDie;
                funcNpcs.Value.DieTimeOutEvent -= OnCreatureDieTimeOut;
                funcNpcs.Value.Destroy();
            }
            funcNpcs.Clear();

            classNpcIndexes.Clear();
            orgNpcIndexes.Clear();
            campObjsIdxMap.Clear();

            bullets.Begin();
            while (bullets.Next())
            {
                bullets.Value.Destroy();
            }
            bullets.Clear();

            prepareRemoveObjs.Clear();

            creatureInstanceIdxMap.Clear();

            frameAddObjects.Clear();
            readybatchNpcIndexes.Clear();
            orgTrapIndexes.Clear();
            PrefabPoolManager.Instance.ClearUnstable();
            #endregion
            //补充场景退出时应移除场景中的人物HeadTips资源
            HeadTipsManager headTipsMgr = GetHeadTips();
            if (headTipsMgr != null)
            {
                headTipsMgr.CollectHeadTipsAll();
            }
            UIManager.WindowPostHideEvent -= UIWindowPostHide;
            // UI groups are shut down only when either config is missing or the scene type
            // changes. Moving between scenes of the same type keeps the windows open.
            if (sceneCfg == null || newScene == null || sceneCfg.data.type_ != newScene.data.type_)
            {
                UIManager.ShutdownGroup(UIWindowGroup.HUD);
                UIManager.ShutdownGroup(UIWindowGroup.Window);
                UIManager.ShutdownGroup(UIWindowGroup.Popup);
                UIManager.Shutdown<FightGuideWindow>();
                UIManager.Shutdown<OpGuideWindow>();
                UIManager.Shutdown<MissionTalkWindow>();
            }

            #region 阻挡管理器相关
            BlockManager.OpenEvent -= OnBlockStateChanged;
            BlockManager.CloseEvent -= OnBlockStateChanged;
            #endregion
            // With a handler, the still-loading objects are passed to it for the next scene.
            // Without one they are dropped from the list without being destroyed.
            if (handler != null)
            {
                handler(this.preparingObjects);
            }
            else
            {
                this.preparingObjects.Clear();
            }
            return true;
        }
        protected void UpdateRemove()
        {
            // Bullets are removed by ID and creatures by id and type flag. Any other kind is
            // simply dropped from the queue.
            for (int i = 0; i < prepareRemoveObjs.Count; ++i)
            {
                var x = prepareRemoveObjs[i];
                if (x is BulletBase)
                {
                    RemoveBullet(((BulletBase)x).ID);
                }
                else if (x is Creature)
                {
                    RemoveCreature(((GameObj.Creature)x).CreatureData);
                }
            }
            prepareRemoveObjs.Clear();
        }
        protected void UpdatePrepare()
        {
            BaseObject obj = null;
            for (int i = 0; i < preparingObjects.Count; ++i)
            {
                obj = preparingObjects[i];
                // Each preparing object is ticked every frame until it reports IsInitComplete.
                obj.Update();
                if (obj.IsInitComplete)
                {
                    preparingObjects.RemoveAt(i);
                    // The index is stepped back after RemoveAt so the next object, which shifts
                    // into slot i, is not skipped.
                    --i;
                    // Example: with a total of 5 and 2 left, progress is 1 - 2/5 = 0.6.
                    preparingObjectsProgress = 1 - ((float)preparingObjects.Count) / preparingObjectsTotalCount;

                    // Objects flagged for removal while loading are destroyed here instead of
                    // entering the scene. For creatures, their head tips, camp entry and die
                    // handlers are released first.
                    if (obj.RemoveFlag)
                    {
                        //移除相关的headTips
                        if (obj is Creature)
                        {
                            Creature creature = (Creature)obj;
                            HeadTipsManager headTips = GetHeadTips();
                            if (headTips != null)
                            {
                                headTips.CollectHeadTips(creature.Transform.gameObject);
                            }
                            RemoveObjectCampIndex(creature);
                            creature.DieEvent -= this.OnCreatureDie;
                            creature.DieTimeOutEvent -= this.OnCreatureDieTimeOut;
                        }
                        obj.Destroy();
                    }
                }
            }

            // Starts loading any asset requests queued since the last frame.
            if (ObjAssetManager.Instance.HasNewRequest)
            {
                ObjAssetManager.Instance.BeginLoad();
            }

            // Only the PREPAREOBJ stage moves on to effect loading here; once OnObjLoaded sets
            // PREPAREEFFECT, this check fails on later frames, so OnObjLoaded runs once
            // per load.
            if (sceneStage == SceneStageTypes.PREPAREOBJ)//资源加载阶段不同, 比如BattleScene无需等待主角创建
            {
                LocalServant localServant = GetActivedServant();
                if (preparingObjects.Count == 0 && localServant != null && localServant.IsReady())
                {
                    OnObjLoaded();
                }
            }
        }

        protected void UpdateFrameAdd()
        {
            // Only Npc entries are merged. Adding them here, after Update's loop over npcs.Values
            // has finished, keeps that collection unchanged while it is being walked.
            BaseObject x = null;
            for (int i = 0; i < frameAddObjects.Count; ++i)
            {
                x = frameAddObjects[i];
                if (x is Npc)
                {
                    var npc = (Npc)x;
                    npcs[npc.CreatureData.id_] = npc;
                }
            }
            frameAddObjects.Clear();
        }
        /// <summary>
        /// Called every GAME frame for each active functional NPC, after its head-tip refresh.
        /// </summary>
        protected virtual void UpDateFuncNpcTag(FuncNpc npc)//供子类覆盖
        {
        }
        public virtual void Update()
        {
            // Nothing ticks before the map finishes loading or after uninitialize starts. Objects
            // still preparing only advance from PREPAREOBJ onward.
            if (sceneStage == SceneStageTypes.CREARE || sceneStage == SceneStageTypes.PREPARESCENE || sceneStage == SceneStageTypes.UNINITIALIZE)
            {
                return;
            }
            // Preparing objects keep loading even while paused. isPaused only stops the game-stage
            // ticks below.
            UpdatePrepare();
            if (sceneStage >= SceneStageTypes.GAME && !isPaused)
            {
                // A failed session reuse is handled here on the update loop. The relogin starts
                // and this frame's object updates and removals are skipped.
                if (reuseSessionFailed)
                {
                    reuseSessionFailed = false;
                    //执行异步重新登录流程：同SessionReusePolicy.OnLuaMsg中的流程
                    GameServer.Instance.ReLogin();

                    return;
                }

                #region NPC
                var iterNpc = funcNpcs.GetEnumerator();
                while (iterNpc.MoveNext())
                {
                    var x = iterNpc.Current.Value;
                    // Inactive objects are skipped, including ones deactivated by RemoveNpc.
                    if (!x.Active)
                        continue;
                    x.Update();
                    #region headTips-数据刷新
                    if (x.ShowDataDirty)
                    {
                        x.ShowDataDirty = false;
                        // Float division gives the ratio, e.g. hp 45 of 90 gives 0.5. Values
                        // outside [0, 1] are clamped.
                        float hpRatio = ((float)x.NpcData.hp_) / x.NpcData.max_hp_;
                        if (hpRatio > 1f)
                        {
                            hpRatio = 1;
                        }
                        else if (hpRatio < 0)
                        {
                            hpRatio = 0;
                        }

                        var headTipsMgr = GetHeadTips();
                        if (headTipsMgr != null)
                        {
                            headTipsMgr.ChangeHP(x.Transform.gameObject, hpRatio);
                            headTipsMgr.TouchHeadTips(x.Transform.gameObject);
                        }
                    }
                    #endregion
                    UpDateFuncNpcTag(x);
                }
                // Same refresh as for functional NPCs, reading PlayerData.
                foreach (Player player in players.Values)
                {
                    if (!player.Active)
                        continue;
                    player.Update();
                    #region headTips-数据刷新
                    if (player.ShowDataDirty)
                    {
                        player.ShowDataDirty = false;
                        float hpRatio = ((float)player.PlayerData.hp_) / player.PlayerData.max_hp_;
                        if (hpRatio > 1f)
                        {
                            hpRatio = 1;
                        }
                        else if (hpRatio < 0f)
                        {
                            hpRatio = 0;
                        }

                        var headTipsMgr = GetHeadTips();
                        if (headTipsMgr != null)
                        {
                            headTipsMgr.ChangeHP(player.Transform.gameObject, hpRatio);
                            headTipsMgr.TouchHeadTips(player.Transform.gameObject);
                        }
                    }
                    #endregion
                }
                foreach (Servant servant in servants.Values)
                {
                    if (servant.Active == false) //不能update未激活的对象，在之前的逻辑中如果目标是正在死亡的对象会产生空指针crash
                        continue;
                    servant.Update();
                    #region headTips-数据刷新
                    if (servant.ShowDataDirty)
                    {
                        servant.ShowDataDirty = false;
                        float hpRatio = ((float)servant.CreatureData.hp_) / servant.CreatureData.max_hp_;
                        if (hpRatio > 1f)
                        {
                            hpRatio = 1;
                        }
                        else if (hpRatio < 0)
                        {
                            hpRatio = 0;
                        }

                        var headTipsMgr = GetHeadTips();
                        if (headTipsMgr != null)
                        {
                            headTipsMgr.ChangeHP(servant.Transform.gameObject, hpRatio);
                            headTipsMgr.TouchHeadTips(servant.Transform.gameObject);
                        }
                    }
                    #endregion
                }
                // Regular NPCs. Ones added during this frame wait in frameAddObjects until
                // UpdateFrameAdd below.
                foreach (GameObj.Npc x in npcs.Values)
                {
                    if (!x.Active)
                        continue;
                    x.Update();
                    #region headTips-数据刷新
                    if (x.ShowDataDirty)
                    {
                        x.ShowDataDirty = false;
                        float hpRatio = ((float)x.NpcData.hp_) / x.NpcData.max_hp_;
                        if (hpRatio > 1f)
                        {
                            hpRatio = 1;
                        }
                        else if (hpRatio < 0)
                        {
                            hpRatio = 0;
                        }

                        var headTipsMgr = GetHeadTips();
                        if (headTipsMgr != null)
                        {
                            headTipsMgr.ChangeHP(x.Transform.gameObject, hpRatio);

                            headTipsMgr.TouchHeadTips(x.Transform.gameObject);
                        }
                    }
                    #endregion
                }
                // Inactive bullets are skipped.
                foreach (BulletBase bullet in bullets.Values)
                {
                    if (!bullet.Active)
                        continue;
                    bullet.Update();
                }

                // Local operations are processed after every object has updated this frame, then
                // newly added NPCs are merged.
                localOperationMgr.Update();
                UpdateFrameAdd();
                #endregion
            }
            // Queued removals apply at the end of every frame from PREPAREOBJ on, paused or not.
            UpdateRemove();
        }

        #region death

        public virtual void BuffOnPassiveShowCharacter(Creature creature, Creature other, ClientBuffData buff)
        {

        }
        public virtual void AttrChangeShowCharacter(Vector3 pos, sbyte type, bool increase)//type==0表示气血 1怒气  2生气
        {

        }
        public virtual void OnPickNpc(Npc npc, Creature picker)
        {
        }
        public virtual void OnPickFuncNpc(FuncNpc npc, Creature picker)
        {
            #region 执行Talk脚本
            // A missing talk script ends the pick with no effect.
            var talkData = TalkCfgHelper.Instance.Get(npc.FuncNpcData.talk_script_id_);
            if (talkData == null) return;


            // Script events run first. The talk window opens only when the script has dialogue
            // boxes, keyed by the NPC's class id from NpcIDPolicy.GetClassID.
            if (null != talkData.events) talkData.events.Execute(new EventParams());
            if (talkData.boxesHelper.Count != 0)
            {
                var orgID = NpcIDPolicy.GetClassID(npc.NpcData.id_);
                UIManager.Show<NPCTalkWindow>(new NPCTalkWindowData(orgID, npc.FuncNpcData.talk_script_id_, 0));

            }
            #endregion
        }
        #endregion
        #region 技能
        /// <summary>
        /// 游戏提示技能开始播放
        /// </summary>
        /// <param name="creature">技能释放者</param>
        /// <param name="cfgData">技能配置数据</param>
        /// <param name="levelData">技能档位配置数据</param>
        public virtual void OnSkillStart(Creature creature, SkillCfgDataHelper cfgData, int skillLevel, int skillLearnID,
            SkillLevelDataHelper levelData, Vector3 targetPos, bool ignoreEndStage)
        {
        }

        public virtual void OnSkillOver(Creature creature, SkillCfgDataHelper cfgData)
        {
        }
        public virtual void OnSkillHit(Creature creature, SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, SkillLevelDataHelper levelData,
			 Creature target, EventDataList eventDataLst)
        {
        }

        public virtual void OnSkillStageChange(Creature creature, SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, EventDataList eventDataLst)
        {
        }

        public virtual void OnSkillStorePowerBegin(Creature creature, double duration)
        {
        }

        public virtual void OnSkillStorePowerLevel(Creature creature, int level)
        {
        }

        public virtual void OnSkillStorePowerEnd(Creature creature)
        {
        }

        public virtual void OnSummonServant(Creature creature, long guid, Vector3 targetPos)
        {

        }
        public virtual void OnPlayUltSkill(Creature creature)
        {
            DebugHelper.Log("OnPlayUltSkill, Time:" + Time.time);
        }
        public virtual void OnOpenSkillOp(int skillID, sbyte opType, short trainSceneNo)
        {

        }

        public virtual void OnOpenGameFunction(GameFunctionTypes functionType)
        {
        }
        public virtual void OnAngerValChange(Creature creature, int totalAngerVal, double duration)
        {
            DebugHelper.Log("OnAngerValChange");
        }
        #endregion
        #region 场景角色接口
        #region IScen.ChangeScene
        public virtual void ChangeScene(short sceneNo)
        {
            // The base scene refuses scene changes by throwing. A scene that allows changing must
            // override both overloads.
            throw new Exception("安全区以外的场景不允许执行切换场景");

        }
        public virtual void ChangeScene(short sceneNo, int x, int y, double dir)
        {
            //默认客户端不处理传送
            throw new Exception("安全区以外的场景不允许执行切换场景");

        }
        #endregion
        public bool GetTransportPos(short sceneNo, ref Vector3 pos)
        {
            Coodinate2D tempPos;
            // Returns false and leaves pos unchanged when this scene has no transport to sceneNo.
            // Otherwise the 2D config point is converted to 3D and passed through PickTerrainPos.
            if (!sceneCfg.data.transports_.TryGetValue(sceneNo, out tempPos))
            {
                return false;
            }
            pos = DefsHelper.Coodinate2DHelper.GetVector3(tempPos);
            BaseObject.PickTerrainPos(pos, ref pos);
            return true;
        }

        /// <summary>
        /// 获取指定场景的有向图
        /// </summary>
        /// <param name="sceneNo">目标场景的No</param>
        /// <returns></returns>
        public List<short> GetDestSceneWay(short sceneNo)
        {
            return sceneCfg.GetDestSceneWay(sceneNo);
        }

        /// <summary>
        /// Returns 0 when the trap index is unknown, after logging it.
        /// </summary>
        public short GetTrapOrgID(short index)
        {
            short orgID = 0;
            if (orgTrapIndexes.TryGetValue(index, out orgID))
            {
                return orgID;
            }
            DebugHelper.Log("陷阱未找到:" + index.ToString());
            return orgID;
        }
        #endregion
        #region 对象缓存操作
        public virtual void AddPreparingOjbect(BaseObject obj)
        {
            // The object is bound to this scene and resource controller before it starts loading.
            obj.CurrScene = this;
            obj.CurrObjectResController = this;
            this.preparingObjects.Add(obj);
            // The total follows the list size at each add, so objects added mid-load raise the
            // denominator and progress is measured against the new total.
            this.preparingObjectsTotalCount = this.preparingObjects.Count;
            if (obj is Trap)
            {
                Trap trap = (Trap)obj;
                // Traps are indexed from config index to original id, for GetTrapOrgID.
                orgTrapIndexes[trap.cfg.data.index_] = NpcIDPolicy.GetOrgID(trap.CreatureData.id_);
            }
            if (obj is Npc)
            {
                Npc npc = obj as Npc;
                List<Npc> batchNpcs = null;
                // Every NPC gets a batch entry, and a batch list is created the first time its id
                // is seen.
                if (!readybatchNpcIndexes.TryGetValue(npc.BatchID, out batchNpcs))
                {
                    batchNpcs = new List<Npc>();
                    readybatchNpcIndexes[npc.BatchID] = batchNpcs;
                }
                if (DebugHelper.IsDebugMode)
                {
                    DebugHelper.Log(npc.CreatureData.id_.ToString() + "batch_id:" + npc.BatchID);
                }
                batchNpcs.Add(npc);
            }
            if (obj is Creature)
            {
                var creature = (Creature)obj;
                // Die handlers are attached here once per object. The removal and teardown paths
                // detach them.
                creature.DieEvent += OnCreatureDie;
                creature.DieTimeOutEvent += OnCreatureDieTimeOut;
            }
        }
        #endregion
        #region 场景对象访问
        public void RemoveObject(BaseObject obj)
        {
            // Deferred removal: the flag is set now, but the object stays in its maps until
            // UpdateRemove. Queuing the same object twice is harmless, because the second pass
            // finds nothing left to remove.
            obj.RemoveFlag = true;
            prepareRemoveObjs.Add(obj);
        }
        public void RemoveObject(BaseObjectInfo objInfo)
        {
            // A creature already in play is queued for removal. One still loading is only flagged,
            // so UpdatePrepare destroys it when its load finishes.
            BaseObject x = GetCreature(objInfo);
            if (x != null)
            {
                RemoveObject(x);
                return;
            }
            for (int i = 0; i < this.preparingObjects.Count; ++i)
            {
                BaseObject prepareObj = this.preparingObjects[i];
                if (!(prepareObj is Creature))
                {
                    continue;
                }
                var o = (prepareObj as Creature).CreatureData;
                // A match needs both the id and the type flag. An id found nowhere does nothing.
                if (objInfo.id_ == o.id_ && objInfo.type_flag_ == o.type_flag_)
                {
                    prepareObj.RemoveFlag = true;
                    break;
                }
            }
        }
        public BulletBase GetBullet(int bulletID)
        {
            BulletBase bullet = null;
            this.bullets.TryGetValue(bulletID, out bullet);
            return bullet;
        }

        #region Normal Npc
        /// <summary>
        /// 检查场景中的指定原始ID的怪物是否存在
        /// </summary>
        /// <param name="orgID"></param>
        /// <returns></returns>
        public Npc GetNpcByOrgID(short orgID)
        {
            Npc npc = null;
            orgNpcIndexes.TryGetValue(orgID, out npc);
            return npc;
        }
        /// <summary>
        /// 检查场景中的指定类型的怪物是否存在
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public List<Npc> GetNpcs(short classID)
        {
            // Returns null, not an empty list, for an unseen class. The list also holds dead NPCs.
            List<Npc> npcList = null;
            classNpcIndexes.TryGetValue(classID, out npcList);
            return npcList;
        }
        /// <summary>
        /// Returns the live map itself, so callers see later additions and removals.
        /// </summary>
        public Map<long, Npc> GetNpcs()
        {
            return npcs;
        }
        public int GetNpcCount()
        {
            return GetNpcCount(0);
        }
        public int GetNpcCount(short classID)
        {
            int count = 0;
            // A classID of 0 counts living NPCs in npcs. Any other value counts living class
            // members, which also covers functional NPCs and NPCs added this frame that are not
            // yet in npcs.
            if (classID == 0)
            {
                var npcIter = npcs.GetEnumerator();
                while (npcIter.MoveNext())
                {
                    var x = npcIter.Current.Value;
                    if (x.IsAlive())
                    {
                        ++count;
                    }
                }
                return count;
            }
            List<Npc> npcList = null;
            if (!classNpcIndexes.TryGetValue(classID, out npcList))
            {
                return 0;
            }
            for (int i = 0; i < npcList.Count; ++i)
            {
                var x = npcList[i];
                if (x.IsAlive())
                {
                    ++count;
                }
            }
            return count;
        }


        public int GetBatchNpcCount()
        {
            return GetBatchNpcCount(-1);
        }

        /// <summary>
        /// 获取批次对象个数
        /// </summary>
        /// <param name="batchID">-1 表示所有怪物, 0及以上 按照指定批次</param>
        /// <returns></returns>
        public virtual int GetBatchNpcCount(int batchID)
        {
            // -1 defers to GetNpcCount(0). For a real batch, a member counts only if it is both
            // Active and alive.
            if (batchID == -1)
            {
                return GetNpcCount();
            }

            int count = 0;

            List<Npc> npcList = null;
            if (!readybatchNpcIndexes.TryGetValue(batchID, out npcList))
            {
                return 0;
            }
            if (npcList == null)
            {
                return 0;
            }
            for (int i = 0; i < npcList.Count; ++i)
            {
                var x = npcList[i];
                if (x.Active && x.IsAlive())
                {
                    ++count;
                }
            }

            return count;
        }
        #endregion
        public FuncNpc GetFuncNpc(long id)
        {
            FuncNpc npc = null;
            funcNpcs.TryGetValue(id, out npc);
            return npc;
        }
        public Npc GetNpc(long id)
        {
            Npc npc = null;
            npcs.TryGetValue(id, out npc);
            return npc;
        }
        public Servant GetServant(long guid)
        {
            Servant servantData = null;
            this.servants.TryGetValue(guid, out servantData);
            return servantData;
        }
        public LocalServant GetLocalServant(long guid)
        {
            Servant servantData = null;
            // Returns null when the id belongs to a servant of another kind.
            if (this.servants.TryGetValue(guid, out servantData) && servantData is LocalServant)
            {
                return (LocalServant)servantData;
            }
            return null;
        }
        public OtherServant GetOtherServant(long guid)
        {
            Servant servantData = null;
            if (this.servants.TryGetValue(guid, out servantData) && servantData is OtherServant)
            {
                return (OtherServant)servantData;
            }
            return null;
        }
        public Player GetPlayer(long id)
        {
            Player player = null;
            this.players.TryGetValue(id, out player);
            return player;
        }
        /// <summary>
        /// The base returns null. OnEffectsLoaded, DoNpcHeadtips, OnObjectActive and
        /// DoSummonLocalServant use the result, and UpdatePrepare waits until it is non-null and
        /// ready.
        /// </summary>
        public virtual LocalServant GetActivedServant()
        {
            return null;
        }
        public LocalPlayer GetRealLocalPlayer()
        {
            return World.Instance.RealLocalPlayer;
        }
        public Creature GetCreature(long id, short type)
        {
            // Dispatches on the base type in the flag. Functional NPCs are looked up in funcNpcs
            // and other NPCs in npcs, so an NPC added this frame is not found yet. Other base
            // types give null.
            ObjectTypes objType = (ObjectTypes)BaseTypePolicy.BaseType(type);
            if (objType == ObjectTypes.OBJECT_NPC)
            {
                if (BaseTypePolicy.SubType(type) == (short)NpcSubTypes.FUNCTIONAL_NPC)
                {
                    return GetFuncNpc(id);
                }
                return this.GetNpc(id);
            }
            else if (objType == ObjectTypes.OBJECT_SERVANT)
            {
                return this.GetServant(id);
            }
            else if (objType == ObjectTypes.OBJECT_PLAYER)
            {
                return this.GetPlayer(id);
            }
            return null;
        }
        public Creature GetCreature(BaseObjectInfo data)
        {
            // Same dispatch as the id-and-type overload. Null input gives null.
            if (data == null)
            {
                return null;
            }

            ObjectTypes objType = (ObjectTypes)BaseTypePolicy.BaseType(data.type_flag_);
            if (objType == ObjectTypes.OBJECT_NPC)
            {
                if (BaseTypePolicy.SubType(data.type_flag_) == (short)NpcSubTypes.FUNCTIONAL_NPC)
                {
                    return GetFuncNpc(data.id_);
                }
                return this.GetNpc(data.id_);
            }
            else if (objType == ObjectTypes.OBJECT_SERVANT)
            {
                return this.GetServant(data.id_);
            }
            else if (objType == ObjectTypes.OBJECT_PLAYER)
            {
                return this.GetPlayer(data.id_);
            }
            return null;
        }
        public Creature GetCreature(int instanceID)
        {
            Creature creature = null;
            creatureInstanceIdxMap.TryGetValue(instanceID, out creature);
            return creature;
        }
        #endregion

        #region 场景角色添加
        public void AddPlayer(Player player)
        {
            // Anything that is not a LocalPlayer is cast to OtherPlayer.
            if (player is LocalPlayer)
            {
                DoAddPlayer((LocalPlayer)player);
            }
            else
            {
                DoAddPlayer((OtherPlayer)player);
            }
        }

        #region NPC
        public virtual void AddNpc(Npc npc)
        {
            // An NPC with a nonzero original id is staged in readyNpcs. A second NPC for an
            // original id already staged is destroyed. Original id 0 goes straight into play.
            if (!DoAddReadyNpc(npc))
            {
                npc.Destroy();
                return;
            }
        }

        #endregion

        public virtual void AddServant(Servant servant)
        {
            // Servant kinds other than these three are ignored.
            if (servant is OfflineServant)
            {
                DoAddServant((OfflineServant)servant);
            }
            else if (servant is OtherServant)
            {
                DoAddServant((OtherServant)servant);
            }
            else if (servant is LocalServant)
            {
                DoAddServant((LocalServant)servant);
            }
            else
            {

            }
        }

        public void AddBullet(BulletBase bullet)
        {
            DoAddBullet(bullet);
        }

        #endregion


        #region 服务器命令副将出战
        protected virtual bool DoAddServant(OfflineServant servant)
        {
            if (servant == null)
            {
                return false;
            }
            Servant curr = null;
            // A duplicate id is logged as an error and then overwritten.
            if (this.servants.TryGetValue(servant.CreatureData.id_, out curr))
            {
                DebugHelper.LogError("副将已存在" + servant.CreatureData.id_);
            }
            this.servants[servant.CreatureData.id_] = servant;
            this.creatureInstanceIdxMap[servant.GetInstanceID()] = servant;
            BlockManager.Set(servant.Transform.gameObject, BlockManager.CurrentMask());
            return true;
        }
        public virtual void DoSwitchLocalServant(long guid)
        {
            // Switches for the real local player. The base DoSwitchServant does nothing.
            DoSwitchServant(GetRealLocalPlayer(), guid);
        }
        public virtual void DoSwitchServant(Player player, long servantGuid)
        {

        }
        public virtual void DoSummonLocalServant(long guid, Vector3 targetPos)
        {
            // Summons from the active servant. The base DoSummonServant does nothing.
            DoSummonServant(GetActivedServant(), guid, targetPos);
        }
        public virtual void DoSummonServant(Servant servant, long servantGuid, Vector3 targetPos)
        {

        }


        public virtual void CreateLocalPlayerServant(LocalPlayer player)
        {

        }
        public virtual void CreateOtherPlayerServants(OtherPlayer player)
        {

        }

        public virtual void RemoveLocalPlayerServant(LocalPlayer player)
        {

        }
        public virtual void RemoveOtherPlayerServants(OtherPlayer player)
        {

        }
        public virtual void OnSwitchSkillEnd(Creature creature)
        {

        }
        #endregion
        #region 任务位置相关
        public virtual void OnTaskPosTriggered(LocalPlayer player, short taskID, sbyte posNo)
        {
            // Sends only the task id and position number to the server. The player argument is not
            // sent.
            GameServer.Instance.SendRpcCall("TriggerTaskPos", taskID, posNo);
        }
        #endregion
        #region 任务
        public virtual void OnTaskComplete(LocalPlayer player, short taskID)
        {

        }

        #endregion
        #region 公共函数
        public int GetFrameNo()
        {
            return World.Instance.currFrame;
        }
        private void RemoveCreature(int instanceID)
        {
            Creature creature = GetCreature(instanceID);
            if (creature == null)
            {
                return;
            }
            RemoveCreature(creature.CreatureData);
        }
        private void RemoveCreature(long id, short type)
        {
            // Routing mirrors GetCreature. Items and other base types are ignored.
            ObjectTypes objType = (ObjectTypes)BaseTypePolicy.BaseType(type);
            if (objType == ObjectTypes.OBJECT_NPC)
            {
                if (BaseTypePolicy.SubType(type) == (short)NpcSubTypes.FUNCTIONAL_NPC)
                {
                    RemoveFuncNpc(id);
                }
                else
                {
                    RemoveNpc(id);
                }
            }
            else if (objType == ObjectTypes.OBJECT_PLAYER)
            {
                RemovePlayer(id);
            }
            else if (objType == ObjectTypes.OBJECT_SERVANT)
            {
                RemoveServant(id);
            }
        }
        private void RemoveCreature(BaseObjectInfo data)
        {
            RemoveCreature(data.id_, data.type_flag_);
        }
        private void RemoveFuncNpc(long id)
        {
            // Drops the functional NPC from its maps and indexes and stops its effects. The object
            // itself is not destroyed here.
            Npc npc = GetFuncNpc(id);
            if (npc == null)
            {
                return;
            }
            funcNpcs.Remove(id);
            creatureInstanceIdxMap.Remove(npc.GetInstanceID());
            short orgID = NpcIDPolicy.GetOrgID(id);
            if (orgID != 0)
            {
                orgNpcIndexes.Remove(orgID);
            }
            short classID = NpcIDPolicy.GetClassID(id);
            // Uses the class list that DoAddFunctionNpc created for this class.
            classNpcIndexes[classID].Remove(npc);

            RemoveObjectCampIndex(npc);

            npc.Effection.StopAll();
        }
        private void RemoveNpc(long id)
        {
            // Drops the NPC from npcs and every index and stops its effects. The object is not
            // destroyed.
            Npc npc = GetNpc(id);
            if (npc == null)
            {
                return;
            }
            npcs.Remove(id);
            creatureInstanceIdxMap.Remove(npc.GetInstanceID());
            short orgID = NpcIDPolicy.GetOrgID(id);
            if (orgID != 0)
            {
                orgNpcIndexes.Remove(orgID);
            }
            short classID = NpcIDPolicy.GetClassID(id);
            classNpcIndexes[classID].Remove(npc);

            RemoveObjectCampIndex(npc);

            npc.Effection.StopAll();
            // NPCs of an elite type below BOSS are deactivated, so Update and batch counts skip
            // them. Bosses stay Active.
            if (npc.NpcData.elite_type_ < (sbyte)EliteTypes.BOSS)
            {
                npc.Active = false;
            }
        }
        protected virtual void RemovePlayer(long id)
        {
            // Releases head tips, indexes, camp entry and die handlers, then destroys the player.
            Player player = GetPlayer(id);
            if (player == null)
            {
                return;
            }
            players.Remove(id);
            HeadTipsManager headTips = GetHeadTips();
            if (headTips != null)
            {
                headTips.CollectHeadTips(player.Transform.gameObject);
            }
            creatureInstanceIdxMap.Remove(player.GetInstanceID());

            RemoveObjectCampIndex(player);
            player.DieEvent -= this.OnCreatureDie;
            player.DieTimeOutEvent -= this.OnCreatureDieTimeOut;
            player.Destroy();
        }
        protected UserInterface.Common.HeadTipsManager GetHeadTips()
        {
            // A SafeScene reads SafeHUDWindow's manager, and every other scene reads
            // UnsafeHUDWindow's. The result is null when that window is absent, and callers then
            // skip head-tip work.
            if (this is SafeScene)
            {//安全区的头部tips通过SafeHUDWindow管理
                var safeHUDWindow = UIManager.Window<UserInterface.Windows.SafeHUDWindow>();
                if (safeHUDWindow != null)
                {
                    return safeHUDWindow.HeadTips;
                }
            }
            else
            {//非安全区的头部tips通过UnsafeHUDWindow管理
                var unsafeHUDWindow = UIManager.Window<UserInterface.Windows.UnsafeHUDWindow>();
                if (unsafeHUDWindow != null)
                {
                    return unsafeHUDWindow.HeadTips;
                }
            }
            return null;
        }
        private void RemoveBullet(int bulletID)
        {
            // Leaves the camp index, then the bullet map, then destroys the bullet.
            BulletBase bullet = GetBullet(bulletID);
            if (bullet == null)
            {
                return;
            }
            RemoveObjectCampIndex(bullet);
            bullets.Remove(bulletID);
            bullet.Destroy();
        }
        protected void RemoveServant(long id)
        {
            // Same release order as RemovePlayer: maps, head tips, instance index, camp index, die
            // handlers, then Destroy.
            Servant servant = this.GetServant(id);
            if (servant == null)
            {
                return;
            }
            servants.Remove(id);
            HeadTipsManager headTips = GetHeadTips();
            if (headTips != null)
            {
                headTips.CollectHeadTips(servant.Transform.gameObject);
            }
            creatureInstanceIdxMap.Remove(servant.GetInstanceID());

            RemoveObjectCampIndex(servant);
            servant.DieEvent -= this.OnCreatureDie;
            servant.DieTimeOutEvent -= this.OnCreatureDieTimeOut;
            servant.Destroy();
        }
        public float GetElapseTime()
        {
            // Before OnStartGame this measures from construction, because startTime is first set
            // when the scene object is created.
            return Time.time - startTime;
        }
        protected virtual bool DoAddPlayer(OtherPlayer player)
        {
            if (player == null)
            {
                return false;
            }
            // A duplicate id silently replaces the old entry. The player is indexed, given its
            // camp layer and the current block mask, then activated.
            this.players[player.CreatureData.id_] = player;
            this.creatureInstanceIdxMap[player.GetInstanceID()] = player;

            SetObjectCampIndex(player);
            BlockManager.Set(player.Transform.gameObject, BlockManager.CurrentMask());

            player.Active = true;

            return true;
        }
        protected virtual bool DoAddPlayer(LocalPlayer player)
        {
            if (player == null)
            {
                return false;
            }
            // Same steps as the OtherPlayer overload.
            this.players[player.CreatureData.id_] = player;
            this.creatureInstanceIdxMap[player.GetInstanceID()] = player;

            SetObjectCampIndex(player);
            BlockManager.Set(player.Transform.gameObject, BlockManager.CurrentMask());
            player.Active = true;

            return true;
        }
        protected virtual bool DoAddServant(OtherServant servant)
        {
            if (servant == null)
            {
                return false;
            }
            Servant curr = null;
            // A duplicate id is logged as an error and then overwritten.
            if (this.servants.TryGetValue(servant.CreatureData.id_, out curr))
            {
                DebugHelper.LogError("副将已存在" + servant.CreatureData.id_);
            }
            this.servants[servant.CreatureData.id_] = servant;
            this.creatureInstanceIdxMap[servant.GetInstanceID()] = servant;

            BlockManager.Set(servant.Transform.gameObject, BlockManager.CurrentMask());

            return true;
        }
        protected virtual bool DoAddServant(LocalServant servant)
        {
            if (servant == null)
            {
                return false;
            }
            Servant curr = null;
            // A duplicate id is logged as an error and then overwritten.
            if (this.servants.TryGetValue(servant.CreatureData.id_, out curr))
            {
                DebugHelper.LogError("副将已存在" + servant.CreatureData.id_);
            }
            this.servants[servant.CreatureData.id_] = servant;
            this.creatureInstanceIdxMap[servant.GetInstanceID()] = servant;

            // Unlike the other servant adds, the local servant is registered with the operation
            // manager below.
            BlockManager.Set(servant.Transform.gameObject, BlockManager.CurrentMask());

            //监听副将的属性，技能，移动等变化记录
            this.RegToLocalOperationListenner(servant);

            return true;
        }




        protected virtual bool DoAddReadyNpc(Npc npc)
        {
            if (npc == null)
            {
                return false;
            }

            // Returns false for null input or for an original id already staged, and AddNpc then
            // destroys the NPC. Original id 0 skips staging: functional NPCs go to funcNpcs, and
            // others wait in frameAddObjects.
            short orgID = NpcIDPolicy.GetOrgID(npc.CreatureData.id_);
            //针对是否创建原始ID怪物，为这种怪物准备数据
            if (orgID == 0)
            {
                if (npc is FuncNpc)
                {
                    return DoAddFunctionNpc((FuncNpc)npc);
                }
                return DoAddNpc(npc);
            }
            if (readyNpcs.ContainsKey(orgID))
            {
                return false;
            }
            readyNpcs[orgID] = npc;
            return true;
        }
        protected virtual bool DoAddFunctionNpc(FuncNpc npc)
        {
            if (npc == null)
            {
                return false;
            }
            // Functional NPCs enter funcNpcs at once and receive no camp index or layer.
            npc.CreatureData.fight_random_seed_ = NpcFightRandomSeed;

            long id = npc.CreatureData.id_;
            // A duplicate id logs a warning and the entry is overwritten.
            if (funcNpcs.ContainsKey(id))
            {
                DebugHelper.LogWarning("场景中存在相同ID的NPC, 将被覆盖!");
            }
            funcNpcs[id] = npc;
            this.creatureInstanceIdxMap[npc.GetInstanceID()] = npc;

            short orgID = NpcIDPolicy.GetOrgID(id);
            if (orgID != 0)
            {
                this.orgNpcIndexes[orgID] = npc;
            }
            short classID = NpcIDPolicy.GetClassID(id);
            List<Npc> classList = GetNpcs(classID);
            if (classList == null)
            {
                classList = new List<Npc>();
                classNpcIndexes[classID] = classList;
            }
            classList.Add(npc);


            npc.Active = true;
            BlockManager.Set(npc.Transform.gameObject, BlockManager.CurrentMask());
            //监听怪物的属性，技能，移动等变化记录
            this.RegToLocalOperationListenner(npc);
            return true;
        }
        protected virtual bool DoAddNpc(Npc npc)
        {
            if (npc == null)
            {
                return false;
            }
            npc.CreatureData.fight_random_seed_ = NpcFightRandomSeed;

            long id = npc.CreatureData.id_;
            // A duplicate id logs a warning. The npcs entry is replaced later, in UpdateFrameAdd.
            if (npcs.ContainsKey(id))
            {
                DebugHelper.LogWarning("场景中存在相同ID的NPC, 将被覆盖!");
            }
            // Indexed by instance id, original id and class right away, but npcs only gains the
            // NPC in UpdateFrameAdd, so GetNpc and GetCreature miss it until then.
            frameAddObjects.Add(npc);
            this.creatureInstanceIdxMap[npc.GetInstanceID()] = npc;

            short orgID = NpcIDPolicy.GetOrgID(id);
            if (orgID != 0)
            {
                this.orgNpcIndexes[orgID] = npc;
            }
            short classID = NpcIDPolicy.GetClassID(id);
            List<Npc> classList = GetNpcs(classID);
            if (classList == null)
            {
                classList = new List<Npc>();
                classNpcIndexes[classID] = classList;
            }
            classList.Add(npc);

            SetObjectCampIndex(npc);

            npc.Active = true;
            BlockManager.Set(npc.Transform.gameObject, BlockManager.CurrentMask());
            //监听怪物的属性，技能，移动等变化记录
            this.RegToLocalOperationListenner(npc);
            return true;
        }
        protected void DoNpcHeadtips(Npc npc, HeadTipsManager headTips)
        {
            // Monsters hostile to the active servant: general ones get an unnamed normal HP bar,
            // ELITE and ELITE_I a named normal bar, and anything else a named boss bar with a
            // quality-coloured name. Hostile monsters with no class config get nothing.
            if (npc is Monster)
            {
                if (GetActivedServant().IsEnemy(npc))
                {
                    short classID = NpcIDPolicy.GetClassID(npc.CreatureData.id_);
                    NpcClassData npcClass = NpcCfgHelper.Instance.Get(classID);
                    if (npcClass != null)
                    {
                        if (((EliteTypes)npcClass.elite_type_) == EliteTypes.GENERAL)
                        {
                            headTips.GenerateHeadTips(npc.Transform.gameObject, (int)HeadTipsContent.NormalHP, false);
                        }
                        else
                        {
                            if ((EliteTypes)npcClass.elite_type_ == EliteTypes.ELITE || (EliteTypes)npcClass.elite_type_ == EliteTypes.ELITE_I)//精英怪
                            {
                                headTips.GenerateHeadTips(npc.Transform.gameObject, (int)(HeadTipsContent.Name | HeadTipsContent.NormalHP), true);
                            }
                            else//Boss
                            {
                                headTips.GenerateHeadTips(npc.Transform.gameObject, (int)(HeadTipsContent.Name | HeadTipsContent.BossHP), true);
                            }
                            headTips.ChangeName(npc.Transform.gameObject, ColorCfgHelper.Instance.GetQualityColor(npcClass.elite_type_) + npc.CreatureData.name_);
                            headTips.TouchHeadTips(npc.Transform.gameObject);
                        }
                    }
                }
                else
                {
                    // Friendly monsters get a named normal HP bar.
                    headTips.GenerateHeadTips(npc.Transform.gameObject, (int)(HeadTipsContent.Name | HeadTipsContent.NormalHP), true);
                    headTips.ChangeName(npc.Transform.gameObject, npc.CreatureData.name_);
                    headTips.TouchHeadTips(npc.Transform.gameObject);
                }
            }
            else
            {
                // NPCs that are not monsters show only a name.
                headTips.GenerateHeadTips(npc.Transform.gameObject, (int)HeadTipsContent.Name, true);
                headTips.ChangeName(npc.Transform.gameObject, npc.CreatureData.name_);
                headTips.TouchHeadTips(npc.Transform.gameObject);
            }
        }
        protected void DoAddBullet(BulletBase bulletBase)
        {
            // Bullets are keyed by ID, so a reused ID replaces the old entry. Like creatures, they
            // get the block mask and a camp layer.
            this.bullets[bulletBase.ID] = bulletBase;
            BlockManager.Set(bulletBase.Transform.gameObject, BlockManager.CurrentMask());
            SetObjectCampIndex(bulletBase);
        }

        #region 场景角色死亡

        protected virtual void OnLocalServantDie(LocalServant servant, BaseObjectInfo killer)
        {
            // Servants die with a fixed 10 second delay and REQUEST recovery, which
            // OnCreatureDieTimeOut neither removes nor respawns.
            servant.DoDie(killer, 10f, RespawnTypes.DEFAULT, RespawnRecoveryTypes.REQUEST);
        }
        protected virtual void OnOtherServantDie(OtherServant servant, BaseObjectInfo killer)
        {
            servant.DoDie(killer, 10f, RespawnTypes.DEFAULT, RespawnRecoveryTypes.REQUEST);
        }
        protected virtual void OnNpcDie(Npc npc, BaseObjectInfo killer)
        {
            // NPCs use their own RecycleDelay and DEFAULT recovery, which OnCreatureDieTimeOut
            // answers by removing the creature. Head tips are collected at once, and Monster kills
            // are counted by class id.
            npc.DoDie(killer, (float)npc.RecycleDelay, RespawnTypes.DEFAULT, RespawnRecoveryTypes.DEFAULT);
            HeadTipsManager headTips = GetHeadTips();
            if (headTips != null)
            {
                headTips.CollectHeadTips(npc.Transform.gameObject);
            }
            //怪物死亡事件记录
            if (npc is Monster)
            {
                this.eventCounter.KillMonster((ushort)NpcIDPolicy.GetClassID(npc.CreatureData.id_));
            }
        }
        #endregion
        public virtual void OnPlayerLeave(BaseObjectInfo info)
        {
        }
        public virtual void OnServantLeave(BaseObjectInfo info)
        {
        }
        public virtual void OnNpcLeave(BaseObjectInfo info)
        {
        }
        public virtual void OnItemLeave(BaseObjectInfo info)
        {
        }

        public void OnCreatureLeave(BaseObjectInfo info)
        {
            BaseObjectInfo data = GetRealLocalPlayer().CreatureData;

            // The real local player is never removed through this path.
            if (info.id_ == data.id_ && info.type_flag_ == data.type_flag_)
            {
                return;
            }

            // The type-specific hooks run before RemoveObject, while the creature can still be
            // found in the scene's maps.
            ObjectTypes creatureType = (ObjectTypes)BaseTypePolicy.BaseType(info.type_flag_);
            switch (creatureType)
            {
                case ObjectTypes.OBJECT_PLAYER:
                    OnPlayerLeave(info);
                    break;
                case ObjectTypes.OBJECT_SERVANT:
                    OnServantLeave(info);
                    break;
                case ObjectTypes.OBJECT_NPC:
                    OnNpcLeave(info);
                    break;
                case ObjectTypes.OBJECT_ITEM://掉落物品
                    break;
                default:
                    break;
            }
            RemoveObject(info);
        }
        public virtual void OnObjectActive(BaseObject obj, bool isActive)
        {
            // Does nothing without a head-tips manager. Deactivation collects the object's head
            // tips, and activation builds them.
            HeadTipsManager headTips = GetHeadTips();
            if (headTips == null)
            {
                return;
            }
            if (obj is Servant)
            {
                Servant servant = (Servant)obj;
                if (!isActive)
                {
                    headTips.CollectHeadTips(servant.Transform.gameObject);
                }
                else
                {
                    // Servants hostile to the active servant show name and HP. Friendly ones show
                    // only a name.
                    if (GetActivedServant().IsEnemy(servant))
                    {
                        headTips.GenerateHeadTips(servant.Transform.gameObject, (int)(HeadTipsContent.Name | HeadTipsContent.NormalHP), true);
                        headTips.ChangeName(servant.Transform.gameObject, servant.ServantData.name_);
                        headTips.TouchHeadTips(servant.Transform.gameObject);
                    }
                    else
                    {
                        headTips.GenerateHeadTips(servant.Transform.gameObject, (int)HeadTipsContent.Name, true);
                        headTips.ChangeName(servant.Transform.gameObject, servant.ServantData.name_);
                        headTips.TouchHeadTips(servant.Transform.gameObject);
                    }
                }
            }
            else if (obj is Npc)
            {
                if (!isActive)
                {
                    headTips.CollectHeadTips(obj.Transform.gameObject);
                }
                else
                {
                    DoNpcHeadtips((Npc)obj, headTips);
                }
            }
        }
        public virtual void OnCreatureDie(Creature creature, BaseObjectInfo killer)
        {
            // Anything that is neither a LocalServant nor an OtherServant is handled as an Npc.
            if (creature is LocalServant)
            {
                OnLocalServantDie((LocalServant)creature, killer);
            }
            else if (creature is OtherServant)
            {
                OnOtherServantDie((OtherServant)creature, killer);
            }
            else
            {
                OnNpcDie((Npc)creature, killer);
            }
        }
        public virtual void OnCreatureDieTimeOut(Creature creature, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            // DEFAULT removes the creature, REQUEST does nothing, and any other recovery type
            // respawns it in place.
            switch (recoveryType)
            {
                case RespawnRecoveryTypes.DEFAULT:
                    RemoveCreature(creature.CreatureData);
                    break;
                case RespawnRecoveryTypes.REQUEST:
                    break;
                default:
                    this.OnCreatureRespawn(creature, respawnType, recoveryType);
                    break;
            }
        }
        public virtual void OnCreatureRespawn(Creature creature, RespawnTypes respawnType, RespawnRecoveryTypes recoverType)
        {
            creature.DoRespawn(recoverType);
        }
        #endregion


        #region 场景角色创建
        public virtual void CreateNpc(short orgID)
        {
            // Moves a staged NPC into play. An NPC already holding this original id only triggers
            // a warning, and the index is taken over by the new one. The NPC also remains in
            // readyNpcs after this call.
            if (GetNpcByOrgID(orgID) != null)
            {
                DebugHelper.LogWarning("场景中存在相同原始ID的NPC, 将被覆盖!");
            }
            Npc newNpc = null;
            if (!readyNpcs.TryGetValue(orgID, out newNpc))
            {
                DebugHelper.LogWarning("创建Npc失败，ID=" + orgID.ToString());
                return;
            }
            if (newNpc is FuncNpc)
            {
                DoAddFunctionNpc((FuncNpc)newNpc);
            }
            else
            {
                DoAddNpc(newNpc);
            }
            // The stored spawn position and direction are written into the data before ResetData
            // and CorrectPos run.
            newNpc.CreatureData.pos_.Clone(newNpc.pos_);
            newNpc.CreatureData.direction_ = newNpc.direction_;
            newNpc.ResetData();
            newNpc.CorrectPos();
            if (!newNpc.ServerGen && NeedSync(newNpc))
            {
                //各种原因会造成客户端分叉，为了技能的准确性和触发性，所有出生的同时同步给服务器，以便服务器也生成同样的id
                GameServer.Instance.SendRpcCall("MonsterHasBeenAdded", orgID, newNpc.NpcData.id_, newNpc.NpcData.level_);
            }
        }


        /// <summary>
        /// 此接口目前正在剧情服务器生成临时npc时用， 坐标的来源于剧情数据，set npc 接口的坐标来源一般是npcbirthcfg，寻路修正后的坐标
        /// </summary>
        /// <param name="orgID"></param>
        /// <param name="pos"></param>
        /// <param name="direction"></param>
        public virtual void CreateNpc(short orgID, Coodinate2D pos, double direction)
        {
            if (GetNpcByOrgID(orgID) != null)
            {
                DebugHelper.LogWarning("场景中存在相同原始ID的NPC, 将被覆盖!");
            }
            Npc newNpc = null;
            if (!readyNpcs.TryGetValue(orgID, out newNpc))
            {
                DebugHelper.LogWarning("创建Npc失败，ID=" + orgID.ToString());
                return;
            }
            if (newNpc is FuncNpc)
            {
                DoAddFunctionNpc((FuncNpc)newNpc);
            }
            else
            {
                DoAddNpc(newNpc);
            }
            // Same as CreateNpc(orgID), except that position and direction come from the
            // arguments.
            newNpc.CreatureData.pos_.Clone(pos);
            newNpc.CreatureData.direction_ = direction;
            newNpc.ResetData();
            newNpc.CorrectPos();
            if (!newNpc.ServerGen && NeedSync(newNpc))
            {
                //各种原因会造成客户端分叉，为了技能的准确性和触发性，所有出生的同时同步给服务器，以便服务器也生成同样的id
                GameServer.Instance.SendRpcCall("MonsterHasBeenAdded", orgID, newNpc.NpcData.id_, newNpc.NpcData.level_);
            }
        }

        public virtual void CreateNpcByBatch(int batchID)
        {
            // Nothing happens while any member of the batch is active and alive, so a batch is
            // created again only after it is cleared.
            if (GetBatchNpcCount(batchID) != 0)
            {
                return;
            }

            List<Npc> npcList = null;
            if (!readybatchNpcIndexes.TryGetValue(batchID, out npcList))
            {
                return;
            }
            if (npcList == null)
            {
                return;
            }
            for (int i = 0; i < npcList.Count; ++i)
            {
                var x = npcList[i];

                // Members are created through their original id. A member whose original id is 0
                // was never staged, so CreateNpc logs a failure for it.
                short orgID = NpcIDPolicy.GetOrgID(x.CreatureData.id_);
                CreateNpc(orgID);
            }
        }
        #endregion
        #region 场景角色遍历
        public virtual EnemyResult IsEnemy(Creature creature, Creature target)
        {
            // The base scene never decides and always returns UNKNOWN.
            return EnemyResult.UNKNOWN;
        }
        public void ForEachCreature(ForEachCreatureHandler handler, params object[] parameters)
        {
            // Visits NPCs in play, then players, then servants. Functional NPCs and NPCs added
            // this frame are not included.
            ForEachNpc(handler, parameters);
            ForEachPlayer(handler, parameters);
            ForEachServant(handler, parameters);
        }
        public void ForEachCreatureEx(ForEachCreatureHandler handler, params object[] parameters)
        {
            // Same order, but visits staged readyNpcs in place of npcs.
            ForEachReadyNpc(handler, parameters);
            ForEachPlayer(handler, parameters);
            ForEachServant(handler, parameters);
        }
        public void ForEachReadyNpc(ForEachCreatureHandler handler, params object[] parameters)
        {
            var npcIter = this.readyNpcs.GetEnumerator();
            while (npcIter.MoveNext())
            {
                handler(npcIter.Current.Value, parameters);
            }
        }
        public void ForEachNpc(ForEachCreatureHandler handler, params object[] parameters)
        {
            var npcIter = this.npcs.GetEnumerator();
            while (npcIter.MoveNext())
            {
                handler(npcIter.Current.Value, parameters);
            }
        }

        public void ForEachNpcByBatch(int batchID, ForEachCreatureHandler handler, params object[] parameters)
        {
            List<Npc> npcList = null;
            if (!readybatchNpcIndexes.TryGetValue(batchID, out npcList))
            {
                return;
            }
            if (npcList == null)
            {
                return;
            }
            for (int i = 0; i < npcList.Count; ++i)
            {
                var x = npcList[i];
                // Active members are visited whether alive or dead. Inactive ones, such as removed
                // non-boss NPCs, are skipped.
                if (x.Active)
                {
                    handler(x, parameters);
                }
            }
        }
        public void ForEachPlayer(ForEachCreatureHandler handler, params object[] parameters)
        {
            var playerIter = this.players.GetEnumerator();
            while (playerIter.MoveNext())
            {
                handler(playerIter.Current.Value, parameters);
            }
        }
        public void ForEachServant(ForEachCreatureHandler handler, params object[] parameters)
        {
            var servantIter = this.servants.GetEnumerator();
            while (servantIter.MoveNext())
            {
                handler(servantIter.Current.Value, parameters);
            }
        }
        #endregion


        #region CO-场景加载时UI相关

        ///<summary>
        /// 场景加载进度
        /// </summary>
        private SceneLoadWindow sceneLoadWindow = null;
        void OnSceneLoading(float per)
        {
            // The window is looked up until found, then cached.
            if (sceneLoadWindow == null)
            {
                sceneLoadWindow = UIManager.Window<SceneLoadWindow>();
            }
            if (sceneLoadWindow != null)
            {
                sceneLoadWindow.PercentValue = per;
                // The cast truncates, so a progress of 0.456 shows "45%".
                string percent = string.Format("{0}%", (int)(per * 100f));
                sceneLoadWindow.PercentText = percent;
            }
        }
        void UIWindowPostHide(UIWindow window)
        {
            // Only windows in the Window group trigger the reset of GetPromptPopUpWindow.
            if (window.windowGroup != UIWindowGroup.Window)
            {
                return;
            }
            else
            {
                //临时处理 用于窗口隐藏时对进度窗口的清理
                GetPromptPopUpWindow nodeWindow = UIManager.Window<GetPromptPopUpWindow>();
                if (nodeWindow != null)
                {
                    nodeWindow.Reset();
                }
            }
        }
        #endregion
        #region 阻挡管理相关
        /// <summary>
        /// 设置场景中指定的阻挡模型开关
        /// </summary>
        /// <param name="blockID">阻挡配置项中指定的编号ID</param>
        /// <param name="isOpen">true - 打开阻挡;false - 关闭阻挡</param>
        public void SetDynBlock(byte blockID, bool isOpen)
        {
            // Ids above 15 are rejected, so 0 to 15 are accepted.
            if (blockID > 15)
            {
                DebugHelper.Log("指定的阻挡编号无效: " + blockID);
                return;
            }
            int oldMask = BlockManager.CurrentMask();
            if (isOpen)
            {
                BlockManager.ApplySceneOpen(blockID);
            }
            else
            {
                BlockManager.ApplySceneClose(blockID);
            }
        }
        private void OnBlockStateChanged(List<BlockObject> blockList)
        {
            // Reapplies the current mask to every NPC, player, servant and bullet in play.
            // Functional NPCs in funcNpcs are not part of this walk.
            int sceneMask = BlockManager.CurrentMask();

            npcs.Begin();
            while (npcs.Next())
            {
                BlockManager.Set(npcs.Value.Transform.gameObject, sceneMask);
            }

            players.Begin();
            while (players.Next())
            {
                BlockManager.Set(players.Value.Transform.gameObject, sceneMask);
            }

            servants.Begin();
            while (servants.Next())
            {
                BlockManager.Set(servants.Value.Transform.gameObject, sceneMask);
            }

            bullets.Begin();
            while (bullets.Next())
            {
                BlockManager.Set(bullets.Value.Transform.gameObject, sceneMask);
            }
        }
        #endregion
        #region 场景对象分层处理
        /// <summary>
        /// Status used by RequestAnimation. Non-servants are treated as SERVANT_IS_BOSS.
        /// </summary>
        private enum CreatureServantStatus
        {
            SERVANT_IS_BOSS = 0,
            SERVANT_FIGHTTING = 1,
            SERVANT_ASSIST = 2,
        }

        struct ObjectLayerInfo
        {
            public int layerMask;
            public string layerName;
        }

        /// <summary>
        /// InitObjectCampIndex fills slots 0 to 2. Slot 3 keeps default values, and
        /// GetCampLayerInfo sends camps 4 and above to it.
        /// </summary>
        ObjectLayerInfo[] campLayers = new ObjectLayerInfo[4];
        /// <summary>
        /// Holds the target layer for DoChangeCreatureLayer during a single TransformHelper.ForEach
        /// walk, and is set just before each walk.
        /// </summary>
        int layerSettingLayerMask = 0;
        /// <summary>
        /// Created once in InitObjectCampIndex and reused for every layer walk.
        /// </summary>
        Param1ReturnHandler<Transform, bool> layerSetHandler = null;

        private ObjectLayerInfo GetCampLayerInfo(sbyte camp)
        {
            // Camps 4 and above share slot 3.
            if (camp >= 4)
            {
                camp = 3;//NPC阵营配置最大4
            }
            return campLayers[camp];
        }
        private bool DoChangeCreatureLayer(Transform transfom)
        {
            transfom.gameObject.layer = layerSettingLayerMask;
            return false;
        }
        private void InitObjectCampIndex()
        {
            // Layer numbers are looked up by name from the project's layer settings.
            layerSetHandler = new Param1ReturnHandler<Transform, bool>(this.DoChangeCreatureLayer);
            campLayers[0].layerMask = LayerMask.NameToLayer("Player");
            campLayers[0].layerName = "Player";
            campLayers[1].layerMask = LayerMask.NameToLayer("Monster");
            campLayers[1].layerName = "Monster";
            campLayers[2].layerMask = LayerMask.NameToLayer("Npc");
            campLayers[2].layerName = "Npc";
        }
        protected void SetObjectCampIndex(BaseObject obj)
        {
            List<BaseObject> campObjs;
            sbyte camp = obj.GetCamp();
            if (!this.campObjsIdxMap.TryGetValue(camp, out campObjs))
            {
                campObjs = new List<BaseObject>();
                this.campObjsIdxMap[camp] = campObjs;
            }
            // Appends without a duplicate check, so indexing one object twice lists it twice.
            campObjs.Add(obj);

            ObjectLayerInfo info = this.GetCampLayerInfo(camp);
            // Sets the camp layer on the transforms TransformHelper.ForEach visits from the
            // object's root, and points its effects at the same layer name.
            layerSettingLayerMask = info.layerMask;
            TransformHelper.ForEach(obj.Transform, layerSetHandler);
            obj.Effection.layerName = info.layerName;
        }
        protected void RemoveObjectCampIndex(BaseObject obj)
        {
            List<BaseObject> campObjs;
            // Uses the object's current camp, so it must run before SetCamp when switching, which
            // is the order SwitchObjectCampIdx follows.
            sbyte camp = obj.GetCamp();
            if (!this.campObjsIdxMap.TryGetValue(camp, out campObjs))
            {
                return;
            }
            campObjs.Remove(obj);
        }
        public void SwitchObjectCampIdx(BaseObject obj, sbyte destCamp)
        {
            this.RemoveObjectCampIndex(obj);
            obj.SetCamp(destCamp);
            this.SetObjectCampIndex(obj);
        }
        public void ForEachCampCreature(sbyte camp, ForEachCreatureHandler handler, params object[] parameters)
        {
            List<BaseObject> campObjs;
            if (!this.campObjsIdxMap.TryGetValue(camp, out campObjs))
            {
                return;
            }
            for (int i = 0; i < campObjs.Count; ++i)
            {
                BaseObject x = campObjs[i];
                // Objects in the camp that are not creatures, such as bullets, are skipped.
                if (x is Creature)
                {
                    handler((Creature)x, parameters);
                }
            }
        }
        public void ForEachOtherCampCreature(sbyte camp, ForEachCreatureHandler handler, params object[] parameters)
        {
            var iter = campObjsIdxMap.GetEnumerator();
            while (iter.MoveNext())
            {
                // Visits creatures in every camp except the given one.
                if (iter.Current.Key == camp)
                {
                    continue;
                }
                List<BaseObject> campObjs = iter.Current.Value;
                for (int j = 0; j < campObjs.Count; ++j)
                {
                    BaseObject x = campObjs[j];
                    if (x is Creature)
                    {
                        handler((Creature)x, parameters);
                    }
                }
            }
        }
        #endregion 场景对象分层处理
        public void OnServantAdd(ServantItemData item, short reason)
        {
            DebugHelper.Log("Get New Servant");
            // The gain popup appears only for task and plain add reasons, and not while the
            // recruit window exists and is shown.
            if (reason == (int)DataChangeReasons.SERVANT_BY_TASK || reason == (int)DataChangeReasons.SERVANT_ADD)
            {
                if (!UIManager.Window<RecruitWindow>() || !UIManager.Window<RecruitWindow>().IsShow())
                    UIManager.Show<ServantGainPopUpWindow>(item.class_id_);
            }
        }

        /// <summary>
        /// 羁绊技能被激活时服务器推送该消息
        /// </summary>
        /// <param name="fateid"></param>
        public void OnFateActive(short fateid)
        {
            FateRelation fateItem = FateRelationCfgDataHelper.Instance.Get(fateid);
            // An unknown fate id is ignored.
            if (fateItem != null)
            {
                string tipText = DataProvider.Localize("FateTips");
                string tipAppendText = DataProvider.Localize("PlayProperyName" + fateItem.accomplish_type_) + " +" + (fateItem.accomplish_rate_ / 100) + "%";
                FlyTipsWindow.PushFlyTips(string.Format(tipText, fateItem.name_, tipAppendText));
            }
        }

        #region 场景过程控制
        /// <summary>
        /// say实现暂停游戏及主角事件记录监听
        /// </summary>
        protected bool isPaused = false;
        /// <summary>
        /// Read by NeedHost. While set, no creature is hosted, but NeedSync is unaffected.
        /// </summary>
        protected bool aiIsPaused = false;
        internal void Pause(bool pause)
        {
            // Stops the game-stage object updates in Update. Loading of preparing objects and
            // queued removals continue.
            this.isPaused = pause;
        }
        internal void PauseAi(bool pause)
        {
            this.aiIsPaused = pause;
        }
        #endregion
        #region 记录本地操作，转播给其他客户端

        protected LocalOperationMgrGameScene localOperationMgr = new LocalOperationMgrGameScene();

        /// <summary>
        /// 针对不同的对象注册不同的监听回调，比如场景中记录npc和玩家的所有操作，副将则只需要监听位移即可，其他的不需要同步
        /// </summary>
        /// <param name="creature"></param>
        protected virtual void RegToLocalOperationListenner(Creature creature)
        {
            // One manager receives skill, move, buff and bullet events from every registered
            // creature.
            creature.SkillSyncer = this.localOperationMgr;
            creature.MoveSyncer = this.localOperationMgr;
            creature.BuffSyncer = this.localOperationMgr;
            creature.BulletSyncer = this.localOperationMgr;
        }
        public bool NeedSync(Creature creature)
        {
            //监听常规战斗的技能消息部分,默认需要同步
            return this.localOperationMgr.NeedSync(creature);
        }



        public virtual bool NeedHost(Creature creature)
        {
            //监听常规战斗的技能消息部分,默认需要同步
            return !this.aiIsPaused && this.localOperationMgr.NeedSync(creature);
        }
        public void SetHostPlayer(long hostPlayerID)
        {
            this.localOperationMgr.SetHostPlayer(hostPlayerID);
        }
        public void OnLocalPlayerItemChange(Map<long, int> itemCountChangeMap, DataChangeReasons reason)
        {
            // Only reasons accepted by CheckDataChangeReasons go on to show anything.
            if (!CheckDataChangeReasons(reason))
            {
                return;
            }
            var iter = itemCountChangeMap.GetEnumerator();
            List<ItemDataBase> newItems = new List<ItemDataBase>();
            List<ItemDataBase> itemCountChanges = new List<ItemDataBase>();
            while (iter.MoveNext())
            {
                ItemDataBase item = World.Instance.RealLocalPlayer.GetItem(iter.Current.Key);
                // Items the player no longer holds are skipped.
                if (item == null)
                {
                    continue;
                }
                ItemDataBase dummyItem = new ItemDataBase(item);
                var itemCfg = ItemCfgHelper.Instance.Get(dummyItem.class_id_);
                if (itemCfg != null)
                {
                    // Only gains are shown. The copy's count is the change, not the total, so
                    // gaining 2 on a stack of 10 shows 2.
                    if (iter.Current.Value > 0)
                    {
                        dummyItem.count_ = iter.Current.Value;
                        // Plain ITEM types go to the prompt window and every other type to
                        // newItems.
                        if (itemCfg.data.item_type_ == (sbyte)ItemTypes.ITEM)
                        {
                            itemCountChanges.Add(dummyItem);
                        }
                        else
                        {
                            newItems.Add(dummyItem);
                        }
                    }
                }
            }



            if (newItems.Count > 0)
            {
                // Several new items open one list popup. A single equipment or talent gets its own
                // popup, and a single item of any other type shows nothing.
                if (newItems.Count != 1)
                {
                    UIManager.Show<ShowItemsPopUpWindow>(newItems);
                }
                else
                {
                    var itemCfg = ItemCfgHelper.Instance.Get(newItems[0].class_id_);
                    if (itemCfg.data.item_type_ == (sbyte)ItemTypes.EQUIPMENT)
                    {
                        UIManager.Show<EquipPopUpWindow>(newItems[0], 3);
                    }
                    else if (itemCfg.data.item_type_ == (sbyte)ItemTypes.TALENT)
                    {
                        UIManager.Show<TalentPopUpWindow>(new TalentPopUpWindowData(1, newItems[0], TalentPopUpWindowData.ITEM_POS_OTHER, TalentPopUpWindowData.BUTTON_TYPE_CLOSE));
                    }
                }
            }


            GetPromptPopUpWindow window = UIManager.Window<GetPromptPopUpWindow>();

            // Without the prompt window, count changes are dropped.
            for (int i = 0; i < itemCountChanges.Count; ++i)
            {
                if (window != null)
                {
                    window.AddGetItem(itemCountChanges[i]);
                }
            }
        }
        public sbyte GetSceneType()
        {
            return this.sceneCfg.data.type_;
        }
        public SceneStageTypes GetSceneStage()
        {
            return sceneStage;
        }


        public bool CheckDataChangeReasons(DataChangeReasons reason)
        {
            // Whitelist: only these reasons let OnLocalPlayerItemChange continue. Any other reason
            // returns false.
            if (reason == DataChangeReasons.MISSION_REWARD ||//任务奖励
                reason == DataChangeReasons.ITEM_ADD ||//物品增加
                reason == DataChangeReasons.ITEM_BY_TASK ||//任务奖励
                reason == DataChangeReasons.ITEM_GM_OPERATOR ||//GM物品添加
                reason == DataChangeReasons.ITEM_HALF_EXPIRE ||//道具过期替换
                reason == DataChangeReasons.ITEM_LEVELUP_ADD ||//物品升级增加
                reason == DataChangeReasons.ITEM_REPLACE ||//背包物品替换
                reason == DataChangeReasons.ITEM_DECOMPOSE_ADD ||//物品分解
                reason == DataChangeReasons.ITEM_MONSTER_DROP ||//怪物掉落
                reason == DataChangeReasons.ITEM_REFINE_ADD ||//装备洗练
                reason == DataChangeReasons.ITEM_ACTIVITY ||//活动有关的
                reason == DataChangeReasons.DATA_CHEST_DROP_ITEM ||//从宝箱获得物品
                reason == DataChangeReasons.SERVANT_BY_TASK ||//任务获得副将
                reason == DataChangeReasons.SERVANT_ADD ||//GM添加或者玩家直接获取
                reason == DataChangeReasons.SERVANT_RESUIT_SUCCESS ||//招募成功
                reason == DataChangeReasons.ACCESSOR_ADD ||//配件增加
                reason == DataChangeReasons.MILLET_ADD//小米增加
                )
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
