using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// The navmesh areas (MovementComponent's area bits) that the scene's blocks leave open, and
    /// the walkable masks of the agents that walk them.
    /// </summary>
    public static class BlockManager
    {
        private static int ms_SceneMask = MovementComponent.NoMask;

        /// <summary>
        /// mask narrowed to the areas the scene has open.
        /// </summary>
        public static int Get(int mask)
        {
            return mask & ms_SceneMask;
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
