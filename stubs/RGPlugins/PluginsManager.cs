// Stands in for RGPlugins' PluginsManager: remote variables and push registration.
namespace RGPlugins
{
	public static class PluginsManager
	{
		/// There is no remote configuration here, so no variable has a value.
		public static string GetVariableValue(string name)
		{
			return string.Empty;
		}

		/// There is no push service here to register with.
		public static void RegisterRGPushNotification()
		{
		}
	}
}
