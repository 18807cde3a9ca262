// Issue 18: achievements earned in a match and shown, and Google Play Games: sign-in, reports, leaderboard, sign out.
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class AchievementTests
{
	static InGamecontroller C => InGamecontroller.SharedInstance;
	static PlayGamesPlatform Play => PlayGamesPlatform.Instance;
	static GPGSPanel Panel => Match.Panel<GPGSPanel>(UIState.MState.GPGS);

	/// A fresh install booted with a Google account to sign in with (null: sign-in refused).
	static GameRun Boot(string account)
	{
		var game = new GameRun(boot: false);
		game.Start(() => PlayGamesLocalUser.SignInAccountForTest = account);
		return game;
	}

	/// What the game logs (Debug.Log, the plug-ins' log lines) while it does something.
	internal static string Logged(Action action)
	{
		TextWriter before = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(before); }
		return log.ToString();
	}

	static int Reports(string id) => Play.ReportedProgress.Count(p => p.Key == id && p.Value == 100.0);

	[Fact]
	public void AnOverOfMoreThanTwentyRunsUnlocksBallBlasterOnceAndItShowsUnlocked()
	{
		try
		{
			using GameRun game = Boot("Player One");
			Match.TutorialsSeen();
			UnityEngine.Random.InitState(18);
			Match.Setup(game, "INDIA", "AUSTRALIA", 0, 2, 1, Match.Mode.BattingOnly);
			Match.SelectBatsmen(game);
			Assert.True(Social.localUser.authenticated);

			for (int i = 0; i < 3; i++)
				Match.Ball(game, g => { Match.Shot(g, 1); Match.Boundary(g, true); });
			Assert.Equal(18, C.CurrentMatchRuns);
			Assert.Equal(0, PlayerPrefs.GetInt("BALL BLASTER"));
			// Three sixes in the over.
			Assert.Equal(1, PlayerPrefs.GetInt("POWER HITTER"));
			Assert.Equal(1, Reports("ACHIEVEMENT_ID_03"));

			Match.Ball(game, g => { Match.Shot(g, -1); Match.Boundary(g, false); });
			Assert.Equal(22, C.CurrentMatchRuns);
			Assert.Equal(1, PlayerPrefs.GetInt("BALL BLASTER"));
			Assert.Equal(1, Reports("ACHIEVEMENT_ID_05"));
			// More runs in the same over unlock nothing again; 26 is not more than 30.
			Match.Ball(game, g => { Match.Shot(g, -1); Match.Boundary(g, false); });
			Assert.Equal(26, C.CurrentMatchRuns);
			Assert.Equal(1, Reports("ACHIEVEMENT_ID_05"));
			Assert.Equal(1, Reports("ACHIEVEMENT_ID_03"));
			Assert.Equal(0, PlayerPrefs.GetInt("PINCH HITTER"));
			Assert.Equal(new[] { "ACHIEVEMENT_ID_03", "ACHIEVEMENT_ID_05" }, Play.ReportedProgress.Select(p => p.Key));

			// The achievements screen's batting tab lists it; the lock or tick it draws comes from this flag.
			GameStates.SetCurrent_State_TO(GAME_STATE.ACHIEVEMENTS);
			game.Frames(1);
			Assert.Contains(" BALL BLASTER", GUI.FrameTexts);
			Assert.Contains(" Score more than 20 Runs in an Over", GUI.FrameTexts);
			Assert.DoesNotContain(" MAIDEN OVER", GUI.FrameTexts);
		}
		finally { PlayGamesLocalUser.SignInAccountForTest = null; }
	}

	[Fact]
	public void ARefusedSignInReportsNothingKeepsTheUnlockAndIsNotAskedAgain()
	{
		try
		{
			using var game = new GameRun();
			Match.MainMenu(game);
			// The sign-in the game tries at start is refused: it won't ask again.
			Assert.False(Social.localUser.authenticated);
			Assert.Equal(1, PlayerPrefs.GetInt("DontAskForLogin"));

			Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RAISE_THE_BALL);
			Assert.Equal(1, PlayerPrefs.GetInt("MAIDEN OVER"));
			Assert.Equal(1, PlayerPrefs.GetInt("ACHIEVEMENT_ID_22"));
			Assert.Empty(Play.ReportedProgress);

			// The home screen's Google Play button needs a connection; offline it only says so.
			string log = Logged(() => Match.Press(HomeScreen.instance.transform, "GPGS"));
			Assert.Contains("Toast: No Internet Connection", log);
			Assert.DoesNotContain("sign-in", log);
			Assert.Equal(UIState.MState.MAIN_MENU, Main.MyUiMenuControl.CurrentMenuState);
			// The panel's Achievements signs in first; refused, the screen doesn't open.
			log = Logged(() => Panel.OnAchievementBtnClick());
			Assert.Contains("PlayGames: sign-in failed", log);
			Assert.DoesNotContain("PlayGames: ShowAchievementsUI", log);
			Assert.Empty(Play.ReportedProgress);

			// The next start doesn't try to sign in, though an account is there now.
			log = Logged(() => game.Start(() => PlayGamesLocalUser.SignInAccountForTest = "Player One"));
			game.Frames(2);
			Assert.DoesNotContain("sign-in", log);
			Assert.False(Social.localUser.authenticated);
			Assert.Empty(Play.ReportedProgress);

			// Fun mode earns nothing.
			GameManager.SharedInstance.isFunMode = true;
			Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BALL_BLASTER);
			Assert.Equal(0, PlayerPrefs.GetInt("BALL BLASTER"));
			Assert.Equal(0, PlayerPrefs.GetInt("ACHIEVEMENT_ID_05"));
		}
		finally { PlayGamesLocalUser.SignInAccountForTest = null; }
	}

	[Fact]
	public void SignedInTheUnlockedAreReportedAgainAtStartAndThePanelShowsSignsOutAndGoesBack()
	{
		try
		{
			using GameRun game = Boot("Player One");
			Match.MainMenu(game);
			Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RAISE_THE_BALL);
			Assert.Equal(1, Reports("ACHIEVEMENT_ID_22"));

			// A new start signs in again and reports what was unlocked before.
			game.Start(() => PlayGamesLocalUser.SignInAccountForTest = "Player One");
			Match.MainMenu(game);
			Assert.True(Social.localUser.authenticated);
			Assert.Equal("Player One", GPGSManager.UserName);
			Assert.Equal(new[] { "ACHIEVEMENT_ID_22" }, Play.ReportedProgress.Select(p => p.Key));

			// Signed in (and online), the Google Play button opens the panel.
			Main.MyUiMenuControl.SetMenuState(UIState.MState.GPGS, true);
			string shown = Logged(() => { Match.Press(Panel.transform, "Achievements"); Match.Press(Panel.transform, "LeaderBoard"); });
			Assert.Contains("PlayGames: ShowAchievementsUI", shown);
			Assert.Contains("PlayGames: ShowLeaderboardUI", shown);
			Assert.DoesNotContain("not signed in", shown);
			Match.Press(Panel.transform, "Back");
			game.Frames(1);
			Assert.Equal(UIState.MState.MAIN_MENU, Main.MyUiMenuControl.CurrentMenuState);
			Assert.True(HomeScreen.instance.gameObject.activeInHierarchy);
			Assert.False(Panel.gameObject.activeSelf);

			Main.MyUiMenuControl.SetMenuState(UIState.MState.GPGS, true);
			Match.Press(Panel.transform, "SignOut");
			game.Frames(1);
			Assert.False(Social.localUser.authenticated);
			Assert.Equal(1, PlayerPrefs.GetInt("DontAskForLogin"));
			Assert.Equal(UIState.MState.MAIN_MENU, Main.MyUiMenuControl.CurrentMenuState);
			Assert.True(HomeScreen.instance.gameObject.activeInHierarchy);

			// Signed out, the panel's Achievements signs in first, then shows them.
			string log = Logged(() => Panel.OnAchievementBtnClick());
			Assert.True(Social.localUser.authenticated);
			Assert.Contains("PlayGames: ShowAchievementsUI", log);
			Assert.DoesNotContain("not signed in", log);
		}
		finally { PlayGamesLocalUser.SignInAccountForTest = null; }
	}

	[Fact]
	public void PostScoreReportsOnlyAHigherScore()
	{
		try
		{
			using GameRun game = Boot("Player One");
			Match.MainMenu(game);
			GPGSManager gpgs = GPGSManager.Instance;
			Play.ReportedScores.Clear();

			gpgs.PostScore("YOUR_LEADERBOARD_ID", 120);
			gpgs.PostScore("YOUR_LEADERBOARD_ID", 90);
			gpgs.PostScore("YOUR_LEADERBOARD_ID", 120);
			gpgs.PostScore("OTHER_BOARD", 10);
			gpgs.PostScore("YOUR_LEADERBOARD_ID", 150);

			Assert.Equal(new[] { ("YOUR_LEADERBOARD_ID", 120L), ("OTHER_BOARD", 10L), ("YOUR_LEADERBOARD_ID", 150L) },
				Play.ReportedScores.Select(s => (s.Key, s.Value)));
			Assert.Equal("150", PlayerPrefs.GetString("ScoreYOUR_LEADERBOARD_ID"));
			Assert.Equal("10", PlayerPrefs.GetString("ScoreOTHER_BOARD"));

			// Signed out, a higher score fails and is not kept as sent; signed in again, it goes up.
			Match.Press(Panel.transform, "SignOut");
			gpgs.PostScore("YOUR_LEADERBOARD_ID", 200);
			Assert.Equal(3, Play.ReportedScores.Count);
			Assert.Equal("150", PlayerPrefs.GetString("ScoreYOUR_LEADERBOARD_ID"));
			Panel.OnAchievementBtnClick();
			gpgs.PostScore("YOUR_LEADERBOARD_ID", 200);
			Assert.Equal(("YOUR_LEADERBOARD_ID", 200L), (Play.ReportedScores[3].Key, Play.ReportedScores[3].Value));
			Assert.Equal("200", PlayerPrefs.GetString("ScoreYOUR_LEADERBOARD_ID"));
		}
		finally { PlayGamesLocalUser.SignInAccountForTest = null; }
	}
}
