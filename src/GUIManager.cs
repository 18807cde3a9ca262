/*
 * Runs the per-frame IMGUI pass for the game's menus. Each OnGUI call draws the current state
 * through its delegate, then handles the back key, any pending GameManager popup, an
 * exit-confirmation dialog and a loading overlay with a random tip, and finally fires OnWelcome.
 * The store_popup_exit flag drives the exit dialog: it disables the GUI while the state draws and
 * re-enables it only for the dialog. Opening the dialog pauses the game with setTimeScale(0), and
 * closing it restores 1. SharedInstance lazily finds the scene's instance.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{	
	public delegate void Welcome();
	public static Welcome OnWelcome;
	
	private static GUIManager	_instance = null;
	public	 int Xpos , Ypos;
	public GameObject Calvebex_lions;
	public Texture2D _defaultGreedyTex;
	
	internal int loadingIndex;
	private bool store_popup_exit;
	private int backkeypresscount;
	
	public static GUIManager SharedInstance
	{
		get 
		{
			// The result is cached after the first successful lookup; while no GUIManager exists
			// in the scene, every access repeats FindObjectOfType and returns null.
			if( _instance == null )
				_instance = GameObject.FindObjectOfType(typeof(GUIManager)) as GUIManager;
			return _instance;
		}
	}
	private int counterforLoading=0;
	public string LoadingText;
	float secToLoad = 0;
	int Count =0;
	
	public int backKeyCount;
	
	public GAME_STATE Gamestate;
	private string[] LoadingTips_msg = new string[]{ 
		"Login everyday for DAILY BONUS rewards.",
		"Try your luck in SPIN AND WIN to get Powerups and Coins.",
		"Put skills and abilities to the test in thrilling CHALLENGES.",
		"Choose to Bat or Bowl, without a toss, in QUICK MATCH.",
		"Take your team to the ultimate victory in TOURNAMENT mode.",
		"Always be on the lookout for fielder OVERTHROWS to get extra runs.",
		"LOFTED SHOTS give a guaranteed boundary when timed right.",
		"BOWL YORKERS to restrict batsman from scoring runs. ",
	"CHECK OUT STORE to get amazing Boosters.",
	"Challenge mode helps player compete for coins.","Complete bonus tasks for additional coins.","Challenge modes tests your skill and ability!"
	,"The more the progression the higher the reward."};
	
	void Start()
	{
		
	}
	
	void PopUp_Exit()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture (86, 128, 788, 367, IMAGE_TYPE.NEW_TEX_PAUSE_BG);
		gui.Label (275, 225, 423, 250, "Do you want to exit from the game ? ", 36, Color.white, TextAnchor.UpperCenter);
		
		// Yes clears three flags when the player is logged in as guest, saves PlayerPrefs, then
		// kills the current process directly.
		if (gui.Button (266, 400, 190, 78, IMAGE_TYPE.NEW_BTN_YES_NORMAL, IMAGE_TYPE.NEW_BTN_YES_ACTIVE, false, null, string.Empty)) {
			if (PlayerPrefs.GetInt ("isLoginAsGuest") == 1) {
				PlayerPrefs.SetInt ("isShowGameSaveDataPopup", 0);
				PlayerPrefs.SetInt ("isPlayingTournamentSET", 0);
				PlayerPrefs.SetInt ("isFunModeSET", 0);
			}
			PlayerPrefs.Save ();
			System.Diagnostics.Process.GetCurrentProcess ().Kill ();
		}
		
		if (gui.Button (508, 400, 190, 73, IMAGE_TYPE.NEW_BTN_NO_NORMAL, IMAGE_TYPE.NEW_BTN_NO_ACTIVE, false, null, string.Empty)) {
			// No hides the dialog, resets the back-press count and resumes time.
			store_popup_exit = false;
			backkeypresscount = 0;
			if (GameManager.SharedInstance != null)
				GameManager.SharedInstance.setTimeScale (1f);
		}
	}
	
	void ShowLoadingAnim()
	{
		secToLoad += Time.deltaTime;
		// The text advances one step every 0.1 s. Count values 0, 1 and 2 set the three texts; at
		// 3 the branch only resets Count and leaves secToLoad unreset, so the next frame shows
		// step 0 again.
		if (secToLoad > 0.1f) {
			Debug.LogError ("here");
			if (Count < 3) {
				switch (Count) {
				case 0:
					LoadingText = "LOADING.";
					break;
				case 1:
					LoadingText = "loading..";
					break;
				case 2:
					LoadingText = "loading...";
					break;
				}
				secToLoad = 0f;
				Count++;
			} else {
				Count = 0;
			}
		}
	}
	
	
	void OnGUI()
	{
		if(GameStates.currentState== GAME_STATE.MAIN_MENU)
		{
			GameManager.SharedInstance.CheckTimeDuration();
		}
		
		gui.setGUIScale();
		
		// Controls drawn by the state delegate are disabled, so the exit dialog below is the only
		// thing that accepts input.
		if (store_popup_exit) {
			GUI.enabled = false;
		}
		
		if (GameStates._currentState != null)
			GameStates._currentState ();		
		
		bool backKeyHandled = false;
		
		if (gui.isBackKeyPressed) {
			
			// On these screens, outside the editor, the back key is consumed here and closes the
			// exit dialog, so neither branch below acts on it.
			if(GameStates.currentState == GAME_STATE.MAINMENU_FBLOGIN || GameStates.currentState == GAME_STATE.LOGO_SCREEN || GameStates.currentState == GAME_STATE.TRIBUTE_SCREEN || GameStates.currentState == GAME_STATE.SETTINGS || GameStates.currentState == GAME_STATE.LOADING || GameStates.currentState == GAME_STATE.CUSTOMLOGIN)
			{
				if(!Application.isEditor)
				{
					store_popup_exit = false;
					backKeyHandled = true;
				}
			}
			
		}
		
		// On the main menu, each back press opens the exit dialog, pauses time and is counted, and
		// the key flag is cleared so the press is handled once.
		if (!backKeyHandled && gui.isBackKeyPressed &&  GameStates.currentState == GAME_STATE.MAIN_MENU ) {
			backkeypresscount++;
			
			store_popup_exit = true;
			gui.isBackKeyPressed = false;
			
			if (GameManager.SharedInstance != null)
				GameManager.SharedInstance.setTimeScale (0f);		
		} 
		else if(!backKeyHandled && gui.isBackKeyPressed && (GameStates.currentState != GAME_STATE.PAUSE_TO_MAIN_MENU && GameStates.currentState != GAME_STATE.MAIN_MENU && GameStates.currentState != GAME_STATE.HELP && GameStates.currentState != GAME_STATE.SETTINGS && GameStates.currentState != GAME_STATE.LOADING && GameStates.currentState != GAME_STATE.CUSTOMLOGIN && GameStates.currentState != GAME_STATE.INGAME))
		{		
			// In any state not excluded above, back pauses time and drops the pending popup type.
			if (GameManager.SharedInstance != null)
				GameManager.SharedInstance.setTimeScale (0f);
			GameManager.currentPopUp= POP_TYPE.NONE;
		}
		
		
		// While a popup is pending, GameManager draws it and time is held at 0 on every pass.
		if (GameManager.currentPopUp != POP_TYPE.NONE) {
			GameManager.SharedInstance.PopUpManager1 ();
			
			if (GameManager.SharedInstance != null)
				GameManager.SharedInstance.setTimeScale (0f);
		}
		
		
		if (store_popup_exit) {
			GUI.enabled = true;
			PopUp_Exit ();
		}
		
		// A second back press while the dialog is open closes it. The first press sets the count
		// to 1 and the next sets it to 2, which resets the count and the flag and resumes time.
		if ((store_popup_exit && backkeypresscount >= 2)) {
			GameManager.isPop = false;
			backkeypresscount = 0;
			store_popup_exit = false;
			if (GameManager.SharedInstance != null)
				GameManager.SharedInstance.setTimeScale (1f);
		}
		
		
		
		
		if (GameManager.SharedInstance.isLoading) {
			
			gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG_TOSS);
			
			
			// loadingIndex is chosen in ActiveLoadingObjects and is always inside the tip array's
			// range.
			gui.Label (120, 437, 735, 100, LoadingTips_msg[loadingIndex] , 20, Color.white,TextAnchor.MiddleCenter);
			
			// counterforLoading cycles from 0 to 89, so each dot count shows for 30 OnGUI calls;
			// for example, 45 / 30 = 1 shows two dots.
			switch (counterforLoading / 30) {
			case 0:
				gui.Label (791, 585, 187, 55, "LOADING.", 34, Color.white, TextAnchor.MiddleLeft);
				break;
			case 1:
				gui.Label (791, 585, 187, 55, "LOADING..", 34, Color.white, TextAnchor.MiddleLeft);
				break;
			case 2:
				gui.Label (791, 585, 187, 55, "LOADING...", 34, Color.white, TextAnchor.MiddleLeft);
				break;
			}
			
			counterforLoading++;
			counterforLoading %= 90;
		}
		
		
		if (OnWelcome != null)
			OnWelcome ();
		
	}	
	
	static int msgIndex = 0;
	
	static string[] LoadingMessages = new string[] {
	"Next upgrade coming soon",
	"Earn coins to buy the Cricket Goodies in the next upgrade",
	
	"Multiplayer Coming Soon",
	
	"Advertisement supports us. Thanks for your cooperation",
	"Thank you for downloading our game",
	"Please post your feedback on Google play or on the facebook page"
	};
	
	public void displayMessage()
	{
		
		// The index moves through the six messages and returns to 0 after the last one.
		msgIndex ++;
		if (msgIndex >= LoadingMessages.Length)
			msgIndex = 0;
	}
	
	internal void ActiveLoadingObjects(bool active)
	{
		// Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
		// Length-1. A new tip is chosen on both activation and deactivation.
		loadingIndex= Random.Range(0,LoadingTips_msg.Length);
		GameManager.SharedInstance.CanvasTeam.SetActive (active);
		Calvebex_lions.SetActive (active);
	}
}
