/*
 * Runs the menus shown before a quick match or a tournament match. Button handlers and
 * immediate-mode screen methods record the chosen ground, overs and difficulty indices, the two
 * teams and the tournament flags, then move the game on by calling GameStates.SetCurrent_State_TO.
 * Quick-match panels are uGUI objects shown and hidden with SetActive, while the tournament
 * screens are drawn through gui on every call and act on the call where a button reports a click.
 * A tournament moves from team selection or the continue pop-up to the group table, then the match
 * card, then the overs and difficulty screen, and finally the InGame scene. Values that must
 * survive the scene load are written to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RGPlugins;

public partial class GameManager : MonoBehaviour {

    /// <summary>
    /// Wraps _Weekly_Tournament_TotalRuns. The setter stores whatever value is assigned.
    /// </summary>
    public int Weekly_Tournament_TotalRuns
    {
        set
        {
            if (value > PlayerPrefs.GetInt("ToEarnRewardMoney"))
            {
            }

            _Weekly_Tournament_TotalRuns = value;
        }
        get
        {
            return _Weekly_Tournament_TotalRuns;
        }
    }

    /// <summary>
    /// Opens the quick-match ground panel and hides both team-select panels. GroundIndex is copied
    /// from QM_GroundIndex only here, so a ground picked later with Ground_1 to Ground_3 reaches
    /// GroundIndex only when this method runs again.
    /// </summary>
    void OtherSelectionGameMode()
    {
        CanvasTeam.SetActive(true);

        QM_TeamSelectPanel.SetActive(false);
        Tour_TeamSelectPanel.SetActive(false);
        QM_GroundSelection.SetActive(true);

        // Concatenating with an empty string turns the stored coin count into text. A missing key
        // reads as 0.
        QM_GroundSelect_CoinText.text = PlayerPrefs.GetInt("TotalCoinsEarned") + "";

        GroundIndex = QM_GroundIndex;
        // QM_GroundIndex must be a valid index into GROUNDTODISPLAY. The Ground_ handlers only set
        // 0, 1 or 2.
        QM_GroundName.text = GROUNDTODISPLAY[GroundIndex].ToString();
    }

    public void Ground_1()
    {
        QM_GroundIndex = 0;
    }

    public void Ground_2()
    {
        QM_GroundIndex = 1;
    }

    public void Ground_3()
    {
        QM_GroundIndex = 2;
    }

    /// <summary>
    /// The four overs handlers set OverIndex to 0, 1, 2 or 3 in button order.
    /// QM_StadiumSelection_Next_Button later uses that index to read both overs and OversLimit, so
    /// each array needs at least four entries.
    /// </summary>
    public void Overs_3_Button()
    {
        OverIndex = 0;
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform);
    }

    public void Overs_5_Button()
    {
        OverIndex = 1;
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform);
    }

    public void Overs_10_Button()
    {
        OverIndex = 2;
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform);
    }

    public void Overs_20_Button()
    {
        OverIndex = 3;
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform);
    }

    /// <summary>
    /// The difficulty handlers set DifficultyIndex to 0, 1 or 2. That index is saved as it is, and
    /// OtherSelectionTour draws its highlight from the same value.
    /// </summary>
    public void Difficulty_Easy_Button()
    {
        DifficultyIndex = 0;
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform);
    }

    public void Difficulty_Medium_Button()
    {
        DifficultyIndex = 1;
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform);
    }

    public void Difficulty_Hard_Button()
    {
        DifficultyIndex = 2;
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform);
    }

    /// <summary>
    /// Returns from the ground panel to the quick-match team panel and sets the state back to
    /// SELECT_TEAM. Both back-key flags are cleared so that a held back press is not handled a
    /// second time by the next screen.
    /// </summary>
    public void QM_StadiumSelection_Back_Button()
    {
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform);

        CanvasTeam.SetActive(true);

        QM_TeamSelectPanel.SetActive(true);
        Tour_TeamSelectPanel.SetActive(false);
        QM_GroundSelection.SetActive(false);

        GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);

        gui.isBackKeyPressed = false;
        isbackkey = false;
    }

    /// <summary>
    /// Commits the quick-match choices and enters PLAY_MODE. These keys have no DataPrefix, unlike
    /// the tournament keys written by OtherSelectionTour.
    /// </summary>
    public void QM_StadiumSelection_Next_Button()
    {
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, SharedInstance.transform);

        CanvasTeam.SetActive(false);

        QM_TeamSelectPanel.SetActive(false);
        Tour_TeamSelectPanel.SetActive(false);
        QM_GroundSelection.SetActive(false);

        PlayerPrefs.SetInt("GroundIndex", GroundIndex);

        // The stored overs count and OverLimit come from parallel arrays at the same index. For
        // example, OverIndex 2 saves overs[2] and sets OverLimit to OversLimit[2].
        PlayerPrefs.SetInt("TotalOversToPlay", overs[OverIndex]);
        OverLimit = OversLimit[OverIndex];

        PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);

        GameStates.SetCurrent_State_TO(GAME_STATE.PLAY_MODE);
    }

    /// <summary>
    /// Draws the play-mode title and prompt. Pressing back, or the back key, returns to whatever
    /// state GameStates recorded as previous, not to a fixed screen.
    /// </summary>
    void Playmode()
    {
        gui.DrawTexture(360, 21, 244, 80, IMAGE_TYPE.TEX_PLAYMODE_TEXT);

        gui.DrawTexture(305, 133, 356, 48, IMAGE_TYPE.TEX_PLAYMODE_PLAYSELECT_TEXT);


        if (gui.Button(19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE) || gui.isBackKeyPressed)
        {
            GameStates.SetCurrent_State_TO(GameStates.previousState);
            gui.isBackKeyPressed = false;
            isbackkey = false;
        }
    }

    /// <summary>
    /// Runs on every in-game call. The match controller updates only while ShowingHandTutorial
    /// reads 0 and a controller instance exists, so a stored 1 freezes its state updates.
    /// </summary>
    void InGame()
    {
        if (PlayerPrefs.GetInt("ShowingHandTutorial") == 0)
        {
            if (InGamecontroller.SharedInstance != null)
            {
                InGamecontroller.SharedInstance.UpdateState();
            }
        }

        // Sets the prefixed first-save flag to 1 the first time this runs. Later calls find 1 and
        // write nothing.
        if (PlayerPrefs.GetInt(DataPrefix + "FistSaveData") == 0)
        {
            PlayerPrefs.SetInt(DataPrefix + "FistSaveData", 1);
        }
    }

    /// <summary>
    /// Asks whether to keep the current tournament team. It is drawn over the group table or the
    /// match card whenever Tournament_PopUp_Flag is set.
    /// </summary>
    void Tournament_PopUp()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(84, 123, 796, 373, IMAGE_TYPE.NEW_TEX_POPUP_COMMON_BG);

        gui.Label(240, 225, 479, 250, "Do you want to continue with same team?", 36, Color.white, TextAnchor.UpperCenter);

        // While isbackkey is set, the Yes and No buttons are not drawn and BackKey_PopUp is shown
        // instead. A back press therefore replaces this choice until it is dismissed.
        if (!isbackkey)
        {

            if (gui.Button(304, 369, 159, 80, IMAGE_TYPE.NEW_BTN_YES_NORMAL, IMAGE_TYPE.NEW_BTN_YES_ACTIVE))
            {
                // Yes keeps the team: it sets ShowTournamentTeamSelectScreen to 1 and resumes at
                // the group table while playerTournamentRoundIndex is below 3. From round 3 on it
                // resumes at the match card.
                isPlayingTournament = true;

                // GroupsPointTable reads this flag later: 1 makes back go to the main menu scene,
                // 0 makes it go to tournament team selection.
                PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);

                Tournament_PopUp_Flag = false;
                setTournamentParameters();

                if (SharedInstance.playerTournamentRoundIndex < 3)
                {
                    GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
                }
                else
                {
                    GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
                }
            }

            if (gui.Button(485, 369, 159, 80, IMAGE_TYPE.NEW_BTN_NO_NORMAL, IMAGE_TYPE.NEW_BTN_NO_ACTIVE))
            {
                // No stores 0 and sends the player to tournament team selection to pick a new
                // team.
                isPlayingTournament = true;

                PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);

                Tournament_PopUp_Flag = false;
                GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
            }
        }

        if (isbackkey)
        {
            BackKey_PopUp();
        }
    }

    /// <summary>
    /// Shows the tournament team panel and labels it with TEAMS[TournamentplayerTeamIndex]. That
    /// index must stay within TEAMS.
    /// </summary>
    void SelectTeamTour()
    {
        TournamentSelection.SetActive(true);
        CanvasHolder.SetActive(true);

        TounamentTeamName.text = TEAMS[TournamentplayerTeamIndex] + "";

        // Back cancels the tournament entirely: it resets tournament state, leaves for the main
        // menu, hides both canvases and resets the swipe values.
        if (gui.Button(19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            isbackkey = false;

            isPlayingTournament = false;
            resetTournament();
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);

            TournamentSelection.SetActive(false);
            CanvasHolder.SetActive(false);

            SwipeControl5.SharedInstance.ResetValues();
        }

        // Continue resets the tournament before starting a new one. If the JUMP_TO_SEMIFINAL store
        // item is unlocked, it calls setJumpToSemiFinal_From_Menu and then
        // setTournamentParameters, and goes straight to the match card, skipping the group table.
        if (gui.Button(847, 572, 96, 68, IMAGE_TYPE.BTN_CONTINUE_ARROW_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ARROW_ACTIVE))
        {
            Debug.LogError("@@@@1");
            resetTournament();

            isPlayingTournament = true;

            // This flag lets GroupsPointTable offer its back button. OtherSelectionTour clears it
            // again when the match starts.
            SwitchFromSelectTeamToGroupStanding = true;

            if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
            {
                setJumpToSemiFinal_From_Menu();
                setTournamentParameters();
                GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
            }
            else
            {
                setTournamentParameters();
                GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
            }

            TournamentSelection.SetActive(false);
            CanvasHolder.SetActive(false);

            SwipeControl5.SharedInstance.ResetValues();
        }
    }

    /// <summary>
    /// Zeroes all 5 by 4 cells of GroupTable. It does not touch the copy saved in PlayerPrefs until
    /// saveGroupTable runs.
    /// </summary>
    void ResetGroupsPointTable()
    {
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                GroupTable[i, j] = 0;
            }
        }
    }

    /// <summary>
    /// Writes one PlayerPrefs int per cell. The key joins the two indices, so cell [2,3] goes to
    /// "GroupTable23". Both indices are single digits, so no two cells share a key.
    /// </summary>
    void saveGroupTable()
    {
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                string identifier = "GroupTable" + i + "" + j + "";
                PlayerPrefs.SetInt(identifier, GroupTable[i, j]);
            }
        }
    }

    /// <summary>
    /// Reads the same keys that saveGroupTable writes. A cell that was never saved reads as 0.
    /// </summary>
    void getGroupTableData()
    {
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                string identifier = "GroupTable" + i + "" + j + "";
                GroupTable[i, j] = PlayerPrefs.GetInt(identifier);
            }
        }
    }

    /// <summary>
    /// Draws the group standings and the points table. It also offers back, and continue to the
    /// match card.
    /// </summary>
    void GroupsPointTable()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(30, 12, 897, 314, IMAGE_TYPE.NEW_TEX_GROUP_STANDING_BG);



        // Only the player's group is listed. The highlight bar sits at row playerTeamGroupIndex,
        // 31 pixels per row.
        if (isPlayerInGroupA)
        {
            gui.DrawTexture(386, 102, 188, 26, IMAGE_TYPE.NEW_TEX_GROUP_STANDING_SUPGROUP_1);
            gui.DrawTexture(132, 118 + y1 + 31 * playerTeamGroupIndex, 258, 24, IMAGE_TYPE.NEW_TEX_GROUP_STANDING_SELECTED_TEAM);

            for (int i = 0; i < 4; i++)
            {
                gui.Label(164, 118 + y1 + 31 * i, 258, 24, "" + Group_A[i], 22, Color.white, TextAnchor.MiddleLeft);
            }

            // Draws the player's team name a second time, at the same position as the highlight
            // bar.
            gui.Label(164, 118 + y1 + 31 * playerTeamGroupIndex, 258, 24, "" + Group_A[playerTeamGroupIndex], 22, Color.white, TextAnchor.MiddleLeft);
        }
        else
        {
            gui.DrawTexture(386, 102, 188, 26, IMAGE_TYPE.NEW_TEX_GROUP_STANDING_SUPGROUP_2);
            gui.DrawTexture(132, 118 + y1 + 31 * playerTeamGroupIndex, 258, 24, IMAGE_TYPE.NEW_TEX_GROUP_STANDING_SELECTED_TEAM);

            for (int i = 0; i < 4; i++)
            {
                // The offset puts Group B rows at the same height as Group A rows. For i = 0, -37
                // + 31 * 5 = 118, which matches 118 + 31 * 0. The highlight label below also ends
                // up at 113 + 5 = 118.
                gui.Label(164, -37 + y1 + 31 * (i + 5), 258, 24, "" + Group_B[i], 22, Color.white, TextAnchor.MiddleLeft);
            }

            gui.Label(164, 113 + y1 + 31 * playerTeamGroupIndex + 5, 258, 24, "" + Group_B[playerTeamGroupIndex], 22, Color.white, TextAnchor.MiddleLeft);

        }

        #region Tournament_FullTable
        // Draws only rows 0 to 3 of GroupTable, with columns 114 pixels apart. Row 4 is reset,
        // saved and loaded, but this screen does not show it.
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                gui.Label(456 + j * 114, 170 + i * 32, 118, 50, "" + GroupTable[i, j], 24, Color.white);
            }
        }
        #endregion

        if (Tournament_PopUp_Flag)
        {
            Tournament_PopUp();
        }

        if (SwitchFromSelectTeamToGroupStanding)
        {
            // Because && binds tighter than ||, the back key takes this branch even while the
            // pop-up is showing. Only the on-screen back button is hidden by
            // Tournament_PopUp_Flag.
            if (!Tournament_PopUp_Flag && gui.Button(19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE) || gui.isBackKeyPressed)
            {
                gui.isBackKeyPressed = false;
                isbackkey = false;

                isPlayingTournament = false;

                // A stored 0 means the player chose No or has not confirmed a team yet, so back
                // returns to team selection. Otherwise back loads the MainMenu scene.
                if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
                {
                    GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
                }
                else
                {
                    GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);

                    Application.LoadLevel("MainMenu");
                }
            }
        }

        // Continue is offered only when no pop-up is showing. The three mode flags select batting
        // and bowling together.
        if (!Tournament_PopUp_Flag)
        {
            if (gui.Button(847, 572, 96, 68, IMAGE_TYPE.BTN_CONTINUE_ARROW_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ARROW_ACTIVE))
            {
                isPlayingTournament = true;

                PlayerPrefs.SetInt("isBattingOnly", 0);
                PlayerPrefs.SetInt("isBowlingOnly", 0);
                PlayerPrefs.SetInt("isBattingBowling", 1);

                // Copies the tournament team indices into the match indices and builds both teams'
                // info before the match card reads them.
                playerTeamIndex = TournamentplayerTeamIndex;
                opponentTeamIndex = TournamentOppenentTeamIndex;

                PlayerTeam = GetTeamInfo(playerTeamIndex);
                OpponentTeam = GetTeamInfo(opponentTeamIndex);

                GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
            }
        }
    }

    /// <summary>
    /// Shows both teams with their names and badges, under a title picked from
    /// playerTournamentRoundIndex: below 3 the group-match title, 3 the semi-final title, and
    /// anything higher the final title.
    /// </summary>
    void Tour_Teams_Match()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(75, 50, 805, 443, IMAGE_TYPE.NEW_TEX_QUICK_MATCH_TEAMSELECTION_BG);

        if (playerTournamentRoundIndex < 3)
        {
            gui.DrawTexture(321, 34, 301, 70, IMAGE_TYPE.NEW_TEX_GROUPMATCH_TEXT);
        }
        else if (playerTournamentRoundIndex == 3)
        {
            gui.DrawTexture(352, 34, 238, 65, IMAGE_TYPE.NEW_TEX_SEMIFINAL_TEXT);
        }
        else
        {
            gui.DrawTexture(409, 49, 124, 36, IMAGE_TYPE.NEW_TEX_FINAL_TEXT);
        }


        gui.Label(155, 137, 353, 47, "YOUR TEAM", 36, Color.white, TextAnchor.MiddleLeft);
        gui.Label(78, 444, 353, 47, "" + TEAMS[TournamentplayerTeamIndex], 36, Color.white, TextAnchor.MiddleCenter);
        // Team badges are laid out in IMAGE_TYPE in team-index order from NEW_FLAG_INDIA_163x162,
        // so a team index must stay within that block.
        gui.DrawTexture(182, 228, 150, 181, IMAGE_TYPE.NEW_FLAG_INDIA_163x162 + TournamentplayerTeamIndex);


        gui.Label(574, 137, 353, 47, "OPPONENT TEAM", 36, Color.white, TextAnchor.MiddleLeft);
        gui.Label(539, 444, 353, 47, "" + TEAMS[TournamentOppenentTeamIndex], 36, Color.white, TextAnchor.MiddleCenter);
        gui.DrawTexture(632, 228, 150, 181, IMAGE_TYPE.NEW_FLAG_INDIA_163x162 + TournamentOppenentTeamIndex);

        // Back is offered only in group rounds. It returns to the group table after calling
        // setTournamentParameters.
        if (playerTournamentRoundIndex < 3)
        {
            if (gui.Button(19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE) || gui.isBackKeyPressed)
            {
                gui.isBackKeyPressed = false;
                isbackkey = false;
                isPlayingTournament = false;

                setTournamentParameters();

                if (SharedInstance.playerTournamentRoundIndex < 3)
                {
                    GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
                }
                else
                {
                    GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);

                    Application.LoadLevel("MainMenu");
                }
            }
        }

        // Continue sets the same match flags and teams as the group table does, then calls
        // setTournamentParameters and opens the overs and difficulty screen.
        if (gui.Button(847, 572, 96, 68, IMAGE_TYPE.BTN_CONTINUE_ARROW_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ARROW_ACTIVE))
        {
            Debug.LogError("@@@@2");
            isPlayingTournament = true;

            PlayerPrefs.SetInt("isBattingOnly", 0);
            PlayerPrefs.SetInt("isBowlingOnly", 0);
            PlayerPrefs.SetInt("isBattingBowling", 1);

            playerTeamIndex = TournamentplayerTeamIndex;
            opponentTeamIndex = TournamentOppenentTeamIndex;

            PlayerTeam = GetTeamInfo(playerTeamIndex);
            OpponentTeam = GetTeamInfo(opponentTeamIndex);

            setTournamentParameters();
            GameStates.SetCurrent_State_TO(GAME_STATE.OTHER_SELECTIONTOUR);
        }

        // The pop-up is drawn after the buttons, so it appears on top of this screen.
        if (Tournament_PopUp_Flag)
        {
            Tournament_PopUp();
        }
    }

    /// <summary>
    /// Lets the player pick overs and difficulty for a tournament match, then starts it.
    /// </summary>
    void OtherSelectionTour()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(140, 92, 675, 486, IMAGE_TYPE.NEW_TEX_OVERSELECTION_BG);

        #region 3/5/10/20 overs
        // Each invisible button, with empty text and GUIStyle.none, only marks a hit area. The
        // switch below draws the visible art, shifted down by YOffsetTournament, with the selected
        // option in its active image. An index outside the cases draws nothing for that row.
        if (gui.Button(378, 378, 56, 35, "", GUIStyle.none))
        {
            OverIndex = 0;
        }
        if (gui.Button(468, 378, 56, 35, "", GUIStyle.none))
        {
            OverIndex = 1;
        }
        if (gui.Button(558, 378, 56, 35, "", GUIStyle.none))
        {
            OverIndex = 2;
        }
        if (gui.Button(650, 378, 56, 35, "", GUIStyle.none))
        {
            OverIndex = 3;
        }

        switch (OverIndex)
        {
            case 0:
                gui.DrawTexture(378, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_3_OVERS_ACTIVE);
                gui.DrawTexture(468, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_5_OVERS_NORMAL);
                gui.DrawTexture(558, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_10_OVERS_NORMAL);
                gui.DrawTexture(650, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_20_OVERS_NORMAL);
                break;
            case 1:
                gui.DrawTexture(378, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_3_OVERS_NORMAL);
                gui.DrawTexture(468, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_5_OVERS_ACTIVE);
                gui.DrawTexture(558, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_10_OVERS_NORMAL);
                gui.DrawTexture(650, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_20_OVERS_NORMAL);
                break;
            case 2:
                gui.DrawTexture(378, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_3_OVERS_NORMAL);
                gui.DrawTexture(468, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_5_OVERS_NORMAL);
                gui.DrawTexture(558, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_10_OVERS_ACTIVE);
                gui.DrawTexture(650, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_20_OVERS_NORMAL);
                break;
            case 3:
                gui.DrawTexture(378, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_3_OVERS_NORMAL);
                gui.DrawTexture(468, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_5_OVERS_NORMAL);
                gui.DrawTexture(558, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_10_OVERS_NORMAL);
                gui.DrawTexture(650, 378 + YOffsetTournament, 56, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_20_OVERS_ACTIVE);
                break;
        }
        #endregion

        #region easy/medium/hard

        if (gui.Button(372, 418, 93, 35, "", GUIStyle.none))
        {
            DifficultyIndex = 0;
        }
        if (gui.Button(498, 418, 93, 35, "", GUIStyle.none))
        {
            DifficultyIndex = 1;
        }
        if (gui.Button(624, 418, 93, 35, "", GUIStyle.none))
        {
            DifficultyIndex = 2;
        }


        switch (DifficultyIndex)
        {
            case 0:
                gui.DrawTexture(372, 418 + YOffsetTournament, 93, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_DIFFICULTY_EASY_ACTIVE);
                gui.DrawTexture(498, 418 + YOffsetTournament, 93, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_DIFFICULTY_MEDIUM_NORMAL);
                gui.DrawTexture(624, 418 + YOffsetTournament, 93, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_DIFFICULTY_HARD_NORMAL);
                break;
            case 1:
                gui.DrawTexture(372, 418 + YOffsetTournament, 93, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_DIFFICULTY_EASY_NORMAL);
                gui.DrawTexture(498, 418 + YOffsetTournament, 93, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_DIFFICULTY_MEDIUM_ACTIVE);
                gui.DrawTexture(624, 418 + YOffsetTournament, 93, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_DIFFICULTY_HARD_NORMAL);
                break;
            case 2:
                gui.DrawTexture(372, 418 + YOffsetTournament, 93, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_DIFFICULTY_EASY_NORMAL);
                gui.DrawTexture(498, 418 + YOffsetTournament, 93, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_DIFFICULTY_MEDIUM_NORMAL);
                gui.DrawTexture(624, 418 + YOffsetTournament, 93, 35, IMAGE_TYPE.TEX_OTHER_SELECTION_DIFFICULTY_HARD_ACTIVE);
                break;
        }

        #endregion

        // Back returns to the group table in group rounds and to the match card from round 3 on.
        // The chosen overs and difficulty are kept but not saved.
        if (gui.Button(19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            isbackkey = false;
            setTournamentParameters();

            if (SharedInstance.playerTournamentRoundIndex < 3)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
            }
        }

        if (gui.Button(847, 572, 96, 68, IMAGE_TYPE.BTN_CONTINUE_ARROW_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ARROW_ACTIVE))
        {
            Debug.LogError("@@@@3");

            // These keys carry DataPrefix. OverIndex picks from overs and OversLimit, as in the
            // quick-match path.
            PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);
            OverLimit = OversLimit[OverIndex];
            PlayerPrefs.SetInt(DataPrefix + "DifficultyIndex", DifficultyIndex);

            // Stores 1 so that a later back from the group table goes to the main menu rather than
            // to team selection.
            PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
            PlayerPrefs.SetInt("isBattingBowling", 1);

            LoadSelectedPlayMode();

            // Clears the flag so that the group table hides its back button after this match.
            SwitchFromSelectTeamToGroupStanding = false;

            PlayerPrefs.SetInt("b_TournamentWinCountStatus", 0);
            b_TournamentWinCountStatus = false;

            // Switches the state to INGAME, hides the home screen object and loads the InGame
            // scene through this class's LoadLevel.
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);

            objHomeScreen.SetActive(false);
            LoadLevel("InGame");
        }
    }

    void FunModePause()
    {

    }

    /// <summary>
    /// Keeps Unity's Time.timeScale and the TimeScale field in step. Any other code that reads
    /// TimeScale sees the same value the engine uses.
    /// </summary>
    public void setTimeScale(float Value)
    {
        Time.timeScale = Value;
        TimeScale = Value;
    }

    /// <summary>
    /// Pausing sets the time scale to 0, which stops time-scaled updates such as physics and scaled
    /// deltaTime until setTimeScale is called with a nonzero value.
    /// </summary>
    internal void PauseMenu()
    {
        setTimeScale(0);
    }
}
