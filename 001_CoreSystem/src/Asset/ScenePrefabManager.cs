using CoreSystem.Basis;

namespace CoreSystem.Asset
{
	/// <summary>
	/// Loads the prefab objects of a scene after the scene itself; each load reports through the
	/// loaded handler and the whole set through the completed handler.
	/// </summary>
	public static class ScenePrefabManager
	{
		private static int ms_Total = 0;
		private static int ms_Loaded = 0;

		/// <summary>
		/// Share of the scene's prefabs loaded so far, 0 to 1.
		/// </summary>
		public static float precentage
		{
			get { return ms_Total == 0 ? 1f : (float)ms_Loaded / ms_Total; }
		}

		/// <summary>
		/// The scenes here hold no prefab objects, so the set completes at once.
		/// </summary>
		public static void BeginLoad(AssetEventHandler loadedHandler, DefaultHandler completedHandler)
		{
			ms_Total = 0;
			ms_Loaded = 0;
			if (completedHandler != null)
				completedHandler();
		}
	}
}
