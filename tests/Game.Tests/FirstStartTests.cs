// Job 9: first start, legal agreement, daily bonus, main menu coins, settings and options.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FirstStartTests
{
	static UIState Menu { get { return Main.MyUiMenuControl; } }

	/// <summary>
	/// Returns the panel component that the menu controller holds for the given menu state.
	/// </summary>
	static T Panel<T>(UIState.MState state) { return Menu.GetPanelObject<T>(state); }

	/// <summary>
	/// Finds the child by name and calls its button's onClick directly, with no pointer events; a
	/// missing child or button throws a NullReferenceException.
	/// </summary>
	static void Press(GameObject under, string name)
	{
		under.transform.Find(name).GetComponent<Button>().onClick.Invoke();
	}

	static void Reach(GameRun game, GAME_STATE state, UIState.MState menu)
	{
		// Waits up to 3000 frames until the game state and the menu state both match; the null
		// check covers the frames before boot creates the menu controller.
		game.Until(() => GameStates.currentState == state && Menu != null && Menu.CurrentMenuState == menu, 3000, state + " / " + menu);
	}

	/// The player gives an age on the age gate and accepts the agreement.
	static void Accept(GameRun game)
	{
		Reach(game, GAME_STATE.LEGAL_AGREEMENT, UIState.MState.LEGAL_AGREEMENT);
		// Sets the age on the age gate's manager before Accept is pressed, so the gate already has
		// an age when the press is handled.
		AgeGate.AgeGateManager.Age = 25;
		Press(Panel<LegalAgreement>(UIState.MState.LEGAL_AGREEMENT).LegalAgreement_Content, "Accept");
	}

	/// Waits for the daily bonus, presses today's claim button and returns the heading shown.
	static string Claim(GameRun game)
	{
		Reach(game, GAME_STATE.DAILY_BONUS, UIState.MState.DAILY_BONUS);
		DailyBonus bonus = Panel<DailyBonus>(UIState.MState.DAILY_BONUS);
		// Reads the heading before the claim, because the claim moves the game on to the main
		// menu.
		string heading = bonus.m_HeadingReward.text;
		// Presses the first reward panel whose status is CLAIM; if no panel has that status, Find
		// returns null and the call throws.
		bonus.m_RewardPanels.Find(r => r.ActivateStatus == RewardHandler.eActivateStatus.CLAIM).m_ClaimButton.GetComponent<Button>().onClick.Invoke();
		Reach(game, GAME_STATE.MAIN_MENU, UIState.MState.MAIN_MENU);
		return heading;
	}

	/// The cooldown's end as if it lay secondsAgo in the past (the clock has moved on that far).
	static void CooldownEnded(double secondsAgo)
	{
		// Stores the cooldown's end in the timer pref as a DateTime binary value; with secondsAgo
		// 60 it lies one minute before the current time.
		PlayerPrefs.SetString("unbiasedTimer", UnbiasedTime.Instance.Now().AddSeconds(-secondsAgo).ToBinary().ToString());
	}

	/// <summary>
	/// Reads the coin total from PlayerPrefs rather than from GameManager.
	/// </summary>
	static int Coins { get { return PlayerPrefs.GetInt("TotalCoinsEarned"); } }

	[Fact]
	public void FreshStart_AcceptAndClaim_MainMenuShows1750()
	{
		using var game = new GameRun();
		Reach(game, GAME_STATE.LEGAL_AGREEMENT, UIState.MState.LEGAL_AGREEMENT);
		Assert.True(HomeScreen.instance.AgeGate.activeSelf);
		// A fresh install holds 1500 coins; the first day's 250 brings the total to 1750.
		Assert.Equal(1500, Coins);

		Accept(game);
		Assert.Equal(1, PlayerPrefs.GetInt("EULA"));
		// The heading text ends with a space.
		Assert.Equal("250 COINS ", Claim(game));
		Assert.Equal(1750, Coins);
		Assert.Equal("1750", HomeScreen.instance.CurrentCoins.text);
	}

	[Fact]
	public void LegalAgreement_TextsOkAndBackKey()
	{
		using var game = new GameRun();
		Reach(game, GAME_STATE.LEGAL_AGREEMENT, UIState.MState.LEGAL_AGREEMENT);
		LegalAgreement legal = Panel<LegalAgreement>(UIState.MState.LEGAL_AGREEMENT);

		Press(legal.LegalAgreement_Content, "Privacy");
		Assert.True(legal.LegalAgreement_Des.activeSelf);
		Assert.False(legal.LegalAgreement_Content.activeSelf);
		Assert.True(legal.m_PrivacyText.activeSelf);
		Assert.False(legal.m_EulaText.activeSelf || legal.m_TermsText.activeSelf);
		Assert.StartsWith("Ralletec Mobile Games (We / Us / Our) is committed", legal.description.text);

		// Moves the scrollbar part way so the test can check that Ok puts it back at 1.
		legal.bar.value = 0.4f;
		Press(legal.LegalAgreement_Des, "Ok");
		Assert.Equal(1f, legal.bar.value);
		Assert.True(legal.LegalAgreement_Content.activeSelf);
		Assert.False(legal.LegalAgreement_Des.activeSelf);

		Press(legal.LegalAgreement_Content, "Eula");
		Assert.StartsWith("This End User License Agreement", legal.description.text);
		Press(legal.LegalAgreement_Des, "Ok");

		// Escape on the agreement leaves its panel and menu state in place and stores no
		// acceptance; three frames give the key press time to be handled.
		Input.PressKey(KeyCode.Escape);
		game.Frames(3);
		Assert.True(legal.gameObject.activeSelf);
		Assert.Equal(UIState.MState.LEGAL_AGREEMENT, Menu.CurrentMenuState);
		Assert.Equal(0, PlayerPrefs.GetInt("EULA"));
	}

	[Fact]
	public void DailyBonus_NextDayOnlyAfterTheCooldown()
	{
		using var game = new GameRun();
		Accept(game);
		Claim(game);

		// Inside the cooldown a later start stays on the main menu: no bonus, nothing paid.
		game.Start();
		Reach(game, GAME_STATE.MAIN_MENU, UIState.MState.MAIN_MENU);
		game.Frames(30);
		Assert.Equal(UIState.MState.MAIN_MENU, Menu.CurrentMenuState);
		Assert.Equal(1750, Coins);

		// The cooldown ran out a minute ago: the next start offers the second day.
		CooldownEnded(60);
		game.Start();
		Assert.Equal("500 COINS ", Claim(game));
		Assert.Equal(2250, Coins);

		// A whole day missed after the cooldown: the streak starts again at the first day.
		CooldownEnded(GameManager.SharedInstance.timerValue + 60);
		game.Start();
		Assert.Equal("250 COINS ", Claim(game));
		Assert.Equal(2500, Coins);
	}

	[Fact]
	public void DailyBonus_SeventhDayWrapsToFirst()
	{
		using var game = new GameRun();
		Accept(game);
		// Takes the payout for each day from GameManager; the running total starts at the fresh
		// install's 1500.
		int[] pay = GameManager.SharedInstance.DailyCoins;
		int total = 1500;
		for (int day = 0; day < 7; day++)
		{
			if (day > 0)
			{
				// The app comes back from the background after the cooldown has run out.
				Engine.Pause(true);
				CooldownEnded(60);
				Engine.Pause(false);
			}
			Assert.Equal(pay[day] + " COINS ", Claim(game));
			total += pay[day];
			Assert.Equal(total, Coins);
		}

		Engine.Pause(true);
		CooldownEnded(60);
		Engine.Pause(false);
		// After the seventh claim, the next bonus screen shows day one again.
		Reach(game, GAME_STATE.DAILY_BONUS, UIState.MState.DAILY_BONUS);
		DailyBonus bonus = Panel<DailyBonus>(UIState.MState.DAILY_BONUS);
		Assert.Equal("250 COINS ", bonus.m_HeadingReward.text);
		RewardHandler first = bonus.m_RewardPanels[0];
		Assert.Equal(RewardHandler.eActivateStatus.CLAIM, first.ActivateStatus);
		Assert.False(first.m_ClaimedImage.activeSelf);
		// Days two to seven must each be waiting to be claimed, show no claimed mark and carry
		// their day label, from "DAY 2" to "DAY 7".
		for (int i = 1; i < 7; i++)
		{
			Assert.Equal(RewardHandler.eActivateStatus.TOBECLAIM, bonus.m_RewardPanels[i].ActivateStatus);
			Assert.False(bonus.m_RewardPanels[i].m_ClaimedImage.activeSelf);
			Assert.Equal("DAY " + (i + 1), bonus.m_RewardPanels[i].m_Daytext.text);
		}
		Assert.Equal("250 COINS ", Claim(game));
		Assert.Equal(total + 250, Coins);
	}

	[Fact]
	public void SettingsAndOptionTabs_StoredAndReadBackAfterRestart()
	{
		using var game = new GameRun();
		Accept(game);
		Claim(game);
		Press(HomeScreen.instance.gameObject, "Options");
		Options options = Panel<Options>(UIState.MState.OPTIONS);
		Assert.True(options.m_SettingsPanel.activeSelf);

		Transform tabs = options.transform.Find("Tabs");
		// Turning a tab's toggle on shows its panel and hides the one shown before.
		tabs.Find("Help").GetComponent<Toggle>().isOn = true;
		Assert.True(options.m_HelpPanel.activeSelf);
		Assert.False(options.m_SettingsPanel.activeSelf);
		tabs.Find("AboutUs").GetComponent<Toggle>().isOn = true;
		Assert.True(options.m_AboutUsPanel.activeSelf);
		Assert.False(options.m_HelpPanel.activeSelf);
		tabs.Find("Credits").GetComponent<Toggle>().isOn = true;
		Assert.True(options.m_CreditsPanel.activeSelf);
		tabs.Find("Settings").GetComponent<Toggle>().isOn = true;
		Assert.True(options.m_SettingsPanel.activeSelf);
		Assert.False(options.m_CreditsPanel.activeSelf);

		SettingsPanel settings = options.m_SettingsPanel.GetComponent<SettingsPanel>();
		Assert.Equal(1f, settings.m_MusicSlider.value);
		// Music starts on with its slider at 1, so after three presses it ends off.
		Press(settings.gameObject, "Music");   // off
		Press(settings.gameObject, "Music");   // on: the menu music starts
		AudioSource music = Camera.main.transform.Find("MAIN_MENU").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Press(settings.gameObject, "Music");   // off again: it stops
		Assert.False(music.isPlaying);
		// The three prefs are checked before the restart; afterwards the sliders must show music,
		// SFX and swipe at 0 and tap at 1.
		Assert.Equal(1, PlayerPrefs.GetInt("soundON"));
		Press(settings.gameObject, "SFX");
		Assert.Equal(1, PlayerPrefs.GetInt("SFXON"));
		Press(settings.gameObject, "Swipe");
		Assert.Equal(1, PlayerPrefs.GetInt("controlCount"));

		// Restarts the game so the settings must be read back from the stored prefs.
		game.Start();
		Reach(game, GAME_STATE.MAIN_MENU, UIState.MState.MAIN_MENU);
		Assert.Equal(1, GameManager.SharedInstance.controlCount);
		Press(HomeScreen.instance.gameObject, "Options");
		settings = Panel<Options>(UIState.MState.OPTIONS).m_SettingsPanel.GetComponent<SettingsPanel>();
		Assert.Equal(0f, settings.m_MusicSlider.value);
		Assert.Equal(0f, settings.m_SFXSlider.value);
		Assert.Equal(0f, settings.m_SwipeSlider.value);
		Assert.Equal(1f, settings.m_TapSlider.value);
	}
}
