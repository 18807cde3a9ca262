/*
 * Saves an in-progress cricket match to PlayerPrefs and restores it, either for the mode chosen by
 * DataPrefix or for the weekly tournament under a fixed "W" prefix, and draws the popups that
 * offer to resume or discard such a save. SaveData and W_SaveData flatten each player into one
 * '-'-joined string of 26 fields. GetData and W_GetData rebuild both teams through GetTeamInfo,
 * overwrite the saved stats by field position, then switch to the INGAME state and load a scene.
 * On Yes the popups call these loaders; on No they reset the save through ResetMatchData or the
 * similar sequence in Sure_Quit_Popup. Save and load must agree on field order and key prefix.
 */
using UnityEngine;
using System;

public partial class GameManager : MonoBehaviour
{
		/// <summary>
		/// Writes settings, currency totals and the full match state for the mode selected by
		/// DataPrefix, so GetData can rebuild it later, and finishes with SetGameLevel.
		/// </summary>
		void SaveData ()
		{	
			PlayerPrefs.SetInt ("soundONSET", soundCount);
			PlayerPrefs.SetInt ("cameraCountSET", cameraCount);
			PlayerPrefs.SetInt ("controlCountSET", controlCount);
			PlayerPrefs.SetInt ("commentaryONSET", commentraryCount);
			PlayerPrefs.SetInt ("Initial_coin", Total_Coins);
			PlayerPrefs.SetInt ("PowerUp", Total_PowerUp);
			PlayerPrefs.SetInt ("Total_Runs", Total_Runs);
			PlayerPrefs.SetInt ("Total_level", Total_level);

			// Total_Runs is posted to the leaderboard through the shared GPGSManager singleton on
			// every save, before any match data is written.
			MBSingleton<GPGSManager>.Instance.PostScore("YOUR_LEADERBOARD_ID", SharedInstance.Total_Runs);

			PlayerPrefs.SetString ("Bat0", Bat0);
			PlayerPrefs.SetString ("Bat1", Bat1);
			PlayerPrefs.SetString ("Bat2", Bat2);
		
			// The team indices are copied from the keys without the SET suffix into the SET keys
			// that GetData reads. The saved value is whatever was last stored under those keys,
			// not the playerTeamIndex field; W_SaveData writes the fields instead.
			PlayerPrefs.SetInt (DataPrefix + "playerTeamIndexSET", PlayerPrefs.GetInt (DataPrefix + "playerTeamIndex"));
			PlayerPrefs.SetInt (DataPrefix + "opponentTeamIndexSET", PlayerPrefs.GetInt (DataPrefix + "opponentTeamIndex"));
			PlayerPrefs.SetInt (DataPrefix + "GroundIndexSET", GroundIndex);
			PlayerPrefs.SetInt (DataPrefix + "DifficultyIndexSET", DifficultyIndex);
			// Stored without DataPrefix, as 1 for true and 0 for false.
			PlayerPrefs.SetInt ("isFunMode", Convert.ToInt32 (isFunMode));
			PlayerPrefs.SetInt (DataPrefix + "BatsmanIndexSET", BatsManIndex);
			PlayerPrefs.SetInt (DataPrefix + "RunnerIndexSET", RunnerIndex);
			PlayerPrefs.SetInt (DataPrefix + "BowlerIndexSET", BowlerIndex);
			
			// Resets the weekly flag that W_SaveData sets to 1, so after a normal save it reads 0.
			PlayerPrefs.SetInt ("WisPlayingWeekly_TournamentSET", 0);
			
			// Each player becomes one string of 26 fields in a fixed order: 2 runs, 5 fours, 6
			// sixes, 7 balls, 8 isOut, 9 isAvailable, 10 name, 11 outStatus, 15 bowling type, 17
			// wickets, 18 maidens, 20 bowler runs, 21 good balls, 22 overs, 24 over count, 25
			// bowler availability. GetData reads back by these positions, so the order here must
			// not change.
			for (int i = 0; i < PlayerTeam.Count; i++) {

				// Booleans render as True or False and the enum as its member name, which
				// bool.Parse and the switch in GetData accept. A '-' inside any field, such as a
				// hyphenated name or a negative number, adds a split point and shifts every later
				// index on load.
				string data = PlayerTeam [i].batsManType + "-" + PlayerTeam [i].PlayerId + "-" + PlayerTeam [i].BatsmanRuns + "-" + PlayerTeam [i].Centuries + "-" + PlayerTeam [i].Half_Centuries + "-" + PlayerTeam [i].Fours + "-" + PlayerTeam [i].Sixes + "-" + PlayerTeam [i].BallsPlayed + "-" + PlayerTeam [i].isOut + "-" + PlayerTeam [i].isAvailable + "-" + PlayerTeam [i].Name + "-" + PlayerTeam [i].outStatus + "-" + PlayerTeam [i].BatsmanTypeLabel + "-" + PlayerTeam [i].Run_Rate + "-" + PlayerTeam [i].isRightHanded_Batsman + "-" + PlayerTeam [i].BowlerBowlingType + "-" + PlayerTeam [i].BowlerBowlingTypeLabel + "-" + PlayerTeam [i].Wickets + "-" + PlayerTeam [i].Maidens + "-" + PlayerTeam [i].BowlerExtras + "-"
					+ PlayerTeam [i].BowlerRuns + "-" + PlayerTeam [i].goodBallsThrown + "-" + PlayerTeam [i].Overs + "-" + PlayerTeam [i].Bowler_average + "-" + PlayerTeam [i].OverCount + "-" + PlayerTeam [i].isBowlerAvailable;
				// Keyed by PlayerId, while GetData looks entries up by list position, so the two
				// meet only when each player's id equals its index in the list.
				PlayerPrefs.SetString (DataPrefix + "player" + PlayerTeam [i].PlayerId, data);				

			}
			// Same 26-field layout as the player team, stored under the opponent key.
			for (int i = 0; i < OpponentTeam.Count; i++) {
				string data = OpponentTeam [i].batsManType + "-" + OpponentTeam [i].PlayerId + "-" + OpponentTeam [i].BatsmanRuns + "-" + OpponentTeam [i].Centuries + "-" + OpponentTeam [i].Half_Centuries + "-" + OpponentTeam [i].Fours + "-" + OpponentTeam [i].Sixes + "-" + OpponentTeam [i].BallsPlayed 
						+ "-" + OpponentTeam [i].isOut + "-" + OpponentTeam [i].isAvailable + "-" + OpponentTeam [i].Name + "-" + OpponentTeam [i].outStatus + "-" + OpponentTeam [i].BatsmanTypeLabel
						+ "-" + OpponentTeam [i].Run_Rate + "-" + OpponentTeam [i].isRightHanded_Batsman + "-" + OpponentTeam [i].BowlerBowlingType + "-" + OpponentTeam [i].BowlerBowlingTypeLabel + "-" + OpponentTeam [i].Wickets 
						+ "-" + OpponentTeam [i].Maidens + "-" + OpponentTeam [i].BowlerExtras + "-" + OpponentTeam [i].BowlerRuns + "-" + OpponentTeam [i].goodBallsThrown + "-" + OpponentTeam [i].Overs + "-" + OpponentTeam [i].Bowler_average
						+ "-" + OpponentTeam [i].OverCount + "-" + OpponentTeam [i].isBowlerAvailable;
				PlayerPrefs.SetString (DataPrefix + "opponent" + OpponentTeam [i].PlayerId, data);
			}
		
			// GetData sizes its loops from the lists GetTeamInfo returns, not from these counts.
			PlayerPrefs.SetInt (DataPrefix + "PlayerCount", PlayerTeam.Count);
			PlayerPrefs.SetInt (DataPrefix + "OpponentCount", OpponentTeam.Count);
			
			// GetData treats only the value 1 as true.
			PlayerPrefs.SetInt (DataPrefix + "OverChange", OverChange == true ? 1 : 0);
			
			SetGameLevel ();
		}
		
