// Job 17: spin to win: buy balls with coins, spin the wheel, claim the reward, wait out the cooldown.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

public class SpinToWinTests
{
	static UIState Menu { get { return Main.MyUiMenuControl; } }

	static int Coins { get { return PlayerPrefs.GetInt("TotalCoinsEarned"); } }

	static GachaManager Gacha { get { return GachaManager.SharedInstance; } }

	static void Reach(GameRun game, GAME_STATE state, UIState.MState menu)
	{
		game.Until(() => GameStates.currentState == state && Menu != null && Menu.CurrentMenuState == menu, 3000, state + " / " + menu);
	}

	/// A fresh install up to the main menu: age given, agreement accepted, first daily bonus claimed (1750 coins).
	static void ToMainMenu(GameRun game)
	{
		Reach(game, GAME_STATE.LEGAL_AGREEMENT, UIState.MState.LEGAL_AGREEMENT);
		AgeGate.AgeGateManager.Age = 25;
		Menu.GetPanelObject<LegalAgreement>(UIState.MState.LEGAL_AGREEMENT).LegalAgreement_Content.transform.Find("Accept").GetComponent<Button>().onClick.Invoke();
		Reach(game, GAME_STATE.DAILY_BONUS, UIState.MState.DAILY_BONUS);
		Menu.GetPanelObject<DailyBonus>(UIState.MState.DAILY_BONUS).m_RewardPanels.Find(r => r.ActivateStatus == RewardHandler.eActivateStatus.CLAIM).m_ClaimButton.GetComponent<Button>().onClick.Invoke();
		game.Until(() => Menu.CurrentMenuState == UIState.MState.MAIN_MENU, 300, "the main menu");
	}

	/// A tap in the middle of an IMGUI rect given on the game's 960x640 layout.
	static void Tap(GameRun game, float x, float y, float w, float h)
	{
		Match.Click(game, x + w / 2f, y + h / 2f);
	}

	/// The Spin and Win card, a ball pack (0: 5 balls for 500 ... 5: 50 balls for 3000), Continue.
	static void BuyPack(GameRun game, int pack)
	{
		HomeScreen.instance.m_GameModeTypePanelList[3].Button_Panel.onClick.Invoke();
		game.Frames(1);
		Assert.Equal(GAME_STATE.SPIN_TO_WIN, GameStates.currentState);
		Rect toggle = GameManager.SharedInstance.buttonList[pack].position;
		Tap(game, toggle.x, toggle.y, toggle.width, toggle.height);
		Tap(game, 847f, 572f, 96f, 68f);
	}

	/// The spin button, then the reels run out and the result pop-up opens.
	static void Spin(GameRun game)
	{
		Tap(game, 400f, 428f, 204f, 83f);
		Assert.True(Gacha.isSpinning);
		game.Until(() => Gacha.isSpinAgain, 300, "the result pop-up");
	}

	static void Claim(GameRun game)
	{
		Tap(game, 420f, 495f, 163f, 76f);
		Assert.False(Gacha.isSpinAgain);
	}

	static string Shown()
	{
		return string.Join("|", GUI.FrameTexts);
	}

	/// Buys the 5-ball pack (500 of the 1750 coins) and waits for the gacha scene.
	static void ToGacha(GameRun game)
	{
		ToMainMenu(game);
		BuyPack(game, 0);
		InGacha(game);
	}

	static void InGacha(GameRun game)
	{
		game.Until(() => Gacha != null && Application.loadedLevelName == "MINI_GAME_GECHA", 300, "the gacha scene");
		game.Frames(2);
	}

	/// From the main menu: the Spin and Win card, where the pack bought before is still ticked; Continue buys it again.
	static void BuyAgain(GameRun game)
	{
		HomeScreen.instance.m_GameModeTypePanelList[3].Button_Panel.onClick.Invoke();
		game.Frames(1);
		Tap(game, 847f, 572f, 96f, 68f);
		InGacha(game);
	}

