// Issue 14: a tournament: team, group standings, group matches, semifinal and final.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TournamentTests
{
	static GameManager GM => GameManager.SharedInstance;
	static InGamecontroller C => InGamecontroller.SharedInstance;
	static UIState.MState Menu => Main.MyUiMenuControl.CurrentMenuState;

	/// A returning player (agreement accepted, today's bonus taken, the batting tutorial done) at the
	/// main menu; `prefs` sets the saved tournament first.
	static GameRun Returning(System.Action prefs = null)
	{
		var game = new GameRun(false);
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("EULA", 1);
		AgeGate.AgeGateManager.Age = 25;
		PlayerPrefs.SetString("unbiasedTimer", UnbiasedTime.Instance.Now().AddHours(12).ToBinary().ToString());
		PlayerPrefs.SetInt("NoOfTutorialBallsHit", 3);
		prefs?.Invoke();
		PlayerPrefs.Save();
		game.Start();
		game.Until(() => GameStates.currentState == GAME_STATE.MAIN_MENU && Menu == UIState.MState.MAIN_MENU, 3000, "main menu");
		return game;
	}

	/// A tournament under way for INDIA (group A): the round to play, the wins so far, the table rows.
	static System.Action Saved(int round, int wins, params int[] table)
	{
		return () =>
		{
			PlayerPrefs.SetInt("TournamentplayerTeamIndex", 0);
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
			PlayerPrefs.SetInt("playerTournamentRoundIndex", round);
			PlayerPrefs.SetInt("playerTournamentWinCount", wins);
			for (int i = 0; i < table.Length; i++)
				PlayerPrefs.SetInt("GroupTable" + i / 4 + "" + i % 4, table[i]);
		};
	}

	static void TournamentButton(GameRun game)
	{
		HomeScreen.instance.m_GameModeTypePanelList[1].Button_Panel.onClick.Invoke();
		game.Frames(1);
	}

	/// The group standings' Next and the group match's Next, then the stadium's Next, each screen
	/// shown for a while as a player reads it: the match at its toss, which the player wins.
	static void ToMatch(GameRun game)
	{
		if (Menu == UIState.MState.GROUP_STANDING) Next(game, UIState.MState.GROUP_STANDING, UIState.MState.GROUP_MATCH);
		Next(game, UIState.MState.GROUP_MATCH, UIState.MState.STADIUM_SELECTION);
		Random.InitState(1);
		Match.Press(Match.Panel<StadiumSelection>(UIState.MState.STADIUM_SELECTION).transform, "Next");
		game.Until(() => C != null && C.currentState == INGAME_STATES.TOSS_SCREEN, 3000, "the toss");
		Assert.True(C.TossWinPanel.gameObject.activeInHierarchy);
	}

	/// Presses the Next of the screen `at` and steps some frames: the screen `to` shows and stays.
	static void Next(GameRun game, UIState.MState at, UIState.MState to)
	{
		Assert.Equal(at, Menu);
		Match.Press(Match.Panel<Transform>(at), "Next");
		game.Frames(15);
		Assert.Equal(to, Menu);
	}

	/// The player's side bowls (past the batsmen and bowler screens) one ball.
	static void Bowl(GameRun game)
	{
		for (int i = 0; i < 3; i++)
		{
			game.Until(() => Menu == UIState.MState.SELECT_BATSMAN || Menu == UIState.MState.SELECT_BOWLER
				|| C.currentState == INGAME_STATES.SET_BALL_CURSOR || C.currentState == INGAME_STATES.TUTORIAL_BOWLING, 3000, "the bowler's turn");
			if (Menu == UIState.MState.SELECT_BATSMAN) Match.SelectBatsmen(game);
			else if (Menu == UIState.MState.SELECT_BOWLER) Match.SelectBowler(game, -1);
			else break;
		}
		Assert.True(Match.Bowl(game, false));
	}

	/// From the won toss to the match summary. A win: the player bowls first and bowls the ten
	/// batsmen out for none, then hits the first ball of the chase for four. A loss: the player bats
	/// first and is bowled out for none, then the computer hits its first ball for four.
	static void Play(GameRun game, bool win)
	{
		bool bat = Match.Toss(game, !win);
		Assert.Equal(!win, bat);
		if (bat) Match.SelectBatsmen(game);
		for (int w = 0; w < 10; w++)
		{
			if (bat) Assert.True(Match.ToRelease(game));
			else Bowl(game);
			Match.Pitch();
			game.Frames(1);
			Match.Bowled(game);
			Match.NextBall(game);
			if (w < 9) Match.NextBatsman(game);
		}
		game.Until(() => Menu == UIState.MState.INNING_SUMMARY, 600, "the innings summary");
		Match.Panel<InningsSummary>(UIState.MState.INNING_SUMMARY).OnNextButtonClick();
		if (win)
		{
			Match.SelectBatsmen(game);
			Assert.True(Match.ToRelease(game));
			Match.Pitch();
			game.Frames(1);
			Match.Shot(game, 0);
		}
		else
		{
			Bowl(game);
			Match.Pitch();
			game.Frames(1);
			Match.AiShot();
			Match.Trigger(BallScript.SharedInstance, "Bat");
			game.Frames(1);
		}
		Match.Boundary(game, false);
		game.Until(() => Menu == UIState.MState.RESULT_SCREEN, 900, "the result");
		Assert.Equal(win, GM.isPlayerTeamWin);
	}

	static void ToSummary(GameRun game)
	{
		Match.Press(Match.Panel<ResultScreen>(UIState.MState.RESULT_SCREEN).transform, "Next");
		game.Until(() => Menu == UIState.MState.MATCH_SUMMARY, 300, "the match summary");
	}

	/// The standings' rows as "TEAM won lost tied points".
	static string[] Rows(GameRun game)
	{
		game.Frames(1);
		GroupStanding standing = Match.Panel<GroupStanding>(UIState.MState.GROUP_STANDING);
		var rows = new string[standing.m_parent.childCount];
		for (int i = 0; i < rows.Length; i++)
		{
			GroupStandingTeamData row = standing.m_parent.GetChild(i).GetComponent<GroupStandingTeamData>();
			rows[i] = row.m_TeamName.text + " " + row.m_WonStats.text + " " + row.m_LostStats.text + " " + row.m_TiedStats.text + " " + row.m_PointsStats.text;
		}
		return rows;
	}

	static string Opponent => Match.Panel<GroupMatch>(UIState.MState.GROUP_MATCH).OpponentTeamLabel.text;

	[Fact]
	public void TheFirstGroupMatchWonGoesOnTheStandings()
	{
		using GameRun game = Returning();
		TournamentButton(game);
		Assert.Equal(UIState.MState.TOURNAMENT, Menu);
		Tournament tour = Match.Panel<Tournament>(UIState.MState.TOURNAMENT);
		Match.Drag(game, tour.transform.Find("Teams"), "INDIA");
		tour.transform.Find("Difficulty/Hard").GetComponent<Toggle>().isOn = true;
		Match.Press(tour.transform, "Next");
		game.Until(() => Menu == UIState.MState.GROUP_STANDING, 300, "the standings");
		Assert.Equal("GROUP - A", Match.Panel<GroupStanding>(UIState.MState.GROUP_STANDING).m_GroupName.text);
		Assert.Equal(new[] { "INDIA 0 0 0 0", "PAKISTAN 0 0 0 0", "AUSTRALIA 0 0 0 0", "NEW ZEALAND 0 0 0 0", "ZIMBABWE 0 0 0 0" }, Rows(game));
		Match.Press(Match.Panel<GroupStanding>(UIState.MState.GROUP_STANDING).transform, "Next");
		Assert.Equal("INDIA", Match.Panel<GroupMatch>(UIState.MState.GROUP_MATCH).YourTeamLabel.text);
		Assert.Equal("NEW ZEALAND", Opponent);
		ToMatch(game);
		Assert.Equal(2, C.DifficultyIndex);
		Play(game, true);

		// The won toss reported the tournament match; the result reports the coins the win paid
		// at the tournament's difficulty (hard, four runs off a ball: 400).
		string[] start = RGAnalyticsManager.SentEvents.Find(e => e[0] == "Tournament_Match_Start");
		Assert.Equal(new[] { "Group_A_INDIA", "NEW ZEALAND", "3", "Hard" }, start[1..5]);
		Assert.Equal("Bowling", start[6]);
		Assert.Equal("INDIA WON BY ", Match.Panel<ResultScreen>(UIState.MState.RESULT_SCREEN).m_TeamName.text);
		Assert.Equal("400", RGAnalyticsManager.SentEvents.FindLast(e => e[0] == "Quick_Match_Result")[13]);
		ToSummary(game);
		Assert.Equal("400", Match.Panel<MatchSummary>(UIState.MState.MATCH_SUMMARY).MatchCompletionReward.text);

		Next(game, UIState.MState.MATCH_SUMMARY, UIState.MState.GROUP_STANDING);
		string[] rows = Rows(game);
		Assert.Equal("INDIA 1 0 0 2", rows[0]);
		Assert.Equal("NEW ZEALAND 0 1 0 0", rows[3]);
		Assert.Equal("AUSTRALIA 0 0 0 0", rows[2]);
		// INDIA's other two group opponents get a simulated result each (a win is worth 2).
		foreach (int i in new[] { 1, 4 })
		{
			Assert.Equal(1, GM.GroupTable[i, 0] + GM.GroupTable[i, 1]);
			Assert.Equal(2 * GM.GroupTable[i, 0], GM.GroupTable[i, 3]);
		}
		Assert.Equal(1, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerTournamentWinCount"));
		Assert.Equal(2, PlayerPrefs.GetInt("GroupTable03"));
		Next(game, UIState.MState.GROUP_STANDING, UIState.MState.GROUP_MATCH);
		Assert.Equal("ZIMBABWE", Opponent);
		// The player goes on, a screen at a time, to the second group match's toss.
		ToMatch(game);
	}

	[Fact]
	public void ATournamentGoneOnWithKeepsItsTeamPastTheStadium()
	{
		// The player once went on with a saved tournament (which leaves it selected); now INDIA's
		// second group match.
		using GameRun game = Returning(() => { Saved(1, 1, 1, 0, 0, 2)(); PlayerPrefs.SetInt("TournamentSelected", 1); });
		TournamentButton(game);
		Assert.Equal(UIState.MState.GROUP_STANDING, Menu);
		ToMatch(game);
		Assert.Equal(1, PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
	}

	static string[] GroupB => new[] { "SRI LANKA", "SOUTH AFRICA", "WEST INDIES", "ENGLAND" };

	[Fact]
	public void TwoGroupWinsReachTheSemifinalAndItsWinTheFinal()
	{
		// Round 2, the last group match (against PAKISTAN), with one win so far.
		using GameRun game = Returning(Saved(2, 1, 1, 1, 0, 2, 1, 1, 0, 2, 0, 0, 0, 0, 0, 2, 0, 0, 2, 0, 0, 4));
		TournamentButton(game);
		Assert.Equal(new[] { "INDIA 1 1 0 2", "PAKISTAN 1 1 0 2", "AUSTRALIA 0 0 0 0", "NEW ZEALAND 0 2 0 0", "ZIMBABWE 2 0 0 4" }, Rows(game));
		Match.Press(Match.Panel<GroupStanding>(UIState.MState.GROUP_STANDING).transform, "Next");
		Assert.Equal("PAKISTAN", Opponent);
		ToMatch(game);
		Play(game, true);
		ToSummary(game);
		Next(game, UIState.MState.MATCH_SUMMARY, UIState.MState.GROUP_MATCH);

		// The third group match goes on the table too (ZIMBABWE, on INDIA's points, can't win).
		Assert.Equal(new[] { 2, 1, 0, 4 }, new[] { GM.GroupTable[0, 0], GM.GroupTable[0, 1], GM.GroupTable[0, 2], GM.GroupTable[0, 3] });
		Assert.Equal(new[] { 1, 2, 0, 2 }, new[] { GM.GroupTable[1, 0], GM.GroupTable[1, 1], GM.GroupTable[1, 2], GM.GroupTable[1, 3] });
		Assert.Equal(new[] { 2, 1, 0, 4 }, new[] { GM.GroupTable[4, 0], GM.GroupTable[4, 1], GM.GroupTable[4, 2], GM.GroupTable[4, 3] });
		Assert.Equal(4, PlayerPrefs.GetInt("GroupTable03"));
		// The semifinal: one of the first four of group B, on ground 0 for the first two, 2 for the others.
		Assert.Equal(3, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
		int semi = PlayerPrefs.GetInt("SemiFinalTeamIndex");
		Assert.Equal(GroupB[semi], Opponent);
		Assert.Equal(semi <= 1 ? 0 : 2, PlayerPrefs.GetInt("TGroundIndex"));

		// The semifinal won (the stored round moved on): the final is against the other half of group B, on ground 1.
		PlayerPrefs.SetInt("playerTournamentRoundIndex", 4);
		PlayerPrefs.Save();
		game.Start();
		game.Until(() => GameStates.currentState == GAME_STATE.MAIN_MENU && Menu == UIState.MState.MAIN_MENU, 3000, "main menu");
		TournamentButton(game);
		Assert.Equal(UIState.MState.GROUP_MATCH, Menu);
		int final = PlayerPrefs.GetInt("FinalTeamIndex");
		Assert.Equal(GroupB[final], Opponent);
		Assert.NotEqual(semi <= 1, final <= 1);
		Assert.Equal(1, PlayerPrefs.GetInt("TGroundIndex"));
	}

	static void AtTheMainMenuAfresh(GameRun game)
	{
		game.Until(() => Menu == UIState.MState.MAIN_MENU && HomeScreen.instance.gameObject.activeInHierarchy, 600, "main menu");
		Assert.Equal(0, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
		Assert.Equal(0, PlayerPrefs.GetInt("playerTournamentWinCount"));
		Assert.Equal(0, PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen"));
		TournamentButton(game);
		Assert.Equal(UIState.MState.TOURNAMENT, Menu);
	}

	[Fact]
	public void ALostSemifinalOrTooFewGroupWinsEndTheTournament()
	{
		// A lost semifinal: the result's one-button pop-up ends the tournament.
		using (GameRun game = Returning(Saved(3, 3, 3, 0, 0, 6)))
		{
			PlayerPrefs.SetInt("SemiFinalTeamIndex", 1);
			TournamentButton(game);
			Assert.Equal("SOUTH AFRICA", Opponent);
			ToMatch(game);
			Play(game, false);
			Assert.False(Match.Panel<ResultScreen>(UIState.MState.RESULT_SCREEN).m_nextButton.activeSelf);
			game.Until(() => PopUpManager.instance.m_OneButtonPanel.activeInHierarchy, 120, "the pop-up");
			Assert.Equal(" You are not qualified for the next round.", PopUpManager.instance.m_OneButtonMessage.text);
			PopUpManager.instance.m_OneButtonOk.onClick.Invoke();
			AtTheMainMenuAfresh(game);
		}
		// The last group match won with no win before it: not qualified, and the tournament starts afresh.
		using (GameRun game = Returning(Saved(2, 0, 0, 2, 0, 0)))
		{
			TournamentButton(game);
			ToMatch(game);
			Play(game, true);
			ToSummary(game);
			Match.Panel<MatchSummary>(UIState.MState.MATCH_SUMMARY).OnNextButtonClick();
			AtTheMainMenuAfresh(game);
		}
	}

	[Fact]
	public void TheWalkoverTakesANewTournamentToTheSemifinalOnce()
	{
		using GameRun game = Returning(() => PlayerPrefs.SetInt("WALKOVER TO SEMI's", 1));
		TournamentButton(game);
		Tournament tour = Match.Panel<Tournament>(UIState.MState.TOURNAMENT);
		Match.Drag(game, tour.transform.Find("Teams"), "INDIA");
		Match.Press(tour.transform, "Next");
		game.Until(() => Menu == UIState.MState.GROUP_MATCH, 300, "the semifinal");
		Assert.Equal(3, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
		Assert.Equal(3, PlayerPrefs.GetInt("playerTournamentWinCount"));
		Assert.Equal(GroupB[PlayerPrefs.GetInt("SemiFinalTeamIndex")], Opponent);
		Assert.Equal(0, PlayerPrefs.GetInt("WALKOVER TO SEMI's"));

		// Used up: the next new tournament starts with the group stage.
		game.Start();
		game.Until(() => GameStates.currentState == GAME_STATE.MAIN_MENU && Menu == UIState.MState.MAIN_MENU, 3000, "main menu");
		TournamentButton(game);
		Match.Press(Match.Panel<Tournament>(UIState.MState.TOURNAMENT).transform, "Next");
		game.Until(() => Menu == UIState.MState.GROUP_STANDING, 300, "the group standings");
		Assert.Equal(0, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
	}
}
