// Stands in for RGPlugins' RGPluginsManager: starting the analytics and utility plug-ins.
namespace RGPlugins
{
	public static class RGPluginsManager
	{
		/// RGAnalyticsManager records events without a service to start.
		public static void InitializeRGAnalytics()
		{
		}

		/// The utility plug-ins (logs, toasts) need no start here.
		public static void InitializeUtilClasses()
		{
		}
	}
}
