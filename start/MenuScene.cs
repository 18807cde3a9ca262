// The scene table, menu side: "MarshMallow" (first menu, holds GameManager) and "MainMenu" (the menu scene returned to).
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// GameManager's object is kept by its own DontDestroyOnLoad and its children with it: the uGUI
/// menu Canvas (UIState and one panel per UIState.MState, PopUpManager) and CanvasTeam (the
/// loading image and the older team-select panels). The Canvas must be under it: GameManager.LoadLevel
/// sets the INGAME menu state before the stadium loads, InGamecontroller then sets SELECT_BATSMAN,
/// SELECT_BOWLER, INGAME_SCORE ... on the same Main.MyUiMenuControl, and hides the loading image
/// (GUIManager.ActiveLoadingObjects(false)) from the match scene. DataManager and GPGSManager keep
/// their own root objects (their Awake calls DontDestroyOnLoad).
/// </summary>
static class MenuScene
{
	/// <summary>
	/// QualityCheck loads it: the scene at build index 1 (CameraSystem2 reloads index 1 when no
	/// GameManager exists), holding GameManager and the managers it initializes.
	/// </summary>
	public static void MarshMallow()
	{
		Kit.Parts = true;
		DataManager data = Kit.Add<DataManager>("DataManager", null);
		data.dataHandler_Obj = Resources.Load<DataHandler>(Assets.DataHandler);
		Kit.Add<GPGSManager>("GPGSManager", null);

		BuildGameManager();

		MenuCamera();
		CheckIfMarshamalowThere check = Kit.Add<CheckIfMarshamalowThere>("MarshMallow", null);
		check.MarshmalowThere = Kit.Child("MarshmalowThere", check.transform);
		check.LoadingText = Kit.Child("LoadingText", check.transform, false);
		Kit.Finish();
	}

	/// <summary>
	/// The menu scene loaded back after a match or a mini game. GameManager, its Canvas and the
	/// managers come along from MarshMallow, so it holds only what a scene load replaces: the
	/// menu camera (Camera.main, where the menu music plays).
	/// </summary>
	public static void MainMenu()
	{
		Kit.Parts = true;
		MenuCamera();
		Kit.Finish();
	}

	static void MenuCamera()
	{
		Kit.Obj("Main Camera", "MainCamera", null, typeof(Camera), typeof(AudioSource));
	}

	static void BuildGameManager()
	{
		Kit.Parts = false;
		GameObject root = Kit.Obj("GameManager", null, typeof(GameManager), typeof(GUIManager), typeof(MySound),
			typeof(Store), typeof(Achievement), typeof(SubChallenges_Unlock), typeof(TakeScreenshot), typeof(GachaPowerUps),
			typeof(ApplicationManager));
		Kit.Parts = true;
		GameManager gm = root.GetComponent<GameManager>();
		// The countries of the DataHandler asset and InGamecontroller.CountryNamesNEW1 are the ten
		// international sides in the order of the TEAMS branch that UseZenravelCode false picks.
		gm.UseZenravelCode = false;
		// The daily bonus comes once a day (Days "DAY 1" to "DAY 7"): the bonus timer is a day long.
		gm.timerValue = 24 * 60 * 60;
		// Spin to Win's six ball packs: GUI toggles whose value is the ball count (ballCount), each
		// on the box where Spin_To_Win draws its tick (960x640 layout).
		gm.buttonList = new ToggleAction[6];
		string[] balls = { "5", "12", "20", "28", "36", "50" };
		float[] rows = { 218f, 256f, 298f, 338f, 377f, 420f };
		for (int i = 0; i < gm.buttonList.Length; i++)
			gm.buttonList[i] = new ToggleAction { currentValue = balls[i], position = new Rect(171f, rows[i], 37f, 36f) };

		Transform canvasTeam = CanvasTeam(root.transform, gm);
		root.GetComponent<GUIManager>().Calvebex_lions = canvasTeam.Find("Calvebex_lions").gameObject;

		MenuCanvas(root.transform, gm);

		// The sub-challenge boards of the older flow, each showing its BackGround page; after a
		// challenge win GameManager shows the tier's board from the match scene.
		for (int i = 1; i <= 4; i++)
			Kit.Child("BackGround", Kit.Child("SubChallanges" + i, root.transform).transform, false);
	}

