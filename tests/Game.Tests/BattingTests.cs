// Issue 11: playing a quick match as the batting side, ball by ball.
using UnityEngine;
using Xunit;

public class BattingTests
{
	static InGamecontroller C => InGamecontroller.SharedInstance;
	static BatsmanScript Bat => BatsmanScript.SharedInstance;

	/// A batting-only quick match at the batsmen's screen, openers in, the first ball coming.
	static GameRun Batting()
	{
		var game = new GameRun();
		Match.TutorialsSeen();
		Random.InitState(11);
		Match.Setup(game, "INDIA", "AUSTRALIA", 0, 0, 1, Match.Mode.BattingOnly);
		Match.SelectBatsmen(game);
		return game;
	}

	[Fact]
	public void AnOverWithASingleAFourASixAndAWicket()
	{
		using GameRun game = Batting();
		Player_Details opener = Bat.BatsmanObject;
		Player_Details partner = Bat.RunnerObject;
		Player_Details bowler = BowlerScript.SharedInstance.BowlerObject;

		Match.Ball(game, g => { Match.Shot(g, 0); Match.Run(g, 1); Match.Field(g); });
		// The single takes the partner to the striker's end.
		Assert.Same(partner, Bat.BatsmanObject);
		Match.Ball(game, g => { Match.Shot(g, -1); Match.Boundary(g, false); });
		Match.Ball(game, g => { Match.Shot(g, 1); Match.Boundary(g, true); });
		Match.Ball(game, g => Match.Keeper(g));
		Match.Ball(game, g => Match.Bowled(g));
		Assert.Equal(INGAME_STATES.BATSMAN_EXIT_GROUND, C.currentState);
		Assert.True(C.BatsmanOutPanel.gameObject.activeInHierarchy);
		// The player taps the sixth batsman's row rather than taking the next in the order.
		Match.NextBatsman(game, 5);
		Player_Details third = Bat.BatsmanObject;
		Assert.Same(GameManager.SharedInstance.PlayerTeam[5], third);
		Assert.NotSame(opener, third);
		Assert.NotSame(partner, third);
		Match.Ball(game, g => Match.Keeper(g));

		Assert.Equal(11, C.CurrentMatchRuns);
		Assert.Equal(1, C.WicketCount);
		Assert.Equal(1, C.NoOfOversDone);
		Assert.Equal(0, C.goodBallCnt);
		Assert.Equal(6, C.NoOfBallsThrown);
		Assert.Equal(1, opener.BatsmanRuns);
		Assert.Equal(1, opener.BallsPlayed);
		Assert.Equal(10, partner.BatsmanRuns);
		Assert.Equal(4, partner.BallsPlayed);
		Assert.Equal(1, partner.Fours);
		Assert.Equal(1, partner.Sixes);
		Assert.True(partner.isOut);
		Assert.Equal("Bowled out", partner.outStatus);
		Assert.Equal(1, third.BallsPlayed);
		Assert.Equal(11, bowler.BowlerRuns);
		Assert.Equal(1, bowler.Wickets);
		Assert.Equal(1, bowler.OverCount);
		// A new over: the batsmen change ends and the computer brings on another bowler.
		Assert.Same(opener, Bat.BatsmanObject);
		Assert.NotSame(bowler, BowlerScript.SharedInstance.BowlerObject);

		InGameScore hud = InGameScore.instance;
		game.Until(() => hud.m_panel.activeInHierarchy, 300, "the score panel");
		Assert.Equal("11", hud.m_Runs.text);
		Assert.Equal("-1", hud.m_Wicket.text);
		Assert.Equal("1.0", hud.m_Overs.text);
	}

	[Fact]
	public void ABoundaryAfterRunsStartedCountsOnlyTheBoundary()
	{
		using GameRun game = Batting();
		Player_Details striker = Bat.BatsmanObject;

		Match.Ball(game, g => { Match.Shot(g, 0); Match.Run(g, 1); Match.Boundary(g, false); });

		Assert.Equal(4, C.CurrentMatchRuns);
		Assert.Equal(4, striker.BatsmanRuns);
		Assert.Equal(1, striker.Fours);
		// The boundary's runs replace the one run, so the strike stays.
		Assert.Same(striker, Bat.BatsmanObject);
	}

	[Fact]
	public void TheStrikeChangesOnOddRunsOnly()
	{
		using GameRun game = Batting();
		Player_Details first = Bat.BatsmanObject;
		Player_Details second = Bat.RunnerObject;

		Match.Ball(game, g => { Match.Shot(g, 0); Match.Run(g, 2); Match.Field(g); });
		Assert.Same(first, Bat.BatsmanObject);
		Match.Ball(game, g => { Match.Shot(g, 0); Match.Run(g, 3); Match.Field(g); });
		Assert.Same(second, Bat.BatsmanObject);
		Assert.Equal(5, first.BatsmanRuns);
		Assert.Equal(5, C.CurrentMatchRuns);
		Assert.Equal(5, C.MatchPartnerShip);
	}