		/// <summary>
		/// Restores the match that SaveData stored for the current DataPrefix and starts play.
		/// Teams are first rebuilt from their stored indices by GetTeamInfo, then each player's
		/// saved stats overwrite the fresh ones. Fields that are not parsed back, such as
		/// centuries, labels and averages, keep GetTeamInfo's values. A missing entry reads as an
		/// empty string, and its Split yields one part, so indexing it throws.
		/// </summary>
		public void GetData ()
		{
			// Derived from the cameraCount field already in memory, not from prefs: 0 gives false,
			// any other value true.
			isBackview = (cameraCount == 0) ? false : true;
			controlCount = PlayerPrefs.GetInt ("controlCount");

			// Inverts the stored flag: a stored soundON of 0, or a missing key, gives soundCount
			// 1, and any other value gives 0. Commentary uses the same rule on the next line.
			soundCount = ((PlayerPrefs.GetInt ("soundON") == 0) ? 1 : 0) == 0 ? 0 : 1;
			commentraryCount = ((PlayerPrefs.GetInt ("commentaryON") == 0) ? 1 : 0) == 0 ? 0 : 1;
			
			Bat0 = PlayerPrefs.GetString ("Bat0");
			Bat1 = PlayerPrefs.GetString ("Bat1");
			Bat2 = PlayerPrefs.GetString ("Bat2");
			
			
			// Any nonzero stored value counts as true for these four mode flags.
			isBattingOnly = (PlayerPrefs.GetInt (DataPrefix + "isBattingOnlySET") == 0) ? false : true;
			isBowlingOnly = (PlayerPrefs.GetInt (DataPrefix + "isBowlingOnlySET") == 0) ? false : true;
			isBattingBowling = (PlayerPrefs.GetInt (DataPrefix + "isBattingBowlingSET") == 0) ? false : true;
			isPlayerBatting = (PlayerPrefs.GetInt (DataPrefix + "isPlayerBattingSET") == 0) ? false : true;
			OverChange = (PlayerPrefs.GetInt (DataPrefix + "OverChange") == 1) ? true : false;
			
			
			// Mirrors the restored batting flag into the key without the SET suffix.
			PlayerPrefs.SetInt (DataPrefix + "isPlayerBatting", ((isPlayerBatting) ? 1 : 0));
			
			ResetBannerFlags ();

			// Tournament resume needs both the stored flag and the T prefix; with any other prefix
			// the flag is ignored.
			isPlayingTournament = (PlayerPrefs.GetInt ("isPlayingTournamentSET") == 0 || DataPrefix.Equals ("T") == false) ? false : true;
			playerTeamIndex = PlayerPrefs.GetInt (DataPrefix + "playerTeamIndexSET");
			opponentTeamIndex = PlayerPrefs.GetInt (DataPrefix + "opponentTeamIndexSET");
			GroundIndex = PlayerPrefs.GetInt (DataPrefix + "GroundIndexSET");
			// Teams built here from the saved indices are rebuilt below when resuming a
			// tournament, where the tournament's own indices replace them.
			PlayerTeam = GetTeamInfo (playerTeamIndex);
			OpponentTeam = GetTeamInfo (opponentTeamIndex);

			if (isPlayingTournament) {
				TournamentplayerTeamIndex = PlayerPrefs.GetInt ("TournamentplayerTeamIndex");
				TournamentOppenentTeamIndex = PlayerPrefs.GetInt ("TournamentOppenentTeamIndex");
				playerTeamIndex = TournamentplayerTeamIndex;
				opponentTeamIndex = TournamentOppenentTeamIndex;
				PlayerTeam = GetTeamInfo (playerTeamIndex);
				OpponentTeam = GetTeamInfo (opponentTeamIndex);
				// Runs only after both teams have been rebuilt from the tournament indices.
				setTournamentParameters ();
			}

			// Fun mode likewise needs the H prefix as well as its stored flag.
			isFunMode = (PlayerPrefs.GetInt ("isFunModeSET") == 0 || DataPrefix.Equals ("H") == false) ? false : true;
			if (isFunMode) {
				setFunModeParameters ();
			}
			BatsManIndex = PlayerPrefs.GetInt (DataPrefix + "BatsmanIndexSET");
			RunnerIndex = PlayerPrefs.GetInt (DataPrefix + "RunnerIndexSET");
			BowlerIndex = PlayerPrefs.GetInt (DataPrefix + "BowlerIndexSET");
			
			// Logs the restored bowler index at error level.
			Debug.LogError (SharedInstance.BowlerIndex);
			
			// Clears the weekly flag, as SaveData does, so resuming a normal match leaves it at 0.
			PlayerPrefs.SetInt ("WisPlayingWeekly_TournamentSET", 0);

			// Reads entry i by list position; name and stats come from the fixed indices SaveData
			// wrote.
			for (int i = 0; i < PlayerTeam.Count; i++) {
				
				
				string data = PlayerPrefs.GetString (DataPrefix + "player" + i);
				string[] outputData = data.Split ('-');
				PlayerTeam [i].Name = (outputData [10]);
				PlayerTeam [i].BatsmanRuns = int.Parse (outputData [2]);
				PlayerTeam [i].Fours = int.Parse (outputData [5]);
				PlayerTeam [i].Sixes = int.Parse (outputData [6]);
				PlayerTeam [i].BallsPlayed = int.Parse (outputData [7]);
				PlayerTeam [i].isOut = bool.Parse (outputData [8]);
				PlayerTeam [i].isAvailable = bool.Parse (outputData [9]);
				PlayerTeam [i].outStatus = (outputData [11]);

				BOWLER_TYPE BowlerType = BOWLER_TYPE.NONE;
				
				// Maps the enum name written by SaveData back to BOWLER_TYPE; an unrecognised
				// string leaves NONE.
				switch (outputData [15]) {
			
			case "FAST_BOWLER":
					BowlerType = BOWLER_TYPE.FAST_BOWLER;
					break;
				case "MEDIUM_FAST_BOWLER":
					BowlerType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
					break;
				case "SPIN_BOWLER":
					BowlerType = BOWLER_TYPE.SPIN_BOWLER;
					break;
				case "NONE":
					BowlerType = BOWLER_TYPE.NONE;
					break;
				}
				
				PlayerTeam [i].BowlerBowlingType = BowlerType;
				PlayerTeam [i].Wickets = int.Parse (outputData [17]);
				PlayerTeam [i].Maidens = int.Parse (outputData [18]);
				PlayerTeam [i].BowlerRuns = int.Parse (outputData [20]);
				PlayerTeam [i].goodBallsThrown = int.Parse (outputData [21]);
				PlayerTeam [i].Overs = int.Parse (outputData [22]);
				PlayerTeam [i].OverCount = int.Parse (outputData [24]);
				PlayerTeam [i].isBowlerAvailable = bool.Parse (outputData [25]);

			}
			// Same parsing for the opponent side, reading the opponent entries.
			for (int j = 0; j < OpponentTeam.Count; j++) {
				
				string data = PlayerPrefs.GetString (DataPrefix + "opponent" + j);
				string[] outputData = data.Split ('-');
				OpponentTeam [j].BatsmanRuns = int.Parse (outputData [2]);
				OpponentTeam [j].Fours = int.Parse (outputData [5]);
				OpponentTeam [j].Sixes = int.Parse (outputData [6]);
				OpponentTeam [j].BallsPlayed = int.Parse (outputData [7]);
				OpponentTeam [j].isOut = bool.Parse (outputData [8]);
				OpponentTeam [j].isAvailable = bool.Parse (outputData [9]);
				OpponentTeam [j].Name = (outputData [10]);
				OpponentTeam [j].outStatus = (outputData [11]);
				BOWLER_TYPE BowlerType = BOWLER_TYPE.NONE;
				switch (outputData [15]) {
			
			case "FAST_BOWLER":
					BowlerType = BOWLER_TYPE.FAST_BOWLER;
					break;
				case "MEDIUM_FAST_BOWLER":
					BowlerType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
					break;
				case "SPIN_BOWLER":
					BowlerType = BOWLER_TYPE.SPIN_BOWLER;
					break;
				case "NONE":
					BowlerType = BOWLER_TYPE.NONE;
					break;
				}
				OpponentTeam [j].BowlerBowlingType = BowlerType;
				OpponentTeam [j].Wickets = int.Parse (outputData [17]);
				OpponentTeam [j].Maidens = int.Parse (outputData [18]);
				OpponentTeam [j].BowlerRuns = int.Parse (outputData [20]);
				OpponentTeam [j].goodBallsThrown = int.Parse (outputData [21]);
				OpponentTeam [j].Overs = int.Parse (outputData [22]);
				OpponentTeam [j].OverCount = int.Parse (outputData [24]);
				OpponentTeam [j].isBowlerAvailable = bool.Parse (outputData [25]);
			}
			// The state change and scene load come last, after both teams are fully restored.
			IngameFlag = true;

			GameStates.SetCurrent_State_TO (GAME_STATE.INGAME);
			
			// Fun mode loads FunGame and leaves the home screen object as it is; every other mode
			// hides it and loads InGame.
			if (isFunMode) {
				LoadLevel ("FunGame");
			} else {
				objHomeScreen.SetActive (false);
				LoadLevel ("InGame");
			}


		}

