using UnityEngine;

/// <summary>
/// Unlock state of the challenge levels. Level n of challenge t is open while PlayerPrefs
/// "Subchallenge_t_n" is 1, the key the challenge screens and the challenge result write.
/// </summary>
public class SubChallenges_Unlock : MonoBehaviour
{
	private static SubChallenges_Unlock _instance;

	/// <summary>
	/// Looks up the scene instance once and caches it; stays null if none exists.
	/// </summary>
	public static SubChallenges_Unlock SharedInstance
	{
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(SubChallenges_Unlock)) as SubChallenges_Unlock;
			}
			return _instance;
		}
	}

	// The enums start at SUB_CHALLENGE_2 = 1, so the level number is the value plus one.
	public bool isUnLock (SUBCHALLENGE_ONE level)
	{
		return IsLevelUnLocked (1, (int)level + 1);
	}

	public bool isUnLock (SUBCHALLENGE_TWO level)
	{
		return IsLevelUnLocked (2, (int)level + 1);
	}

	public bool isUnLock (SUBCHALLENGE_THREE level)
	{
		return IsLevelUnLocked (3, (int)level + 1);
	}

	public bool isUnLock (SUBCHALLENGE_FOUR level)
	{
		return IsLevelUnLocked (4, (int)level + 1);
	}

	bool IsLevelUnLocked (int challenge, int level)
	{
		return PlayerPrefs.GetInt ("Subchallenge_" + challenge + "_" + level) == 1;
	}
}
