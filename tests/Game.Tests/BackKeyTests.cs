// Issue 23: one press of the back key (Escape) is acted on once.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks that one Escape press is acted on once. From the store, one press returns to the main
/// menu without the exit question, and a second press there asks it and stops game time. On the
/// batsman selection screen the press is refused with a toast, and the match still reaches its
/// first delivery at normal speed.
/// </summary>
public class BackKeyTests
{
	const string ExitQuestion = "Do you want to exit from the game ? ";

	/// <summary>
	/// Escape is down for one frame and up for the next, so each call is a single press and
	/// release.
	/// </summary>
	static void Back(GameRun game)
	{
		Input.PressKey(KeyCode.Escape);
		game.Frames(1);
		Input.ReleaseKey(KeyCode.Escape);
		game.Frames(1);
	}

	[Fact]
	public void BackFromTheStoreReturnsToTheMainMenuWhereBackOffersToExit()
	{
		using var game = new GameRun();
		Match.MainMenu(game);
		Match.Press(HomeScreen.instance.transform, "Store");
		game.Frames(2);
		Assert.Equal(UIState.MState.STORE, Main.MyUiMenuControl.CurrentMenuState);

		Back(game);
		Assert.Equal(UIState.MState.MAIN_MENU, Main.MyUiMenuControl.CurrentMenuState);
		Assert.DoesNotContain(ExitQuestion, GUI.FrameTexts);
		Assert.Equal(1f, Time.timeScale);

		Back(game);
		Assert.Contains(ExitQuestion, GUI.FrameTexts);
		// The exit question stops game time at 0, where the store's back press left it at 1.
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void BackOnTheBatsmanSelectionIsRefusedAndTheMatchGoesOn()
	{
		using var game = new GameRun();
		Match.TutorialsSeen();
		Match.Setup(game, "INDIA", "AUSTRALIA", 0, 0, 1, Match.Mode.BattingOnly);
		game.Until(() => Main.MyUiMenuControl.CurrentMenuState == UIState.MState.SELECT_BATSMAN, 300, "batsman selection");
		// Logged captures the console output written during the press, where the toast appears.
		Assert.Contains("Toast: Back key will not work on this screen", AchievementTests.Logged(() => Back(game)));

		Match.SelectBatsmen(game);
		Assert.True(Match.ToRelease(game));
		Assert.Equal(1f, Time.timeScale);
	}
}