		//=================
		//WEEKLY TOURNAMENT
		//=================
		private void W_SaveData() {
			
			// Weekly saves always use the fixed W prefix whatever DataPrefix is, so they sit
			// beside a normal save without overwriting it. The Bat entries below are the exception
			// and share keys with SaveData.
			string prefix = "W";
			
			MBSingleton<GPGSManager>.Instance.PostScore("YOUR_LEADERBOARD_ID", SharedInstance.Total_Runs);
			
			PlayerPrefs.SetInt(prefix + "Initial_coin", Total_Coins);
			// The weekly power-up count is kept apart from Total_PowerUp.
			PlayerPrefs.SetInt(prefix + "PowerUp", Weekly_Total_PowerUp);
			PlayerPrefs.SetInt(prefix + "Total_Runs", Total_Runs);
			PlayerPrefs.SetInt(prefix + "Total_level", Total_level);

			PlayerPrefs.SetString("Bat0", Bat0);
			PlayerPrefs.SetString("Bat1", Bat1);
			PlayerPrefs.SetString("Bat2", Bat2);
			
			// Unlike SaveData, team indices come straight from the in-memory fields.
			PlayerPrefs.SetInt(prefix + "playerTeamIndexSET", playerTeamIndex);
			PlayerPrefs.SetInt(prefix + "opponentTeamIndexSET", opponentTeamIndex);
			PlayerPrefs.SetInt(prefix + "GroundIndexSET", GroundIndex);
			PlayerPrefs.SetInt(prefix + "DifficultyIndexSET", DifficultyIndex);
			
			PlayerPrefs.SetInt(prefix + "BatsmanIndexSET", BatsManIndex);
			PlayerPrefs.SetInt(prefix + "RunnerIndexSET", RunnerIndex);
			PlayerPrefs.SetInt(prefix + "BowlerIndexSET", BowlerIndex);
			
			// Same 26-field layout and PlayerId keys as SaveData, so the same position and
			// separator rules hold when W_GetData reads them back.
			for (int i = 0; i < PlayerTeam.Count; i++) {
				string data = PlayerTeam[i].batsManType + "-" + PlayerTeam[i].PlayerId + "-" + PlayerTeam[i].BatsmanRuns + "-" + PlayerTeam[i].Centuries + "-" + PlayerTeam[i].Half_Centuries + "-" + PlayerTeam[i].Fours + "-" + PlayerTeam[i].Sixes + "-" + PlayerTeam[i].BallsPlayed + "-" + PlayerTeam[i].isOut + "-" + PlayerTeam[i].isAvailable + "-" + PlayerTeam[i].Name + "-" + PlayerTeam[i].outStatus + "-" + PlayerTeam[i].BatsmanTypeLabel + "-" + PlayerTeam [i].Run_Rate + "-" + PlayerTeam[i].isRightHanded_Batsman + "-" + PlayerTeam[i].BowlerBowlingType + "-" + PlayerTeam[i].BowlerBowlingTypeLabel + "-" + PlayerTeam[i].Wickets + "-" + PlayerTeam[i].Maidens + "-" + PlayerTeam[i].BowlerExtras + "-" + PlayerTeam[i].BowlerRuns + "-" + PlayerTeam[i].goodBallsThrown + "-" + PlayerTeam[i].Overs + "-" + PlayerTeam[i].Bowler_average + "-" + PlayerTeam[i].OverCount + "-" + PlayerTeam[i].isBowlerAvailable;
				PlayerPrefs.SetString(prefix + "player" + PlayerTeam[i].PlayerId, data);
			}
			for (int i = 0; i < OpponentTeam.Count; i++) {
				string data = OpponentTeam[i].batsManType + "-" + OpponentTeam[i].PlayerId + "-" + OpponentTeam[i].BatsmanRuns + "-" + OpponentTeam[i].Centuries + "-" + OpponentTeam[i].Half_Centuries + "-" + OpponentTeam[i].Fours + "-" + OpponentTeam[i].Sixes + "-" + OpponentTeam[i].BallsPlayed + "-" + OpponentTeam[i].isOut + "-" + OpponentTeam[i].isAvailable + "-" + OpponentTeam[i].Name + "-" + OpponentTeam[i].outStatus + "-" + OpponentTeam[i].BatsmanTypeLabel + "-" + OpponentTeam [i].Run_Rate + "-" + OpponentTeam[i].isRightHanded_Batsman + "-" + OpponentTeam[i].BowlerBowlingType + "-" + OpponentTeam[i].BowlerBowlingTypeLabel + "-" + OpponentTeam[i].Wickets + "-" + OpponentTeam[i].Maidens + "-" + OpponentTeam[i].BowlerExtras + "-" + OpponentTeam[i].BowlerRuns + "-" + OpponentTeam[i].goodBallsThrown + "-" + OpponentTeam[i].Overs + "-" + OpponentTeam[i].Bowler_average + "-" + OpponentTeam[i].OverCount + "-" + OpponentTeam[i].isBowlerAvailable;
				PlayerPrefs.SetString(prefix + "opponent" + OpponentTeam[i].PlayerId, data);
			}
			PlayerPrefs.SetInt(prefix + "PlayerCount", PlayerTeam.Count);
			PlayerPrefs.SetInt(prefix + "OpponentCount", OpponentTeam.Count);
			PlayerPrefs.SetInt("WWeekly_Tournament_TotalRuns", Weekly_Tournament_TotalRuns);
			
			// These two flags mark that a weekly save exists; W_GameDataSave_Popup clears the
			// first when the player resumes.
			PlayerPrefs.SetInt("WisShowGameSaveDataPopup",1);
			PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET",1);

		}
		
