/*
 * Draws the end-of-match result screen through the `gui` wrapper: it picks win, loss or tie
 * artwork, coin, run and multiplier labels, a victory-margin line and a share message from the
 * shared match flags. Pressing OK resets the per-match prefs and calls skipButton, which moves
 * tournament round and win counts kept in PlayerPrefs forward. skipButton then switches game
 * state, loads MainMenu, or raises store_popup_insufficient_coins or TournamentLoseFlag. Later
 * calls of Aftergamedecision read those flags back to show popups. Helpers here also work out win
 * coins from run rate and difficulty, send match analytics, update group points, parse team
 * rosters and set up the next tournament match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using RGPlugins;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Each call draws the screen once and reads its buttons once, so the popups and the coin
	/// count-up depend on it being called again and again.
	/// </summary>
	void Aftergamedecision(){
		// Every outcome branch below (win, loss, draw) overwrites these, so the zeros never reach
		// the OK button.
		float left = 00.0f, top = 0.00f;
		stopAllCoroutine = true;
		StopAllCoroutines ();
		// A draw is excluded here even if isPlayerTeamWin is set, because the draw branch further
		// down draws its own screen.
		if (isPlayerTeamWin && isMatchDraw != true) {//win
			// The lookup by name runs only while the field is null, so after the first hit later
			// calls reuse the cached object.
			if (TieTexture_Camera == null) {
				TieTexture_Camera = GameObject.Find ("TieTexture_Camera");
			}
			gui.DrawTexture (50, 0f, 960f, 640f, IMAGE_TYPE.TEX_WEEKLY_TOUR_BG);

			gui.DrawTexture(279f,170f, 405, 62, IMAGE_TYPE.TEX_WIN);
			gui.DrawTexture(0f, 504f, 960, 124, IMAGE_TYPE.TEX_YOUWIN_COINS);
			// count rises on every call and the label is capped at Total_Coins; for example count
			// 950 with Total_Coins 900 shows 900.
			count += getCoinCounter (Total_Coins);
			gui.Label (700f, -2, 250, 50, ((count < Total_Coins)?count:Total_Coins).ToString(), 20, Color.white, TextAnchor.MiddleCenter);

			// Both modes show twice the bet value. In tournaments the reward line adds runs ×
			// BatPowerMultiplier; for example 40 runs, multiplier 2 and bet 50 gives 40×2 + 50×2 =
			// 180.
			if (isPlayingTournament) {
				gui.Label (266f, 575f, 500, 30, (PlayerPrefs.GetInt (DataPrefix + "BetValue") * 2).ToString (), 19, Color.white);
				if (isPlayerBatting) {
					gui.Label (269f, 602f, 500, 30, ((CurrentMatchRuns * BatPowerMultiplier) + (PlayerPrefs.GetInt (DataPrefix + "BetValue") * 2)).ToString (), 19, Color.white);
					gui.Label (156f, 545f, 500, 30, CurrentMatchRuns.ToString (), 19, Color.white);
					// With the CoinsAdded pref at 1 the multiplier is recomputed before the
					// multiplier and product labels are drawn. Otherwise the stored value is
					// shown; both paths draw the same labels.
					if (PlayerPrefs.GetInt (DataPrefix + "CoinsAdded") == 1) {
					CalculateBatPowerMultiplier();
					gui.Label(82, 545, 500, 30, BatPowerMultiplier.ToString(), 19, Color.white);
					gui.Label(280, 546, 500, 30, (CurrentMatchRuns * BatPowerMultiplier).ToString(), 19, Color.white);
					}else{
						gui.Label(82, 545, 500, 30, BatPowerMultiplier.ToString(), 19, Color.white);
						gui.Label(280, 546, 500, 30, (CurrentMatchRuns * BatPowerMultiplier).ToString(), 19, Color.white);
					}
				} else {
					// When bowling, the run figure is the margin TargetRuns − CurrentMatchRuns;
					// for example target 150 and opponent 120 gives 30 runs, times the multiplier,
					// plus twice the bet.
					gui.Label(269f, 602f, 500, 30, (((TargetRuns - CurrentMatchRuns ) * BatPowerMultiplier)  + (PlayerPrefs.GetInt (DataPrefix + "BetValue") * 2)).ToString (), 19, Color.white);
					gui.Label (156f,545f, 500, 30, (TargetRuns - CurrentMatchRuns).ToString (), 19, Color.white);
					if (PlayerPrefs.GetInt (DataPrefix + "CoinsAdded") == 1) {
						CalculateBatPowerMultiplier();
						gui.Label(82, 545, 500, 30, BatPowerMultiplier.ToString(), 19, Color.white);
						gui.Label(280, 546, 500, 30, ((TargetRuns - CurrentMatchRuns) * BatPowerMultiplier).ToString(), 19, Color.white);
					}else{
						gui.Label(82, 545, 500, 30, BatPowerMultiplier.ToString(), 19, Color.white);
						gui.Label(280, 546, 500, 30, ((TargetRuns - CurrentMatchRuns) * BatPowerMultiplier).ToString(), 19, Color.white);
					}
				}

			} else {

				// Quick matches show the same figures as tournaments, drawn in a different order.
				gui.Label (266f, 575f, 500, 30, (PlayerPrefs.GetInt (DataPrefix + "BetValue") * 2).ToString (), 19, Color.white);
				if (isPlayerBatting) {
					if (PlayerPrefs.GetInt (DataPrefix + "CoinsAdded") == 1) {
					CalculateBatPowerMultiplier();
					gui.Label(82, 545, 500, 30, BatPowerMultiplier.ToString(), 19, Color.white);
					gui.Label(280, 546, 500, 30, (CurrentMatchRuns * BatPowerMultiplier).ToString(), 19, Color.white);
					}else{
						gui.Label(82, 545, 500, 30, BatPowerMultiplier.ToString(), 19, Color.white);
						gui.Label(280, 546, 500, 30, (CurrentMatchRuns * BatPowerMultiplier).ToString(), 19, Color.white);
					}
					gui.Label (156f,545f, 500, 30, CurrentMatchRuns.ToString (), 19, Color.white);
					gui.Label(269f, 602f, 500, 30, ((CurrentMatchRuns * BatPowerMultiplier)  + (PlayerPrefs.GetInt (DataPrefix + "BetValue") * 2)).ToString (), 19, Color.white);
				}
				else {

					gui.Label(269f, 602f, 500, 30, (((TargetRuns - CurrentMatchRuns ) * BatPowerMultiplier)  + (PlayerPrefs.GetInt (DataPrefix + "BetValue") * 2)).ToString (), 19, Color.white);
					gui.Label (156f,545f, 500, 30, (TargetRuns - CurrentMatchRuns).ToString (), 19, Color.white);
					if (PlayerPrefs.GetInt (DataPrefix + "CoinsAdded") == 1) {
					CalculateBatPowerMultiplier();
					gui.Label(82, 545, 500, 30, BatPowerMultiplier.ToString(), 19, Color.white);
					gui.Label(280, 546, 500, 30, ((TargetRuns - CurrentMatchRuns) * BatPowerMultiplier).ToString(), 19, Color.white);
					}else{
						gui.Label(82, 545, 500, 30, BatPowerMultiplier.ToString(), 19, Color.white);
						gui.Label(280, 546, 500, 30, ((TargetRuns - CurrentMatchRuns) * BatPowerMultiplier).ToString(), 19, Color.white);
					}
				}
			}

			//share Button
			if (gui.Button (752, 536, 100, 100, IMAGE_TYPE.BTN_FB_NORMAL, IMAGE_TYPE.BTN_FB_ACTIVE, false, null, "")) {
			}

			// OK button position for the win screen.
			left = 574;
			top = 520;

			// The share button appears only when the isLoginAsFacebookUser pref is 1. A press sets
			// only isallowFbshare; the confirmation at the end also needs isFBShare to be true.
			if (PlayerPrefs.GetInt ("isLoginAsFacebookUser") == 1) {
				gui.Label (870f, 514, 200f, 200f, "SHARE", 18, Color.white);
				if (gui.Button (856f, 547, 75, 71, IMAGE_TYPE.BTN_FB_DECISION_NORMAL, IMAGE_TYPE.BTN_FB_DECISION_ACTIVE, false, null, "")) {
					if(isFBShare == false && isallowFbshare == false){
						isFBShare = false;
						isallowFbshare = true;
					}
				}
			}
		}
		else if(isPlayerTeamWin == false && isMatchDraw != true){//loose
			gui.DrawTexture (506, 2, 471, 37, IMAGE_TYPE.TEX_STRIP_MAINMENU_POWERUP);
			gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_LOSE);
			left = 418.0f;
			top = 540;

			count += getCoinCounter (Total_Coins);
			gui.Label (700f, -2, 250, 50, ((count<Total_Coins)?count:Total_Coins).ToString(), 20, Color.white, TextAnchor.MiddleCenter);
			gui.Label(562f, 9, 250, 50, SharedInstance.Total_Runs.ToString(), 20, Color.white);
			gui.Label(704f, 9, 200, 50, SharedInstance.Total_PowerUp.ToString(), 20, Color.white);
			gui.Label(935f, 9, 250, 50, Total_level.ToString(), 20, Color.white);

		}

		// Drawn over whatever was drawn above; a draw gets its own background and a lower OK
		// button.
		if (isMatchDraw == true)
		{
			gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
			gui.DrawTexture(0f, 0f, 960f, 90f, IMAGE_TYPE.TEX_EFFECT_COMMON_BG);
			gui.DrawTexture(180f, 0f, 580, 90, IMAGE_TYPE.TEX_MATCH_TIE);

			left = 408f;
			top = 450;
		}

		// Quick-match margin text. A win while batting (chasing) is by wickets, for example 3 down
		// gives "BY 7 WICKETS"; a win while bowling is by TargetRuns − CurrentMatchRuns runs. A
		// loss mirrors this at a higher y.
		if (isMatchDraw == false && isPlayingTournament == false) {
			if (isPlayerTeamWin) {
				if (isPlayerBatting) {
					gui.Label(390f, 252, 300, 75, " BY " + (10 - WicketCount).ToString() + " WICKETS", 28, Color.white, TextAnchor.MiddleLeft);
				}

				else {
					
					gui.Label(407f, 252, 300, 75, " BY " + (TargetRuns - CurrentMatchRuns).ToString() + " RUNS", 28, Color.white, TextAnchor.MiddleLeft);

				}
				
			}
			else if (!isPlayerBatting) {
				gui.Label(390f, 108, 300, 75, " BY " + (10 - WicketCount).ToString() + " WICKETS", 28, Color.white, TextAnchor.MiddleLeft);

			}
			else {
				gui.Label(407f, 108, 300, 75, " BY " + (TargetRuns - CurrentMatchRuns).ToString() + " RUNS", 28, Color.white, TextAnchor.MiddleLeft);
			}
		}
		else if (isPlayingTournament  && playerTournamentRoundIndex < 4&& isMatchDraw == false) {

			if (isPlayerTeamWin) {
				
				if (isPlayerBatting) {
					gui.Label(412f, 252, 300, 75, " BY " + (10 - WicketCount).ToString() + " WICKETS", 28, Color.white, TextAnchor.MiddleLeft);
				}
				
				else {
					
					gui.Label(407f, 252, 300, 75, " BY " + (TargetRuns - CurrentMatchRuns).ToString() + " RUNS", 28, Color.white, TextAnchor.MiddleLeft);

				}
				
			}
			else if (!isPlayerBatting) {
					gui.Label(412f, 108, 300, 75, " BY " + (10 - WicketCount).ToString() + " WICKETS", 20, Color.white, TextAnchor.MiddleLeft);

			}
			else {
				gui.Label(407f, 108, 300, 75, " BY " + (TargetRuns - CurrentMatchRuns).ToString() + " RUNS", 28, Color.white, TextAnchor.MiddleLeft);

			}

		}
		// The share message is rebuilt on every call with the same margin rules. Tournaments take
		// team names from the Tournament* indexes instead of the quick-match indexes.
		if (isMatchDraw == false && isPlayingTournament == false) {
			if (isPlayerTeamWin) {
				
				if (isPlayerBatting) {
					faceBookPostMsg = "I am playing  and  I won by playing " + Teams_lowerCase[playerTeamIndex] + " team and defeated " + Teams_lowerCase[opponentTeamIndex] + " by " + (10 - WicketCount).ToString() + " wickets.";
				}
				
				else {
					faceBookPostMsg = "I am playing  and I won by playing " + Teams_lowerCase[playerTeamIndex] + " team and defeated " + Teams_lowerCase[opponentTeamIndex] + " by " + (TargetRuns - CurrentMatchRuns).ToString() + " runs.";
				}
				
			}
			else if (!isPlayerBatting) {
				faceBookPostMsg = "I am playing  and I lost by playing " + Teams_lowerCase[playerTeamIndex] + " team and  " +Teams_lowerCase[opponentTeamIndex] + " Won by " + (10 - WicketCount).ToString() + " wickets.";
				
			}
			else {
				faceBookPostMsg = "I am playing  and I lost by playing " + Teams_lowerCase[playerTeamIndex] + " team and  " + Teams_lowerCase[opponentTeamIndex] + " Won by " + (TargetRuns - CurrentMatchRuns).ToString() + " runs.";
			}
		}
		else if(isPlayingTournament == true && isMatchDraw == false) {

			if (isPlayerTeamWin) {
				
				if (isPlayerBatting) {
					faceBookPostMsg = "I am playing  and I won by playing " + Teams_lowerCase[TournamentplayerTeamIndex] + " team and defeated " + Teams_lowerCase[TournamentOppenentTeamIndex] + " by " + (10 - WicketCount).ToString() + " wickets.";
				}
				
				else {
					faceBookPostMsg = "I am playing  and I won by playing " + Teams_lowerCase[TournamentplayerTeamIndex] + " team and defeated " + Teams_lowerCase[TournamentOppenentTeamIndex] + " by " + (TargetRuns - CurrentMatchRuns).ToString() + " runs.";

				}
				
			}
			else if (!isPlayerBatting) {
				faceBookPostMsg = "I am playing  and I lost by playing " + Teams_lowerCase[TournamentplayerTeamIndex] + " team and  " + Teams_lowerCase[TournamentOppenentTeamIndex] + " Won by " + (10 - WicketCount).ToString() + " wickets.";
				
			}
			else {
				faceBookPostMsg = "I am playing  and I lost by playing " + Teams_lowerCase[TournamentplayerTeamIndex] + " team and  " + Teams_lowerCase[TournamentOppenentTeamIndex] + " Won by " + (TargetRuns - CurrentMatchRuns).ToString() + " runs.";

			}

		}

		// gui.Button runs only while no level is loading, so the OK button is drawn even while a
		// lose or coins popup is pending, but a press is ignored then.
		if (!Application.isLoadingLevel && gui.Button (left, top, 162, 79, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, "") && TournamentLoseFlag != true && store_popup_insufficient_coins != true) {
			// reset values
				PlayerPrefs.SetInt (DataPrefix + "CoinsAdded", 0);
				// Both per-match prefs are cleared before skipButton so the next match starts
				// without them.
				PlayerPrefs.SetInt(DataPrefix+"isShowGameSaveDataPopup", 0);
				// IngameFlag is true only for the length of ResetNormalMatchPrefs and is false
				// again afterwards.
				IngameFlag = true;
				ResetNormalMatchPrefs();
				IngameFlag = false;
				// Hides the first child of DuckObject when that object exists in the scene.
				if (GameObject.Find("DuckObject") != null)
				{
					GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(false);
				}
				// skipButton decides the next screen and may set the popup flags checked just
				// below.
				skipButton();

		}
		// Runs on every call while the flag is set: it clears the other store popup flags and
		// draws the insufficient-coins popup. This path looks up DuckObject without a null check.
		if (store_popup_insufficient_coins)
		{
			GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(false);
			store_popup = false;
			store_popup_success = false;
			store_popup_Not_Succesfull = false;
			PopUp_Insufficient_Coins();
		}
		// The IsPopUpActive check stops repeated calls from stacking a new popup each time; the
		// popup's button calls OnTournamentLoseButtonClick.
		if (TournamentLoseFlag && !PopUpManager.IsPopUpActive) {
			GameObject.Find ("DuckObject").transform.GetChild (0).gameObject.SetActive (false);
			Debug.LogError("I am here");
			PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.ONE_BUTTON," You are not qualified for the next round.","",()=>{SharedInstance.OnTournamentLoseButtonClick();}, null);
		}
		// Needs both share flags; the confirmation's OK clears them, which ends these calls.
		if (isFBShare == true && isallowFbshare == true) {//code to check whether facebook sharing was ok
			FaceBook_Confirmation_PopUp ();
		}
	}
	/// <summary>
	/// Dims the screen with a message and an OK button; pressing OK resets both share flags to
	/// false.
	/// </summary>
	private void FaceBook_Confirmation_PopUp()
	{
		gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label(285f, 230f, 385, 100, "You Have Successfully Posted Your Score On FaceBook", 24, Color.white, TextAnchor.MiddleCenter);
		if(gui.Button(407f, 420f, 162, 79, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, ""))
		{
			isFBShare = false;
			isallowFbshare = false;
		}
	}
	
	/// <summary>
	/// Clears the per-match win flags, then routes by mode. In batting-and-bowling tournaments the
	/// win count is raised first. Rounds 0–1 update the group table. Round 2 with at least 2 wins,
	/// or a won round 3, moves to the next match. Round 4 or more ends the tournament; anything
	/// else raises TournamentLoseFlag.
	/// </summary>
	void skipButton(){
		isCoinsAdded = false;
		CallWinOnce = false;
		showWinScreen = false;
		if (isBattingBowling) {
			if(isPlayingTournament)
			{
				if(isPlayerTeamWin == true)
				{
					updateTournamentWinCount();
				}
				// The checks use the field value from before updateTournamentRoundIndex reloads it
				// from PlayerPrefs and adds one.
				if(playerTournamentRoundIndex < 2)
				{
					setGroupTablePoints();
					updateTournamentRoundIndex();
					setTournamentParameters();
					// Going on needs at least 1000 coins; with fewer, the insufficient-coins popup
					// is flagged and the state is left unchanged.
					if(Total_Coins>=1000)
					{
						GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(false);

						GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
					}
					else
					{
						store_popup_insufficient_coins = true;
					}

				}

				else if((playerTournamentWinCount >= 2) && (playerTournamentRoundIndex == 2))
				{
					updateTournamentRoundIndex();
					setTournamentParameters();
					if(Total_Coins>=1000)
					{
						GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(false);
						GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);

					}
					else
					{
						store_popup_insufficient_coins = true;
					}

				}


				else if((isPlayerTeamWin ) && (playerTournamentRoundIndex == 3))
				{
					updateTournamentRoundIndex();
					setTournamentParameters();
					if(Total_Coins>=1000)
					{
						GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(false);
						GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);

					}
					else
					{
						store_popup_insufficient_coins = true;
					}

				}
					else if(playerTournamentRoundIndex >= 4)
					{			
						// Tournament finished: state is reset and the game goes back to the
						// MainMenu scene.
						TournamentLoseFlag=false;
						resetTournament();
						GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);

						resetInGameVariables();
						Application.LoadLevel("MainMenu");
					}

					
				else
				{
					// Covers round 2 with fewer than 2 wins and a lost round 3; Aftergamedecision
					// then shows the not-qualified popup.
					TournamentLoseFlag=true;
				}
			}
			else
			{
				// A quick batting-and-bowling match goes straight back to the main menu.
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				resetInGameVariables();
				Application.LoadLevel("MainMenu");

			}
		}
		else if(isBattingOnly || isBowlingOnly) {
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			resetInGameVariables();

			Application.LoadLevel("MainMenu");
		}
	}
	//call event On match completion to track what happened
	internal void RegisterMatchResultEvent(bool tournament,bool win){
		// Works as a one-shot: the flag is cleared at the end whether or not an event was sent, so
		// later calls send nothing until it is set true again.
		if (m_MatchResultEvent) {
					
			// Stays empty when none of the three mode flags is set.
			string matchtype = string.Empty;
			if(isBattingOnly)
			{
				matchtype = "Batting_only";
			}
			else if(isBowlingOnly)
			{
					matchtype = "Bowling_Only";
			}
			else if(isBattingBowling)
			{
				matchtype = "Bat_n_Bowl";
			}
			// Refreshes wincoins so the event carries the reward for this match's run rate and
			// difficulty.
			CalculateWinCoins();

			string result ;
			if(win)
				result = "Win";
			else
				result = "Lose";


			string tournamentorquick;
			if (tournament) {
				
				tournamentorquick = "tournament";
				// Tournament events put the group name in front of the player team, for example
				// "Group_A_" plus the team name.
				string grp = SharedInstance.isPlayerInGroupA ? "Group_A" : "Group_B";
				if(win)
					RGAnalyticsManager.SendEvent("Tournament_Match_Result",
					                            grp+"_"+TEAMS[playerTeamIndex].ToString(),
					                        TEAMS[opponentTeamIndex].ToString(),
					                        overs[OverIndex].ToString(),
					                        Difficulty[DifficultyIndex],
					                        GROUNDTODISPLAY[GroundIndex].ToString(),
					                        matchtype,
					                        SharedInstance.TargetRuns.ToString(),
					                        (10-SharedInstance.WicketCount).ToString(),
					                        overs[OverIndex].ToString(),
					                        result,
					                        "source", 
					                        "1",
					                        wincoins.ToString(),
					                        TotalCoinsEarned.ToString()
					                        );
				else
					RGAnalyticsManager.SendEvent("Tournament_Match_Result",
					                             grp+"_"+TEAMS[playerTeamIndex].ToString(),
					                             TEAMS[opponentTeamIndex].ToString(),
					                             overs[OverIndex].ToString(),
					                             Difficulty[DifficultyIndex],
					                             GROUNDTODISPLAY[GroundIndex].ToString(),
					                             matchtype,
					                             SharedInstance.TargetRuns.ToString(),
					                             (10-SharedInstance.WicketCount).ToString(),
					                             overs[OverIndex].ToString(),
					                             result,
					                             "source", 
					                             "1",
					                             wincoins.ToString(),
					                             TotalCoinsEarned.ToString()
					                             );
			
			} else {
				// Quick-match events carry the same fields as tournament events, without the
				// group.
				tournamentorquick = "Quick_Match";
				if (win)
					RGAnalyticsManager.SendEvent("Quick_Match_Result", TEAMS[playerTeamIndex].ToString(),
					                        TEAMS[opponentTeamIndex].ToString(),
					                        overs[OverIndex].ToString(),
					                        Difficulty[DifficultyIndex],
					                        GROUNDTODISPLAY[GroundIndex].ToString(),
					                        matchtype
					                        , SharedInstance.TargetRuns.ToString(),
					                        (10-SharedInstance.WicketCount).ToString(),
					                        overs[OverIndex].ToString(),
					                        result,
					                        "source", 
					                        "1",
					                        wincoins.ToString(),
					                        TotalCoinsEarned.ToString()
					                        );
				else
					RGAnalyticsManager.SendEvent("Quick_Match_Result", TEAMS[playerTeamIndex].ToString(),
					                             TEAMS[opponentTeamIndex].ToString(),
					                             overs[OverIndex].ToString(),
					                             Difficulty[DifficultyIndex],
					                             GROUNDTODISPLAY[GroundIndex].ToString(),
					                             matchtype
					                             , SharedInstance.TargetRuns.ToString(),
					                             (10-SharedInstance.WicketCount).ToString(),
					                             overs[OverIndex].ToString(),
					                             result,
					                             "source", 
					                             "1",
					                             wincoins.ToString(),
					                             TotalCoinsEarned.ToString()
					                             );
			}

		}
		// Cleared on both paths, so this method reports at most once per arming of the flag.
		m_MatchResultEvent = false;
	}

	/// <summary>
	/// A tournament stores its difficulty under its prefix, the other modes without one.
	/// </summary>
	public static string DifficultyKey(string prefix)
	{
		// If a key made of prefix + "DifficultyIndex" exists, that key is returned; otherwise the
		// plain "DifficultyIndex" key is used.
		return PlayerPrefs.HasKey(prefix + "DifficultyIndex") ? prefix + "DifficultyIndex" : "DifficultyIndex";
	}

	/// <summary>
	/// Reads coins from a 9-entry table, three per difficulty level, at index difficulty×3 + band.
	/// The band is 0 for run rate ≤ 5, 1 for above 5 up to 10, and 2 above 10. For example
	/// difficulty 1 at run rate 7.5 gives index 4, which is 175.
	/// </summary>
	public void CalculateWinCoins(){
		int[] coins = new int[9]{75,100,125,150,175,200,300,350,400};
		// If no comparison below holds, as with a NaN run rate, wincoins stays 0.
		wincoins = 0;
		float runrate = SharedInstance.RunRate;
		string difficultyKey = DifficultyKey(DataPrefix);
		if(runrate <= 5.0f) {
			// Difficulty must be 0–2, or the index falls outside the 9-entry table.
			wincoins=coins[PlayerPrefs.GetInt(difficultyKey)*3];
		}
		else if(runrate > 5.0f && runrate <= 10.0f)
		{
			wincoins=coins[PlayerPrefs.GetInt(difficultyKey)*3+1];
		}
		else if(runrate > 10.0f)
		{
			wincoins=coins[PlayerPrefs.GetInt(difficultyKey)*3+2];
		}
	}
	private void updateTournamentRoundIndex()
	{
		// The field is reloaded from the saved value before the increment, so a saved 1 becomes 2
		// in both the field and PlayerPrefs.
		playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
		playerTournamentRoundIndex++;
		PlayerPrefs.SetInt("playerTournamentRoundIndex",playerTournamentRoundIndex);
	}
	private void updateTournamentWinCount()
	{
		// Same reload-then-increment pattern as the round index.
		playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");
		playerTournamentWinCount++;
		PlayerPrefs.SetInt("playerTournamentWinCount",playerTournamentWinCount);
	}
	/// <summary>
	/// Sets 3 wins and round 2, so skipButton's round-2 branch (at least 2 wins) passes next time.
	/// It also sets the flag for the tournament team-select screen and locks the store item.
	/// </summary>
	private void setJumpToSemiFinal_from_MatchEnd()
	{
		PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);
		playerTournamentWinCount = 3;
		PlayerPrefs.SetInt("playerTournamentWinCount",playerTournamentWinCount);
		playerTournamentRoundIndex = 2;
		PlayerPrefs.SetInt("playerTournamentRoundIndex",playerTournamentRoundIndex);
		Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
	}
	/// <summary>
	/// Unlike the match-end jump, this sets round 3 directly and does not set the team-select flag.
	/// </summary>
	public void setJumpToSemiFinal_From_Menu()
	{
		playerTournamentWinCount = 3;
		PlayerPrefs.SetInt("playerTournamentWinCount",playerTournamentWinCount);
		playerTournamentRoundIndex = 3;
		PlayerPrefs.SetInt("playerTournamentRoundIndex",playerTournamentRoundIndex);
		// Here too the store item is used up by the jump.
		Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
	}
	/// <summary>
	/// Full-screen not-qualified popup. OK works only while isbackkey is false, and a hardware back
	/// press sets gui.isBackKeyPressed, which also confirms. Confirming clears the back and lose
	/// flags, resets the tournament and loads MainMenu.
	/// </summary>
	void Tournament_Lose_PopUp()
	{
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.NEW_TEX_COMMON_BG);
		gui.DrawTexture(132f, 122f, 697f, 401f, IMAGE_TYPE.NEW_TEX_POPUP_COMMON_BG);
        gui.Label(288f, 234f, 390f, 96f, "You are not qualified for next round", 35, Color.white, TextAnchor.UpperCenter);
		if((!isbackkey && gui.Button(405f, 355f, 128f, 64f, IMAGE_TYPE.NEW_BTN_OK_NORMAL, IMAGE_TYPE.NEW_BTN_OK_ACTIVE, false, null, "")) || gui.isBackKeyPressed == true)
		{
			gui.isBackKeyPressed = false;
			isbackkey = false;
			TournamentLoseFlag = false;
				resetTournament();
				PlayerPrefs.SetInt(DataPrefix+"isShowGameSaveDataPopup", 0);
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);


				Application.LoadLevel("MainMenu");
		}
		// While isbackkey is set the OK button is not read, and the back-key popup is drawn
		// instead.
		if(isbackkey && TournamentLoseFlag == true)
		{
			BackKey_PopUp();
		}
	}

	/// <summary>
	/// GroupTable columns hold wins (0), losses (1), draws (2) and points (3). A win gives 2
	/// points, a draw 1 point each. isPlayerTeamWin is checked before isMatchDraw, so a draw flag
	/// with a win flag counts as a win.
	/// </summary>
	void setGroupTablePoints()
	{
		if(isPlayerTeamWin)
		{
			GroupTable[playerTeamGroupIndex,0]++;
			GroupTable[playerTeamGroupIndex,3] +=2;
			GroupTable[opponentTeamGroupindex,1]++;
		}												
		else if(isMatchDraw)
		{
			GroupTable[playerTeamGroupIndex,2]++;
			GroupTable[opponentTeamGroupindex,2]++;
			GroupTable[playerTeamGroupIndex,3] ++;
			GroupTable[opponentTeamGroupindex,3] ++;
		}
		
		else if(isPlayerTeamWin == false)
		{
			GroupTable[playerTeamGroupIndex,1]++;
			GroupTable[opponentTeamGroupindex,0]++;
			GroupTable[opponentTeamGroupindex,3] +=2;
		}
		
		
		// The two other group teams are simulated. Range(0,100) returns 0–99, so there is a 60%
		// chance of a win. The win is granted only if their points + 2 does not exceed the
		// player's points; otherwise it counts as a loss.
		if(UnityEngine.Random.Range(0,100) < 60)
		{
			// For example, player 4 and other team 2: 4 ≤ 4, so it wins and reaches 4. An other
			// team on 3 would reach 5 > 4, so it takes a loss instead.
			if((GroupTable[otherGroupTeam_1,3]+2) <= GroupTable[playerTeamGroupIndex,3])
			{
				GroupTable[otherGroupTeam_1,0]++;   
				GroupTable[otherGroupTeam_1,3] += 2;
			}
			else
			{
				GroupTable[otherGroupTeam_1,1]++;
			}
		}
		else
		{
			GroupTable[otherGroupTeam_1,1]++;
		}
		
		if(UnityEngine.Random.Range(0,100) < 60)
		{
			if((GroupTable[otherGroupTeam_2,3]+2) <= GroupTable[playerTeamGroupIndex,3])
			{
				GroupTable[otherGroupTeam_2,0]++;   
				GroupTable[otherGroupTeam_2,3] += 2;
			}
			else
			{
				GroupTable[otherGroupTeam_2,1]++;
			}
		}
		else
		{
			GroupTable[otherGroupTeam_2,1]++;
		}
		
		// Persists the updated table after all four teams are counted.
		saveGroupTable();
	}

	/// <summary>
	/// Builds a roster from four '#'-separated strings keyed by team name. Entry i of each string
	/// describes the same player. The names count drives the loop, so the other lists need at least
	/// that many entries.
	/// </summary>
	List<Player_Details> GetTeamInfo(int TeamIndex){
		List<Player_Details> team = new List<Player_Details>();
		char[] splitChar = { '#'};
		string info;
		info = Team[(string)TEAMS[TeamIndex]];
		string[] names = info.Split(splitChar);
		
		info = BatsMan_Type[(string)TEAMS[TeamIndex]];
		string[] batHands = info.Split(splitChar);
		
		info = Bowler_Bowling_Type[(string)TEAMS[TeamIndex]];
		string[] bowlType = info.Split(splitChar);
		
		info = Bowler_Type[(string)TEAMS[TeamIndex]];
		string[] bowlHand = info.Split(splitChar);
		
		for ( int i = 0 ; i < names.Length ; i++) {
			Player_Details pd = new Player_Details();
			
			//player id
			pd.PlayerId = i;
			
			//player name
			pd.Name = names[i];
			
			// Only "RH" maps to right-handed; any other label is treated as left-handed.
			pd.BatsmanTypeLabel = batHands[i];
			
			//bats man type
			pd.batsManType =  pd.BatsmanTypeLabel.Equals("RH")? BATSMAN_TYPE.RIGHT_HAND_BATSMAN : BATSMAN_TYPE.LEFT_HAND_BATSMAN;
			
			pd.BowlerBowlingTypeLabel = bowlType[i];
			// A bowling label other than the three listed leaves BowlerBowlingType at its default
			// value.
			switch (bowlType[i]) {
			case "Fast":
				pd.BowlerBowlingType = BOWLER_TYPE.FAST_BOWLER;
				break;
			case "Medium Fast":
				pd.BowlerBowlingType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
				break;
			case "Spin":
				pd.BowlerBowlingType = BOWLER_TYPE.SPIN_BOWLER;
				break;
			}
			
			// Only "R" maps to a right-arm bowler; any other value is treated as left-handed.
			pd.BowlerHandType = bowlHand[i].Equals("R")? BOWLER_HAND_TYPE.RIGHT_HAND_BOWLER:BOWLER_HAND_TYPE.LEFT_HAND_BOWLER;
			
			team.Add(pd);
		}
		
		return team;
	}

	/// <summary>
	/// Reloads round and win counts from PlayerPrefs and saves the player team index. It then finds
	/// the player's group and position in it, picks the opponent and saves the opponent and the
	/// prefixed ground index.
	/// </summary>
	public void setTournamentParameters()
	{
		playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
		playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");
		PlayerPrefs.SetInt("TournamentplayerTeamIndex", TournamentplayerTeamIndex);
		if(Group_A.Contains(TEAMS[TournamentplayerTeamIndex]))
		{
			isPlayerInGroupA = true;
			// The saved pref is 0 for group A and 1 for group B, the reverse of the bool field.
			PlayerPrefs.SetInt("isPlayerInGroupA", 0);
			// playerTeamGroupIndex is the team's position within its group list, which is the row
			// setGroupTablePoints updates.
			playerTeamGroupIndex = Group_A.IndexOf(TEAMS[TournamentplayerTeamIndex]);
		}
		else
		{
			isPlayerInGroupA = false;
			PlayerPrefs.SetInt("isPlayerInGroupA", 1);
			playerTeamGroupIndex = Group_B.IndexOf(TEAMS[TournamentplayerTeamIndex]);
		}
		
		TournamentOppenentTeamIndex = GetTournamentOpponentTeam((string)TEAMS[TournamentplayerTeamIndex]);
		PlayerPrefs.SetInt(DataPrefix+"GroundIndex",TourGroundIndex);
		PlayerPrefs.SetInt("TournamentOppenentTeamIndex", TournamentOppenentTeamIndex);
		
	}
}
