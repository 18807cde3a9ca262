/*
 * Registers one handler per game state, draws the menu and popup screens, keeps coin and score
 * counters in PlayerPrefs, and loads gameplay scenes. Each screen method draws its textures and
 * buttons through the gui helper and acts on a button's result in the same call, usually by moving
 * GameStates to another state. DataPrefix is set before play starts, so per-mode PlayerPrefs keys
 * get a separate namespace such as "H" or "QC". StartTime and PlateOffset/reverse are fields
 * shared by the timed loading screen and the three banner-slide methods, so running any of these
 * resets the timing or the slide for the others.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;
using Newtonsoft.Json;

public partial class GameManager : MonoBehaviour
{
      
    /// <summary>
    /// Binds each GAME_STATE to the method that handles it. A few states map to methods with empty
    /// bodies here (store, MainMenu, SelectTeam, DailyBonus, None and others), so entering one of
    /// those draws nothing from these methods.
    /// </summary>
    public void RegisterGameStates()
    {
        GameStates.RegisterStates(GAME_STATE.LOADING, Loading);
        GameStates.RegisterStates(GAME_STATE.SOUND_ONOFF, SoundOnOff);
        GameStates.RegisterStates(GAME_STATE.MAIN_MENU, MainMenu);
        GameStates.RegisterStates(GAME_STATE.SELECT_TEAM, SelectTeam);
        GameStates.RegisterStates(GAME_STATE.OTHER_SELECTION, OtherSelectionGameMode);
        GameStates.RegisterStates(GAME_STATE.PLAY_MODE, Playmode);
        GameStates.RegisterStates(GAME_STATE.ABOUT_US, AboutUs);
        GameStates.RegisterStates(GAME_STATE.HELP, help);
        GameStates.RegisterStates(GAME_STATE.INGAME, InGame);
        GameStates.RegisterStates(GAME_STATE.PAUSE_MENU, PauseMenu);
        GameStates.RegisterStates(GAME_STATE.SCORE_BOARD, ScoreBoard);
        GameStates.RegisterStates(GAME_STATE.STORE, store);
        GameStates.RegisterStates(GAME_STATE.ACHIEVEMENTS, Achievements);
        GameStates.RegisterStates(GAME_STATE.SELECT_TEAM_TOUR, SelectTeamTour);
        GameStates.RegisterStates(GAME_STATE.GROUP_POINTS_TABLE, GroupsPointTable);
        GameStates.RegisterStates(GAME_STATE.OTHER_SELECTIONTOUR, OtherSelectionTour);
        GameStates.RegisterStates(GAME_STATE.INNINGS_END, InningsEnd);
        GameStates.RegisterStates(GAME_STATE.PAUSE_TO_MAIN_MENU, Pause_Main_Menu);
        GameStates.RegisterStates(GAME_STATE.GAME_DECISION, GameDecision);
        GameStates.RegisterStates(GAME_STATE.START_BATSMAN_SELECT_SCREEN, StartBatsmanSelectScreen);
        GameStates.RegisterStates(GAME_STATE.BATSMAN_SELECT_SCREEN, BatsmanSelectScreen);
        GameStates.RegisterStates(GAME_STATE.BOWLER_SELECT_SCREEN, BowlerSelectScreen);
        GameStates.RegisterStates(GAME_STATE.POPUP_CONFIRMATION, PopUp_Confirmation);
        GameStates.RegisterStates(GAME_STATE.POPUP_SUCCESS, PopUP_Success);
        GameStates.RegisterStates(GAME_STATE.TOUR_TEAMS_MATCH, Tour_Teams_Match);
        GameStates.RegisterStates(GAME_STATE.SETTINGS, settings);
        GameStates.RegisterStates(GAME_STATE.DAILY_BONUS, DailyBonus);
        GameStates.RegisterStates(GAME_STATE.GAMEDATASAVE_POPUP, GameDataSave_Popup);
        GameStates.RegisterStates(GAME_STATE.MINIGAMES, MiniGames);
        GameStates.RegisterStates(GAME_STATE.INSUFFICIENT_COINS_POPUP, InsufficientCoinsPopUp);
        GameStates.RegisterStates(GAME_STATE.QUICK_CHALLANGES, QuickChallenges);
        GameStates.RegisterStates(GAME_STATE.SUB_CHALLANGES_ONE, SubChallenges_One);
        GameStates.RegisterStates(GAME_STATE.SUB_CHALLANGES_TWO, SubChallenges_Two);
        GameStates.RegisterStates(GAME_STATE.SUB_CHALLANGES_THREE, SubChallenges_Three);
        GameStates.RegisterStates(GAME_STATE.SUB_CHALLANGES_FOUR, SubChallenges_Four);
        GameStates.RegisterStates(GAME_STATE.QUICK_CHALLANGES_LOAD, Quick_Challenge_Mode);
        GameStates.RegisterStates(GAME_STATE.SPIN_TO_WIN, Spin_To_Win);
        GameStates.RegisterStates(GAME_STATE.NONE, None);
        GameStates.RegisterStates(GAME_STATE.GPGS, GPGSScreen);
        GameStates.RegisterStates(GAME_STATE.LEGAL_AGREEMENT, LegalAgreementScreen);
        GameStates.RegisterStates(GAME_STATE.FACEBOOK_CONTEST, Facebook_Contest);
        GameStates.RegisterStates(GAME_STATE.GAMECENTER, Gamecenter);
    }
    void store()
    {
    }
    private void X_Logo_Screen()
    {
    }

    private void Tribute_Screen()
    {
    }

    private void TermsCon()
    {
    }

    public void Quick_Challenge_Mode()
    {
    }

    /// <summary>
    /// Charges the entry price for the quick challenge picked in the swipe list. Options 0–2 cost
    /// 500, options 3–8 cost 1000 and options 9–14 cost 2500. Any other index matches no case, so
    /// nothing is deducted but the balance is still saved. For example, option 4 with 1200 coins
    /// leaves 700.
    /// </summary>
    void Quick_Challenge_CoinsDeduction()
    {
        switch (SwipeScrollableObjects2.currentSelectedOption)
        {
            case 0:
            case 1:
            case 2:
                Total_Coins = Total_Coins - 500;
                break;

            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
                Total_Coins = Total_Coins - 1000;
                break;

            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
                Total_Coins = Total_Coins - 2500;
                break;     
        }
        // Writes the new balance to "Initial_coin" and reads it back, so the field and the stored
        // value stay in step.
        PlayerPrefs.SetInt("Initial_coin", Total_Coins);
        Total_Coins = PlayerPrefs.GetInt("Initial_coin");
    }

    void Logo_Screen()
    {
    }

    /// <summary>
    /// Shows the loading background until 5 seconds have passed since StartTime. It then restarts
    /// StartTime so the next timed step measures from this moment, and moves on to SOUND_ONOFF.
    /// </summary>
    void Loading()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_BG_LOADING);
        if (Time.time - StartTime >= 5.0f)
        {
            StartTime = Time.time;
            GameStates.SetCurrent_State_TO(GAME_STATE.SOUND_ONOFF);
        }
    }

    public void ChangeGoTomainMenu()
    {
    }

    /// <summary>
    /// Both buttons lead to the same next state. Neither one changes a sound setting in this
    /// method.
    /// </summary>
    void SoundOnOff()
    {
        #region OkButton
        if (gui.Button(450f, 70f, 50f, 30f, IMAGE_TYPE.BTN_PLAY_NORMAL, IMAGE_TYPE.BTN_PLAY_ACTIVE, true))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);
        }
        #endregion 
        #region OnBtn
        if (gui.Button(570f, 70f, 50f, 30f, "On"))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);
        }
        #endregion
    }

    
    /// <summary>
    /// Reloads Total_Runs from PlayerPrefs first, so any unsaved value in the field is replaced by
    /// the stored total. That stored total is written back and posted as the score, while coins and
    /// power-ups are saved from their fields.
    /// </summary>
    public void SaveInGameData()
    {
        Total_Runs = PlayerPrefs.GetInt("Total_Runs");
        PlayerPrefs.SetInt("Initial_coin", Total_Coins);
        PlayerPrefs.SetInt("Total_PowerUp", Total_PowerUp);
        PlayerPrefs.SetInt("Total_Runs", Total_Runs);
        GPGSManager.Instance.PostScore("YOUR_LEADERBOARD_ID", Total_Runs);
        SaveData();
    }

    /// <summary>
    /// Prepares for a scene change and then loads the scene. "InGame" is turned into a ground scene
    /// chosen by GroundIndex, and every other name is loaded directly.
    /// </summary>
    void LoadLevel(string LevelName)
    {
        // Any exception from stopping the menu music is swallowed, so a missing camera or sound
        // object cannot block the scene load.
        try
        {
            if (Camera.main != null)
            {
                MySound.StopSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform);
            }
        }
        catch (Exception)
        {

        }
              
        // isLoading is set and DataPrefix is stored before leaving, and the quit and kill handlers
        // run while this scene's state still exists.
        isLoading = true;

        PlayerPrefs.SetString("DataPrefix", DataPrefix);
        OnApplicationQuit();
        OnApplicationKill();

        //This if condition is used to load the selected ground
        if (LevelName == "InGame")
        {
            Main.MyUiMenuControl.SetMenuState(UIState.MState.INGAME, false);
            // Only ground indices 0, 1 and 2 have a scene. Any other GroundIndex loads nothing,
            // even though isLoading is already true and the menu state has already changed.
            switch (GroundIndex)
            {
                case 0:
                    StartCoroutine(WaitForLoadingScreen("Feroz_Shah_Kotla"));
                    break;
                case 1:
                    StartCoroutine(WaitForLoadingScreen("Rajkot"));
                    break;
                case 2:
                    StartCoroutine(WaitForLoadingScreen("Mohali"));
                    break;
            }
        }
        else
        {
            Application.LoadLevel(LevelName);
        }
    }

    /// <summary>
    /// Waits one second before loading, which gives the INGAME menu state set just before this a
    /// frame window to show.
    /// </summary>
    IEnumerator WaitForLoadingScreen(string LevelName)
    {
        yield return new WaitForSeconds(1f);
        Application.LoadLevel(LevelName);
    }

    /// <summary>
    /// Sets up a fixed fun-mode match and starts it: team 0 bats against team 1, the first overs
    /// option is used, batting only, on ground 2. The prefixed keys use whatever DataPrefix the
    /// caller set, which is "H" when called from MiniGames.
    /// </summary>
    void setFunModeParameters()
    {
        isFunMode = true;
        isBackview = true;
        showstartfunmodeinfo = true;

        playerTeamIndex = 0;
        opponentTeamIndex = 1;
        isBattingOnly = true;
        OverIndex = 0;

        PlayerPrefs.SetInt(DataPrefix + "playerTeamIndex", playerTeamIndex);
        PlayerPrefs.SetInt(DataPrefix + "opponentTeamIndex", opponentTeamIndex);

        GroundIndex = 2;

        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);

        PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 1);
        PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
        PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 0);

        PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", 1);
        PlayerPrefs.SetInt(DataPrefix + "GroundIndex", GroundIndex);
        // overs and OversLimit are both indexed by OverIndex (0 here), so both arrays must have at
        // least one entry.
        PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);
        OverLimit = OversLimit[OverIndex];

        PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);

        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        // "FunGame" is not "InGame", so LoadLevel loads this scene directly rather than going
        // through the ground switch.
        LoadLevel("FunGame");
    }


    public void QuickMatchButton()
    {
    }

    public void Tournament()
    {
    }

    public void Challenges()
    {
        // "QC" keeps the quick-challenge PlayerPrefs keys separate from the keys of other modes.
        DataPrefix = "QC";
        isgatchGame = false;
        isPlayingQuickChallenges = true;
        isShowQuickChallengesScreen = true;
        GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES);
    }

    public void MiniGame()
    {
        GameStates.SetCurrent_State_TO(GAME_STATE.SPIN_TO_WIN);
        isPlayingQuickChallenges = false;
    }

    public void MainMenu()
    {
    }

    /// <summary>
    /// Shows a notice popup. When both flags are set, the no-internet text wins because it is
    /// assigned last. When neither is set, the label is empty. OK clears only the no-internet flag,
    /// so the no-login flag stays set for the next visit.
    /// </summary>
    private void Gamecenter()
    {
        string notifyTextVal = string.Empty;
        if (GamecenterNoLogin == true)
        {
            notifyTextVal = "Sign in with Game Center from device Settings to enable";
        }
        if (GamecenterNoInternet == true)
        {
            notifyTextVal = "No Internet Connection !!";
        }
        Debug.Log("here i come");
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(86, 128, 788, 367, IMAGE_TYPE.NEW_TEX_POPUP_COMMON_BG);

        gui.Label(251, 227, 471, 120, notifyTextVal, 35, Color.white, TextAnchor.MiddleCenter);

        if (gui.Button(405f, 355f, 128f, 64f, IMAGE_TYPE.NEW_BTN_OK_NORMAL, IMAGE_TYPE.NEW_BTN_OK_ACTIVE, false))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            GamecenterNoInternet = false;
        }
    }
    /// <summary>
    /// Slides a banner by PlateOffset in steps of 4 up to PlateMovement, then holds it until
    /// optionButtonClick is at least 1, then slides it back. For example, with PlateMovement 20 the
    /// offset goes 4, 8 … 24, where it turns around and clears optionButtonClick. After the clicks
    /// it goes 20 … 0, then -4, and it is reset to 0 only when isOptionClick is true.
    /// </summary>
    public void moveBanner()
    {      
        if ((PlateOffset <= PlateMovement) && !reverse)
        {
            PlateOffset = PlateOffset + 4;
        }
        else if (!reverse)
        {
            reverse = true;
            optionButtonClick = 0;

        }
        if (reverse && PlateOffset >= 0 && optionButtonClick >= 1)
        {
            PlateOffset = PlateOffset - 4;
        }
        else if (reverse && PlateOffset <= 0 && isOptionClick)
        {
            isOptionClick = false;
            reverse = false;
            PlateOffset = 0;
        }
    }
    /// <summary>
    /// Works the same slide as moveBanner, but the return starts 3 seconds after the banner turns
    /// around instead of waiting for a click. Because StartTime is shared, this overwrites the
    /// loading timer. If isInsufficientBal1 is false, the offset rests at -4 until the flag is set.
    /// </summary>
    public void moveBanner1()
    {
        if ((PlateOffset <= PlateMovement) && !reverse)
        {
            PlateOffset = PlateOffset + 4;
        }
        else if (!reverse)
        {
            reverse = true;
            StartTime = Time.time;

        }
        if (reverse && PlateOffset >= 0 && (Time.time - StartTime) >= 3.0f)
        {
            PlateOffset = PlateOffset - 4;
        }
        else if (reverse && PlateOffset <= 0 && isInsufficientBal1)
        {
            isInsufficientBal1 = false;
            reverse = false;
            PlateOffset = 0;
        }
    }
    /// <summary>
    /// Identical to moveBanner1, except that the final reset waits on isInsufficientBal2.
    /// </summary>
    public void moveBannerForWeekly()
    {
        if ((PlateOffset <= PlateMovement) && !reverse)
        {
            PlateOffset = PlateOffset + 4;
        }
        else if (!reverse)
        {
            reverse = true;
            StartTime = Time.time;

        }
        if (reverse && PlateOffset >= 0 && (Time.time - StartTime) >= 3.0f)
        {
            PlateOffset = PlateOffset - 4;
        }
        else if (reverse && PlateOffset <= 0 && isInsufficientBal2)
        {
            isInsufficientBal2 = false;
            reverse = false;
            PlateOffset = 0;
        }
    }

    /// <summary>
    /// Rereads every counter from PlayerPrefs on each call, so values saved elsewhere show on the
    /// very next draw. Only coins and Total_level are drawn.
    /// </summary>
    public void DrawPowerStrip()
    {
        //Use here to make Power Ups Update instantly
        Total_Coins = PlayerPrefs.GetInt("Initial_coin");
        Total_PowerUp = PlayerPrefs.GetInt("Total_PowerUp");
        Total_Runs = PlayerPrefs.GetInt("Total_Runs");       
        Weekly_Total_PowerUp = PlayerPrefs.GetInt("WTotal_PowerUp");
        Weekly_Tournament_TotalRuns = PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns");

        gui.DrawTexture(498f, 0f, 681f, 42f, IMAGE_TYPE.TEX_STRIP_POWERUP);
        gui.Label(695f, -2f, 250f, 50f, "" + Total_Coins, 20, Color.white, TextAnchor.MiddleCenter);       
        gui.Label(931f, 9f, 250f, 50f, "" + Total_level, 20, Color.white);
    }

    /// <summary>
    /// Shows the mini-game menu, which has spin-to-win, fun mode and back.
    /// </summary>
    public void MiniGames()
    {
        gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(78f, 85f, 804f, 434f, IMAGE_TYPE.TEX_TOSS_BG);
        gui.DrawTexture(250f, 38f, 500f, 102f, IMAGE_TYPE.TEX_FUN_GAME_TITLE);

        #region SpinAndWin
        if (gui.Button(162f, 175f, 319f, 233f, IMAGE_TYPE.BTN_FUN_GAME_SPINNWIN_NORMAL, IMAGE_TYPE.BTN_FUN_GAME_SPINNWIN_NORMAL, false))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.SPIN_TO_WIN);
        }

        #endregion
        #region FunMode
        if (gui.Button(476f, 175f, 317f, 233f, IMAGE_TYPE.BTN_FUN_GAME_HITNSCORE_NORMAL, IMAGE_TYPE.BTN_FUN_GAME_HITNSCORE_NORMAL, false))
        {
            // The prefix must be set before the two checks below, because it picks which mode's
            // saved-game flags are read.
            DataPrefix = "H";           
            // A saved fun-mode game diverts to the save popup, and only when both flags are
            // exactly 1. Otherwise the per-mode flags are cleared and a fresh fun match starts.
            if((PlayerPrefs.GetInt(DataPrefix + "isShowGameSaveDataPopup") == 1) && (PlayerPrefs.GetInt(DataPrefix + "FistSaveData") == 1))
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.GAMEDATASAVE_POPUP);
            }
            else
            {
                isVunglePlayedForFreeCoins = false;
                isPlayingTournament = false;
                isPlayingTournament = false;
                isInsufficientBal2 = false;
                IngameFlag = false;
                isgatchGame = false;
                setFunModeParameters();
            }         
        }
        #endregion

        #region BackButton
        // Clearing isBackKeyPressed stops the same back press from also being handled by the next
        // screen.
        if (gui.Button(19f, 572f, 96f, 68f, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE, false) || gui.isBackKeyPressed)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            gui.isBackKeyPressed = false;
            isbackkey = false;
        }

        #endregion
    }
    /// <summary>
    /// Lets the player pick a ball pack with toggles and pay coins to start the mini-game scene.
    /// The coins shown and spent come from "TotalCoinsEarned", not from "Initial_coin".
    /// </summary>
    public void Spin_To_Win()
    {
        isgatchGame = true;
        gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(370f, 72f, 220f, 26f, IMAGE_TYPE.TEX_SPIN_TO_WIN_TEXT);
        gui.DrawTexture(90f, 115f, 778f, 411f, IMAGE_TYPE.TEX_SPIN_TO_WIN_BG);

        #region BuyCoins

        if (gui.Button(740f, 5f, 201f, 68f, IMAGE_TYPE.BTN_FREECOINS_NORMAL, IMAGE_TYPE.BTN_FREECOINS_ACTIVE, false))
        {
            RGAnalyticsManager.SendEvent("minigames", "Free Coins", "", "", "", "", "", "", "", "", "", "", "", "", "");
        }

        #endregion
        #region Initial_Coins
        gui.DrawTexture(34f, 20f, 140f, 47f, IMAGE_TYPE.TEX_MENU_COINS_BG);
        gui.Label(86f, 25f, 105f, 28f, "" + PlayerPrefs.GetInt("TotalCoinsEarned"), 20, Color.white, TextAnchor.MiddleLeft);

        #endregion

        // Each selected toggle parses its currentValue as the ball count, so a non-numeric value
        // makes int.Parse throw. It also records the index and clears the other toggles, so only
        // one pack stays selected. Only indices 0–5 have a tick position.
        for (int i = 0; i < buttonList.Length; i++)
        {
            toggleBtn = buttonList[i];
            toggleBtn.isSelected = GUI.Toggle(toggleBtn.position, toggleBtn.isSelected, string.Empty, GUIStyle.none);

            if (toggleBtn.isSelected)
            {              
                switch (i)
                {
                    case 0:
                        gui.DrawTexture(171, 218, 37, 36, IMAGE_TYPE.TEX_SPIN_TO_WIN_TICK_SIGN);
                        purchasedBalls = int.Parse(toggleBtn.currentValue);
                        currentIndex = i;
                        resetOtherButtons(currentIndex);
                        break;
                    case 1:
                        gui.DrawTexture(171f, 256f, 37f, 36f, IMAGE_TYPE.TEX_SPIN_TO_WIN_TICK_SIGN);
                        purchasedBalls = int.Parse(toggleBtn.currentValue);
                        currentIndex = i;
                        resetOtherButtons(currentIndex);
                        break;
                    case 2:
                        gui.DrawTexture(171, 298, 37, 36, IMAGE_TYPE.TEX_SPIN_TO_WIN_TICK_SIGN);
                        purchasedBalls = int.Parse(toggleBtn.currentValue);
                        currentIndex = i;
                        resetOtherButtons(currentIndex);
                        break;
                    case 3:
                        gui.DrawTexture(171f, 338f, 37f, 36f, IMAGE_TYPE.TEX_SPIN_TO_WIN_TICK_SIGN);
                        purchasedBalls = int.Parse(toggleBtn.currentValue);
                        currentIndex = i;
                        resetOtherButtons(currentIndex);
                        break;
                    case 4:
                        gui.DrawTexture(171f, 377f, 37f, 36f, IMAGE_TYPE.TEX_SPIN_TO_WIN_TICK_SIGN);
                        purchasedBalls = int.Parse(toggleBtn.currentValue);
                        currentIndex = i;
                        resetOtherButtons(currentIndex);
                        break;
                    case 5:
                        gui.DrawTexture(171f, 420f, 37f, 36f, IMAGE_TYPE.TEX_SPIN_TO_WIN_TICK_SIGN);
                        purchasedBalls = int.Parse(toggleBtn.currentValue);
                        currentIndex = i;
                        resetOtherButtons(currentIndex);
                        break;
                }
            }
        }

        // Reads entries 0 to 5 directly, so buttonList must hold at least six toggles.
        if(   buttonList[0].isSelected || buttonList[1].isSelected || buttonList[2].isSelected
           || buttonList[3].isSelected || buttonList[4].isSelected || buttonList[5].isSelected)
        {
            isAllowContinue = true;

        }
        else
        {
            isAllowContinue = false;
        }

        #region BackButton
        if (gui.Button(19f, 572f, 96f, 68f, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE, false) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            SharedInstance.isbackkey = false;
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }

        #endregion

        #region ContinueButton

        // The Continue button is disabled until a pack is chosen. GUI.enabled is set back to true
        // afterwards so that controls drawn later are not disabled as well.
        GUI.enabled = isAllowContinue;
        if (gui.Button(847f, 572f, 96f, 68f, IMAGE_TYPE.BTN_CONTINUE_ARROW_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ARROW_ACTIVE, false))
        {
            // DeductCoins is indexed by the last selected pack. For example, 300 coins and a cost
            // of 200 leaves 100 saved, the pack's ball count is stored as "totalBalls", and the
            // scene loads. State NONE means no menu screen is drawn during the load. Too few coins
            // opens the insufficient-coins popup instead.
            if(TotalCoinsEarned >= DeductCoins[currentIndex])
            {
                gui.isBackKeyPressed = false;
                isbackkey = false;
                TotalCoinsEarned = TotalCoinsEarned - DeductCoins[currentIndex];
                PlayerPrefs.SetInt("TotalCoinsEarned", TotalCoinsEarned);
                PlayerPrefs.SetInt("totalBalls", purchasedBalls);
                GameStates.SetCurrent_State_TO(GAME_STATE.NONE);
                GUIManager.SharedInstance.ActiveLoadingObjects(true);
                isLoading = true;              
                Application.LoadLevel("MINI_GAME_GECHA");
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.INSUFFICIENT_COINS_POPUP);
            }            
        }
        GUI.enabled = true;
        #endregion
    }

    /// <summary>
    /// Clears every toggle except the one at the given index. An index outside the list clears all
    /// of them.
    /// </summary>
    void resetOtherButtons(int ignoreThisNumber)
    {
        for (int i = 0; i < buttonList.Length; i++)
        {
            if (i != ignoreThisNumber)
            {
                buttonList[i].isSelected = false;
            }
        }
    }

    void None()
    {
    }

    /// <summary>
    /// Both Close and Continue return to GameStates.previousState, which is the screen that opened
    /// the popup. Continue only logs a message here and grants nothing.
    /// </summary>
    public void InsufficientCoinsPopUp()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(72f, 88f, 812f, 421f, IMAGE_TYPE.TEX_SPINTOWIN_BG_1);
        gui.DrawTexture(165, 160, 638, 57, IMAGE_TYPE.TEX_POPUP_INSUFFICIENT_COINS_TEXT);
        gui.DrawTexture(168, 235, 617, 36, IMAGE_TYPE.TEX_POPUP_INSUFFICIENT_COINS_DESCRIPTION);

        #region Close
        if (gui.Button(820f, 90f, 60f, 58f, IMAGE_TYPE.BTN_POPUP_INSUFFICIENT_COINS_CLOSE_NORMAL, IMAGE_TYPE.BTN_POPUP_INSUFFICIENT_COINS_CLOSE_ACTIVE, false) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            isbackkey = false;
            GameStates.SetCurrent_State_TO(GameStates.previousState);
            MySound.playSound(SOUND_CLIP.BUTTON_CLICK, MySound.SharedInstance.transform, false);
        }
        #endregion

        #region Continue
        if (gui.Button(360f, 392f, 232f, 64f, IMAGE_TYPE.BTN_POPUP_INSUFFICIENT_COINS_CONTINUE_NORMAL, IMAGE_TYPE.BTN_POPUP_INSUFFICIENT_COINS_CONTINUE_ACTIVE, false))
        {
            Debug.LogError("Show Video");
            gui.isBackKeyPressed = false;
            isbackkey = false;
            GameStates.SetCurrent_State_TO(GameStates.previousState);
            MySound.playSound(SOUND_CLIP.BUTTON_CLICK, MySound.SharedInstance.transform, false);
        }
        #endregion
    }

    public void DailyBonus()
    {
    }

    /// <summary>
    /// Handles a finished rewarded video, checking in order. An open in-game popup comes first: it
    /// sends the match to the toss screen and closes the popup. A pending spin request comes next:
    /// it marks the video as watched and sets the spin timer's end to now, so the timer is already
    /// over, then saves that timestamp. Otherwise only an analytics event with the reward and the
    /// current coin count is sent, and no coins are added in this method.
    /// </summary>
    public void OnVideoAddSeenSuccessful(string reward)
    {
        if (InGamecontroller.SharedInstance.m_isPopupActive)
        {
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.NONE);
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TOSS_SCREEN);
            InGamecontroller.SharedInstance.m_isPopupActive = false;
        }
        else if (GachaManager.RequestedVideo == true)
        {
            GachaManager.SharedInstance.VideoWatched = true;
            GachaManager.RequestedVideo = false;
            GachaManager.SharedInstance.GACHAUnbiasedTimerEndTimeStamp = UnbiasedTime.Instance.Now().AddSeconds(0);
            SharedInstance.WriteTimestamp("unbiasedTimerGacha", GachaManager.SharedInstance.GACHAUnbiasedTimerEndTimeStamp);
            RGAnalyticsManager.SendEvent("Spin", "Unlock", "", "", "", "", "", "", "", "", "", "", "", "", "");
           
        }     
       else
        {
            RGAnalyticsManager.SendEvent("Main_Menu", "Get_Free", "", "", "", "", "", "", "", "", "", "Source", "1", reward + "", Total_Coins + "");
        }
    }

    /// <summary>
    /// Shows the reward message. OK or back only clears the back-key flags, and no state change
    /// happens in this method.
    /// </summary>
    void PopUp_Video_Success()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_TRANSPERANCY);
        gui.DrawTexture(192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(273f, 234f, 390f, 106f, "Congratulations! You have been rewarded with " + RewardedCoins + " Coins", 27, RewardedCoinColor, TextAnchor.UpperCenter);
        if (gui.Button(410f, 350f, 121f, 67f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            isbackkey = false;
        }
    }

    /// <summary>
    /// Drawn while isShowTeamPopUp is set. OK or back clears that flag, which closes the alert.
    /// </summary>
    void AlertPopUp()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(86f, 128f, 788f, 367f, IMAGE_TYPE.NEW_TEX_POPUP_COMMON_BG);
        gui.Label(250f, 225f, 492f, 250f, "Both Team cannot be same. \n Please select another team as opponent.", 36, Color.white, TextAnchor.UpperCenter);

        if (gui.Button(405f, 369f, 128f, 64f, IMAGE_TYPE.NEW_BTN_OK_NORMAL, IMAGE_TYPE.NEW_BTN_OK_ACTIVE, false) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            isShowTeamPopUp = false;
        }       
    }

    void SelectTeam()
    {
    }    

    /// <summary>
    /// Hides the team canvas and both selection panels before returning to the main menu, so they
    /// do not stay over the menu.
    /// </summary>
    public void QM_BackButtonClick()
    {
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform, false);
        CanvasTeam.SetActive(false);
        QM_TeamSelectPanel.SetActive(false);
        Tour_TeamSelectPanel.SetActive(false);
        GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        gui.isBackKeyPressed = false;
        isbackkey = false;
    }
    /// <summary>
    /// Refuses to continue when both quick-match indices pick the same team. It sets the alert flag
    /// and leaves the panels open. Otherwise it saves the team indices under unprefixed keys,
    /// unlike setFunModeParameters, resolves both teams and moves on to the other-selection screen.
    /// </summary>
    public void QM_NextButtonClick()
    {
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform, false);
        if (QM_PlayerTeamIndex == QM_OpponentTeamIndex)
        {
            isShowTeamPopUp = true;
            return;
        }
        CanvasTeam.SetActive(false);
        QM_TeamSelectPanel.SetActive(false);
        Tour_TeamSelectPanel.SetActive(false);
        PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);
        PlayerPrefs.SetInt("opponentTeamIndex", opponentTeamIndex);
        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);
        GameStates.SetCurrent_State_TO(GAME_STATE.OTHER_SELECTION);
    }
}
