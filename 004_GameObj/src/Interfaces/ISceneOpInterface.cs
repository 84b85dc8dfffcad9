/*
 * Extends the scene data provider with calls that change or query the running scene. These
 * register and remove objects and bullets, switch and summon servants, and change scenes. They
 * also receive task, pickup, skill, anger, item and game-function notifications. The file declares
 * the stage values that GetSceneStage returns and the three-way result of the enemy check.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using GameData.DataDefs;
using GameObj.Components;
using GameObj.Configs;
using UnityEngine;

namespace GameObj.Interfaces
{
    /// <summary>
    /// Stage values run in declaration order from 0 for CREARE to 7 for UNINITIALIZE.
    /// </summary>
    public enum SceneStageTypes
    {
        /// <summary>
        /// 初始
        /// </summary>
        CREARE,
        PREPARESCENE,//场景
        PREPAREOBJ,//准备
        PREPAREEFFECT, //每一个场景后需要预制的东西
        WAITCONFIRM,
        GAME,//开始游戏
        OVER, //游戏
        UNINITIALIZE
    }

    /// <summary>
    /// IS_ENEMY is zero. UNKNOWN is a third answer separate from NOT_ENEMY, so each caller must
    /// decide how to treat it.
    /// </summary>
    public enum EnemyResult
    {
        IS_ENEMY = 0,
        NOT_ENEMY,
        UNKNOWN,
    }

    /// <summary>
    /// 场景操作接口
    /// </summary>
    public interface ISceneOpInterface : ISceneObjProvider
    {
        /// <summary>
        /// Objects can be removed either by the live object or by its info record.
        /// </summary>
        void RemoveObject(BaseObject obj);

        void RemoveObject(BaseObjectInfo objInfo);

        sbyte GetSceneType();
        EnemyResult IsEnemy(Creature creature, Creature target);

        void AddPlayer(Player player);
        void AddServant(Servant servant);
        void AddNpc(Npc npc);
 
        void AddBullet(BulletBase bullet);

        //切换部将
        void DoSwitchLocalServant(long guid);
        /// <summary>
        /// Switching comes in two forms: a local one that takes only a servant guid, and one that
        /// takes the player whose servant changes.
        /// </summary>
        void DoSwitchServant(Player player, long servantGuid);

        void OnSwitchSkillEnd(Creature creature);

        //召唤部将
        void DoSummonLocalServant(long guid, Vector3 targetPos);
        /// <summary>
        /// The summon methods mirror the switch pair and add the target position.
        /// </summary>
        void DoSummonServant(Servant servant, long servantGuid, Vector3 targetPos);

        void OnTaskPosTriggered(LocalPlayer player, short taskID, sbyte posNo);

        void OnTaskComplete(LocalPlayer player, short taskID);

        void ChangeScene(short sceneNo);
        /// <summary>
        /// The second overload also takes an x, y position and a direction value.
        /// </summary>
        void ChangeScene(short sceneNo, int x, int y, double dir);

        void OnPickNpc(Npc npc, Creature picker);
        /// <summary>
        /// Pickups have separate entry points for ordinary NPCs and for FuncNpc.
        /// </summary>
        void OnPickFuncNpc(FuncNpc npc, Creature picker);

        void OnPlayUltSkill(Creature creature);

        void OnOpenSkillOp(int skillID, sbyte opType,short trainSceneNo);

        void OnAngerValChange(Creature creature, int totalAngerVal, double duration);

        /// <summary>
        /// These have the same signatures as the two methods of IServantOperationListenner.
        /// </summary>
        void OnServantAdd(ServantItemData item, short reason);
        void OnFateActive(short fateid);
       
        /// <summary>
        /// Yes-or-no queries about one creature: one for syncing and one for hosting.
        /// </summary>
        bool NeedSync(Creature creature);
        bool NeedHost(Creature creature);

        void BuffOnPassiveShowCharacter(Creature creature, Creature other, ClientBuffData buff);
        void AttrChangeShowCharacter(UnityEngine.Vector3 pos, sbyte type, bool increase);

        void OnObjectActive(BaseObject obj, bool isActive);

        /// <summary>
        /// Item counts arrive as a map from long key to int count, together with the reason for the
        /// change.
        /// </summary>
        void OnLocalPlayerItemChange(Map<long, int> itemCountChangeMap, DataChangeReasons reason);
        void OnOpenGameFunction(GameFunctionTypes functionType);
        /// <summary>
        /// Returns a list of scene numbers toward the given scene.
        /// </summary>
        List<short> GetDestSceneWay(short sceneNo);
        SceneStageTypes GetSceneStage();
    }
}
