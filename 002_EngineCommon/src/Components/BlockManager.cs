using System.Collections.Generic;
using CoreSystem.Basis;
using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// One of the scene's dynamic blocks (0 to 15): area bit blockID of the navmesh, open or closed.
    /// </summary>
    public class BlockObject
    {
        public byte blockID;
        public bool isOpen;
    }

    /// <summary>
    /// The navmesh areas (MovementComponent's area bits) that the scene's blocks leave open, and
    /// the walkable masks of the agents that walk them.
    /// </summary>
    public static class BlockManager
    {
        private static int ms_SceneMask = MovementComponent.NoMask;

        /// <summary>
        /// Raised with the blocks that changed, after the scene mask took the change.
        /// </summary>
        public static event Param1Handler<List<BlockObject>> OpenEvent;
        public static event Param1Handler<List<BlockObject>> CloseEvent;

        /// <summary>
        /// mask narrowed to the areas the scene has open.
        /// </summary>
        public static int Get(int mask)
        {
            return mask & ms_SceneMask;
        }

        /// <summary>
        /// The areas the scene has open now.
        /// </summary>
        public static int CurrentMask()
        {
            return ms_SceneMask;
        }

        /// <summary>
        /// Whether go's NavMeshAgent may walk block's area (without an agent: whether the scene has it open).
        /// </summary>
        public static bool Current(GameObject go, int block)
        {
            NavMeshAgent agent = go != null ? go.GetComponent<NavMeshAgent>() : null;
            int mask = agent != null ? agent.walkableMask : ms_SceneMask;
            return (mask & (1 << block)) != 0;
        }

        public static void ApplySceneOpen(byte blockID)
        {
            ms_SceneMask |= 1 << blockID;
            Raise(OpenEvent, blockID, true);
        }

        public static void ApplySceneClose(byte blockID)
        {
            ms_SceneMask &= ~(1 << blockID);
            Raise(CloseEvent, blockID, false);
        }

        private static void Raise(Param1Handler<List<BlockObject>> handler, byte blockID, bool isOpen)
        {
            if (handler == null)
                return;

            BlockObject block = new BlockObject();
            block.blockID = blockID;
            block.isOpen = isOpen;
            handler(new List<BlockObject> { block });
        }

        public static void Set(GameObject go, int mask)
        {
            Set(go, mask, false);
        }

        /// <summary>
        /// Gives go's NavMeshAgent the walkable mask (save: as the mask it keeps).
        /// </summary>
        public static void Set(GameObject go, int mask, bool save)
        {
            if (go == null)
                return;

            NavMeshAgent agent = go.GetComponent<NavMeshAgent>();
            if (agent != null)
                agent.walkableMask = mask;
        }
    }
}
