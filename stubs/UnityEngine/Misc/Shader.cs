// Stand-in for UnityEngine.Shader's global settings: the LOD limit is kept; keywords and globals draw nothing.
namespace UnityEngine
{
	public sealed class Shader : Object
	{
		internal Shader() { }

		public static int globalMaximumLOD = int.MaxValue;

		public static void EnableKeyword(string keyword) { }
		public static void DisableKeyword(string keyword) { }
		public static void SetGlobalFloat(string name, float value) { }
		public static void SetGlobalColor(string name, Color value) { }
	}
}
