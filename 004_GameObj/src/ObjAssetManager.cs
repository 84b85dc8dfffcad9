using UnityEngine;
using EngineCommon;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Asset;
using CoreSystem.Assistant;

namespace GameObj
{
	/// <summary>
	/// A lazily created single instance wraps an AssetQueueLoader. Every RequestLoad overload
	/// funnels into the four-argument form, with count defaulting to 1 and data and handler
	/// defaulting to null. A null or empty path, or a zero count, calls the handler with null at
	/// once and queues nothing. Valid requests are queued and set HasNewRequest. BeginLoad clears
	/// that flag and then starts the loader with an optional completion handler.
	/// </summary>
	public class ObjAssetManager
	{
		private AssetQueueLoader assetQueueLoader = new AssetQueueLoader();

		public ObjAssetManager()
		{
		}

		static private ObjAssetManager instance = null;

		static public ObjAssetManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ObjAssetManager();
				}
				return instance;
			}
		}

		public void RequestLoad(string assetPath)
		{
			RequestLoad(assetPath, 1);
		}

		public void RequestLoad(string assetPath, AssetEventHandler handler)
		{
			RequestLoad(assetPath, 1, handler);
		}

		public void RequestLoad(string assetPath, int count)
		{
			RequestLoad(assetPath, count, null);
		}

		public void RequestLoad(string assetPath, int count, AssetEventHandler handler)
		{
			RequestLoad(assetPath, count, null, handler);

		}

		public bool HasNewRequest { get; set; }
		public void RequestLoad(string assetPath, int count, object data, AssetEventHandler handler)
		{
			// Only zero is rejected, so negative counts are passed on to the loader.
			if (assetPath == null || assetPath == string.Empty || count == 0)
			{
				if (handler != null)
				{
					handler(null);
				}
				return;
			}

			assetQueueLoader.Request(assetPath, count, data, handler);
			HasNewRequest = true;
		}

		public void BeginLoad()
		{
			BeginLoad(null);
		}

		public void BeginLoad(DefaultHandler completedHandler)
		{
			HasNewRequest = false;
			assetQueueLoader.Begin(completedHandler);
		}
	}
}