		/// <summary>
		/// Restores the weekly match written by W_SaveData and enters play. Fun and tournament
		/// modes are forced off. Teams are rebuilt from the W team indices and then overwritten
		/// with the saved stats at the same field positions GetData uses; the playerTeamIndex and
		/// opponentTeamIndex fields are not updated. It always hides the home screen and loads
		/// InGame.
		/// </summary>
		public void W_GetData() {
			ResetBannerFlags();
			
			Weekly_Total_PowerUp = PlayerPrefs.GetInt("WPowerUp");
			
			
			// Keeps the weekly flag at 1 while this match is being played.
			PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET",1);

			isFunMode = false;
			isPlayingTournament = false;

			Weekly_Tournament_TotalRuns = PlayerPrefs.GetInt("WWeekly_Tournament_TotalRuns");

			PlayerTeam = GetTeamInfo(PlayerPrefs.GetInt("WplayerTeamIndexSET"));
			OpponentTeam = GetTeamInfo(PlayerPrefs.GetInt("WopponentTeamIndexSET"));
			
			BatsManIndex = PlayerPrefs.GetInt("WBatsmanIndexSET");
			RunnerIndex =  PlayerPrefs.GetInt("WRunnerIndexSET");
			BowlerIndex =  PlayerPrefs.GetInt("WBowlerIndexSET");
			
			Debug.LogError(SharedInstance.BowlerIndex);
			
			// Entries are read by list position under the Wplayer and Wopponent keys.
			for (int i = 0; i < PlayerTeam.Count; i++) {
				string data = PlayerPrefs.GetString("Wplayer" + i);
				string[] outputData = data.Split('-');
				PlayerTeam[i].Name = (outputData[10]);
				PlayerTeam[i].BatsmanRuns = int.Parse(outputData[2]);
				PlayerTeam[i].Fours = int.Parse(outputData[5]);
				PlayerTeam[i].Sixes = int.Parse(outputData[6]);
				PlayerTeam[i].BallsPlayed = int.Parse(outputData[7]);
				PlayerTeam[i].isOut = bool.Parse(outputData[8]);
				PlayerTeam[i].isAvailable = bool.Parse(outputData[9]);
				PlayerTeam[i].outStatus = (outputData[11]);
				BOWLER_TYPE BowlerType = BOWLER_TYPE.NONE;
				switch (outputData[15]) {
					case "FAST_BOWLER":
						BowlerType = BOWLER_TYPE.FAST_BOWLER;
						break;
					case "MEDIUM_FAST_BOWLER":
						BowlerType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
						break;
					case "SPIN_BOWLER":
						BowlerType = BOWLER_TYPE.SPIN_BOWLER;
						break;
					case "NONE":
						BowlerType = BOWLER_TYPE.NONE;
						break;
				}
				PlayerTeam[i].BowlerBowlingType = BowlerType;
				PlayerTeam[i].Wickets = int.Parse(outputData[17]);
				PlayerTeam[i].Maidens = int.Parse(outputData[18]);
				PlayerTeam[i].BowlerRuns = int.Parse(outputData[20]);
				PlayerTeam[i].goodBallsThrown = int.Parse(outputData[21]);
				PlayerTeam[i].Overs = int.Parse(outputData[22]);
				PlayerTeam[i].OverCount = int.Parse(outputData[24]);
				PlayerTeam[i].isBowlerAvailable = bool.Parse(outputData[25]);
			}
			
			for (int i = 0; i < OpponentTeam.Count; i++) {
				string data = PlayerPrefs.GetString("Wopponent" + i);
				string[] outputData = data.Split('-');
				OpponentTeam[i].BatsmanRuns = int.Parse(outputData[2]);
				OpponentTeam[i].Fours = int.Parse(outputData[5]);
				OpponentTeam[i].Sixes = int.Parse(outputData[6]);
				OpponentTeam[i].BallsPlayed = int.Parse(outputData[7]);
				OpponentTeam[i].isOut = bool.Parse(outputData[8]);
				OpponentTeam[i].isAvailable = bool.Parse(outputData[9]);
				OpponentTeam[i].Name = (outputData[10]);
				OpponentTeam[i].outStatus = (outputData[11]);
				BOWLER_TYPE BowlerType = BOWLER_TYPE.NONE;
				switch (outputData[15]) {
					case "FAST_BOWLER":
						BowlerType = BOWLER_TYPE.FAST_BOWLER;
						break;
					case "MEDIUM_FAST_BOWLER":
						BowlerType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
						break;
					case "SPIN_BOWLER":
						BowlerType = BOWLER_TYPE.SPIN_BOWLER;
						break;
					case "NONE":
						BowlerType = BOWLER_TYPE.NONE;
						break;
				}
				OpponentTeam[i].BowlerBowlingType = BowlerType;
				OpponentTeam[i].Wickets = int.Parse(outputData[17]);
				OpponentTeam[i].Maidens = int.Parse(outputData[18]);
				OpponentTeam[i].BowlerRuns = int.Parse(outputData[20]);
				OpponentTeam[i].goodBallsThrown = int.Parse(outputData[21]);
				OpponentTeam[i].Overs = int.Parse(outputData[22]);
				OpponentTeam[i].OverCount = int.Parse(outputData[24]);
				OpponentTeam[i].isBowlerAvailable = bool.Parse(outputData[25]);
			}
			
			
			IngameFlag = true;
			
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			objHomeScreen.SetActive(false);
			LoadLevel("InGame");
			
		}
		
