/*
 * Picks the opponent and ground for each round of a tournament, then handles the settings,
 * leaderboard and coming-soon screens, the back key, end-of-match coin and run totals, and the
 * player level. Group rounds read fixed fixtures from Matches. The semifinal and final opponents
 * are drawn at random and stored under the SemiFinalTeamIndex and FinalTeamIndex PlayerPrefs keys,
 * so later calls in the same round return the same team until resetTournament or a group round
 * sets them back to -1. Update moves the panel offset setX every frame and sends each back-key
 * press to the right screen or pop-up. The coin, run and level methods update the shared totals
 * Total_Coins, Total_Runs and Total_level and store them in PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Picks the opponent's index into TEAMS for the current tournament round and sets
    /// TourGroundIndex as a side effect. Rounds 0 to 2 are group games read from Matches[playerTeam],
    /// round 3 is the semifinal, round 4 the final; any other round resets the tournament and
    /// returns 0.
    /// </summary>
    private int GetTournamentOpponentTeam(string playerTeam)
    {
        // Set on every call, whichever round branch runs, including the reset branch at the end.
        updatePlayerTournamentRoundIndex = true;
        // Knockout rounds draw from the other group, so a player in Group_A meets a Group_B team
        // in both the semifinal and the final. The drawn index (0 to 3) is a position in that
        // group, not in TEAMS.
        ArrayList OpponentGroup = isPlayerInGroupA ? Group_B : Group_A;
        if (playerTournamentRoundIndex <= 2)
        {
            // Matches[playerTeam] holds six '#'-separated entries: the first three are the group
            // opponents in round order, the last three the grounds for those rounds. Round r
            // therefore uses entry r for the team and entry r + 3 for the ground, e.g. round 1
            // reads "IND" and "LON".
            String[] teamStringArray = Matches[playerTeam].Split('#'); //For Ex: {"BAN", "IND", "AUS", "LON", "MUM", "KOL"}

            // The ground entry sits three places after the team entry. Round 0 reads entry 3,
            // which is "LON" in the example.
            TourGroundIndex = GROUND.IndexOf(teamStringArray[playerTournamentRoundIndex + 3]);
            ArrayList SelectedGroup;
            if (isPlayerInGroupA)
            {
                SelectedGroup = Group_A;
            }
            else
            {
                SelectedGroup = Group_B;
            }

            // This index is a position inside the player's own group, since group games stay
            // within the group. The return value below is an index into TEAMS instead.
            opponentTeamGroupindex = SelectedGroup.IndexOf(teamStringArray[playerTournamentRoundIndex]);
            // The two entries taken here are the two group opponents the player does not meet this
            // round. Round 0 takes entries 1 and 2, round 1 takes 2 and 0, and round 2 takes 0 and
            // 1.
            switch (playerTournamentRoundIndex)//For Other Teams Whose Matches Are To Be Played As Well For Showing POINT TABLE
            {
                case 0:
                    otherGroupTeam_1 = SelectedGroup.IndexOf(teamStringArray[1]);
                    otherGroupTeam_2 = SelectedGroup.IndexOf(teamStringArray[2]);
                    break;
                case 1:
                    otherGroupTeam_1 = SelectedGroup.IndexOf(teamStringArray[2]);
                    otherGroupTeam_2 = SelectedGroup.IndexOf(teamStringArray[0]);
                    break;
                case 2:
                    otherGroupTeam_1 = SelectedGroup.IndexOf(teamStringArray[0]);
                    otherGroupTeam_2 = SelectedGroup.IndexOf(teamStringArray[1]);
                    break;
            }


            // Each group round clears both knockout picks, so rounds 3 and 4 always start with a
            // fresh draw.
            PlayerPrefs.SetInt("SemiFinalTeamIndex", -1);
            PlayerPrefs.SetInt("FinalTeamIndex", -1);
            return TEAMS.IndexOf(teamStringArray[playerTournamentRoundIndex]);
        }
        //semifinal
        else if (playerTournamentRoundIndex == 3)
        {
            // -1 means no semifinal opponent has been drawn yet. Once one is drawn, the stored
            // index is reused on every later call in round 3.
            if (PlayerPrefs.GetInt("SemiFinalTeamIndex") == -1)
            {
                // Random.Range with int arguments returns 0 to 99. "<= 50" is true for 51 of those
                // 100 values, so part 1 (indices 0 or 1) is chosen with a 51% chance.
                if (UnityEngine.Random.Range(0, 100) <= 50)
                {
                    selectFromPart1(OpponentGroup);
                }
                else
                {
                    selectFromPart2(OpponentGroup);
                }

                // The semifinal ground depends on the half of the group that was drawn: indices 0
                // and 1 play at ground 0, and indices 2 and 3 play at ground 2.
                if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
                {
                    TourGroundIndex = 0;
                }
                else
                {
                    TourGroundIndex = 2;
                }

                return TEAMS.IndexOf(OpponentGroup[PlayerPrefs.GetInt("SemiFinalTeamIndex")]);
            }
            else
            {
                // This is the same ground rule as in the first-draw branch, applied to the stored
                // pick.
                if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
                {
                    TourGroundIndex = 0;
                }
                else
                {
                    TourGroundIndex = 2;
                }
                return TEAMS.IndexOf(OpponentGroup[PlayerPrefs.GetInt("SemiFinalTeamIndex")]);
            }
        }


        //final
        else if (playerTournamentRoundIndex == 4)
        {

            // The final is always played at ground 1, whoever the opponent is.
            TourGroundIndex = 1;
            if (PlayerPrefs.GetInt("FinalTeamIndex") == -1)
            {
                // The final opponent comes from the other half of the opposing group. A semifinal
                // pick of 0 or 1 gives a final pick of 2 or 3, and the reverse. For example,
                // semifinal index 1 calls selectFromFinalPart2, which stores 2 or 3. A stored -1
                // also passes "<= 1" here.
                if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
                {
                    selectFromFinalPart2();
                }
                else
                {
                    SelectFromFinalPart1();
                }

                // The stored group index is mapped to a TEAMS index, the same way as in the
                // semifinal.
                return TEAMS.IndexOf(OpponentGroup[PlayerPrefs.GetInt("FinalTeamIndex")]);
            }

            else
                return TEAMS.IndexOf(OpponentGroup[PlayerPrefs.GetInt("FinalTeamIndex")]);

        }
        else
        {
            // Any round index outside 0 to 4 clears all tournament keys and returns 0, which is
            // the first entry of TEAMS.
            resetTournament();
            return 0;
        }
    }

    /// <summary>
    /// Puts every stored tournament key back to its starting value: round 0, no wins, and -1 for
    /// both knockout picks. It also clears the in-memory round and win count, then resets the group
    /// point tables.
    /// </summary>
    public void resetTournament()
    {
        PlayerPrefs.SetInt("TournamentplayerTeamIndex", 0);
        PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
        PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
        PlayerPrefs.SetInt("SemiFinalTeamIndex", -1);
        PlayerPrefs.SetInt("FinalTeamIndex", -1);
        PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
        PlayerPrefs.SetInt("playerTournamentWinCount", 0);
        this.playerTournamentWinCount = 0;

        playerTournamentRoundIndex = 0;
        ResetGroupsPointTable();
    }



    /// <summary>
    /// Stores semifinal index 0 (51 of 100 draws) or 1. The stored value is what
    /// GetTournamentOpponentTeam reads back.
    /// </summary>
    private void selectFromPart1(ArrayList Group)
    {
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 0);
        }
        else
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 1);
        }
    }

    /// <summary>
    /// Stores semifinal index 2 (51 of 100 draws) or 3.
    /// </summary>
    private void selectFromPart2(ArrayList Group)
    {
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 2);
        }
        else
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 3);
        }
    }

    /// <summary>
    /// Stores final index 0 (51 of 100 draws) or 1. It is called when the semifinal opponent came
    /// from indices 2 or 3.
    /// </summary>
    private void SelectFromFinalPart1()
    {
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 0);
        }
        else
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 1);
        }
    }

    /// <summary>
    /// Stores final index 2 (51 of 100 draws) or 3. It is called when the semifinal opponent came
    /// from indices 0 or 1, or none was drawn.
    /// </summary>
    private void selectFromFinalPart2()
    {
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 2);
        }
        else
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 3);
        }
    }

    /// <summary>
    /// Adds the coins to both the running earned total and the spendable Total_Coins. For example,
    /// earning 250 with TotalCoinsEarned 1000 and Total_Coins 5000 gives 1250 and 5250. The amounts
    /// are then saved and the store display is refreshed if the store panel exists.
    /// </summary>
    public void updateTotalcoinsEarned(int coinsEarned)
    {
        TotalCoinsEarned += coinsEarned;
        _TotalChallengeCoins = TotalCoinsEarned;


        Total_Coins += coinsEarned;
        SaveInGameData();

        PlayerPrefs.SetInt("TotalCoinsEarned", TotalCoinsEarned);
        if (StorePanel.instance != null)
        {
            StorePanel.instance.UpdateStoreCoins();
        }
        // The per-match amount is written only while an in-game controller exists. The second
        // write goes through the class name, so CurrentCoinsEarned there is a static field of
        // InGamecontroller.
        if (InGamecontroller.SharedInstance != null)
        {
            CurrentCoinsEarned = coinsEarned;
            InGamecontroller.CurrentCoinsEarned = coinsEarned;
        }
    }

    /// <summary>
    /// Places the panel fully out at -724 and sets moveOut to -1, the state in which Update leaves
    /// setX alone.
    /// </summary>
    public void setSettingParameters()
    {
        setX = -724;
        moveOut = -1;
    }

    void Update()
    {
        // moveOut 1 slides setX toward 0 by 100 each frame. From -724 this takes 8 frames (-624,
        // ..., -24, then 76 clamped to 0). moveOut stays 1, so setX keeps being clamped at 0.
        if (moveOut == 1)
        {
            setX += 100;
            if (setX >= 0)
            {
                setX = 0;
            }
        }
        else if (moveOut == 0)
        {
            // moveOut 0 slides back by 100 each frame. Once setX reaches -724 it is clamped there
            // and moveOut returns to -1 (idle).
            setX -= 100;
            if (setX <= -724)
            {
                setX = -724;
                moveOut = -1;
            }
        }
        // Back key handling runs in order: screens that block back, the challenge result, in-game
        // play, then the generic previous-state or popup path. Each earlier branch returns so
        // later ones never run for the same press. The press is used up here, but on the main menu
        // with no pop-up, where it is left to GUIManager's exit pop-up.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            gui.isBackKeyPressed = Main.MyUiMenuControl.CurrentMenuState == UIState.MState.MAIN_MENU && !PopUpManager.IsPopUpActive;
            // On these six screens the back key only shows a toast and does nothing else.
            if (Main.MyUiMenuControl.CurrentMenuState == UIState.MState.LEGAL_AGREEMENT ||
                Main.MyUiMenuControl.CurrentMenuState == UIState.MState.SELECT_BATSMAN ||
                Main.MyUiMenuControl.CurrentMenuState == UIState.MState.SELECT_BOWLER ||
                Main.MyUiMenuControl.CurrentMenuState == UIState.MState.RESULT_SCREEN ||
                Main.MyUiMenuControl.CurrentMenuState == UIState.MState.MATCH_SUMMARY ||
                Main.MyUiMenuControl.CurrentMenuState == UIState.MState.INNING_SUMMARY
                )
            {
                UnityAndroidExtras.instance.makeToast("Back key will not work on this screen", 2);
                return;
            }
            // On the challenge result screen, back acts as the next-match button after a
            // quick-challenge win and as the main-menu button otherwise.
            if (Main.MyUiMenuControl.CurrentMenuState == UIState.MState.CHALLENGE_RESULT)
            {
                if (SharedInstance.isQuickChallengeWin == true)
                {
                    Main.MyUiMenuControl.GetPanelObject<ChallengeResult>(UIState.MState.CHALLENGE_RESULT).OnNextMatchButtonClick();
                }
                else
                {
                    Main.MyUiMenuControl.GetPanelObject<ChallengeResult>(UIState.MState.CHALLENGE_RESULT).OnMainMenuButtonClick();
                }

                return;
            }


            if (GameStates.currentState == GAME_STATE.INGAME && !PopUpManager.IsPopUpActive)
            {
                if (Main.MyUiMenuControl.CurrentMenuState == UIState.MState.INGAME_SCORE && PopUpManager.instance.CurrentPopUpState == PopUpBase.ePOPUPTYPE.PAUSE_MENU && PopUpManager.IsPopUpActive)
                {
                    PopUpManager.instance.ExitPopUp();
                }
                else
                {
                    // On the in-game score screen, back advances the tutorial while it is shown
                    // and otherwise opens the pause menu. Any other in-game menu only gets a
                    // toast.
                    if (Main.MyUiMenuControl.CurrentMenuState == UIState.MState.INGAME_SCORE)
                    {
                        if (InGameScore.instance != null && InGameScore.instance.IsFTUEScreenEnabled())
                        {
                            InGameScore.instance.m_TutorialPanel.GetComponent<TutorialHandler>().OnNextButtonClick();
                        }
                        else
                        {
                            PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.PAUSE_MENU, string.Empty, string.Empty, null, null);
                        }
                    }
                    else
                    {
                        UnityAndroidExtras.instance.makeToast("Back key will not work on this screen", 2);
                    }
                    return;
                }
            }
            // When none of the cases above applies, an open pop-up handles the back key itself.
            // With no pop-up, the menu returns to its previous state. This also covers in-game
            // play while a pop-up is open.
            if (!PopUpManager.IsPopUpActive)
            {
                Main.MyUiMenuControl.ReturnToPreviousState();
            }
            else
            {
                PopUpManager.instance.OnBackKeyPressed();
            }
        }
    }

    /// <summary>
    /// Draws the settings screen in immediate mode, so it must run on every GUI pass. Each option
    /// tests its two buttons, then draws one texture as active and the other as normal from the
    /// stored choice, so the current pick stays highlighted.
    /// </summary>
    public void settings()
    {
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(392, 35, 200, 74, IMAGE_TYPE.NEW_TEX_SETTINGS_TEXT);
        gui.DrawTexture(138, 142, 663, 294, IMAGE_TYPE.NEW_TEX_SETTINGS_BG);

        // While in game, if the player is not batting, fun mode is on, or play is at START_BOWLING
        // or READY_TO_PLAY, GUI.enabled is turned off. This disables the option buttons drawn
        // below until it is turned back on just before the back arrow, so the back arrow always
        // stays clickable.
        if (InGamecontroller.SharedInstance != null)
        {
            if (!InGamecontroller.SharedInstance.isPlayerBatting || SharedInstance.isFunMode
            || InGamecontroller.SharedInstance.currentState == INGAME_STATES.START_BOWLING ||
            InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
            {
                GUI.enabled = false;
            }
        }

        if (gui.Button(494, 145, 133, 47, IMAGE_TYPE.BTN_SETTING_ON_NORMAL, IMAGE_TYPE.BTN_SETTING_ON_ACTIVE))
        {
            // The ON button stores 0 under "soundON", so 0 means sound on. The OFF button stores
            // 1.
            soundCount = 0;
            PlayerPrefs.SetInt("soundON", 0);
            MySound.playSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform, false);
        }
        if (gui.Button(629, 145, 133, 47, IMAGE_TYPE.BTN_SETTING_OFF_NORMAL, IMAGE_TYPE.BTN_SETTING_OFF_ACTIVE))
        {
            soundCount = 1;
            PlayerPrefs.SetInt("soundON", 1);
            MySound.StopSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform);
        }

        // Reads the stored sound choice every pass. While it is on, ResumeSound is called on each
        // pass, not just once.
        if (PlayerPrefs.GetInt("soundON") == 0)
        {
            gui.DrawTexture(494, 145, 133, 47, IMAGE_TYPE.BTN_SETTING_ON_ACTIVE);
            gui.DrawTexture(629, 145, 133, 47, IMAGE_TYPE.BTN_SETTING_OFF_NORMAL);
            MySound.SharedInstance.ResumeSound();
        }
        else
        {
            gui.DrawTexture(494, 145, 133, 47, IMAGE_TYPE.BTN_SETTING_ON_NORMAL);
            gui.DrawTexture(629, 145, 133, 47, IMAGE_TYPE.BTN_SETTING_OFF_ACTIVE);
        }

        // Control mode is 0 for swipe and 1 for tap, and it is saved to PlayerPrefs as soon as it
        // is tapped.
        if (gui.Button(494, 230, 133, 47, IMAGE_TYPE.BTN_SETTING_SWIPE_NORMAL, IMAGE_TYPE.BTN_SETTING_SWIPE_ACTIVE))
        {
            controlCount = 0;
            PlayerPrefs.SetInt("controlCount", controlCount);
        }
        if (gui.Button(629, 230, 133, 47, IMAGE_TYPE.BTN_SETTING_TAP_NORMAL, IMAGE_TYPE.BTN_SETTING_TAP_ACTIVE))
        {
            controlCount = 1;
            PlayerPrefs.SetInt("controlCount", controlCount);
        }
        if (controlCount == 0)
        {
            gui.DrawTexture(494, 230, 133, 47, IMAGE_TYPE.BTN_SETTING_SWIPE_ACTIVE);
            gui.DrawTexture(629, 230, 133, 47, IMAGE_TYPE.BTN_SETTING_TAP_NORMAL);
        }
        else
        {
            gui.DrawTexture(494, 230, 133, 47, IMAGE_TYPE.BTN_SETTING_SWIPE_NORMAL);
            gui.DrawTexture(629, 230, 133, 47, IMAGE_TYPE.BTN_SETTING_TAP_ACTIVE);
        }


        // The difficulty pick only changes tempDifficultyCount and is not written to PlayerPrefs
        // here.
        if (gui.Button(494, 308, 133, 47, IMAGE_TYPE.BTN_EASY_NORMAL, IMAGE_TYPE.BTN_EASY_ACTIVE))
        {
            tempDifficultyCount = 0;
        }
        if (gui.Button(629, 308, 133, 47, IMAGE_TYPE.BTN_HARD_NORMAL, IMAGE_TYPE.BTN_HARD_ACTIVE))
        {
            tempDifficultyCount = 1;
        }
        if (tempDifficultyCount == 1)
        {
            gui.DrawTexture(629, 308, 133, 47, IMAGE_TYPE.BTN_HARD_ACTIVE);
            gui.DrawTexture(494, 308, 133, 47, IMAGE_TYPE.BTN_EASY_NORMAL);
        }
        else
        {
            gui.DrawTexture(629, 308, 133, 47, IMAGE_TYPE.BTN_HARD_NORMAL);
            gui.DrawTexture(494, 308, 133, 47, IMAGE_TYPE.BTN_EASY_ACTIVE);
        }

        if (InGamecontroller.SharedInstance != null)
        {
            if (!InGamecontroller.SharedInstance.isPlayerBatting || SharedInstance.isFunMode
                || InGamecontroller.SharedInstance.currentState == INGAME_STATES.START_BOWLING ||
            InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
            {
                gui.DrawTexture(493, 145, 133, 47, IMAGE_TYPE.TEX_DISABLEPLATE_NEW);
                gui.DrawTexture(629, 145, 133, 47, IMAGE_TYPE.TEX_DISABLEPLATE_NEW);
                gui.DrawTexture(494, 205, 133, 47, IMAGE_TYPE.TEX_DISABLEPLATE_NEW);
                gui.DrawTexture(628, 205, 133, 47, IMAGE_TYPE.TEX_DISABLEPLATE_NEW);
                GUI.enabled = true;
            }
        }
        // Leaving the screen restores a time scale of 1. It then goes back to the main menu when
        // no in-game controller exists, and to in-game play otherwise.
        if (gui.Button(19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE)
            || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            isbackkey = false;
            setTimeScale(1);
            // Leaving the screen reloads the sound, commentary, camera and control choices from
            // PlayerPrefs, where the sound and swipe/tap picks made here were stored when tapped.
            soundCount = PlayerPrefs.GetInt("soundON") == 0 ? 1 : 0;
            commentraryCount = PlayerPrefs.GetInt("commentaryON") == 0 ? 1 : 0;
            cameraCount = PlayerPrefs.GetInt("cameraCount");
            controlCount = PlayerPrefs.GetInt("controlCount");
            if (InGamecontroller.SharedInstance == null)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            }
        }
    }

    /// <summary>
    /// A coroutine, so it has to be started with StartCoroutine. After half a second it makes the
    /// same main-menu or in-game choice as the settings back arrow.
    /// </summary>
    IEnumerator WaitFortap()
    {
        yield return new WaitForSeconds(.5f);
        if (InGamecontroller.SharedInstance == null)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
        else
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        }
    }
    /// <summary>
    /// Shows a full-screen coming-soon image. Its only control returns to whichever game state was
    /// active before.
    /// </summary>
    public void MultiPlayer()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMING_SOON);

        if (gui.Button(113, 530, 163, 68,
            IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GameStates.previousState);
        }
    }

    /// <summary>
    /// Draws the leaderboard screen. The back button is tested before the header textures are
    /// drawn, and pressing it also hides the loading indicator when a loading manager exists.
    /// </summary>
    public void LeaderBoard()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

        if (gui.Button(111, 531, 163, 68,
            IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GameStates.previousState);
            if (IGameLoading._loadingmanager != null)
                IGameLoading._loadingmanager.SetLoader(false);
        }
        gui.DrawTexture(210, 39, 291, 31, IMAGE_TYPE.TEX_LEADERBOARD_TEXT);
        gui.DrawTexture(100, 15, 84, 85, IMAGE_TYPE.BTN_LEADERBOARD_NORMAL);
        gui.DrawTexture(33, 119, 861, 66, IMAGE_TYPE.TEX_LEADERBOARD_POWERSTRIP);
        gui.DrawTexture(33, 187, 861, 362, IMAGE_TYPE.TEX_LEADERBOARD_FRAME);

        DisplayLeaderBoard();
        if (gui.Button(663, 531, 187, 69,
            IMAGE_TYPE.BTN_REFRESH_NORMAL, IMAGE_TYPE.BTN_REFRESH_ACTIVE))
        {
        }
    }
    /// <summary>
    /// The three bat flags are checked in order, so the last one equal to "true" wins. If Bat0 and
    /// Bat2 are both "true", the multiplier is 8 and BatNo is 2. If none is "true", both fields
    /// keep their previous values.
    /// </summary>
    public void GetBatIcon()
    {
        if (Bat0.Equals("true"))
        {
            BatPowerMultiplier = 2;
            BatNo = 0;
        }
        if (Bat1.Equals("true"))
        {
            BatPowerMultiplier = 4;
            BatNo = 1;
        }
        if (Bat2.Equals("true"))
        {
            BatPowerMultiplier = 8;
            BatNo = 2;
        }
    }
    /// <summary>
    /// Picks the bat multiplier with the same rule as GetBatIcon, credits the match reward to
    /// Total_Coins, and saves the result under "Initial_coin".
    /// </summary>
    public void GetBatCoins()
    {
        if (Bat0.Equals("true"))
        {
            BatPowerMultiplier = 2;
            BatNo = 0;
        }
        if (Bat1.Equals("true"))
        {
            BatPowerMultiplier = 4;
            BatNo = 1;
        }
        if (Bat2.Equals("true"))
        {
            BatPowerMultiplier = 8;
            BatNo = 2;
        }

        // In a tournament, a draw refunds the bet once and a loss adds nothing. A win adds double
        // the bet plus a run bonus. For example, with a bet of 100, 60 runs and a multiplier of 4,
        // the reward is 200 + 240 = 440.
        if (isPlayingTournament)
        {
            if (isMatchDraw)
            {
                Total_Coins += PlayerPrefs.GetInt(DataPrefix + "BetValue");
            }
            else if ((isPlayerTeamWin) && (!isMatchDraw) && (playerTournamentRoundIndex >= 4))
            {
                // A win in round 4 or later uses CurrentMatchRuns whether the player batted or
                // bowled, and adds a flat 1000 and one star. With the numbers above, the reward is
                // 1440.
                Total_Coins += ((PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2) + (CurrentMatchRuns * BatPowerMultiplier)) + 1000;
                StarCount += 1;
            }
            else if ((isPlayerTeamWin) && (!isMatchDraw))
            {
                if (isPlayerBatting)
                {
                    Total_Coins += (PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2) + (CurrentMatchRuns * BatPowerMultiplier);
                }
                else
                {
                    // When bowling, the bonus uses TargetRuns minus CurrentMatchRuns. For example,
                    // with a target of 150, 120 runs, a multiplier of 2 and a bet of 100, the
                    // reward is 200 + 60 = 260.
                    Total_Coins += (PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2) + ((TargetRuns - CurrentMatchRuns) * BatPowerMultiplier);
                }
            }
            else
            {
            }
        }
        else
        {
            {
                // Outside a tournament the same draw and win rules apply, but there is no final
                // bonus or star.
                if (isMatchDraw)
                {
                    Total_Coins += PlayerPrefs.GetInt(DataPrefix + "BetValue");
                }
                else if ((isPlayerTeamWin) && (!isMatchDraw))
                {
                    if (isPlayerBatting)
                    {
                        Total_Coins += (PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2) + (CurrentMatchRuns * BatPowerMultiplier);
                    }
                    else
                    {
                        Total_Coins += (PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2) + ((TargetRuns - CurrentMatchRuns) * BatPowerMultiplier);
                    }
                }
            }
        }
        // Total_Coins is written to the "Initial_coin" key and read back, so the in-memory value
        // matches what is stored.
        PlayerPrefs.SetInt("Initial_coin", Total_Coins);
        Total_Coins = PlayerPrefs.GetInt("Initial_coin");
        if (PlayerPrefs.GetInt("CurrentRewardCoins") >= PlayerPrefs.GetInt("ToEarnRewardMoney") && PlayerPrefs.GetInt("ToEarnRewardMoney") > 0)
        {
        }
    }

    /// <summary>
    /// Draws a label for one, two or three stars. Any other StarCount, including 0, draws nothing.
    /// </summary>
    public void GetAchievementsStar()
    {
        switch (StarCount)
        {
            case 1:
                gui.Label(10, 20, 200, 200, "One Star Rated");
                break;
            case 2:
                gui.Label(10, 20, 200, 200, "Two Star Rated");
                break;
            case 3:
                gui.Label(10, 20, 200, 200, "Three Star Rated");
                break;
        }
    }

    /// <summary>
    /// Batting-only matches add the runs scored and post the total to the leaderboard. Bowling-only
    /// matches add nothing. Batting-and-bowling matches use GetTotalRuns_isBattingBowling. The
    /// total is then stored and posted again, so a batting-only match posts twice.
    /// </summary>
    public void GetTotalRuns()
    {
        if (isBattingOnly)
        {
            Total_Runs += CurrentMatchRuns;
            MBSingleton<GPGSManager>.Instance.PostScore("YOUR_LEADERBOARD_ID", Total_Runs);
        }
        else if (isBowlingOnly)
        {
        }
        else if (isBattingBowling)
        {
            GetTotalRuns_isBattingBowling();
        }

        PlayerPrefs.SetInt("Total_Runs", Total_Runs);
        MBSingleton<GPGSManager>.Instance.PostScore("YOUR_LEADERBOARD_ID", SharedInstance.Total_Runs);
        // A star is added on every call while the total is above 5000, not only the first time it
        // goes past 5000.
        if (Total_Runs > 5000)
        {
            StarCount++;
        }
    }

    /// <summary>
    /// Batting adds the runs scored. Otherwise it adds one less than the target, so a target of 151
    /// adds 150.
    /// </summary>
    public void GetTotalRuns_isBattingBowling()
    {
        if (isPlayerBatting)
        {
            Total_Runs += CurrentMatchRuns;
        }
        else
        {
            Total_Runs += TargetRuns - 1;
        }
    }
    /// <summary>
    /// Maps Total_Runs to a level from 1 to 15 using bands of 100, then 200, then 300 runs. For
    /// example, 650 gives level 6, and anything above 2700 gives level 15.
    /// </summary>
    public void SetGameLevel()
    {
        if (Total_Runs < 100)
        {
            Total_level = 1;
        }
        else if (Total_Runs > 100 && Total_Runs < 200)
        {
            Total_level = 2;
        }
        else if (Total_Runs > 200 && Total_Runs < 300)
        {
            Total_level = 3;
        }
        else if (Total_Runs > 300 && Total_Runs < 400)
        {
            Total_level = 4;
        }
        else if (Total_Runs > 400 && Total_Runs < 500)
        {
            Total_level = 5;
        }
        else if (Total_Runs > 500 && Total_Runs < 700)
        {
            Total_level = 6;
        }
        else if (Total_Runs > 700 && Total_Runs < 900)
        {
            Total_level = 7;
        }
        else if (Total_Runs > 900 && Total_Runs < 1100)
        {
            Total_level = 8;
        }
        else if (Total_Runs > 1100 && Total_Runs < 1300)
        {
            Total_level = 9;
        }
        else if (Total_Runs > 1300 && Total_Runs < 1500)
        {
            Total_level = 10;
        }
        else if (Total_Runs > 1500 && Total_Runs < 1800)
        {
            Total_level = 11;
        }
        else if (Total_Runs > 1800 && Total_Runs < 2100)
        {
            Total_level = 12;
        }
        else if (Total_Runs > 2100 && Total_Runs < 2400)
        {
            Total_level = 13;
        }
        else if (Total_Runs > 2400 && Total_Runs < 2700)
        {
            Total_level = 14;
        }
        else if (Total_Runs > 2700)
        {
            Total_level = 15;
        }
    }
    /// <summary>
    /// Uses the same bands as SetGameLevel, but first replaces the in-memory Total_Runs with the
    /// stored value. It then writes the level to PlayerPrefs and reads Total_level back from that
    /// key.
    /// </summary>
    public void GetTotal_Level()
    {
        Total_Runs = PlayerPrefs.GetInt("Total_Runs");
        if (Total_Runs < 100)
        {
            PlayerPrefs.SetInt("Total_level", 1);
        }
        else if (Total_Runs > 100 && Total_Runs < 200)
        {
            PlayerPrefs.SetInt("Total_level", 2);
        }
        else if (Total_Runs > 200 && Total_Runs < 300)
        {
            PlayerPrefs.SetInt("Total_level", 3);
        }
        else if (Total_Runs > 300 && Total_Runs < 400)
        {
            PlayerPrefs.SetInt("Total_level", 4);
        }
        else if (Total_Runs > 400 && Total_Runs < 500)
        {
            PlayerPrefs.SetInt("Total_level", 5);
        }
        else if (Total_Runs > 500 && Total_Runs < 700)
        {
            PlayerPrefs.SetInt("Total_level", 6);
        }
        else if (Total_Runs > 700 && Total_Runs < 900)
        {
            PlayerPrefs.SetInt("Total_level", 7);
        }
        else if (Total_Runs > 900 && Total_Runs < 1100)
        {
            PlayerPrefs.SetInt("Total_level", 8);
        }
        else if (Total_Runs > 1100 && Total_Runs < 1300)
        {
            PlayerPrefs.SetInt("Total_level", 9);
        }
        else if (Total_Runs > 1300 && Total_Runs < 1500)
        {
            PlayerPrefs.SetInt("Total_level", 10);
        }
        else if (Total_Runs > 1500 && Total_Runs < 1800)
        {
            PlayerPrefs.SetInt("Total_level", 11);
        }
        else if (Total_Runs > 1800 && Total_Runs < 2100)
        {
            PlayerPrefs.SetInt("Total_level", 12);
        }
        else if (Total_Runs > 2100 && Total_Runs < 2400)
        {
            PlayerPrefs.SetInt("Total_level", 13);
        }
        else if (Total_Runs > 2400 && Total_Runs < 2700)
        {
            PlayerPrefs.SetInt("Total_level", 14);
        }
        else if (Total_Runs > 2700)
        {
            PlayerPrefs.SetInt("Total_level", 15);
        }
        Total_level = PlayerPrefs.GetInt("Total_level");
    }
    /// <summary>
    /// Sets the text style, then opens a group and a scroll view whose view and content are both
    /// 861 by 300 at zero scroll. Each Begin call is closed by its End in reverse order.
    /// </summary>
    private void DisplayLeaderBoard()
    {
        textStyle.fontSize = 24;
        textStyle.normal.textColor = Color.white;

        gui.BeginGroup(33, 201, 861, 300, "");
        GUI.BeginScrollView(new Rect(0, 0, 861, 300), Vector2.zero, new Rect(0, 0, 861, 300));
        GUI.EndScrollView();
        gui.EndGroup();

    }
};
