// Stand-in for UnityEngine.Light, LightShadows and ReflectionProbe: light settings kept as fields; nothing is lit or rendered.
namespace UnityEngine
{
	public enum LightShadows
	{
		None = 0,
		Hard = 1,
		Soft = 2
	}

	public sealed class Light : Behaviour
	{
		public LightShadows shadows;
		public Color color = Color.white;
		public float intensity = 1f;
	}

	public sealed class ReflectionProbe : Behaviour
	{
		// Nothing is rendered here; the probe has nothing to refresh.
		public int RenderProbe() { return 0; }
	}
}
