// Issue 15: challenges: a tier and a challenge chosen, unlocked with coins, played, rewarded, the next unlocked.
using UnityEngine;
using Xunit;

public class ChallengeTests
{
	static InGamecontroller C => InGamecontroller.SharedInstance;
	static int Coins => PlayerPrefs.GetInt("TotalCoinsEarned");
	static QuickChallenges Screen => Match.Panel<QuickChallenges>(UIState.MState.QUICK_CHALLENGE);

	/// Main menu -> Challenge -> the tier's card; the tier's challenge cards show.
	static void OpenTier(GameRun game, string tier)
	{
		Match.MainMenu(game);
		Match.TutorialsSeen();
		HomeScreen.instance.m_GameModeTypePanelList[2].Button_Panel.onClick.Invoke();
		Screen.ChallengeModeTypePanelContent.transform.Find(tier).GetComponent<ChallengeModeTypePanel>().Button_Panel.onClick.Invoke();
		game.Frames(1);
	}

	/// A challenge card, named by tier and zero-based number ("BEGINNER_0").
	static ChallengeInfoPanel Card(string name)
	{
		return Screen.m_ChallengeInfo.ChallengeInfoPanelContent.transform.Find(name).GetComponent<ChallengeInfoPanel>();
	}

	/// Presses an open card and plays its batting-only match: sixes, then dot balls to the end
	/// (a player past the first match's tutorials).
	static ChallengeResult Play(GameRun game, string card, int sixes)
	{
		Card(card).Button_Panel.onClick.Invoke();
		game.Until(() => C != null && C.currentState == INGAME_STATES.START_BATSMAN_SELECT_SCREEN, 3000, "the challenge match");
		Match.SelectBatsmen(game);
		for (int ball = 0; ball < sixes && Match.ToRelease(game); ball++)
		{
			Match.Pitch();
			game.Frames(1);
			Match.Shot(game, 1);
			Match.Boundary(game, true);
			Match.NextBall(game);
		}
		Match.DotsToEnd(game);
		game.Until(() => Main.MyUiMenuControl.CurrentMenuState == UIState.MState.CHALLENGE_RESULT, 3000, "the challenge result");
		return Match.Panel<ChallengeResult>(UIState.MState.CHALLENGE_RESULT);
	}

	static string[] Rewards(ChallengeResult r)
	{
		return new[] { r.m_PrimaryObj.text, r.m_SecendaryObj1.text, r.m_SecondaryObj2.text, r.m_BonusObj.text, r.m_Total.text };
	}

	[Fact]
	public void WinningTheFirstBeginnerChallengePaysItsRewardsAndOpensTheNext()
	{
		using var game = new GameRun();
		OpenTier(game, "BEGINNER");
		Assert.False(Card("BEGINNER_0").IsLocked);
		Assert.True(Card("BEGINNER_1").IsLocked);
		Assert.False(Card("PROFESSIONAL_0").gameObject.activeSelf);
		int coins = Coins;

		// "30 RUNS IN 18 BALLS", "NO. OF 4'S = 2", "NO. OF 6'S = 2": five sixes meet the first and the third.
		ChallengeResult result = Play(game, "BEGINNER_0", 5);
		Assert.Equal(30, C.TargetRuns);
		Assert.Equal(new[] { "250 Coins", "0 Coins", "250 Coins", "250 Coins", "750 Coins" }, Rewards(result));
		Assert.Equal(coins + 750, Coins);
		Assert.True(result.m_nextMatchButton.activeSelf);
		Assert.False(result.m_mainMenuButton.activeSelf);

		Match.Press(result.transform, "m_nextMatchButton");
		game.Until(() => Main.MyUiMenuControl.CurrentMenuState == UIState.MState.QUICK_CHALLENGE && C == null, 600, "back at the challenges");
		Assert.Equal(1, PlayerPrefs.GetInt("Subchallenge_1_2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Subchallenge_2_1"));
		Assert.Equal(1, SwipeScrollableObjects2.currentSelectedOption);
		Assert.False(Card("BEGINNER_1").IsLocked);
		Assert.True(Card("BEGINNER_2").IsLocked);
	}