		/// <summary>
		/// Yes resumes through GetData, then clears the popup flag for this prefix. No picks a
		/// different team and discards the save through ResetMatchData.
		/// </summary>
		public void GameDataSave_Popup() {
			gui.isBackKeyPressed = false;
			gui.DrawTexture(86, 128, 788, 367, IMAGE_TYPE.NEW_TEX_PAUSE_BG);
			
			IngameFlag = true;
			
			// The prompt names the mode from DataPrefix: H as hit and score, T as tournament, and
			// anything else as quick match.
			if (DataPrefix.Equals("H"))
			{
				lastPlayedString = "HIT AND SCORE";
			}
			else if (DataPrefix.Equals("T"))
			{
				lastPlayedString = "TOURNAMENT";
			}
			else
			{
				lastPlayedString = "QUICK MATCH";
			}
			
            gui.Label(285, 140, 390, 280, "DO YOU WANT TO CONTINUE WITH \n PREVIOUS " + lastPlayedString + " PLAYED?", 24, Color.white, TextAnchor.MiddleCenter);
            if (gui.Button(194, 369, 159, 80, IMAGE_TYPE.NEW_BTN_YES_NORMAL, IMAGE_TYPE.NEW_BTN_YES_ACTIVE, false, null, "")) {
				// The popup flag is cleared only after GetData, including its scene load request,
				// has returned.
				GetData();

				PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 0);
			}
			
