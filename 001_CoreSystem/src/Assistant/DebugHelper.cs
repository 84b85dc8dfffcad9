using System;
using CoreSystem.App;
using UnityEngine;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;

namespace CoreSystem.Assistant
{
	/// <summary>
	/// Log front for the whole game: messages below Level are dropped, the rest go to the engine log.
	/// </summary>
	public static class DebugHelper
	{
		public static DebugLevel Level = DebugLevel.Log;

		/// <summary>
		/// The debugMode flag of the platform setting the starter picked; false before it picks one.
		/// </summary>
		public static bool IsDebugMode
		{
			get { return AppStarter.platformSetting != null && AppStarter.platformSetting.debugMode; }
		}

		public static bool IsInEditor
		{
			get { return Application.isEditor; }
		}

		public static void Log(object message)
		{
			if (Level <= DebugLevel.Log)
				Debug.Log(message);
		}

		public static void Log(object message, Object context)
		{
			if (Level <= DebugLevel.Log)
				Debug.Log(message, context);
		}

		public static void LogWarning(object message)
		{
			if (Level <= DebugLevel.Warning)
				Debug.LogWarning(message);
		}

		public static void LogError(object message)
		{
			if (Level <= DebugLevel.Error)
				Debug.LogError(message);
		}

		public static void LogError(object message, Object context)
		{
			if (Level <= DebugLevel.Error)
				Debug.LogError(message, context);
		}

		public static void LogException(Exception exception)
		{
			if (Level <= DebugLevel.Exception)
				Debug.LogException(exception);
		}
	}
}
