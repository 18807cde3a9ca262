// Stands in for UnityEngine.Input: input state that the host or a test sets.
//
// Host/test side (not Unity API):
//   Input.SetMousePosition(Vector3 position)   where the mouse (or the first finger) is, in pixels from bottom-left
//   Input.PressMouse(int button)                button goes down: GetMouseButton true until released,
//                                               GetMouseButtonDown true until the end of the next Engine.Step
//   Input.ReleaseMouse(int button)              button goes up: GetMouseButtonUp true until the end of the next Step
//   Input.PressKey(KeyCode key) / ReleaseKey(KeyCode key)   the same for keys (GetKeyDown/GetKeyUp)
//   Input.SetTouches(params Touch[] touches)    the touches of the coming frames (touchCount/touches/GetTouch);
//                                               call it again (with no arguments to clear) as they change
//   Input.SetAxis(string axisName, float value) what GetAxis returns for that axis (0 by default)
//   Engine.Reset() clears all of it.
// A Touch is built with its public fields: new Touch { fingerId = 0, position = ..., phase = TouchPhase.Began, tapCount = 1 }.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public static class Input
	{
		static Vector3 m_mousePosition;
		static readonly HashSet<int> buttonsHeld = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
		static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static Touch[] m_touches = new Touch[0];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool multiTouchEnabled { get; set; } = true;

		public static Vector3 mousePosition { get { return m_mousePosition; } }

		public static bool GetMouseButton(int button) { return buttonsHeld.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static int touchCount { get { return m_touches.Length; } }
		public static Touch[] touches { get { return (Touch[])m_touches.Clone(); } }
		public static Touch GetTouch(int index) { return m_touches[index]; }

		// ---- host/test side ----

		public static void SetMousePosition(Vector3 position) { m_mousePosition = position; }

		public static void PressMouse(int button)
		{
			if (buttonsHeld.Add(button)) buttonsDown.Add(button);
		}

		public static void ReleaseMouse(int button)
		{
			if (buttonsHeld.Remove(button)) buttonsUp.Add(button);
		}

		public static void PressKey(KeyCode key)
		{
			if (keysHeld.Add(key)) keysDown.Add(key);
		}

		public static void ReleaseKey(KeyCode key)
		{
			if (keysHeld.Remove(key)) keysUp.Add(key);
		}

		public static void SetTouches(params Touch[] touches) { m_touches = touches ?? new Touch[0]; }

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		/// End of a frame: the one-frame Down/Up states are over.
		internal static void EndFrame()
		{
			buttonsDown.Clear();
			buttonsUp.Clear();
			keysDown.Clear();
			keysUp.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			buttonsHeld.Clear();
			keysHeld.Clear();
			m_mousePosition = Vector3.zero;
			m_touches = new Touch[0];
			axes.Clear();
			multiTouchEnabled = true;
		}
	}
}
