using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace CoreSystem.Asset
{
	/// <summary>
	/// 资源默认策略
	/// </summary>
	public class AssetDefaultStrategy : AssetStrategy
	{
		public float unusedLifeTime = 10.0f;
		public int unusedThreshold = 50;

		private AssetLoader m_Loader = null;
		/// <summary>
		/// Maps an asset id to its loaded source objects so that later loads clone from memory.
		/// </summary>
		private Map<int, Object[]> m_AssetMap = new Map<int, Object[]>();

		/// <summary>
		/// 构造方法
		/// </summary>
		public AssetDefaultStrategy()
		{

		}

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="loader">Loader.</param>
		public override void Initialize(AssetLoader loader)
		{
			m_Loader = loader;
			if (m_Loader == null)
			{
				DebugHelper.LogException(new System.ArgumentNullException("loader"));
			}
		}

		/// <summary>
		/// 停止
		/// </summary>
		public override void Shutdown()
		{
			foreach (var pair in m_AssetMap)
			{
				// Only the first source is passed for each asset.
				m_Loader.UnloadObject(pair.Key, pair.Value[0]);
			}
			m_AssetMap.Clear();
			m_Loader.UnloadUnusedAssets(true);
		}

		/// <summary>
		/// 脚本更新
		/// </summary>
		public override void Update()
		{

		}

		/// <summary>
		/// 卸载不用的内存
		/// </summary>
		/// <param name="deepMode">If set to <c>true</c> deep mode.</param>
		public override void UnloadUnusedAssets(bool deepMode)
		{
			float timestamp = Time.realtimeSinceStartup;
			m_Loader.UnloadUnusedAssets(deepMode);
			CoreUtility.GCCollect(deepMode);
			// The cost is measured in real time, so it still counts while Time.timeScale is 0.
			float cost = Time.realtimeSinceStartup - timestamp;
			string message = "Global collect touched";
			message += " Time=" + cost.ToString("#.##");
			message += " Mode=" + (deepMode ? "Deep" : "Normal");
			DebugHelper.Log(message);
		}

		/// <summary>
		/// Loads the object.
		/// </summary>
		/// <returns>The object.</returns>
		/// <param name="assetPath">Asset path.</param>
		/// <param name="count">Count.</param>
		/// <param name="appendData">Append data.</param>
		/// <param name="handler">Handler.</param>
		public override int LoadObject(string assetPath, int count, object appendData, AssetEventHandler handler)
		{
			int assetId = m_Loader.PathToId(assetPath);
			Object[] sources = null;
			if (!m_AssetMap.TryGetValue(assetId, out sources))
			{
				// Returning 0 tells the loader to do the load itself.
				return 0;
			}

			int handleId = m_Loader.GenerateHandleId();
			AssetDataInfo dataInfo = new AssetDataInfo(sources, assetPath, assetId, handleId, count, appendData, handler);
			dataInfo.outside = true;
			// A cache hit is cloned at once by the loader, with no Load event sent first.
			m_Loader.RequestClone(dataInfo);
			return handleId;
		}

		/// <summary>
		/// Loads the scene.
		/// </summary>
		/// <returns>The scene.</returns>
		/// <param name="sceneName">Scene name.</param>
		/// <param name="appendDat">Append dat.</param>
		/// <param name="handler">Handler.</param>
		public override int LoadScene(string sceneName, object appendDat, AssetEventHandler handler)
		{
			// Scenes are never cached, so the loader always loads them itself.
			return 0;
		}

		/// <summary>
		/// Determines whether this instance is loaded the specified assetPath.
		/// </summary>
		/// <returns><c>true</c> if this instance is loaded the specified assetPath; otherwise, <c>false</c>.</returns>
		/// <param name="assetPath">Asset path.</param>
		public override bool IsLoaded(string assetPath)
		{
			int assetId = m_Loader.PathToId(assetPath);
			if (!m_AssetMap.ContainsKey(assetId))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 当资源加载事件
		/// </summary>
		/// <param name="dataInfo">Data info.</param>
		public override void OnAssetLoadEvent(AssetDataInfo dataInfo)
		{
			switch (dataInfo.type)
			{
				case AssetEventType.Loaded:
					OnAssetLoaded(dataInfo);
					break;
				case AssetEventType.LoadFailed:
					OnAssetLoadFailed(dataInfo);
					break;
			}
		}

		/// <summary>
		/// Raises the asset loaded event.
		/// </summary>
		/// <param name="assetEventInfo">Asset event info.</param>
		private void OnAssetLoaded(AssetDataInfo assetEventInfo)
		{
			Object[] sources = null;
			if (!m_AssetMap.TryGetValue(assetEventInfo.assetId, out sources))
			{
				sources = assetEventInfo.sources;
				m_AssetMap.Add(assetEventInfo.assetId, assetEventInfo.sources);
			}
			// The latest sources always replace any cached entry for the same id.
			m_AssetMap[assetEventInfo.assetId] = assetEventInfo.sources;
		}

		/// <summary>
		/// Raises the asset load failed event.
		/// </summary>
		/// <param name="dataInfo">Data info.</param>
		private void OnAssetLoadFailed(AssetDataInfo dataInfo)
		{
			// A failed load drops the cache entry so the next request tries again.
			m_AssetMap.Remove(dataInfo.assetId);
		}
	}
}
