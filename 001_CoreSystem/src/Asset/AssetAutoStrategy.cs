/*
 * Keeps a map from asset id to AssetInfo and fills it from load events: loaded assets are added,
 * dependents gain a link to the new id, and failed loads are dropped. Update sweeps it every
 * unusedLifeTime seconds, pruning entries that are no longer alive and unloading them through the
 * loader. The sweep repeats until a pass removes nothing, because removing one asset drops links
 * that may have kept other entries alive. LoadObject only serves assets already tracked here, by
 * asking the loader for a clone. Initialize must run first, since every other method uses the
 * stored loader.
 */
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using UnityEngine;

namespace CoreSystem.Asset
{
	public class AssetAutoStrategy : AssetStrategy
	{
		/// <summary>
		/// Seconds between the automatic sweeps run from Update.
		/// </summary>
		public float	unusedLifeTime	= 10f;
		/// <summary>
		/// Removed entries, summed across sweeps, needed before a loader-wide unload and GC run.
		/// </summary>
		public int		unusedThreshold	= 50;

		private AssetLoader					m_Loader					= null;
		/// <summary>
		/// Ids whose unload failed during the current sweep, so later recursive passes skip them;
		/// it is cleared at each sweep's start so they are retried next time.
		/// </summary>
		private List<int>					m_RemoveIgnoreList			= new List<int>();
		private float						m_lastClearTime				= 0f;
		private int							m_UnusedCount				= 0;
		private Basis.Map<int, AssetInfo>	m_AssetMap					= new Basis.Map<int, AssetInfo>();

		public AssetAutoStrategy()
		{
		}

		public override void Initialize(AssetLoader loader)
		{
			this.m_Loader = loader;
			// A null loader is only logged, not thrown, so the strategy stays constructed.
			if (this.m_Loader == null)
				DebugHelper.LogException(new System.ArgumentNullException("loader"));
		}

		public override void Shutdown()
		{
			foreach (var kvp in this.m_AssetMap)
			{
				// Every tracked asset is unloaded whether alive or not; the map is then empty, so
				// the deep sweep only forces the loader unload and GC.
				this.m_Loader.UnloadObject(kvp.Key, kvp.Value.asset);
			}
			this.m_AssetMap.Clear();

			DoUnloadUnusedAssets(true);
		}

		public override void Update()
		{
			// With unusedLifeTime 10 and a last clear at 3.0, the next sweep runs on the first
			// frame where Time.time exceeds 13.0.
			if (Time.time - this.m_lastClearTime > this.unusedLifeTime)
			{
				this.DoUnloadUnusedAssets(false);
				this.m_lastClearTime = UnityEngine.Time.time;
			}
		}

		public override void UnloadUnusedAssets(bool deepMode)
		{
			DoUnloadUnusedAssets(deepMode);
		}

		public override int LoadObject(string assetPath, int count, object appendData, AssetEventHandler handler)
		{
			// Returns 0 when the id is untracked or its entry holds neither asset nor sources;
			// otherwise returns the new handle id for the clone request.
			int assetId = this.m_Loader.PathToId(assetPath);
			AssetInfo info = null;
			// no load yet
			if (!this.m_AssetMap.TryGetValue(assetId, out info) ||
				(info.asset == null && info.sources == null))
				return 0;

			// loaded, request a clone
			int handleId = this.m_Loader.GenerateHandleId();
			AssetDataInfo dataInfo = new AssetDataInfo(info.sources, assetPath, assetId, handleId, count, appendData, handler);
			dataInfo.outside = true;
			dataInfo.asset = info.asset;
			this.m_Loader.RequestClone(dataInfo);
			return handleId;
		}

		public override int LoadScene(string sceneName, object appendDat, AssetEventHandler handler)
		{
			// Scenes are not handled by this strategy; the result is always 0.
			return 0;
		}

		public override bool IsLoaded(string assetPath)
		{
			int assetId = this.m_Loader.PathToId(assetPath);
			AssetInfo info = null;
			if (!this.m_AssetMap.TryGetValue(assetId, out info))
				return false;

			// Unlike LoadObject, live sources alone do not count as loaded here.
			if (info.asset == null)
				return false;

			return true;
		}

		public override void OnAssetLoadEvent(AssetDataInfo dataInfo)
		{
			switch (dataInfo.type)
			{
				case AssetEventType.Loaded: OnAssetLoaded(dataInfo); break;
				case AssetEventType.LoadFailed: OnAssetLoadFailed(dataInfo); break;
			}
		}

