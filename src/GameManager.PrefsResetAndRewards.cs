/*
 * Keeps player progress in PlayerPrefs across the match modes: it adds match runs and challenge
 * rewards into running totals and clears the per-match keys when a match is dropped or finished.
 * Mode-specific keys are built by putting a one-letter prefix (DataPrefix, or the literal "Q",
 * "T", "H" or "W") in front of a base key name, so the reset and save methods must use the same
 * base names that the match code reads. The popup methods draw immediate-mode GUI and act only on
 * the frame a button returns true, so they are called on every GUI pass. Total_Coins and
 * Total_Runs are shared by most paths, are written back to "Initial_coin" and "Total_Runs" after
 * each change, and runs are posted to a leaderboard through GPGSManager.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Utilities;
using System.Text;


public partial class GameManager : MonoBehaviour
{
    #region WeeklyTournamentManager_Popup
    /// <summary>
    /// Draws the prompt shown before a new weekly tournament match replaces the saved one, and runs
    /// once per GUI pass. Yes turns the saved weekly match runs into tournament runs and coins,
    /// saves, wipes the "W" match keys and reloads the tournament. No reloads the saved data
    /// through W_GetData and only hides the prompt.
    /// </summary>
    public void Weekly_Sure_Quit_Popup()
    {
        gui.isBackKeyPressed = false;
        GUI.enabled = true;
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_FACEBOOK_BG);
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_QUIT_GAME_BG);
        gui.Label(282, 155, 400, 245, "You will lose all your previous data ?\n\n Do You Want To Start a \n New Match ?", 24, Color.white, TextAnchor.MiddleCenter);

        if (gui.Button(329, 359, 152f, 68f, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL, false, null, string.Empty))
        {
            gui.isBackKeyPressed = false;
            gui.backKeycount = 0;
            GetBatIcon();
            // A zero "CoinsAdded" for this prefix means the saved runs have not yet been paid out
            // as coins, and skipping otherwise keeps them from being paid twice. Example: 40 saved
            // runs with BatPowerMultiplier 4 add 160 coins.
            if (PlayerPrefs.GetInt(DataPrefix + "CoinsAdded") == 0)
            {
#region
                CurrentMatchRuns = PlayerPrefs.GetInt("WCurrentMatchRunsSET");
                // The saved match runs are added to the weekly total before the saved value is set
                // to zero, so each match's runs are counted once.
                Weekly_Tournament_TotalRuns = PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns") + CurrentMatchRuns;
                PlayerPrefs.SetInt("Weekly_Tournament_TotalRuns", Weekly_Tournament_TotalRuns);
                PlayerPrefs.SetInt("WCurrentMatchRunsSET", 0);
#endregion

                Total_Coins += CurrentMatchRuns * BatPowerMultiplier;
                PlayerPrefs.SetInt("Initial_coin", Total_Coins);
            }

            // Both saves run before ResetWeeklyMatchPrefs, so they still see the weekly match
            // state before its keys are zeroed.
            SavePlayerDataToServer();
			SaveRewardDataToServer();

	        ResetWeeklyMatchPrefs();
            // ResetWeeklyMatchPrefs does not touch the "W" save-popup flag, so it is cleared here
            // along with the tournament flag.
            PlayerPrefs.SetInt("WisShowGameSaveDataPopup", 0);
            PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET", 0); //tournament flag
            LoadWeeklyTournament();
        }
        if (gui.Button(486, 359f, 152f, 68f, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, string.Empty))
        {
            // No keeps the saved weekly match; only the popup flag is cleared, so the prompt stops
            // drawing.
            W_GetData();
            PlayerPrefs.SetInt("WisShowGameSaveDataPopup", 0);
        }
    }

    #endregion

    public void OnDisable()
    {

    }

    /// <summary>
    /// Adds the runs of the match just played to Total_Runs based on the saved match type, then
    /// posts and stores the total. With prefix "H" and fun mode on, the fun-mode run key is used.
    /// Otherwise only batting-only matches, or batting-and-bowling matches where the player batted,
    /// add runs, and bowling-only matches add nothing. The final post and save run on every path,
    /// including those that add nothing.
    /// </summary>
    public void GetTotal_Runs_InGame()
    {
        if (DataPrefix.Equals("H") && PlayerPrefs.GetInt("isFunModeSET") == 1)
        {
            #region FUN MODE
            Total_Runs += PlayerPrefs.GetInt("FunModeCurrentMatchRunsSET");
            MBSingleton<GPGSManager>.Instance.PostScore("YOUR_LEADERBOARD_ID", SharedInstance.Total_Runs);
            #endregion
        }
        else
        {
            #region NORMAL MODE

            // Initialize match type flags
            isBowlingOnly = PlayerPrefs.GetInt(DataPrefix + "isBowlingOnlySET") == 0 ? false : true;
            // Any non-zero stored value reads as true. These "SET" keys are the ones
            // OnApplicationKill copies from the live flags.
            isBattingOnly = PlayerPrefs.GetInt(DataPrefix + "isBattingOnlySET") == 0 ? false : true;
            isBattingBowling = PlayerPrefs.GetInt(DataPrefix + "isBattingBowlingSET") == 0 ? false : true;

            // The flags are tested in this order, so if more than one is set, batting-only wins
            // and bowling-only comes next.
            if (isBattingOnly)      // Batting only match
            {
                Total_Runs += PlayerPrefs.GetInt(DataPrefix + "CurrentMatchRunsSET");
                MBSingleton<GPGSManager>.Instance.PostScore("YOUR_LEADERBOARD_ID", Total_Runs);
            }
            else if (isBowlingOnly)      // Bowling only match
            {
                // Nothing to be added inside.
            }
            else if (isBattingBowling) // Batting and bowling match
            {
                isPlayerBatting = PlayerPrefs.GetInt(DataPrefix + "isPlayerBattingSET") == 0 ? false : true;
                // Copies the saved batting flag back into the live key, so later reads of
                // "isPlayerBatting" agree with the resumed match.
                PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", isPlayerBatting ? 1 : 0);
                if (isPlayerBatting)        // Player is the batsman
                {
                    Total_Runs += PlayerPrefs.GetInt(DataPrefix + "CurrentMatchRunsSET");
                }
                else
                {
                    //Nothing to be added inside.
                }
            }
            #endregion
        }

        MBSingleton<GPGSManager>.Instance.PostScore("YOUR_LEADERBOARD_ID", Total_Runs);

        // Local persistence
        PlayerPrefs.SetInt("Total_Runs", Total_Runs);
    }

    #region

    // ----- Coroutine for Network Ping -------- //
    IEnumerator CheckConnection()
    {
        // Coroutine that sends a request and yields until it completes. On an error it stops
        // early; otherwise it ends with no further action.
        WWW www = new WWW("www.google.com");
        yield return www;
        if (www.error != null)
        {
            yield break;
        }


    }
    //-------Coroutine for check FB reachablity -----//
    IEnumerator CheckFBConnection()
    {
        // Same request-and-wait pattern as CheckConnection, aimed at a different host.
        WWW www = new WWW("www.facebook.com");
        yield return www;
        if (www.error != null)
        {
            yield break;
        }


    }

    /// <summary>
    /// Rebuilds Total_Runs and Total_Coins from a single digit string: leading digits are runs and
    /// the last six digits are coins. Example: "0012345678" (10 chars) gives runs "0012" = 12 and
    /// coins "345678"; "123456789" (9 chars) gives runs 123 and coins 456789. The string "0" is
    /// handled as a new player: 2000 coins and 0 runs are stored and the method returns early.
    /// </summary>
    public void GetFBData(string score1)
    {
        int parsed = 0;

        // The defaults are set before any parsing, so every path starts from 2000 coins and 0
        // runs.
        Total_Coins = 2000;
        Total_Runs = 0;

        string prescore;
        string Coins;
        if (score1 == "0")
        {
            Total_Coins = 2000;
            PlayerPrefs.SetInt("Initial_coin", Total_Coins);
            // Total_Runs is already 0 from the defaults above, so this posts a zero score.
            MBSingleton<GPGSManager>.Instance.PostScore("YOUR_LEADERBOARD_ID", Total_Runs);
            Total_Runs = 0;
            PlayerPrefs.SetInt("Total_Runs", Total_Runs);
            GameManager.SharedInstance.SetGameLevel();
            PlayerPrefs.SetString("NewFacebookUser", "no");
            return;

        }
        else
        {
            // The defaults are stored before parsing, so "Initial_coin" and "Total_Runs" hold 2000
            // and 0 if a later step fails.
            MBSingleton<GPGSManager>.Instance.PostScore("YOUR_LEADERBOARD_ID", Total_Runs);
            PlayerPrefs.SetInt("Initial_coin", Total_Coins);
            PlayerPrefs.SetInt("Total_Runs", Total_Runs);
        }
        prescore = "0";
        Coins = "1000";
        //extracting the leading digits as runs
        #region
        try
        {
            // Only lengths 8, 9 and 10 split the string, leaving 2, 3 or 4 leading digits for runs
            // and exactly six for coins.
            if (score1.Length == 10)
            {
                prescore = score1.Substring(0, 4);
            }

            else if (score1.Length == 9)
            {
                prescore = score1.Substring(0, 3);
            }

            else if (score1.Length == 8)
            {
                prescore = score1.Substring(0, 2);
            }

            else
            {
                // For any other length the whole string becomes runs and coins keep "1000". A
                // string longer than ten digits cannot fit an int, so TryParse later gives 0 runs.
                prescore = score1.ToString();
            }

            //extracting the last six digits as coins
            if (score1.Length == 10)
            {
                Coins = score1.Substring(4, 6);
            }

            else if (score1.Length == 9)
            {
                Coins = score1.Substring(3, 6);
            }

            else if (score1.Length == 8)
            {
                Coins = score1.Substring(2, 6);
            }



        }
        catch (System.Exception ex)
        {
            // If extraction throws, whatever was extracted so far is parsed, and unparsable text
            // falls back to 0.
            Total_Coins = int.TryParse(Coins, out parsed) ? parsed : 0;
            PlayerPrefs.SetInt("Initial_coin", Total_Coins);
            Total_Runs = int.TryParse(prescore, out parsed) ? parsed : 0;
            PlayerPrefs.SetInt("Total_Runs", Total_Runs);
            GameManager.SharedInstance.SetGameLevel();
        }



        #endregion

        #region 
        try
        {
            // Unparsable coin text falls back to 2000 here rather than 0, and unparsable runs fall
            // back to 0.
            Total_Coins = int.TryParse(Coins, out parsed) ? parsed : 2000;
            PlayerPrefs.SetInt("Initial_coin", Total_Coins);
            Total_Runs = int.TryParse(prescore, out parsed) ? parsed : 0;
            MBSingleton<GPGSManager>.Instance.PostScore("YOUR_LEADERBOARD_ID", Total_Runs);
            PlayerPrefs.SetInt("Total_Runs", Total_Runs);
            // SetGameLevel runs after both totals are assigned, so it sees the parsed values.
            GameManager.SharedInstance.SetGameLevel();
        }
        catch (System.Exception ex)
        {
            // The first write stores the coin value from before the failure; the later write
            // overwrites it, so the stored coins end at 2000.
            PlayerPrefs.SetInt("Initial_coin", Total_Coins);
            Total_Coins = 2000;
            Total_Runs = 0;
            PlayerPrefs.SetInt("Initial_coin", Total_Coins);
            PlayerPrefs.SetString("NewFacebookUser", "no");

            GameManager.SharedInstance.SetGameLevel();
        }

        #endregion
    }

    /// <summary>
    /// Returns at once for guest logins; for other players it refreshes the game level through
    /// SetGameLevel before checking "ServerLoginCredit".
    /// </summary>
    public void SavePlayerDataToServer()
    {
        if (PlayerPrefs.GetInt("isLoginAsGuest") == 1)
        {
            return;
        }

        SetGameLevel();
        if (PlayerPrefs.GetString("ServerLoginCredit") == "yes")
        {
        }
    }

    /// <summary>
    /// Returns at once for guests, when the weekly tournament is not allowed, or when it has ended.
    /// </summary>
    public void SaveRewardDataToServer()
    {
		if (PlayerPrefs.GetInt("isLoginAsGuest") == 1  || isAllowWeeklyTornament == false || isendweeklytournament == true)
		{
			return;
		}
	}

    /// <summary>
    /// Returns at once for guest logins.
    /// </summary>
    public void SaveRewardWinnerDataToServer()
    {
        if (PlayerPrefs.GetInt("isLoginAsGuest") == 1)
        {
            return;
        }
    }

    public void GetRewardCurrentWinnerData()
    {
    }

    public void GetCurrentPlayerRewarddata()
    {
        string repData = string.Empty;

    }

    public void GetRewardDatafromServer()
    {
        string dataStr = string.Empty;
    }

    public void GetRewardCoinsInfo()
    {
    }

    public void Checkconnection()
    {
    }

    public void GetFbDataformServer()
    {
    }

    public void GetDataFromServer()
    {
        string dataStr = string.Empty;
    }

    #region sure popup

    public void GetDataFromServerForSignUpValidity()
    {
    }
    #endregion

    #endregion

    /// <summary>
    /// Static wrapper over _currentPopUp. Any value other than NONE makes PopUpManager1 draw a
    /// dialog until OK sets it back to NONE.
    /// </summary>
    public static POP_TYPE currentPopUp
    {
        get
        {
            return _currentPopUp;
        }
        set
        {
            _currentPopUp = value;
        }
    }

    /// <summary>
    /// Draws the active message popup on every GUI pass and returns early when the type is NONE. It
    /// hides any loading indicator, draws the dim background, picks the message for the popup type
    /// and sets isPop. The same single OK button closes every type.
    /// </summary>
    public void PopUpManager1()
    {
        if (currentPopUp == POP_TYPE.NONE)
        {
            return;
        }

        if (IGameLoading._loadingmanager != null)
        {
            IGameLoading._loadingmanager.SetLoader(false);
        }

        // In Unity's OnGUI, lower depth values draw on top, so -90 keeps the popup above other
        // GUI.
        GUI.depth = -90;
        GUI.enabled = true;
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_QUIT_GAME_BG);
        switch (_currentPopUp)
        {

            case POP_TYPE.NONETWORK:
                isPop = true;
                gui.Label(285, 140f, 390, 280f, "Network Error occur", 24, Color.white, TextAnchor.MiddleCenter);
                break;
            case POP_TYPE.NOTACESSTOFB:
                isPop = true;
                gui.Label(285, 140f, 390, 280f, "No Access to Facebook Server", 24, Color.white, TextAnchor.MiddleCenter);
                break;
            case POP_TYPE.SERVERERROR:
                isPop = true;
                gui.Label(285, 140f, 390, 280f, "Server not Responding", 24, Color.white, TextAnchor.MiddleCenter);
                break;
            case POP_TYPE.WRONGSYSTEMDATE:
                isPop = true;
                gui.Label(285, 140f, 390, 280f, "Please Check Sytem Time ", 24, Color.white, TextAnchor.MiddleCenter);
                break;




            case POP_TYPE.ALREADY_EXIST_USER:
                isPop = true;
                gui.Label(285, 140f, 390, 280f, "User  with Same id already Exist", 24, Color.white, TextAnchor.MiddleCenter);
                break;
            case POP_TYPE.PASSWORDMISMATCH:
                isPop = true;
                gui.Label(285, 140f, 390, 280f, "Password  didn't Match", 24, Color.white, TextAnchor.MiddleCenter);
                break;




            case POP_TYPE.NONE:
                isPop = false;
                break;
            case POP_TYPE.USERNAMENULL:
                isPop = true;
                gui.Label(285, 140f, 390, 280f, "UserName/ID can not be blank", 24, Color.white, TextAnchor.MiddleCenter);
                break;
            case POP_TYPE.PASSWORDNULL:
                isPop = true;
                gui.Label(285, 140f, 390, 280f, "Password can not be blank", 24, Color.white, TextAnchor.MiddleCenter);
                break;
            case POP_TYPE.EMAILISINVALID:
                isPop = true;
                gui.Label(285, 140f, 390, 280f, "Please Enter Valid EmailId", 24, Color.white, TextAnchor.MiddleCenter);
                break;
            case POP_TYPE.USERNOTAUTHENTIATION:
                // A failed authentication also marks the server login as not credited, which
                // SavePlayerDataToServer checks.
                PlayerPrefs.SetString("ServerLoginCredit", "no");
                isPop = true;
                gui.Label(285, 140f, 390, 280f, "Authentication Fail", 24, Color.white, TextAnchor.MiddleCenter);
                break;
            case POP_TYPE.USERNAMEALREADYEXIST:
                // A taken user name also marks the server login as not credited.
                PlayerPrefs.SetString("ServerLoginCredit", "no");
                isPop = true;
                gui.Label(285, 140f, 390, 280f, "UserName Already Exist", 24, Color.white, TextAnchor.MiddleCenter);
                break;
            case POP_TYPE.GAMEEXIT:
                {
                    isPop = true;
                    gui.Label(285, 120f, 390, 280f, " Do you want to Exit?", 32, Color.white, TextAnchor.MiddleCenter);
                }
                break;
            // Shows the same exit question as GAMEEXIT, and pressing OK only closes the popup.
            case POP_TYPE.GAMECENTERLOGOUT:
                {
                    isPop = true;
                    gui.Label(285, 120f, 390, 280f, " Do you want to Exit?", 32, Color.white, TextAnchor.MiddleCenter);
                }
                break;
            default:
                break;
        }
        GUI.enabled = true;
        // Pressing OK clears the popup type, hides the loader again and resets isPop; this is the
        // only way this method closes a popup.
        if (gui.Button(407.6f, 359f, 152f, 68f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, string.Empty))
        {
            currentPopUp = POP_TYPE.NONE;
            if (IGameLoading._loadingmanager != null)
            {
                IGameLoading._loadingmanager.SetLoader(false);
            }
            isPop = false;
        }

    }


    public void PushWeekly_TournamentMessage()
    {
    }

    //	Application close event called 
    //	all possible  last minute  data SAVE takes place
    void OnApplicationQuit()
    {
        // Runs when the application quits. The level and group table are updated first so
        // PlayerPrefs.Save flushes their latest values, and then the unbiased timer end timestamp
        // is written.
        SetGameLevel();
        saveGroupTable();
        PlayerPrefs.Save();
        WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
    }


    /// <summary>
    /// Marks the current match as resumable. It sets a mode-specific save-popup flag, saves the
    /// match, and copies the live match-type flags into the "SET" keys that GetTotal_Runs_InGame
    /// reads back. PlayerPrefs.Save comes last, so every write above is flushed together.
    /// </summary>
    void OnApplicationKill()
    {
        SetGameLevel();
        saveGroupTable();
        // Tournament is tested before fun mode, so if both flags are set, only the tournament keys
        // are marked.
        if (SharedInstance.isPlayingTournament)
        {
            PlayerPrefs.SetInt("TisShowGameSaveDataPopup", 1);
            PlayerPrefs.SetInt("isPlayingTournamentSET", 1);
            PlayerPrefs.SetInt("GroupNormal", 1);
        }
        else if (SharedInstance.isFunMode)
        {
            PlayerPrefs.SetInt("HisShowGameSaveDataPopup", 1);
            PlayerPrefs.SetInt("isFunModeSET", 1);
            PlayerPrefs.SetInt("GroupNormal", 1);
        }
        else
        {
            PlayerPrefs.SetInt("QisShowGameSaveDataPopup", 1);
            PlayerPrefs.SetInt("GroupNormal", 1);

        }
        // Also sets the flag under the current prefix, which may repeat one of the mode-specific
        // writes above.
        PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 1);
        SaveData();

        // Each live flag is copied to its "SET" twin; a missing live key reads as 0 and clears the
        // flag.
        PlayerPrefs.SetInt(DataPrefix + "isBattingOnlySET", PlayerPrefs.GetInt(DataPrefix + "isBattingOnly"));
        PlayerPrefs.SetInt(DataPrefix + "isBowlingOnlySET", PlayerPrefs.GetInt(DataPrefix + "isBowlingOnly"));
        PlayerPrefs.SetInt(DataPrefix + "isBattingBowlingSET", PlayerPrefs.GetInt(DataPrefix + "isBattingBowling"));
        PlayerPrefs.SetInt(DataPrefix + "isPlayerBattingSET", PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting"));
        SavePlayerDataToServer();
        PlayerPrefs.Save();
    }



    /// <summary>
    /// Clears saved match progress. For guests, or when IngameFlag is false, all three prefixes
    /// "Q", "T" and "H" are wiped; otherwise only the current DataPrefix is.
    /// </summary>
    public void ResetNormalMatchPrefs()
    {
        string prefix = DataPrefix;
        // if player is guest, reset the data of every mode
        if (PlayerPrefs.GetInt("isLoginAsGuest") == 1 || IngameFlag == false)
        {
            // Indices 1, 2 and 3 map to "Q", "T" and "H". The team-select flag is cleared on each
            // pass, which gives the same result as clearing it once.
            for (short index = 1; index <= 3; index++)
            {
                switch (index)
                {
                    case 1:
                        prefix = "Q";
                        break;
                    case 2:
                        prefix = "T";
                        break;
                    case 3:
                        prefix = "H";
                        break;
                }
                // Called once per prefix; a call clears only keys that start with that letter.
                resetnormalPrefs(prefix);
                PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);

            }
        }
        else
        {
            resetnormalPrefs(prefix);
        }
    }
    /// <summary>
    /// Zeroes every per-match key under the given prefix, including the save-popup flag, so no
    /// resume prompt is shown for it. A key that match saving writes under a prefix but that is not
    /// listed here would keep its old value after a reset.
    /// </summary>
    private void resetnormalPrefs(string append)
    {
        PlayerPrefs.SetInt(append + "isShowGameSaveDataPopup", 0);	//don't show save popup
        PlayerPrefs.SetInt(append + "FistSaveData", 0);
        PlayerPrefs.SetInt(append + "isPlayerBattingSET", 0);


        PlayerPrefs.SetInt(append + "TotalOversToPlay", 0);
        PlayerPrefs.SetInt(append + "TotalOversToPlaySET", 0);

        PlayerPrefs.SetInt(append + "CurrentMatchRuns", 0);
        PlayerPrefs.SetInt(append + "CurrentMatchRunsSET", 0);


        PlayerPrefs.SetInt(append + "TargetRuns", 0);
        PlayerPrefs.SetInt(append + "TargetRunsSET", 0);

        PlayerPrefs.SetInt(append + "WicketCount", 0);
        PlayerPrefs.SetInt(append + "WicketCountSET", 0);
        PlayerPrefs.SetInt(append + "TotalWicketCountSET", 0);

        PlayerPrefs.SetInt(append + "TotalGameExtras", 0);

        PlayerPrefs.SetInt(append + "NoOfOversDone", 0);

        PlayerPrefs.SetInt(append + "goodBallCnt", 0);

        PlayerPrefs.SetInt(append + "NoOfBallsThrown", 0);


        PlayerPrefs.SetInt(append + "inningChange", 0);
        PlayerPrefs.SetInt(append + "MatchEnd", 0);

        PlayerPrefs.SetInt(append + "OverExtras", 0);

        PlayerPrefs.SetFloat(append + "RunRate", 0.0f);

        PlayerPrefs.SetInt(append + "runsRequireToWin", 0);

        PlayerPrefs.SetInt(append + "ballsRemaining", 0);

        //Delete all key-value pairs of the list.
        for (int index = 0; index < PlayerPrefs.GetInt(append + "BallsTypeList.Count"); index++)
        {
            // The bound is read from "BallsTypeList.Count" on each pass, and the count is only
            // zeroed after the loop, so suffixes 0 up to count-1 are deleted. Example: a count of
            // 3 deletes the keys ending in 0, 1 and 2. The key text literally contains
            // "BallsTypeList.ToString()".
            PlayerPrefs.DeleteKey(append + "BallsTypeList.ToString()" + index);
        }
        // Zeroing the count after deletion means a later reset runs this loop zero times.
        PlayerPrefs.SetInt(append + "BallsTypeList.Count", 0);

        // Set interface saved variables
        PlayerPrefs.SetInt(append + "TotalGameExtrasSET", 0);
        PlayerPrefs.SetInt(append + "NoOfOversDoneSET", 0);
        PlayerPrefs.SetInt(append + "goodBallCntSET", 0);
        PlayerPrefs.SetInt(append + "NoOfBallsThrownSET", 0);

        // Both "inningChange" and "InningChange" are zeroed.
        PlayerPrefs.SetInt(append + "InningChange", 0);

        PlayerPrefs.SetInt(append + "OverExtrasSET", 0);

        PlayerPrefs.SetFloat(append + "RunRateSET", 0.0f);

        PlayerPrefs.SetInt(append + "runsRequireToWin", 0);

        // With all three match-type flags at 0, GetTotal_Runs_InGame adds no runs for this prefix
        // until new flags are saved.
        PlayerPrefs.SetInt(append + "isBattingOnlySET", 0);
        PlayerPrefs.SetInt(append + "isBowlingOnlySET", 0);
        PlayerPrefs.SetInt(append + "isBattingBowlingSET", 0);
    }

	/// <summary>
	/// Same reset as resetnormalPrefs, fixed to the "W" prefix. It leaves the save-popup flag,
	/// "FistSaveData", "isPlayerBattingSET", the overs-to-play keys and "MatchEnd" untouched;
	/// Weekly_Sure_Quit_Popup clears the popup flag itself.
	/// </summary>
	public void ResetWeeklyMatchPrefs()
	{
		string append = "W";

		PlayerPrefs.SetInt(append + "CurrentMatchRuns", 0);
		PlayerPrefs.SetInt(append + "CurrentMatchRunsSET", 0);


		PlayerPrefs.SetInt(append + "TargetRuns", 0);
		PlayerPrefs.SetInt(append + "TargetRunsSET", 0);

		PlayerPrefs.SetInt(append + "WicketCount", 0);
		PlayerPrefs.SetInt(append + "WicketCountSET", 0);
		PlayerPrefs.SetInt(append + "TotalWicketCountSET", 0);

		PlayerPrefs.SetInt(append + "TotalGameExtras", 0);

		PlayerPrefs.SetInt(append + "NoOfOversDone", 0);

		PlayerPrefs.SetInt(append + "goodBallCnt", 0);

		PlayerPrefs.SetInt(append + "NoOfBallsThrown", 0);


		PlayerPrefs.SetInt(append + "inningChange", 0);

		PlayerPrefs.SetInt(append + "OverExtras", 0);

		PlayerPrefs.SetFloat(append + "RunRate", 0.0f);

		PlayerPrefs.SetInt(append + "runsRequireToWin", 0);

		PlayerPrefs.SetInt(append + "ballsRemaining", 0);

		//Delete all key-value pairs of the list.
		for (int index = 0; index < PlayerPrefs.GetInt(append + "BallsTypeList.Count"); index++)
		{
			PlayerPrefs.DeleteKey(append + "BallsTypeList.ToString()" + index);
		}
		PlayerPrefs.SetInt(append + "BallsTypeList.Count", 0);

		// Set interface saved variables
		PlayerPrefs.SetInt(append + "TotalGameExtrasSET", 0);
		PlayerPrefs.SetInt(append + "NoOfOversDoneSET", 0);
		PlayerPrefs.SetInt(append + "goodBallCntSET", 0);
		PlayerPrefs.SetInt(append + "NoOfBallsThrownSET", 0);

		PlayerPrefs.SetInt(append + "InningChange", 0);

		PlayerPrefs.SetInt(append + "OverExtrasSET", 0);

		PlayerPrefs.SetFloat(append + "RunRateSET", 0.0f);

		PlayerPrefs.SetInt(append + "runsRequireToWin", 0);

		PlayerPrefs.SetInt(append + "isBattingOnlySET", 0);
		PlayerPrefs.SetInt(append + "isBowlingOnlySET", 0);
		PlayerPrefs.SetInt(append + "isBattingBowlingSET", 0);
	}
    private void RefreshRewardManager()
    {
        // Reloads the reward state by calling GetRewardDatafromServer.
        GetRewardDatafromServer();
    }

    /// <summary>
    /// Animates the welcome banner one step per call while subscribed to GUIManager.OnWelcome.
    /// Starting from 0, incPosy stops at 400 after 80 calls and incrementWelcomePos reaches 80
    /// after 160 calls. The handler then unsubscribes itself and resets incrementWelcomePos to 0,
    /// but leaves incPosy as it is.
    /// </summary>
    void WelcomeScreen()
    {

        if (incPosy < 400)
        {

            incPosy += 5;
        }
        if (incrementWelcomePos < 80 || incPosy < 400)
        {

            incrementWelcomePos += 0.5f;
        }
        else
        {
            GUIManager.OnWelcome -= WelcomeScreen;
            incrementWelcomePos = 0;
        }


    }

    /// <summary>
    /// The first bat key set to "true" wins: Bat0 gives multiplier 2, Bat1 gives 4 and Bat2 gives
    /// 8. If none is "true", the previous BatPowerMultiplier and BatNo stay. Weekly_Sure_Quit_Popup
    /// multiplies match runs by this value to get coins.
    /// </summary>
    public void CalculateBatPowerMultiplier()
    {
        if (PlayerPrefs.GetString("Bat0") == "true")
        {
            BatPowerMultiplier = 2;
            BatNo = 0;
        }
        else if (PlayerPrefs.GetString("Bat1") == "true")
        {
            BatPowerMultiplier = 4;
            BatNo = 1;
        }
        else if (PlayerPrefs.GetString("Bat2") == "true")
        {
            BatPowerMultiplier = 8;
            BatNo = 2;
        }
    }




    #region BANNER ACTION
    /// <summary>
    /// Clears the three insufficient-balance banner flags.
    /// </summary>
    public void ResetBannerFlags()
    {
        isInsufficientBal = false;
        isInsufficientBal1 = false;
        isInsufficientBal2 = false;
    }
    #endregion

    /// <summary>
    /// Stores starValue in TotalStar and turns on star objects under the "Lock" child of
    /// subChallange1Object's child at the given index. starObject is looked up by path only if it
    /// is still null. Stars are only ever activated here, never deactivated.
    /// </summary>
    private void SetStar(int starValue, int index)
    {
        if (starObject == null)
        {
            starObject = GameObject.Find("SubChallanges1/BackGround/Objects");
        }
        TotalStar = starValue;

        for (int j = 0; j < 15; j++)
        {
            // For a star value of 1 to 3, the stars titleStar1 up to that value are turned on
            // under child index. Any other value turns none on.
            for (int i = 1; i < 4; i++)
            {
                if (TotalStar == i)
                {
                    for (int star = 1; star <= i; star++)
                    {
                        subChallange1Object.transform.GetChild(index).transform.Find("Lock").transform.Find("titleStar" + star).gameObject.SetActive(true);
                    }
                }

            }
        }
    }

    /// <summary>
    /// Pays the quick challenge reward once per arming of QuickChallengesOnce. The bonus reward is
    /// always paid, and each objective reward is paid only if its pref is "true". Example: bonus
    /// 100, primary met at 200 and secondary1 met at 50 give TotalChallengeReward 350, which is
    /// added to Total_Coins and stored.
    /// </summary>
    public void Quick_Challenge_CoinsEarned()
    {
        // The guard is cleared before any work, so repeated calls pay nothing until
        // QuickChallengesOnce is set to true again.
        if (QuickChallengesOnce == true)
        {
            QuickChallengesOnce = false;

            // All parts are zeroed first, so a selection outside 1 to 4 pays nothing.
            primaryCoins = 0;
            secondary1Coins = 0;
            secondary2Coins = 0;
            defaultcoins = 0;
            TotalChallengeReward = 0;

            List<UIChallengeData> _UIChallengeData = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_UIChallengeData;

            // Quick match numbers 1 to 4 select list entries 0 to 3, and the row is the current
            // option of the matching carousel, SwipeScrollableObjects2 to 5.
            if (GameManager.SharedInstance.CurrentQuickmatchSelected == 1)
            {
                List<UIChallengeInfoData> challenge1Data = _UIChallengeData[0].m_UIChallengeInfoData;
                int index = SwipeScrollableObjects2.currentSelectedOption;


                defaultcoins = challenge1Data[index].Bonus_Reward;
                if (PlayerPrefs.GetString("primaryObj") == "true")
                {
                    primaryCoins = challenge1Data[index].MainObjective_Reward;

                }
                if (PlayerPrefs.GetString("secondaryObj1") == "true")
                {
                    secondary1Coins = challenge1Data[index].Objective1_Reward;
                }
                if (PlayerPrefs.GetString("secondaryObj2") == "true")
                {
                    secondary2Coins = challenge1Data[index].Objective2_Reward;
                }

            }
            if (GameManager.SharedInstance.CurrentQuickmatchSelected == 2)
            {
                List<UIChallengeInfoData> challenge2Data = _UIChallengeData[1].m_UIChallengeInfoData;
                int index = SwipeScrollableObjects3.currentSelectedOption;


                defaultcoins = challenge2Data[index].Bonus_Reward;
                if (PlayerPrefs.GetString("primaryObj") == "true")
                {
                    primaryCoins = challenge2Data[index].MainObjective_Reward;

                }
                if (PlayerPrefs.GetString("secondaryObj1") == "true")
                {
                    secondary1Coins = challenge2Data[index].Objective1_Reward;
                }
                if (PlayerPrefs.GetString("secondaryObj2") == "true")
                {
                    secondary2Coins = challenge2Data[index].Objective2_Reward;
                }
            }
            if (GameManager.SharedInstance.CurrentQuickmatchSelected == 3)
            {
                List<UIChallengeInfoData> challenge3Data = _UIChallengeData[2].m_UIChallengeInfoData;
                int index = SwipeScrollableObjects4.currentSelectedOption;

                defaultcoins = challenge3Data[index].Bonus_Reward;
                if (PlayerPrefs.GetString("primaryObj") == "true")
                {
                    primaryCoins = challenge3Data[index].MainObjective_Reward;

                }
                if (PlayerPrefs.GetString("secondaryObj1") == "true")
                {
                    secondary1Coins = challenge3Data[index].Objective1_Reward;
                }
                if (PlayerPrefs.GetString("secondaryObj2") == "true")
                {
                    secondary2Coins = challenge3Data[index].Objective2_Reward;
                }
            }
            if (GameManager.SharedInstance.CurrentQuickmatchSelected == 4)
            {
                List<UIChallengeInfoData> challenge4Data = _UIChallengeData[3].m_UIChallengeInfoData;
                int index = SwipeScrollableObjects5.currentSelectedOption;

                defaultcoins = challenge4Data[index].Bonus_Reward;
                if (PlayerPrefs.GetString("primaryObj") == "true")
                {
                    primaryCoins = challenge4Data[index].MainObjective_Reward;

                }
                if (PlayerPrefs.GetString("secondaryObj1") == "true")
                {
                    secondary1Coins = challenge4Data[index].Objective1_Reward;
                }
                if (PlayerPrefs.GetString("secondaryObj2") == "true")
                {
                    secondary2Coins = challenge4Data[index].Objective2_Reward;
                }
            }

            int ballsRemaining = PlayerPrefs.GetInt(DataPrefix + "ballsRemaining");
            // challengerewardcoins and TotalCoinsEarned keep growing across calls, while
            // TotalChallengeReward holds only this call's reward.
            challengerewardcoins += defaultcoins + primaryCoins + secondary1Coins + secondary2Coins;
            TotalChallengeReward = defaultcoins + primaryCoins + secondary1Coins + secondary2Coins;
            TotalCoinsEarned += TotalChallengeReward;
            _TotalChallengeCoins = TotalCoinsEarned - _TotalChallengeCoins;

            Total_Coins = Total_Coins + TotalChallengeReward;

            PlayerPrefs.SetInt("Initial_coin", Total_Coins);
            PlayerPrefs.SetInt("TotalCoinsEarned", TotalCoinsEarned);
            // Reads back the value just stored, so Total_Coins is unchanged.
            Total_Coins = PlayerPrefs.GetInt("Initial_coin");
            _TotalChallengeCoins = TotalCoinsEarned - _TotalChallengeCoins;
            SavePlayerDataToServer();
        }
    }

    /// <summary>
    /// Adds 250, 500 or 750 coins for a first star count of 1, 2 or 3. The checks run in that
    /// order, so a match on the 1 test wins over any later one. Each objective whose pref is "true"
    /// sets its coin field to a flat 250; those fields are not added to Total_Coins here, and
    /// nothing is written to PlayerPrefs.
    /// </summary>
    private void Group_1_SubChallenges()
    {
        if (PlayerPrefs.GetInt("SC_First_StarCount1") == 1 || PlayerPrefs.GetInt("SC_First_StarCount2") == 1 || PlayerPrefs.GetInt("SC_First_StarCount3") == 1)
        {
            Total_Coins += 250;
        }
        else if (PlayerPrefs.GetInt("SC1_First_StarCounter") == 2 || PlayerPrefs.GetInt("SC_First_StarCount2") == 2 || PlayerPrefs.GetInt("SC_First_StarCount3") == 2)
        {
            Total_Coins += 500;
        }
        else if (PlayerPrefs.GetInt("SC1_First_StarCounter") == 3 || PlayerPrefs.GetInt("SC_First_StarCount2") == 3 || PlayerPrefs.GetInt("SC_First_StarCount3") == 3)
        {
            Total_Coins += 750;
        }

        if (PlayerPrefs.GetString("primaryObj") == "true")
        {
            primaryCoins = 250;

        }
        if (PlayerPrefs.GetString("secondaryObj1") == "true")
        {
            secondary1Coins = 250;
        }
        if (PlayerPrefs.GetString("secondaryObj2") == "true")
        {
            secondary2Coins = 250;
        }



    }
}
