/*
 * Drives the menu callbacks that take a match from team choice through stadium and play-mode
 * selection, the in-match batsman and bowler pick screens, and the innings and match summaries.
 * Each handler writes the chosen settings to PlayerPrefs (some keys prefixed with DataPrefix, some
 * not) and to shared GameManager fields such as the team indexes, PlayerTeam and OpponentTeam. It
 * then moves on through Main.MyUiMenuControl menu states, GameStates and scene loads. The pick
 * screens use one-shot flags: while selectBatsman or selectBowler is true, the next call picks a
 * player and clears the flag, and the continue handlers set it back to true. In a tournament,
 * group standing and group match lead to stadium selection, which loads the match, and the match
 * summary decides the next round from the win count and round index.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using DG.Tweening;

public partial class GameManager : MonoBehaviour {
    /// <summary>
    /// Turns off the target display, marks a tournament as in progress, and stores the combined
    /// bat-and-bowl mode flags under unprefixed keys before showing the group match screen.
    /// </summary>
    public void OnGroupStandingNextButtonClick() {
        ShowTargetScoreToPlayer.showTarget = false;

        isPlayingTournament = true;

        PlayerPrefs.SetInt("isBattingOnly", 0);
        PlayerPrefs.SetInt("isBowlingOnly", 0);
        PlayerPrefs.SetInt("isBattingBowling", 1);

        // The active indexes are copied from the tournament ones first, because GetTeamInfo is
        // called with them to rebuild both team lists.
        playerTeamIndex = TournamentplayerTeamIndex;
        opponentTeamIndex = TournamentOppenentTeamIndex;

        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);

        Main.MyUiMenuControl.SetMenuState(UIState.MState.GROUP_MATCH, true);
    }

    /// <summary>
    /// Does nothing unless SwitchFromSelectTeamToGroupStanding is set, and
    /// OnTournamentStadiumSelectionNextButtonClick clears it. ShowTournamentTeamSelectScreen is set
    /// to 1 by that same method. So before a tournament match has been started, back returns to the
    /// tournament menu; after one, it reloads the MainMenu scene.
    /// </summary>
    public void OnGroupStandingBackButtonClick() {
        if (SwitchFromSelectTeamToGroupStanding) {
            // Both back-key flags are cleared before leaving; isbackkey also gates every button on
            // the pick screens below.
            gui.isBackKeyPressed = false;
            isbackkey = false;

            isPlayingTournament = false;
            if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0) {
                Main.MyUiMenuControl.SetMenuState(UIState.MState.TOURNAMENT, true);
            }
            else {
                Main.MyUiMenuControl.SetMenuState(UIState.MState.MAIN_MENU, true);
                Application.LoadLevel("MainMenu");
            }
        }
    }

    //GROUP MATCH
    public void OnGroupMatchNextButtonClick() {
        // Works like the group standing handler but keeps the target display as it is. Because
        // isPlayingTournament is set here, the stadium screen's next button later goes to
        // OnTournamentStadiumSelectionNextButtonClick instead of the quick match path.
        isPlayingTournament = true;

        PlayerPrefs.SetInt("isBattingOnly", 0);
        PlayerPrefs.SetInt("isBowlingOnly", 0);
        PlayerPrefs.SetInt("isBattingBowling", 1);

        playerTeamIndex = TournamentplayerTeamIndex;
        opponentTeamIndex = TournamentOppenentTeamIndex;

        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);

        // Runs after both team lists have been rebuilt from the tournament indexes.
        setTournamentParameters();
        Main.MyUiMenuControl.SetMenuState(UIState.MState.STADIUM_SELECTION, true);
    }

    //Tournament
    void OnTournamentStadiumSelectionNextButtonClick() {
        // overs and OversLimit are read at the same OverIndex, so both arrays must be at least
        // that long. With OverIndex 1, overs[1] goes to prefs and OversLimit[1] to OverLimit.
        PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);
        OverLimit = OversLimit[OverIndex];
        PlayerPrefs.SetInt(DataPrefix + "DifficultyIndex", DifficultyIndex);

        PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
        PlayerPrefs.SetInt("isBattingBowling", 1);
        LoadSelectedPlayMode();
        SwitchFromSelectTeamToGroupStanding = false;

        // The guard is reset in prefs and in the field, so OnMatchSummaryNextButtonClick counts
        // this match's result once. That method sets the guard back to 1 when it finishes.
        PlayerPrefs.SetInt("b_TournamentWinCountStatus", 0);
        b_TournamentWinCountStatus = false;


        objHomeScreen.SetActive(false);
        LoadLevel("InGame");
        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);

    }

    /// <summary>
    /// Leaves a lost tournament. It clears TournamentLoseFlag, resets the tournament, turns off the
    /// save-data popup and reloads the MainMenu scene.
    /// </summary>
    public void OnTournamentLoseButtonClick() {
        TournamentLoseFlag = false;
        resetTournament();

        PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 0);
        GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        Main.MyUiMenuControl.SetMenuState(UIState.MState.MAIN_MENU, true);
        Application.LoadLevel("MainMenu");
    }


    //Quick match 
    public void OnQM_TeamSelectionNextButtonClick() {
        // Plays the click sound, then refuses two identical quick match indexes with a one-button
        // popup and stays on the screen.
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform, false);

        if (QM_PlayerTeamIndex == QM_OpponentTeamIndex) {
            Debug.Log("Cannot Select same Team on Both Side");
            isShowTeamPopUp = true;
            // Show PopUp In This CASE
            PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.ONE_BUTTON, "Both teams cannot be same. \n Please select another team as opponent.", string.Empty, null, null);
        }
        else {
            // With distinct teams, it saves the active indexes under unprefixed keys, rebuilds
            // both team lists and opens stadium selection.
            PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);
            PlayerPrefs.SetInt("opponentTeamIndex", opponentTeamIndex);
            PlayerTeam = GetTeamInfo(playerTeamIndex);
            OpponentTeam = GetTeamInfo(opponentTeamIndex);

            Main.MyUiMenuControl.SetMenuState(UIState.MState.STADIUM_SELECTION, true);
        }
    }

    /// <summary>
    /// A tournament goes straight to the tournament handler, which uses prefixed keys and loads the
    /// match. Other modes store ground, overs and difficulty under unprefixed keys and then open
    /// the play mode menu.
    /// </summary>
    public void OnStadiumSelectionNextButtonClick() {
        if (isPlayingTournament) {
            OnTournamentStadiumSelectionNextButtonClick();
        }
        else {
            MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform, false);
            PlayerPrefs.SetInt("GroundIndex", GroundIndex);
            PlayerPrefs.SetInt("TotalOversToPlay", overs[OverIndex]);
            OverLimit = OversLimit[OverIndex];
            PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);

            Main.MyUiMenuControl.SetMenuState(UIState.MState.PLAY_MODE, true);
        }

    }

    /// <summary>
    /// Starts a batting-only match. It writes ground, overs, difficulty, mode flags and team
    /// indexes, sets the INGAME state, shows the loading objects, hides the home screen and loads
    /// InGame.
    /// </summary>
    public void BattingOnly() {
        PlayerPrefs.SetInt(DataPrefix + "GroundIndex", GroundIndex);
        PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);
        OverLimit = OversLimit[OverIndex];
        // Difficulty goes under an unprefixed key here, unlike the other match settings written by
        // this method.
        PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);

        // Exactly one of the three mode flags is 1. isPlayerBatting = 1 makes the pick screens
        // below use PlayerTeam for batsmen and OpponentTeam for bowlers.
        PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 1);
        PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
        PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 0);
        PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", 1);
        PlayerPrefs.SetInt(DataPrefix + "playerTeamIndex", playerTeamIndex);
        PlayerPrefs.SetInt(DataPrefix + "opponentTeamIndex", opponentTeamIndex);


        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        GUIManager.SharedInstance.ActiveLoadingObjects(true);
        objHomeScreen.SetActive(false);
        LoadLevel("InGame");
    }

    /// <summary>
    /// Mirror of BattingOnly: the bowling-only flag is 1 and isPlayerBatting is 0, so the player's
    /// team bowls throughout.
    /// </summary>
    public void BowlingOnly() {
        PlayerPrefs.SetInt(DataPrefix + "GroundIndex", GroundIndex);
        PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);
        OverLimit = OversLimit[OverIndex];
        PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);

        PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0);
        PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 1);
        PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 0);
        // With 0 here, the pick screens pick the opponent's batsman at random and the player's
        // first available bowler.
        PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", 0);
        PlayerPrefs.SetInt(DataPrefix + "playerTeamIndex", playerTeamIndex);
        PlayerPrefs.SetInt(DataPrefix + "opponentTeamIndex", opponentTeamIndex);

        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        GUIManager.SharedInstance.ActiveLoadingObjects(true);
        objHomeScreen.SetActive(false);
        LoadLevel("InGame");
    }

    /// <summary>
    /// Starts a bat-and-bowl match and sends the match-start analytics event. isPlayerBatting is
    /// not written, so the batting side is left to be decided later. Unlike the single-role starts,
    /// the home screen is not hidden here.
    /// </summary>
    public void BatAndBowl() {
        ShowTargetScoreToPlayer.showTarget = false;
        PlayerPrefs.SetInt(DataPrefix + "GroundIndex", GroundIndex);
        PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);
        OverLimit = OversLimit[OverIndex];
        PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);

        PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0);
        PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
        PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 1);
        PlayerPrefs.SetInt(DataPrefix + "playerTeamIndex", playerTeamIndex);
        PlayerPrefs.SetInt(DataPrefix + "opponentTeamIndex", opponentTeamIndex);

        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        GUIManager.SharedInstance.ActiveLoadingObjects(true);
        LoadLevel("InGame");
        // The event is built after the scene load is requested. The side comes from the
        // GameManager field, and the toss stays false unless an InGamecontroller instance already
        // exists.
        string playerGroup = isPlayerInGroupA ? "Group_A" : "Group_B";
        string playerType = isPlayerBatting ? "Batting" : "Bowling";
        bool playerWinToss = false;
        if (InGamecontroller.SharedInstance != null) {
            playerWinToss = InGamecontroller.SharedInstance.playerWinToss;
        }
        // The argument order is: event name, group plus player team, opponent team, overs,
        // difficulty label, ground, side, two blanks, toss, ContinueOrNot, then blanks. A bool
        // joined with string.Empty becomes "True" or "False".
        RGAnalyticsManager.SendEvent("Tournament_Match_Start", playerGroup + "_" + TEAMS[TournamentplayerTeamIndex].ToString(), TEAMS[TournamentOppenentTeamIndex].ToString(), overs[OverIndex].ToString(), Difficulty[DifficultyIndex], GROUNDTODISPLAY[GroundIndex].ToString(), playerType, string.Empty, string.Empty, playerWinToss + string.Empty, ContinueOrNot + string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    /// Sends the tournament-start event once the toss is settled, with the fields BatAndBowl sends;
    /// the batting side and the toss come from the controller when one exists. Only a tournament
    /// match reports it.
    /// </summary>
    public void SendTournament_StartEvent() {
        if (!isPlayingTournament)
            return;
        string playerGroup = isPlayerInGroupA ? "Group_A" : "Group_B";
        // The GameManager field is used only as the fallback; when the controller exists it
        // replaces this value.
        bool playerBatting = isPlayerBatting;
        bool playerWinToss = false;
        if (InGamecontroller.SharedInstance != null) {
            playerBatting = InGamecontroller.SharedInstance.isPlayerBatting;
            playerWinToss = InGamecontroller.SharedInstance.playerWinToss;
        }
        string playerType = playerBatting ? "Batting" : "Bowling";
        // Same field order as the event in BatAndBowl, so both sends can be read the same way.
        RGAnalyticsManager.SendEvent("Tournament_Match_Start", playerGroup + "_" + TEAMS[TournamentplayerTeamIndex].ToString(), TEAMS[TournamentOppenentTeamIndex].ToString(), overs[OverIndex].ToString(), Difficulty[DifficultyIndex], GROUNDTODISPLAY[GroundIndex].ToString(), playerType, string.Empty, string.Empty, playerWinToss + string.Empty, ContinueOrNot + string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    //[BATSMAN SELECTION]
    public void StartBatsmanSelectScreenUI() {
        // When the opponent bats, the openers are fixed at 0 and 1. The batsman details are
        // refreshed at once, and the INGAME state is scheduled with no delay.
        if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0) {
            if (selectBatsman) {
                //PLAYER 1
                BatsManIndex = 0;
                RunnerIndex = 1;
                BatsmanScript.SharedInstance.setBatsManDetailsObject();

                setGameStateAfter(GAME_STATE.INGAME, 0f);
                // Clearing the flag turns later calls into no-ops until a continue handler sets
                // selectBatsman again.
                selectBatsman = false;
            }
        }
        else {
            // When the player bats, only the indexes are set.
            // OnStartBatsmanSelectScreenUINextButtonClick refreshes the details for this case.
            if (selectBatsman) {
                //PLAYER 1
                BatsManIndex = 0;
                RunnerIndex = 1;

                selectBatsman = false;
            }
        }
    }

    /// <summary>
    /// Draws the batsman screen through gui and reads its buttons in the same calls, so it runs
    /// repeatedly while the screen is shown. The pick block runs only on the first call after
    /// selectBatsman is set.
    /// </summary>
    public void SelectBatsmanScreenUI() {
        if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0) {
            if (selectBatsman) {
                //PLAYER 1

                if (Player_Available == null)
                    Player_Available = new System.Collections.ArrayList();

                // Only available opponents go into the shared list. At least one must be
                // available, because an item is read from the list right after.
                for (int i = 0; i < OpponentTeam.Count; i++) {
                    if (OpponentTeam[i].isAvailable)
                        Player_Available.Add(OpponentTeam[i]);
                }

                // The integer Range excludes its upper bound, so with 4 available players the draw
                // is 0 to 3.
                BatsManIndex = UnityEngine.Random.Range(0, Player_Available.Count);
                // BatsManIndex is replaced by the chosen player's PlayerId and is then used as an
                // index into OpponentTeam when drawing, so PlayerId is expected to equal the list
                // position.
                BatsManIndex = ((Player_Details)Player_Available[BatsManIndex]).PlayerId;

                BatsmanScript.SharedInstance.setBatsManDetailsObject();

                // On an over change, the state moves on to the bowler pick screen once the batsman
                // is known.
                if (OverChange) {
                    Debug.LogError("#####1");
                    GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
                }

                selectBatsman = false;
                // The shared list is emptied and dropped so the next pick rebuilds it from current
                // availability.
                Player_Available.Clear();
                Player_Available = null;
            }

            // The highlight strips and the chosen batsman's row are drawn at
            // BatsMan_Selected_plate_y, with a star after the name and zero for both figures,
            // since he has yet to face a ball.
            gui.DrawTexture(132, BatsMan_Selected_plate_y + 12 + 12 + 5 - 2, 522, 23, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECT_PURPLE_STRIP);
            gui.DrawTexture(650, BatsMan_Selected_plate_y + 12 + 12 + 5 - 2, 209, 23, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECT_SMALL_PURPLE_STRIP);

            gui.Label(171, BatsMan_Selected_plate_y + 8 + 8 + 9 - 2, 296, 43, OpponentTeam[BatsManIndex].Name + " (" + OpponentTeam[BatsManIndex].BatsmanTypeLabel + ") *", 20, Color.white);
            gui.Label(693, BatsMan_Selected_plate_y + 8 + 8 + 10 - 2, 221, 43, "0", 20, Color.white);
            gui.Label(788, BatsMan_Selected_plate_y + 8 + 8 + 10 - 2, 221, 43, "0", 20, Color.white);
        }
        else {
            if (selectBatsman) {
                //PLAYER 2

                if (Player_Available == null)
                    Player_Available = new System.Collections.ArrayList();

                for (int i = 0; i < PlayerTeam.Count; i++) {
                    if (PlayerTeam[i].isAvailable)
                        Player_Available.Add(PlayerTeam[i]);
                }
                // The player's default is the first available batsman. Tapping a row below can
                // change it.
                BatsManIndex = ((Player_Details)Player_Available[0]).PlayerId;

                selectBatsman = false;
                Player_Available.Clear();
                Player_Available = null;
            }

            // The badge texture is picked by adding playerTeamIndex to TEX_GAMEOVER_PANEL_INDIA,
            // so that enum's badges must follow the team order.
            gui.DrawTexture(60, 52, 110, 135, IMAGE_TYPE.TEX_GAMEOVER_PANEL_INDIA + playerTeamIndex);
            gui.Label(165, 86, 360, 34, "" + TEAMS[playerTeamIndex], 34, Color.white, TextAnchor.MiddleCenter);
            // Rows are 31 units apart from y. For i = 2 the row background is drawn at y + 29 + 62
            // = y + 91.
            for (int i = 0; i < PlayerTeam.Count; i++) {
                gui.DrawTexture(128, y + 15 + 14 + i * 31, 740, 32, IMAGE_TYPE.NEW_TEX_SELECT_BATBOWL_COMMON_BG_LINE);

                gui.Label(173, y + 11 + 12 + 5 - 2 + i * 31, 296, 43, PlayerTeam[i].Name + " (" + PlayerTeam[i].BatsmanTypeLabel + ")", 20, Color.white);

                // The status column shows the dismissal for an out player and "Not out" for one
                // who is unavailable but not out.
                if (PlayerTeam[i].isOut)
                    gui.Label(441, y + 18 - 12 + 4 - 2 + i * 31 - 2, 175, 75, PlayerTeam[i].outStatus + "", 22, Color.white, TextAnchor.MiddleCenter);
                else if (PlayerTeam[i].isAvailable == false)
                    gui.Label(441, y + 18 - 12 + 4 - 2 + i * 31 - 2, 175, 75, "Not out", 22, Color.white, TextAnchor.MiddleCenter);

                // A dash pair marks players yet to bat: no balls faced, not out and still
                // available. Everyone else shows runs and balls.
                if (PlayerTeam[i].BallsPlayed <= 0 && PlayerTeam[i].isOut == false && PlayerTeam[i].isAvailable) {
                    gui.Label(588, y + 14 + 16 - 10 + 4 - 2 + i * 31 - 2, 221, 43, "-", 22, Color.white, TextAnchor.MiddleCenter);
                    gui.Label(682, y + 14 + 16 - 10 + 4 - 2 + i * 31 - 2, 221, 43, "-", 22, Color.white, TextAnchor.MiddleCenter);
                }
                else {
                    gui.Label(588, y + 14 + 16 - 10 + 4 - 2 + i * 31 - 2, 221, 43, PlayerTeam[i].BatsmanRuns + "", 22, Color.white, TextAnchor.MiddleCenter);
                    gui.Label(682, y + 14 + 16 - 10 + 4 - 2 + i * 31 - 2, 221, 43, PlayerTeam[i].BallsPlayed + "", 22, Color.white, TextAnchor.MiddleCenter);
                }

                // Only available players can be tapped, and nothing responds while the back key is
                // pending. A tap moves the highlight plate to y + i*31 and makes the row number
                // the batsman index.
                if (PlayerTeam[i].isAvailable) {
                    if (!isbackkey && gui.Button(128, y + 15 + 13 + i * 31 - 2, 740, 32, "", GUIStyle.none)) {
                        BatsMan_Selected_plate_y = y + i * 31;
                        BatsManIndex = i;
                    }
                }
            }

            gui.DrawTexture(132, BatsMan_Selected_plate_y + 12 + 12 + 5 - 2, 522, 23, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECT_PURPLE_STRIP);
            gui.DrawTexture(650, BatsMan_Selected_plate_y + 12 + 12 + 5 - 2, 209, 23, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECT_SMALL_PURPLE_STRIP);

            gui.Label(171, BatsMan_Selected_plate_y + 8 + 8 + 9 - 2, 296, 43, PlayerTeam[BatsManIndex].Name + " (" + PlayerTeam[BatsManIndex].BatsmanTypeLabel + ") *", 20, Color.white);
            gui.Label(693, BatsMan_Selected_plate_y + 8 + 8 + 10 - 2, 221, 43, "0", 20, Color.white);
            gui.Label(788, BatsMan_Selected_plate_y + 8 + 8 + 10 - 2, 221, 43, "0", 20, Color.white);
        }

        // The footer shows extras, overs as done.balls(total), and runs/wickets. For example, 4
        // overs and 3 good balls of 10 reads "4.3(10)". Blank labels stand in when no controller
        // exists.
        if (InGamecontroller.SharedInstance != null) {
            gui.Label(265, 518, 400, 100, InGamecontroller.SharedInstance.TotalGameExtras + "", 21, Color.white);
            gui.Label(550, 518, 400, 100, InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt + "(" + InGamecontroller.SharedInstance.TotalOversToPlay + ")", 21, Color.white);
            gui.Label(722, 518, 400, 100, InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + InGamecontroller.SharedInstance.WicketCount, 21, Color.white);
        }
        else {
            gui.Label(265, 518, 400, 100, " ", 21, Color.white);
            gui.Label(550, 518, 400, 100, " ", 21, Color.white);
            gui.Label(722, 518, 400, 100, " ", 21, Color.white);
        }

        // Continue sets selectBatsman again for the next visit. It refreshes the details only when
        // the player bats, because the opponent branch refreshed them at pick time. It needs
        // InGamecontroller.SharedInstance to exist.
        if (!isbackkey && gui.Button(843, 573, 96, 68, IMAGE_TYPE.BTN_CONTINUE_ARROW_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ARROW_ACTIVE, false, null)) {

            selectBatsman = true;
            if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1)
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
            stopAllCoroutine = false;
            StopAllCoroutines();
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
            Debug.LogError("#####3");
            // An over change leads to the bowler pick screen; otherwise play waits on
            // OPEN_WAIT_LOADER.
            GameStates.SetCurrent_State_TO(OverChange ? GAME_STATE.BOWLER_SELECT_SCREEN : GAME_STATE.OPEN_WAIT_LOADER);
        }
    }

    //start batsman selection UI 
    public void OnStartBatsmanSelectScreenUINextButtonClick() {
        selectBatsman = true;
        if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1)
            BatsmanScript.SharedInstance.setBatsManDetailsObject();

        stopAllCoroutine = false;
        StopAllCoroutines();

        if (m_startBatsmanScreen || PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0) {
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_ENTERING_GROUND);

            // This test reads the GameManager field, not the prefs key checked above. When it is
            // true, the entering state is replaced at once by INGAME with the pitch view.
            if (isPlayerBatting) {
                BowlerScript.SharedInstance.SetBowlerDetailsObject();
                GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
                InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
            }
            else {
                // The bowler screen is marked as shown. Setting selectBowler makes the next
                // SelectBowlerSceenUI call pick a bowler.
                InGamecontroller.SharedInstance.SelectBowlerScreenAlreadyShown = true;
                Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
                SharedInstance.stopAllCoroutine = true;
                SharedInstance.StopAllCoroutines();
                SharedInstance.selectBowler = true;

                GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
            }

        }
        else {
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
        }
        // Play goes on after either branch, but the BOWLER_SELECT_SCREEN state set above stays
        // until the bowler is chosen.
        if (GameStates.currentState != GAME_STATE.BOWLER_SELECT_SCREEN)
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);

        // Cleared so the batsman-entering path is taken again only after the next OnInningsEndUI
        // call, or when the player is bowling.
        SharedInstance.m_startBatsmanScreen = false;

        // The score panel is loaded only when the player bats.
        if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1) {
            LoadPanel(UIState.MState.INGAME_SCORE);
        }
    }

    /// <summary>
    /// Shared by the continue handlers to show a menu panel.
    /// </summary>
    void LoadPanel(UIState.MState _State) {
        Main.MyUiMenuControl.SetMenuState(_State, true);
    }

    //[BOWLER SELECTION]
    //select bowler
    public void SelectBowlerSceenUI() {
        // Picks a bowler but draws nothing. When the player is bowling, the first of his team
        // marked bowler-available is taken, and at least one must be.
        if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0) {
            if (selectBowler) {
                //PLAYER 1                


                System.Collections.ArrayList teamPlayers = new System.Collections.ArrayList();
                if (Player_Available == null)
                    Player_Available = new System.Collections.ArrayList();

                // teamPlayers holds the whole team in order, so IndexOf gives the list position.
                // If only the fourth player is available, the position is 3 and BowlerIndex
                // becomes PlayerTeam[3].PlayerId.
                for (int i = 0; i < PlayerTeam.Count; i++) {
                    if (PlayerTeam[i].isBowlerAvailable) {
                        Player_Available.Add(PlayerTeam[i]);
                    }
                    teamPlayers.Add(PlayerTeam[i]);
                }
                BowlerIndex = teamPlayers.IndexOf((Player_Details)Player_Available[0]);
                Debug.LogError(BowlerIndex);
                BowlerIndex = ((Player_Details)teamPlayers[BowlerIndex]).PlayerId;
                Debug.LogError(BowlerIndex);
                Player_Available.Clear();
                Player_Available = null;
                teamPlayers = null;
                selectBowler = false;
            }
        }
        else {
            if (selectBowler) {
                //PLAYER 2 
                System.Collections.ArrayList teamPlayers = new System.Collections.ArrayList();
                if (Player_Available == null)
                    Player_Available = new System.Collections.ArrayList();

                for (int i = 0; i < OpponentTeam.Count; i++) {
                    if (OpponentTeam[i].isBowlerAvailable) {
                        Player_Available.Add(OpponentTeam[i]);
                    }
                    teamPlayers.Add(OpponentTeam[i]);
                }

                // When the opponent bowls, the bowler is drawn at random from those available and
                // turned into a position in the full team list.
                BowlerIndex = teamPlayers.IndexOf((Player_Details)Player_Available[UnityEngine.Random.Range(0, Player_Available.Count)]);
                Debug.LogError(BowlerIndex);
                // The first pick of a run is simply stored. m_lastbowlerIndex holds list
                // positions, not PlayerIds.
                if (!m_lastbowlerIndex.HasValue)
                    m_lastbowlerIndex = BowlerIndex;
                else {
                    // Re-rolls until the bowler differs from the last one, unless he is the only
                    // one left.
                    while (BowlerIndex == m_lastbowlerIndex && Player_Available.Count > 1) {
                        BowlerIndex = teamPlayers.IndexOf((Player_Details)Player_Available[UnityEngine.Random.Range(0, Player_Available.Count)]);
                        Debug.LogError(BowlerIndex);
                    }
                    m_lastbowlerIndex = BowlerIndex;
                }
                // The highlight is placed from the list position, with rows 29 apart. Position 4
                // gives y + 116 - 2 = y + 114.
                Bowler_Selected_plate_y = y + BowlerIndex * 29 - 2;
                // The position becomes a PlayerId only after the plate and the last-bowler record
                // have used it.
                BowlerIndex = ((Player_Details)teamPlayers[BowlerIndex]).PlayerId;
                Debug.LogError(BowlerIndex);
                BowlerScript.SharedInstance.SetBowlerDetailsObject();

                Player_Available.Clear();
                Player_Available = null;
                teamPlayers = null;
                selectBowler = false;
            }

        }
    }

    /// <summary>
    /// Continue from the bowler screen does nothing while the back key is pending. Otherwise both
    /// sides set selectBowler again, stop coroutines, go to INGAME, load the score panel and show
    /// the pitch.
    /// </summary>
    public void OnStartBowlerSelectScreenUINextButtonClick() {
        if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0) {
            if (!isbackkey) {
                // Bowler details are refreshed only in scenes that hold a match, where
                // BowlerScript is expected to exist, and only when his over starts (the innings'
                // first ball or a change of over): after a wicket mid-over he carries on, his
                // over's counts kept.
                if (Application.loadedLevelName == "InGame" || Application.loadedLevelName == "Feroz_Shah_Kotla" || Application.loadedLevelName == "Mohali" || Application.loadedLevelName == "Rajkot") {
                    if (BowlerScript.SharedInstance != null && (OverChange || InGamecontroller.SharedInstance.NoOfBallsThrown == 0)) {
                        BowlerScript.SharedInstance.SetBowlerDetailsObject();
                    }
                }
                selectBowler = true;
                stopAllCoroutine = false;
                StopAllCoroutines();
                GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
                LoadPanel(UIState.MState.INGAME_SCORE);
                InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
            }
        }
        else {
            if (!isbackkey) {
                // When the opponent bowls, the details are refreshed on every continue, not only
                // at the start of an over.
                if (Application.loadedLevelName == "InGame" || Application.loadedLevelName == "Feroz_Shah_Kotla" || Application.loadedLevelName == "Mohali" || Application.loadedLevelName == "Rajkot") {
                    if (BowlerScript.SharedInstance != null) {
                        BowlerScript.SharedInstance.SetBowlerDetailsObject();
                    }
                }
                selectBowler = true;
                stopAllCoroutine = false;
                StopAllCoroutines();
                GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
                LoadPanel(UIState.MState.INGAME_SCORE);
                InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);

            }
        }
    }

    //***************** MATCH SUMMARY *******************
    public void OnInningsEndUI() {
        playerSortedBattingTeamList = new List<Player_Details>();
        playerSortedBowlingTeamList = new List<Player_Details>();

        m_startBatsmanScreen = true;
        List<Player_Details> _BattingList = (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0) ? OpponentTeam : PlayerTeam;
        // The teams are copied before sorting, so PlayerTeam and OpponentTeam keep their order.
        // Code above indexes them by position.
        foreach (Player_Details item in _BattingList) {
            playerSortedBattingTeamList.Add(item);
        }

        List<Player_Details> _BowlingList = (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1) ? OpponentTeam : PlayerTeam;
        foreach (Player_Details item in _BowlingList) {
            playerSortedBowlingTeamList.Add(item);
        }

        playerSortedBattingTeamList.Sort(Player_Details.CompareByRuns);
        playerSortedBowlingTeamList.Sort(Player_Details.CompareByBowlerRuns);
    }

    /// <summary>
    /// Same copy-then-sort as OnInningsEndUI, but on the lists passed in and without touching
    /// m_startBatsmanScreen.
    /// </summary>
    public void OnMatchSummaryUI(List<Player_Details> _BattingTeam, List<Player_Details> _BowlingTeam) {
        playerSortedBattingTeamList = new List<Player_Details>();
        playerSortedBowlingTeamList = new List<Player_Details>();

        foreach (Player_Details item in _BattingTeam) {
            playerSortedBattingTeamList.Add(item);
        }
        foreach (Player_Details item in _BowlingTeam) {
            playerSortedBowlingTeamList.Add(item);
        }

        playerSortedBattingTeamList.Sort(Player_Details.CompareByRuns);
        playerSortedBowlingTeamList.Sort(Player_Details.CompareByBowlerRuns);
    }

    /// <summary>
    /// Empties both summary lists before the controller sets up the next innings.
    /// </summary>
    public void OnInningsSummaryNextButtonClick() {
        playerSortedBattingTeamList = new List<Player_Details>();
        playerSortedBowlingTeamList = new List<Player_Details>();
        InGamecontroller.SharedInstance.SetInningEndVariables();
    }

    public void OnMatchSummaryNextButtonClick() {
        // Totals are computed before any tournament state changes, since the later steps may reset
        // the in-game variables; GameDecision has already added them when it ran for this match.
        if (!OncePerGameDecision)
            GetTotalRuns();

        OncePerGameDecision = false;
        // The guard is reloaded from prefs. On the first click for a match it reads 0, so wins,
        // points and the round are updated. The end of this method stores 1, so a later call for
        // the same match only moves between menus.
        if (PlayerPrefs.GetInt("b_TournamentWinCountStatus") == 1) {
            b_TournamentWinCountStatus = true;
        }
        else {
            b_TournamentWinCountStatus = false;
        }

        if (isBattingBowling) {
            if (isPlayingTournament) {
                GameStates.SetCurrent_State_TO(GAME_STATE.NONE);
                // With the jump-to-semifinal store item unlocked and round 2 or lower, that jump
                // replaces the normal win count update.
                if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL) && playerTournamentRoundIndex <= 2) {
                    setJumpToSemiFinal_from_MatchEnd();
                }
                else {
                    if (isPlayerTeamWin && !b_TournamentWinCountStatus) {
                        updateTournamentWinCount();
                    }
                }
                // Round indexes as used here: below 2 is the group stage, 2 is the last group
                // match and needs at least two group wins to advance, 3 advances only on a win,
                // and 4 or more ends the tournament and resets it. All three group matches go on
                // the points table.
                if (playerTournamentRoundIndex < 2) {
                    // Example: at round 1, the group points and the round index are updated once,
                    // then the group standing screen is shown.
                    if (!b_TournamentWinCountStatus) {
                        setGroupTablePoints();
                        updateTournamentRoundIndex();
                    }
                    setTournamentParameters();
                    Main.MyUiMenuControl.SetMenuState(UIState.MState.GROUP_STANDING, true);
                }
                else if (playerTournamentWinCount >= 2 && playerTournamentRoundIndex == 2) {
                    if (!b_TournamentWinCountStatus) {
                        setGroupTablePoints();
                        updateTournamentRoundIndex();
                    }
                    setTournamentParameters();
                    Main.MyUiMenuControl.SetMenuState(UIState.MState.GROUP_MATCH, true);
                }
                else if (isPlayerTeamWin && playerTournamentRoundIndex == 3) {
                    if (!b_TournamentWinCountStatus) {
                        updateTournamentRoundIndex();
                    }
                    setTournamentParameters();
                    Main.MyUiMenuControl.SetMenuState(UIState.MState.GROUP_MATCH, true);
                }
                else if (playerTournamentRoundIndex >= 4) {
                    TournamentLoseFlag = false;
                    resetTournament();

                    PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 0);
                    Main.MyUiMenuControl.SetMenuState(UIState.MState.MAIN_MENU, true);
                    resetInGameVariables();
                    Application.LoadLevel("MainMenu");
                }
                else {
                    // Not qualified: the run is over, so the next tournament starts afresh.
                    TournamentLoseFlag = true;
                    resetTournament();
                    GameStates.SetCurrent_State_TO(GAME_STATE.NONE);
                    Main.MyUiMenuControl.SetMenuState(UIState.MState.MAIN_MENU, true);
                    resetInGameVariables();
                    Application.LoadLevel("MainMenu");
                }
            }
            else {
                // A bat-and-bowl match outside a tournament always returns to the main menu scene
                // with the save popup turned off.
                PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 0);
                GameStates.SetCurrent_State_TO(GAME_STATE.NONE);
                Main.MyUiMenuControl.SetMenuState(UIState.MState.MAIN_MENU, true);
                resetInGameVariables();
                Application.LoadLevel("MainMenu");
            }
        }
        else if (isBattingOnly || isBowlingOnly) {
            // Single-role matches leave the same way. If no mode flag is set, no menu change
            // happens, but the guard below is still stored.
            PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 0);
            GameStates.SetCurrent_State_TO(GAME_STATE.NONE);
            Main.MyUiMenuControl.SetMenuState(UIState.MState.MAIN_MENU, true);
            resetInGameVariables();
            Application.LoadLevel("MainMenu");
        }

        // The guard is stored last, so it covers everything this call did for the match.
        if (!b_TournamentWinCountStatus) {
            b_TournamentWinCountStatus = true;
            PlayerPrefs.SetInt("b_TournamentWinCountStatus", 1);
        }
    }
}