		protected void DoUnloadUnusedAssets(bool deepMode)
		{
			this.m_RemoveIgnoreList.Clear();

			int count = this.RecursiveRemoveAssets();
			if (count != 0)
				DebugHelper.Log("System collect unused asset count: " + count.ToString() + "/" + this.m_AssetMap.Count.ToString());
			this.m_UnusedCount += count;

			// With unusedThreshold 50, sweeps removing 30 and then 25 reach 55, which triggers the
			// global collect and resets the total to 0.
			if (deepMode ||
				(this.m_Loader != null && this.m_UnusedCount >= this.unusedThreshold))
			{
				float oldTime = UnityEngine.Time.realtimeSinceStartup;

				this.m_Loader.UnloadUnusedAssets(true);
				CoreUtility.GCCollect(deepMode);
				this.m_UnusedCount = 0;

				float used = UnityEngine.Time.realtimeSinceStartup - oldTime;
				string log = "Global collect touched";
				log += " Time=" + used.ToString("#.##");
				log += " Mode=" + (deepMode? "Deep" : "Normal");
				DebugHelper.Log(log);
			}
		}

		private int RecursiveRemoveAssets()
		{
			List<int> removeList = new List<int>();
			this.m_AssetMap.Begin();
			while(this.m_AssetMap.Next())
			{
				if (this.m_RemoveIgnoreList.Contains(this.m_AssetMap.Key))
					continue;

				// add to remove list
				if (this.m_AssetMap.Value == null)
				{
					removeList.Add(this.m_AssetMap.Key);
					continue;
				}

				// Dead weak references are pruned first; reading isAlive also advances the entry's
				// check clock.
				this.m_AssetMap.Value.ClearUnused();
				if (!this.m_AssetMap.Value.isAlive)
				{
					removeList.Add(this.m_AssetMap.Key);
					continue;
				}
			}

			for (int i = 0; i < removeList.Count; i++)
			{
				int assetId = removeList[i];
				var info = this.m_AssetMap[assetId];
				// A failed unload keeps the entry and marks it ignored, so the next recursive pass
				// does not select it again.
				if (info.asset != null && !this.m_Loader.UnloadObject(info.assetId, info.asset))
				{
					this.m_RemoveIgnoreList.Add(info.assetId);
					DebugHelper.LogWarning("Unload object failed: " + info.assetId.ToString());
					continue;
				}

				// minus the dependents asset links
				List<int> dependents = new List<int>();
				// Entries that received a link to this id in OnAssetLoaded lose one count of it
				// here.
				this.m_Loader.GetDependents(assetId, dependents);
				for (int d = 0; d < dependents.Count; d++)
				{
					AssetInfo childInfo = null;
					if (this.m_AssetMap.TryGetValue(dependents[d], out childInfo))
						childInfo.RemoveLink(assetId);
				}

				// remove from track
				this.m_AssetMap.Remove(assetId);
			}

			if (removeList.Count == 0)
				return removeList.Count;

			// Dropped links can make other entries fail isAlive, so passes repeat; if A is removed
			// and B was kept alive only by A's link, the total is 1 + 1 + 0 = 2.
			return removeList.Count + RecursiveRemoveAssets();
		}

		private void OnAssetLoaded(AssetDataInfo dataInfo)
		{
			// Id 0 is never tracked.
			if (dataInfo.assetId == 0)
				return;

			AssetInfo info = null;
			if (!this.m_AssetMap.TryGetValue(dataInfo.assetId, out info))
			{
				info = new AssetInfo(dataInfo.asset, dataInfo.sources, dataInfo.assetId);		
				this.m_AssetMap.Add(dataInfo.assetId, info);
			}

			// A different object for an existing id only warns; the entry is then overwritten with
			// the new one.
			if (!object.Equals(info.asset, dataInfo.asset))
			{
				DebugHelper.LogWarning(new System.Exception("Loaded resource is not the same: " + dataInfo.path));
			}

			info.asset = dataInfo.asset;
			info.sources = dataInfo.sources;
			// The immortal flag is taken from every load event, so a later load can change it.
			info.immortal = dataInfo.immortal;

			// asset link relationship
			List<int> dependents = new List<int>();
			this.m_Loader.GetDependents(dataInfo.assetId, dependents);
			for (int d = 0; d < dependents.Count; d++)
			{
				int dependentsId = dependents[d];
				AssetInfo dependentsInfo = null;
				if (!this.m_AssetMap.TryGetValue(dependentsId, out dependentsInfo))
					continue;
				dependentsInfo.AddLink(dataInfo.assetId);
			}

			// add clone object
			if (dataInfo.result != null)
				info.AddObject((object[])dataInfo.result);
		}

		/// <summary>
		/// A failed load drops the entry entirely, so LoadObject and IsLoaded no longer see it.
		/// </summary>
		private void OnAssetLoadFailed(AssetDataInfo dataInfo)
		{
			if (dataInfo.asset != null)
				this.m_Loader.UnloadObject(dataInfo.assetId, dataInfo.asset);
			this.m_AssetMap.Remove(dataInfo.assetId);
		}
	}
}