	[Fact]
	public void ARunOutRemovesTheRunNotCompleted()
	{
		using GameRun game = Batting();
		Player_Details striker = Bat.BatsmanObject;

		Match.Ball(game, g => { Match.Shot(g, 0); Match.Run(g, 3); Match.RunOut(g); });

		// The three runs completed stand; the fourth, cut short, scores nothing.
		Assert.Equal(3, C.CurrentMatchRuns);
		Assert.Equal(3, striker.BatsmanRuns);
		Assert.Equal(1, C.WicketCount);
		Assert.Equal("Run Out", Bat.BatsmanObject.outStatus);
	}

	[Fact]
	public void ACaughtBatsmanScoresNoneOfTheRunsHeRan()
	{
		using GameRun game = Batting();
		Player_Details striker = Bat.BatsmanObject;
		Player_Details bowler = BowlerScript.SharedInstance.BowlerObject;

		Match.Ball(game, g =>
		{
			Match.Shot(g, 0);
			Match.Run(g, 1);
			Match.Catch(g);
			// The catcher's clip (1 s) plays past 85 percent before he appeals.
			Fielder catcher = System.Array.Find(C.Fielders, f => f.currentState == FIELDER_STATES.CATCH_BOWLER || f.currentState == FIELDER_STATES.APPEAL);
			g.Frames(20);
			Assert.Equal(FIELDER_STATES.CATCH_BOWLER, catcher.currentState);
			g.Until(() => catcher.currentState == FIELDER_STATES.APPEAL, 10, "the appeal");
		});

		Assert.Equal(0, C.CurrentMatchRuns);
		Assert.Equal(0, striker.BatsmanRuns);
		Assert.True(striker.isOut);
		Assert.Equal("Caught Out", striker.outStatus);
		Assert.Equal(1, C.WicketCount);
		Assert.Equal(1, bowler.Wickets);
	}

	[Fact]
	public void ACatchAfterABallTheBowlerFieldedPlaysOn()
	{
		using GameRun game = Batting();
		Player_Details striker = Bat.BatsmanObject;

		// The bowler fields the first ball (the camera watches his throw from a pitch anchor); the
		// second is caught, and the match goes on to the next batsman.
		Match.Ball(game, g => { Match.Shot(g, 0); Match.Field(g); });
		Match.Ball(game, g => { Match.Shot(g, 0); Match.Catch(g); });
		Match.NextBatsman(game);

		Assert.Equal("Caught Out", striker.outStatus);
		Assert.NotSame(striker, Bat.BatsmanObject);
	}

	[Fact]
	public void TheBowlersTimedThrowLeavesNoBallInHisHand()
	{
		using GameRun game = Batting();
		// His pick-up and throw take time (DelayBy 2: the release at 0.78 s), on a device that runs
		// 120 frames a second.
		Fielder bowler = BowlerScript.SharedInstance.Fielder.GetComponent<Fielder>();
		bowler.DelayBy = 2f;
		Renderer inHand = bowler.DummyballPosition.GetComponent<Renderer>();
		bool shown = false;

		Match.Ball(game, g =>
		{
			Match.Shot(g, 0);
			Match.Field(g);
			for (int i = 0; i < 120 && !BallScript.SharedInstance.isBallThrownAtWeeketKeeper; i++)
			{
				Engine.Step(1f / 120f);
				shown |= inHand.enabled;
			}
			for (int i = 0; i < 3; i++)
			{
				Engine.Step(1f / 120f);
				Assert.False(inHand.enabled);
			}
		});
		Assert.True(shown);
	}

	[Fact]
	public void TheKeeperRunsToAStumpMarkAboveTheGroundAndStumpsTheBatsman()
	{
		using GameRun game = Batting();
		// The ground's stump mark stands at the bails' height; the keeper runs to the spot below it.
		WicketKeeper.SharedInstance.StumpPosition.position = new Vector3(0f, 0.7f, 0f);

		Match.Ball(game, g => { Match.Shot(g, 0); Match.Stumped(g); });

		Assert.Equal(1, C.WicketCount);
		Assert.Equal("Run Out", Bat.BatsmanObject.outStatus);
	}

	[Fact]
	public void TheComputerBowlsNoOneTwoOversInARow()
	{
		using var game = new GameRun();
		Match.TutorialsSeen();
		Random.InitState(19);
		// Five overs, a bowler may bowl two: dot balls through to the end.
		Match.Setup(game, "INDIA", "AUSTRALIA", 1, 0, 1, Match.Mode.BattingOnly);
		Match.SelectBatsmen(game);
		var bowlers = new System.Collections.Generic.List<Player_Details>();
		while (!Match.Ended)
		{
			if (bowlers.Count == C.NoOfOversDone) bowlers.Add(BowlerScript.SharedInstance.BowlerObject);
			if (!Match.ToRelease(game)) break;
			Match.Pitch();
			game.Frames(1);
			Match.Keeper(game);
			Match.NextBall(game);
		}
		Assert.Equal(5, bowlers.Count);
		for (int i = 1; i < bowlers.Count; i++)
			Assert.NotSame(bowlers[i - 1], bowlers[i]);
	}
}
