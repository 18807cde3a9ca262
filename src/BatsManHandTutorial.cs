/*
 * Runs a first-time batting tutorial for the player's first MaxTimeToShowTut balls, counted in
 * NoOfTimeToShow and saved under the NoOfTutorialBallsHit pref. While the match is in
 * START_BOWLING or READY_TO_PLAY, Update steps through a movement hint, a loft hint, and then,
 * once BatsManTutorial sets ReadyToball, a swipe hand or a tap-button hint chosen by controlCount.
 * Each stage freezes play with Time.timeScale 0 and resumes it on a tap, with button taps found by
 * raycasting from cam. The ShowingHandTutorial pref is set to 1 while a stage is up and to 0
 * otherwise.
 */
using UnityEngine;

public class BatsManHandTutorial : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake and read by BatsManTutorial.
	/// </summary>
	public static BatsManHandTutorial Instance;
	//The animation Controller which will Controll all the animation of The Hands 
	public Animator AnimHand;

	//a bool which will help to show the Hand
	public bool ShowHand;
	public bool StartTutorial;

	//Wnat animation to play on startup
	public int WhichAnimeToPlay;
	//The Hand Tutorial Game object to set True / false 
	public GameObject HandTutorial;
	//A bool which will help hand tutorial start
	public bool ReadyToball;
	/// <summary>
	/// Guards the per-ball setup of the hand or tap stage so it runs on its first frame only;
	/// cleared when that ball's tap is taken.
	/// </summary>
	public bool Once;
	/// <summary>
	/// Tutorial balls completed; read from prefs in Start and written back each time it is
	/// incremented.
	/// </summary>
	public int NoOfTimeToShow;
	public float DistBetweenBatsManAndBallCursor;
	public float angleBetweenBatsmanAndBallCursor;
	public GameObject BallCursor;
	public GameObject Player;
	public tk2dTextMesh herlper;
	public GameObject MovementTut;
	public bool startMovTut;
	public GameObject LoftTut;
	public bool StartLoftTut;
	public bool ActivateLoft;
	public tk2dTextMesh textTut;
	public string[] TextToShow;
	public GameObject TextHolder;
	public int MaxTimeToShowTut;
	public tk2dTextMesh Helper;
	public bool ShowingHandTutFinal;
	public int CountToTouch;
	public GameObject Tap1TutHand;
	public GameObject Tap2TutHand;
	/// <summary>
	/// Tap-button taps taken; 0 shows the left-button hint, any higher value the right-button hint.
	/// </summary>
	public int TappinfCount;
	public GameObject TapImage;
	public BoxCollider LeftButton,RightButton;
	bool isPaused=false;
	/// <summary>
	/// Set when the app loses focus or is paused; the focus and pause handlers never clear it, only
	/// taps in Update do.
	/// </summary>
	public bool GameWaspaused;
	RaycastHit hit;
	Ray ray;
	public Camera cam;
	bool OnlyOncePerValueChange;
	/// <summary>
	/// With DoneSecondTut, DelayTime and PassedLastFatue this forms the swipe stage's one-second
	/// timer: DoneSecondTut starts DelayTime counting, CoolDownToSelectShot marks its end, and
	/// PassedLastFatue records that the stage was completed.
	/// </summary>
	public bool CoolDownToSelectShot;
	public bool DoneSecondTut;
	public float DelayTime;
	public bool PassedLastFatue;
	void Awake()
	{
		Instance = this;
	}
	

	void OnGUI()

	{

	}

	/// <summary>
	/// Losing focus only sets GameWaspaused; regaining it leaves the flag for Update to clear.
	/// </summary>
	void OnApplicationFocus(bool hasFocus)
	{
		isPaused = !hasFocus;

		if (isPaused) {
			GameWaspaused=true;
		}
		
	}

	void OnApplicationPause(bool pauseStatus)
	{
		isPaused = pauseStatus;

		if (isPaused) {
			GameWaspaused=true;
		}
		
	}

	// Use this for initialization
	void Start () {
		// Restores progress so the tutorial stays off once the count reaches MaxTimeToShowTut; a
		// missing key reads as 0.
		NoOfTimeToShow = PlayerPrefs.GetInt ("NoOfTutorialBallsHit");
		PlayerPrefs.SetInt ("ShowingHandTutorial",0);
	}
	/// <summary>
	/// Picks the hand animation from the cursor's distance to the batsman and the sign of the
	/// ball's spin. Under 7.6 units the vertical value is -1 and the horizontal follows the spin
	/// (-1, 0 or 1); farther away, left or right spin gives (-1,0) or (1,0) and no spin gives
	/// (0,1). The pair reaches the animator as the Hor and Ver integers.
	/// </summary>
	void CalculateBestHandShot()
	{
		DistBetweenBatsManAndBallCursor =Vector3.Distance (BallCursor.transform.position,Player.transform.position);
		angleBetweenBatsmanAndBallCursor = Vector3.Angle (Player.transform.position, BallCursor.transform.position);
		if (DistBetweenBatsManAndBallCursor < 7.6f) {
						if( BallIndicatorScript.SharedInstance.ballSpinDirection <= -1)
							// CenterLeft
							SetValue = new Vector2 (-1,-1);
						else if (BallIndicatorScript.SharedInstance.ballSpinDirection == 0)
							//Center
							SetValue = new Vector2 (0,-1);
						else if (BallIndicatorScript.SharedInstance.ballSpinDirection >= 1)
							//CenterRight
							SetValue = new Vector2 (1,-1);
				} else {


						if (BallIndicatorScript.SharedInstance.ballSpinDirection <= -1)
								// left
								SetValue = new Vector2 (-1, 0);
						else if (BallIndicatorScript.SharedInstance.ballSpinDirection == 0)
								//straight
								SetValue = new Vector2 (0, 1);
						else if (BallIndicatorScript.SharedInstance.ballSpinDirection >= 1)
								//Right
								SetValue = new Vector2 (1, 0);

		}
		AnimHand.SetInteger ("Hor", Mathf.CeilToInt(SetValue.x)); 
		AnimHand.SetInteger ("Ver",Mathf.CeilToInt(SetValue.y));
	}
	
	/// <summary>
	/// Invoked 0.05 s after the movement tap; starts the loft stage with the second hint text.
	/// </summary>
	void StartLoftTutDelay()
	{
		StartLoftTut = true;
		TextHolder.SetActive (true);
		textTut.text = TextToShow[1];
	}
	public Vector2 SetValue;
	// Update is called once per frame
	void Update () {
		// Everything stops while the pause popup is open, so no stage can freeze or resume time
		// under it.
		if (PopUpManager.PopUpList.Contains (PopUpBase.ePOPUPTYPE.PAUSE_MENU)) {
			return;
		}
		Helper.text = StartTutorial + "/"+GameWaspaused+"/"+CountToTouch;
		if (InGamecontroller.SharedInstance.currentState ==  INGAME_STATES.SHOW_PITCH) {
			ActivateLoft = false;
		}
		// Each frame while tutorial balls remain and the player bats, the tutorial is enabled and
		// the bowler forced to fast.
		if (NoOfTimeToShow < MaxTimeToShowTut && InGamecontroller.SharedInstance.isPlayerBatting ) {
			StartTutorial = true;
			BowlerScript.SharedInstance.bowlerType = BOWLER_TYPE.FAST_BOWLER;
		}

		// Button taps are found by a ray from cam through the pointer and matched on the hit
		// object's name.
		ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit))
		{
			if (hit.transform.name == "Loft"  && Input.GetMouseButtonDown (0)) {
				RGAnalyticsManager.SendEvent("FTUE",NoOfTimeToShow.ToString(),"Loft");

				// After a pause the first Loft tap, outside the pause menu, only clears
				// GameWaspaused; a second tap closes the loft hint.
				if(!GameWaspaused)
				{
					// Time.timeScale != 1 limits this to while the loft stage has play frozen.
					if ( StartTutorial && StartLoftTut && NoOfTimeToShow < MaxTimeToShowTut && InGamecontroller.SharedInstance.isPlayerBatting && Time.timeScale != 1 ) {

						
						Time.timeScale = 1;
						LoftTut.SetActive (false);
						StartLoftTut = false;
						ActivateLoft = true;
					}
				}else
				{
					if(GUIManager.SharedInstance.Gamestate != GAME_STATE.PAUSE_MENU)
					{
						GameWaspaused = false;
					}
				}
			}

			// A tap on either shot button ends the tap-button stage for this ball: it counts and
			// saves a tutorial ball, resumes time, hides the tap hints and re-arms Once for the
			// next ball.
			if (hit.transform.name == "LeftShot"  && Input.GetMouseButtonDown (0)) {
				ShowingHandTutFinal =false;
				OnlyOncePerValueChange =false;
				NoOfTimeToShow++;
				PlayerPrefs.SetInt("NoOfTutorialBallsHit",NoOfTimeToShow);
				Time.timeScale = 1;
				Debug.Log("Here 10");
				TapImage.SetActive(false);
				Tap1TutHand.SetActive(false);
				Tap2TutHand.SetActive(false);
				Once = false;
				CountToTouch = 0;
				TappinfCount++;
				GameWaspaused = false;
				ReadyToball = false;
				BatsmanScript.SharedInstance.BottomLeftButton ();
			}
			if (hit.transform.name == "RightShot" && Input.GetMouseButtonDown (0)) {
				ShowingHandTutFinal =false;
				OnlyOncePerValueChange =false;
				NoOfTimeToShow++;
				PlayerPrefs.SetInt("NoOfTutorialBallsHit",NoOfTimeToShow);
				Time.timeScale = 1;
				Debug.Log("Here 10");
				TapImage.SetActive(false);
				Tap1TutHand.SetActive(false);
				Tap2TutHand.SetActive(false);
				Once = false;
				CountToTouch = 0;
				TappinfCount++;
				GameWaspaused = false;
				ReadyToball = false;
				// The first right tap (the count already includes it and the left tap) plays
				// BottomRightButton; every later right tap plays a straight shot.
				if(TappinfCount >2)
				{
					BatsmanScript.SharedInstance.StraightShot();
				}
				else
				{
					BatsmanScript.SharedInstance.BottomRightButton ();
				}
			}
		}

		// Stage display runs only in these two match states.
		if ((InGamecontroller.SharedInstance.currentState ==  INGAME_STATES.START_BOWLING || InGamecontroller.SharedInstance.currentState ==  INGAME_STATES.READY_TO_PLAY  )) {
			if (StartTutorial && startMovTut && NoOfTimeToShow <MaxTimeToShowTut && InGamecontroller.SharedInstance.isPlayerBatting ) {
					TextHolder.SetActive (true);
					textTut.text = TextToShow[0];
					PlayerPrefs.SetInt("ShowingHandTutorial",1);
					// Set to 0 every frame of the movement stage, so play stays frozen until a tap
					// passes the checks below.
					Time.timeScale = 0;
					MovementTut.SetActive (true);
					if ( Time.timeScale != 1 && Input.GetMouseButtonUp(0)  ) {
						
						if(!GameWaspaused)
						{
							RGAnalyticsManager.SendEvent("FTUE",NoOfTimeToShow.ToString(),"Tap_Arrow");
							Time.timeScale = 1;
							Debug.Log("Here 11");
							MovementTut.SetActive (false);
							startMovTut = false;
							Invoke("StartLoftTutDelay",0.05f);
						}else
						{
							if(GUIManager.SharedInstance.Gamestate != GAME_STATE.PAUSE_MENU)
							{
								GameWaspaused = false;
							}
						}
					}
			} else {
				MovementTut.SetActive (false);
			}
			// The loft stage holds time at 0 each frame until the Loft tap in the raycast block
			// clears StartLoftTut.
			if (StartTutorial && StartLoftTut && NoOfTimeToShow <MaxTimeToShowTut && InGamecontroller.SharedInstance.isPlayerBatting ) {
				PlayerPrefs.SetInt("ShowingHandTutorial",1);
				Time.timeScale = 0;
				LoftTut.SetActive (true);
			} else {
				LoftTut.SetActive (false);
			}
			herlper.text = PassedLastFatue+"/"+InGamecontroller.SharedInstance.showBattingtutorial+"/ReadyToball:-" + ReadyToball+"/StartTutorial"+StartTutorial+"/NoOfTimeToShow"+NoOfTimeToShow;
			// Per-ball stage once BatsManTutorial has set ReadyToball; controlCount 0 gets the
			// swipe hand, any other value the tap buttons.
			if (ReadyToball && StartTutorial && NoOfTimeToShow < MaxTimeToShowTut && InGamecontroller.SharedInstance.isPlayerBatting ) {
				if(GameManager.SharedInstance.controlCount == 0)
				{
					TextHolder.SetActive (true);
					textTut.text = TextToShow[2];
					PlayerPrefs.SetInt("ShowingHandTutorial",1);
					// First frame of the swipe stage: freezes time 0.05 s later via DelayTimeStop,
					// shows and aims the hand, enables the loft shot and swiping, and starts the
					// one-second timer.
					if (!Once) {
						Invoke("DelayTimeStop",0.05f); 
						Once = true; 
						ShowingHandTutFinal =true;
						HandTutorial.SetActive (true);
						CalculateBestHandShot ();
						InGamecontroller.SharedInstance.isLaftShot = true;
						BatsmanScript.SharedInstance.isEnableSwipeHandler = true;
						CoolDownToSelectShot = false;
						PassedLastFatue = false;
						DelayTime = 0.0f;
						DoneSecondTut = true;

					}
					// A release ends the stage if the game was paused and the pause menu is closed
					// or, otherwise, only after the one-second timer has run; both paths count and
					// save a ball and resume time.
					if (Input.GetMouseButtonUp (0)) {
						if(GameWaspaused && GUIManager.SharedInstance.Gamestate != GAME_STATE.PAUSE_MENU)
						{
							RGAnalyticsManager.SendEvent("FTUE",NoOfTimeToShow.ToString(),"Desired_Shot_Direction");
							ShowingHandTutFinal =false;
							OnlyOncePerValueChange =false;
							NoOfTimeToShow++;
							PlayerPrefs.SetInt("NoOfTutorialBallsHit",NoOfTimeToShow);
							Time.timeScale = 1;
							Debug.Log("Here 10");
							HandTutorial.SetActive (false);
							ReadyToball = false;
							Once = false;
							CountToTouch = 0;
							GameWaspaused = false;
							PassedLastFatue = true;
						}
						else
						{
							if(!GameWaspaused && CoolDownToSelectShot)
							{
							RGAnalyticsManager.SendEvent("FTUE",NoOfTimeToShow.ToString(),"Desired_Shot_Direction");
							ShowingHandTutFinal =false;
							OnlyOncePerValueChange =false;
							NoOfTimeToShow++;
							PlayerPrefs.SetInt("NoOfTutorialBallsHit",NoOfTimeToShow);
							Time.timeScale = 1;
							Debug.Log("Here 10");
							HandTutorial.SetActive (false);
							ReadyToball = false;
							Once = false;
							CountToTouch = 0;
							GameWaspaused = false;
							PassedLastFatue = true;
							}
						}		
			
					}
				}else{
					TextHolder.SetActive (true);
					TapImage.SetActive(true);
					PlayerPrefs.SetInt("ShowingHandTutorial",1);
					textTut.text = TextToShow[3];
					// Set up once per ball: the first ball (TappinfCount 0) enables only the left
					// button collider and its hand, later balls only the right one; the tap itself
					// is taken in the raycast block above.
					if(!Once)
					{
						if(TappinfCount == 0)
						{
							LeftButton.enabled = true;
							RightButton.enabled = false;
							Tap1TutHand.SetActive(true);
						}
						if(TappinfCount >0)
						{
							LeftButton.enabled = false;
							RightButton.enabled = true;
							Tap2TutHand.SetActive(true);
						}
						Time.timeScale = 0;
						Once = true;
					}
					if (Input.GetMouseButtonUp (0)) {
						
						
						
					}
				}
			} else if(!startMovTut && !StartLoftTut) {
				PlayerPrefs.SetInt("ShowingHandTutorial",0);
				Time.timeScale = 1;
				HandTutorial.SetActive (false);
				TextHolder.SetActive (false);

			}
			// Ends the tutorial once the count reaches MaxTimeToShowTut; with a limit of 3, after
			// the third ball the count is 3 > 2. StartTutorial is not set again since the count
			// stays at or above the limit.
			if (NoOfTimeToShow > (MaxTimeToShowTut-1) ) {
				StartTutorial = false;
				TextHolder.SetActive (false);
			}
		}
		// DelayTime adds the fixed step per Update call rather than real time; with a 0.02 s fixed
		// step it takes 50 frames to reach 1.0, whether time is frozen or not.
		if(DoneSecondTut)
		{
			DelayTime+=Time.fixedDeltaTime;
			if(DelayTime >= 1.0f)
			{
				CoolDownToSelectShot = true;
				 DoneSecondTut = false;
			}
		}
		// As soon as the timer ends, the swipe stage completes without a tap unless a tap already
		// did; PassedLastFatue stops the ball being counted twice.
		if(CoolDownToSelectShot && !PassedLastFatue)
		{
			RGAnalyticsManager.SendEvent("FTUE",NoOfTimeToShow.ToString(),"Desired_Shot_Direction");
			ShowingHandTutFinal =false;
			OnlyOncePerValueChange =false;
			NoOfTimeToShow++;
			PlayerPrefs.SetInt("NoOfTutorialBallsHit",NoOfTimeToShow);
			Time.timeScale = 1;
			Debug.Log("Here 10");
			HandTutorial.SetActive (false);
			ReadyToball = false;
			Once = false;
			CountToTouch = 0;
			GameWaspaused = false;
			PassedLastFatue = true;
			Debug.LogError("here");
		}
	
	}
	/// <summary>
	/// Sets the same flag as the DelayTime timer.
	/// </summary>
	void CoolDownForSelectShotToHit()
	{
		CoolDownToSelectShot = true;
	
	}
	/// <summary>
	/// Freezes play; scheduled 0.05 s after the swipe hand is shown.
	/// </summary>
	void DelayTimeStop()
	{
		Time.timeScale = 0;
	}
}
