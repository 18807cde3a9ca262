// Stands in for UnityEngine.SystemInfo: plain device values that a host or test may set (Engine.Reset restores them).
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string graphicsDeviceName { get; set; } = "Stand-in GPU";
		public static int systemMemorySize { get; set; } = 4096;
		public static int supportsStencil { get; set; } = 1;

		internal static void Reset()
		{
			graphicsDeviceName = "Stand-in GPU";
			systemMemorySize = 4096;
			supportsStencil = 1;
		}
	}
}
