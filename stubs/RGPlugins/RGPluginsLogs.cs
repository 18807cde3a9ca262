// Stands in for RGPlugins' RGPlugins.Utilities.RGPluginsLogs: the plug-ins' log, written to the game's log.
using UnityEngine;

namespace RGPlugins.Utilities
{
	public static class RGPluginsLogs
	{
		public static void Log(string message)
		{
			Debug.Log(message);
		}
	}
}
