using UnityEngine;

/// <summary>
/// Horizontal swipe: while the pointer is held, the object follows the drag along x, kept between
/// minX and its starting x. ResetValues puts it back at the start. Each screen's swipe is its own
/// type T, with its own SharedInstance.
/// </summary>
public class SwipeControl<T> : MonoBehaviour where T : SwipeControl<T>
{
	private static T _instance;

	public float minX = -1000f;

	Vector3 m_StartPosition;
	float m_DragStartX;
	float m_PointerStartX;
	bool m_IsDragging = false;

	/// <summary>
	/// Looks up the scene instance once and caches it; stays null if none exists.
	/// </summary>
	public static T SharedInstance
	{
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(T)) as T;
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