	/// <summary>
	/// The canvas of the loading image and the team-select panels of the older flow, all shown and
	/// hidden one by one (GameManager.Start hides it).
	/// </summary>
	static Transform CanvasTeam(Transform root, GameManager gm)
	{
		Transform canvas = Kit.Child("CanvasTeam", root).transform;
		gm.CanvasTeam = canvas.gameObject;
		gm.QM_TeamSelectPanel = Kit.Child("QM_TeamSelectPanel", canvas);
		Transform qm = gm.QM_TeamSelectPanel.transform;
		gm.PlayerTeamName = Kit.Text("PlayerTeamName", qm);
		gm.OpponentTeamName = Kit.Text("OpponentTeamName", qm);
		gm.QM_CoinsText = Kit.Text("QM_CoinsText", qm);
		gm.QM_opponent_Scroll = Kit.Add<UnityEngine.UI.Extensions.UIDynamicScroller>("QM_opponent_Scroll", qm);
		gm.Tour_TeamSelectPanel = Kit.Child("Tour_TeamSelectPanel", canvas);
		gm.TourPlayerTeamName = Kit.Text("TourPlayerTeamName", gm.Tour_TeamSelectPanel.transform);
		gm.Tour_CoinsText = Kit.Text("Tour_CoinsText", gm.Tour_TeamSelectPanel.transform);
		// The ground, overs and difficulty page of the same flow.
		gm.QM_GroundSelection = Kit.Child("QM_GroundSelection", canvas);
		Transform ground = gm.QM_GroundSelection.transform;
		gm.QM_GroundName = Kit.Text("QM_GroundName", ground);
		gm.QM_GroundSelect_CoinText = Kit.Text("QM_GroundSelect_CoinText", ground);
		gm.Overs_3_Img = Kit.Add<RawImage>("Overs_3_Img", ground);
		gm.Overs_5_Img = Kit.Add<RawImage>("Overs_5_Img", ground);
		gm.Overs_10_Img = Kit.Add<RawImage>("Overs_10_Img", ground);
		gm.Overs_20_Img = Kit.Add<RawImage>("Overs_20_Img", ground);
		gm.Easy_Img = Kit.Add<RawImage>("Easy_Img", ground);
		gm.Medium_Img = Kit.Add<RawImage>("Medium_Img", ground);
		gm.Difficult_Img = Kit.Add<RawImage>("Difficult_Img", ground);
		gm.Popup_FacebookContest = Kit.Child("Popup_FacebookContest", canvas, false);
		gm.TournamentSelection = Kit.Child("TournamentSelection", canvas, false);
		gm.TounamentTeamName = Kit.Text("TounamentTeamName", gm.TournamentSelection.transform);
		gm.CanvasHolder = Kit.Child("CanvasHolder", canvas, false);
		gm.QuickChallenge_Swipe = Kit.Child("QuickChallenge_Swipe", canvas, false);
		Kit.Child("Calvebex_lions", canvas, false);
		return canvas;
	}

	static void MenuCanvas(Transform root, GameManager gm)
	{
		GameObject canvas = Kit.Obj("Canvas", root, typeof(UIState), typeof(CanvasScaler));
		UIState ui = canvas.GetComponent<UIState>();
		Transform c = canvas.transform;

		HomeScreen home = Panel<HomeScreen>(ui, UIState.MState.MAIN_MENU, "HomeScreen", c, true);
		gm.objHomeScreen = home.gameObject;
		HomeScreen(home, gm);

		LegalAgreement legal = Panel<LegalAgreement>(ui, UIState.MState.LEGAL_AGREEMENT, "LegalAgreement", c);
		gm.Popup_LegalAgreement = legal.gameObject;
		LegalAgreement(legal);

		DailyBonus(Panel<DailyBonus>(ui, UIState.MState.DAILY_BONUS, "DailyBonus", c));
		Options(Panel<Options>(ui, UIState.MState.OPTIONS, "Options", c));
		Panel(ui, UIState.MState.HELP, "Help", c);
		Panel(ui, UIState.MState.ABOUT_US, "AboutUs", c);
		GPGSPanel gpgs = Panel<GPGSPanel>(ui, UIState.MState.GPGS, "GPGS", c);
		gm.GPGSPanel = gpgs.gameObject;
		Buttons(gpgs.transform, ("Achievements", gpgs.OnAchievementBtnClick), ("LeaderBoard", gpgs.OnLeaderBoardBtnClick),
			("SignOut", gpgs.OnSignoutButtonClick), ("Back", gpgs.OnGPGSBackButtonClick));
		StorePanel(Panel<StorePanel>(ui, UIState.MState.STORE, "Store", c));
		PlayMode(Panel(ui, UIState.MState.PLAY_MODE, "PlayMode", c), gm);
		QuickMatch(Panel<QuickMatch>(ui, UIState.MState.QUICK_MATCH, "QuickMatch", c));
		StadiumSelection(Panel<StadiumSelection>(ui, UIState.MState.STADIUM_SELECTION, "StadiumSelection", c));
		Tournament(Panel<Tournament>(ui, UIState.MState.TOURNAMENT, "Tournament", c));
		GroupMatch match = Panel<GroupMatch>(ui, UIState.MState.GROUP_MATCH, "GroupMatch", c);
		Buttons(match.transform, ("Next", match.OnNextButtonClick));
		GroupStanding(Panel<GroupStanding>(ui, UIState.MState.GROUP_STANDING, "GroupStanding", c));
		QuickChallenges(Panel<QuickChallenges>(ui, UIState.MState.QUICK_CHALLENGE, "QuickChallenge", c));
		ChallengeResult(Panel<ChallengeResult>(ui, UIState.MState.CHALLENGE_RESULT, "ChallengeResult", c));
		Panel(ui, UIState.MState.INGAME, "InGameLoading", c);
		InGameScore(Panel<InGameScore>(ui, UIState.MState.INGAME_SCORE, "InGameScore", c));
		SelectBatsman(Panel<SelectBatsman>(ui, UIState.MState.SELECT_BATSMAN, "SelectBatsman", c));
		SelectBowler(Panel<SelectBowler>(ui, UIState.MState.SELECT_BOWLER, "SelectBowler", c));
		Scoreboard(Panel<Scoreboard>(ui, UIState.MState.SCOREBOARD, "Scoreboard", c));
		InningsSummary(Panel<InningsSummary>(ui, UIState.MState.INNING_SUMMARY, "InningsSummary", c));
		MatchSummary(Panel<MatchSummary>(ui, UIState.MState.MATCH_SUMMARY, "MatchSummary", c));
		ResultScreen result = Panel<ResultScreen>(ui, UIState.MState.RESULT_SCREEN, "ResultScreen", c);
		Buttons(result.transform, ("Next", result.OnNextButtonClick));

		PopUps(c);
	}

