// Issue 19: the batting and bowling tutorials of a first match.
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static InGamecontroller C => InGamecontroller.SharedInstance;
	static BatsManHandTutorial Hand => BatsManHandTutorial.Instance;

	/// A tap (press, then release) on the screen; on the 3D button given, if any.
	static void Tap(GameRun game, Collider on = null)
	{
		Physics.HitForTest = on;
		Input.PressMouse(0);
		game.Frames(1);
		Input.ReleaseMouse(0);
		game.Frames(1);
		Physics.HitForTest = null;
	}

	/// A swipe from the middle of the screen towards (hor, ver).
	static void Swipe(GameRun game, int hor, int ver)
	{
		Vector3 from = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		Input.SetMousePosition(from);
		Input.PressMouse(0);
		game.Frames(1);
		Input.SetMousePosition(from + new Vector3(hor * 200f, ver * 200f, 0f));
		Input.ReleaseMouse(0);
		game.Frames(1);
	}

	/// A tutorial ball's first two hints, each tapped away.
	static void ArrowsAndLoft(GameRun game)
	{
		// The arrows hint stops the match until the player taps.
		game.Until(() => Hand.MovementTut.activeSelf, 600, "the arrows hint");
		INGAME_STATES state = C.currentState;
		float time = Time.time;
		game.Frames(30);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(time, Time.time);
		Assert.Equal(state, C.currentState);
		Assert.Equal(1, PlayerPrefs.GetInt("ShowingHandTutorial"));
		Tap(game);
		Assert.False(Hand.MovementTut.activeSelf);

		// The loft hint waits for a tap on its Loft button.
		game.Until(() => Hand.LoftTut.activeSelf, 60, "the loft hint");
		Tap(game);
		Assert.True(Hand.LoftTut.activeSelf);
		Tap(game, Hand.LoftTut.transform.Find("Loft").GetComponent<Collider>());
		Assert.False(Hand.LoftTut.activeSelf);
		Assert.True(Hand.ActivateLoft);
	}

	[Fact]
	public void TheBattingTutorialGoesFromItsCardThroughThreeBallsToNormalPlay()
	{
		using var game = new GameRun();
		Random.InitState(19);
		Match.Setup(game, "INDIA", "AUSTRALIA", 0, 0, 1, Match.Mode.BattingOnly);
		Match.SelectBatsmen(game);

		game.Until(() => C.currentState == INGAME_STATES.TUTORIAL_BATTING, 300, "the batting tutorial card");
		game.Frames(1);
		GameObject card = InGameScore.instance.m_TutorialPanel;
		Assert.True(card.activeInHierarchy);
		Assert.True(CamManager.Instance.ShowingTut);
		Match.Press(card.transform, "Continue");
		Assert.Equal(1, PlayerPrefs.GetInt("showBattingtutorial"));
		Assert.Equal(INGAME_STATES.SHOW_PITCH, C.currentState);

		// The scripted deliveries drift left, right, straight; the hand shows the shot for each.
		int[] spins = { -1, 1, 0 };
		for (int ball = 0; ball < 3; ball++)
		{
			ArrowsAndLoft(game);
			Assert.Equal(spins[ball], BallIndicatorScript.SharedInstance.ballSpinDirection);

			// The bowler delivers: the hand shows where to swipe, and the swipe plays the shot.
			Match.Trigger(GameRun.Find<BatsManTutorial>(), "Bowler");
			game.Until(() => Hand.HandTutorial.activeSelf && Time.timeScale == 0f, 60, "the shot hint");
			Assert.Equal(spins[ball], Hand.AnimHand.GetInteger("Hor"));
			Swipe(game, Hand.AnimHand.GetInteger("Hor"), Hand.AnimHand.GetInteger("Ver"));
			game.Until(() => !Hand.HandTutorial.activeSelf, 120, "the shot hint done");
			Assert.Equal(ball + 1, PlayerPrefs.GetInt("NoOfTutorialBallsHit"));
			Match.Pitch();
			game.Frames(1);
			Match.Trigger(BallScript.SharedInstance, "Bat");
			Assert.True(BallScript.SharedInstance.isHitToBat);
			Match.Field(game);
			Match.NextBall(game);
		}

		// Normal play: no hint stops the fourth ball, which the player hits for a single.
		Assert.True(Match.ToRelease(game));
		Match.Pitch();
		game.Frames(60);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Hand.StartTutorial);
		Assert.False(Hand.MovementTut.activeSelf);
		Match.Shot(game, 0);
		Match.Run(game, 1);
		Match.Field(game);
		Match.NextBall(game);
		Assert.Equal(1, C.CurrentMatchRuns);
		Assert.Equal(4, C.NoOfBallsThrown);
	}

	[Fact]
	public void TheBowlingTutorialHintsEachStepOfThreeBallsAndTheBackKeyClosesItsCard()
	{
		using var game = new GameRun();
		Random.InitState(19);
		Match.Setup(game, "INDIA", "AUSTRALIA", 0, 0, 1, Match.Mode.BowlingOnly);
		Match.SelectBatsmen(game);
		Match.SelectBowler(game, 10);

		game.Until(() => C.currentState == INGAME_STATES.TUTORIAL_BOWLING, 300, "the bowling tutorial card");
		game.Frames(1);
		Assert.True(InGameScore.instance.m_TutorialPanel.activeInHierarchy);
		Assert.True(BallIndicatorScript.SharedInstance.Tutobj.activeSelf);
		// The back key goes on from the card instead of opening the pause menu.
		Input.PressKey(KeyCode.Escape);
		game.Frames(1);
		Input.ReleaseKey(KeyCode.Escape);
		Assert.Equal(INGAME_STATES.SHOW_PITCH, C.currentState);
		Assert.Equal(1, PlayerPrefs.GetInt("showBowlingTutorial"));
		Assert.False(PopUpManager.IsPopUpActive);

		BowlingHandTutorial tut = BowlingHandTutorial.instance;
		for (int ball = 0; ball < 4; ball++)
		{
			bool hints = ball < 3;
			game.Until(() => C.currentState == INGAME_STATES.SET_BALL_CURSOR, 600, "the ball cursor");
			game.Frames(1);
			Assert.Equal(hints, tut.MarkerTut.activeSelf);
			// Each tap moves the state on in the frame of the release; the hint follows in the next.
			Match.Click(game, 500f, 300f);
			game.Frames(1);
			Assert.Equal(INGAME_STATES.SET_BOWLING_SPEED, C.currentState);
			Assert.Equal(hints, tut.PowerTut.activeSelf);
			Match.Click(game, 500f, 300f);
			game.Frames(1);
			Assert.Equal(INGAME_STATES.SET_SPIN_DIR, C.currentState);
			Assert.Equal(hints, tut.DirTut.activeSelf);
			Assert.Equal(hints, tut.TextBox.activeSelf);
			int thrown = C.NoOfBallsThrown;
			Match.Click(game, 500f, 300f);
			game.Frames(1);
			Assert.False(tut.TextBox.activeSelf);
			Assert.Equal(System.Math.Min(ball + 1, 3), PlayerPrefs.GetInt("NoOfBallTutorial"));
			game.Until(() => C.NoOfBallsThrown > thrown, 600, "the ball released");
			Match.Pitch();
			game.Frames(1);
			Match.Keeper(game);
			Match.NextBall(game);
		}
	}

	[Fact]
	public void ASecondMatchShowsNoTutorial()
	{
		using var game = new GameRun();
		Match.TutorialsSeen();
		Match.Setup(game, "INDIA", "AUSTRALIA", 0, 0, 1, Match.Mode.BattingOnly);
		Match.SelectBatsmen(game);

		game.Until(() => C.currentState == INGAME_STATES.READY_TO_PLAY || C.currentState == INGAME_STATES.TUTORIAL_BATTING, 600, "the first ball");
		Assert.Equal(INGAME_STATES.READY_TO_PLAY, C.currentState);
		game.Frames(90);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Hand.StartTutorial);
		Assert.False(Hand.MovementTut.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("ShowingHandTutorial"));
	}

	[Fact]
	public void TheTapControlTutorialCountsOneBallPerDelivery()
	{
		// A player who chose tap controls in the settings.
		using var game = new GameRun(boot: false);
		PlayerPrefs.SetInt("controlCount", 1);
		game.Start();
		Random.InitState(19);
		Match.Setup(game, "INDIA", "AUSTRALIA", 0, 0, 1, Match.Mode.BattingOnly);
		Match.SelectBatsmen(game);
		game.Until(() => C.currentState == INGAME_STATES.TUTORIAL_BATTING, 300, "the batting tutorial card");
		game.Frames(1);
		Match.Press(InGameScore.instance.m_TutorialPanel.transform, "Continue");

		for (int ball = 0; ball < 3; ball++)
		{
			ArrowsAndLoft(game);
			// As the bowler delivers, the tap hint stops the match; the shot button it shows (left
			// first, then right) plays the shot, and the match goes on.
			Match.Trigger(GameRun.Find<BatsManTutorial>(), "Bowler");
			game.Until(() => Hand.TapImage.activeSelf && Time.timeScale == 0f, 60, "the tap hint");
			Tap(game, ball == 0 ? Hand.LeftButton : Hand.RightButton);
			game.Frames(5);
			Assert.Equal(1f, Time.timeScale);
			Assert.False(Hand.TapImage.activeSelf);
			Assert.Equal(ball + 1, PlayerPrefs.GetInt("NoOfTutorialBallsHit"));
			Match.Pitch();
			game.Frames(1);
			Match.Trigger(BallScript.SharedInstance, "Bat");
			Match.Field(game);
			Match.NextBall(game);
		}
		Assert.False(Hand.StartTutorial);
	}
}
