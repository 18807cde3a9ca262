// Issue 13: finishing a match: innings change, chase, result, match summary and coins; scoreboard, pause, resume.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchEndTests
{
	static InGamecontroller C => InGamecontroller.SharedInstance;
	static GameManager M => GameManager.SharedInstance;
	static UIState.MState Menu => Main.MyUiMenuControl.CurrentMenuState;

	/// A quick match of one over an innings, at its toss or batsmen screen, the tutorials seen.
	static GameRun OneOver(Match.Mode mode, int seed = 13)
	{
		var game = new GameRun();
		Random.InitState(seed);
		Match.TutorialsSeen();
		Match.Setup(game, "INDIA", "AUSTRALIA", 0, 0, 1, mode);
		Match.Overs(1);
		return game;
	}

	/// The player bats one ball: a six, a four, or (0) it goes through to the keeper.
	static void Hit(GameRun game, int runs)
	{
		Match.Ball(game, g =>
		{
			if (runs == 0) Match.Keeper(g);
			else
			{
				Match.Shot(g, 0);
				Match.Boundary(g, runs == 6);
			}
		});
	}

	static ResultScreen Result(GameRun game)
	{
		game.Until(() => Menu == UIState.MState.RESULT_SCREEN, 600, "the result screen");
		return Match.Panel<ResultScreen>(UIState.MState.RESULT_SCREEN);
	}

	static int Coins => PlayerPrefs.GetInt("TotalCoinsEarned");

	[Fact]
	public void AOneOverChaseIsWonAndTheSummaryPaysTheCoinsOnce()
	{
		using GameRun game = OneOver(Match.Mode.BattingOnly);
		Match.SelectBatsmen(game);
		int target = C.TargetRuns;
		int coins = Coins;
		while (!Match.Ended) Hit(game, 6);
		int balls = C.goodBallCnt;
		Assert.Equal(INGAME_STATES.MATCH_END, C.currentState);
		Assert.True(C.CurrentMatchRuns >= target && balls < 6);

		ResultScreen result = Result(game);
		// The umpire's signal for the winning hit ends after the match: no other ball is set up.
		Assert.Equal(INGAME_STATES.MATCH_END, C.currentState);
		Assert.Equal("INDIA WON BY ", result.m_TeamName.text);
		Assert.Equal("10 WICKETS ", result.m_winningStats.text);
		game.Frames(10);
		Assert.Single(RGAnalyticsManager.SentEvents, e => e.Contains("Quick_Match_Result"));

		// Difficulty 0 and a run rate above 10: the third coin band, 125, paid once.
		int paid = 125;
		Assert.Equal(coins + paid, Coins);
		Match.Press(result.transform, "Next");
		game.Frames(10);
		Assert.Equal(UIState.MState.MATCH_SUMMARY, Menu);
		MatchSummary summary = Match.Panel<MatchSummary>(UIState.MState.MATCH_SUMMARY);
		Assert.Equal(paid.ToString(), summary.MatchCompletionReward.text);
		Assert.Equal("INDIA WON BY 10 WICKETS ", summary.winningText.text);
		Assert.Equal(C.CurrentMatchRuns + "-0", summary.m_playerTeamRuns.text);

		int runs = C.CurrentMatchRuns;
		Match.Press(summary.transform, "Next");
		game.Until(() => HomeScreen.instance != null && HomeScreen.instance.gameObject.activeInHierarchy && C == null, 600, "the main menu");
		Assert.Equal(UIState.MState.MAIN_MENU, Menu);
		// The match's runs go into the career total once.
		Assert.Equal(runs, PlayerPrefs.GetInt("Total_Runs"));
		Assert.Equal(coins + paid, Coins);
		Assert.Equal((coins + paid).ToString(), HomeScreen.instance.CurrentCoins.text);
		Assert.Equal(0, PlayerPrefs.GetInt("QisShowGameSaveDataPopup"));
	}

	[Fact]
	public void TheInningsChangeSwapsTheSidesAndADefendedTotalWinsByRuns()
	{
		using GameRun game = OneOver(Match.Mode.BatAndBowl, 1);
		Assert.True(Match.Toss(game, true));
		Match.SelectBatsmen(game);
		Hit(game, 6);
		Hit(game, 4);
		Match.Ball(game, Match.Bowled);
		Match.NextBatsman(game);
		Match.DotsToEnd(game);
		Assert.Equal(INGAME_STATES.INNING_END, C.currentState);

		game.Until(() => Menu == UIState.MState.INNING_SUMMARY, 300, "the innings summary");
		InningsSummary summary = Match.Panel<InningsSummary>(UIState.MState.INNING_SUMMARY);
		Assert.Equal("10/1 IN 1 OVERS", summary.m_stats.text);
		Assert.Equal("AUSTRALIA NEEDS 11 RUNS TO WIN THE MATCH IN 1 OVERS \nREQUIRED RUN RATE 11.0 RUNS PER OVER.", summary.m_SummaryText.text);
		Assert.Equal("10(3)", summary.m_BatsmanStats[0].text);
		int coins = Coins;

		Match.Press(summary.transform, "Next");
		Assert.Equal(11, C.TargetRuns);
		Assert.True(C.inningChange);
		Assert.False(C.isPlayerBatting);
		Assert.Equal(0, C.CurrentMatchRuns);
		Match.SelectBatsmen(game);
		Match.SelectBowler(game, 10);
		Match.DotsToEnd(game);
		Assert.Equal(INGAME_STATES.MATCH_END, C.currentState);

		ResultScreen result = Result(game);
		Assert.Equal("INDIA WON BY ", result.m_TeamName.text);
		// The margin is the first innings' runs less the chasers' (10 - 0), not the target's 11.
		Assert.Equal("10 RUNS ", result.m_winningStats.text);
		Assert.True(M.isPlayerTeamWin);
		// The player's own innings sets the run rate: 10 an over, the second band, 100 coins.
		Assert.Equal(coins + 100, Coins);
		// The summary shows the same margin, and the player's own innings with its one wicket.
		Match.Press(result.transform, "Next");
		game.Frames(10);
		MatchSummary card = Match.Panel<MatchSummary>(UIState.MState.MATCH_SUMMARY);
		Assert.Equal("INDIA WON BY 10 RUNS ", card.winningText.text);
		Assert.Equal("10-1", card.m_playerTeamRuns.text);
	}

	[Fact]
	public void EqualScoresTieAndPayNothing()
	{
		using GameRun game = OneOver(Match.Mode.BattingOnly);
		C.TargetRuns = 11;
		Match.SelectBatsmen(game);
		int coins = Coins;
		Hit(game, 6);
		Hit(game, 4);
		Match.DotsToEnd(game);
		Assert.Equal(INGAME_STATES.MATCH_END, C.currentState);

		ResultScreen result = Result(game);
		Assert.True(M.isMatchDraw);
		Assert.Equal("IT'S A TIE.", result.m_TeamName.text);
		Assert.Equal(string.Empty, result.m_winningStats.text);
		Assert.Equal(coins, Coins);
	}

	[Fact]
	public void AChaseThatFallsShortLosesByTheFirstInningsLessItsRuns()
	{
		using GameRun game = OneOver(Match.Mode.BattingOnly);
		C.TargetRuns = 20;
		Match.SelectBatsmen(game);
		Hit(game, 6);
		Match.DotsToEnd(game);

		ResultScreen result = Result(game);
		Assert.Equal("INDIA LOSE BY ", result.m_TeamName.text);
		Assert.Equal("13 RUNS ", result.m_winningStats.text);
		Match.Press(result.transform, "Next");
		game.Frames(10);
		Assert.Equal("INDIA LOSE BY 13 RUNS ", Match.Panel<MatchSummary>(UIState.MState.MATCH_SUMMARY).winningText.text);
	}

	[Fact]
	public void APausedMatchShowsItsScoreboardAndLeftForTheMenuResumesWhereItStopped()
	{
		using GameRun game = OneOver(Match.Mode.BattingOnly);
		Match.Overs(3);
		Match.SelectBatsmen(game);
		Hit(game, 6);
		Hit(game, 4);
		Player_Details striker = BatsmanScript.SharedInstance.BatsmanObject;
		int target = C.TargetRuns;

		// Pause: time stops; the scoreboard page shows both cards.
		InGameScore.instance.OnPauseButtonClick();
		Assert.Equal(0f, Time.timeScale);
		PauseMenu pause = PopUpManager.instance.m_PauseMenuPanel.GetComponent<PauseMenu>();
		pause.OnScoreboardClicked();
		Scoreboard board = pause.m_ScoreboardPanel.GetComponent<Scoreboard>();
		Assert.Equal("INDIA", board.Batting_TeamName.text);
		Assert.Equal("TOTAL : 10/0", board.Batting_Total.text);
		Assert.Equal("OVERS : 0.2", board.Batting_Overs.text);
		Assert.Equal("EXTRAS : 0", board.Batting_Extras.text);
		Assert.Equal(striker.Name, board.Striker.m_PlayerName.text);
		Assert.Equal("10", board.Striker.m_PlayerRuns.text);
		Assert.Equal(BatsmanScript.SharedInstance.RunnerObject.Name, board.NonStriker.m_PlayerName.text);
		Match.Press(board.transform, "Switch");
		Assert.Equal("AUSTRALIA", board.Bowling_TeamName.text);
		Assert.Equal("OVERS : 0.2(3)", board.Bowling_Overs.text);
		pause.OnResumeClicked();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pause.gameObject.activeSelf);

		// Main menu from the pause menu saves the match under the quick match's prefix.
		InGameScore.instance.OnPauseButtonClick();
		pause.OnMainMenuClicked();
		PopUpManager.instance.m_TwoButtonOk.onClick.Invoke();
		Match.MainMenu(game);
		Assert.Equal(10, PlayerPrefs.GetInt("QCurrentMatchRunsSET"));

		// After a restart, quick match offers the saved match; Yes restores it on its own ground.
		game.Start();
		Match.MainMenu(game);
		HomeScreen.instance.m_GameModeTypePanelList[0].Button_Panel.onClick.Invoke();
		Assert.True(PopUpManager.instance.m_TwoButtonPanel.activeSelf);
		PopUpManager.instance.m_TwoButtonOk.onClick.Invoke();
		game.Until(() => C != null && C.currentState == INGAME_STATES.START_BATSMAN_SELECT_SCREEN, 3000, "the restored match");
		Assert.Equal("Rajkot", Application.loadedLevelName);
		Assert.Equal(10, C.CurrentMatchRuns);
		Assert.Equal(2, C.goodBallCnt);
		Assert.Equal(3, C.TotalOversToPlay);
		Assert.Equal(target, C.TargetRuns);
		Match.SelectBatsmen(game);
		Player_Details again = BatsmanScript.SharedInstance.BatsmanObject;
		Assert.Equal(striker.Name, again.Name);
		Assert.Equal(10, again.BatsmanRuns);
		Assert.Equal(2, again.BallsPlayed);
		Hit(game, 6);
		Assert.Equal(16, C.CurrentMatchRuns);
		Assert.Equal(3, C.goodBallCnt);
	}
}