	// ---- panels ----

	/// <summary>
	/// The panel object of a menu state, inactive until UIState shows it (the main menu is the
	/// one shown when the scene opens: GameManager.Start reaches HomeScreen.instance).
	/// </summary>
	static T Panel<T>(UIState ui, UIState.MState state, string name, Transform canvas, bool active = false) where T : Component
	{
		T panel = Kit.Add<T>(name, canvas, active);
		ui.PanelStateObj.Add(new UIState.ObjectRef { m_state = state, m_object = panel.gameObject });
		return panel;
	}

	static GameObject Panel(UIState ui, UIState.MState state, string name, Transform canvas)
	{
		GameObject panel = Kit.Child(name, canvas, false);
		ui.PanelStateObj.Add(new UIState.ObjectRef { m_state = state, m_object = panel });
		return panel;
	}

	/// <summary>
	/// Buttons under a panel, each wired to the handler it calls.
	/// </summary>
	static void Buttons(Transform parent, params (string name, UnityEngine.Events.UnityAction click)[] buttons)
	{
		foreach (var b in buttons)
			Kit.Button(b.name, parent).onClick.AddListener(b.click);
	}

	/// <summary>
	/// A menu tab or option toggle: Toggle, its Image and ToggleHandler on one object with the
	/// label as a child; turning it on calls OnValueChange with the option's index.
	/// </summary>
	static ToggleHandler Toggle(string name, Transform parent, ToggleHandler.ToggleType type, int index, ToggleGroup group = null)
	{
		ToggleHandler handler = Kit.Obj(name, parent, typeof(Toggle), typeof(Image), typeof(ToggleHandler)).GetComponent<ToggleHandler>();
		handler.m_toggletype = type;
		handler.GetComponent<Toggle>().group = group;
		handler.text = Kit.Text("Label", handler.transform);
		handler.GetComponent<Toggle>().onValueChanged.AddListener(on => handler.OnValueChange(index));
		return handler;
	}

	static void HomeScreen(HomeScreen home, GameManager gm)
	{
		home.AgeGate = Kit.Child("AgeGate", home.transform, false);
		// One card per game mode, in the order of the DataHandler's modes.
		Transform cards = Kit.Child("GameModes", home.transform).transform;
		string[] names = { "QuickMatch", "Tournament", "Challenge", "SpinToWin" };
		foreach (string name in names)
			home.m_GameModeTypePanelList.Add(Kit.Add<GameModeTypePanel>(name, cards));
		// The cards' buttons: a quick match opens the team selection (QUICK_MATCH), which
		// GameManager enters itself only when it offers a saved match; Spin and Win opens the
		// spin screen of the GUI flow (GameManager.MiniGame).
		home.m_GameModeTypePanelList[0].Button_Panel = Kit.Button("Button_Panel", home.m_GameModeTypePanelList[0].transform);
		home.m_GameModeTypePanelList[0].Button_Panel.onClick.AddListener(gm.OnQuickMatchButtonClick);
		home.m_GameModeTypePanelList[0].Button_Panel.onClick.AddListener(() => {
			if (Main.MyUiMenuControl.CurrentMenuState == UIState.MState.MAIN_MENU)
				Main.MyUiMenuControl.SetMenuState(UIState.MState.QUICK_MATCH, true);
		});
		home.m_GameModeTypePanelList[1].Button_Panel = Kit.Button("Button_Panel", home.m_GameModeTypePanelList[1].transform);
		home.m_GameModeTypePanelList[1].Button_Panel.onClick.AddListener(gm.OnTournamentButtonClick);
		home.m_GameModeTypePanelList[2].Button_Panel = Kit.Button("Button_Panel", home.m_GameModeTypePanelList[2].transform);
		home.m_GameModeTypePanelList[2].Button_Panel.onClick.AddListener(gm.OnChallengeButtonClick);
		home.m_GameModeTypePanelList[3].Button_Panel = Kit.Button("Button_Panel", home.m_GameModeTypePanelList[3].transform);
		home.m_GameModeTypePanelList[3].Button_Panel.onClick.AddListener(gm.OnSpinWinButtonClick);
		home.m_GameModeTypePanelList[3].Button_Panel.onClick.AddListener(gm.MiniGame);
		Buttons(home.transform, ("Options", gm.OnOptionsButtonClick), ("Store", gm.OnStoreButtonClick), ("GPGS", gm.OnGPGSButtonClick),
			("FreeCoins", gm.OnFreeCoinButtonClick), ("Help", gm.OnHelpButtonClick), ("Info", gm.OnInfoButtonClick),
			("Facebook", gm.OnFacebookButtonClick));
	}

