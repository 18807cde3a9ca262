// Stands in for RGPlugins' UnityBGImageManager: the native splash image shown while the game loads.
namespace RGPlugins
{
	public static class UnityBGImageManager
	{
		/// There is no native splash image here to hide.
		public static void HideAndDestroyImage()
		{
		}
	}
}
