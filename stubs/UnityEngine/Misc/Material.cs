// Stand-in for UnityEngine.Material: keeps the colour, main texture and texture offsets; the shader property setters draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		internal Material() { }

		public Color color = Color.white;
		public Texture mainTexture;
		readonly Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();

		public void SetColor(string name, Color value) { }
		public void SetFloat(string name, float value) { }
		public void SetTextureOffset(string name, Vector2 value) { m_Offsets[name] = value; }
		public Vector2 GetTextureOffset(string name) { m_Offsets.TryGetValue(name, out Vector2 value); return value; }
		public void SetTextureScale(string name, Vector2 value) { }
	}
}