	static void LegalAgreement(LegalAgreement legal)
	{
		Transform t = legal.transform;
		legal.LegalAgreement_Content = Kit.Child("LegalAgreement_Content", t);
		legal.LegalAgreement_Des = Kit.Child("LegalAgreement_Des", t, false);
		Transform des = legal.LegalAgreement_Des.transform;
		legal.description = Kit.Text("description", des);
		legal.bar = Kit.Add<Scrollbar>("bar", des);
		legal.m_EulaText = Kit.Child("m_EulaText", des);
		legal.m_TermsText = Kit.Child("m_TermsText", des);
		legal.m_PrivacyText = Kit.Child("m_PrivacyText", des);
		Buttons(des, ("Ok", legal.Ok));
		Buttons(legal.LegalAgreement_Content.transform, ("Eula", legal.Eula), ("Privacy", legal.Privacy_policy),
			("Terms", legal.TermsAndConditions), ("Accept", legal.Accept));
	}

	static void DailyBonus(DailyBonus bonus)
	{
		// One card per entry of GameManager.Days / DailyCoins.
		for (int i = 0; i < 7; i++)
		{
			RewardHandler day = Kit.Add<RewardHandler>("Day" + (i + 1), bonus.transform);
			Button claim = Kit.Button("m_ClaimButton", day.transform);
			claim.onClick.AddListener(bonus.OnClick);
			day.m_ClaimButton = claim.gameObject;
			day.m_ClaimedImage = Kit.Child("m_ClaimedImage", day.transform, false);
			bonus.m_RewardPanels.Add(day);
		}
	}

	static void Options(Options options)
	{
		Transform t = options.transform;
		options.m_SettingsPanel = Kit.Add<SettingsPanel>("m_SettingsPanel", t).gameObject;
		options.m_HelpPanel = Kit.Child("m_HelpPanel", t, false);
		options.m_AboutUsPanel = Kit.Child("m_AboutUsPanel", t, false);
		options.m_CreditsPanel = Kit.Child("m_CreditsPanel", t, false);
		Transform tabs = Kit.Child("Tabs", t).transform;
		Toggle("Settings", tabs, ToggleHandler.ToggleType.SETTINGS, 0);
		Toggle("Help", tabs, ToggleHandler.ToggleType.HELP, 0);
		Toggle("AboutUs", tabs, ToggleHandler.ToggleType.ABOUTUS, 0);
		Toggle("Credits", tabs, ToggleHandler.ToggleType.CREDITS, 0);
		SettingsPanel settings = options.m_SettingsPanel.GetComponent<SettingsPanel>();
		Buttons(settings.transform, ("Music", settings.TogggleMusic), ("SFX", settings.ToggleSFX), ("Swipe", settings.ToggleSwipe),
			("CameraView", settings.ToggleCameraView));
	}

	static void StorePanel(StorePanel store)
	{
		Transform t = store.transform;
		Transform tabs = Kit.Child("Tabs", t).transform;
		store.m_StoreBatting = Toggle("m_StoreBatting", tabs, ToggleHandler.ToggleType.STORE_BATTING, 0);
		store.m_StoreBowling = Toggle("m_StoreBowling", tabs, ToggleHandler.ToggleType.STORE_BOWLING, 0);
		store.m_StoreCoins = Toggle("m_StoreCoins", tabs, ToggleHandler.ToggleType.STORE_COINS, 0);
		store.m_currentStoreTab = store.m_StoreBatting;
		store.m_battingPanel = Kit.Child("m_battingPanel", t);
		store.m_bowlingPanel = Kit.Child("m_bowlingPanel", t, false);
		store.m_coinsPanel = Kit.Child("m_coinsPanel", t, false);
		// The power-ups, one per GameManager.StoreProducts entry (STORE 0 to 6): batting 0 to 3,
		// bowling 4 to 6; the coin packs buy the billing products 0 to 3 (OnIAPClick).
		for (int i = 0; i < 7; i++)
			StoreItem("Item" + i, i < 4 ? store.m_battingPanel.transform : store.m_bowlingPanel.transform, i, false);
		for (int i = 0; i < 4; i++)
			StoreItem("CoinPack" + (i + 1), store.m_coinsPanel.transform, i, true);
		store.FreeCoins_Button = Kit.Button("FreeCoins_Button", t);
		store.FreeCoins_Button.onClick.AddListener(store.OnFreeCoinButtonClick);
	}

