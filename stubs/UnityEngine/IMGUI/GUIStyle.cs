// Stands in for UnityEngine.GUIStyle, GUIStyleState and GUISkin (IMGUI look settings): values kept, nothing drawn.
namespace UnityEngine
{
	public sealed class GUIStyleState
	{
		public Texture2D background { get; set; }

		public Color textColor { get; set; } = Color.black;
	}

	public sealed class GUIStyle
	{
		static GUIStyle s_None;

		public static GUIStyle none
		{
			get
			{
				if (s_None == null)
					s_None = new GUIStyle();
				return s_None;
			}
		}

		public GUIStyleState normal { get; set; } = new GUIStyleState();

		public GUIStyleState active { get; set; } = new GUIStyleState();

		public int fontSize { get; set; }

		public TextAnchor alignment { get; set; }

		public bool wordWrap { get; set; }

		public float fixedWidth { get; set; }
	}

	public sealed class GUISkin : ScriptableObject
	{
		public GUIStyle verticalScrollbar { get; set; } = new GUIStyle();
	}
}