	/// Back, then Yes: the main menu.
	static void BackToMenu(GameRun game)
	{
		Tap(game, 19f, 572f, 96f, 68f);
		Tap(game, 194f, 369f, 159f, 80f);
		game.Until(() => Application.loadedLevelName == "MainMenu" && GameStates.currentState == GAME_STATE.MAIN_MENU, 300, "the main menu");
	}

	[Fact]
	public void BuyFiveBalls_SpinClaimAndBack_EachPrizeCreditedOnce()
	{
		using var game = new GameRun();
		ToMainMenu(game);
		Assert.Equal(1750, Coins);
		BuyPack(game, 0);
		Assert.Equal(1250, Coins);
		Assert.Equal(5, PlayerPrefs.GetInt("totalBalls"));
		game.Until(() => Gacha != null && Application.loadedLevelName == "MINI_GAME_GECHA", 300, "the gacha scene");
		game.Frames(2);

		// Two runs at 100 coins a run (the 5-ball pack's reward value), shown and claimed.
		Random.InitState(1);
		Spin(game);
		Assert.Equal(4, PlayerPrefs.GetInt("totalBalls"));
		Assert.Equal("2Runs", Gacha.gachaOutput);
		game.Frames(1);
		Assert.Contains("200 Coins", Shown());
		Claim(game);
		Assert.Equal(1450, Coins);
		Assert.False(Gacha.GachaLock);

		// Six runs: 600 more, the first prize not credited again.
		Random.InitState(6);
		Spin(game);
		Assert.Equal("Six Runs", Gacha.gachaOutput);
		Claim(game);
		Assert.Equal(2050, Coins);
		Assert.Equal(3, PlayerPrefs.GetInt("totalBalls"));

		// Back, then Yes: the main menu with the new balance.
		BackToMenu(game);
		Assert.Equal(2050, GameManager.SharedInstance.TotalCoinsEarned);
		Assert.Equal("2050", HomeScreen.instance.CurrentCoins.text);
	}

	[Fact]
	public void TooFewCoins_InsufficientPopUp_NothingSpent()
	{
		using var game = new GameRun();
		ToMainMenu(game);
		BuyPack(game, 5);
		Assert.Equal(GAME_STATE.INSUFFICIENT_COINS_POPUP, GameStates.currentState);
		Assert.Equal(1750, Coins);
		Assert.Equal(0, PlayerPrefs.GetInt("totalBalls"));
		game.Frames(10);
		Assert.Null(Gacha);

		// Close returns to the ball packs.
		Tap(game, 820f, 90f, 60f, 58f);
		Assert.Equal(GAME_STATE.SPIN_TO_WIN, GameStates.currentState);
	}

	[Fact]
	public void PowerUpWin_StoredForTheStore_NoCoins()
	{
		using var game = new GameRun();
		ToGacha(game);
		Random.InitState(1);
		Spin(game);
		Claim(game);
		Assert.Equal(1450, Coins);

		Random.InitState(3);
		Spin(game);
		Assert.True(Gacha.PowerUp);
		Assert.Equal("VAMPIRE BATSMAN", Gacha.Prize_Power);
		Assert.Equal(1, PlayerPrefs.GetInt("VAMPIRE BATSMAN"));
		Assert.Contains("1", PlayerPrefs.GetString("Powers").Split('_'));
		Assert.Contains(STORE.VAMPIRE_BATSMAN, Store.SharedInstance.StoreBattingUnLockList);
		game.Frames(1);
		Assert.Contains("VAMPIRE BATSMAN", Shown());
		Claim(game);
		Assert.Equal(1450, Coins);

		// The lowest coin band next: its one run at 100 coins is shown and paid, not the power-up.
		Random.InitState(19);
		Spin(game);
		Assert.False(Gacha.PowerUp);
		game.Frames(1);
		Assert.Contains("100 Coins", Shown());
		Assert.DoesNotContain("VAMPIRE BATSMAN", Shown());
		Claim(game);
		Assert.Equal(1550, Coins);
	}

