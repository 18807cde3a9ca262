using UnityEngine;

/// <summary>
/// Touch input for placing the ball cursor while the player bowls. BallIndicatorScript.setBallCursor
/// calls UpdateTap each frame of SET_BALL_CURSOR, after BallCursor has handled the mouse, unless the
/// touch is over another on-screen button. A tap puts the cursor on the pitch under the finger, and
/// the same finger then drags it; the pitch buttons of setBallCursor confirm the spot.
/// </summary>
public class TapControl : MonoBehaviour {

	public Transform BallCursorTrans;
	public int tapCount;

	// -1 while no finger holds the cursor.
	private int lastFingerId = -1;
	// A second tap within this many seconds counts on tapCount.
	private static float tapTimeDelta = 0.2f;
	private float tapTimeWindow;

	private static TapControl _instance = null;
	public static TapControl SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(TapControl)) as TapControl;
			}
			return _instance;
		}
	}

	void Awake () {
		_instance = this;
	}

	void OnDestroy () {
		if (_instance == this) {
			_instance = null;
		}
	}

	void Start () {
		BallCursorTrans = GameObject.FindGameObjectWithTag ("Ball_Cursor").transform;
	}

	/// <summary>
	/// Follows one finger from its Began phase to its Ended phase; other fingers are ignored
	/// meanwhile. Does nothing without an enabled main camera, since the finger is projected
	/// through it.
	/// </summary>
	public void UpdateTap () {
		if (Camera.main == null || !Camera.main.enabled) {
			return;
		}
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			if (lastFingerId == -1 && touch.phase == TouchPhase.Began) {
				lastFingerId = touch.fingerId;
				// Taps closer together than tapTimeDelta add up, as a double tap gives 2.
				if (Time.time <= tapTimeWindow) {
					tapCount++;
				} else {
					tapCount = 1;
				}
				tapTimeWindow = Time.time + tapTimeDelta;
				PlaceCursorAt (touch.position);
			} else if (touch.fingerId == lastFingerId) {
				if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
					PlaceCursorAt (touch.position);
				} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					lastFingerId = -1;
				}
			}
		}
	}

	/// <summary>
	/// Puts the cursor where the ray through the screen point meets the cursor's own height above
	/// the pitch, within BallCursor's drag limits: x from -xLimit to 0.4 and z from 5 to yLimit. A
	/// point at or above the horizon meets no pitch and leaves the cursor where it is.
	/// </summary>
	private void PlaceCursorAt (Vector2 screenPosition) {
		Ray ray = Camera.main.ScreenPointToRay (new Vector3 (screenPosition.x, screenPosition.y, 0f));
		if (ray.direction.y >= 0f) {
			return;
		}
		float distance = (BallCursorTrans.position.y - ray.origin.y) / ray.direction.y;
		Vector3 point = ray.origin + ray.direction * distance;
		BallCursorTrans.position = new Vector3 (Mathf.Clamp (point.x, -BallCursor.SharedInstance.xLimit, 0.4f), 0.05f, Mathf.Clamp (point.z, 5, BallCursor.SharedInstance.yLimit));
	}
}