	static void StoreItem(string name, Transform parent, int index, bool coinPack)
	{
		StoreInfo item = Kit.Add<StoreInfo>(name, parent);
		item.index = index;
		Button buy = Kit.Button("BuyButton", item.transform);
		buy.onClick.AddListener(coinPack ? (UnityEngine.Events.UnityAction)item.OnIAPClick : item.OnClick);
		item.BuyButton = buy.gameObject;
		item.Purchasedbtn = Kit.Child("Purchasedbtn", item.transform, false);
	}

	static void PlayMode(GameObject panel, GameManager gm)
	{
		Buttons(panel.transform, ("BattingOnly", gm.BattingOnly), ("BowlingOnly", gm.BowlingOnly), ("BatAndBowl", gm.BatAndBowl));
	}

	/// <summary>
	/// The team cards of a team carousel; the focused card's name is what the panel reads
	/// (GameManager.TEAMS of the countries branch).
	/// </summary>
	static readonly string[] Teams = { "INDIA", "PAKISTAN", "AUSTRALIA", "NEW ZEALAND", "ZIMBABWE", "SRI LANKA", "SOUTH AFRICA", "WEST INDIES", "ENGLAND", "BANGLADESH" };

	/// <summary>
	/// A carousel (RolloutGroup) of cards of the stand-in's RectTransform size; a drag brings a card
	/// to the centre, and its OnFocus gives the panel's handler the card in focus.
	/// </summary>
	static void Carousel(string name, Transform parent, string[] cards, UnityEngine.Events.UnityAction<GameObject> onFocus)
	{
		RolloutGroup carousel = Kit.Obj(name, parent, typeof(RectTransform), typeof(RolloutGroup)).GetComponent<RolloutGroup>();
		carousel.OnFocus.AddListener(onFocus);
		foreach (string card in cards)
			Kit.Obj(card, carousel.transform, typeof(RectTransform));
	}

	/// <summary>
	/// The overs options (GameManager.overs 3, 5, 10, 20, the RawImages Overs_3 to Overs_20) and
	/// the difficulty options (Easy, Medium, Hard); the first of each is the panel's default.
	/// </summary>
	static void MatchOptions(Transform panel, out ToggleHandler defaultOver, out ToggleHandler defaultDifficulty)
	{
		ToggleGroup overs = Kit.Add<ToggleGroup>("Overs", panel);
		string[] overNames = { "Overs_3", "Overs_5", "Overs_10", "Overs_20" };
		defaultOver = null;
		for (int i = 0; i < overNames.Length; i++)
		{
			ToggleHandler t = Toggle(overNames[i], overs.transform, ToggleHandler.ToggleType.OVERS, i, overs);
			if (i == 0) defaultOver = t;
		}
		ToggleGroup difficulty = Kit.Add<ToggleGroup>("Difficulty", panel);
		string[] levels = { "Easy", "Medium", "Hard" };
		defaultDifficulty = null;
		for (int i = 0; i < levels.Length; i++)
		{
			ToggleHandler t = Toggle(levels[i], difficulty.transform, ToggleHandler.ToggleType.DIFFICULTY, i, difficulty);
			if (i == 0) defaultDifficulty = t;
		}
	}

	static void QuickMatch(QuickMatch qm)
	{
		Carousel("PlayerTeams", qm.transform, Teams, qm.OnFocusPlayer);
		Carousel("OpponentTeams", qm.transform, Teams, qm.OnFocusOpponent);
		MatchOptions(qm.transform, out qm.m_DefaultOver, out qm.m_DefaultDifficulty);
		Buttons(qm.transform, ("Next", qm.OnNextButtonClick));
	}

	static void StadiumSelection(StadiumSelection stadium)
	{
		// The ground cards, named as GameManager.GROUND.
		Carousel("Stadiums", stadium.transform, new[] { "BRIT OVAL", "EDGBASTON", "SWALEC" }, stadium.OnFocusStadium);
		Buttons(stadium.transform, ("Next", stadium.OnNextButtonClick));
	}

