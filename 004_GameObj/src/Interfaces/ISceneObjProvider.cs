/*
 * Lookup surface for a scene's objects. It finds NPCs, players, servants and generic creatures by
 * ID, original ID, class, instance ID or info record. It counts NPCs overall, per class and per
 * batch, and it reports the scene and line identity and the frame number. ForEach methods visit
 * all creatures or filtered groups. The file also declares the handler delegates for skill-effect
 * preparation, animation requests and those visits.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using GameData.DataDefs;
using GameObj.Configs;
using UnityEngine;

namespace GameObj.Interfaces
{
    /// <summary>
    /// Receives the creature, its original NPC ID, its AI configuration and a list of skill IDs.
    /// </summary>
    public delegate void PrepareSkillEffectsHandler(Creature creature, short npcOrgID, AiCfgDataHelper aiCfg, List<int> skillList);
    public delegate void RequestAnimationHandler(string aniPath);

    /// <summary>
    /// Each ForEach method takes a params array of the same form next to the handler, so a caller
    /// can supply extra arguments with it.
    /// </summary>
    public delegate void ForEachCreatureHandler(Creature creature, params object[] parameters);

    /// <summary>
    /// 场景数据提供器
    /// </summary>
    public interface ISceneObjProvider
    {
        //获取NPC
        Npc GetNpc(long id);

        Npc GetNpcByOrgID(short orgID);

        List<Npc> GetNpcs(short classID);

        /// <summary>
        /// The GetNpcs overloads differ in result: by class ID they return a list, and without
        /// arguments they return the whole map keyed by long ID.
        /// </summary>
        Map<long, Npc> GetNpcs();

        int GetNpcCount();

        int GetNpcCount(short classID);

        /// <summary>
        /// Batch counts come in two forms: one over all batches and one for a given batch ID.
        /// </summary>
        int GetBatchNpcCount();

        int GetBatchNpcCount(int batchID);

        Player GetPlayer(long id);
        Servant GetServant(long guid);
        LocalServant GetLocalServant(long guid);
        OtherServant GetOtherServant(long guid);
        /// <summary>
        /// Creatures can be found by ID plus object type, by instance ID, or by an info record.
        /// </summary>
        Creature GetCreature(long id, short type);
        Creature GetCreature(int instanceID);
        Creature GetCreature(BaseObjectInfo data);

        /// <summary>
        /// 帧编号
        /// </summary>
        int GetFrameNo();

        /// <summary>
        /// Reports success as a bool and hands the position back through the ref argument.
        /// </summary>
        bool GetTransportPos(short sceneNo, ref Vector3 pos);

        LocalServant GetActivedServant();

        LocalPlayer GetRealLocalPlayer();
        int GetSceneID();
        short GetLineNo();
        short GetSceneNo();

        void ForEachCreature(ForEachCreatureHandler handler, params object[] parameters);
        void ForEachPlayer(ForEachCreatureHandler handler, params object[] parameters);
        void ForEachServant(ForEachCreatureHandler handler, params object[] parameters);
        void ForEachNpc(ForEachCreatureHandler handler, params object[] parameters);
        void ForEachNpcByBatch(int batchID, ForEachCreatureHandler handler, params object[] parameters);
        /// <summary>
        /// The camp forms take an sbyte camp: one visits creatures of that camp, and the other
        /// visits the remaining camps.
        /// </summary>
        void ForEachCampCreature(sbyte camp, ForEachCreatureHandler handler, params object[] parameters);
        void ForEachOtherCampCreature(sbyte camp, ForEachCreatureHandler handler, params object[] parameters);
    }
}
