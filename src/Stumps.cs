using UnityEngine;

/// <summary>
/// The stumps at the batsman's end. play breaks them with one of the clips of their Animation: a
/// bowled ball (BallScript, on the "Stumps" collision) or a stumping or run out (WicketKeeper).
/// The clips are named as the STUMPS_ANIMATION values.
/// </summary>
public class Stumps : MonoBehaviour {

	public STUMPS_ANIMATION currentAnimation;
	public float animationSpeed = 1f;

	internal Animation animation_Stumps;

	/// <summary>
	/// Set in Awake: the umpire replaces the broken stumps with a fresh copy of the prefab after a
	/// not-out call, and the copy's Awake makes it the instance.
	/// </summary>
	private static Stumps _instance = null;
	public static Stumps SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Stumps)) as Stumps;
			}
			return _instance;
		}
	}

	void Awake () {
		_instance = this;
		animation_Stumps = GetComponent<Animation> ();
	}

	void OnDestroy () {
		if (_instance == this) {
			_instance = null;
		}
	}

	/// <summary>
	/// Plays the breaking clip from its start; a second call replaces the clip that is playing.
	/// </summary>
	public void play (STUMPS_ANIMATION animationType) {
		currentAnimation = animationType;
		string clipName = animationType.ToString ();
		animation_Stumps [clipName].speed = animationSpeed;
		animation_Stumps.Play (clipName);
	}
}
