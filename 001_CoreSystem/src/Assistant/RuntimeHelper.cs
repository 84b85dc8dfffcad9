using System;
using System.Reflection;

namespace CoreSystem.Assistant
{
	/// <summary>
	/// Types and instances by class name, searched in every loaded assembly.
	/// </summary>
	public static class RuntimeHelper
	{
		public static Type GetType(string fullName)
		{
			if (string.IsNullOrEmpty(fullName))
				return null;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(fullName, false);
				if (type != null)
					return type;
			}
			return null;
		}

		/// <summary>
		/// A new instance of the named class by its parameterless constructor; null, with an error
		/// logged, if no such class is loaded.
		/// </summary>
		public static object Instance(string fullName)
		{
			Type type = GetType(fullName);
			if (type == null)
			{
				DebugHelper.LogError("RuntimeHelper: class " + fullName + " not found in the loaded assemblies.");
				return null;
			}
			return Activator.CreateInstance(type, true);
		}
	}
}