	[Fact]
	public void ALockedCardNeedsItsPriceOrAWatchedVideo()
	{
		using var game = new GameRun();
		OpenTier(game, "WORLDCLASS");
		ChallengeInfoPanel card = Card("WORLDCLASS_0");
		int coins = Coins;
		Assert.True(coins < 2500);
		Assert.Equal("2500", card.Unlock_Coins.text);

		card.Button_CoinUnlock.onClick.Invoke();
		PopUpManager popups = PopUpManager.instance;
		Assert.True(popups.m_OneButtonPanel.activeSelf);
		Assert.Equal("Insufficient coins", popups.m_OneButtonMessage.text);
		Assert.False(popups.m_TwoButtonPanel.activeSelf);
		popups.m_OneButtonOk.onClick.Invoke();
		Assert.True(card.IsLocked);
		Assert.Equal(coins, Coins);
		Assert.Equal(coins, GameManager.SharedInstance.TotalCoinsEarned);

		// The video offer: unavailable, it leaves the card locked; watched, it opens this card.
		UIChallengeInfoData data = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_UIChallengeData[2].m_UIChallengeInfoData[0];
		card.WatchVideoUnlockButton(data);
		Assert.True(card.IsLocked);
		RGAdSupportManager.VideoAvailableForTest = true;
		card.WatchVideoUnlockButton(data);
		Assert.False(card.IsLocked);
		Assert.Equal(1, PlayerPrefs.GetInt("Subchallenge_3_1"));
		Assert.True(Card("WORLDCLASS_1").IsLocked);
		Assert.Equal(coins, Coins);
	}

	[Fact]
	public void ALostChallengePaysOnlyTheBonusAndUnlocksNothing()
	{
		using var game = new GameRun();
		OpenTier(game, "BEGINNER");
		int coins = Coins;

		ChallengeResult result = Play(game, "BEGINNER_0", 0);
		Assert.Equal(new[] { "0 Coins", "0 Coins", "0 Coins", "250 Coins", "250 Coins" }, Rewards(result));
		Assert.Equal(coins + 250, Coins);
		Assert.True(result.m_mainMenuButton.activeSelf);
		Assert.False(result.m_nextMatchButton.activeSelf);

		Match.Press(result.transform, "m_mainMenuButton");
		game.Until(() => Main.MyUiMenuControl.CurrentMenuState == UIState.MState.MAIN_MENU && C == null, 600, "the main menu");
		Assert.Equal(0, PlayerPrefs.GetInt("Subchallenge_1_2"));
	}

	[Fact]
	public void AProfessionalChallengeBoughtWithCoinsPaysItsOwnRewardsAndOpensTheFifth()
	{
		using var game = new GameRun();
		OpenTier(game, "PROFESSIONAL");
		ChallengeInfoPanel card = Card("PROFESSIONAL_3");
		int coins = Coins;

		card.Button_CoinUnlock.onClick.Invoke();
		Assert.Equal("Are you sure you want to unlock ?", PopUpManager.instance.m_TwoButtonMessage.text);
		PopUpManager.instance.m_TwoButtonOk.onClick.Invoke();
		Assert.False(card.IsLocked);
		Assert.Equal(1, PlayerPrefs.GetInt("Subchallenge_2_4"));
		Assert.Equal(coins - 1000, Coins);

		// The fourth card: "65 Runs in 18 Balls", "1 Batsman Runs = 50", "Partnership Runs = 60".
		// Eleven sixes, 36 and 30 as the ends change after the over, meet the first and the third.
		ChallengeResult result = Play(game, "PROFESSIONAL_3", 11);
		Assert.Equal(65, C.TargetRuns);
		Assert.Equal(new[] { "250 Coins", "0 Coins", "250 Coins", "500 Coins", "1000 Coins" }, Rewards(result));
		// The 1000 won make up for the 1000 paid: the price stays taken.
		Assert.Equal(coins, Coins);

		Match.Press(result.transform, "m_nextMatchButton");
		game.Until(() => Main.MyUiMenuControl.CurrentMenuState == UIState.MState.QUICK_CHALLENGE && C == null, 600, "back at the challenges");
		Assert.Equal(1, PlayerPrefs.GetInt("Subchallenge_2_5"));
		Assert.Equal(0, PlayerPrefs.GetInt("Subchallenge_3_1"));
		Assert.False(Card("PROFESSIONAL_4").IsLocked);
	}
}