			if (gui.Button(608, 369, 159, 80, IMAGE_TYPE.NEW_BTN_NO_NORMAL, IMAGE_TYPE.NEW_BTN_NO_ACTIVE, false, null, "")) {
				gui.isBackKeyPressed = false;
				gui.backKeycount = 0;
				// A different team is set before the saved match is reset.
				QM_SetDifferentTeam ();
				
				ResetMatchData();
			}
		}
		
		/// <summary>
		/// Discards the saved match for the current DataPrefix and returns to mode selection. Coins
		/// roll back to the Initial_coin value, then SetGameLevel, SavePlayerDataToServer,
		/// GetRewardCoinsInfo and ResetNormalMatchPrefs run. Mode-specific flags are cleared around
		/// LoadSelectedPlayMode.
		/// </summary>
		public void ResetMatchData()
		{
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			SharedInstance.m_startBatsmanScreen = true;
			
			// Total_Coins returns to the value SaveData last stored under Initial_coin, dropping
			// coins gained since that save.
			Total_Coins = PlayerPrefs.GetInt("Initial_coin");
			// GetTotal_Runs_InGame runs only when this mode's CoinsAdded flag is 0, which includes
			// a key that was never set.
			if (PlayerPrefs.GetInt(DataPrefix + "CoinsAdded") == 0)
			{
				GetTotal_Runs_InGame();
		}
			SetGameLevel();
			SavePlayerDataToServer ();
			GetRewardCoinsInfo();
			
			ResetNormalMatchPrefs();
			
			PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 0);
			
			// A tournament reset also clears the team-select screen flag and the tournament player
			// team index.
			if (DataPrefix.Equals("T"))
			{
				PlayerPrefs.SetInt("isPlayingTournamentSET", 0);
				PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
			TournamentplayerTeamIndex = 0;
			}
		// Fun mode's run and ball counters are cleared only for the H prefix, and only while fun
		// mode is still marked on.
		if (DataPrefix.Equals("H") && PlayerPrefs.GetInt("isFunModeSET") == 1) {
				PlayerPrefs.SetInt("FunModeCurrentMatchRunsSET",0);
				PlayerPrefs.SetInt("no_FunBallsPlayedSET", 0);
			}
			
			LoadSelectedPlayMode();
			
			// isFunModeSET is cleared only after LoadSelectedPlayMode, so any read of it inside
			// that call still sees the old value.
			if (DataPrefix.Equals("H")) {
				PlayerPrefs.SetInt("isFunModeSET", 0);
		}
			
			// Both mode selections are cleared last.
			PlayerPrefs.SetInt("QuickMatchSelected", 0);
			PlayerPrefs.SetInt("TournamentSelected", 0);
		}
		
		/// <summary>
		/// Confirms discarding a saved match. Yes runs the same reset sequence as ResetMatchData,
		/// but it clears the unprefixed popup flag and the tournament and fun flags whatever
		/// DataPrefix is. It also clears isFunModeSET before LoadSelectedPlayMode rather than
		/// after. No resumes through GetData instead.
		/// </summary>
		public void Sure_Quit_Popup()
		{
			gui.isBackKeyPressed = false;
			// Re-enables Unity's GUI controls so the buttons here respond.
			GUI.enabled = true;
			// Two full-screen textures on the 960 by 640 layout, the first drawn under the second.
			gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_FACEBOOK_BG);
			gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_QUIT_GAME_BG);
        	gui.Label(282, 155, 400, 245, "You will lose all your previous data ?\n\n Do You Want To Start a \n New Match ?", 24, Color.white, TextAnchor.MiddleCenter);
        	if (gui.Button(329, 399, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL, false, null, "")) {
				gui.isBackKeyPressed = false;
				gui.backKeycount = 0;
				Total_Coins = PlayerPrefs.GetInt("Initial_coin");
				if (PlayerPrefs.GetInt(DataPrefix + "CoinsAdded") == 0)
				{
					GetTotal_Runs_InGame();
				}
				SetGameLevel();
				SavePlayerDataToServer ();
				GetRewardCoinsInfo();
				
				ResetNormalMatchPrefs();
				
				if (PlayerPrefs.GetInt("isFunModeSET") == 1)
				{
					PlayerPrefs.SetInt("FunModeCurrentMatchRunsSET",0);
					PlayerPrefs.SetInt("no_FunBallsPlayedSET", 0);
				}
				
				PlayerPrefs.SetInt("isShowGameSaveDataPopup",0);
				PlayerPrefs.SetInt("isPlayingTournamentSET", 0);
				PlayerPrefs.SetInt("isFunModeSET", 0);
				
				LoadSelectedPlayMode();
				
				PlayerPrefs.SetInt("QuickMatchSelected", 0);
				PlayerPrefs.SetInt("TournamentSelected", 0);
			}

			// The prompt asks whether to start a new match, so No keeps and resumes the save.
			if (gui.Button(486, 399, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, "")) {
				GetData();
				PlayerPrefs.SetInt("isShowGameSaveDataPopup", 0);
			}
		}
		
	/// <summary>
	/// Offers to resume the weekly save. Yes loads it through W_GetData and then clears
	/// WisShowGameSaveDataPopup. No deletes nothing here; it only switches to the
	/// WEEKLY_SURE_QUIT_POPUP state.
	/// </summary>
	public void W_GameDataSave_Popup()
	{

		gui.isBackKeyPressed = false;
		GUI.enabled = true;
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_QUIT_GAME_BG);
		
        gui.Label(285, 140, 390, 280, "Do You Want To Continue \n with previous Game?", 24, Color.white, TextAnchor.MiddleCenter);
        if (gui.Button(329, 359, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL, false, null, "")) {

			W_GetData();
			PlayerPrefs.SetInt("WisShowGameSaveDataPopup",0);
		}
		
		if (gui.Button(486, 359, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, ""))
		{
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			GameStates.SetCurrent_State_TO(GAME_STATE.WEEKLY_SURE_QUIT_POPUP);

        }
	}
	
}
