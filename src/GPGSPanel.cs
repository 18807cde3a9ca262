/*
 * Handles the Google Play Games panel's buttons: each handler plays the click sound on the game
 * manager's transform, then hands off to the shared GPGSManager or returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class GPGSPanel : StateBehaviour
{
    public static GPGSPanel instance = null;

    private void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnAchievementBtnClick()
    {
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, GameManager.SharedInstance.transform);
        // If the user is not signed in, this starts a login and opens the achievements once it
        // succeeds.
        MBSingleton<GPGSManager>.Instance.ShowAchievementsUI();
    }

    public void OnLeaderBoardBtnClick()
    {
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, GameManager.SharedInstance.transform);
        MBSingleton<GPGSManager>.Instance.ShowLeaderBoard();
    }

    public void OnSignoutButtonClick()
    {
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, GameManager.SharedInstance.transform);
        // Logout sets DontAskForLogin, so the next Init skips the automatic sign-in.
        MBSingleton<GPGSManager>.Instance.Logout();
        Main.MyUiMenuControl.SetMenuState(UIState.MState.MAIN_MENU, true);
    }

    public void OnGPGSBackButtonClick()
    {
        MySound.playSound(SOUND_CLIP.BUTTON_CLICK, GameManager.SharedInstance.transform);
        Main.MyUiMenuControl.SetMenuState(UIState.MState.MAIN_MENU, true);
        GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
    }
}
