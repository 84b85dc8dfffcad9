using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CoreSystem.App;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace CoreSystem.Asset
{
	/// <summary>
	/// 资源默认加载器
	/// </summary>
	public sealed class AssetDefaultLoader : AssetLoader
	{
		private AsyncOperation m_SceneProcessor = null;
		private AssetDataInfo m_SceneDataInfo = null;
		private bool m_IsTouchInitCompleted = false;

		/// <summary>
		/// 构造方法
		/// </summary>
		public AssetDefaultLoader()
		{

		}

		/// <summary>
		/// 更新
		/// </summary>
		public override void Update()
		{
			base.Update();
			// TouchInitialized fires once on the first Update and not in the constructor, so
			// listeners get to subscribe first.
			if (!m_IsTouchInitCompleted)
			{
				m_IsTouchInitCompleted = true;
				TouchInitialized();
			}

			if (m_SceneProcessor != null && m_SceneDataInfo != null)
			{
				// While a scene is loading, a Loading event carrying the async progress is pushed
				// every frame.
				AssetDataInfo assetEventInfo = new AssetDataInfo(AssetEventType.Loading, m_SceneDataInfo.path, m_SceneDataInfo.assetId, m_SceneDataInfo.handleId, m_SceneDataInfo.data, m_SceneProcessor.progress);
				PushLoadEvent(assetEventInfo);
			}
		}

		/// <summary>
		/// Executes the load object.
		/// </summary>
		/// <returns>The load object.</returns>
		/// <param name="assetPath">Asset path.</param>
		/// <param name="count">Count.</param>
		/// <param name="appendData">Append data.</param>
		/// <param name="handler">Handler.</param>
		/// <param name="outside">If set to <c>true</c> outside.</param>
		protected override int ExecuteLoadObject(string assetPath, int count, object appendData, AssetEventHandler handler, bool outside)
		{
			assetPath = AdjustAssetPath(assetPath);
			// 有相应策略处理
			int handleId = strategy.LoadObject(assetPath, count, appendData, handler);
			if (handleId != 0)
			{
				return handleId;
			}

			handleId = GenerateHandleId();
			int assetId = PathToId(assetPath);
			AssetDataInfo dataInfo = new AssetDataInfo(AssetEventType.Load, assetPath, assetId, handleId, appendData, handler);
			dataInfo.outside = outside;
			PushLoadEvent(dataInfo);

			// A copy is sent to the coroutine so that the event just pushed is not changed by
			// setting count.
			dataInfo = new AssetDataInfo(dataInfo);
			dataInfo.count = count;
			AppInstance.StartCoroutine(new Param1ReturnHandler<object, IEnumerator>(LoadObjectProcess), dataInfo);
			return handleId;
		}

		/// <summary>
		/// Loads the scene.
		/// </summary>
		/// <returns>The scene.</returns>
		/// <param name="sceneName">Scene name.</param>
		/// <param name="appendData">Append data.</param>
		/// <param name="handler">Handler.</param>
		public override int LoadScene(string sceneName, object appendData, AssetEventHandler handler)
		{
			sceneName = sceneName.ToLower();
			int assetId = PathToId(sceneName);
			// 有相应策略处理
			int handleId = strategy.LoadScene(sceneName, appendData, handler);
			if (handleId != 0)
			{
				return handleId;
			}

			handleId = GenerateHandleId();
			AssetDataInfo dataInfo = new AssetDataInfo(AssetEventType.Load, sceneName, assetId, handleId, appendData, handler);
			dataInfo.outside = true;
			PushLoadEvent(dataInfo);
			// If the named scene is already active, Loaded is reported at once and no reload is
			// started.
			if (Application.loadedLevelName.Equals(sceneName, System.StringComparison.OrdinalIgnoreCase))
			{
				dataInfo = new AssetDataInfo(dataInfo);
				dataInfo.type = AssetEventType.Loaded;
				PushLoadEvent(dataInfo);
				return handleId;
			}

			dataInfo = new AssetDataInfo(dataInfo);
			dataInfo.count = 0;
			AppInstance.StartCoroutine(new Param1ReturnHandler<object, IEnumerator>(LoadSceneProcess), dataInfo);
			return handleId;
		}

		/// <summary>
		/// Clones the object.
		/// </summary>
		/// <returns>The object.</returns>
		/// <param name="cloneInfo">Clone info.</param>
		protected override IEnumerator CloneObject(AssetDataInfo cloneInfo)
		{
			cloneInfo.result = null;
			cloneInfo.source = null;
			// With no source, result stays null, which the caller treats as failure.
			if (cloneInfo.sources == null || cloneInfo.sources.Length == 0)
			{
				yield break;
			}
			cloneInfo.source = cloneInfo.sources[0];

			List<Object> tempList = new List<Object>();
			int index = 0;
			// count copies of the first source are made; a count of 0 or less leaves an empty
			// result.
			while (index < cloneInfo.count)
			{
				Object cloneObject = Object.Instantiate(cloneInfo.sources[0]);
				AttachToPersistentNode(cloneObject);
				tempList.Add(cloneObject);
				index++;
			}
			cloneInfo.result = tempList.ToArray();
		}

		/// <summary>
		/// Unloads the object.
		/// </summary>
		/// <returns><c>true</c>, if object was unloaded, <c>false</c> otherwise.</returns>
		/// <param name="assetId">Asset identifier.</param>
		/// <param name="assetObject">Asset object.</param>
		public override bool UnloadObject(int assetId, Object assetObject)
		{
			// Resources assets cannot be freed one by one, so this reports success and leaves
			// release to UnloadUnusedAssets.
			return true;
		}

		/// <summary>
		/// Unloads the unused assets.
		/// </summary>
		public override void UnloadUnusedAssets(bool deepMode)
		{
			Resources.UnloadUnusedAssets();
		}

		/// <summary>
		/// 获取依赖项
		/// </summary>
		/// <param name="assetId">Asset identifier.</param>
		/// <param name="dependents">Dependents.</param>
		public override void GetDependents(int assetId, List<int> dependents)
		{

		}

		/// <summary>
		/// Loads the object process.
		/// </summary>
		/// <returns>The object process.</returns>
		/// <param name="param">Parameter.</param>
		private IEnumerator LoadObjectProcess(object param)
		{
			// 保持异步操作，不然{Start, Progress, Complete}事件会一次性通知
			yield return new WaitForEndOfFrame();

			AssetDataInfo dataInfo = new AssetDataInfo(AssetEventType.Loaded, (AssetDataInfo)param);
			string tempAssetPath = dataInfo.path;
			// Resources.Load takes paths with no extension relative to a Resources folder.
			tempAssetPath = PathHelper.GetPathWithoutExt(tempAssetPath);
			Object assetObject = UnityEngine.Resources.Load(tempAssetPath);
			if (assetObject == null)
			{
				DebugHelper.LogWarning("Failed to load: " + dataInfo.path);
				dataInfo.Failed();
			}
			else
			{
				dataInfo.sources = new Object[] { assetObject };
				var iter = CloneObject(dataInfo);
				while (iter.MoveNext())
				{
					yield return iter.Current;
				}
				
				if (dataInfo.IsFailed())
				{
					dataInfo.Failed();
				}
			}
			PushLoadEvent(dataInfo);
		}

		/// <summary>
		/// Loads the scene process.
		/// </summary>
		/// <returns>The scene process.</returns>
		/// <param name="param">Parameter.</param>
		private IEnumerator LoadSceneProcess(object param)
		{
			AssetDataInfo sceneDataInfo = (AssetDataInfo)param;
			AsyncOperation sceneProcessor = Application.LoadLevelAsync(sceneDataInfo.path);
			m_SceneDataInfo = sceneDataInfo;
			m_SceneProcessor = sceneProcessor;
			yield return sceneProcessor;
			AssetDataInfo dataInfo = new AssetDataInfo(AssetEventType.Loaded, sceneDataInfo);
			PushLoadEvent(dataInfo);
			if (m_SceneDataInfo == sceneDataInfo)
			{
				m_SceneDataInfo = null;
				m_SceneProcessor = null;
			}
			// Assets of the old scene are released once the new scene has finished loading.
			UnloadUnusedAssets(true);
		}

		/// <summary>
		/// Adjusts the asset path.
		/// </summary>
		/// <returns>The asset path.</returns>
		/// <param name="assetPath">Asset path.</param>
		protected override string AdjustAssetPath(string assetPath)
		{
			assetPath = base.AdjustAssetPath(assetPath);
			if (assetPath.StartsWith(m_RootPathName))
			{
				// The + 1 also strips the separator after the root folder name, e.g. "Root/a/b"
				// becomes "a/b".
				assetPath = assetPath.Substring(m_RootPathName.Length + 1);
			}
			if (assetPath.StartsWith(m_ResourcePathName))
			{
				assetPath = assetPath.Substring(m_ResourcePathName.Length + 1);
			}
			return assetPath;
		}
	}
}
