// Stand-in for UnityEngine.RenderSettings and QualitySettings: scene and quality settings kept as fields.
namespace UnityEngine
{
	public static class RenderSettings
	{
		public static Material skybox = new Material { name = "Skybox" };
		public static Color ambientSkyColor;
		public static Color ambientEquatorColor;
		public static Color ambientGroundColor;
	}

	public static class QualitySettings
	{
		static int level;

		public static bool softVegetation = true;

		public static void SetQualityLevel(int index) { level = index; }
	}
}
