// Stands in for RGPlugins' ResolutionManager: lowering the rendering resolution.
namespace RGPlugins
{
	public static class ResolutionManager
	{
		/// Only rendering would get cheaper; nothing is rendered here, so Screen keeps its size.
		public static void SetLowResolution()
		{
		}
	}
}
