using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The match controller of the InGame scene. It reads the match set-up that GameManager stored in
/// PlayerPrefs under DataPrefix before loading the scene ("Q" quick match, "T" tournament, "QC"
/// challenge, "H" fun mode), or restores a saved match, runs the toss, and then drives every
/// delivery through INGAME_STATES: GameManager.InGame calls UpdateState on each GUI pass of the
/// INGAME game state, and setCurrentInGameStateTo does each state's entry work. It keeps the score,
/// the over and innings counts, the achievement and challenge counters, and ends the innings and
/// the match.
/// </summary>
public class InGamecontroller : MonoBehaviour
{
	#region Singleton

	private static InGamecontroller _instance = null;

	/// <summary>
	/// Set in Awake; until then the scene is searched, so scripts that wake earlier still find it.
	/// </summary>
	public static InGamecontroller SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(InGamecontroller)) as InGamecontroller;
			}
			return _instance;
		}
	}

	#endregion

	#region Static match data

	/// <summary>
	/// Team names shown on the HUD and the banners, indexed by the team index, in the order of the
	/// country list (CountryInfo.eCountry).
	/// </summary>
	public static string[] CountryNamesNEW1 = { "INDIA", "PAKISTAN", "AUSTRALIA", "NEW ZEALAND", "ZIMBABWE", "SRI LANKA", "SOUTH AFRICA", "WEST INDIES", "ENGLAND", "BANGLADESH" };

	/// <summary>
	/// Coins paid for the match just played; GameManager.updateTotalcoinsEarned writes it and the
	/// match summary shows it.
	/// </summary>
	public static int CurrentCoinsEarned = 0;

	/// <summary>
	/// Stars (objectives met, 0 to 3) of the challenge just played.
	/// </summary>
	public static int CurrentStarCount = 0;

	#endregion

	#region Match state

	public INGAME_STATES currentState = INGAME_STATES.NONE;

	/// <summary>
	/// The PlayerPrefs prefix of the mode being played, as GameManager stored it before the load.
	/// </summary>
	public string DataPrefix = string.Empty;

	public int TotalOversToPlay;
	public int DifficultyIndex;

	public bool isPlayerBatting;
	public bool playerWinToss;
	public bool opponentSelectToBat;
	/// <summary>
	/// 1 when the player bats, 0 when the player bowls; stored as DataPrefix + "isPlayerBatting".
	/// </summary>
	public int BatBallSelectionIndex;
	public bool showPlayerSelectScreenAtStart;
	public bool SelectBowlerScreenAlreadyShown;
	public bool m_isPopupActive;

	/// <summary>
	/// Set when the first innings is over and the other side chases TargetRuns.
	/// </summary>
	public bool inningChange;
	public bool MatchEnd;

	#endregion

	#region Score

	public int CurrentMatchRuns;
	public int WicketCount;
	public int TotalGameExtras;
	public int TargetRuns;
	public int MatchPartnerShip;
	public int NoOfBallsThrown;
	public int NoOfOversDone;
	public int goodBallCnt;
	public int OverExtras;
	public int RunsAtStartOfOver;

	/// <summary>
	/// One entry per delivery of the innings (BowlerScript adds it at release, the umpire corrects
	/// wides and no balls).
	/// </summary>
	public List<BALL_TYPE> BallsTypeList = new List<BALL_TYPE>();
	/// <summary>
	/// One entry per delivery, 1 when it took a wicket, a four or a six. The entry is added when the
	/// bowler starts his run-up, so the last one is always the delivery being played.
	/// </summary>
	public List<int> WicketSequenceList = new List<int>();
	public List<int> FourSequenceList = new List<int>();
	public List<int> SixSequenceList = new List<int>();

	#endregion

	#region Delivery flags

	public bool isDisplayHud = true;
	public bool isFreeHit;
	public bool isResetFreeHitFlag;
	public bool isLeftSideBowler;
	public bool isLaftShot;
	public bool showLaftButton;
	public bool showSideSelectionBtn;
	public bool isSelectPowerUp;
	public bool takeRunDecision;
	public bool AIRunDecision;
	public bool toggleRunButton = true;
	public int tempcountrun;
	/// <summary>
	/// Cleared by BowlerScript when the ball is released and set again once the delivery has been
	/// counted, so a delivery is counted only once.
	/// </summary>
	public bool Once = true;
	public bool OncePerBall;
	/// <summary>
	/// Cleared on entering SHOW_PITCH (and at release); the first SHOW_PITCH pass sets up the HUD.
	/// </summary>
	public bool oncePerPitchShow;
	/// <summary>
	/// Set before StopAllCoroutines to drop a pending setCurrentInGameStateAfter.
	/// </summary>
	public bool stopCoroutine;
	public int no_FunBallsPlayed;
	public bool showBattingtutorial;

	#endregion

	#region Power-ups

	public bool use_Power_SpringBat;
	public bool use_Power_VampireBatsMan;
	public bool use_Power_BatMadUmpire;
	public bool use_Power_SpeedBall;
	public bool use_Power_FireBall;
	public bool use_Power_BallMadUmpire;

	#endregion

	#region Achievement counters

	public int Achievement_RunsAtStartOfOver_20;
	public int Achievement_RunsAtStartOfOver_30;
	public bool Check_BALL_BLASTER;
	public bool Check_GOLDEN_OVER_BAT;
	public bool Check_BATSMEN_DILEMMA;
	public bool Check_BATSMEN_NIGHTMARE;
	public int fourHitCount_serialHitter;
	public int fourHitCount_BoundaryBlaster;
	public int sixHitCount_POWER_HITTER;
	public int sixHitCount_ThunderBlade;
	public int THE_DESOLATOR_overWicketCount;
	public int THE_WRECKING_BALL_overWicketCount;

	#endregion

	#region Challenge counters

	public int fourHitCount_SC_FIRST;
	public int sixHitCount_SC_FIRST;
	public int fourHatrickCount;
	public int sixHatrickCount;
	public bool primaryObj;
	public bool secondaryObj1;
	public bool secondaryObj2;
	/// <summary>
	/// Stars won in challenge rounds 4 to 15 (the round of the match played), 0 to 3.
	/// </summary>
	public int SC1_Four_StarCounter;
	public int SC1_Five_StarCounter;
	public int SC1_Six_StarCounter;
	public int SC1_Seven_StarCounter;
	public int SC1_Eight_StarCounter;
	public int SC1_Nine_StarCounter;
	public int SC1_Ten_StarCounter;
	public int SC1_Eleven_StarCounter;
	public int SC1_Tweleve_StarCounter;
	public int SC1_Thirteen_StarCounter;
	public int SC1_Fourteen_StarCounter;
	public int SC1_Fifteen_StarCounter;

	#endregion

	#region Fielding

	/// <summary>
	/// The fielding layout, 0 to FieldingPositions.Length / 2 - 1.
	/// </summary>
	public int FieldingIndex;
	/// <summary>
	/// Two entries per layout: the layout for a right-hand batsman, then for a left-hand one. The
	/// n-th child of an entry is the spot of the n-th fielder.
	/// </summary>
	public Transform[] FieldingPositions;
	/// <summary>
	/// The name of each layout, shown on the fielding selector while the player bowls.
	/// </summary>
	public string[] FieldingType = { "NORMAL", "ATTACKING", "DEFENSIVE", "OFF SIDE", "LEG SIDE", "SPIN ATTACK", "PACE ATTACK", "SAVE ONE", "SAVE BOUNDARY", "DEATH OVERS" };
	public bool isEnableFieldingSelection = true;
	/// <summary>
	/// The fielders of the ground; when the scene gives none they are looked up at the first spawn.
	/// </summary>
	public Fielder[] Fielders;

	#endregion

	#region Scene references

	public TossWin TossWinPanel;
	public TossLose TossLosePanel;
	public BatsmanOut BatsmanOutPanel;
	/// <summary>
	/// The batsman's stumps prefab; the umpire puts a fresh copy up after a not-out call.
	/// </summary>
	public GameObject stumps;
	/// <summary>
	/// Crease spots of the runner: 0 to 2 for a right-side bowler, 1 to 3 for a left-side one.
	/// </summary>
	public Transform[] RunPositons;
	public Transform RunnerEnterPosition;
	/// <summary>
	/// Indexed by BATSMAN_STATES, 41 clips.
	/// </summary>
	public AnimationClip[] BatsmanAnimationClips;

	#endregion

	#region Timing and balancing

	public float GroundViewTime = 3f;
	public float ShowPitchTime = 2f;
	public float NextBallDelay = 2f;
	public float InningsEndDelay = 2f;
	public float MatchEndDelay = 3f;
	/// <summary>
	/// Runs per over, by difficulty, of the target set for a single-innings match.
	/// </summary>
	public int[] TargetRunsPerOver = { 6, 8, 10 };

	#endregion

	#region Private

	float stateStartTime;
	bool loftShown;
	bool ballWasHit;
	bool crowdStopped;
	bool inningSummaryShown;
	bool showTutorialHints;
	int overStartRuns;
	int maidenStreak;
	int bestPartnership;
	int maxFoursInOver;
	int maxSixesInOver;
	int playerMatchWickets;
	int playerInningsRuns = -1;
	int playerInningsBalls;

	#endregion

	#region Unity callbacks

	void Awake()
	{
		_instance = this;
	}

	void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	/// <summary>
	/// Sets the match up and starts it with the view of the whole ground.
	/// </summary>
	void Start()
	{
		GameManager manager = GameManager.SharedInstance;
		DataPrefix = PlayerPrefs.GetString("DataPrefix", manager.DataPrefix);

		// The loading screen that GameManager put up before the load is taken down.
		manager.isLoading = false;

		CurrentCoinsEarned = 0;
		CurrentStarCount = 0;
		showPlayerSelectScreenAtStart = true;
		showBattingtutorial = PlayerPrefs.GetInt("showBattingtutorial") == 0;
		isEnableFieldingSelection = !manager.isFunMode;

		SetUpMatch();

		if (GetComponent<AudioSource>() != null)
		{
			GetComponent<AudioSource>().Play();
		}

		setCurrentInGameStateTo(INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW);

		if (BowlerScript.SharedInstance != null)
		{
			BowlerScript.SharedInstance.StartBowler();
		}
		if (WicketKeeper.SharedInstance != null)
		{
			WicketKeeper.SharedInstance.StartWicketKeeper();
		}
		spawnFielders();
		if (Umpire.SharedInstance != null)
		{
			Umpire.SharedInstance.UmpireStart();
		}
		if (GUIManager.SharedInstance != null)
		{
			GUIManager.SharedInstance.ActiveLoadingObjects(false);
		}
	}

	#endregion

	#region Match set-up

	/// <summary>
	/// Reads the mode, overs and difficulty, and either restores the saved match (GameManager.GetData
	/// raised IngameFlag before the load) or starts a fresh one.
	/// </summary>
	void SetUpMatch()
	{
		GameManager manager = GameManager.SharedInstance;

		manager.isBattingOnly = PlayerPrefs.GetInt(DataPrefix + "isBattingOnly") == 1;
		manager.isBowlingOnly = PlayerPrefs.GetInt(DataPrefix + "isBowlingOnly") == 1;
		manager.isBattingBowling = PlayerPrefs.GetInt(DataPrefix + "isBattingBowling") == 1;
		// A match with no mode stored is played as bat and bowl.
		if (!manager.isBattingOnly && !manager.isBowlingOnly && !manager.isBattingBowling)
		{
			manager.isBattingBowling = true;
		}

		TotalOversToPlay = PlayerPrefs.GetInt(DataPrefix + "TotalOversToPlay");
		if (TotalOversToPlay <= 0)
		{
			TotalOversToPlay = manager.overs[0];
		}
		DifficultyIndex = Mathf.Clamp(PlayerPrefs.GetInt(GameManager.DifficultyKey(DataPrefix)), 0, 2);

		bool restored = manager.IngameFlag && PlayerPrefs.GetInt(DataPrefix + "FistSaveData") == 1 && RestoreIngameMatchPrefs();
		// The flag only marks the load that GetData started.
		manager.IngameFlag = false;

		if (!restored)
		{
			ResetInningsCounters();
			inningChange = false;
			MatchEnd = false;
			TargetRuns = 0;
			playerMatchWickets = 0;
			playerInningsRuns = -1;
			manager.m_startBatsmanScreen = true;
			manager.OverChange = false;

			if (manager.isPlayingTournament && manager.playerTournamentRoundIndex == 0)
			{
				// A tournament's wicket count starts again with its first match.
				PlayerPrefs.SetInt("TournamentWicketCount", 0);
			}

			if (manager.isBattingOnly || manager.isFunMode)
			{
				SetBattingSide(true);
			}
			else if (manager.isBowlingOnly)
			{
				SetBattingSide(false);
			}

			if (manager.isPlayingQuickChallenges)
			{
				// The challenge's main objective ("X RUNS IN Y BALLS") is the target to reach.
				UIChallengeInfoData challenge = CurrentChallengeData();
				if (challenge != null)
				{
					List<int> numbers = NumbersIn(challenge.MainObjective);
					if (numbers.Count > 0)
					{
						TargetRuns = numbers[0];
					}
				}
			}
			else if ((manager.isBattingOnly || manager.isBowlingOnly) && !manager.isFunMode)
			{
				// A single innings is played against a set score: a harder match sets the player
				// more runs to make, or fewer runs to defend.
				int level = manager.isBattingOnly ? DifficultyIndex : 2 - DifficultyIndex;
				TargetRuns = TotalOversToPlay * TargetRunsPerOver[level] + Random.Range(0, TotalOversToPlay * 2 + 1) + 1;
			}
		}
		else
		{
			SetBattingSide(manager.isPlayerBatting);
			// The saved innings goes on with the batsmen chosen when it was left, or starts with
			// the openers when no ball had been bowled.
			manager.m_startBatsmanScreen = NoOfBallsThrown == 0;
		}
	}

	/// <summary>
	/// Records which side bats in the fields and the stored flag that the select screens read.
	/// </summary>
	void SetBattingSide(bool playerBats)
	{
		isPlayerBatting = playerBats;
		BatBallSelectionIndex = playerBats ? 1 : 0;
		GameManager.SharedInstance.isPlayerBatting = playerBats;
		PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", BatBallSelectionIndex);
	}

	/// <summary>
	/// Counters of one innings.
	/// </summary>
	void ResetInningsCounters()
	{
		CurrentMatchRuns = 0;
		WicketCount = 0;
		TotalGameExtras = 0;
		MatchPartnerShip = 0;
		NoOfBallsThrown = 0;
		NoOfOversDone = 0;
		goodBallCnt = 0;
		OverExtras = 0;
		RunsAtStartOfOver = 0;
		overStartRuns = 0;
		maidenStreak = 0;
		bestPartnership = 0;
		maxFoursInOver = 0;
		maxSixesInOver = 0;
		fourHitCount_SC_FIRST = 0;
		sixHitCount_SC_FIRST = 0;
		fourHatrickCount = 0;
		sixHatrickCount = 0;
		isFreeHit = false;
		isResetFreeHitFlag = false;
		Once = true;
		BallsTypeList.Clear();
		WicketSequenceList.Clear();
		FourSequenceList.Clear();
		SixSequenceList.Clear();
	}

	#endregion

	#region Toss

	/// <summary>
	/// TossWin's batting button.
	/// </summary>
	public void PlayerSelectbatting()
	{
		SetBattingSide(true);
		showPlayerSelectScreenAtStart = true;
		GameManager.SharedInstance.selectBatsman = true;
		setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
	}

	/// <summary>
	/// TossWin's bowling button.
	/// </summary>
	public void PlayerSelectBowling()
	{
		SetBattingSide(false);
		showPlayerSelectScreenAtStart = true;
		GameManager.SharedInstance.selectBatsman = true;
		setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
	}

	void HideTossPanels()
	{
		if (TossWinPanel != null)
		{
			TossWinPanel.gameObject.SetActive(false);
		}
		if (TossLosePanel != null)
		{
			TossLosePanel.gameObject.SetActive(false);
		}
	}

	#endregion

	#region State machine

	/// <summary>
	/// Moves the match to a state and does the state's entry work. Entering the state it is already
	/// in does nothing, and so does any change once the match is over (an umpire's signal that
	/// ends after the winning ball would otherwise set up another ball).
	/// </summary>
	public void setCurrentInGameStateTo(INGAME_STATES state)
	{
		if (currentState == state || currentState == INGAME_STATES.MATCH_END)
		{
			return;
		}
		INGAME_STATES previous = currentState;
		currentState = state;
		stateStartTime = Time.time;

		if (previous == INGAME_STATES.BATSMAN_EXIT_GROUND && BatsmanOutPanel != null)
		{
			BatsmanOutPanel.gameObject.SetActive(false);
		}

		switch (state)
		{
		case INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW:
			isDisplayHud = false;
			SetCamera(CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW);
			break;
		case INGAME_STATES.TOSS_SCREEN:
			EnterToss();
			break;
		case INGAME_STATES.START_BATSMAN_SELECT_SCREEN:
			EnterBatsmanSelect();
			break;
		case INGAME_STATES.BATSMAN_ENTERING_GROUND:
			EnterBatsmanEnteringGround();
			break;
		case INGAME_STATES.BOWLER_SELECT_SCREEN:
			EnterBowlerSelect();
			break;
		case INGAME_STATES.TUTORIAL_BATTING:
		case INGAME_STATES.TUTORIAL_BOWLING:
			// The tutorial card of the HUD shows in these states; its Next goes on to SHOW_PITCH.
			showTutorialHints = true;
			isDisplayHud = false;
			break;
		case INGAME_STATES.SHOW_PITCH:
			EnterShowPitch();
			break;
		case INGAME_STATES.SET_BALL_CURSOR:
			showSideSelectionBtn = false;
			if (InGameScore.instance != null)
			{
				InGameScore.instance.DisableBowlingSide();
			}
			break;
		case INGAME_STATES.START_BOWLING:
			EnterStartBowling();
			break;
		case INGAME_STATES.READY_TO_PLAY:
			ballWasHit = false;
			break;
		case INGAME_STATES.BOWLER_RETURN_BACK:
			EnterBowlerReturnBack();
			break;
		case INGAME_STATES.BALL_MISSED:
			EnterBallMissed();
			break;
		case INGAME_STATES.BATSMAN_EXIT_GROUND:
			EnterBatsmanExitGround();
			break;
		case INGAME_STATES.INNING_END:
			EnterInningEnd();
			break;
		case INGAME_STATES.MATCH_END:
			EnterMatchEnd();
			break;
		}
	}

	/// <summary>
	/// setCurrentInGameStateTo after sec seconds of game time, unless stopCoroutine is set
	/// meanwhile.
	/// </summary>
	public void setCurrentInGameStateAfter(INGAME_STATES state, float sec)
	{
		stopCoroutine = false;
		StartCoroutine(StateDelay(state, sec));
	}

	IEnumerator StateDelay(INGAME_STATES state, float sec)
	{
		yield return new WaitForSeconds(sec);
		if (!stopCoroutine)
		{
			setCurrentInGameStateTo(state);
		}
	}

	/// <summary>
	/// Runs on every GUI pass of the INGAME game state: the per-frame work of the current state,
	/// then the runner and the in-game overlays.
	/// </summary>
	public void UpdateState()
	{
		switch (currentState)
		{
		case INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW:
			if (Time.time - stateStartTime >= GroundViewTime)
			{
				StartFirstInnings();
			}
			break;
		case INGAME_STATES.SHOW_PITCH:
			UpdateShowPitch();
			break;
		case INGAME_STATES.SET_BALL_CURSOR:
			if (BallIndicatorScript.SharedInstance != null)
			{
				BallIndicatorScript.SharedInstance.setBallCursor();
			}
			break;
		case INGAME_STATES.SET_BOWLING_SPEED:
			if (BallIndicatorScript.SharedInstance != null)
			{
				BallIndicatorScript.SharedInstance.setBowlingSpeed();
				BallIndicatorScript.SharedInstance.DisplayIndicator();
			}
			break;
		case INGAME_STATES.SET_SPIN_DIR:
			if (BallIndicatorScript.SharedInstance != null)
			{
				BallIndicatorScript.SharedInstance.SetSpinDirection();
				BallIndicatorScript.SharedInstance.DisplayIndicator();
			}
			break;
		case INGAME_STATES.START_BOWLING:
			UpdateStartBowling();
			break;
		case INGAME_STATES.READY_TO_PLAY:
			UpdateReadyToPlay();
			break;
		}

		UpdateLoftButton();
		UpdateTutorialHint();

		if (Runner.SharedInstance != null)
		{
			Runner.SharedInstance.RunnerUpdate();
		}
		if (Effects.SharedInstance != null)
		{
			Effects.SharedInstance.EffectsGUI();
		}
		if (Banners.SharedInstance != null)
		{
			Banners.SharedInstance.BannersGUI();
		}
		if (Tutorial.SharedInstance != null)
		{
			Tutorial.SharedInstance.TutorialGUI();
		}
	}

	#endregion

	#region Match start

	/// <summary>
	/// After the ground view: the toss for a match of two innings, straight to the batsmen for a
	/// single innings, and back to the saved innings for a restored match.
	/// </summary>
	void StartFirstInnings()
	{
		GameManager manager = GameManager.SharedInstance;
		if (manager.isFunMode)
		{
			// Fun mode has no selection: the first two batsmen face the first bowler.
			manager.BatsManIndex = 0;
			manager.RunnerIndex = 1;
			manager.m_startBatsmanScreen = false;
			if (BatsmanScript.SharedInstance != null)
			{
				BatsmanScript.SharedInstance.setBatsManDetailsObject();
			}
			if (BowlerScript.SharedInstance != null)
			{
				BowlerScript.SharedInstance.SetBowlerDetailsObject();
			}
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}
		else if (manager.isBattingBowling && NoOfBallsThrown == 0 && !inningChange)
		{
			setCurrentInGameStateTo(INGAME_STATES.TOSS_SCREEN);
		}
		else
		{
			setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
		}
	}

	/// <summary>
	/// Tosses the coin and shows the panel of the side that won it. The opponent's choice is made
	/// here too; TossLose shows it and stores the player's side.
	/// </summary>
	void EnterToss()
	{
		isDisplayHud = false;
		playerWinToss = Random.Range(0, 2) == 0;
		opponentSelectToBat = Random.Range(0, 2) == 0;
		HideTossPanels();
		if (playerWinToss)
		{
			if (TossWinPanel != null)
			{
				TossWinPanel.gameObject.SetActive(true);
			}
		}
		else
		{
			if (TossLosePanel != null)
			{
				TossLosePanel.gameObject.SetActive(true);
			}
		}
		SetCamera(CAMERA_TYPES.TOSS_CAMERA);
	}

	/// <summary>
	/// Shows the batsman selection: the two openers at the start of an innings, the next batsman
	/// after a wicket. The side that bats is the one stored for the toss.
	/// </summary>
	void EnterBatsmanSelect()
	{
		HideTossPanels();
		isDisplayHud = false;
		SetBattingSide(PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1);
		if (Banners.SharedInstance != null)
		{
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
		}
		GameStates.SetCurrent_State_TO(GAME_STATE.START_BATSMAN_SELECT_SCREEN);
		if (Main.MyUiMenuControl != null && Main.MyUiMenuControl.CurrentMenuState != UIState.MState.SELECT_BATSMAN)
		{
			Main.MyUiMenuControl.SetMenuState(UIState.MState.SELECT_BATSMAN, true);
		}
		ShowTargetIfChasing();
	}

	/// <summary>
	/// The new batsman walks in with the runner; GameManager moves on to the pitch (the player
	/// bats) or to the bowler selection (the player bowls).
	/// </summary>
	void EnterBatsmanEnteringGround()
	{
		isDisplayHud = false;
		// The batsmen chosen on the select screen (the computer's too) take the crease.
		if (BatsmanScript.SharedInstance != null)
		{
			BatsmanScript.SharedInstance.setBatsManDetailsObject();
		}
		if (Banners.SharedInstance != null && BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.BatsmanObject != null)
		{
			Banners.SharedInstance.DisplayBanner(NoOfBallsThrown == 0 ? BANNERS.BANNER_OPENING_BATSMEN : BANNERS.BANNER_BATSMAN_DETAILS);
		}
		if (Runner.SharedInstance != null)
		{
			Runner.SharedInstance.StartRunner();
		}
		if (!isPlayerBatting)
		{
			SetCamera(CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA);
		}
	}

	/// <summary>
	/// The player bowls and a new over starts: the bowler list is shown, and its Next goes on to
	/// SHOW_PITCH through GameManager.
	/// </summary>
	void EnterBowlerSelect()
	{
		isDisplayHud = false;
		SelectBowlerScreenAlreadyShown = true;
		GameManager.SharedInstance.selectBowler = true;
		GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
		if (Main.MyUiMenuControl != null && Main.MyUiMenuControl.CurrentMenuState != UIState.MState.SELECT_BOWLER)
		{
			Main.MyUiMenuControl.SetMenuState(UIState.MState.SELECT_BOWLER, true);
		}
	}

	#endregion

	#region Delivery

	/// <summary>
	/// A new ball: counts a delivery that ended without passing the ball-end states, changes the
	/// bowler after an over, then puts the ball, the bowler, the keeper, the fielders and the
	/// batsmen back in place.
	/// </summary>
	void EnterShowPitch()
	{
		CountDelivery();
		CheckGameStatus();
		if (currentState != INGAME_STATES.SHOW_PITCH)
		{
			return;
		}

		GameManager manager = GameManager.SharedInstance;
		if (manager.OverChange)
		{
			if (isPlayerBatting || manager.isFunMode)
			{
				// The computer picks the bowler of the new over.
				manager.selectBowler = true;
				manager.SelectBowlerSceenUI();
			}
			else if (!SelectBowlerScreenAlreadyShown)
			{
				setCurrentInGameStateTo(INGAME_STATES.BOWLER_SELECT_SCREEN);
				return;
			}
		}
		SelectBowlerScreenAlreadyShown = false;

		oncePerPitchShow = false;
		if (isResetFreeHitFlag)
		{
			// The free hit has been bowled.
			isFreeHit = false;
			isResetFreeHitFlag = false;
		}
		use_Power_SpringBat = false;
		use_Power_VampireBatsMan = false;
		use_Power_BatMadUmpire = false;
		use_Power_SpeedBall = false;
		use_Power_FireBall = false;
		use_Power_BallMadUmpire = false;
		takeRunDecision = false;
		AIRunDecision = false;
		isLaftShot = false;
		isSelectPowerUp = false;
		toggleRunButton = true;
		tempcountrun = 0;
		isDisplayHud = true;
		showSideSelectionBtn = !isPlayerBatting;

		if (crowdStopped && GetComponent<AudioSource>() != null)
		{
			crowdStopped = false;
			GetComponent<AudioSource>().Play();
		}

		// The first look at the pitch with each role opens its tutorial card.
		if (!manager.isFunMode)
		{
			if (isPlayerBatting && PlayerPrefs.GetInt("showBattingtutorial") == 0)
			{
				setCurrentInGameStateTo(INGAME_STATES.TUTORIAL_BATTING);
				return;
			}
			if (!isPlayerBatting && PlayerPrefs.GetInt("showBowlingTutorial") == 0)
			{
				setCurrentInGameStateTo(INGAME_STATES.TUTORIAL_BOWLING);
				return;
			}
		}

		if (BallIndicatorScript.SharedInstance != null)
		{
			BallIndicatorScript.SharedInstance.isNoBall = false;
			BallIndicatorScript.SharedInstance.indicatorCurrentValue = 0;
		}
		// The bowler back at his mark is what lets the next delivery start; a hand-over to
		// fielding still pending from the last ball would take him off it again.
		if (BowlerScript.SharedInstance != null)
		{
			BowlerScript.SharedInstance.CancelInvoke("DelayBowlerToFielder");
			BowlerScript.SharedInstance.gameObject.SetActive(true);
			BowlerScript.SharedInstance.StartBowler();
		}
		if (BallScript.SharedInstance != null)
		{
			BallScript.SharedInstance.resetBallVariables();
		}
		// The batsman resets himself for the new ball; a new batsman not yet taken in is.
		if (BatsmanScript.SharedInstance != null && (BatsmanScript.SharedInstance.BatsmanObject == null || BatsmanScript.SharedInstance.BatsmanObject.isOut))
		{
			BatsmanScript.SharedInstance.setBatsManDetailsObject();
		}
		if (WicketKeeper.SharedInstance != null)
		{
			WicketKeeper.SharedInstance.StartWicketKeeper();
		}
		spawnFielders();
		if (Runner.SharedInstance != null)
		{
			Runner.SharedInstance.StartRunner();
		}
		SetCamera(CAMERA_TYPES.SHOW_PITCH);
	}

	/// <summary>
	/// The first pass sets up the HUD for the ball (the HUD may only have been shown after the state
	/// was entered); after ShowPitchTime the ball cursor is set.
	/// </summary>
	void UpdateShowPitch()
	{
		if (!oncePerPitchShow)
		{
			oncePerPitchShow = true;
			SetUpHud();
			ShowBallBanner();
		}
		if (Time.time - stateStartTime >= ShowPitchTime)
		{
			setCurrentInGameStateTo(INGAME_STATES.SET_BALL_CURSOR);
		}
	}

	/// <summary>
	/// The bowling side, the fielding selector and the store power-ups the side may use.
	/// </summary>
	void SetUpHud()
	{
		InGameScore score = InGameScore.instance;
		if (score == null)
		{
			return;
		}
		if (isPlayerBatting)
		{
			score.DisableBowlingSide();
			score.HandleFieldingButtons(false);
		}
		else
		{
			score.EnableBowlingSide();
			score.HandleFieldingButtons(isEnableFieldingSelection);
		}
		if (Store.SharedInstance != null && !GameManager.SharedInstance.isFunMode)
		{
			if (isPlayerBatting)
			{
				foreach (STORE item in Store.SharedInstance.StoreBattingUnLockList)
				{
					score.EnableBattingPowerup((int)item, true);
				}
			}
			else
			{
				// The bowling buttons start at SPEED_BALL.
				foreach (STORE item in Store.SharedInstance.StoreBowlingUnLockList)
				{
					score.EnableBowlingPowerup((int)item - (int)STORE.SPEED_BALL, true);
				}
			}
		}
	}

	/// <summary>
	/// The opening batsmen before the innings' first ball, the bowler before the first ball of an
	/// over.
	/// </summary>
	void ShowBallBanner()
	{
		if (Banners.SharedInstance == null)
		{
			return;
		}
		if (NoOfBallsThrown == 0 && BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.BatsmanObject != null && BatsmanScript.SharedInstance.RunnerObject != null)
		{
			Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_OPENING_BATSMEN);
		}
		else if (goodBallCnt == 0 && OverExtras == 0 && BowlerScript.SharedInstance != null && BowlerScript.SharedInstance.BowlerObject != null)
		{
			Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_BOWLER_DETAILS);
		}
	}

	/// <summary>
	/// The bowler starts his run-up; a new entry is added to the wicket, four and six sequences for
	/// this delivery.
	/// </summary>
	void EnterStartBowling()
	{
		OncePerBall = true;
		showSideSelectionBtn = false;
		WicketSequenceList.Add(0);
		FourSequenceList.Add(0);
		SixSequenceList.Add(0);
		if (BowlerScript.SharedInstance != null)
		{
			BowlerScript.SharedInstance.setCurrentStateTo(BOWLER_STATES.IDLE_TO_RUN_POSE);
		}
		if (InGameScore.instance != null)
		{
			InGameScore.instance.DisableBowlingSide();
			InGameScore.instance.HandleFieldingButtons(false);
		}
		// The camera that follows the run-up starts from the mark of this bowler's type.
		if (MoveCamForBowler.Instance != null)
		{
			MoveCamForBowler.Instance.SetCamForBowler();
		}
	}

	/// <summary>
	/// The bowler's run-up is the clip IDLE_TO_RUN_POSE plays: once it has played he is in his run
	/// cycle and then delivers; BowlerScript then moves the match to READY_TO_PLAY.
	/// </summary>
	void UpdateStartBowling()
	{
		BowlerScript bowler = BowlerScript.SharedInstance;
		if (bowler == null || (bowler.animation_Parent != null && bowler.animation_Parent.isPlaying))
		{
			return;
		}
		if (bowler.currentState == BOWLER_STATES.IDLE_TO_RUN_POSE)
		{
			bowler.setCurrentStateTo(BOWLER_STATES.RUNCYCLE);
		}
		else if (bowler.currentState == BOWLER_STATES.RUNCYCLE)
		{
			bowler.setCurrentStateTo(BOWLER_STATES.THROWBALL);
		}
	}

	/// <summary>
	/// The ball is live: the shot's timing is read once the bat has hit it.
	/// </summary>
	void UpdateReadyToPlay()
	{
		BallScript ball = BallScript.SharedInstance;
		if (ball != null && ball.isHitToBat && !ballWasHit)
		{
			ballWasHit = true;
			ball.setShotAccuracyType();
		}

		// The runs completed off this ball, which the run button turns the batsman by.
		if (BatsmanScript.SharedInstance != null)
		{
			tempcountrun = BatsmanScript.SharedInstance.RunningRuns;
		}
	}

	/// <summary>
	/// While the player bats, the loft button shows during the bowler's run cycle (BowlerScript
	/// raises showLaftButton); a loft chosen then makes the shot lofted.
	/// </summary>
	void UpdateLoftButton()
	{
		InGameScore score = InGameScore.instance;
		if (score == null)
		{
			return;
		}
		bool show = isPlayerBatting && showLaftButton;
		if (show && !loftShown)
		{
			score.EnableLoft();
		}
		else if (!show && loftShown)
		{
			score.DisableLoft();
		}
		loftShown = show;
		if (show && score.m_lofttoggle != null && score.m_lofttoggle.isOn)
		{
			isLaftShot = true;
		}
	}

	/// <summary>
	/// After a tutorial card, the next ball shows a hint for each step.
	/// </summary>
	void UpdateTutorialHint()
	{
		Tutorial tutorial = Tutorial.SharedInstance;
		if (tutorial == null)
		{
			return;
		}
		TUTORIAL hint = TUTORIAL.NONE;
		if (showTutorialHints)
		{
			switch (currentState)
			{
			case INGAME_STATES.SHOW_PITCH:
				if (isPlayerBatting)
				{
					hint = GameManager.SharedInstance.controlCount == 0 ? TUTORIAL.BATTING_SWIPE_CONTROL : TUTORIAL.BATTING_LEFT_ARROW;
				}
				else
				{
					hint = TUTORIAL.BOWLING_SIDE_CHANGE;
				}
				break;
			case INGAME_STATES.SET_BALL_CURSOR:
				hint = isPlayerBatting ? TUTORIAL.NONE : TUTORIAL.BALL_CURSOR;
				break;
			case INGAME_STATES.SET_BOWLING_SPEED:
				hint = isPlayerBatting ? TUTORIAL.NONE : TUTORIAL.BOWLING_SPEED;
				break;
			case INGAME_STATES.SET_SPIN_DIR:
				hint = isPlayerBatting ? TUTORIAL.NONE : TUTORIAL.BOWLING_DIRECTION;
				break;
			case INGAME_STATES.START_BOWLING:
				hint = isPlayerBatting && showLaftButton ? TUTORIAL.BATTING_LOFT : TUTORIAL.NONE;
				break;
			}
		}
		if (tutorial.currentTutorial != hint)
		{
			tutorial.ShowHelpFor(hint);
		}
	}

	/// <summary>
	/// The ball is dead: it is counted, and unless the innings is over the bowler walks back while
	/// the next ball is prepared.
	/// </summary>
	void EnterBowlerReturnBack()
	{
		CountDelivery();
		CheckGameStatus();
		if (currentState != INGAME_STATES.BOWLER_RETURN_BACK)
		{
			return;
		}
		if (BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.isBatsManOut)
		{
			setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
			return;
		}

		NextDelivery();
		if (currentState != INGAME_STATES.BOWLER_RETURN_BACK)
		{
			return;
		}
		// The fielders go back to their places, which also brings the bowler back from fielding,
		// and he walks back to his mark.
		spawnFielders();
		if (BowlerScript.SharedInstance != null && !GameManager.SharedInstance.isFunMode)
		{
			BowlerScript.SharedInstance.gameObject.SetActive(true);
			BowlerScript.SharedInstance.setCurrentStateTo(BOWLER_STATES.BOWLER_RETURN_BACK);
			BowlerScript.SharedInstance.setCurrentStateTo(BOWLER_STATES.WALKCYCLE);
		}
		SetCamera(CAMERA_TYPES.BOWLER_RETURN_BACK);
	}

	/// <summary>
	/// After an out decision: the ball is counted and the batsman leaves.
	/// </summary>
	void EnterBallMissed()
	{
		CountDelivery();
		CheckGameStatus();
		if (currentState != INGAME_STATES.BALL_MISSED)
		{
			return;
		}
		if (BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.isBatsManOut)
		{
			setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
		}
		else
		{
			NextDelivery();
		}
	}

	/// <summary>
	/// The out batsman walks off; the out panel shows his innings and leads to the next batsman.
	/// A duck gets the duck animation.
	/// </summary>
	void EnterBatsmanExitGround()
	{
		CountDelivery();
		CheckGameStatus();
		if (currentState != INGAME_STATES.BATSMAN_EXIT_GROUND)
		{
			return;
		}
		isDisplayHud = false;
		if (BatsmanOutPanel != null)
		{
			BatsmanOutPanel.gameObject.SetActive(true);
		}
		BatsmanScript batsman = BatsmanScript.SharedInstance;
		if (batsman != null && batsman.BatsmanObject != null)
		{
			if (Banners.SharedInstance != null && BowlerScript.SharedInstance != null && BowlerScript.SharedInstance.BowlerObject != null)
			{
				Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_BATSMAN_DETAILS);
			}
			if (batsman.BatsmanObject.BatsmanRuns == 0 && Effects.SharedInstance != null)
			{
				Effects.SharedInstance.DisplayEffect(EFFECTS.DUCK_ANIMATION);
			}
		}
		SetCamera(CAMERA_TYPES.EXIT_GROUND_CAMERA);
	}

	/// <summary>
	/// The out panel's Next: the next batsman is chosen on the batsman selection.
	/// </summary>
	public void OnBatsmanOutNextButtonClick()
	{
		if (BatsmanOutPanel != null)
		{
			BatsmanOutPanel.gameObject.SetActive(false);
		}
		if (MatchEnd || currentState == INGAME_STATES.INNING_END)
		{
			return;
		}
		GameManager.SharedInstance.selectBatsman = true;
		GameManager.SharedInstance.m_startBatsmanScreen = false;
		setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
	}

	/// <summary>
	/// The next ball: after a change of over the bowler is chosen first (by the player when he
	/// bowls). Runs taken by running get their effect, whose end also moves on to SHOW_PITCH.
	/// </summary>
	void NextDelivery()
	{
		GameManager manager = GameManager.SharedInstance;
		if (manager.OverChange && !isPlayerBatting && !manager.isFunMode)
		{
			setCurrentInGameStateTo(INGAME_STATES.BOWLER_SELECT_SCREEN);
			return;
		}
		setCurrentInGameStateAfter(INGAME_STATES.SHOW_PITCH, NextBallDelay);
		int runs = BatsmanScript.SharedInstance != null ? BatsmanScript.SharedInstance.RunningRuns : 0;
		if (!manager.isFunMode && runs >= 1 && runs <= 3 && EffectHandler.SharedInstance != null)
		{
			EffectHandler.SharedInstance.StartEffect(runs == 1 ? EFFECTS.EFFECT_1_RUN : runs == 2 ? EFFECTS.EFFECT_2_RUNS : EFFECTS.EFFECT_3_RUNS);
		}
	}

	#endregion

	#region Counting

	/// <summary>
	/// Counts the delivery just finished, once: a legal ball adds to the over, a wicket ends the
	/// partnership and the batsman's innings, and six legal balls finish the over.
	/// </summary>
	void CountDelivery()
	{
		if (Once)
		{
			return;
		}
		Once = true;

		BALL_TYPE type = BallsTypeList.Count > 0 ? BallsTypeList[BallsTypeList.Count - 1] : BALL_TYPE.GOOD_BALL;
		if (type == BALL_TYPE.GOOD_BALL)
		{
			goodBallCnt++;
		}
		else
		{
			OverExtras++;
		}

		bestPartnership = Mathf.Max(bestPartnership, MatchPartnerShip);
		BatsmanScript batsman = BatsmanScript.SharedInstance;
		bool isOut = batsman != null && batsman.isBatsManOut;
		if (isOut)
		{
			if (WicketSequenceList.Count > 0)
			{
				WicketSequenceList[WicketSequenceList.Count - 1] = 1;
			}
			if (batsman.BatsmanObject != null)
			{
				batsman.BatsmanObject.isOut = true;
				batsman.BatsmanObject.isAvailable = false;
				// BallScript has already counted a bowled batsman.
				if (batsman.BatsmanObject.outStatus != "Bowled out")
				{
					THE_DESOLATOR_overWicketCount++;
					THE_WRECKING_BALL_overWicketCount++;
					updateTournamentWicketCount();
					updateTotalWicketCount();
				}
			}
			MatchPartnerShip = 0;
		}

		maxFoursInOver = Mathf.Max(maxFoursInOver, fourHitCount_serialHitter);
		maxSixesInOver = Mathf.Max(maxSixesInOver, sixHitCount_ThunderBlade);

		setOverDetails();
		CheckBallAchievements();
		ShowMilestones();

		if (goodBallCnt >= 6)
		{
			CompleteOver();
		}
		showTutorialHints = false;
		SaveIngameMatchPrefs();
	}

	/// <summary>
	/// The bowler's figures so far: his runs since the start of his over and the legal balls of
	/// the over. It assigns rather than adds, so calling it again changes nothing.
	/// </summary>
	public void setOverDetails()
	{
		BowlerScript bowler = BowlerScript.SharedInstance;
		if (bowler == null || bowler.BowlerObject == null)
		{
			return;
		}
		bowler.BowlerObject.BowlerRuns = bowler.bowlerRunsAtStartOfOver + (CurrentMatchRuns - RunsAtStartOfOver);
		bowler.BowlerObject.goodBallsThrown = goodBallCnt;
	}

	/// <summary>
	/// Six legal balls: the over is credited to the bowler (a maiden when no run was scored off it)
	/// and a new bowler is due. The batsmen change ends with the next ball (BatsmanScript).
	/// </summary>
	void CompleteOver()
	{
		GameManager manager = GameManager.SharedInstance;
		int overRuns = CurrentMatchRuns - overStartRuns;
		BowlerScript bowler = BowlerScript.SharedInstance;
		if (bowler != null && bowler.BowlerObject != null)
		{
			Player_Details figures = bowler.BowlerObject;
			figures.OverCount += 1;
			figures.Overs = figures.OverCount;
			figures.goodBallsThrown = 0;
			if (overRuns == 0)
			{
				figures.Maidens++;
			}
			// A bowler may bowl OverLimit overs of the match.
			figures.isBowlerAvailable = figures.OverCount < manager.OverLimit;
		}

		if (!isPlayerBatting)
		{
			if (overRuns == 0)
			{
				maidenStreak++;
				UnlockAchievement(ACHIEVEMENTS.RAISE_THE_BALL);
				if (maidenStreak >= 2)
				{
					UnlockAchievement(ACHIEVEMENTS.THE_BOWLONATOR);
				}
				if (maidenStreak >= 3)
				{
					UnlockAchievement(ACHIEVEMENTS.DOT_KING);
				}
				if (!Check_BATSMEN_DILEMMA)
				{
					// A hat-trick was taken in this maiden over.
					UnlockAchievement(ACHIEVEMENTS.BOWL_GOLDEN_OVER);
				}
			}
			else
			{
				maidenStreak = 0;
			}
		}

		NoOfOversDone++;
		goodBallCnt = 0;
		OverExtras = 0;
		overStartRuns = CurrentMatchRuns;
		manager.OverChange = true;
	}

	/// <summary>
	/// The 50 and 100 effects for a batsman reaching them, once per batsman.
	/// </summary>
	void ShowMilestones()
	{
		BatsmanScript batsman = BatsmanScript.SharedInstance;
		if (batsman == null)
		{
			return;
		}
		Player_Details[] batsmen = { batsman.BatsmanObject, batsman.RunnerObject };
		foreach (Player_Details player in batsmen)
		{
			if (player == null)
			{
				continue;
			}
			if (player.BatsmanRuns >= 100 && player.Centuries == 0)
			{
				player.Centuries = 1;
				player.Half_Centuries = 1;
				if (Effects.SharedInstance != null)
				{
					Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_100_RUNS);
				}
			}
			else if (player.BatsmanRuns >= 50 && player.Half_Centuries == 0)
			{
				player.Half_Centuries = 1;
				if (Effects.SharedInstance != null)
				{
					Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_50_RUNS);
				}
			}
		}
	}

	#endregion

	#region Innings and match end

	/// <summary>
	/// Ends the innings when the overs have run out or ten wickets have fallen, and the match when
	/// the chasing side has reached TargetRuns or its innings is over; MatchEnd is set at once. It
	/// does nothing when nothing has ended.
	/// </summary>
	public void CheckGameStatus()
	{
		if (MatchEnd)
		{
			return;
		}
		GameManager manager = GameManager.SharedInstance;
		// A single innings (batting only, bowling only, a challenge, fun mode) is the last one.
		bool lastInnings = inningChange || !manager.isBattingBowling;
		bool chasing = lastInnings && TargetRuns > 0;
		bool targetReached = chasing && CurrentMatchRuns >= TargetRuns;
		bool inningsOver = NoOfOversDone >= TotalOversToPlay || WicketCount >= 10;

		if (targetReached || (inningsOver && lastInnings))
		{
			MatchEnd = true;
			setCurrentInGameStateTo(INGAME_STATES.MATCH_END);
		}
		else if (inningsOver)
		{
			setCurrentInGameStateTo(INGAME_STATES.INNING_END);
		}
	}

	/// <summary>
	/// The first innings is over: after a pause the innings summary is shown, whose Next calls
	/// SetInningEndVariables.
	/// </summary>
	void EnterInningEnd()
	{
		// The ball that ended the innings is counted if the end came before its ball-end state.
		CountDelivery();
		isDisplayHud = false;
		GameManager.SharedInstance.OverChange = false;
		RecordPlayerInnings();
		SaveIngameMatchPrefs();
		if (!inningSummaryShown)
		{
			inningSummaryShown = true;
			StartCoroutine(ShowInningsSummary(InningsEndDelay));
		}
		CheckInningsAchievements();
		if (Banners.SharedInstance != null)
		{
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
		}
		if (Effects.SharedInstance != null)
		{
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
		}
	}

	IEnumerator ShowInningsSummary(float sec)
	{
		yield return new WaitForSeconds(sec);
		if (currentState == INGAME_STATES.INNING_END)
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.INNINGS_END);
			if (Main.MyUiMenuControl != null)
			{
				Main.MyUiMenuControl.SetMenuState(UIState.MState.INNING_SUMMARY, true);
			}
		}
	}

	/// <summary>
	/// The innings summary's Next: the other side bats and chases one run more than the first
	/// innings, with the innings counters reset, starting at the batsman selection.
	/// </summary>
	public void SetInningEndVariables()
	{
		GameManager manager = GameManager.SharedInstance;
		inningChange = true;
		inningSummaryShown = false;
		TargetRuns = CurrentMatchRuns + 1;
		ResetInningsCounters();

		SetBattingSide(!isPlayerBatting);
		manager.OverChange = false;
		manager.m_startBatsmanScreen = true;
		manager.selectBatsman = true;
		manager.selectBowler = true;
		manager.BatsManIndex = 0;
		manager.RunnerIndex = 1;
		manager.BowlerIndex = 0;

		SaveIngameMatchPrefs();
		setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
	}

	/// <summary>
	/// The match is over: the result goes to GameManager, the challenge and the achievements are
	/// settled, a win is paid, and after a pause GameManager shows its result.
	/// </summary>
	void EnterMatchEnd()
	{
		GameManager manager = GameManager.SharedInstance;
		MatchEnd = true;
		CountDelivery();
		isDisplayHud = false;
		RecordPlayerInnings();

		// The side batting last chased TargetRuns: reaching it wins, one run short ties. Fun mode
		// has no opponent and no target, and its score is the player's own.
		bool chaseWon = TargetRuns > 0 && CurrentMatchRuns >= TargetRuns;
		bool tie = TargetRuns > 0 && CurrentMatchRuns == TargetRuns - 1;
		manager.isMatchDraw = tie;
		manager.isPlayerTeamWin = TargetRuns <= 0 || (!tie && (isPlayerBatting ? chaseWon : !chaseWon));
		manager.isPlayerBatting = isPlayerBatting;
		manager.CurrentMatchRuns = CurrentMatchRuns;
		manager.TargetRuns = TargetRuns;
		manager.WicketCount = WicketCount;
		manager.ballsRemaining = Mathf.Max(0, TotalOversToPlay * 6 - (NoOfOversDone * 6 + goodBallCnt));
		manager.RunRate = playerInningsRuns >= 0 ? RunRateOf(playerInningsRuns, playerInningsBalls) : RunRateOf(CurrentMatchRuns, NoOfOversDone * 6 + goodBallCnt);
		manager.m_MatchResultEvent = true;
		manager.OncePerGameDecision = false;

		if (manager.isPlayingQuickChallenges)
		{
			SettleChallenge();
		}
		else if (manager.isPlayingTournament && !manager.isPlayerTeamWin)
		{
			// A loss that ends the tournament run: the semifinal needs two group wins (unless the
			// walkover is owned) and the semifinal itself must be won.
			bool walkover = Store.SharedInstance != null && Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL) && manager.playerTournamentRoundIndex <= 2;
			int round = manager.playerTournamentRoundIndex;
			manager.TournamentLoseFlag = !walkover && ((round == 2 && manager.playerTournamentWinCount < 2) || round == 3);
		}

		SaveIngameMatchPrefs();
		// A finished match is not offered for resuming.
		PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 0);
		manager.setGameStateAfter(GAME_STATE.GAME_DECISION, MatchEndDelay);

		if (!manager.isPlayingQuickChallenges && manager.isPlayerTeamWin)
		{
			// The win is paid by difficulty and run rate, as GameManager reckons it.
			manager.CalculateWinCoins();
			manager.RunRateCoins = manager.wincoins;
			manager.updateTotalcoinsEarned(manager.RunRateCoins);
		}
		CheckInningsAchievements();
		CheckMatchAchievements();

		if (Banners.SharedInstance != null)
		{
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
		}
		if (Effects.SharedInstance != null)
		{
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
		}
		SetCamera(manager.isPlayerTeamWin ? CAMERA_TYPES.SHOW_CHEERS_GIRLS : CAMERA_TYPES.DISSAPOINTMENT_Camera);
	}

	/// <summary>
	/// Keeps the runs and balls of the player's own innings, for the run rate of the win reward.
	/// </summary>
	void RecordPlayerInnings()
	{
		if (isPlayerBatting)
		{
			playerInningsRuns = CurrentMatchRuns;
			playerInningsBalls = NoOfOversDone * 6 + goodBallCnt;
		}
	}

	static float RunRateOf(int runs, int balls)
	{
		return balls > 0 ? runs * 6f / balls : 0f;
	}

	/// <summary>
	/// Runs are checked when the target is reached within the balls; the other objectives are read
	/// from their text, and the stars are the objectives met.
	/// </summary>
	void SettleChallenge()
	{
		GameManager manager = GameManager.SharedInstance;
		UIChallengeInfoData challenge = CurrentChallengeData();
		primaryObj = challenge != null && IsObjectiveMet(challenge.MainObjective);
		secondaryObj1 = challenge != null && IsObjectiveMet(challenge.Objective1);
		secondaryObj2 = challenge != null && IsObjectiveMet(challenge.Objective2);
		PlayerPrefs.SetString("primaryObj", primaryObj ? "true" : "false");
		PlayerPrefs.SetString("secondaryObj1", secondaryObj1 ? "true" : "false");
		PlayerPrefs.SetString("secondaryObj2", secondaryObj2 ? "true" : "false");

		CurrentStarCount = (primaryObj ? 1 : 0) + (secondaryObj1 ? 1 : 0) + (secondaryObj2 ? 1 : 0);
		manager.isQuickChallengeWin = primaryObj;
		manager.isPlayerTeamWin = primaryObj;
		// GameManager pays the objectives once on its result screen.
		manager.QuickChallengesOnce = true;

		// Rounds are numbered 1 onward across the tiers, five per tier; the best stars are kept.
		int round = manager.CurrentChallengeNo * 5 + ChallengeIndex() + 1;
		string key = "SC_First_StarCount" + round;
		if (CurrentStarCount > PlayerPrefs.GetInt(key))
		{
			PlayerPrefs.SetInt(key, CurrentStarCount);
		}
		switch (round)
		{
		case 4: SC1_Four_StarCounter = CurrentStarCount; break;
		case 5: SC1_Five_StarCounter = CurrentStarCount; break;
		case 6: SC1_Six_StarCounter = CurrentStarCount; break;
		case 7: SC1_Seven_StarCounter = CurrentStarCount; break;
		case 8: SC1_Eight_StarCounter = CurrentStarCount; break;
		case 9: SC1_Nine_StarCounter = CurrentStarCount; break;
		case 10: SC1_Ten_StarCounter = CurrentStarCount; break;
		case 11: SC1_Eleven_StarCounter = CurrentStarCount; break;
		case 12: SC1_Tweleve_StarCounter = CurrentStarCount; break;
		case 13: SC1_Thirteen_StarCounter = CurrentStarCount; break;
		case 14: SC1_Fourteen_StarCounter = CurrentStarCount; break;
		case 15: SC1_Fifteen_StarCounter = CurrentStarCount; break;
		}
	}

	#endregion

	#region Challenge objectives

	/// <summary>
	/// The selected level of the tier picked (CurrentQuickmatchSelected 1 to 4), read by the same
	/// selector GameManager pays its rewards by.
	/// </summary>
	int ChallengeIndex()
	{
		switch (GameManager.SharedInstance.CurrentQuickmatchSelected)
		{
		case 2: return SwipeScrollableObjects3.currentSelectedOption;
		case 3: return SwipeScrollableObjects4.currentSelectedOption;
		case 4: return SwipeScrollableObjects5.currentSelectedOption;
		default: return SwipeScrollableObjects2.currentSelectedOption;
		}
	}

	UIChallengeInfoData CurrentChallengeData()
	{
		DataManager manager = MBSingleton<DataManager>.Instance;
		DataHandler data = manager != null ? manager.dataHandler_Obj : null;
		if (data == null || data.m_UIChallengeData == null)
		{
			return null;
		}
		int tier = Mathf.Max(0, GameManager.SharedInstance.CurrentQuickmatchSelected - 1);
		if (tier >= data.m_UIChallengeData.Count)
		{
			return null;
		}
		List<UIChallengeInfoData> levels = data.m_UIChallengeData[tier].m_UIChallengeInfoData;
		int index = ChallengeIndex();
		if (levels == null || index < 0 || index >= levels.Count)
		{
			return null;
		}
		return levels[index];
	}

	/// <summary>
	/// The whole numbers in a text, in order: "43 RUNS IN 18 BALLS" gives 43 and 18.
	/// </summary>
	static List<int> NumbersIn(string text)
	{
		List<int> numbers = new List<int>();
		if (string.IsNullOrEmpty(text))
		{
			return numbers;
		}
		int value = -1;
		foreach (char c in text)
		{
			if (char.IsDigit(c))
			{
				value = (value < 0 ? 0 : value * 10) + (c - '0');
			}
			else if (value >= 0)
			{
				numbers.Add(value);
				value = -1;
			}
		}
		if (value >= 0)
		{
			numbers.Add(value);
		}
		return numbers;
	}

	/// <summary>
	/// Reads a challenge objective such as "30 RUNS IN 18 BALLS", "NO. OF 4'S = 2", "HATTRICK OF
	/// 6'S = 1", "PARTNERSHIP RUNS = 45", "1 BATSMAN RUNS = 50", "2 BATSMAN SCORE, EACH = 25",
	/// "PER BATSMAN SCORE = 25" or "6 4'S IN 1 OVER", and tells whether the match met it.
	/// </summary>
	bool IsObjectiveMet(string objective)
	{
		List<int> numbers = NumbersIn(objective);
		if (numbers.Count == 0)
		{
			return false;
		}
		string text = objective.ToUpper();
		int value = numbers[numbers.Count - 1];
		bool sixes = text.Contains("6'S") && !text.Contains("4'S");

		if (text.Contains("RUNS IN") && text.Contains("BALL"))
		{
			int balls = numbers.Count > 1 ? numbers[1] : TotalOversToPlay * 6;
			return CurrentMatchRuns >= numbers[0] && NoOfOversDone * 6 + goodBallCnt <= balls;
		}
		if (text.Contains("IN 1 OVER"))
		{
			return (sixes ? maxSixesInOver : maxFoursInOver) >= numbers[0];
		}
		if (text.Contains("HATTRICK") || text.Contains("HAT-TRICK"))
		{
			return (sixes ? sixHatrickCount : fourHatrickCount) >= value;
		}
		if (text.Contains("PARTNERSHIP"))
		{
			return Mathf.Max(bestPartnership, MatchPartnerShip) >= value;
		}
		List<Player_Details> team = isPlayerBatting ? GameManager.SharedInstance.PlayerTeam : GameManager.SharedInstance.OpponentTeam;
		if (text.Contains("PER BATSMAN"))
		{
			List<Player_Details> batted = team.FindAll(x => x.BallsPlayed > 0 || x.isOut);
			return batted.Count > 0 && batted.TrueForAll(x => x.BatsmanRuns >= value);
		}
		if (text.Contains("BATSMAN"))
		{
			int needed = numbers.Count > 1 ? numbers[0] : 1;
			return team.FindAll(x => x.BatsmanRuns >= value).Count >= needed;
		}
		if (text.Contains("4'S") || text.Contains("6'S"))
		{
			return (sixes ? sixHitCount_SC_FIRST : fourHitCount_SC_FIRST) >= value;
		}
		return false;
	}

	/// <summary>
	/// Called after a four: three fours off consecutive deliveries make a hat-trick of fours.
	/// </summary>
	public void checkForFoursHatrick()
	{
		if (TrailingStreak(FourSequenceList) % 3 == 0 && TrailingStreak(FourSequenceList) > 0)
		{
			fourHatrickCount++;
		}
	}

	/// <summary>
	/// Called after a six, as checkForFoursHatrick.
	/// </summary>
	public void checkForSixHatrick()
	{
		if (TrailingStreak(SixSequenceList) % 3 == 0 && TrailingStreak(SixSequenceList) > 0)
		{
			sixHatrickCount++;
		}
	}

	static int TrailingStreak(List<int> sequence)
	{
		int streak = 0;
		for (int i = sequence.Count - 1; i >= 0 && sequence[i] == 1; i--)
		{
			streak++;
		}
		return streak;
	}

	#endregion

	#region Achievements

	void UnlockAchievement(ACHIEVEMENTS achievement)
	{
		if (Achievement.SharedInstance != null)
		{
			Achievement.SharedInstance.UnLock(achievement);
		}
	}

	/// <summary>
	/// After each ball: the boundaries and runs of the over and the batsmen's fast fifties and
	/// hundreds while the player bats; the wickets of the over and hat-tricks while he bowls.
	/// </summary>
	void CheckBallAchievements()
	{
		if (isPlayerBatting)
		{
			if (fourHitCount_serialHitter >= 6)
			{
				UnlockAchievement(ACHIEVEMENTS.SERIAL_HITTER);
			}
			if (fourHitCount_BoundaryBlaster >= 3)
			{
				UnlockAchievement(ACHIEVEMENTS.BOUNDARY_BLASTER);
			}
			if (sixHitCount_POWER_HITTER >= 3)
			{
				UnlockAchievement(ACHIEVEMENTS.POWER_HITTER);
			}
			if (sixHitCount_ThunderBlade >= 6)
			{
				UnlockAchievement(ACHIEVEMENTS.THUNDER_BLADE);
			}
			if (Check_BALL_BLASTER && CurrentMatchRuns - Achievement_RunsAtStartOfOver_20 > 20)
			{
				Check_BALL_BLASTER = false;
				UnlockAchievement(ACHIEVEMENTS.BALL_BLASTER);
			}
			if (Check_GOLDEN_OVER_BAT && CurrentMatchRuns - Achievement_RunsAtStartOfOver_30 > 30)
			{
				Check_GOLDEN_OVER_BAT = false;
				UnlockAchievement(ACHIEVEMENTS.GOLDEN_OVER);
			}
			BatsmanScript batsman = BatsmanScript.SharedInstance;
			if (batsman != null)
			{
				Player_Details[] batsmen = { batsman.BatsmanObject, batsman.RunnerObject };
				foreach (Player_Details player in batsmen)
				{
					if (player == null)
					{
						continue;
					}
					if (player.BatsmanRuns >= 50 && player.BallsPlayed <= 20)
					{
						UnlockAchievement(ACHIEVEMENTS.QUICK_HITTER);
					}
					if (player.BatsmanRuns >= 50 && player.BallsPlayed <= 10)
					{
						UnlockAchievement(ACHIEVEMENTS.RAISE_THE_BAT);
					}
					if (player.BatsmanRuns >= 100 && player.BallsPlayed <= 40)
					{
						UnlockAchievement(ACHIEVEMENTS.RUN_MACHINE);
					}
					if (player.BatsmanRuns >= 100 && player.BallsPlayed <= 25)
					{
						UnlockAchievement(ACHIEVEMENTS.MASTER_BLASTER);
					}
				}
			}
		}
		else
		{
			if (THE_DESOLATOR_overWicketCount >= 3)
			{
				UnlockAchievement(ACHIEVEMENTS.THE_DESOLATOR);
			}
			if (THE_WRECKING_BALL_overWicketCount >= 4)
			{
				UnlockAchievement(ACHIEVEMENTS.THE_WRECKING_BALL);
			}
			int streak = TrailingStreak(WicketSequenceList);
			if (Check_BATSMEN_DILEMMA && streak >= 3)
			{
				Check_BATSMEN_DILEMMA = false;
				UnlockAchievement(ACHIEVEMENTS.BATSMEN_DILEMMA);
			}
			if (Check_BATSMEN_NIGHTMARE && streak >= 6)
			{
				Check_BATSMEN_NIGHTMARE = false;
				UnlockAchievement(ACHIEVEMENTS.BATSMEN_NIGHTMARE);
			}
		}
	}

	/// <summary>
	/// All out for 10 to 20 runs while the player bowls.
	/// </summary>
	void CheckInningsAchievements()
	{
		if (!isPlayerBatting && WicketCount >= 10 && CurrentMatchRuns >= 10 && CurrentMatchRuns <= 20)
		{
			UnlockAchievement(ACHIEVEMENTS.NUKER);
		}
	}

	/// <summary>
	/// The career runs with this match's innings, and the achievement for having all the others.
	/// </summary>
	void CheckMatchAchievements()
	{
		if (Achievement.SharedInstance == null)
		{
			return;
		}
		int careerRuns = PlayerPrefs.GetInt("Total_Runs") + Mathf.Max(0, playerInningsRuns);
		if (careerRuns >= 500)
		{
			UnlockAchievement(ACHIEVEMENTS.LITTLE_MASTER);
		}
		if (careerRuns >= 2000)
		{
			UnlockAchievement(ACHIEVEMENTS.BLADE_MASTER);
		}
		for (int i = 0; i < GameManager.SharedInstance.AchievementIcons.Length; i++)
		{
			if ((ACHIEVEMENTS)i != ACHIEVEMENTS.GOD_OF_CRICKET && !Achievement.SharedInstance.isUnLock((ACHIEVEMENTS)i))
			{
				return;
			}
		}
		UnlockAchievement(ACHIEVEMENTS.GOD_OF_CRICKET);
	}

	/// <summary>
	/// A wicket taken by the player counts toward his career total (100, 200 and 500 wickets).
	/// </summary>
	public void updateTotalWicketCount()
	{
		if (isPlayerBatting)
		{
			return;
		}
		playerMatchWickets++;
		int total = PlayerPrefs.GetInt("TotalWicketCount") + 1;
		PlayerPrefs.SetInt("TotalWicketCount", total);
		if (total >= 100)
		{
			UnlockAchievement(ACHIEVEMENTS.WICKET_SLAYER);
		}
		if (total >= 200)
		{
			UnlockAchievement(ACHIEVEMENTS.WICKET_MASTER);
		}
		if (total >= 500)
		{
			UnlockAchievement(ACHIEVEMENTS.THE_GOLDEN_HAND);
		}
	}

	/// <summary>
	/// A wicket taken by the player in a tournament counts toward 70 in the tournament.
	/// </summary>
	public void updateTournamentWicketCount()
	{
		if (isPlayerBatting || !GameManager.SharedInstance.isPlayingTournament)
		{
			return;
		}
		int total = PlayerPrefs.GetInt("TournamentWicketCount") + 1;
		PlayerPrefs.SetInt("TournamentWicketCount", total);
		if (total >= 70)
		{
			UnlockAchievement(ACHIEVEMENTS.MASTER_OF_THE_BALL);
		}
	}

	#endregion

	#region Fielding

	Fielder[] GetFielders()
	{
		if (Fielders == null || Fielders.Length == 0)
		{
			List<Fielder> found = new List<Fielder>(FindObjectsOfType<Fielder>());
			// The bowler's fielder is hidden while he bowls, so the search may miss it.
			if (BowlerScript.SharedInstance != null && BowlerScript.SharedInstance.Fielder != null)
			{
				Fielder bowlerFielder = BowlerScript.SharedInstance.Fielder.GetComponent<Fielder>();
				if (bowlerFielder != null && !found.Contains(bowlerFielder))
				{
					found.Add(bowlerFielder);
				}
			}
			Fielders = found.ToArray();
		}
		return Fielders;
	}

	/// <summary>
	/// Puts every fielder at his spot of the layout FieldingIndex (mirrored for a left-hand
	/// batsman) and resets him; the bowler's fielder goes back to the bowler.
	/// </summary>
	public void spawnFielders()
	{
		Transform layout = null;
		if (FieldingPositions != null)
		{
			bool leftHanded = BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LEFT_HAND_BATSMAN;
			int index = FieldingIndex * 2 + (leftHanded ? 1 : 0);
			if (index >= 0 && index < FieldingPositions.Length)
			{
				layout = FieldingPositions[index];
			}
		}
		int spot = 0;
		foreach (Fielder fielder in GetFielders())
		{
			if (fielder == null)
			{
				continue;
			}
			if (fielder.Bowler == null)
			{
				if (layout != null && spot < layout.childCount)
				{
					fielder.IdlePosition = layout.GetChild(spot).position;
				}
				spot++;
			}
			fielder.StartFielder();
		}
	}

	/// <summary>
	/// While the ball is being fielded, the fielder nearest to it goes for it, unless one already
	/// does.
	/// </summary>
	public void ActivateNearFielder()
	{
		if (BallScript.SharedInstance == null)
		{
			return;
		}
		Vector3 ball = BallScript.SharedInstance.transform.position;
		ball.y = 0;
		Fielder nearest = null;
		float nearestDistance = Mathf.Infinity;
		foreach (Fielder fielder in GetFielders())
		{
			if (fielder == null || fielder.Bowler != null || !fielder.gameObject.activeInHierarchy)
			{
				continue;
			}
			if (fielder.activate || fielder.currentState != FIELDER_STATES.IDLE)
			{
				return;
			}
			Vector3 position = fielder.transform.position;
			position.y = 0;
			float distance = Vector3.Distance(position, ball);
			if (distance < nearestDistance)
			{
				nearestDistance = distance;
				nearest = fielder;
			}
		}
		if (nearest != null)
		{
			nearest.activate = true;
		}
	}

	#endregion

	#region Power-ups and sound

	/// <summary>
	/// A store power-up chosen on the HUD works on the coming ball; the item is used up.
	/// </summary>
	public void enableStorePower(STORE power)
	{
		switch (power)
		{
		case STORE.SPRING_BAT:
			use_Power_SpringBat = true;
			break;
		case STORE.VAMPIRE_BATSMAN:
			use_Power_VampireBatsMan = true;
			break;
		case STORE.BAT_MAD_UMPIRE:
			use_Power_BatMadUmpire = true;
			break;
		case STORE.SPEED_BALL:
			use_Power_SpeedBall = true;
			break;
		case STORE.FIRE_BALL:
			use_Power_FireBall = true;
			break;
		case STORE.BALL_MAD_UMPIRE:
			use_Power_BallMadUmpire = true;
			break;
		default:
			return;
		}
		if (Store.SharedInstance != null)
		{
			Store.SharedInstance.Lock(power);
		}
	}

	/// <summary>
	/// The crowd goes quiet when the ball reaches the boundary; it is heard again with the next
	/// ball.
	/// </summary>
	public void stopCrowdSounds()
	{
		AudioSource crowd = GetComponent<AudioSource>();
		if (crowd != null)
		{
			crowd.Stop();
			crowdStopped = true;
		}
	}

	void SetCamera(CAMERA_TYPES type)
	{
		if (CameraManager.SharedInstance != null)
		{
			CameraManager.SharedInstance.setCurrentCameraTypeTo(type);
		}
	}

	/// <summary>
	/// Shows the score to chase when an innings with a target starts.
	/// </summary>
	void ShowTargetIfChasing()
	{
		bool lastInnings = inningChange || !GameManager.SharedInstance.isBattingBowling;
		if (lastInnings && TargetRuns > 0 && ShowTargetScoreToPlayer.Instance != null)
		{
			ShowTargetScoreToPlayer.Instance.ToWrite = "TARGET " + TargetRuns;
			ShowTargetScoreToPlayer.Instance.ShowTarget(ShowTargetScoreToPlayer.Instance.ToWrite);
		}
	}

	#endregion

	#region Saving

	/// <summary>
	/// The weekly tournament keeps its match under "W" (as Umpire saves its runs); every other mode
	/// under DataPrefix.
	/// </summary>
	string SavePrefix()
	{
		if (PlayerPrefs.GetInt("WisPlayingWeekly_TournamentSET") == 1 && PlayerPrefs.GetInt("GroupNormal") == 0)
		{
			return "W";
		}
		return DataPrefix;
	}

	/// <summary>
	/// Stores the match so it can be resumed: each value under its key and its "SET" key (the one
	/// GameManager.GetData's restore reads), the keys GameManager.ResetNormalMatchPrefs clears.
	/// </summary>
	public void SaveIngameMatchPrefs()
	{
		string p = SavePrefix();
		GameManager manager = GameManager.SharedInstance;
		int ballsPlayed = NoOfOversDone * 6 + goodBallCnt;
		float runRate = RunRateOf(CurrentMatchRuns, ballsPlayed);

		PlayerPrefs.SetInt(p + "TotalOversToPlay", TotalOversToPlay);
		PlayerPrefs.SetInt(p + "TotalOversToPlaySET", TotalOversToPlay);
		PlayerPrefs.SetInt(p + "CurrentMatchRuns", CurrentMatchRuns);
		PlayerPrefs.SetInt(p + "CurrentMatchRunsSET", CurrentMatchRuns);
		PlayerPrefs.SetInt(p + "TargetRuns", TargetRuns);
		PlayerPrefs.SetInt(p + "TargetRunsSET", TargetRuns);
		PlayerPrefs.SetInt(p + "WicketCount", WicketCount);
		PlayerPrefs.SetInt(p + "WicketCountSET", WicketCount);
		PlayerPrefs.SetInt(p + "TotalWicketCountSET", playerMatchWickets);
		PlayerPrefs.SetInt(p + "TotalGameExtras", TotalGameExtras);
		PlayerPrefs.SetInt(p + "TotalGameExtrasSET", TotalGameExtras);
		PlayerPrefs.SetInt(p + "NoOfOversDone", NoOfOversDone);
		PlayerPrefs.SetInt(p + "NoOfOversDoneSET", NoOfOversDone);
		PlayerPrefs.SetInt(p + "goodBallCnt", goodBallCnt);
		PlayerPrefs.SetInt(p + "goodBallCntSET", goodBallCnt);
		PlayerPrefs.SetInt(p + "NoOfBallsThrown", NoOfBallsThrown);
		PlayerPrefs.SetInt(p + "NoOfBallsThrownSET", NoOfBallsThrown);
		PlayerPrefs.SetInt(p + "inningChange", inningChange ? 1 : 0);
		PlayerPrefs.SetInt(p + "InningChange", inningChange ? 1 : 0);
		PlayerPrefs.SetInt(p + "MatchEnd", MatchEnd ? 1 : 0);
		PlayerPrefs.SetInt(p + "OverExtras", OverExtras);
		PlayerPrefs.SetInt(p + "OverExtrasSET", OverExtras);
		PlayerPrefs.SetFloat(p + "RunRate", runRate);
		PlayerPrefs.SetFloat(p + "RunRateSET", runRate);
		PlayerPrefs.SetInt(p + "runsRequireToWin", TargetRuns > 0 ? Mathf.Max(0, TargetRuns - CurrentMatchRuns) : 0);
		PlayerPrefs.SetInt(p + "ballsRemaining", Mathf.Max(0, TotalOversToPlay * 6 - ballsPlayed));

		// Entries of a longer list saved before are removed.
		for (int i = BallsTypeList.Count; i < PlayerPrefs.GetInt(p + "BallsTypeList.Count"); i++)
		{
			PlayerPrefs.DeleteKey(p + "BallsTypeList.ToString()" + i);
		}
		for (int i = 0; i < BallsTypeList.Count; i++)
		{
			PlayerPrefs.SetInt(p + "BallsTypeList.ToString()" + i, (int)BallsTypeList[i]);
		}
		PlayerPrefs.SetInt(p + "BallsTypeList.Count", BallsTypeList.Count);

		PlayerPrefs.SetInt(p + "isPlayerBattingSET", isPlayerBatting ? 1 : 0);
		PlayerPrefs.SetInt(p + "isBattingOnlySET", manager.isBattingOnly ? 1 : 0);
		PlayerPrefs.SetInt(p + "isBowlingOnlySET", manager.isBowlingOnly ? 1 : 0);
		PlayerPrefs.SetInt(p + "isBattingBowlingSET", manager.isBattingBowling ? 1 : 0);
		// A match saved once may be offered for resuming (GameManager clears the flag with the rest).
		PlayerPrefs.SetInt(p + "FistSaveData", 1);

		if (manager.isFunMode)
		{
			PlayerPrefs.SetInt("FunModeCurrentMatchRunsSET", CurrentMatchRuns);
			PlayerPrefs.SetInt("no_FunBallsPlayedSET", no_FunBallsPlayed);
		}
	}

	/// <summary>
	/// Reads back what SaveIngameMatchPrefs stored; false when no match was saved there.
	/// </summary>
	bool RestoreIngameMatchPrefs()
	{
		string p = SavePrefix();
		if (PlayerPrefs.GetInt(p + "MatchEnd") == 1)
		{
			return false;
		}
		bool inningsChanged = PlayerPrefs.GetInt(p + "inningChange") == 1;
		if (PlayerPrefs.GetInt(p + "NoOfBallsThrownSET") == 0 && !inningsChanged)
		{
			return false;
		}
		ResetInningsCounters();
		int overs = PlayerPrefs.GetInt(p + "TotalOversToPlaySET");
		if (overs > 0)
		{
			TotalOversToPlay = overs;
		}
		CurrentMatchRuns = PlayerPrefs.GetInt(p + "CurrentMatchRunsSET");
		TargetRuns = PlayerPrefs.GetInt(p + "TargetRunsSET");
		WicketCount = PlayerPrefs.GetInt(p + "WicketCountSET");
		playerMatchWickets = PlayerPrefs.GetInt(p + "TotalWicketCountSET");
		TotalGameExtras = PlayerPrefs.GetInt(p + "TotalGameExtrasSET");
		NoOfOversDone = PlayerPrefs.GetInt(p + "NoOfOversDoneSET");
		goodBallCnt = PlayerPrefs.GetInt(p + "goodBallCntSET");
		NoOfBallsThrown = PlayerPrefs.GetInt(p + "NoOfBallsThrownSET");
		OverExtras = PlayerPrefs.GetInt(p + "OverExtrasSET");
		inningChange = inningsChanged;
		MatchEnd = false;
		int count = PlayerPrefs.GetInt(p + "BallsTypeList.Count");
		for (int i = 0; i < count; i++)
		{
			BallsTypeList.Add((BALL_TYPE)PlayerPrefs.GetInt(p + "BallsTypeList.ToString()" + i));
		}
		RunsAtStartOfOver = CurrentMatchRuns;
		overStartRuns = CurrentMatchRuns;
		if (GameManager.SharedInstance.isFunMode)
		{
			no_FunBallsPlayed = PlayerPrefs.GetInt("no_FunBallsPlayedSET");
		}
		return true;
	}

	#endregion
}