	static void Tournament(Tournament tour)
	{
		Carousel("Teams", tour.transform, Teams, tour.OnFocus);
		MatchOptions(tour.transform, out tour.m_DefaultOver, out tour.m_DefaultDifficulty);
		Buttons(tour.transform, ("Next", tour.OnNextButtonClick));
	}

	static void GroupStanding(GroupStanding standing)
	{
		// A group holds five teams (GameManager.Group_A / Group_B, GroupTable rows).
		standing.TeamCount = 5;
		standing.m_parent = Kit.Child("Content", standing.transform).transform;
		standing.GroupStandingTeamInfo = Kit.Add<GroupStandingTeamData>("TeamRow", Kit.Prefabs(standing.transform));
		Buttons(standing.transform, ("Back", standing.OnBackButtonClick), ("Next", standing.OnNextButtonClick));
	}

	static void QuickChallenges(QuickChallenges qc)
	{
		Transform t = qc.transform;
		Transform prefabs = Kit.Prefabs(t);
		qc.ChallengeModePanel = Kit.Child("ChallengeModePanel", t);
		qc.ChallengeModeTypePanelContent = Kit.Child("Content", qc.ChallengeModePanel.transform);
		qc.challengeModeTypePanel_Obj = Kit.Add<ChallengeModeTypePanel>("ChallengeModeCard", prefabs);
		ChallengeInfo info = Kit.Add<ChallengeInfo>("ChallengeInfo", t, false);
		qc.m_ChallengeInfo = info;
		info.m_scrollRect = Kit.Add<ScrollRect>("m_scrollRect", info.transform);
		info.ChallengeInfoPanelContent = Kit.Child("Content", info.m_scrollRect.transform);
		info.challengeModeTypePanel_Obj = Kit.Add<ChallengeInfoPanel>("ChallengeCard", prefabs);
	}

	static void ChallengeResult(ChallengeResult result)
	{
		// The bonus line sits in its own row, which the screen hides when there is no bonus.
		result.m_BonusObj = Kit.Text("m_BonusObj", Kit.Child("BonusRow", result.transform).transform);
		Button next = Kit.Button("m_nextMatchButton", result.transform);
		next.onClick.AddListener(result.OnNextMatchButtonClick);
		result.m_nextMatchButton = next.gameObject;
		Button menu = Kit.Button("m_mainMenuButton", result.transform);
		menu.onClick.AddListener(result.OnMainMenuButtonClick);
		result.m_mainMenuButton = menu.gameObject;
	}

	static void InGameScore(InGameScore score)
	{
		Transform t = score.transform;
		score.m_panel = Kit.Child("m_panel", t);
		foreach (string field in new[] { "m_playerTeamName", "m_opponentTeamName", "m_Runs", "m_Wicket", "m_Overs", "m_strikerName",
			"m_strikerRuns", "m_ballsStrikerPlayed", "m_nonStrikerName", "m_nonStrikerRuns", "m_ballsNonStrikerPlayed" })
			typeof(InGameScore).GetField(field).SetValue(score, Kit.Text(field, score.m_panel.transform));
		// The boundary banner's effects, in the order CheckForBoundary picks them: four, six,
		// out, wide, no ball, not out, free hit.
		score.m_BoundaryPanel = Kit.Child("m_BoundaryPanel", t, false);
		foreach (string effect in new[] { "Four", "Six", "Out", "Wide", "NoBall", "NotOut", "FreeHit" })
			score.m_EffectsObject.Add(Kit.Child(effect, score.m_BoundaryPanel.transform, false));
		score.m_LoftButton = ToggleButton("m_LoftButton", t, score.OnLoftToggle);
		score.m_RunButton = ToggleButton("m_RunButton", t, score.OnRunToggle);
		score.m_BowlingSideButton = ToggleButton("m_BowlingSideButton", t, score.OnBowlingSideToggle);
		score.m_FieldingPanel = Kit.Child("m_FieldingPanel", t, false);
		score.m_fieldingType = Kit.Text("m_fieldingType", score.m_FieldingPanel.transform);
		Button left = Kit.Button("m_fieldingLeftButton", score.m_FieldingPanel.transform);
		left.onClick.AddListener(score.OnFieldingLeftButton);
		score.m_fieldingLeftButton = left.gameObject;
		Button right = Kit.Button("m_fieldingRightButton", score.m_FieldingPanel.transform);
		right.onClick.AddListener(score.OnFieldingRightButton);
		score.m_fieldingRightButton = right.gameObject;
		// The power-up buttons: batting STORE 0 to 2, bowling STORE 4 to 6 (list slots 0 to 2).
		Transform powerups = Kit.Child("Powerups", t).transform;
		for (int i = 0; i < 3; i++)
		{
			int store = i;
			Button b = Kit.Button(((STORE)store).ToString(), powerups);
			b.onClick.AddListener(() => score.OnBattingPowerupBtnClick(store));
			b.gameObject.SetActive(false);
			score.m_BattingPowerups.Add(b.gameObject);
		}
		for (int i = 0; i < 3; i++)
		{
			int store = i + (int)STORE.SPEED_BALL;
			Button b = Kit.Button(((STORE)store).ToString(), powerups);
			b.onClick.AddListener(() => score.OnBowlingPowerupBtnClick(store));
			b.gameObject.SetActive(false);
			score.m_BowlingPowerups.Add(b.gameObject);
		}
		// The tutorial page; tapping it continues (TutorialHandler).
		TutorialHandler tutorial = Kit.Add<TutorialHandler>("m_TutorialPanel", t, false);
		score.m_TutorialPanel = tutorial.gameObject;
		Buttons(tutorial.transform, ("Continue", tutorial.OnNextButtonClick));
		score.m_battingControls = Kit.Child("m_battingControls", t, false);
		Buttons(score.m_battingControls.transform, ("Left", score.BattingPosLeftBtnClick), ("Right", score.BattingPosRightBtnClick));
		score.m_readyImage = Kit.Child("m_readyImage", t, false);
		Buttons(t, ("Pause", score.OnPauseButtonClick));
	}

