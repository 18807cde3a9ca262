// Stand-in for UnityEngine.TextMesh, GUIText and GUITexture: text and legacy GUI element fields; nothing is drawn.
namespace UnityEngine
{
	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public sealed class GUIText : Behaviour
	{
		Material m_Material;

		public string text = "";

		public Material material
		{
			get
			{
				if (m_Material == null) m_Material = new Material { name = "Font Material" };
				return m_Material;
			}
		}
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// The element's screen rectangle: its transform's x/y as a fraction of the screen plus the
		// pixel inset, widened by its scale as a fraction of the screen.
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			Vector3 s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			Rect r = new Rect(p.x * w - s.x * w * 0.5f + pixelInset.x, p.y * h - s.y * h * 0.5f + pixelInset.y,
				s.x * w + pixelInset.width, s.y * h + pixelInset.height);
			return r.Contains(screenPosition);
		}
	}
}
