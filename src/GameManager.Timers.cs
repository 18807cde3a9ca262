/*
 * Keeps the daily-bonus and gacha countdowns across app pauses and moves the game between states
 * after delays. On pause, WriteTimestamp stores the end times in PlayerPrefs as DateTime binary
 * strings, and on resume ReadTimestamp reads them back. CheckTimeDuration compares the daily end
 * time with UnbiasedTime to decide whether the bonus streak continues or restarts. Delayed state
 * changes run through the StateDelay coroutine, guarded by the shared stopAllCoroutine flag.
 */
using UnityEngine;
using System.Collections;
using System;

using System.Collections.Generic;

using System.Text;

using System.Security.Cryptography;




public partial class GameManager : MonoBehaviour {

	public void CheckTimeDuration(){

		// A positive offset means the timer is still running, and nothing happens.
		TimeSpan offset = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
	
		if (offset.TotalSeconds <= 0) {

			// An expiry within one more timerValue window keeps the streak. With timerValue 86400
			// and an offset of -3600, TempCurrentDate advances if the last bonus was claimed. An
			// offset of -90000 takes the else branch, and the streak restarts at 0.
			if(offset.TotalSeconds >= -timerValue){
				if(PlayerPrefs.GetInt("BonusClaimed")==1){
					
					PlayerPrefs.SetInt("TempCurrentDate",PlayerPrefs.GetInt("TempCurrentDate")+1);
					
				}
				PlayerPrefs.SetInt("BonusClaimed",0);
				
				Debug.LogError("### day 2 has not been ended");
				GameStates.SetCurrent_State_TO(GAME_STATE.DAILY_BONUS);
				Main.MyUiMenuControl.SetMenuState(UIState.MState.DAILY_BONUS, true);
				
			}
			else{
				Debug.LogError("### day 2 has been ended");
				PlayerPrefs.SetInt("BonusClaimed",0);
				PlayerPrefs.SetInt("TempCurrentDate",0);
				GameStates.SetCurrent_State_TO(GAME_STATE.DAILY_BONUS);
				Main.MyUiMenuControl.SetMenuState(UIState.MState.DAILY_BONUS, true);
			}
		}
		else {		
		}
		
	}


	//////////PAUSE FUNCTION ////////
 
 	void OnApplicationPause(bool paused)
    {
        if(paused)
        {
            WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);

			if(GachaManager.SharedInstance != null)
            {
				WriteTimestamp("unbiasedTimerGacha", GachaManager.SharedInstance.GACHAUnbiasedTimerEndTimeStamp);
            }
			
			MySound.SharedInstance.ResumeSound();
        }
        else
        {
			Debug.LogError("#### gameManager Pause");
            // If nothing was stored, the timer falls back to one full timerValue from now.
            unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer", UnbiasedTime.Instance.Now().AddSeconds(timerValue));

			if(GachaManager.SharedInstance != null)
            {
				Debug.LogError("#### gameManager Pause 2");
				GachaManager.SharedInstance.GACHAUnbiasedTimerEndTimeStamp = ReadTimestamp("unbiasedTimerGacha", UnbiasedTime.Instance.Now().AddSeconds(GachaManager.SharedInstance.WaitingTime));
            }

			MySound.SharedInstance.ResumeSound();
        }
    }

    public DateTime ReadTimestamp(string key, DateTime defaultValue)
    {
		Debug.LogError("### key" + key);
		// The "0" default marks a key that was never written. FromBinary rebuilds the DateTime,
		// including its Kind, from the value ToBinary wrote.
		long stored =System.Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
		Debug.LogError("### tmp" + stored);
        if (stored == 0)
        {
            if (key == "unbiasedTimer")
            {
                // Only the daily timer key sets the first-start flag.
                PlayerPrefs.SetInt("GameFirstStart", 1);
            }
            return defaultValue;
        }
        else
        {
            return DateTime.FromBinary(stored);
        }
		
    }

    public void WriteTimestamp(string key, DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }

	public void setGameStateAfter (GAME_STATE state, float sec)
	{
		// The flag is cleared first so that an earlier GoTOMainMenu does not block this new state
		// change.
		stopAllCoroutine = false;
		StartCoroutine (StateDelay (state, sec));
	}	 
	IEnumerator StateDelay (GAME_STATE state, float sec)
	{		
		yield return new WaitForSeconds (sec);
		if (state == GAME_STATE.GROUP_POINTS_TABLE) {
			setTournamentParameters ();
		}
		if (InGamecontroller.SharedInstance != null) {
			if (GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN || GameStates.currentState == GAME_STATE.BOWLER_SELECT_SCREEN || state == GAME_STATE.BATSMAN_SELECT_SCREEN || state == GAME_STATE.BOWLER_SELECT_SCREEN || state == GAME_STATE.START_BATSMAN_SELECT_SCREEN||GameStates.currentState == GAME_STATE.START_BATSMAN_SELECT_SCREEN) {
				selectBatsman = true;
				selectBowler = true;
				if (!Application.isLoadingLevel) {
					if (InGamecontroller.SharedInstance != null)
						InGamecontroller.SharedInstance.setCurrentInGameStateTo (InGamecontroller.SharedInstance.showPlayerSelectScreenAtStart ? INGAME_STATES.START_BATSMAN_SELECT_SCREEN : INGAME_STATES.INNING_END);
				}
			}
		}
		// If the current state is GAME_DECISION, or the flag was set during the wait, the
		// requested state is not applied.
		if (GameStates.currentState != GAME_STATE.GAME_DECISION && !stopAllCoroutine) {
			GameStates.SetCurrent_State_TO (state);
		}
		if (state == GAME_STATE.MAIN_MENU) {
			stopAllCoroutine = true;
			Application.LoadLevel ("MainMenu");
			StopAllCoroutines ();
		}
	}

	public void GoTOMainMenu()
	{
		setTimeScale(1);
		isPop = false;
		
		// Errors here are swallowed so a failed save does not stop the return to the menu.
		try{
			PlayerPrefs.SetInt("" + DataPrefix + "isShowGameSaveDataPopup", 1);
			SaveData();
		}
		catch(Exception)
		{
		}
		
		
		gui.isBackKeyPressed = false;
		// The flag is set before the coroutines stop so that a pending StateDelay does not apply
		// its state.
		stopAllCoroutine = true;
		StopAllCoroutines ();
		GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
		if (GameObject.Find ("ImageDisplay(Clone)") != null) {
			Destroy (GameObject.Find ("ImageDisplay(Clone)"));
		}

		Application.LoadLevel ("MainMenu");
	}

	public void GoTO_Main_Menu_Popup(){
		// This uses immediate-mode GUI calls, so Unity allows it only during OnGUI. The Yes button
		// leads to GoTOMainMenu.
		isPop = true;
		GUI.enabled = true;
		GUI.depth = -10;
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG_TOSS);
		gui.Label (285, 140, 390, 280, "DO YOU WANT TO RETURN \nTO\nMAIN MENU?", 24, Color.white, TextAnchor.MiddleCenter);
		if (gui.Button (329, 359, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL, false, null, string.Empty)) {
			GoTOMainMenu ();
		}
	}
	
	void SetScroll_Position() {
		// Sets the vertical scroll back to the top.
		scrollPosition.y = 0;
	}
}
