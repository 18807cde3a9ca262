// Stands in for RGPlugins' DebugUtils and DebugCategory: the plug-ins' categorised log, written to the game's log.
using UnityEngine;

public enum DebugCategory
{
	ALL
}

public static class DebugUtils
{
	public static void Log1(string message, int level, DebugCategory category)
	{
		Debug.Log(message);
	}
}
