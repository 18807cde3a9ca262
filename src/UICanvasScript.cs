/*
 * Controls the main menu and settings canvas. StartUICanvas opens the main menu and shows the
 * stored coin total. The menu buttons set GameManager flags and move GameStates to the next
 * screen. Each settings toggle stores "true" or "false" in PlayerPrefs and swaps button textures
 * loaded from Resources. SettingsButtonClick rebuilds those textures from PlayerPrefs, not from
 * the bool fields, so the fields only reflect toggles made since the object loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvasScript : MonoBehaviour {
	#region Public Varables
	public GameObject MainMenuPanel;
	public GameObject SettingsPanel;
	public RawImage CameraControlFront;
	public RawImage CameraControlBack;
	public RawImage PlayContolSwipe;
	public RawImage PlayControlTap;
	public RawImage SoundOn;
	public RawImage SoundOff;
	public RawImage CommentaryOn;
	public RawImage CommentaryOff;
	
	
	public Text CoinsDisplay;
	
	public bool isFrontView = false;
	public bool isSwipeControl = false;
	public bool isSound  = false;
	public bool isCommentary  = false;
		
	#endregion

	#region Singleton
	private static UICanvasScript _instance = null;
	/// <summary>
	/// Finds the canvas the first time it is asked for and caches it. It returns null when the
	/// scene has none.
	/// </summary>
	public static UICanvasScript SharedInstance{
		get{
			if(_instance ==  null){
				_instance = FindObjectOfType (typeof(UICanvasScript)) as UICanvasScript;
			}
			return _instance;
		}
	}
	#endregion

	public void StartUICanvas()
	{
		// Closing first leaves the main menu as the only visible panel.
		CloseAllPanel ();
		MainMenuPanel.SetActive(true);

		// A missing key reads as 0, so the display shows 0 coins.
		CoinsDisplay.text = PlayerPrefs.GetInt("TotalCoinsEarned").ToString();		
	}
	
	void Update()
	{	}

	#region Menu Buttons

	public void CloseAllPanel()
	{
		MainMenuPanel.SetActive (false);
		SettingsPanel.SetActive (false);
	}

	#region MENU_PANEL
	public void QuickMatchButtonClick()
	{
		// The "Q" prefix namespaces the save keys. The checks below read
		// "QisShowGameSaveDataPopup" and "QFistSaveData".
		GameManager.SharedInstance.DataPrefix = "Q";

		// Both flags must equal exactly 1. A missing key reads as 0, so a first run takes the else
		// branch.
		if (PlayerPrefs.GetInt (GameManager.SharedInstance.DataPrefix + "isShowGameSaveDataPopup") == 1
		    &&
		    PlayerPrefs.GetInt (GameManager.SharedInstance.DataPrefix + "FistSaveData") == 1) {
			PlayerPrefs.SetInt ("QuickMatchSelected", 1);
			GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM);
		}
		else {
			
			GameManager.SharedInstance.isInsufficientBal2 = false;
			GameManager.SharedInstance.IngameFlag  = false;
			GameManager.SharedInstance.isFunMode  = false;
			GameManager.SharedInstance.isVunglePlayedForFreeCoins = false;
			// The comparison includes zero, so a zero balance still reaches team selection. Only a
			// negative total is stopped.
			if (GameManager.SharedInstance.Total_Coins >= 0) {
				GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM);
				GameManager.SharedInstance.playerTeamIndex = PlayerPrefs.GetInt ("playerTeamIndex");	
			}
			else {
				// isInsufficientBal is raised only when PlateOffset is zero or below. The other
				// two flags are cleared either way.
				if(GameManager.SharedInstance.PlateOffset <= 0f){
					GameManager.SharedInstance.isInsufficientBal = true;
				}
				GameManager.SharedInstance.isInsufficientBal1  = false;
				GameManager.SharedInstance.isInsufficientBal2 = false;
			}
		}

		// Panels close in every branch, including a blocked start for lack of coins.
		CloseAllPanel ();
	}

	public void TournamentButtonClick()
	{
		GameManager.SharedInstance.isPlayingTournament = true;
	
		
		// A value of 0, which is also what a missing key gives, starts a new tournament at team
		// selection. Any other value resumes an existing one.
		if (PlayerPrefs.GetInt ("ShowTournamentTeamSelectScreen") == 0) {
			GameManager.SharedInstance.Tournament_PopUp_Flag = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
		}
		else {
			
			GameManager.SharedInstance.setTournamentParameters();
			GameManager.SharedInstance.Tournament_PopUp_Flag = true;
			
			// Rounds 0 to 2 open the group table. For example, round 2 goes to the points table
			// and round 3 goes to the team match screen.
			if (GameManager.SharedInstance.playerTournamentRoundIndex < 3) {
				GameStates.SetCurrent_State_TO (GAME_STATE.GROUP_POINTS_TABLE);
			}
			
			else {
				
				GameStates.SetCurrent_State_TO (GAME_STATE.TOUR_TEAMS_MATCH);			
			}
		}

		CloseAllPanel ();
	}
	#endregion
	#region SETTINGS	

	public void SettingsButtonClick()
	{
		CloseAllPanel ();
		SettingsPanel.SetActive (true);
		
		// Any stored value other than exactly "true", including a missing key, takes the else
		// branch.
		if (PlayerPrefs.GetString("isFrontView") == "true") {			
			CameraControlFront.texture = Resources.Load ("UI_Texture/BTN_front_Active") as Texture;		
			CameraControlBack.texture = Resources.Load ("UI_Texture/BTN_BACK_normal") as Texture;			
		}
		else {			
			CameraControlFront.texture = Resources.Load ("UI_Texture/BTN_front_normal") as Texture;			
			CameraControlBack.texture = Resources.Load ("UI_Texture/BTN_BACK_Active") as Texture;
		}
		
		// Each branch loads the same texture pair as the matching toggle method. This way,
		// reopening settings shows what the last toggle showed.
		if (PlayerPrefs.GetString("isSwipeControl") == "true") {			
			
			PlayContolSwipe.texture = Resources.Load ("UI_Texture/BTN_SWIPE_normal") as Texture;			
			PlayControlTap.texture = Resources.Load ("UI_Texture/BTN_TAP_Active") as Texture;
		}
		else {			
			PlayContolSwipe.texture = Resources.Load ("UI_Texture/BTN_SWIPE_ACTIVE") as Texture;			
			PlayControlTap.texture = Resources.Load ("UI_Texture/BTN_TAP_normal") as Texture;
		}
		
		// Sound uses ON textures on both images when enabled and OFF textures on both when
		// disabled. Commentary follows the same pattern.
		if (PlayerPrefs.GetString("isSound") == "true") {			
			SoundOn.texture = Resources.Load ("UI_Texture/BTN_ON_normal") as Texture;			
			SoundOff.texture = Resources.Load ("UI_Texture/BTN_ON_ACTIVE") as Texture;
		}
		else {			
			SoundOn.texture = Resources.Load ("UI_Texture/BTN_OFF_Active") as Texture;			
			SoundOff.texture = Resources.Load ("UI_Texture/BTN_OFF_normal") as Texture;
		}
		
		if (PlayerPrefs.GetString("isCommentary") == "true") {			
			CommentaryOn.texture = Resources.Load ("UI_Texture/BTN_ON_normal") as Texture;			
			CommentaryOff.texture = Resources.Load ("UI_Texture/BTN_ON_ACTIVE") as Texture;
		}
		else {			
			CommentaryOn.texture = Resources.Load ("UI_Texture/BTN_OFF_Active") as Texture;			
			CommentaryOff.texture = Resources.Load ("UI_Texture/BTN_OFF_normal") as Texture;
		}
	}
	
	public void SettingsBackButtonClick()
	{
		CloseAllPanel ();
		MainMenuPanel.SetActive(true);
	}

	/// <summary>
	/// The bool field and the stored string are set together, but SettingsButtonClick reads only
	/// the string. Each toggle loads its textures again through Resources.Load on every call.
	/// </summary>
	public void CameraToggleValue_On(){		
		isFrontView = true;
		PlayerPrefs.SetString("isFrontView", "true");
		CameraControlFront.texture = Resources.Load ("UI_Texture/BTN_front_Active") as Texture;		
		CameraControlBack.texture = Resources.Load ("UI_Texture/BTN_BACK_normal") as Texture;
	}
	public void CameraToggleValue_Off(){
		isFrontView = false;
		PlayerPrefs.SetString("isFrontView", "false");
		CameraControlFront.texture = Resources.Load ("UI_Texture/BTN_front_normal") as Texture;		
		CameraControlBack.texture = Resources.Load ("UI_Texture/BTN_BACK_Active") as Texture;
	}
	/// <summary>
	/// Stores "true" for swipe and uses the same texture pair as the swipe branch of
	/// SettingsButtonClick.
	/// </summary>
	public void PlayerControlToggleValue_On(){
		isSwipeControl = true;
		PlayerPrefs.SetString ("isSwipeControl", "true");
		PlayContolSwipe.texture = Resources.Load ("UI_Texture/BTN_SWIPE_normal") as Texture;		
		PlayControlTap.texture = Resources.Load ("UI_Texture/BTN_TAP_Active") as Texture;
	}
	
	public void PlayerControlToggleValue_Off() {
		isSwipeControl = false;
		PlayerPrefs.SetString ("isSwipeControl", "false");				
		PlayContolSwipe.texture = Resources.Load ("UI_Texture/BTN_SWIPE_ACTIVE") as Texture;		
		PlayControlTap.texture = Resources.Load ("UI_Texture/BTN_TAP_normal") as Texture;
	}	
	
	/// <summary>
	/// The pair of ON textures here must match the "true" branch of SettingsButtonClick, or
	/// reopening settings would show a different state.
	/// </summary>
	public void SoundToggleValue_On(){
		isSound = true;
		PlayerPrefs.SetString ("isSound", "true");
		SoundOn.texture = Resources.Load ("UI_Texture/BTN_ON_normal") as Texture;		
		SoundOff.texture = Resources.Load ("UI_Texture/BTN_ON_ACTIVE") as Texture;
	}
	
	public void SoundToggleValue_Off() {
		isSound = false;
		PlayerPrefs.SetString ("isSound", "false");	
		SoundOn.texture = Resources.Load ("UI_Texture/BTN_OFF_Active") as Texture;		
		SoundOff.texture = Resources.Load ("UI_Texture/BTN_OFF_normal") as Texture;
	}
	
	public void CommentaryToggleValue_On(){
	isCommentary = true;
		PlayerPrefs.SetString("isCommentary", "true");
		CommentaryOn.texture = Resources.Load ("UI_Texture/BTN_ON_normal") as Texture;		
		CommentaryOff.texture = Resources.Load ("UI_Texture/BTN_ON_ACTIVE") as Texture;		
	}
	
	/// <summary>
	/// Mirrors SoundToggleValue_Off for the commentary images and key.
	/// </summary>
	public void CommentaryToggleValue_Off() {
		isCommentary = false;
		PlayerPrefs.SetString("isCommentary", "false");
		CommentaryOn.texture = Resources.Load ("UI_Texture/BTN_OFF_Active") as Texture;		
		CommentaryOff.texture = Resources.Load ("UI_Texture/BTN_OFF_normal") as Texture;
	}		
	
	#endregion
	#endregion
}
