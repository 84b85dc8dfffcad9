using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// Pool of effect objects. Pooled effects hear OnPoolBuild once when they are prepared,
    /// OnPoolGenerate when taken out and OnPoolCollect when given back.
    /// </summary>
    public sealed class EffectPoolManager
    {
        /// <summary>
        /// Sends OnPoolBuild to go and every object below it, the inactive ones too, which
        /// BroadcastMessage would skip.
        /// </summary>
        public static void BroadcasBuildByDisabled(GameObject go)
        {
            if (go == null)
                return;

            go.SendMessage("OnPoolBuild", SendMessageOptions.DontRequireReceiver);
            Transform transform = go.transform;
            for (int i = 0; i < transform.childCount; ++i)
                BroadcasBuildByDisabled(transform.GetChild(i).gameObject);
        }
    }
}
