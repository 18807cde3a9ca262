using UnityEngine;
using System.Collections;
using RGPlugins;

public partial class GameManager : MonoBehaviour
{
    void BatsmanSelectScreen()
    {
        Debug.LogError("Batsman Select");
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0,0,960,640,IMAGE_TYPE.TEX_COMMON_BG_TOSS);
        gui.DrawTexture(0,0,960,640,IMAGE_TYPE.NEW_TEX_SELECTBATSMAN_SCREEN_BG);
        if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0)
        {
            gui.DrawTexture(298, 21, 363, 70, IMAGE_TYPE.NEW_TEX_BATSMAN_SELECT_TEXT_Opp);
            gui.DrawTexture(60, 52, 110, 135,IMAGE_TYPE.TEX_110_127 + opponentTeamIndex);

            gui.Label(165, 86, 360, 34, "" + TEAMS[opponentTeamIndex], 34, Color.white, TextAnchor.MiddleCenter);

            if (selectBatsman)
            {
                if (Player_Available == null)
                {
                    Player_Available = new System.Collections.ArrayList();
                }
                for (int k = 0; k < OpponentTeam.Count; k++)
                {
                    if (OpponentTeam[k].isAvailable)
                    {
                        Player_Available.Add(OpponentTeam[k]);
                    }
                }

                BatsManIndex = Random.Range(0, Player_Available.Count);
                BatsManIndex = ((Player_Details)Player_Available[BatsManIndex]).PlayerId;
             	
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
                BatsMan_Selected_plate_y = y + BatsManIndex * 31+2;
         	if(OverChange)
                {
                    Debug.LogError("#####5");
                    GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);

                }
                selectBatsman = false;

                if (!isbackkey)
                {
                    if (gui.Button(843, 573, 96, 68, IMAGE_TYPE.BTN_CONTINUE_ARROW_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ARROW_ACTIVE))
                    {
                        selectBatsman = true;
                        if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1)
                        {
                            BatsmanScript.SharedInstance.setBatsManDetailsObject();

                        }

                        stopAllCoroutine = false;
                        StopAllCoroutines();
                        InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
                        Debug.LogError("#####6");
                        GameStates.SetCurrent_State_TO((OverChange) ? GAME_STATE.PITCH_SCREEN : GAME_STATE.TEAM_BOWLING_SCREEN);
                    }
                }
                Player_Available.Clear();
                Player_Available = null;
            }
            for (int i = 0; i < OpponentTeam.Count; i++)
            {
            
                gui.DrawTexture (128, y + 15 + 14 + i * 31, 740, 32, IMAGE_TYPE.NEW_TEX_SELECT_BATBOWL_COMMON_BG_LINE);
                gui.Label (173, y + 11 + 12 + 5 -2 + i * 31, 296, 43, OpponentTeam[i].Name + " (" + OpponentTeam[i].BatsmanTypeLabel + ")", 20, Color.white);

                if (OpponentTeam[i].isOut)
                {
                    gui.Label (441, y + 18 - 12 + 4 -2 + i * 31 -2, 175, 75, "" + OpponentTeam[i].outStatus, 22, Color.white, TextAnchor.MiddleCenter);
                }
                else if (!OpponentTeam[i].isAvailable)
                {
                    gui.Label (441, y + 18 - 12 + 4 -2 + i * 31-2, 175, 75, "Not out", 22, Color.white, TextAnchor.MiddleCenter);
                }
                if (OpponentTeam[i].BallsPlayed <= 0 && OpponentTeam[i].isOut == false)
                {
                    gui.Label (588, y + 14 + 16 - 10 + 4 - 2 + i * 31 - 2, 221, 43, (OpponentTeam[i].BatsmanRuns == 0) ? "-" : OpponentTeam[i].BatsmanRuns + "", 22, Color.white, TextAnchor.MiddleCenter);
                    gui.Label (682, y + 14 + 16 - 10 + 4 - 2 + i * 31 - 2, 221, 43, (OpponentTeam[i].BallsPlayed == 0) ? "-" : OpponentTeam[i].BallsPlayed + "", 22, Color.white, TextAnchor.MiddleCenter);
                }
                else
                {
                    gui.Label (588, y + 14 + 16 - 10 + 4 - 2 + i * 31 - 2, 221, 43, "" + OpponentTeam[i].BatsmanRuns, 22, Color.white, TextAnchor.MiddleCenter);
                    gui.Label (682, y + 14 + 16 - 10 + 4 - 2 + i * 31 - 2, 221, 43, "" + OpponentTeam[i].BallsPlayed, 22, Color.white, TextAnchor.MiddleCenter);
                }
            }

            gui.DrawTexture(132, BatsMan_Selected_plate_y + 12 + 12 + 5 - 2, 522, 23, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECT_PURPLE_STRIP);
            gui.DrawTexture(650, BatsMan_Selected_plate_y + 12 + 12 + 5 - 2, 209, 23, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECT_SMALL_PURPLE_STRIP);

            gui.Label (171, BatsMan_Selected_plate_y + 8 + 8 + 9 - 2, 296, 43, OpponentTeam[BatsManIndex].Name + " (" + OpponentTeam[BatsManIndex].BatsmanTypeLabel + ") *", 20, Color.white);
            gui.Label (693, BatsMan_Selected_plate_y + 8 + 8 + 10 - 2, 221, 43, "0", 20, Color.white);
            gui.Label (788, BatsMan_Selected_plate_y + 8 + 8 + 10 - 2, 221, 43, "0", 20, Color.white);

        }
        else
        {
            gui.DrawTexture(298, 21, 363, 70, IMAGE_TYPE.NEW_TEX_BATSMAN_SELECT_TEXT);
            if (selectBatsman)
            {
                if (Player_Available == null)
                {
                    Player_Available = new System.Collections.ArrayList();
                }

                for (int k = 0; k < PlayerTeam.Count; k++)
                {
                    if (PlayerTeam[k].isAvailable)
                    {
                        Player_Available.Add(PlayerTeam[k]);
                    }
                }
                BatsManIndex = ((Player_Details)Player_Available[0]).PlayerId;
                BatsMan_Selected_plate_y = y + BatsManIndex * 31;

                selectBatsman = false;

                Player_Available.Clear();
                Player_Available = null;
            }
            gui.DrawTexture(60,52,110,135,IMAGE_TYPE.TEX_110_127+playerTeamIndex);

            gui.Label(165, 86, 360, 34, "" + TEAMS[playerTeamIndex], 34, Color.white, TextAnchor.MiddleCenter);

            for (int i = 0; i < PlayerTeam.Count; i++)
            {
                gui.DrawTexture (128, y + 15 + 14 + i * 31, 740, 32, IMAGE_TYPE.NEW_TEX_SELECT_BATBOWL_COMMON_BG_LINE);
                gui.Label (173, y + 11 + 12 +5 - 2 + i * 31, 296, 43, PlayerTeam[i].Name + " (" + PlayerTeam[i].BatsmanTypeLabel + ")", 20, Color.white);

                if (PlayerTeam[i].isOut)
                {
                    gui.Label (441, y + 18 - 12 + 4 - 2 + i * 31 - 2, 175, 75, "" + PlayerTeam[i].outStatus, 22, Color.white, TextAnchor.MiddleCenter);
                }
                else if (!PlayerTeam[i].isAvailable)
                {
                    gui.Label (441, y + 18 - 12 + 4 - 2 + i * 31 - 2, 175, 75, "Not out", 22, Color.white, TextAnchor.MiddleCenter);
                }
                if (PlayerTeam[i].BallsPlayed <= 0 && PlayerTeam[i].isOut == false && PlayerTeam[i].isAvailable == true)
                {
                    gui.Label (588, y + 14 + 16 - 10 + 4 - 2 + i * 31 - 2, 221, 43, "-", 22, Color.white, TextAnchor.MiddleCenter);
                    gui.Label (682, y + 14 + 16 - 10 + 4 - 2 + i * 31 - 2, 221, 43, "-", 22, Color.white, TextAnchor.MiddleCenter);
                }
                else
                {
                    gui.Label (588, y + 14 + 16 - 10 + 4 - 2 + i * 31 - 2, 221, 43, "" + PlayerTeam[i].BatsmanRuns, 22, Color.white, TextAnchor.MiddleCenter);
                    gui.Label (682, y + 14 + 16 - 10 + 4 - 2 + i * 31 - 2, 221, 43, "" + PlayerTeam[i].BallsPlayed, 22, Color.white, TextAnchor.MiddleCenter);
                }
            

                if (PlayerTeam[i].isAvailable && !isbackkey)
                {
                    if (gui.Button(128, y + 15 + 13 + i * 31 -2, 740, 32, "", GUIStyle.none))
                    {
                        BatsMan_Selected_plate_y = y + i * 31;
                        BatsManIndex = i;


                    }
                }

            }
            gui.DrawTexture(132, BatsMan_Selected_plate_y + 12 + 12 + 5 - 2, 522, 23, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECT_PURPLE_STRIP);
            gui.DrawTexture(650, BatsMan_Selected_plate_y + 12 + 12 + 5 - 2, 209, 23, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECT_SMALL_PURPLE_STRIP);
            gui.Label (171, BatsMan_Selected_plate_y + 8 + 8 + 9 - 2, 296, 43, PlayerTeam[BatsManIndex].Name + " (" + PlayerTeam[BatsManIndex].BatsmanTypeLabel + ") *", 20, Color.white);
            gui.Label (693, BatsMan_Selected_plate_y + 8 + 8 + 10 - 2, 221, 43, "0", 20, Color.white);
            gui.Label (788, BatsMan_Selected_plate_y + 8 + 8 + 10 - 2, 221, 43, "0", 20, Color.white);

        }

        if (InGamecontroller.SharedInstance != null)
        {
            gui.Label(265, 518, 400, 100, "" + InGamecontroller.SharedInstance.TotalGameExtras, 21, Color.white);
            gui.Label(550, 518, 400, 100, "" + InGamecontroller.SharedInstance.NoOfOversDone + "." +
                InGamecontroller.SharedInstance.goodBallCnt + "(" +
                InGamecontroller.SharedInstance.TotalOversToPlay + ")", 21, Color.white);
            gui.Label(722, 518, 400, 100, "" + InGamecontroller.SharedInstance.CurrentMatchRuns + "/" +
                InGamecontroller.SharedInstance.WicketCount, 21, Color.white);
        }
        else
        {
            gui.Label(265, 518, 400, 100, " ", 21, Color.white);
            gui.Label(550, 518, 400, 100, " ", 21, Color.white);
            gui.Label(722, 518, 400, 100, " ", 21, Color.white);
        }

        if (!isbackkey)
        {
            {
                if (gui.Button(843, 573, 96, 68, IMAGE_TYPE.BTN_CONTINUE_ARROW_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ARROW_ACTIVE))
                {

                    selectBatsman = true;
                    if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1)
                    {
                        BatsmanScript.SharedInstance.setBatsManDetailsObject();

                    }

                    stopAllCoroutine = false;
                    StopAllCoroutines();
                    InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);

                    Debug.LogError("#####7");

                    GameStates.SetCurrent_State_TO((OverChange) ? GAME_STATE.PITCH_SCREEN : GAME_STATE.TEAM_BOWLING_SCREEN);
                }

            }
        }
      
        if(isbackkey)
            BackKey_PopUp();


    }

    void StartBatsmanSelectScreen()
    {
    }

    public void BackKey_PopUp()
    {
        #if UNITY_ANDROID
        UnityAndroidExtras.instance.makeToast("Back key will not work on this screen", 2);
        #endif
        isbackkey = false;
        gui.isBackKeyPressed = false;
    }
    void BowlerSelectScreen()
    {

    }

    void InningsEnd()
    {
    }

    public void DelayLoad()
    {
        
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        
    }

    void ShowLoadingAnim()
    {
        secToLoad += Time.deltaTime;
        if (secToLoad > 0.05f && Count <= 2)
        {
            switch (Count)
            {
                case 0:
                    LoadingText = "LOADING.";
                    break;
                case 1:
                    LoadingText = "loading..";
                    break;
                case 2:
                    LoadingText = "loading...";
                    break;
            }
            secToLoad = 0;
            Count++;
        }
    }

    

    void Reset()
    {
        secToLoad = 0;
        Count = 0;
    }

    void Pause_Main_Menu()
    {
      
    }

    int getCoinCounter(int coinValue)
    {
        int Multiplier = 1;
        switch (coinValue.ToString().Length)
        {

            case 1:
                Multiplier = 1;
                break;
            case 2:
                Multiplier = 5;
                break;
            case 3:
                Multiplier = 30;
                break;
            case 4:
                Multiplier = 100;
                break;

            case 5:
                Multiplier = 500;
                break;
            default:
                Multiplier = (coinValue.ToString().Length) * 1000;
                break;
        }
        return Multiplier;

    }

    IEnumerator WaitForYouWin(float waittime)
    {
        yield return new WaitForSeconds(waittime);

        isYouWin = true;

    }


    void resetInGameVariables()
    {
        isMatchDraw = false;

        isPlayerTeamWin = false;

        isPlayerBatting = false;

        isBattingOnly = false;

        isBowlingOnly = false;

        isBattingBowling = false;

        CurrentMatchRuns = 0;

        TargetRuns = 0;

        WicketCount = 0;


    }

    IEnumerator WaitForSomeTimeWin()
    {
        yield return new WaitForSeconds(0);

        yield return new WaitForSeconds(3);
        showWinScreen = true;

    }


    void GameDecision()
    {

        if (!OncePerGameDecision)
        {
            GetTotalRuns();
            OncePerGameDecision = true;
        }


        if (PluginsManager.GetVariableValue("ShowGPGSName") != null && Application.internetReachability != NetworkReachability.NotReachable)
        {

            ShowPlayerNameAndScore = PluginsManager.GetVariableValue("ShowGPGSName");
        }
        else
        {
            ShowPlayerNameAndScore = "0";
        }
        {
            gui.isBackKeyPressed = false;
            if (isPlayingQuickChallenges)
            {
                Quick_Challenge_CoinsEarned();

                PlayerPrefs.SetInt(DataPrefix + "CoinsAdded", 1);
                if (Main.MyUiMenuControl.CurrentMenuState != UIState.MState.MAIN_MENU)
                {
                    Main.MyUiMenuControl.SetMenuState(UIState.MState.CHALLENGE_RESULT, false);

                }
            }
            else
            {
                if (InGamecontroller.SharedInstance != null && BowlerScript.SharedInstance != null && SharedInstance && BatsmanScript.SharedInstance != null && Achievement.SharedInstance != null && BowlerScript.SharedInstance.BowlerObject != null)

                    InGamecontroller.SharedInstance.setOverDetails();

                // The result's Next has moved on to the match summary, which stays.
                if (Main.MyUiMenuControl.CurrentMenuState != UIState.MState.MAIN_MENU && Main.MyUiMenuControl.CurrentMenuState != UIState.MState.GROUP_MATCH && Main.MyUiMenuControl.CurrentMenuState != UIState.MState.GROUP_STANDING && Main.MyUiMenuControl.CurrentMenuState != UIState.MState.MATCH_SUMMARY)
                {   
                   
                    Main.MyUiMenuControl.SetMenuState(UIState.MState.RESULT_SCREEN, false);
                }
                if (isbackkey)
                    BackKey_PopUp();

            }
        }
    }

     void Trophy1_Screen()
     {

        if (gui.Button(405, 530, 146, 63, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_NORMAL, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
     }


    void LoadAnimation()
    {
        if (ChallengesEffects.SharedInstance != null)
        {

            if (!ChallengesEffects.SharedInstance.gameObject.activeInHierarchy)
            {
  
                ChallengesEffects.SharedInstance.gameObject.SetActive(true);
                Invoke("loadstamp", 2.5f);
            }
        }
    }
    void Load_ChallengeEffects()
    {
        if (isQuickChallengeWin && showStamp && ChallengesEffects.SharedInstance.isshowStamp)
        {

        }

        else if (!isQuickChallengeWin && showStamp && ChallengesEffects.SharedInstance.isshowStamp)
        {
        }
    }
	void loadstamp()
	{
		showStamp = true;
	}
}
