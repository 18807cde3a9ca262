/*
 * Shows the coin breakdown at the end of a challenge match and offers either a next-match or a
 * main-menu button, depending on whether the match was won. Both buttons first reset the stored
 * objective flags, then send a result event keyed by CurrentChallengeNo, then hand control to the
 * game manager. Only the next-match path unlocks another challenge in PlayerPrefs.
 * CurrentChallengeNo 0 to 3 reads the selector classes 2 to 5 in order; any other value skips the
 * unlock and the event.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeResult : StateBehaviour
{
	public Text m_PrimaryObj;
	public Text m_SecendaryObj1;
	public Text m_SecondaryObj2;
	public Text m_BonusObj;
	public Text m_BallsRemaining;
	public Text m_Total;

	public GameObject m_nextMatchButton;
	public GameObject m_mainMenuButton;

	private void OnEnable()
	{
		FillData();
	}

	private void FillData()
	{
		// The shared flag is raised and this behaviour's own coroutines are stopped before the
		// results are drawn.
		GameManager.SharedInstance.stopAllCoroutine = true;

		StopAllCoroutines();
		m_PrimaryObj.text = (GameManager.SharedInstance.primaryCoins).ToString() + " Coins";
		m_SecendaryObj1.text = (GameManager.SharedInstance.secondary1Coins).ToString() + " Coins";
		m_SecondaryObj2.text = (GameManager.SharedInstance.secondary2Coins).ToString() + " Coins";

		if (GameManager.SharedInstance.defaultcoins != 0) {
			// The bonus row's parent is shown only for a nonzero bonus, so a zero bonus hides the
			// whole row, not just its text.
			m_BonusObj.transform.parent.gameObject.SetActive (true);
			m_BonusObj.text = (GameManager.SharedInstance.defaultcoins) + " Coins";
		} else {
			m_BonusObj.transform.parent.gameObject.SetActive (false);
		}
		// The total always adds all four values; for example, 100, 50, 50 and a 0 bonus give "200
		// Coins" with the bonus row hidden.
		m_Total.text = (GameManager.SharedInstance.primaryCoins + GameManager.SharedInstance.secondary1Coins + GameManager.SharedInstance.secondary2Coins + GameManager.SharedInstance.defaultcoins).ToString() + " Coins";

		GameManager.SharedInstance.IngameFlag = false;
		EnableButton ();
	}
	private void EnableButton(){
		// Exactly one of the two buttons is active: a win shows Next Match, and anything else
		// shows Main Menu.
		if (GameManager.SharedInstance.isQuickChallengeWin) {
			m_nextMatchButton.SetActive (true);
			m_mainMenuButton.SetActive (false);
		} else {
			m_mainMenuButton.SetActive (true);
			m_nextMatchButton.SetActive (false);
		}
	}

	public void OnNextMatchButtonClick()
	{
		
		ResetPrefs ();
		switch (GameManager.SharedInstance.CurrentChallengeNo) {
		case 0:
			UnlockNextChallengeMode (GameManager.SharedInstance.CurrentChallengeNo, SwipeScrollableObjects2.currentSelectedOption+1);
			// This event carries the zero-based option and, further on, the challenge reward coins
			// and the total coins as strings.
			RGAnalyticsManager.SendEvent ("Challenges_Match_Result", "Beginner", SwipeScrollableObjects2.currentSelectedOption+"" , "win" , "Next Match" ,  "" , ""  , ""  , ""  , "" , "Sorce" ,  "1" , GameManager.SharedInstance.challengerewardcoins  + "" , GameManager.SharedInstance.Total_Coins.ToString() ,"");
			break;
		case 1:
			// The index to unlock is the selected zero-based option plus one; for example, mode 1
			// with option 4 passes 5, which unlocks "Subchallenge_3_1".
			UnlockNextChallengeMode (GameManager.SharedInstance.CurrentChallengeNo, SwipeScrollableObjects3.currentSelectedOption+1);
			RGAnalyticsManager.SendEvent ("Challenges_Match_Result", "Profesional", SwipeScrollableObjects3.currentSelectedOption+"" , "win" , "Next Match" ,  "" , "" , "" , "" , "" ,  "Sorce" ,  "1" , GameManager.SharedInstance.challengerewardcoins  + "", GameManager.SharedInstance.Total_Coins.ToString() ,"");
			break;
		case 2:
			UnlockNextChallengeMode (GameManager.SharedInstance.CurrentChallengeNo, SwipeScrollableObjects4.currentSelectedOption+1);
			RGAnalyticsManager.SendEvent ("Challenges_Match_Result", "Legendary", SwipeScrollableObjects4.currentSelectedOption+"" , "win" , "Next Match" ,  ""  , ""  , ""  , ""  , ""  ,  "Sorce" ,  "1" ,  GameManager.SharedInstance.challengerewardcoins + "", GameManager.SharedInstance.Total_Coins.ToString() ,"" );
			break;
		case 3:
			UnlockNextChallengeMode (GameManager.SharedInstance.CurrentChallengeNo, SwipeScrollableObjects5.currentSelectedOption+1);
			RGAnalyticsManager.SendEvent ("Challenges_Match_Result", "World_Class", SwipeScrollableObjects5.currentSelectedOption+"" , "win" , "Next Match" ,  "" , "" , ""  , ""  , ""  ,  "Sorce" ,  "1" , GameManager.SharedInstance.challengerewardcoins  + "", GameManager.SharedInstance.Total_Coins.ToString() ,"") ;
			break;
		}
		GameManager.SharedInstance.OnChallengeResultNextMatchButtonClick();
	}

	public void OnMainMenuButtonClick()
	{
		ResetPrefs ();
		switch (GameManager.SharedInstance.CurrentChallengeNo) {
		case 0:
			// A loss sends the same event name with every reward field empty and unlocks nothing.
			RGAnalyticsManager.SendEvent ("Challenges_Match_Result", "Beginner", SwipeScrollableObjects2.currentSelectedOption+"" , "lose" , "MainMenu" ,  "" , "" , ""  , ""  , ""  , ""  , ""  , ""  , ""  , "" );
			break;
		case 1:
			RGAnalyticsManager.SendEvent ("Challenges_Match_Result", "Profesional", SwipeScrollableObjects3.currentSelectedOption+"" , "lose" , "MainMenu" ,  "" , "" , ""  , ""  , ""  , ""  , ""  , ""  , ""  , "" );
			break;
		case 2:
			RGAnalyticsManager.SendEvent ("Challenges_Match_Result", "Legendary", SwipeScrollableObjects4.currentSelectedOption+"" , "lose" , "MainMenu" ,  "" , "" , ""  , ""  , ""  , ""  , ""  , ""  , ""  , "" );
			break;
		case 3:
			RGAnalyticsManager.SendEvent ("Challenges_Match_Result", "World_Class", SwipeScrollableObjects5.currentSelectedOption+"" , "lose" , "MainMenu" ,  "" , "" , ""  , ""  , ""  , ""  , ""  , ""  , ""  , "" );
			break;
		}
		GameManager.SharedInstance.OnChallengeResultMainMenuButtonClick();
	}

	void ResetPrefs()
	{
		// The three objective flags are stored as the string "false", not as integers, and are
		// reset before either button hands off.
		PlayerPrefs.SetString ("primaryObj", "false");
		PlayerPrefs.SetString ("secondaryObj1", "false");
		PlayerPrefs.SetString ("secondaryObj2", "false");
	}
	/// <summary>
	/// Keys are "Subchallenge_&lt;mode+1&gt;_&lt;index+1&gt;" for the zero-based index. An index of 5 or
	/// more unlocks level 1 of the next mode instead; for example mode 0, index 5 sets "Subchallenge_2_1".
	/// </summary>
	private void UnlockNextChallengeMode(int _Mode,int _UnlockChallengeIndex){
		if (_UnlockChallengeIndex < 5) {
			PlayerPrefs.SetInt ("Subchallenge_" + (_Mode + 1) + "_" + (_UnlockChallengeIndex + 1), 1);
		} else {
			PlayerPrefs.SetInt ("Subchallenge_" + (_Mode + 2) + "_" + 1, 1);
		}
	}
}
