// Issue 12: playing a quick match as the bowling side, ball by ball.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BowlingTests
{
	// The bowler the player picks: the last row of India's list, a bowler.
	const int BowlerRow = 10;

	static InGamecontroller C => InGamecontroller.SharedInstance;
	static BatsmanScript Bat => BatsmanScript.SharedInstance;

	/// A bowling-only quick match (3 overs, a bowler may bowl 1), the computer's openers in, the
	/// player's bowler chosen (unless chooseBowler is false: the bowler list showing).
	static GameRun Bowling(bool tutorialsSeen = false, bool chooseBowler = true)
	{
		var game = new GameRun();
		if (tutorialsSeen) Match.TutorialsSeen();
		Random.InitState(12);
		Match.Setup(game, "INDIA", "AUSTRALIA", 0, 0, 1, Match.Mode.BowlingOnly);
		Match.SelectBatsmen(game);
		if (chooseBowler) Match.SelectBowler(game, BowlerRow);
		return game;
	}

	/// One delivery: bowled (a no-ball if slow), what the test gives happens, the next ball comes.
	static void Ball(GameRun game, bool noBall, System.Action<GameRun> after)
	{
		Assert.True(Match.Bowl(game, noBall));
		after(game);
		Match.NextBall(game);
	}

	static void Pitched(GameRun game, System.Action<GameRun> then)
	{
		Match.Pitch();
		game.Frames(1);
		then(game);
	}

	[Fact]
	public void AfterTheOpenersThePlayWaitsForTheBowlerToBeChosen()
	{
		using GameRun game = Bowling(chooseBowler: false);
		// While the player reads the bowler list, the batsmen's walk in waits.
		BATSMAN_STATES walk = Bat.currentState;
		game.Frames(60);
		Assert.Equal(UIState.MState.SELECT_BOWLER, Main.MyUiMenuControl.CurrentMenuState);
		Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, GameStates.currentState);
		Assert.Equal(walk, Bat.currentState);
		Match.SelectBowler(game, BowlerRow);
		Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
		Assert.Same(GameManager.SharedInstance.PlayerTeam[BowlerRow], BowlerScript.SharedInstance.BowlerObject);
		Assert.True(Match.Bowl(game, false));
	}

	[Fact]
	public void AnOverWithAWideANoBallAWicketAndRunsAddsUp()
	{
		using GameRun game = Bowling();
		Player_Details bowler = BowlerScript.SharedInstance.BowlerObject;
		Assert.Same(GameManager.SharedInstance.PlayerTeam[BowlerRow], bowler);

		Ball(game, false, g => Pitched(g, x => Match.Wide()));
		Ball(game, true, g => Pitched(g, Match.Keeper));
		Assert.True(C.isFreeHit);
		// The free hit: the computer plays it and runs while the ball is loose.
		int runs = 0;
		Ball(game, false, g =>
		{
			Match.AiShot();
			Pitched(g, x => Match.Trigger(BallScript.SharedInstance, "Bat"));
			Match.TriggerExit(BallScript.SharedInstance, "Fielder_DeadZone");
			g.Until(() => C.AIRunDecision && Bat.RunningRuns > 0, 300, "the computer running");
			g.Frames(30);
			Match.Field(g);
			runs = Bat.RunningRuns;
		});
		Assert.False(C.isFreeHit);
		Player_Details striker = Bat.BatsmanObject;
		Ball(game, false, g => Pitched(g, Match.Bowled));
		Assert.Equal(INGAME_STATES.BATSMAN_EXIT_GROUND, C.currentState);
		Match.NextBatsman(game);
		// Mid-over the bowler carries on.
		Match.SelectBowler(game, -1);
		Assert.Same(bowler, BowlerScript.SharedInstance.BowlerObject);
		for (int i = 0; i < 4; i++)
			Ball(game, false, g => Pitched(g, Match.Keeper));

		Assert.InRange(runs, 1, 3);
		Assert.Equal(2 + runs, C.CurrentMatchRuns);
		Assert.Equal(2, C.TotalGameExtras);
		Assert.Equal(1, C.WicketCount);
		Assert.Equal(8, C.NoOfBallsThrown);
		Assert.Equal(1, C.NoOfOversDone);
		Assert.Equal(0, C.goodBallCnt);
		Assert.Equal(new List<BALL_TYPE> { BALL_TYPE.WIDE_BALL, BALL_TYPE.NO_BALL, BALL_TYPE.GOOD_BALL, BALL_TYPE.GOOD_BALL,
			BALL_TYPE.GOOD_BALL, BALL_TYPE.GOOD_BALL, BALL_TYPE.GOOD_BALL, BALL_TYPE.GOOD_BALL }, C.BallsTypeList);
		Assert.Equal(1, bowler.OverCount);
		Assert.Equal(1, bowler.Overs);
		Assert.Equal(2 + runs, bowler.BowlerRuns);
		Assert.Equal(2, bowler.BowlerExtras);
		Assert.Equal(1, bowler.Wickets);
		Assert.Equal(0, bowler.Maidens);
		// The wide and the no-ball are not balls faced; the free hit and the wicket ball are.
		Assert.True(striker.isOut);
		Assert.Equal("Bowled out", striker.outStatus);
		// The batsmen's runs are the runs off the bat; the wide and the no-ball are not balls faced.
		int batted = 0, faced = 0;
		foreach (Player_Details p in GameManager.SharedInstance.OpponentTeam) { batted += p.BatsmanRuns; faced += p.BallsPlayed; }
		Assert.Equal(runs, batted);
		Assert.Equal(6, faced);

		// The over is his limit: at the new over his row can't be picked, and another bowls.
		Assert.Equal(1, GameManager.SharedInstance.OverLimit);
		Assert.False(bowler.isBowlerAvailable);
		Match.SelectBowler(game, BowlerRow);
		Assert.NotEqual(bowler.PlayerId, GameManager.SharedInstance.BowlerIndex);
		Assert.NotSame(bowler, BowlerScript.SharedInstance.BowlerObject);
		Assert.True(Match.Bowl(game, false));
		Assert.Equal(1, bowler.OverCount);
	}

	[Fact]
	public void ANoBallHitForFourGivesFiveAndAFreeHitOnWhichTheBatsmanIsNotOut()
	{
		using GameRun game = Bowling();
		Player_Details bowler = BowlerScript.SharedInstance.BowlerObject;
		Player_Details striker = Bat.BatsmanObject;

		Ball(game, true, g =>
		{
			Match.AiShot();
			Pitched(g, x => Match.Trigger(BallScript.SharedInstance, "Bat"));
			Match.Boundary(g, false);
		});
		// One for the no-ball and four off the bat; not a ball faced, not a legal ball.
		Assert.Equal(5, C.CurrentMatchRuns);
		Assert.Equal(1, C.TotalGameExtras);
		Assert.Equal(5, bowler.BowlerRuns);
		Assert.Equal(1, bowler.BowlerExtras);
		Assert.Equal(4, striker.BatsmanRuns);
		Assert.Equal(1, striker.Fours);
		Assert.Equal(0, striker.BallsPlayed);
		Assert.Equal(0, C.goodBallCnt);
		Assert.True(C.isFreeHit);

		// Bowled on the free hit: not out, and the free hit is used up.
		Ball(game, false, g => Pitched(g, Match.Bowled));
		Assert.Equal(0, C.WicketCount);
		Assert.False(striker.isOut);
		Assert.Equal(1, C.goodBallCnt);
		Assert.False(C.isFreeHit);

		// Three wickets in the over: the next three balls bowl three batsmen.
		for (int i = 0; i < 3; i++)
		{
			Ball(game, false, g => Pitched(g, Match.Bowled));
			Assert.Equal(INGAME_STATES.BATSMAN_EXIT_GROUND, C.currentState);
			if (i < 2)
			{
				Match.NextBatsman(game);
				Match.SelectBowler(game, -1);
			}
		}
		Assert.Equal(3, C.WicketCount);
		Assert.Equal(3, bowler.Wickets);
		Assert.True(striker.isOut);
		Assert.True(Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.THE_DESOLATOR));
	}

	[Fact]
	public void TheFirstPressOnTheBallCursorLeavesItWhereItLies()
	{
		using GameRun game = Bowling(true);
		BallIndicatorScript bar = BallIndicatorScript.SharedInstance;
		game.Until(() => C.currentState == INGAME_STATES.SET_BALL_CURSOR, 3000, "the ball cursor");
		Vector3 before = bar.BallCursorTrans.position;

		// The mouse presses on the cursor itself and lets go: the pitch is chosen where it lies,
		// nearest the yorker's mark.
		Vector3 at = Camera.main.WorldToScreenPoint(before);
		Match.Click(game, at.x * 960f / Screen.width, 640f - at.y * 640f / Screen.height);
		Assert.Equal(INGAME_STATES.SET_BOWLING_SPEED, C.currentState);
		Assert.Equal(before, bar.BallCursorTrans.position);
		Assert.Equal(BALL_LENGTH_TYPES.YORKER, bar.ballLenghtType);
	}

	[Fact]
	public void ABallOffThePadsThatTheKeeperTakesIsNotRun()
	{
		using GameRun game = Bowling(true);

		Ball(game, false, g => Pitched(g, x =>
		{
			// The ball is loose off the pads for a moment, then in the keeper's gloves.
			Match.Collide(BallScript.SharedInstance, "BatsMan");
			x.Frames(12);
			Match.Keeper(x);
			x.Until(() => Bat.currentState == BATSMAN_STATES.RUN || C.currentState != INGAME_STATES.READY_TO_PLAY, 300, "the ball dead");
			Assert.NotEqual(BATSMAN_STATES.RUN, Bat.currentState);
		}));
		Assert.Equal(0, C.CurrentMatchRuns);
	}

	/// The player bowls: a finger drags the ball cursor onto length mark `length` and taps there
	/// (or, if quickTap, only taps there: down with the mouse press, up with the release),
	/// the speed bar is tapped at a good speed, the spin when the sweep is straight (or near its edge).
	static void BowlAt(GameRun game, int length, bool straight, bool quickTap = false)
	{
		BallIndicatorScript bar = BallIndicatorScript.SharedInstance;
		game.Until(() => C.currentState == INGAME_STATES.SET_BALL_CURSOR, 3000, "the ball cursor");
		Vector3 at = Camera.main.WorldToScreenPoint(bar.BallLengthTypes[length].position);
		Input.SetMousePosition(at);
		Input.SetTouches(new Touch { fingerId = 0, position = at, phase = TouchPhase.Began, tapCount = 1 });
		if (quickTap)
		{
			Input.PressMouse(0);
			game.Frames(1);
			Input.SetTouches(new Touch { fingerId = 0, position = at, phase = TouchPhase.Ended, tapCount = 1 });
			Input.ReleaseMouse(0);
			game.Frames(1);
		}
		else
		{
			game.Frames(1);
			Input.SetTouches(new Touch { fingerId = 0, position = at, phase = TouchPhase.Moved, tapCount = 1 });
			Match.Click(game, at.x * 960f / Screen.width, 640f - at.y * 640f / Screen.height);
		}
		Input.SetTouches();
		game.Frames(1);
		game.Until(() => bar.indicatorCurrentValue > 0.3f && bar.indicatorCurrentValue < 0.8f, 300, "a good speed");
		Match.Click(game, 500f, 300f);
		game.Until(() => straight ? Mathf.Abs(bar.angle) < 3f : Mathf.Abs(bar.angle) > 22f, 600, "the spin");
		int thrown = C.NoOfBallsThrown;
		Match.Click(game, 500f, 300f);
		game.Until(() => C.NoOfBallsThrown > thrown, 600, "the ball released");
		Assert.Equal((BALL_LENGTH_TYPES)length, bar.ballLenghtType);
	}

	[Fact]
	public void EachQuickFingerTapPitchesTheBallOnItsOwnMark()
	{
		using GameRun game = Bowling(true);
		BowlAt(game, 1, true, true);
		Pitched(game, Match.Keeper);
		Match.NextBall(game);
		BowlAt(game, 3, true, true);
	}

	[Fact]
	public void TheComputerPlaysTheLengthTheBowlerPitched_AtTheBarsSpeed_AndTheSpinTurnsTheBall()
	{
		using GameRun game = Bowling(true);
		BallIndicatorScript bar = BallIndicatorScript.SharedInstance;
		BallScript ball = BallScript.SharedInstance;

		// A short straight ball is pulled; the ball goes at the speed the bar was tapped at (in 110
		// to 150), pushed on off the pitch by it (times the bounce, 1.05).
		BowlAt(game, 0, true);
		Assert.Equal(0, bar.ballSpinDirection);
		Assert.InRange(ball.bowlingSpeed, 111, 149);
		Assert.Equal(bar.GetBowlingspeed(), ball.bowlingSpeed);
		Match.AiShot();
		Assert.Equal(BATSMAN_STATES.PULL, Bat.currentState);
		Vector3 before = ball.m_ballRigidbody.velocity;
		Pitched(game, g => Assert.InRange((ball.m_ballRigidbody.velocity - before).magnitude, ball.bowlingSpeed * 1.05f - 1f, ball.bowlingSpeed * 1.05f + 1f));
		// The shot's power (its factor times the bowling speed) sends the ball off the bat.
		Match.Trigger(ball, "Bat");
		game.Frames(1);
		Assert.True(ball.m_ballRigidbody.velocity.magnitude > 10f);
		Match.Boundary(game, false);
		Match.NextBall(game);

		// A full straight ball is driven.
		BowlAt(game, 3, true);
		Match.AiShot();
		Assert.Equal(BATSMAN_STATES.STRAIGHT_DRIVE, Bat.currentState);
		Pitched(game, Match.Keeper);
		Match.NextBall(game);

		// Tapped off the middle of the sweep, the ball spins, and turns that way off the pitch.
		BowlAt(game, 2, false);
		Assert.NotEqual(0, bar.ballSpinDirection);
		before = ball.m_ballRigidbody.velocity;
		Pitched(game, g => Assert.Equal(System.Math.Sign(bar.ballSpinDirection), System.Math.Sign((ball.m_ballRigidbody.velocity - before).x)));
	}
}
