// Stands in for BepInEx, the game's plug-in loader.
using System;
using System.Linq;
using System.Reflection;

namespace BepInEx
{
	public class BepInPlugin : Attribute
	{
		public BepInPlugin(string GUID, string Name, string Version) { }
	}

	public class BaseUnityPlugin : UnityEngine.MonoBehaviour { }

	public static class PluginLoader
	{
		// Creates each plug-in class of the assembly and calls its OnEnable, as Unity does.
		public static void Load(Assembly assembly)
		{
			foreach (Type type in assembly.GetTypes().Where(t => typeof(BaseUnityPlugin).IsAssignableFrom(t) && t.GetCustomAttribute<BepInPlugin>() != null))
			{
				type.GetMethod("OnEnable")?.Invoke(Activator.CreateInstance(type), null);
			}
		}
	}
}
