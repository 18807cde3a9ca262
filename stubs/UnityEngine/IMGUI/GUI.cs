// Stands in for UnityEngine.GUI (immediate-mode GUI): nothing is drawn; text-carrying calls record their text for the frame and buttons take an injected click.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		// A group or scroll view: where its contents start and what it clips to, both in
		// GUI coordinates before GUI.matrix (nested offsets already added).
		struct Clip
		{
			public Vector2 offset;
			public Rect rect;
		}

		static readonly List<Clip> s_Clips = new List<Clip>();
		static readonly List<string> s_FrameTexts = new List<string>();
		static readonly List<Rect> s_FrameTextRects = new List<Rect>();
		static bool s_ClickPending;
		static Vector2 s_ClickPoint;
		static GUISkin s_Skin;

		/// <summary>The texts drawn by Label, Button, Toggle, BeginGroup and Window since the frame began.</summary>
		public static IReadOnlyList<string> FrameTexts { get { return s_FrameTexts; } }

		/// <summary>Where each of FrameTexts was drawn, in screen pixels counted from the top left.</summary>
		public static IReadOnlyList<Rect> FrameTextRects { get { return s_FrameTextRects; } }

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		public static bool enabled { get; set; } = true;

		public static int depth { get; set; }

		public static GUISkin skin
		{
			get
			{
				if (s_Skin == null)
					s_Skin = new GUISkin();
				return s_Skin;
			}
			set { s_Skin = value; }
		}

		/// <summary>
		/// Called by the frame loop before the frame's OnGUI calls: clears the recorded texts and
		/// takes this frame's click (mouse button 0 released, as Unity's buttons answer), turned into
		/// GUI space (y down).
		/// </summary>
		internal static void BeginFrame()
		{
			s_FrameTexts.Clear();
			s_FrameTextRects.Clear();
			s_ClickPending = Input.GetMouseButtonUp(0);
			Vector3 mouse = Input.mousePosition;
			s_ClickPoint = new Vector2(mouse.x, Screen.height - mouse.y);
			BeginOnGUI();
		}

		/// <summary>
		/// Called before each component's OnGUI: as in Unity, every OnGUI starts with the identity
		/// matrix, GUI enabled and no open groups.
		/// </summary>
		internal static void BeginOnGUI()
		{
			matrix = Matrix4x4.identity;
			enabled = true;
			s_Clips.Clear();
		}

		public static void Label(Rect position, string text)
		{
			Record(text, position);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record(text, position);
		}

		public static bool Button(Rect position, string text)
		{
			Record(text, position);
			return TakeClick(position);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record(text, position);
			return TakeClick(position);
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			Record(text, position);
			return TakeClick(position) ? !value : value;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
		}

		public static void BeginGroup(Rect position)
		{
			Push(position, Vector2.zero);
		}

		public static void BeginGroup(Rect position, string text)
		{
			Record(text, position);
			Push(position, Vector2.zero);
		}

		public static void EndGroup()
		{
			Pop();
		}

		// The scroll position is kept within the content: an axis whose content fits the view
		// stays at 0.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = viewRect.width > position.width ? Mathf.Clamp(scrollPosition.x, 0f, viewRect.width - position.width) : 0f;
			scrollPosition.y = viewRect.height > position.height ? Mathf.Clamp(scrollPosition.y, 0f, viewRect.height - position.height) : 0f;
			Push(position, new Vector2(-scrollPosition.x - viewRect.x, -scrollPosition.y - viewRect.y));
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			Pop();
		}

		// The window's contents are drawn at once, inside a group at clientRect.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Record(text, clientRect);
			Push(clientRect, Vector2.zero);
			func(id);
			Pop();
			return clientRect;
		}

		static void Push(Rect position, Vector2 contentOffset)
		{
			Vector2 offset = CurrentOffset();
			Rect absolute = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			if (s_Clips.Count > 0)
			{
				Rect parent = s_Clips[s_Clips.Count - 1].rect;
				float xMin = Mathf.Max(parent.xMin, absolute.xMin), yMin = Mathf.Max(parent.yMin, absolute.yMin);
				float xMax = Mathf.Min(parent.xMax, absolute.xMax), yMax = Mathf.Min(parent.yMax, absolute.yMax);
				absolute = new Rect(xMin, yMin, Mathf.Max(0f, xMax - xMin), Mathf.Max(0f, yMax - yMin));
			}
			Clip clip = new Clip();
			clip.rect = absolute;
			clip.offset = new Vector2(position.x + offset.x + contentOffset.x, position.y + offset.y + contentOffset.y);
			s_Clips.Add(clip);
		}

		// An End without a Begin is ignored.
		static void Pop()
		{
			if (s_Clips.Count > 0)
				s_Clips.RemoveAt(s_Clips.Count - 1);
		}

		static Vector2 CurrentOffset()
		{
			return s_Clips.Count > 0 ? s_Clips[s_Clips.Count - 1].offset : Vector2.zero;
		}

		static void Record(string text, Rect position)
		{
			if (string.IsNullOrEmpty(text))
				return;
			Vector2 offset = CurrentOffset();
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(position.xMin + offset.x, position.yMin + offset.y, 0f));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(position.xMax + offset.x, position.yMax + offset.y, 0f));
			s_FrameTexts.Add(text);
			s_FrameTextRects.Add(new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y)));
		}

		// The frame's click goes to the first enabled control whose rect holds it, inside every
		// enclosing group; it is then used up.
		static bool TakeClick(Rect position)
		{
			if (!s_ClickPending || !enabled)
				return false;
			Vector3 local = matrix.inverse.MultiplyPoint3x4(new Vector3(s_ClickPoint.x, s_ClickPoint.y, 0f));
			Vector2 point = new Vector2(local.x, local.y);
			if (s_Clips.Count > 0 && !s_Clips[s_Clips.Count - 1].rect.Contains(point))
				return false;
			Vector2 offset = CurrentOffset();
			Rect absolute = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			if (!absolute.Contains(point))
				return false;
			s_ClickPending = false;
			return true;
		}
	}
}
