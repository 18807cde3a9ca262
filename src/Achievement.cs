/*
 * Tracks achievement unlocks and holds the state for a sliding notification plate. UnLock does
 * nothing in fun mode. Otherwise it sets a 0/1 PlayerPrefs flag keyed by the matching
 * GameManager.AchievementIcons entry and reports the id from AchievementArray2 to GPGSManager. It
 * then queues the id in achievementList for moveAchievementPlate to consume. isUnLock reads the
 * same flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Achievement : MonoBehaviour
{
	/// <summary>
	/// Filled on the first SharedInstance access.
	/// </summary>
	private static Achievement _instance = null;

	public bool showAchievement = false;
	
	/// <summary>
	/// Indexed by the same ACHIEVEMENTS value as GameManager's AchievementIcons and AchievementIds,
	/// so the order must follow the enum; any value from 26 up is out of range here.
	/// </summary>
	public string[] AchievementArray2 = new string[] {"ACHIEVEMENT_ID_01","ACHIEVEMENT_ID_02","ACHIEVEMENT_ID_03","ACHIEVEMENT_ID_04","ACHIEVEMENT_ID_05","ACHIEVEMENT_ID_06","ACHIEVEMENT_ID_07","ACHIEVEMENT_ID_08","ACHIEVEMENT_ID_09","ACHIEVEMENT_ID_10","ACHIEVEMENT_ID_11","ACHIEVEMENT_ID_12","ACHIEVEMENT_ID_13","ACHIEVEMENT_ID_14","ACHIEVEMENT_ID_15","ACHIEVEMENT_ID_16","ACHIEVEMENT_ID_17","ACHIEVEMENT_ID_18","ACHIEVEMENT_ID_19","ACHIEVEMENT_ID_20","ACHIEVEMENT_ID_21","ACHIEVEMENT_ID_22","ACHIEVEMENT_ID_23","ACHIEVEMENT_ID_24","ACHIEVEMENT_ID_25","ACHIEVEMENT_ID_26"};  
	
	private int currentAchievementId = 0;
	public int count = 0;
	
	/// <summary>
	/// Ids unlocked but not yet shown; UnLock appends and moveAchievementPlate removes from the
	/// front.
	/// </summary>
	private ArrayList achievementList = new ArrayList();

	/// <summary>
	/// Animated between -94 and just past -3 by moveAchievementPlate.
	/// </summary>
	private float plateX = -94;
	
	internal int achievement_index;
	string teststring = "teststring";
	/// <summary>
	/// FindObjectOfType is repeated on every access while no instance has been found.
	/// </summary>
	public static Achievement SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Achievement)) as Achievement;
			}
			
			return _instance;
		}
	}
	
	void Start ()
	{
		string test =  "Serial's Hitter".Replace(" ", string.Empty).ToLower().Replace("'s", string.Empty).ToLower();

		 
	}

	public void AchievementsGUI ()
	{

	}
	
	
	public void UnLock (ACHIEVEMENTS achievementId)
	{
		if (!GameManager.SharedInstance.isFunMode)
		{
			// An unset key reads as 0, so only the first unlock of an id gets past here and later
			// calls are ignored.
			if (PlayerPrefs.GetInt (GameManager.SharedInstance.AchievementIcons [(int)achievementId]) == 0) {
				PlayerPrefs.SetInt (GameManager.SharedInstance.AchievementIcons [(int)achievementId], 1);
				
				MBSingleton<GPGSManager>.Instance.UnlockAchievement(AchievementArray2 [(int)achievementId]);
				
				
				achievementList.Add (achievementId);
				
				string achievementStringId = GameManager.SharedInstance.AchievementIds [(int)achievementId];
				teststring = "inside post achievement id" + achievementStringId + "count:" + count;
				
				
				achievement_index = (int) achievementId;
			}
		}
	}
	
	/// <summary>
	/// True only when the stored value is exactly 1.
	/// </summary>
	public bool isUnLock (ACHIEVEMENTS achievementId)
	{
		return (PlayerPrefs.GetInt (GameManager.SharedInstance.AchievementIcons [(int)achievementId]) == 1) ? true : false;
	}
	
	
	/// <summary>
	/// Needs at least one queued id, since it reads index 0 unguarded. Moving at 150 units per
	/// second, the plate takes about (94 - 3) / 150 ≈ 0.6 s to slide in, then the same to slide
	/// back.
	/// </summary>
	IEnumerator moveAchievementPlate ()
	{

			showAchievement = true;
			count++;
			currentAchievementId = (int)achievementList [0];  
			achievementList.RemoveAt (0);
			plateX = -94;
			while (plateX <= -3) {
				yield return new WaitForSeconds (0);
				plateX += Time.deltaTime * 150;
			}
			
			// Holds the plate in place for two seconds before it slides back.
			yield return new WaitForSeconds (2);
		
			while (plateX >= -94) {
				yield return new WaitForSeconds (0);
				plateX -= Time.deltaTime * 150;
			}
			showAchievement = false;
		
		yield return new WaitForSeconds(0.5f);

	}				
}
