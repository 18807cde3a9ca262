using UnityEngine;

/// <summary>
/// IMGUI helper for screens laid out on a fixed 960x640 canvas. setGUIScale maps that canvas onto
/// the real screen, so every rect passed here is in 960x640 units. Textures are named by
/// IMAGE_TYPE and fetched through Images.
/// </summary>
public static class gui
{
	const float WIDTH = 960f;
	const float HEIGHT = 640f;

	/// <summary>
	/// Back presses counted since a caller last reset it to 0.
	/// </summary>
	public static int backKeycount = 0;

	static bool backKeyPressed = false;
	static int backKeyFrame = -1;

	/// <summary>
	/// True from the frame the back key (Escape) goes down until a caller sets it false. The key
	/// is read once per frame, on the first use in that frame, so a caller that clears it keeps it
	/// cleared for the rest of that frame, whichever GUI pass reads it next.
	/// </summary>
	public static bool isBackKeyPressed
	{
		get {
			ReadBackKey();
			return backKeyPressed;
		}
		set {
			ReadBackKey();
			backKeyPressed = value;
		}
	}

	static void ReadBackKey()
	{
		if (backKeyFrame == Time.frameCount)
			return;
		backKeyFrame = Time.frameCount;
		if (Input.GetKeyDown(KeyCode.Escape)) {
			backKeyPressed = true;
			backKeycount++;
		}
	}

	static GUIStyle labelStyle = new GUIStyle();
	static GUIStyle buttonStyle = new GUIStyle();

	/// <summary>
	/// Scales the 960x640 layout to the screen; called at the start of each GUI pass.
	/// </summary>
	public static void setGUIScale()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / WIDTH, Screen.height / HEIGHT, 1f));
		ReadBackKey();
	}

	public static void DrawTexture(float x, float y, float w, float h, IMAGE_TYPE image)
	{
		GUI.DrawTexture(new Rect(x, y, w, h), Images.getTexture(image));
	}

	public static void DrawTexture(float x, float y, float w, float h, Texture2D image)
	{
		GUI.DrawTexture(new Rect(x, y, w, h), image);
	}

	public static void Label(float x, float y, float w, float h, string text)
	{
		GUI.Label(new Rect(x, y, w, h), text);
	}

	/// <summary>
	/// Text in the given size and colour; without an anchor it sits at the upper left.
	/// </summary>
	public static void Label(float x, float y, float w, float h, string text, int fontSize, Color color, TextAnchor anchor = TextAnchor.UpperLeft)
	{
		labelStyle.fontSize = fontSize;
		labelStyle.normal.textColor = color;
		labelStyle.alignment = anchor;
		labelStyle.wordWrap = true;
		GUI.Label(new Rect(x, y, w, h), text, labelStyle);
	}

	/// <summary>
	/// A button drawn with the normal texture, and the active one while held. isSelected draws it
	/// with the active texture at rest, for a button that stands chosen. A non-empty text is
	/// written over it in the given style, centred when the style is null. True in the GUI pass
	/// in which it is clicked.
	/// </summary>
	public static bool Button(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, bool isSelected = false, GUIStyle style = null, string text = "")
	{
		Rect rect = new Rect(x, y, w, h);
		buttonStyle.normal.background = Images.getTexture(isSelected ? active : normal);
		buttonStyle.active.background = Images.getTexture(active);
		bool pressed = GUI.Button(rect, string.Empty, buttonStyle);
		if (!string.IsNullOrEmpty(text)) {
			if (style == null) {
				labelStyle.fontSize = 0;
				labelStyle.normal.textColor = Color.white;
				labelStyle.alignment = TextAnchor.MiddleCenter;
				labelStyle.wordWrap = true;
				style = labelStyle;
			}
			GUI.Label(rect, text, style);
		}
		return pressed;
	}

	public static bool Button(float x, float y, float w, float h, string text)
	{
		return GUI.Button(new Rect(x, y, w, h), text);
	}

	public static bool Button(float x, float y, float w, float h, string text, GUIStyle style)
	{
		return GUI.Button(new Rect(x, y, w, h), text, style);
	}

	public static void BeginGroup(float x, float y, float w, float h)
	{
		GUI.BeginGroup(new Rect(x, y, w, h));
	}

	public static void BeginGroup(float x, float y, float w, float h, string text)
	{
		GUI.BeginGroup(new Rect(x, y, w, h), text);
	}

	public static void EndGroup()
	{
		GUI.EndGroup();
	}

	/// <summary>
	/// Whether the pointer is inside the rect, both in 960x640 units. The pointer's screen
	/// position counts up from the bottom, the layout's y down from the top.
	/// </summary>
	public static bool Contains(float x, float y, float w, float h)
	{
		Vector3 pointer = Input.mousePosition;
		Vector2 point = new Vector2(pointer.x * WIDTH / Screen.width, (Screen.height - pointer.y) * HEIGHT / Screen.height);
		return new Rect(x, y, w, h).Contains(point);
	}
}