	/// <summary>
	/// A HUD toggle button (loft, run, bowling side): Toggle and Image on one object; changing it
	/// calls the HUD's handler.
	/// </summary>
	static GameObject ToggleButton(string name, Transform parent, UnityEngine.Events.UnityAction handler)
	{
		GameObject go = Kit.Obj(name, parent, typeof(Toggle), typeof(Image));
		// The toggle draws with its Image (InGameScore hides it while the batsman runs).
		go.GetComponent<Toggle>().targetGraphic = go.GetComponent<Image>();
		go.GetComponent<Toggle>().onValueChanged.AddListener(on => handler());
		go.SetActive(false);
		return go;
	}

	static void SelectBatsman(SelectBatsman select)
	{
		select.BatsmanInfoContent = Kit.Child("Content", select.transform);
		select.BatsmanInfo_obj = BatsmanRow(Kit.Prefabs(select.transform));
		Buttons(select.transform, ("Next", select.OnNextButtonClick));
	}

	static void SelectBowler(SelectBowler select)
	{
		select.BowlerInfoContent = Kit.Child("Content", select.transform);
		select.BowlerInfo_obj = BowlerRow(Kit.Prefabs(select.transform));
		Buttons(select.transform, ("Next", select.OnNextButtonClick));
	}

	/// <summary>
	/// The row prefabs: a tap on the row's button picks its player (the prefab's own listener, which
	/// each row made from it keeps).
	/// </summary>
	static BatsmanInfo BatsmanRow(Transform prefabs)
	{
		BatsmanInfo row = Kit.Add<BatsmanInfo>("BatsmanRow", prefabs);
		row.m_Button = Kit.Button("m_Button", row.transform);
		UnityEditor.Events.UnityEventTools.AddPersistentListener(row.m_Button.onClick, row.OnButtonClick);
		return row;
	}

	static BowlerInfo BowlerRow(Transform prefabs)
	{
		BowlerInfo row = Kit.Add<BowlerInfo>("BowlerRow", prefabs);
		row.m_Button = Kit.Button("m_Button", row.transform);
		UnityEditor.Events.UnityEventTools.AddPersistentListener(row.m_Button.onClick, row.OnButtonClick);
		return row;
	}

	static void Scoreboard(Scoreboard board)
	{
		Transform t = board.transform;
		Transform prefabs = Kit.Prefabs(t);
		board.m_BattingPanel = Kit.Child("m_BattingPanel", t);
		Transform bat = board.m_BattingPanel.transform;
		board.m_BattingCountryFlag = Kit.Add<Image>("m_BattingCountryFlag", bat);
		board.Batting_TeamName = Kit.Text("Batting_TeamName", bat);
		board.Batting_Overs = Kit.Text("Batting_Overs", bat);
		board.Batting_Extras = Kit.Text("Batting_Extras", bat);
		board.Batting_Total = Kit.Text("Batting_Total", bat);
		board.BatsmanInfoContent = Kit.Child("BatsmanInfoContent", bat);
		board.BatsmanInfo_obj = BatsmanRow(prefabs);
		board.m_BowlingPanel = Kit.Child("m_BowlingPanel", t, false);
		Transform bowl = board.m_BowlingPanel.transform;
		board.m_BowlingCountryFlag = Kit.Add<Image>("m_BowlingCountryFlag", bowl);
		board.Bowling_TeamName = Kit.Text("Bowling_TeamName", bowl);
		board.Bowling_Overs = Kit.Text("Bowling_Overs", bowl);
		board.Bowling_Extras = Kit.Text("Bowling_Extras", bowl);
		board.Bowling_Total = Kit.Text("Bowling_Total", bowl);
		board.BowlerInfoContent = Kit.Child("BowlerInfoContent", bowl);
		board.BowlerInfo_obj = BowlerRow(prefabs);
		// The batting/bowling switch, its label m_ScoreboardButtonText.
		Buttons(t, ("Switch", board.OnClick));
	}

