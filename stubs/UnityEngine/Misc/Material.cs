// Stand-in for UnityEngine.Material: keeps the colour and main texture; the shader property setters draw nothing.
namespace UnityEngine
{
	public class Material : Object
	{
		internal Material() { }

		public Color color = Color.white;
		public Texture mainTexture;

		public void SetColor(string name, Color value) { }
		public void SetFloat(string name, float value) { }
		public void SetTextureOffset(string name, Vector2 value) { }
		public void SetTextureScale(string name, Vector2 value) { }
	}
}
