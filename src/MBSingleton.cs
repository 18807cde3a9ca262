using UnityEngine;

/// <summary>
/// Base of the managers that live once in the scene. Instance is the scene's object of type T,
/// found on first use and cached until it is destroyed.
/// </summary>
public class MBSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance = null;

	public static T Instance
	{
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(T)) as T;
			}
			return _instance;
		}
	}

	/// <summary>
	/// Called by GameManager once the remote settings have been read; a manager with nothing to
	/// prepare keeps this empty body.
	/// </summary>
	public virtual void Initialize()
	{
	}
}
