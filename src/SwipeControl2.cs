using UnityEngine;

/// <summary>
/// Horizontal swipe over the quick challenge screen: while the pointer is held, the object
/// follows the drag along x, kept between minX and its starting x. ResetValues puts it back at
/// the start.
/// </summary>
public class SwipeControl2 : MonoBehaviour
{
	private static SwipeControl2 _instance;

	public float minX = -1000f;

	Vector3 m_StartPosition;
	float m_DragStartX;
	float m_PointerStartX;
	bool m_IsDragging = false;

	/// <summary>
	/// Looks up the scene instance once and caches it; stays null if none exists.
	/// </summary>
	public static SwipeControl2 SharedInstance
	{
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(SwipeControl2)) as SwipeControl2;
			}
			return _instance;
		}
	}

	void Awake ()
	{
		m_StartPosition = transform.localPosition;
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			m_IsDragging = true;
			m_PointerStartX = Input.mousePosition.x;
			m_DragStartX = transform.localPosition.x;
		}
		if (m_IsDragging) {
			Vector3 position = transform.localPosition;
			position.x = Mathf.Clamp (m_DragStartX + Input.mousePosition.x - m_PointerStartX, minX, m_StartPosition.x);
			transform.localPosition = position;
			if (Input.GetMouseButtonUp (0)) {
				m_IsDragging = false;
			}
		}
	}

	public void ResetValues ()
	{
		m_IsDragging = false;
		transform.localPosition = m_StartPosition;
	}
}
