// Stands in for UnityEngine.Screen, ScreenOrientation, SleepTimeout and Cursor.
namespace UnityEngine
{
	public enum ScreenOrientation
	{
		LandscapeLeft = 3,
		AutoRotation = 5
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// The screen: 1280x720 landscape until a host or test calls SetResolution.
	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

		/// <summary>
		/// The fullscreen argument is ignored in this stub; only width and height change, whereas
		/// Unity also applies the fullscreen mode.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}

		internal static void Reset()
		{
			width = 1280;
			height = 720;
			orientation = ScreenOrientation.LandscapeLeft;
			autorotateToLandscapeLeft = autorotateToLandscapeRight = true;
			sleepTimeout = SleepTimeout.SystemSetting;
		}
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}
}
