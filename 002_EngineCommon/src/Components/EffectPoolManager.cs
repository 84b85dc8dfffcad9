using System;
using System.Collections.Generic;
using CoreSystem.Asset;
using CoreSystem.Basis;
using EngineCommon.Basis;
using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// How many copies of an effect a pool prepares, and how it grows when all are out.
    /// </summary>
    public struct PoolEffectInfo
    {
        public int count;
        public PoolGrowMode mode;

        public PoolEffectInfo(int count, PoolGrowMode mode)
        {
            this.count = count;
            this.mode = mode;
        }
    }

    /// <summary>
    /// Pool of effect objects. Pooled effects hear OnPoolBuild once when they are prepared,
    /// OnPoolGenerate when taken out and OnPoolCollect when given back.
    /// </summary>
    public sealed class EffectPoolManager
    {
        private class EffectPool
        {
            public PoolEffectInfo info;
            public bool isFixed;
            public bool requested;
            public UnityEngine.Object template;
            public List<GameObject> items = new List<GameObject>();
        }

        private static EffectPoolManager ms_Instance;
        public static EffectPoolManager Instance
        {
            get
            {
                if (ms_Instance == null)
                    ms_Instance = new EffectPoolManager();
                return ms_Instance;
            }
        }

        /// <summary>
        /// Where the pooled copies hang.
        /// </summary>
        public Transform parentNode;

        /// <summary>
        /// Raised when a Build has every requested pool loaded (at once when nothing was left to load).
        /// </summary>
        public event DefaultHandler CompletedEvent;

        private Map<string, EffectPool> m_Pools = new Map<string, EffectPool>();
        private int m_Loading = 0;

        /// <summary>
        /// Drops the pools of the previous scene (fixed ones stay) and adds infos; returns the
        /// entries that name no effect or ask for no copy, or null when there are none.
        /// </summary>
        public Map<string, PoolEffectInfo> ReAdd(Map<string, PoolEffectInfo> infos)
        {
            List<string> dropped = new List<string>();
            foreach (KeyValuePair<string, EffectPool> pair in m_Pools)
            {
                if (pair.Value.isFixed)
                    continue;
                dropped.Add(pair.Key);
                foreach (GameObject go in pair.Value.items)
                    UnityEngine.Object.Destroy(go);
            }
            foreach (string path in dropped)
                m_Pools.Remove(path);

            Map<string, PoolEffectInfo> invalids = null;
            foreach (KeyValuePair<string, PoolEffectInfo> pair in infos)
            {
                if (string.IsNullOrEmpty(pair.Key) || pair.Value.count <= 0)
                {
                    if (invalids == null)
                        invalids = new Map<string, PoolEffectInfo>();
                    invalids[pair.Key] = pair.Value;
                    continue;
                }
                Add(pair.Key, pair.Value, false);
            }
            return invalids;
        }

        /// <summary>
        /// Adds a pool that ReAdd keeps.
        /// </summary>
        public void AddFixed(string path, PoolEffectInfo info)
        {
            Add(path, info, true);
        }

        private void Add(string path, PoolEffectInfo info, bool isFixed)
        {
            EffectPool pool;
            if (m_Pools.TryGetValue(path, out pool))
            {
                pool.isFixed |= isFixed;
                return;
            }
            pool = new EffectPool();
            pool.info = info;
            pool.isFixed = isFixed;
            m_Pools[path] = pool;
        }

        /// <summary>
        /// Loads every pool not loaded yet and prepares its copies.
        /// </summary>
        public void Build()
        {
            foreach (KeyValuePair<string, EffectPool> pair in m_Pools)
            {
                if (pair.Value.requested)
                    continue;
                pair.Value.requested = true;
                m_Loading++;
                AssetManager.LoadObjectWrapper(pair.Key, pair.Value.info.count, pair.Value, OnPoolLoaded);
            }
            if (m_Loading == 0 && CompletedEvent != null)
                CompletedEvent();
        }

        private void OnPoolLoaded(AssetEventArgs args)
        {
            EffectPool pool = (EffectPool)args.data;
            pool.template = args.source;
            if (args.results != null)
            {
                foreach (UnityEngine.Object obj in args.results)
                    Prepare(pool, obj as GameObject);
            }
            m_Loading--;
            if (m_Loading == 0 && CompletedEvent != null)
                CompletedEvent();
        }

        private void Prepare(EffectPool pool, GameObject go)
        {
            if (go == null)
                return;
            go.SetActive(false);
            go.transform.SetParent(parentNode, false);
            BroadcasBuildByDisabled(go);
            pool.items.Add(go);
        }

        /// <summary>
        /// Takes an idle (inactive) copy out of path's pool, growing the pool by its mode when
        /// all are out; null when path has no loaded pool.
        /// </summary>
        public GameObject Generate(string path)
        {
            EffectPool pool;
            if (!m_Pools.TryGetValue(path, out pool) || pool.template == null)
                return null;

            GameObject go = pool.items.Find(item => item != null && !item.activeSelf);
            if (go == null)
            {
                if (pool.info.mode == PoolGrowMode.Stop)
                    throw new InvalidOperationException("Effect pool exhausted: " + path);
                int grow = pool.info.mode == PoolGrowMode.Multiple ? pool.items.Count : pool.info.count;
                for (int i = 0; i < Math.Max(grow, 1); ++i)
                    Prepare(pool, UnityEngine.Object.Instantiate(pool.template) as GameObject);
                go = pool.items.Find(item => item != null && !item.activeSelf);
            }
            go.SetActive(true);
            go.SendMessage("OnPoolGenerate", SendMessageOptions.DontRequireReceiver);
            return go;
        }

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
