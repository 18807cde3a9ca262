/*
 * Runs the main-menu and result-screen buttons of GameManager. Each handler sets DataPrefix ("Q",
 * "T", "QC" or "H") and mode flags, then moves GameStates and Main.MyUiMenuControl to the next
 * screen. DataPrefix is put in front of PlayerPrefs keys, so quick match, tournament and challenge
 * saves use separate entries, and LoadSelectedPlayMode uses a stored prefix plus its "selected"
 * flag to reopen a mode. Coins live both in Total_Coins and in the TotalCoinsEarned pref, and the
 * handlers that change the pref copy it to HomeScreen's coin text. The sub-challenge methods turn
 * InGamecontroller star counters and objective flags into coin rewards.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Pays the star reward for the sub-challenges whose counters are named Four to Nine, plus flat
	/// objective rewards. Nothing is paid when no InGamecontroller exists.
	/// </summary>
	void Group_2_SubChallenges(){
		if(InGamecontroller.SharedInstance!=null)
		{
			// The tiers are tested in the order 1, 2, 3 and only the first match pays. For
			// example, Four=3 with Five=1 matches the first test and adds 500, not 1500. Counters
			// of 0 or above 3 add nothing.
			if(InGamecontroller.SharedInstance.SC1_Four_StarCounter==1 || InGamecontroller.SharedInstance.SC1_Five_StarCounter==1 || InGamecontroller.SharedInstance.SC1_Six_StarCounter==1 || InGamecontroller.SharedInstance.SC1_Seven_StarCounter==1 || InGamecontroller.SharedInstance.SC1_Eight_StarCounter==1 || InGamecontroller.SharedInstance.SC1_Nine_StarCounter==1)
			{
				Total_Coins+=500;
			}else if(InGamecontroller.SharedInstance.SC1_Four_StarCounter==2 || InGamecontroller.SharedInstance.SC1_Five_StarCounter==2 || InGamecontroller.SharedInstance.SC1_Six_StarCounter==2 || InGamecontroller.SharedInstance.SC1_Seven_StarCounter==2 || InGamecontroller.SharedInstance.SC1_Eight_StarCounter==2 || InGamecontroller.SharedInstance.SC1_Nine_StarCounter==2)
			{
				Total_Coins+=1000;	
			}else if(InGamecontroller.SharedInstance.SC1_Four_StarCounter==3 || InGamecontroller.SharedInstance.SC1_Five_StarCounter==3 || InGamecontroller.SharedInstance.SC1_Six_StarCounter==3 || InGamecontroller.SharedInstance.SC1_Seven_StarCounter==3 || InGamecontroller.SharedInstance.SC1_Eight_StarCounter==3 || InGamecontroller.SharedInstance.SC1_Nine_StarCounter==3)
			{
				Total_Coins+=1500;
			}

			// The objective coins are assigned, not added, and only when the flag is true;
			// otherwise they keep whatever value they had before. OnChallengeInfoButtonClick
			// zeroes them before each challenge starts.
			if(InGamecontroller.SharedInstance.primaryObj)
			{
				primaryCoins=500;
			}

			if(InGamecontroller.SharedInstance.secondaryObj1)
			{
				secondary1Coins=500;
			}

			if(InGamecontroller.SharedInstance.secondaryObj2)
			{
				secondary2Coins=500;
			}


		}


	}

	/// <summary>
	/// Same tier logic as Group_2_SubChallenges for the counters named Ten to Fifteen, with every
	/// amount doubled: 1000/2000/3000 for stars and 1000 for each objective.
	/// </summary>
	void Group_3_SubChallenges(){
		if(InGamecontroller.SharedInstance!=null)
		{
			if(InGamecontroller.SharedInstance.SC1_Ten_StarCounter==1 || InGamecontroller.SharedInstance.SC1_Eleven_StarCounter==1 || InGamecontroller.SharedInstance.SC1_Tweleve_StarCounter==1 || InGamecontroller.SharedInstance.SC1_Thirteen_StarCounter==1 || InGamecontroller.SharedInstance.SC1_Fourteen_StarCounter==1 || InGamecontroller.SharedInstance.SC1_Fifteen_StarCounter==1)
			{
				Total_Coins+=1000;
			}else if(InGamecontroller.SharedInstance.SC1_Ten_StarCounter==2 || InGamecontroller.SharedInstance.SC1_Eleven_StarCounter==2 || InGamecontroller.SharedInstance.SC1_Tweleve_StarCounter==2 || InGamecontroller.SharedInstance.SC1_Thirteen_StarCounter==2 || InGamecontroller.SharedInstance.SC1_Fourteen_StarCounter==2 || InGamecontroller.SharedInstance.SC1_Fifteen_StarCounter==2)
			{
				Total_Coins+=2000;	
			}else if(InGamecontroller.SharedInstance.SC1_Ten_StarCounter==3 || InGamecontroller.SharedInstance.SC1_Eleven_StarCounter==3 || InGamecontroller.SharedInstance.SC1_Tweleve_StarCounter==3 || InGamecontroller.SharedInstance.SC1_Thirteen_StarCounter==3 || InGamecontroller.SharedInstance.SC1_Fourteen_StarCounter==3 || InGamecontroller.SharedInstance.SC1_Fifteen_StarCounter==3)
			{
				Total_Coins+=3000;
			}

			if(InGamecontroller.SharedInstance.primaryObj)
			{
				primaryCoins=1000;
			}
			
			if(InGamecontroller.SharedInstance.secondaryObj1)
			{
				secondary1Coins=1000;
			}
			
			if(InGamecontroller.SharedInstance.secondaryObj2)
			{
				secondary2Coins=1000;
			}
			
			
		}
		
		
	}

	/// <summary>
	/// Reopens a mode only when DataPrefix still holds that mode's letter and the matching
	/// PlayerPrefs flag is 1. If the prefix and the flag don't match, no state changes at all.
	/// </summary>
	public void LoadSelectedPlayMode()
	{
		if(DataPrefix.Equals("Q")&& PlayerPrefs.GetInt("QuickMatchSelected")==1)
		{
			DataPrefix="Q";
			isInsufficientBal2 = false;
			IngameFlag = false;
			isVunglePlayedForFreeCoins = false;
			isFunMode=false;
			isPlayingTournament=false;
			// With the check at >= 0, only a negative balance falls back to the main menu.
			if(Total_Coins >= 0){
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);	
			}
		}else if(DataPrefix.Equals("T") && PlayerPrefs.GetInt("TournamentSelected")==1)
		{
			DataPrefix="T";
			isInsufficientBal2 = false;
			IngameFlag = false;
			isVunglePlayedForFreeCoins = false;
			isPlayingTournament = true;
			isFunMode=false;
			// The T-prefixed keys written here ("TMatchEnd", "TisBattingOnly" and so on) are the
			// same keys OnTournamentButtonClick sets through DataPrefix.
			PlayerPrefs.SetInt(DataPrefix+"MatchEnd",0);
			
			if(Total_Coins >= 0){
				isPlayingTournament = true;
				PlayerPrefs.SetInt(DataPrefix+"isBattingOnly", 0);
				PlayerPrefs.SetInt(DataPrefix+"isBowlingOnly", 0);
				PlayerPrefs.SetInt(DataPrefix+"isBattingBowling", 1);
				// When ShowTournamentTeamSelectScreen is 0, the tournament menu opens and the
				// pop-up flag is cleared. Otherwise the saved tournament resumes at the group
				// stage or at the match.
				if(PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
				{
					Tournament_PopUp_Flag=false;
					Main.MyUiMenuControl.SetMenuState(UIState.MState.TOURNAMENT, true);
				}else{
					// The semifinal jump runs before setTournamentParameters, so the parameters
					// are set from the state after the jump. The tournament button and the
					// tournament Next button use the same order.
					if(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
					{
						setJumpToSemiFinal_From_Menu();
					}
					setTournamentParameters();
					Tournament_PopUp_Flag=true;
					// Round indexes 0 to 2 show the group standings. Index 3 and up set the
					// TOUR_TEAMS_MATCH game state and open the match screen.
					if(SharedInstance.playerTournamentRoundIndex < 3){
						Main.MyUiMenuControl.SetMenuState(UIState.MState.GROUP_STANDING, true);
					}else{
						GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
						Main.MyUiMenuControl.SetMenuState(UIState.MState.GROUP_MATCH, true);
					}
				}
				
			}
			else
			{
				Main.MyUiMenuControl.SetMenuState(UIState.MState.MAIN_MENU, true);
			}
		}else if(DataPrefix.Equals("H") && PlayerPrefs.GetInt("isFunModeSET")==1)
		{
			DataPrefix="H";
			isVunglePlayedForFreeCoins = false;
			isPlayingTournament=false;
			isPlayingTournament = false;
			isInsufficientBal2 = false;
			IngameFlag = false;
			// Fun mode hands all further setup to setFunModeParameters and sets no game state
			// here.
			setFunModeParameters();
		}
	}

	/// <summary>
	/// The weekly tournament needs a balance of at least 5000 to reach the TERMS state. For
	/// example, 4999 goes back to the main menu. Nothing is deducted here.
	/// </summary>
	public void LoadWeeklyTournament()
	{
		isVunglePlayedForFreeCoins = false;
		IngameFlag = false;
		isFunMode=false;
		isPlayingTournament = false;
		isPlayingTournament = false;
		if(Total_Coins >= 5000){
			GameStates.SetCurrent_State_TO(GAME_STATE.TERMS);
		}
		else
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);	
		}
	}
    
    public void fetchFloatUnit(String float_id)
    {
        
    }

    /// <summary>
    /// The team canvas is turned on but both team-select panels are hidden, so only the GPGS panel
    /// shows on it.
    /// </summary>
    public void GPGSScreen()
    {
        CanvasTeam.SetActive(true);
        QM_TeamSelectPanel.SetActive(false);
        Tour_TeamSelectPanel.SetActive(false);
        GPGSPanel.SetActive(true);
    }
    private void OpenGPGSPanel()
    {
        GPGSPanel.SetActive(true);
    }
    public void LegalAgreementScreen()
    {
    }
    /// <summary>
    /// Uses the same canvas and panel setup as GPGSScreen, but shows the contest pop-up, then takes
    /// a screenshot with that pop-up already active.
    /// </summary>
    public void Facebook_Contest()
    {
        CanvasTeam.SetActive(true);
        QM_TeamSelectPanel.SetActive(false);
        Tour_TeamSelectPanel.SetActive(false);

        Popup_FacebookContest.SetActive(true);

        TakeScreenshot.instance.Screenshot();
    }
    /// <summary>
    /// Unity calls this after a scene finishes loading. Its work is limited to the MainMenu scene.
    /// </summary>
    void OnLevelWasLoaded()
    {
        if (Application.loadedLevelName == "MainMenu")
        {
            // The main menu may have stayed shown under the gacha scene, so its OnEnable did not
            // read the balance again.
            HomeScreen.instance.CurrentCoins.text = PlayerPrefs.GetInt ("TotalCoinsEarned") + "";
            // backfromgacha is a one-shot flag: it is cleared right after it forces the MAIN_MENU
            // state, so later loads of MainMenu don't repeat the reset.
            if(backfromgacha)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                backfromgacha = false;
            }
            
            

        }
      
    }
	void QM_SetDifferentTeam()
	{

	}
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key that was never saved, so callers can't tell a missing
	/// key from a stored 0.
	/// </summary>
	public int GetPrefsData(string _key)
	{
		return PlayerPrefs.GetInt (_key);
	}
	
	/// <summary>
	/// Pays the daily bonus for the stored day index, records the claim, shows the new balance,
	/// sends analytics, returns to the main menu and starts the next cooldown.
	/// </summary>
	public void OnDailyBonusClick()
	{
		// "GameFirstStart" is set to 2 when the bonus is claimed.
		PlayerPrefs.SetInt ("BonusClaimed", 1);
		PlayerPrefs.SetInt ("GameFirstStart", 2);

		// TempCurrentDate picks the entry in DailyCoins. The balance is updated before the text
		// below reads the TotalCoinsEarned pref, so the shown number includes this bonus.
		updateTotalcoinsEarned (DailyCoins [PlayerPrefs.GetInt ("TempCurrentDate")]);
		// The main menu may have stayed open under the bonus (first start), so its OnEnable does
		// not run again: the balance is shown here, as the free-coins reward does.
		HomeScreen.instance.CurrentCoins.text = PlayerPrefs.GetInt ("TotalCoinsEarned") + "";
		

		// The event carries Total_Coins and the TotalCoinsEarned pref as separate values.
		RGAnalyticsManager.SendEvent ("Daily_game_Bonus", string.Empty, string.Empty, string.Empty, string.Empty,
		                              string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
		                              string.Empty, "Source",
		                              "1",
		                              Total_Coins + string.Empty,
		                              PlayerPrefs.GetInt ("TotalCoinsEarned") + string.Empty
		                              );
		// Game state and menu state both go to the main menu, so GUIManager's cooldown check
		// (CheckTimeDuration, run only in the MAIN_MENU game state) runs again.
		GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		Main.MyUiMenuControl.SetMenuState(UIState.MState.MAIN_MENU, true);
		isBonusAvailable = true;
		// The reset happens after the payout, so index 6 is still paid on this click. Only then is
		// the stored index set to -1.
		if(PlayerPrefs.GetInt ("TempCurrentDate") == 6){
			PlayerPrefs.SetInt ("TempCurrentDate", -1);
		}
		// The cooldown ends timerValue seconds after UnbiasedTime's current time. For example,
		// 86400 puts it one day ahead. It is saved under "unbiasedTimer" so it survives a restart.
		unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(timerValue);
		WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
	}
	/// <summary>
	/// Brings the game back to a running menu state: it hides the loader if there is one, plays
	/// menu music on the main camera, resumes time if it was paused, and clears isLoading.
	/// </summary>
	public void MainMenu1()  
	{ 
		SharedInstance.SetGameLevel();
		if(IGameLoading._loadingmanager != null)
		{
			IGameLoading._loadingmanager.SetLoader(false);
		}
		if(Camera.main != null)
		{
			MySound.playSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform, true);
		}
		// Only a full pause (0) is undone. Any other time scale is left as it is.
		if(Time.timeScale == 0)
		{
			Time.timeScale = 1;
		}
		SharedInstance.isLoading = false;
		
	}
	/// <summary>
	/// Starts a quick match, or asks whether to resume a saved one.
	/// </summary>
	public void OnQuickMatchButtonClick()
	{
		DataPrefix = "Q";
		isPlayingQuickChallenges = false;
		RGAnalyticsManager.SendEvent("Main_Menu","Quick_Match",string.Empty,
		                             string.Empty,string.Empty,string.Empty,
		                             string.Empty,string.Empty,string.Empty,string.Empty,
		                             string.Empty,string.Empty,string.Empty,string.Empty,string.Empty
		                             );
		// The resume prompt appears only when both Q-prefixed save flags are 1.
		if(PlayerPrefs.GetInt(DataPrefix+"isShowGameSaveDataPopup") == 1 && PlayerPrefs.GetInt(DataPrefix+"FistSaveData") == 1)
		{
			PlayerPrefs.SetInt("QuickMatchSelected",1);
			Main.MyUiMenuControl.SetMenuState(UIState.MState.QUICK_MATCH, true);
			PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.TWO_BUTTON, "Do you want to continue with \n "
			                                  + "previous quick match played ?", "",
			                                  () => {
				// "Yes" restores the saved match and goes to the in-game score screen. It clears
				// the popup flag, so the next click starts a fresh match instead of asking again.
				GetData();
				Main.MyUiMenuControl.SetMenuState(UIState.MState.INGAME_SCORE, true);
				PlayerPrefs.SetInt(DataPrefix+"isShowGameSaveDataPopup",0);
			},
			                                  () => {
				// "No" clears the back-key tracking on gui before resetting the match data, so the
				// back-key state from the prompt is not carried into the new match.
				gui.isBackKeyPressed = false;
				gui.backKeycount = 0;
				QM_SetDifferentTeam();
				ResetMatchData();
			});
		}else{
			isInsufficientBal2 = false;
			IngameFlag = false;
			isFunMode=false;
			isVunglePlayedForFreeCoins = false;
			isPlayingTournament=false;
			isgatchGame = false;
			if(Total_Coins >= 0){
				QM_SetDifferentTeam();
				// The team index saved in PlayerPrefs is read back here, so a new quick match
				// starts with the last chosen team.
				playerTeamIndex = PlayerPrefs.GetInt("playerTeamIndex");
			}
			else
			{
				// With a negative balance, isInsufficientBal is raised only while PlateOffset is 0
				// or less. The help, info, Facebook and options buttons reset PlateOffset to 0.
				if(PlateOffset <= 0)
				{
					isInsufficientBal = true;	
				}
				isInsufficientBal1 = false;
				isInsufficientBal2 = false;
			}
		}

	}
	
	/// <summary>
	/// Starts the tournament: it offers to resume a saved one, opens the tournament menu, or goes
	/// straight to the group stage.
	/// </summary>
	public void OnTournamentButtonClick()
	{
		DataPrefix = "T";
		isPlayingQuickChallenges = false;
		isPlayingTournament = true;
		RGAnalyticsManager.SendEvent("Main_Menu","Tournament",string.Empty,
		                             string.Empty,string.Empty,string.Empty,
		                             string.Empty,string.Empty,string.Empty,string.Empty,
		                             string.Empty,string.Empty,string.Empty,string.Empty,string.Empty
		                             );
		// isBattingOnly is cleared only when the resume prompt will show. The bowling and
		// batting-bowling keys below are written on every click.
		if(PlayerPrefs.GetInt(DataPrefix+"isShowGameSaveDataPopup") == 1 && PlayerPrefs.GetInt(DataPrefix+"FistSaveData") == 1)
		{
			PlayerPrefs.SetInt(DataPrefix+"isBattingOnly", 0);
		}
	
		PlayerPrefs.SetInt (DataPrefix+"isBowlingOnly", 0);
		PlayerPrefs.SetInt (DataPrefix+"isBattingBowling", 1);

		if(PlayerPrefs.GetInt(DataPrefix+"isShowGameSaveDataPopup") == 1 && PlayerPrefs.GetInt(DataPrefix+"FistSaveData") == 1)
		{
			PlayerPrefs.SetInt("TournamentSelected",1);
			Main.MyUiMenuControl.SetMenuState(UIState.MState.TOURNAMENT, true);
			
			// "Yes" resumes the saved tournament on the score screen and "No" resets match data.
			// ContinueOrNot records which was picked.
			PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.TWO_BUTTON, "Do you want to continue with  \n "
			                                  + "previous tournament played?", "",
			                                  () => {
				GetData();
				PlayerPrefs.SetInt(DataPrefix+"isShowGameSaveDataPopup",0);
				Main.MyUiMenuControl.SetMenuState(UIState.MState.INGAME_SCORE, true);
				ContinueOrNot = true;
				
			},
			                                  () => {
				gui.isBackKeyPressed = false;
				gui.backKeycount = 0;
				QM_SetDifferentTeam();
				ResetMatchData();
				ContinueOrNot = false;
				
			});
		}
		else if(PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
		{
			Tournament_PopUp_Flag=false;
			Main.MyUiMenuControl.SetMenuState(UIState.MState.TOURNAMENT, true);
		}else{
			if(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
			{
				setJumpToSemiFinal_From_Menu();
			}
			setTournamentParameters();
			Tournament_PopUp_Flag=true;
			if(SharedInstance.playerTournamentRoundIndex < 3){
				Main.MyUiMenuControl.SetMenuState(UIState.MState.GROUP_STANDING, true);
			}else{
				Main.MyUiMenuControl.SetMenuState(UIState.MState.GROUP_MATCH, true);
			}
			
		}
		
	}	
	
	public void OnSpinWinButtonClick()
	{
	}
	
	/// <summary>
	/// The challenge list opens under the "QC" prefix. No match is set up until
	/// OnChallengeInfoButtonClick runs.
	/// </summary>
	public void OnChallengeButtonClick()
	{
		DataPrefix = "QC";
		isgatchGame = false;
		isPlayingQuickChallenges = true;
		Main.MyUiMenuControl.SetMenuState(UIState.MState.QUICK_CHALLENGE, true);
		RGAnalyticsManager.SendEvent("Main_Menu","Challenge",string.Empty,
		                             string.Empty,string.Empty,string.Empty,
		                             string.Empty,string.Empty,string.Empty,string.Empty,
		                             string.Empty,string.Empty,string.Empty,string.Empty,string.Empty
		                             );
	}
	/// <summary>
	/// The help, info, Facebook and options buttons all set optionButtonClick to 1 and PlateOffset
	/// to 0.
	/// </summary>
	public void OnHelpButtonClick()
	{
		optionButtonClick = 1;
		Main.MyUiMenuControl.SetMenuState(UIState.MState.HELP, true);
		PlateOffset = 0;
	}
	
	public void OnInfoButtonClick()
	{
		optionButtonClick = 1;
		Main.MyUiMenuControl.SetMenuState(UIState.MState.ABOUT_US, true);
		PlateOffset = 0;
	}
	
	public void OnFacebookButtonClick()
	{
		// The link opens outside the app, and the option counters are still reset after it.
		Application.OpenURL ("https://cricketcontest.example/contest/page17.php");
		
		optionButtonClick = 1;
		PlateOffset = 0;
	}
	
	public void OnStoreButtonClick()
	{
		// The store menu opens first, so it is already under the interstitial, which is shown only
		// if one is ready for the "Store" placement.
		Main.MyUiMenuControl.SetMenuState(UIState.MState.STORE, true);
		RGAnalyticsManager.SendEvent("Main_Menu","Store",string.Empty,
		                             string.Empty,string.Empty,string.Empty,
		                             string.Empty,string.Empty,string.Empty,string.Empty,
		                             string.Empty,string.Empty,string.Empty,string.Empty,string.Empty
		                             );

		if (RGAdSupportManager.IsInterstitialAvailable("Store")) 
		{
			RGPlugins.Utilities.RGPluginsLogs.Log("#### Requesting Interstitial: Store");
			RGAdSupportManager.ShowInterstitialAd("Store", null);

		}
		else
		{
			RGPlugins.Utilities.RGPluginsLogs.Log("#### NoAdAvavaliable: Store");
		}
	}


	/// <summary>
	/// While offline, only a toast is shown and no analytics event is sent.
	/// </summary>
	public void OnGPGSButtonClick()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.LogError("######## OnGPGSButtonClick NetworkReachability.NotReachable");
			UnityAndroidExtras.instance.makeToast("No Internet Connection", 1);
		}
		else
		{
			RGAnalyticsManager.SendEvent("Main_Menu", "GPGS", string.Empty,
			                             string.Empty, string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty, string.Empty, string.Empty
			                             );
			if(GPGSManager.Instance.IsGPGSLoggedIn())
			{
				Main.MyUiMenuControl.SetMenuState(UIState.MState.GPGS, true);
			}
			else
			{
				// Login gets this method as its callback, so once login reports back the same
				// checks run again and the GPGS menu opens if the player is signed in.
				GPGSManager.Instance.Login(OnGPGSButtonClick);
			}
		}
	}
	/// <summary>
	/// Shows a rewarded video and pays FreeCoins once the video ends with a reward.
	/// </summary>
	public void OnFreeCoinButtonClick()
	{
		Debug.Log("RewardedAdsReward : " + FreeCoins);
		if (RGAdSupportManager.IsVideoAvailable("Free_Coins")) 
		{
			RGPlugins.Utilities.RGPluginsLogs.Log("#### Requesting Rewarded video Free coins");
			RGAdSupportManager.ShowVideoRewardAd("Free_Coins", delegate(RGPlugins.AdMediation.AdRequestInfo callBackObj) 
			{
				// Coins are paid only when the request succeeded and the ad network allows the
				// reward. A skipped or failed video pays nothing.
				if(callBackObj.IsRequestSuccessfull && callBackObj.ShouldReleaseReward)
				{
					//for Rewarded Video
					SharedInstance.TotalCoinsEarned += FreeCoins;
					PlayerPrefs.SetInt ("TotalCoinsEarned", SharedInstance.TotalCoinsEarned);
					HomeScreen.instance.CurrentCoins.text = PlayerPrefs.GetInt ("TotalCoinsEarned") + "";

					if(InGamecontroller.SharedInstance != null)
					{
						// CurrentCoinsEarned is set to this reward alone, not added to what was
						// already there, and only while an in-game controller exists.
						InGamecontroller.CurrentCoinsEarned = FreeCoins;
					}  
					UnityAndroidExtras.instance.makeToast(FreeCoins+" COINS RECEIVED", 1);
					StorePanel.instance.UpdateStoreCoins();
					RGPlugins.Utilities.RGPluginsLogs.Log("You have successfully seen the video ad. Here is the reward.");
				}
			});

		}
		else if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			RGPlugins.Utilities.RGPluginsLogs.Log("#### Not available Rewarded video Free coins");
			UnityAndroidExtras.instance.makeToast("Please check your internet connection", 1);
		}
		else
		{
			RGPlugins.Utilities.RGPluginsLogs.Log("#### Not available Rewarded video Free coins");
			UnityAndroidExtras.instance.makeToast("Video Not Available", 1);
		}
	}
	public void OnOptionsButtonClick()
	{
		RGAnalyticsManager.SendEvent("Main_Menu","Settings",string.Empty,
		                             string.Empty,string.Empty,string.Empty,
		                             string.Empty,string.Empty,string.Empty,string.Empty,
		                             string.Empty,string.Empty,string.Empty,string.Empty,string.Empty
		                             );
		optionButtonClick = 1;
		Main.MyUiMenuControl.SetMenuState(UIState.MState.OPTIONS, true);
		PlateOffset = 0;
	}
	
	/// <summary>
	/// Sets up and launches a quick-challenge match: it picks a ground, finds the player's group
	/// and opponent, writes the QC batting settings, resets the objective coins and loads the
	/// InGame scene.
	/// </summary>
	public void OnChallengeInfoButtonClick()
	{
		Debug.LogError("Quick_Challenge_Mode");
		DataPrefix = "QC";
		// Random.Range with int arguments excludes the upper bound, so GroundIndex is 0, 1 or 2.
		GroundIndex = UnityEngine.Random.Range(0,3);
		OverIndex = 0;
		// The stored "isPlayerInGroupA" value is 0 when the bool is true and 1 when it is false.
		// playerTeamGroupIndex is the team's position within whichever group holds it.
		if(Group_A.Contains(TEAMS[TournamentplayerTeamIndex]))
		{
			isPlayerInGroupA = true;
			PlayerPrefs.SetInt("isPlayerInGroupA",0);
			playerTeamGroupIndex = Group_A.IndexOf(TEAMS[TournamentplayerTeamIndex]);
		}
		else
		{
			isPlayerInGroupA = false;
			PlayerPrefs.SetInt("isPlayerInGroupA",1);
			playerTeamGroupIndex = Group_B.IndexOf(TEAMS[TournamentplayerTeamIndex]);
		}
		// The challenge reuses the tournament team index for the player and takes its opponent
		// from the tournament opponent lookup.
		TournamentOppenentTeamIndex = GetTournamentOpponentTeam((string)TEAMS[TournamentplayerTeamIndex]);
		
		playerTeamIndex = TournamentplayerTeamIndex;
		opponentTeamIndex = TournamentOppenentTeamIndex;
		PlayerTeam = GetTeamInfo(playerTeamIndex);
		OpponentTeam = GetTeamInfo(opponentTeamIndex);
		
		
		
		isFunMode=false;
		isPlayingTournament=false;
		isPlayingQuickChallenges = true;
		

		// Challenge matches are set as batting-only with the player batting, stored under QC keys.
		PlayerPrefs.SetInt ("QCisBattingOnly", 1);
		PlayerPrefs.SetInt ("QCisBowlingOnly", 0);
		PlayerPrefs.SetInt ("QCisBattingBowling", 0);
		PlayerPrefs.SetInt ("QCisPlayerBatting", 1);
		PlayerPrefs.SetInt(DataPrefix+"GroundIndex", GroundIndex);
		// OverIndex is 0, so the overs to play and OverLimit both come from the first entry of
		// their tables.
		PlayerPrefs.SetInt(DataPrefix+"TotalOversToPlay", overs[OverIndex]);
		OverLimit=OversLimit[OverIndex];

		// The objective coins are zeroed because the sub-challenge methods only assign them when
		// an objective is met; otherwise values from an earlier challenge would still be paid.
		primaryCoins = 0;
		secondary1Coins = 0;
		secondary2Coins = 0;
		IngameFlag = false;

		PlayerPrefs.SetInt ("QC"+"Total_PowerUp",QC_Total_PowerUp);//dont remove this

		QC_Total_PowerUp= PlayerPrefs.GetInt("QC"+"Total_PowerUp");
		
		// The INGAME state is set before the home screen is hidden and the scene load starts.
		GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);


		objHomeScreen.SetActive(false);
		
		LoadLevel ("InGame");

	}
	
	/// <summary>
	/// After a challenge win, reopens the same challenge mode, advances its selected sub-challenge
	/// and reloads MainMenu.
	/// </summary>
	public void OnChallengeResultNextMatchButtonClick()
	{
		isCoinsAdded = false;
		CallWinOnce = false;
		showWinScreen=false;
		// The state is set to NONE, not MAIN_MENU, so the menu does not take its main-menu path
		// after the reload.
		GameStates.SetCurrent_State_TO(GAME_STATE.NONE);
		// CurrentChallengeNo is cast to eChallengeMode. A value matching no case skips the
		// analytics and the advance, but the reset and reload below still run.
		switch((UIChallengeData.eChallengeMode)SharedInstance.CurrentChallengeNo)
		{
		case UIChallengeData.eChallengeMode.BEGINNER: 
			Main.MyUiMenuControl.PanelStateObj.Find(delegate (UIState.ObjectRef x) { return x.m_state== UIState.MState.QUICK_CHALLENGE; }).m_object.GetComponent<QuickChallenges>().OnClickChallengeModes(UIChallengeData.eChallengeMode.BEGINNER);
			RGAnalyticsManager.SendEvent("Challenge", "Beginner", SwipeScrollableObjects2.currentSelectedOption + string.Empty, "win", 
			                             "Next Match", string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty,
			                             "Source",
			                             "1",
			                             challengerewardcoins + string.Empty,
			                             PlayerPrefs.GetInt("TotalCoinsEarned") + string.Empty,
			                             string.Empty
			                             );
			// The selection only advances while it is below 5, so it stops at 5. For example, 4
			// becomes 5, and 5 stays 5.
			if(SwipeScrollableObjects2.currentSelectedOption < 5)
			{
				SwipeScrollableObjects2.currentSelectedOption++;
			}
			// Each isShowSubChallengesScreen_ flag is set for the scene being loaded, which
			// reopens the sub-challenge screen of that mode.
			isShowSubChallengesScreen_1 = true;
			break;
		case UIChallengeData.eChallengeMode.PROFESSIONAL:
			RGAnalyticsManager.SendEvent("Challenge", "Professional", SwipeScrollableObjects3.currentSelectedOption + string.Empty, "win", 
				"Next Match", string.Empty, string.Empty,
				string.Empty, string.Empty, string.Empty,
				"Sorce", 
				"1", 
				challengerewardcoins + string.Empty, 
				PlayerPrefs.GetInt("TotalCoinsEarned") + string.Empty, 
				string.Empty
				);
	
			Main.MyUiMenuControl.PanelStateObj.Find(delegate (UIState.ObjectRef x) { return x.m_state== UIState.MState.QUICK_CHALLENGE; }).m_object.GetComponent<QuickChallenges>().OnClickChallengeModes(UIChallengeData.eChallengeMode.PROFESSIONAL);
			// GameObject.Find looks only through active objects, and the first child of the named
			// container is turned on. The beginner case has no such step.
			GameObject.Find("SubChallanges2").transform.GetChild(0).gameObject.SetActive(true);
			if(SwipeScrollableObjects3.currentSelectedOption < 5)
			{
				SwipeScrollableObjects3.currentSelectedOption++;
			}
			isShowSubChallengesScreen_2 = true;
			break;
		case UIChallengeData.eChallengeMode.WORLDCLASS:

			RGAnalyticsManager.SendEvent("Challenge", "World Class", SwipeScrollableObjects4.currentSelectedOption
			                             + string.Empty, "win", 
			                             "Next Match", string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty,
			                             "Sorce", 
			                             "1", 
			                             challengerewardcoins + string.Empty, 
			                             PlayerPrefs.GetInt("TotalCoinsEarned") + string.Empty, 
			                             string.Empty
			                             );
			Main.MyUiMenuControl.PanelStateObj.Find(delegate (UIState.ObjectRef x) { return x.m_state== UIState.MState.QUICK_CHALLENGE; }).m_object.GetComponent<QuickChallenges>().OnClickChallengeModes(UIChallengeData.eChallengeMode.WORLDCLASS);
			GameObject.Find("SubChallanges3").transform.GetChild(0).gameObject.SetActive(true);
			if(SwipeScrollableObjects4.currentSelectedOption < 5)
			{
				SwipeScrollableObjects4.currentSelectedOption++;
			}
			isShowSubChallengesScreen_3 = true;
			break;
		case UIChallengeData.eChallengeMode.LEGENDARY:
			RGAnalyticsManager.SendEvent("Challenge", "Legendary", SwipeScrollableObjects5.currentSelectedOption + string.Empty, "win", 
			                             "Next Match", string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty,
			                             "Source",
			                             "1",
			                             challengerewardcoins + string.Empty,
			                             PlayerPrefs.GetInt("TotalCoinsEarned") + string.Empty, string.Empty
			                             );
			Main.MyUiMenuControl.PanelStateObj.Find(delegate (UIState.ObjectRef x) { return x.m_state== UIState.MState.QUICK_CHALLENGE; }).m_object.GetComponent<QuickChallenges>().OnClickChallengeModes(UIChallengeData.eChallengeMode.LEGENDARY);
			GameObject.Find("SubChallanges4").transform.GetChild(0).gameObject.SetActive(true);
			if(SwipeScrollableObjects5.currentSelectedOption < 5)
			{
				SwipeScrollableObjects5.currentSelectedOption++;
			}
			isShowSubChallengesScreen_4 = true;
			break;
		}
		isQuickChallengeWin = false;
		resetInGameVariables();
		// The statement after the load call still runs in this method, so showStamp is also
		// cleared.
		Application.LoadLevel ("MainMenu");
		showStamp = false;
	}

	/// <summary>
	/// Handles leaving a challenge result for the main menu: it sends a "lose" event, resets
	/// in-game data and reloads MainMenu. The selected sub-challenge does not advance.
	/// </summary>
	public void OnChallengeResultMainMenuButtonClick()
	{
		isCoinsAdded = false;
		CallWinOnce = false;
		showWinScreen=false;
		switch((UIChallengeData.eChallengeMode)SharedInstance.CurrentChallengeNo)
		{
		case UIChallengeData.eChallengeMode.BEGINNER: 
			// In these events the second field is the numeric challenge mode, not a name as in the
			// win events.
			RGAnalyticsManager.SendEvent("Challenge", SharedInstance.CurrentChallengeNo + string.Empty, SwipeScrollableObjects2.currentSelectedOption + string.Empty, "lose", 
			                             "MainMenu", string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty,
			                             string.Empty, string.Empty
			                             );
			break;
		case UIChallengeData.eChallengeMode.PROFESSIONAL:
			RGAnalyticsManager.SendEvent("Challenge", SharedInstance.CurrentChallengeNo + string.Empty, SwipeScrollableObjects3.currentSelectedOption + string.Empty, "lose", 
			                             "MainMenu", string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty,
			                             string.Empty, string.Empty
			                             );
			break;
		case UIChallengeData.eChallengeMode.WORLDCLASS:
			RGAnalyticsManager.SendEvent("Challenge", SharedInstance.CurrentChallengeNo + string.Empty, SwipeScrollableObjects4.currentSelectedOption + string.Empty, "lose", 
			                             "MainMenu", string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty,
			                             string.Empty, string.Empty
			                             );
			break;
		case UIChallengeData.eChallengeMode.LEGENDARY:
			RGAnalyticsManager.SendEvent("Challenge", SharedInstance.CurrentChallengeNo + string.Empty, SwipeScrollableObjects5.currentSelectedOption + string.Empty, "lose", 
			                             "MainMenu", string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty,
			                             string.Empty, string.Empty, string.Empty,
			                             string.Empty, string.Empty
			                             );
			break;
		}
		isQuickChallengeWin = false;
		resetInGameVariables();
		
		// Both the game state and the menu state are set to the main menu before the scene reload.
		GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		Main.MyUiMenuControl.SetMenuState(UIState.MState.MAIN_MENU, true);
		Application.LoadLevel ("MainMenu");
	}
	
	/// <summary>
	/// Resets the tournament before raising its flags, so the reset cannot clear
	/// isPlayingTournament or SwitchFromSelectTeamToGroupStanding.
	/// </summary>
	public void OnTournamentNextButtonClick()
	{
		resetTournament();
		isPlayingTournament=true;
		SwitchFromSelectTeamToGroupStanding = true;
		// With the semifinal jump unlocked, play goes straight to the match screen. Otherwise the
		// group standings show first.
		if(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
		{
			setJumpToSemiFinal_From_Menu();
			setTournamentParameters();
			Main.MyUiMenuControl.SetMenuState(UIState.MState.GROUP_MATCH, true);
			
		}
		else
		{
			setTournamentParameters();
			Main.MyUiMenuControl.SetMenuState(UIState.MState.GROUP_STANDING, true);
		}
	}
	
	/// <summary>
	/// Tournament_PopUp_Flag is true only after a handler went straight to the group stage. When
	/// the tournament menu is shown instead, it is false and no pop-up appears.
	/// </summary>
	public void GroupStanding()
	{
		if(Tournament_PopUp_Flag)
		{
			Tournament_PopUp();
		}
	}
	
}//class
