// Test helper: drives a quick match through the game's own handlers, one screen and one delivery at a time.
//   Match.MainMenu(game)                     steps to the main menu (on a fresh install: accepts the agreement at age 25, claims the daily bonus)
//   Match.Setup(game, p, o, overs, diff, ground, mode)  main menu -> quick match (teams and ground dragged into focus, overs/difficulty toggles, Mode) -> match at its toss or batsmen screen
//   Match.Drag(game, carousel, card)         waits out the carousel's opening spin, then drags the named card to its centre
//   Match.Toss(game, bat)                    won: TossWin's bat (bat true) or bowl handler; lost: TossLose's Next; returns whether the player bats
//   Match.SelectBatsmen(game, rows)          waits for SELECT_BATSMAN, taps the given rows, presses its Next (the openers, or the next batsman)
//   Match.NextBatsman(game, rows)            after a wicket: the out panel's Next, then SelectBatsmen
//   Match.ToRelease(game)                    batting side: steps (past a tutorial card) until the computer has bowled the ball; false if the innings/match ended
//   Match.Pitch()                            the ball lands on the ball cursor (its Ball_Cursor trigger); step a frame before Shot
//   Match.Shot(game, hor)                    shot button -1 bottom left, 0 straight, 1 bottom right, then the ball meets the bat (Bat trigger)
//   Match.Run(game, n)                       turns the HUD's run toggle on n times, waiting for each run to be completed
//   Match.Ground()                           the ball lands (Ground collision)
//   Match.Boundary(game, six)                the ball reaches the rope (StadiumBoundary trigger): bounced first for a four, lands after it for a six
//   Match.Bowled(game)                       the ball hits the stumps (Stumps collision)
//   Match.Field(game)                        the ball lands and the bowler, now fielding, picks it up and throws it to the keeper
//   Match.Keeper(game)                       the ball reaches the keeper's gloves untouched (WK_catchPos trigger)
//   Match.Ball(game, after)                  one delivery as the batting side: released, pitched, then `after` (the shot and what follows), then NextBall
//   Match.NextBall(game)                     steps until the next ball is set up, a batsman is out, the bowler screen shows, or the innings/match ends
//   Match.Ended                              the innings or the match is over
//   Match.Trigger(component, tag) / Collide(component, tag)  OnTriggerEnter / OnCollisionEnter from a collider with that tag
//   Match.Panel<T>(state) / Press(parent, name)  a menu state's panel component / presses the named uGUI button under parent
//   Match.Click(game, x, y)                  an IMGUI tap at (x, y) of the 960x640 layout: pressed for a frame, then released for a frame
//                                            (a GUI button answers in the frame of the release)
//   Match.SelectBowler(game, row)            bowling side: waits for SELECT_BOWLER, taps bowler row `row` (-1: none, the chosen one stays), presses Next
//   Match.Bowl(game, noBall)                 bowling side: steps (past a tutorial card) to the ball cursor, taps the pitch, the speed bar (below 0.14 if noBall) and the spin; waits for the release; false if the innings/match ended
//   Match.AiShot()                           the ball comes into the accuracy zone: the computer's batsman picks his shot (AccuracyZone trigger)
//   Match.Wide()                             the ball passes the batsman into the wide zone (the "Wide - Collider" trigger)
//   Match.TriggerExit(component, tag)        OnTriggerExit from a collider with that tag
//   Match.TutorialsSeen()                    a player who has been through the first match's tutorials (the prefs they leave); call before the match loads
//   Match.Catch(game) / RunOut(game) / Stumped(game)  a fielder takes the ball in the air off the bat / the batsman sets off for a run and, out of his ground, the bowler fields and throws it in (Field) / ... past half way, the ball comes to rest with the keeper (HideBall)
//   Match.Overs(n) / DotsToEnd(game)        a short match: each innings n overs (call before its first ball) / dot balls (through to the keeper) on either side until the innings or match ends
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public static class Match
{
	public enum Mode { BattingOnly, BowlingOnly, BatAndBowl }

	static InGamecontroller C => InGamecontroller.SharedInstance;

	public static void MainMenu(GameRun game)
	{
		Func<GAME_STATE, bool> at = state => GameStates.currentState == state && Main.MyUiMenuControl != null
			&& Main.MyUiMenuControl.CurrentMenuState.ToString() == state.ToString();
		game.Until(() => at(GAME_STATE.LEGAL_AGREEMENT) || at(GAME_STATE.DAILY_BONUS) || at(GAME_STATE.MAIN_MENU), 3000, "the first screen");
		if (at(GAME_STATE.LEGAL_AGREEMENT))
		{
			// A fresh install: the player gives an age and accepts the agreement.
			AgeGate.AgeGateManager.Age = 25;
			Press(Panel<LegalAgreement>(UIState.MState.LEGAL_AGREEMENT).LegalAgreement_Content.transform, "Accept");
			game.Until(() => at(GAME_STATE.DAILY_BONUS) || at(GAME_STATE.MAIN_MENU), 3000, "the daily bonus");
		}
		if (at(GAME_STATE.DAILY_BONUS))
		{
			Panel<DailyBonus>(UIState.MState.DAILY_BONUS).m_RewardPanels.Find(r => r.ActivateStatus == RewardHandler.eActivateStatus.CLAIM)
				.m_ClaimButton.GetComponent<Button>().onClick.Invoke();
		}
		game.Until(() => at(GAME_STATE.MAIN_MENU) && HomeScreen.instance.gameObject.activeInHierarchy, 3000, "main menu");
	}

	public static void Setup(GameRun game, string player, string opponent, int overIndex, int difficulty, int ground, Mode mode)
	{
		MainMenu(game);
		HomeScreen.instance.m_GameModeTypePanelList[0].Button_Panel.onClick.Invoke();
		QuickMatch qm = Panel<QuickMatch>(UIState.MState.QUICK_MATCH);
		Drag(game, qm.transform.Find("PlayerTeams"), player);
		Drag(game, qm.transform.Find("OpponentTeams"), opponent);
		qm.transform.Find("Overs").GetChild(overIndex).GetComponent<Toggle>().isOn = true;
		qm.transform.Find("Difficulty").GetChild(difficulty).GetComponent<Toggle>().isOn = true;
		Press(qm.transform, "Next");
		game.Until(() => Main.MyUiMenuControl.CurrentMenuState == UIState.MState.STADIUM_SELECTION, 300, "stadium selection");
		StadiumSelection stadium = Panel<StadiumSelection>(UIState.MState.STADIUM_SELECTION);
		Drag(game, stadium.transform.Find("Stadiums"), stadium.transform.Find("Stadiums").GetChild(ground).name);
		Press(stadium.transform, "Next");
		Press(Panel<Transform>(UIState.MState.PLAY_MODE), mode.ToString());
		game.Until(() => C != null && (C.currentState == INGAME_STATES.TOSS_SCREEN || C.currentState == INGAME_STATES.START_BATSMAN_SELECT_SCREEN), 3000, "match scene at its first screen");
	}

	public static void Drag(GameRun game, Transform carousel, string card)
	{
		game.Frames(30);
		var e = new UnityEngine.EventSystems.PointerEventData(null) { delta = new Vector2(-carousel.Find(card).localPosition.x, 0f) };
		RolloutGroup drag = carousel.GetComponent<RolloutGroup>();
		((UnityEngine.EventSystems.IBeginDragHandler)drag).OnBeginDrag(e);
		((UnityEngine.EventSystems.IDragHandler)drag).OnDrag(e);
		game.Frames(1);
		// The finger stops before it lifts: no throw.
		e.delta = Vector2.zero;
		((UnityEngine.EventSystems.IDragHandler)drag).OnDrag(e);
		((UnityEngine.EventSystems.IEndDragHandler)drag).OnEndDrag(e);
		game.Frames(1);
	}

	public static bool Toss(GameRun game, bool bat)
	{
		Assert.Equal(INGAME_STATES.TOSS_SCREEN, C.currentState);
		if (C.TossWinPanel.gameObject.activeInHierarchy)
		{
			if (bat) C.TossWinPanel.OnClickBattingButton();
			else C.TossWinPanel.OnClickBowlingButton();
		}
		else
		{
			C.TossLosePanel.OnNextButtonClick();
		}
		game.Frames(1);
		return C.isPlayerBatting;
	}

	public static void SelectBatsmen(GameRun game, params int[] rows)
	{
		game.Until(() => Main.MyUiMenuControl.CurrentMenuState == UIState.MState.SELECT_BATSMAN, 300, "batsman selection");
		SelectBatsman panel = Panel<SelectBatsman>(UIState.MState.SELECT_BATSMAN);
		foreach (int row in rows) panel.BatsmanInfoContent.transform.GetChild(row).GetComponent<BatsmanInfo>().m_Button.onClick.Invoke();
		Press(panel.transform, "Next");
		game.Frames(1);
	}

	public static void NextBatsman(GameRun game, params int[] rows)
	{
		game.Until(() => C.BatsmanOutPanel.gameObject.activeInHierarchy, 300, "the out panel");
		Press(C.BatsmanOutPanel.transform, "Next");
		SelectBatsmen(game, rows);
	}

	public static bool ToRelease(GameRun game)
	{
		game.Until(() => Ended || Released || IsTutorial, 3000, "the ball released");
		if (IsTutorial)
		{
			((TutorialHandler)UnityEngine.Object.FindObjectOfType(typeof(TutorialHandler))).OnNextButtonClick();
			game.Until(() => Ended || Released, 3000, "the ball released");
		}
		return !Ended;
	}

	static bool IsTutorial => C.currentState == INGAME_STATES.TUTORIAL_BATTING || C.currentState == INGAME_STATES.TUTORIAL_BOWLING;

	static bool Released => C.currentState == INGAME_STATES.READY_TO_PLAY && BallScript.SharedInstance.useTranslate == 1;

	/// The innings or the match is over.
	public static bool Ended => C.MatchEnd || C.currentState == INGAME_STATES.INNING_END || C.currentState == INGAME_STATES.MATCH_END;

	public static void Pitch()
	{
		Trigger(BallScript.SharedInstance, "Ball_Cursor");
	}

	public static void Shot(GameRun game, int hor)
	{
		BatsmanScript batsman = BatsmanScript.SharedInstance;
		if (hor < 0) batsman.BottomLeftButton();
		else if (hor > 0) batsman.BottomRightButton();
		else batsman.StraightShot();
		Trigger(BallScript.SharedInstance, "Bat");
		game.Frames(1);
	}

	public static void Run(GameRun game, int n)
	{
		BatsmanScript batsman = BatsmanScript.SharedInstance;
		for (int i = 0; i < n; i++)
		{
			int before = batsman.RunningRuns;
			Toggle toggle = InGameScore.instance.m_RunButton.GetComponent<Toggle>();
			game.Until(() => toggle.gameObject.activeInHierarchy && !toggle.isOn, 300, "the run button");
			toggle.isOn = true;
			game.Until(() => batsman.RunningRuns > before, 600, "run " + (i + 1) + " completed");
		}
	}

	public static void Ground()
	{
		Collide(BallScript.SharedInstance, "Ground");
	}

	public static void Boundary(GameRun game, bool six)
	{
		if (!six) Ground();
		Trigger(BallScript.SharedInstance, "StadiumBoundary");
		if (six)
		{
			game.Frames(1);
			Ground();
		}
	}

	public static void Bowled(GameRun game)
	{
		Collide(BallScript.SharedInstance, "Stumps");
		game.Frames(1);
	}

	public static void Field(GameRun game)
	{
		GameObject fielder = BowlerScript.SharedInstance.Fielder;
		Ground();
		game.Until(() => fielder.activeInHierarchy, 600, "the bowler fielding");
		fielder.GetComponent<Fielder>().OnTriggerEnter(BallScript.SharedInstance.GetComponent<Collider>());
	}

	public static void Keeper(GameRun game)
	{
		Trigger(BallScript.SharedInstance, "WK_catchPos");
		game.Frames(1);
	}

	public static void Ball(GameRun game, Action<GameRun> after)
	{
		Assert.True(ToRelease(game));
		Pitch();
		game.Frames(1);
		after(game);
		NextBall(game);
	}

	public static void NextBall(GameRun game)
	{
		game.Until(() => Ended || C.currentState == INGAME_STATES.SHOW_PITCH || C.currentState == INGAME_STATES.BATSMAN_EXIT_GROUND
			|| IsTutorial || C.currentState == INGAME_STATES.BOWLER_SELECT_SCREEN, 3000, "the next ball");
		game.Frames(1);
	}

	// ---- engine events and panels ----

	public static void Trigger(Component target, string tag)
	{
		Invoke(target, "OnTriggerEnter", Tagged(tag));
	}

	public static void Collide(Component target, string tag)
	{
		Invoke(target, "OnCollisionEnter", new Collision(Tagged(tag)));
	}

	static void Invoke(Component target, string message, object arg)
	{
		MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try { m.Invoke(target, new[] { arg }); }
		catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
	}

	/// The scene's collider with that tag, or a stand-in object carrying one.
	static Collider Tagged(string tag)
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag))
		{
			Collider c = go.GetComponent<Collider>();
			if (c != null) return c;
		}
		GameObject stand = new GameObject(tag + " (collider)");
		stand.tag = tag;
		return stand.AddComponent<BoxCollider>();
	}

	public static T Panel<T>(UIState.MState state) where T : Component
	{
		return Main.MyUiMenuControl.GetPanelObject<T>(state);
	}

	public static void Press(Transform parent, string button)
	{
		parent.Find(button).GetComponent<Button>().onClick.Invoke();
	}

	// ---- the bowling side ----

	public static void Click(GameRun game, float x, float y)
	{
		Input.SetMousePosition(new Vector3(x * Screen.width / 960f, Screen.height - y * Screen.height / 640f, 0f));
		Input.PressMouse(0);
		game.Frames(1);
		Input.ReleaseMouse(0);
		game.Frames(1);
	}

	public static void SelectBowler(GameRun game, int row)
	{
		game.Until(() => Main.MyUiMenuControl.CurrentMenuState == UIState.MState.SELECT_BOWLER, 300, "bowler selection");
		SelectBowler panel = Panel<SelectBowler>(UIState.MState.SELECT_BOWLER);
		if (row >= 0) panel.BowlerInfoContent.transform.GetChild(row).GetComponent<BowlerInfo>().m_Button.onClick.Invoke();
		Press(panel.transform, "Next");
		game.Frames(1);
	}

	public static bool Bowl(GameRun game, bool noBall)
	{
		game.Until(() => Ended || C.currentState == INGAME_STATES.SET_BALL_CURSOR || IsTutorial, 3000, "the ball cursor");
		if (IsTutorial)
		{
			game.Until(() => UnityEngine.Object.FindObjectOfType(typeof(TutorialHandler)) != null, 300, "the tutorial card");
			((TutorialHandler)UnityEngine.Object.FindObjectOfType(typeof(TutorialHandler))).OnNextButtonClick();
			game.Until(() => Ended || C.currentState == INGAME_STATES.SET_BALL_CURSOR, 3000, "the ball cursor");
		}
		if (Ended) return false;
		int thrown = C.NoOfBallsThrown;
		Click(game, 500f, 300f);
		// The bar starts in the frame after the release; the speed is its value in the frame of
		// the next release, two frames after it is seen here.
		game.Frames(1);
		BallIndicatorScript bar = BallIndicatorScript.SharedInstance;
		if (noBall) game.Until(() => bar.indicatorCurrentValue < 0.07f, 300, "a slow speed");
		else game.Until(() => bar.indicatorCurrentValue > 0.3f && bar.indicatorCurrentValue < 0.8f, 300, "a good speed");
		Click(game, 500f, 300f);
		Click(game, 500f, 300f);
		game.Until(() => C.NoOfBallsThrown > thrown, 600, "the ball released");
		return true;
	}

	public static void AiShot()
	{
		Trigger(BallScript.SharedInstance, "AccuracyZone");
	}

	public static void Wide()
	{
		Invoke(BallScript.SharedInstance, "OnTriggerEnter", GameObject.Find("Wide - Collider").GetComponent<Collider>());
	}

	public static void TriggerExit(Component target, string tag)
	{
		Invoke(target, "OnTriggerExit", Tagged(tag));
	}

	public static void TutorialsSeen()
	{
		PlayerPrefs.SetInt("showBattingtutorial", 1);
		PlayerPrefs.SetInt("showBowlingTutorial", 1);
		PlayerPrefs.SetInt("NoOfTutorialBallsHit", 3);
		PlayerPrefs.SetInt("NoOfBallTutorial", 3);
	}

	// ---- catches, run outs, stumpings ----

	public static void Catch(GameRun game)
	{
		// The ball still in the air reaches an outfielder (the bowler's own fielder is not one).
		Fielder fielder = Array.Find(C.Fielders, f => f.Bowler == null && f.gameObject.activeInHierarchy);
		fielder.OnTriggerEnter(BallScript.SharedInstance.GetComponent<Collider>());
		game.Frames(1);
	}

	public static void RunOut(GameRun game)
	{
		OutOfGround(game);
		Field(game);
		game.Frames(1);
	}

	public static void Stumped(GameRun game)
	{
		OutOfGround(game);
		// The keeper taking the ball turns him back (the run button goes off): he is too far to make it.
		game.Until(() => !BatsmanScript.SharedInstance.isBatsmanAtKeeperEnd, 300, "the batsman past half way");
		Trigger(BallScript.SharedInstance, "HideBall");
		game.Frames(1);
	}

	/// The batsman sets off for one more run and is past his crease.
	static void OutOfGround(GameRun game)
	{
		Toggle toggle = InGameScore.instance.m_RunButton.GetComponent<Toggle>();
		game.Until(() => toggle.gameObject.activeInHierarchy && !toggle.isOn, 300, "the run button");
		toggle.isOn = true;
		game.Until(() => !BatsmanScript.SharedInstance.insideCrease, 300, "the batsman out of his ground");
	}

	// ---- short matches ----

	public static void Overs(int n)
	{
		C.TotalOversToPlay = n;
	}

	public static void DotsToEnd(GameRun game)
	{
		while (!Ended)
		{
			if (C.currentState == INGAME_STATES.BOWLER_SELECT_SCREEN) SelectBowler(game, -1);
			if (!(C.isPlayerBatting ? ToRelease(game) : Bowl(game, false))) break;
			Pitch();
			game.Frames(1);
			Keeper(game);
			NextBall(game);
		}
	}
}
