// Issue 16: the store: power-ups bought with coins, free coins, coin packs, a power-up used in a match.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests
{
	static PopUpManager PopUps => PopUpManager.instance;

	static int Coins => PlayerPrefs.GetInt("TotalCoinsEarned");

	/// A returning player's saved game (agreement accepted, today's bonus taken) with this many coins, started.
	static void Returning(GameRun game, int coins)
	{
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("EULA", 1);
		AgeGate.AgeGateManager.Age = 25;
		PlayerPrefs.SetString("unbiasedTimer", UnbiasedTime.Instance.Now().AddHours(12).ToBinary().ToString());
		PlayerPrefs.SetInt("TotalCoinsEarned", coins);
		PlayerPrefs.Save();
		game.Start();
		game.Until(() => GameStates.currentState == GAME_STATE.MAIN_MENU && Main.MyUiMenuControl.CurrentMenuState == UIState.MState.MAIN_MENU,
			3000, "main menu");
	}

	/// The returning player's game, with these items owned, taken to the store.
	static StorePanel OpenStore(GameRun game, int coins, params string[] owned)
	{
		foreach (string item in owned) PlayerPrefs.SetInt(item, 1);
		Returning(game, coins);
		Match.Press(HomeScreen.instance.transform, "Store");
		game.Frames(2);
		Assert.Equal(UIState.MState.STORE, Main.MyUiMenuControl.CurrentMenuState);
		return StorePanel.instance;
	}

	static StoreInfo Item(StorePanel store, string name) => store.transform.Find(name).GetComponent<StoreInfo>();

	static void Buy(GameRun game, StoreInfo item)
	{
		item.BuyButton.GetComponent<Button>().onClick.Invoke();
		game.Frames(1);
	}

	/// Yes on the confirm pop-up; the answer pop-up comes a frame later.
	static void Yes(GameRun game)
	{
		Assert.True(PopUps.m_TwoButtonPanel.activeInHierarchy);
		Assert.Equal("Are you sure you want to purchase ? ", PopUps.m_TwoButtonMessage.text);
		PopUps.m_TwoButtonOk.onClick.Invoke();
		game.Frames(2);
	}

	static void Ok(GameRun game)
	{
		PopUps.m_OneButtonOk.onClick.Invoke();
		game.Frames(1);
	}

	[Fact]
	public void BuyAPowerUpWithCoins()
	{
		using var game = new GameRun(false);
		StorePanel store = OpenStore(game, 5000);
		Assert.Equal("5000", store.CurrentCoins.text);
		StoreInfo vampire = Item(store, "m_battingPanel/Item1");
		Assert.True(vampire.BuyButton.activeSelf);

		Buy(game, vampire);
		Yes(game);
		Assert.Equal("Purchase successful.", PopUps.m_OneButtonMessage.text);
		Assert.Equal(1000, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("VAMPIRE BATSMAN"));
		Assert.True(vampire.Purchasedbtn.activeSelf && !vampire.BuyButton.activeSelf);
		Assert.Contains(STORE.VAMPIRE_BATSMAN, Store.SharedInstance.StoreBattingUnLockList);
		Ok(game);
		Assert.Equal("1000", store.CurrentCoins.text);
	}

	[Fact]
	public void TooFewCoinsOrAnOwnedItemBuysNothing()
	{
		using var game = new GameRun(false);
		StorePanel store = OpenStore(game, 3000, "SPRING BAT");
		store.OnBowlingStoreClick();
		Buy(game, Item(store, "m_bowlingPanel/Item5"));
		Yes(game);
		Assert.Equal("Insufficient coins", PopUps.m_OneButtonMessage.text);
		Ok(game);
		Assert.False(GameManager.SharedInstance.store_popup_insufficient_coins);
		Assert.Equal(3000, Coins);
		Assert.Equal(0, PlayerPrefs.GetInt("FIRE BALL"));
		Assert.Empty(Store.SharedInstance.StoreBowlingUnLockList);

		// The owned spring bat shows as bought and asks nothing.
		store.OnBattingStoreClick();
		StoreInfo spring = Item(store, "m_battingPanel/Item0");
		Assert.True(spring.Purchasedbtn.activeSelf && !spring.BuyButton.activeSelf);
		spring.OnClick();
		game.Frames(1);
		Assert.False(PopUpManager.IsPopUpActive);
		Assert.Equal(3000, Coins);
	}

	[Fact]
	public void FreeCoinsPayOnlyForAWatchedVideo()
	{
		using var game = new GameRun(false);
		StorePanel store = OpenStore(game, 1000);
		// The button shows only when the remote RewardedAdsEnable says 1; here it says nothing.
		Assert.False(store.FreeCoins_Button.gameObject.activeSelf);
		GameManager.SharedInstance.FreeCoins = 200;   // the remote FreeCoins value

		store.OnFreeCoinButtonClick();
		game.Frames(1);
		Assert.Equal(1000, Coins);

		RGAdSupportManager.VideoAvailableForTest = true;
		try
		{
			store.OnFreeCoinButtonClick();
			game.Frames(1);
		}
		finally { RGAdSupportManager.VideoAvailableForTest = false; }
		Assert.Equal(1200, Coins);
		Assert.Equal("1200", store.CurrentCoins.text);
		game.Start();
		Assert.Equal(1200, Coins);
	}

	[Fact]
	public void ACoinPackIsNotPaidAndCreditsNothing()
	{
		using var game = new GameRun(false);
		StorePanel store = OpenStore(game, 1000);
		store.OnCoinsStoreClick();
		StoreInfo pack = Item(store, "m_coinsPanel/CoinPack2");

		// Offline, with the network check on, the pack is not offered.
		GameManager.SharedInstance.isNetworkCheck = true;
		Buy(game, pack);
		Assert.True(PopUps.m_OneButtonPanel.activeInHierarchy);
		Assert.StartsWith("Network not reachable.", PopUps.m_OneButtonMessage.text);
		Assert.False(PopUps.m_TwoButtonPanel.activeInHierarchy);
		Ok(game);

		Buy(game, pack);
		Yes(game);
		Assert.Equal(new[] { "com.ralletec.wc.coinpack2" }, UnibillDemo.SharedInstance.RequestedProducts);
		Assert.Equal(1000, Coins);
		Assert.False(PopUpManager.IsPopUpActive);
	}

	[Fact]
	public void APowerUpIsUsedOnceInAMatch()
	{
		using var game = new GameRun(false);
		// The spring bat bought in the store and won again at spin to win.
		PlayerPrefs.SetInt("SPRING BAT", 1);
		PlayerPrefs.SetString("Powers", "0");
		Match.TutorialsSeen();
		Returning(game, 1000);
		Store.SharedInstance.StoreBattingUnLockList.Add(STORE.SPRING_BAT);   // as spin to win's ShowImage(0) adds it
		Match.Setup(game, "INDIA", "AUSTRALIA", 0, 0, 0, Match.Mode.BattingOnly);
		Match.SelectBatsmen(game);
		InGamecontroller match = InGamecontroller.SharedInstance;
		GameObject spring = InGameScore.instance.m_BattingPowerups[0];
		game.Until(() => match.isSelectPowerUp, 3000, "the power-up choice");
		Assert.True(spring.activeInHierarchy);

		spring.GetComponent<Button>().onClick.Invoke();
		Assert.True(match.use_Power_SpringBat);
		Assert.False(spring.activeSelf);
		Assert.DoesNotContain(STORE.SPRING_BAT, Store.SharedInstance.StoreBattingUnLockList);
		Assert.Equal(0, PlayerPrefs.GetInt("SPRING BAT"));
		Assert.Equal("", PlayerPrefs.GetString("Powers"));

		// The next ball offers it no more.
		Assert.True(Match.ToRelease(game));
		Match.Keeper(game);
		Match.NextBall(game);
		game.Until(() => match.isSelectPowerUp, 3000, "the next power-up choice");
		Assert.False(match.use_Power_SpringBat);
		Assert.False(spring.activeSelf);
	}
}
