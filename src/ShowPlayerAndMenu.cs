/*
 * Shows the menu player model only in the main menu state, read from GameStates.currentState.
 * Awake sets this once, and CheckMenuPlayerToShowOrNot refreshes it on demand. Update1 handles
 * menu buttons by raycasting from the mouse. A press over a named button swaps in its active
 * sprite. A release over it restores the normal sprite and calls the matching GameManager action.
 * Any release resets all the sprites, and the player and main menu screen are then shown or hidden
 * to match the state.
 */
using UnityEngine;

public class ShowPlayerAndMenu : MonoBehaviour {
	public static ShowPlayerAndMenu Instance;
	public GameObject Player;
	public GAME_STATE GameCurrentState;
	private RaycastHit hit;
	private Ray ray;
	public Camera MyCam;

	public tk2dSprite[] MenuButton;
	public tk2dSprite[] PlayModeButton;
	public GameObject MainMenuScreen;
	public GameObject PlayModeScreen;

	// Use this for initialization
	void Awake () {
		// Sets player visibility once. Later state changes need CheckMenuPlayerToShowOrNot,
		// which also copes with a missing Player.
		Instance = this;
		GameCurrentState = GameStates.currentState;

		if (GameCurrentState == GAME_STATE.MAIN_MENU) {
			Player.SetActive (true);
		}else{
			Player.SetActive (false);
		}
	}

	/// <summary>
	/// Re-reads the global state and skips the toggle when Player is missing.
	/// </summary>
	public void CheckMenuPlayerToShowOrNot() {
		GameCurrentState = GameStates.currentState;

		if (Player != null) {
			if (GameCurrentState == GAME_STATE.MAIN_MENU) {
				Player.SetActive (true);
			} else {
				Player.SetActive (false);
			}
		}
	}
	
	void Update1 () {
		// Uses the state stored by the previous refresh, because the fresh state is read only near
		// the end of this method.
		if (GameCurrentState == GAME_STATE.PLAY_MODE) {
			PlayModeScreen.SetActive (true);
		}else{
			PlayModeScreen.SetActive (false);
		}

		// Only the first collider the ray hits is compared with the button names. A button covered
		// by another collider does not react.
		ray = MyCam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray,out hit)) {
			
			if(Input.GetMouseButtonDown(0)){
				if(hit.transform.name == "QuickMatch")
				{
					MenuButton[0].SetSprite("BTN_MENU_QUICKMATCH_ACTIVE");
				}
				if(hit.transform.name == "Tournament")
				{
					MenuButton[1].SetSprite("BTN_MENU_TOURNAMENT_ACTIVE");
				}
				if(hit.transform.name == "Challenges")
				{
					MenuButton[2].SetSprite("BTN_MENU_CHALLENGE_ACTIVE");
				}
				if(hit.transform.name == "SpinToWin")
				{
					MenuButton[3].SetSprite("BTN_MENU_MINIGAMES_ACTIVE");
				}
				if(hit.transform.name == "BatOnly")
				{
					PlayModeButton[0].SetSprite("BATTINGOnly_Active");
				}
				if(hit.transform.name == "BowlOnly")
				{
					PlayModeButton[1].SetSprite("BowlingOnly_Active");
				}
				if(hit.transform.name == "BatAndBallOnly")
				{
					PlayModeButton[2].SetSprite("Bat_bowl_Active");
				}
			}
			// An action fires only when the release happens over the button itself. Releasing
			// elsewhere cancels the press.
			if (Input.GetMouseButtonUp (0)) {
				if (hit.transform.name == "QuickMatch") {
					MenuButton[0].SetSprite("BTN_MENU_QUICKMATCH_NORMAL");
					GameManager.SharedInstance.QuickMatchButton ();
				}
				if (hit.transform.name == "Tournament") {
					MenuButton[1].SetSprite("BTN_MENU_TOURNAMENT_NORMAL");
					GameManager.SharedInstance.Tournament ();
				}
				if (hit.transform.name == "Challenges") {
					MenuButton[2].SetSprite("BTN_MENU_CHALLENGE_NORMAL");
					GameManager.SharedInstance.Challenges ();
				}
				if (hit.transform.name == "SpinToWin") {
					MenuButton[3].SetSprite("BTN_MENU_MINIGAMES_NORMAL");
					GameManager.SharedInstance.MiniGame();
				}
				if(hit.transform.name == "BatOnly")
				{
					PlayModeButton[0].SetSprite("BATTINGOnly_Normal");
					GameManager.SharedInstance.BattingOnly();
				}
				if(hit.transform.name == "BowlOnly")
				{
					PlayModeButton[1].SetSprite("BowlingOnly_Normal");
					GameManager.SharedInstance.BowlingOnly();
				}
				if(hit.transform.name == "BatAndBallOnly")
				{
					PlayModeButton[2].SetSprite("Bat_bowl_Normal");
					GameManager.SharedInstance.BatAndBowl();
				}
			}
		}
		
		// Runs on any release, even one off every button. This ensures a press that slides away
		// never leaves a button highlighted.
		if (Input.GetMouseButtonUp (0)) {
			MenuButton[0].SetSprite("BTN_MENU_QUICKMATCH_NORMAL");
			MenuButton[1].SetSprite("BTN_MENU_TOURNAMENT_NORMAL");
			MenuButton[2].SetSprite("BTN_MENU_CHALLENGE_NORMAL");
			MenuButton[3].SetSprite("BTN_MENU_MINIGAMES_NORMAL");
			PlayModeButton[0].SetSprite("BATTINGOnly_Normal");
			PlayModeButton[1].SetSprite("BowlingOnly_Normal");
			PlayModeButton[2].SetSprite("Bat_bowl_Normal");
		}

		// MainMenuScreen is toggled together with Player. When Player is null, neither one
		// changes.
		GameCurrentState = GameStates.currentState;
		if (Player != null) {
			if (GameCurrentState == GAME_STATE.MAIN_MENU) {
				Player.SetActive (true);
				MainMenuScreen.SetActive (true);
			} else {
				Player.SetActive (false);
				MainMenuScreen.SetActive (false);
			}
		}
	}
}
