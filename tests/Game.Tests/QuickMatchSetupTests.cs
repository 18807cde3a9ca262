// Issue 10: setting up a quick match from the main menu and loading the match scene; issue 24: the carousels and the overs toggles.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuickMatchSetupTests
{
	/// <summary>
	/// Each row goes from the main menu to a loaded ground and checks what was saved under the "Q"
	/// prefix. The rows give the mapping: over index 1 gives 5 overs, index 0 gives 3, ground 1 is
	/// Rajkot and ground 2 is Mohali.
	/// </summary>
	[Theory]
	[InlineData("INDIA", "AUSTRALIA", 1, 2, 1, Match.Mode.BattingOnly, 0, 2, 5, "Rajkot")]
	[InlineData("PAKISTAN", "ENGLAND", 0, 0, 2, Match.Mode.BowlingOnly, 1, 8, 3, "Mohali")]
	public void SetUpAQuickMatchAndLoadTheGround(string player, string opponent, int overIndex, int difficulty, int ground,
		Match.Mode mode, int playerIndex, int opponentIndex, int overs, string scene)
	{
		using var game = new GameRun();
		Match.Setup(game, player, opponent, overIndex, difficulty, ground, mode);

		// Only BattingOnly counts as the player batting. The BowlingOnly row therefore expects 0
		// for QisBattingOnly and QisPlayerBatting, and 1 for QisBowlingOnly.
		bool bats = mode == Match.Mode.BattingOnly;
		Assert.Equal("Q", PlayerPrefs.GetString("DataPrefix"));
		Assert.Equal(ground, PlayerPrefs.GetInt("QGroundIndex"));
		Assert.Equal(overs, PlayerPrefs.GetInt("QTotalOversToPlay"));
		Assert.Equal(difficulty, PlayerPrefs.GetInt("DifficultyIndex"));
		Assert.Equal(bats ? 1 : 0, PlayerPrefs.GetInt("QisBattingOnly"));
		Assert.Equal(bats ? 0 : 1, PlayerPrefs.GetInt("QisBowlingOnly"));
		// No row uses BatAndBowl, so the combined flag is 0 in both.
		Assert.Equal(0, PlayerPrefs.GetInt("QisBattingBowling"));
		Assert.Equal(bats ? 1 : 0, PlayerPrefs.GetInt("QisPlayerBatting"));
		Assert.Equal(playerIndex, PlayerPrefs.GetInt("QplayerTeamIndex"));
		Assert.Equal(opponentIndex, PlayerPrefs.GetInt("QopponentTeamIndex"));

		// The chosen ground's scene is loaded, and the match logic on top of it.
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.NotNull(GameRun.Find<LoadGameLogicScene>());
		InGamecontroller match = InGamecontroller.SharedInstance;
		Assert.Equal("Q", match.DataPrefix);
		Assert.Equal(overs, match.TotalOversToPlay);
		Assert.Equal(difficulty, match.DifficultyIndex);
		Assert.Equal(bats, match.isPlayerBatting);
		// A single innings goes straight to the batsmen, without a toss.
		Assert.Equal(INGAME_STATES.START_BATSMAN_SELECT_SCREEN, match.currentState);
		Assert.Equal(UIState.MState.SELECT_BATSMAN, Main.MyUiMenuControl.CurrentMenuState);
		// The saved team indices, looked up in TEAMS, must give back the names picked on the
		// carousels.
		Assert.Equal(player, GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.playerTeamIndex]);
		Assert.Equal(opponent, GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.opponentTeamIndex]);
	}

	[Fact]
	public void TheSameTeamOnBothSidesIsRefused()
	{
		using var game = new GameRun();
		Match.MainMenu(game);
		HomeScreen.instance.m_GameModeTypePanelList[0].Button_Panel.onClick.Invoke();
		QuickMatch qm = Match.Panel<QuickMatch>(UIState.MState.QUICK_MATCH);
		// Both carousels are dragged to the same team before Next is pressed.
		Match.Drag(game, qm.transform.Find("PlayerTeams"), "AUSTRALIA");
		Match.Drag(game, qm.transform.Find("OpponentTeams"), "AUSTRALIA");
		Match.Press(qm.transform, "Next");
		// Thirty frames give the refusal pop-up time to open before it is checked.
		game.Frames(30);

		Assert.True(PopUpManager.instance.m_OneButtonPanel.activeInHierarchy);
		Assert.Contains("Both teams cannot be same", PopUpManager.instance.m_OneButtonMessage.text);
		Assert.Equal(UIState.MState.QUICK_MATCH, Main.MyUiMenuControl.CurrentMenuState);
		// The refused Next leaves no "opponentTeamIndex" key behind.
		Assert.False(PlayerPrefs.HasKey("opponentTeamIndex"));
	}

	[Fact]
	public void TheOversTogglesAreOneChoice()
	{
		using var game = new GameRun();
		Match.MainMenu(game);
		HomeScreen.instance.m_GameModeTypePanelList[0].Button_Panel.onClick.Invoke();
		Transform overs = Match.Panel<QuickMatch>(UIState.MState.QUICK_MATCH).transform.Find("Overs");
		overs.Find("Overs_20").GetComponent<Toggle>().isOn = true;
		// Ticking Overs_3 after Overs_20 must untick Overs_20, so only one overs choice stays on.
		overs.Find("Overs_3").GetComponent<Toggle>().isOn = true;

		Assert.False(overs.Find("Overs_20").GetComponent<Toggle>().isOn);
		// Index 0 is the 3-over choice, the same index as the 3-over row in the theory above.
		Assert.Equal(0, GameManager.SharedInstance.OverIndex);
	}
}