	[Fact]
	public void APowerUpUsedInAMatch_ComesBackToTheDrawOnlyOnce()
	{
		using var game = new GameRun();
		Match.TutorialsSeen();
		ToGacha(game);
		Random.InitState(1);
		Spin(game);
		Claim(game);
		Random.InitState(3);
		Spin(game);
		Assert.Equal("VAMPIRE BATSMAN", Gacha.Prize_Power);
		Claim(game);
		BackToMenu(game);

		// The vampire batsman is used in a quick match: no won power is left saved.
		Match.Setup(game, "INDIA", "AUSTRALIA", 0, 0, 0, Match.Mode.BattingOnly);
		Match.SelectBatsmen(game);
		game.Until(() => InGamecontroller.SharedInstance.isSelectPowerUp, 3000, "the power-up choice");
		InGameScore.instance.m_BattingPowerups[(int)STORE.VAMPIRE_BATSMAN].GetComponent<Button>().onClick.Invoke();
		Assert.Equal("", PlayerPrefs.GetString("Powers"));
		InGameScore.instance.OnPauseButtonClick();
		PopUpManager.instance.m_PauseMenuPanel.GetComponent<PauseMenu>().OnMainMenuClicked();
		PopUpManager.instance.m_TwoButtonOk.onClick.Invoke();
		Match.MainMenu(game);

		// Another pack and another power-up: each of the other five powers stays in the draw once.
		BuyAgain(game);
		Random.InitState(3);
		Spin(game);
		Assert.True(Gacha.PowerUp);
		List<string> pool = GachaPowerUps.Instance.AvailablePowerUps;
		Assert.Equal(5, pool.Count);
		Assert.Equal(5, pool.Distinct().Count());
	}

	[Fact]
	public void TheReelsStepWholeFramesOfTheirSheet()
	{
		using var game = new GameRun();
		ToGacha(game);
		Material reel = GameObject.Find("SPRITE_REEL_M").GetComponent<Renderer>().material;
		for (int frame = 0; frame < 6; frame++)
		{
			game.Frames(1);
			// One column of three rows: the offset picks row 0, 1 or 2, never a place between two.
			float row = (1f - reel.GetTextureOffset("_MainTex").y) * 3f - 1f;
			Assert.Equal(Mathf.RoundToInt(row), row, 3);
		}
	}

	[Fact]
	public void LastBall_CooldownThenFreeBall()
	{
		using var game = new GameRun();
		ToGacha(game);
		Random.InitState(1);
		for (int ball = 0; ball < 5; ball++)
		{
			Spin(game);
			Claim(game);
		}
		Assert.Equal(0, PlayerPrefs.GetInt("totalBalls"));
		int coins = Coins;

		// Out of balls: locked for the hour from the last spin, the timer counting down.
		Assert.True(Gacha.GachaLock);
		game.Frames(1);
		Assert.True(Gacha.LockGacha.activeSelf);
		Assert.StartsWith("0:59:", Gacha.Timer.text);

		// The player comes back after the hour: one free ball, worth the one-ball reward value.
		Engine.Pause(true);
		PlayerPrefs.SetString("unbiasedTimerGacha", UnbiasedTime.Instance.Now().AddSeconds(-60).ToBinary().ToString());
		Engine.Pause(false);
		game.Frames(2);
		Assert.False(Gacha.GachaLock);
		Assert.Equal(1, PlayerPrefs.GetInt("totalBalls"));

		Random.InitState(6);
		Spin(game);
		Claim(game);
		Assert.Equal(coins + 600, Coins);
		Assert.Equal(0, PlayerPrefs.GetInt("totalBalls"));
		Assert.True(Gacha.GachaLock);

		// A pack bought while the cooldown runs opens the spin with its balls.
		BackToMenu(game);
		BuyAgain(game);
		Assert.False(Gacha.GachaLock);
		Assert.False(Gacha.LockGacha.activeSelf);
		Spin(game);
		Assert.Equal(4, PlayerPrefs.GetInt("totalBalls"));
	}
}