	/// <summary>
	/// The summaries list the top three of each side (the sorted team lists hold all eleven).
	/// </summary>
	const int SummaryRows = 3;

	static Text[] Rows(string name, Transform parent)
	{
		Transform column = Kit.Child(name, parent).transform;
		var texts = new Text[SummaryRows];
		for (int i = 0; i < texts.Length; i++)
			texts[i] = Kit.Text(name + i, column);
		return texts;
	}

	static void InningsSummary(InningsSummary summary)
	{
		Transform t = summary.transform;
		summary.m_BatsmanNames = Rows("m_BatsmanNames", t);
		summary.m_BatsmanStats = Rows("m_BatsmanStats", t);
		summary.m_BowlerNames = Rows("m_BowlerNames", t);
		summary.m_BowlerStats = Rows("m_BowlerStats", t);
		Buttons(t, ("Next", summary.OnNextButtonClick));
	}

	static void MatchSummary(MatchSummary summary)
	{
		Transform t = summary.transform;
		summary.TP_BatsmanNames = Rows("TP_BatsmanNames", t);
		summary.TP_BatsmanRuns = Rows("TP_BatsmanRuns", t);
		summary.TP_BatsmanBallPlayed = Rows("TP_BatsmanBallPlayed", t);
		summary.TP_BowlerNames = Rows("TP_BowlerNames", t);
		summary.TP_BowlerStats = Rows("TP_BowlerStats", t);
		summary.TP_BowlerOverCount = Rows("TP_BowlerOverCount", t);
		summary.BP_BatsmanNames = Rows("BP_BatsmanNames", t);
		summary.BP_BatsmanRuns = Rows("BP_BatsmanRuns", t);
		summary.BP_BatsmanBallPlayed = Rows("BP_BatsmanBallPlayed", t);
		summary.BP_BowlerNames = Rows("BP_BowlerNames", t);
		summary.BP_BowlerStats = Rows("BP_BowlerStats", t);
		summary.BP_BowlerOverCount = Rows("BP_BowlerOverCount", t);
		Buttons(t, ("Next", summary.OnNextButtonClick));
	}

	/// <summary>
	/// The pop-ups over every screen: one-button and two-button messages and the pause menu
	/// (PauseMenu with its help, scoreboard and store pages and its tabs).
	/// </summary>
	static void PopUps(Transform canvas)
	{
		PopUpManager popups = Kit.Add<PopUpManager>("PopUps", canvas);
		popups.m_OneButtonPanel = Kit.Child("m_OneButtonPanel", popups.transform, false);
		Transform one = popups.m_OneButtonPanel.transform;
		popups.m_OneButtonTitle = Kit.Text("m_OneButtonTitle", one);
		popups.m_OneButtonMessage = Kit.Text("m_OneButtonMessage", one);
		popups.m_OneButtonOk = Kit.Button("m_OneButtonOk", one);
		popups.m_TwoButtonPanel = Kit.Child("m_TwoButtonPanel", popups.transform, false);
		Transform two = popups.m_TwoButtonPanel.transform;
		popups.m_TwoButtonTitle = Kit.Text("m_TwoButtonTitle", two);
		popups.m_TwoButtonMessage = Kit.Text("m_TwoButtonMessage", two);
		popups.m_TwoButtonOk = Kit.Button("m_TwoButtonOk", two);
		popups.m_TwoButtonCancel = Kit.Button("m_TwoButtonCancel", two);
		PauseMenu pause = Kit.Add<PauseMenu>("m_PauseMenuPanel", popups.transform, false);
		popups.m_PauseMenuPanel = pause.gameObject;
		pause.m_HelpPanel = Kit.Child("m_HelpPanel", pause.transform, false);
		// The scoreboard page is a Scoreboard (batting card, and the bowling card its button shows).
		Scoreboard board = Kit.Add<Scoreboard>("m_ScoreboardPanel", pause.transform, false);
		Scoreboard(board);
		pause.m_ScoreboardPanel = board.gameObject;
		pause.m_StorePanel = Kit.Child("m_StorePanel", pause.transform, false);
		Transform tabs = Kit.Child("Tabs", pause.transform).transform;
		Toggle("Resume", tabs, ToggleHandler.ToggleType.PAUSE_RESUME, 0);
		Toggle("Help", tabs, ToggleHandler.ToggleType.PAUSE_HELP, 0);
		Toggle("Scoreboard", tabs, ToggleHandler.ToggleType.PAUSE_SCOREBOARD, 0);
		Toggle("Store", tabs, ToggleHandler.ToggleType.PAUSE_STORE, 0);
		Toggle("MainMenu", tabs, ToggleHandler.ToggleType.PAUSE_MAINMENU, 0);
	}
}
