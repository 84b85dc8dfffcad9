/*
 * Keeps one object pool per prefab name and reports when every registered pool has finished
 * pre-building. Build registers a pool as not ready at once. It then loads the prefab through
 * AssetManager's callback, wires the activation and naming handlers, and fills the pool. Each
 * completion marks its pool ready. If CompleteEvent has a subscriber, the completion checks
 * whether all pools are ready before raising it. ClearUnstable drops pools not marked stable, and
 * Remove drops one pool by name.
 */
using System.Collections.Generic;
using CoreSystem.Asset;
using CoreSystem.Basis;
using EngineCommon.Basis;
using GameObj.Assistant;
using UnityEngine;

namespace GameObj
{
    public delegate void AllPrefabPoolCompleteHandler();

    /// <summary>
    /// Per-prefab state: isReady turns true when the pool's build completes, and isStable keeps the
    /// entry through ClearUnstable.
    /// </summary>
    public class PrefabPoolInfo
    {
        public PoolGenerator<GameObject> Pool = new PoolGenerator<GameObject>();
        public int totalCount = 0;
        public bool isStable = false;
        public bool isReady = false;
    }

    public class PrefabPoolManager
    {
        /// <summary>
        /// Created on the first read of Instance without locking; every later read returns the same
        /// manager.
        /// </summary>
        static PrefabPoolManager instance;
        public static PrefabPoolManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new PrefabPoolManager();
                return instance;
            }
        }

        public AllPrefabPoolCompleteHandler CompleteEvent;
        /// <summary>
        /// Keyed by prefabName.GetHashCode(), so Build, Get and Remove must receive the exact same
        /// name string to reach one entry.
        /// </summary>
        private Map<int, PrefabPoolInfo> prefabPools = new Map<int, PrefabPoolInfo>();
        /// <summary>
        /// A scratch list reused by ClearUnstable and emptied after each use.
        /// </summary>
        private List<int> needClear = new List<int>();

        /// <summary>
        /// Only the map entry is removed; the pool's GameObjects are not touched here. A name that
        /// is not present returns with no change.
        /// </summary>
        public void Remove(string prefabName)
        {
            PrefabPoolInfo info = null;
            if (!this.prefabPools.TryGetValue(prefabName.GetHashCode(), out info))
                return;
            this.prefabPools.Remove(prefabName.GetHashCode());
        }

        public void ClearUnstable()
        {
            // Keys are gathered first and removed after the loop, so the map is not modified while
            // it is being enumerated.
            Map<int, PrefabPoolInfo>.Enumerator vator0 = this.prefabPools.GetEnumerator();
            while (vator0.MoveNext())
            {
                if (vator0.Current.Value.isStable)
                    continue;
                // Unstable pools are dropped whether or not they are ready, so a pending unstable
                // build no longer holds back CompleteEvent.
                this.needClear.Add(vator0.Current.Key);
            }
            for (int i = 0; i < needClear.Count; i++)
            {
                this.prefabPools.Remove(this.needClear[i]);
            }
            this.needClear.Clear();
        }

        /// <summary>
        /// Returns null for a name that was never built or has already been removed.
        /// </summary>
        public PrefabPoolInfo Get(string prefabName)
        {
            PrefabPoolInfo info = null;
            if (!this.prefabPools.TryGetValue(prefabName.GetHashCode(), out info))
                return null;
            return info;
        }

        /// <summary>
        /// The entry is added with isReady false before loading starts, so TryDoBuildComplete waits
        /// for it. Example: Build A, then Build B. If A finishes first, the check finds B not ready
        /// and returns. When B finishes, all pools are ready and CompleteEvent is raised.
        /// </summary>
        public void Build(string prefabName, int count, string categoryName, bool isStable)
        {
            PrefabPoolInfo info = new PrefabPoolInfo();
            info.totalCount = count;
            info.isStable = isStable;
            this.prefabPools.Add(prefabName.GetHashCode(), info);
            // The pool is set up inside the load callback, once the prefab asset is available as
            // args.result.
            AssetManager.LoadObjectWrapper(prefabName, 1, null, (AssetEventArgs args)=>{
                // This handler and the ones below are subscribed before Pool.Build runs, so they
                // are in place for whatever Build triggers.
                info.Pool.BuildCompletedEvent += (bool isGrowupButUnStable)=>{
                    info.isReady = true;
                    // Without a subscriber the pool is still marked ready, but no completion check
                    // runs until a later build finishes while one is attached.
                    if(this.CompleteEvent != null)
                    {
                        this.TryDoBuildComplete();
                    }
                };
                
                info.Pool.growStep = 5;
                // The template object is kept hidden, named with a _Template suffix and attached
                // under the category's transform.
                info.Pool.TemplateEvent += (GameObject go)=>{
                    go.SetActive(false);
                    go.name = categoryName + "_Template";
                    go.transform.Attach(categoryName, true);
                };
                // Each pooled copy starts hidden and gets a unique name from its instance ID. For
                // example, category Effects gives a name such as Effects_12345.
                info.Pool.BuildEvent += (GameObject  go)=>{
                    go.SetActive(false);
                    go.name = categoryName + "_" + go.GetInstanceID();
                    go.transform.Attach(categoryName, true);
                };
                // Taking an object out of the pool activates it, and returning it deactivates it.
                info.Pool.GenerateEvent += (GameObject  go)=>{
                    go.SetActive(true);
                };
                info.Pool.CollectEvent += (GameObject  go)=>{
                    go.SetActive(false);
                };
                info.Pool.Build(args.result as GameObject, count, false);
            });
        }

        /// <summary>
        /// Any pool that is not yet ready aborts the check. Once every pool is ready, each later
        /// completion raises CompleteEvent again, because nothing records that it has already
        /// fired.
        /// </summary>
        private void TryDoBuildComplete()
        {
            //先检查是否全部预生成完毕
            Map<int, PrefabPoolInfo>.Enumerator vator0 = this.prefabPools.GetEnumerator();
            while (vator0.MoveNext())
            {
                if (!vator0.Current.Value.isReady)
                    return;
            }          
            this.CompleteEvent();
        }   
    }
}
