// Stand-in for UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer and SpriteRenderer: an enabled flag, a material and a sprite; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_Material;

		public bool enabled = true;

		// Without art a renderer starts with a blank material of its own.
		public Material material
		{
			get
			{
				if (m_Material == null) m_Material = new Material { name = name + " (Instance)" };
				return m_Material;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}
}
