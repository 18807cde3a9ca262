/*
 * Handles a menu Toggle that looks selected by hiding its Image and whitening its Text. When the
 * value changes it plays a click sound. If the toggle is now on, it routes by m_toggletype to the
 * options panel, the store panel or the pause menu, or it stores the given index as the overs or
 * difficulty choice. Turning off restores the image and the initial dark text colour, and
 * disabling the object forces the toggle off.
 */
using UnityEngine;
using UnityEngine.UI;
using RGPlugins;

public class ToggleHandler : MonoBehaviour {

    public Text text;
   public ToggleType m_toggletype;

    private Color32 _intialColor = new Color32(0, 33, 50, 255);


    /// <summary>
    /// Values are set explicitly, so reordering members leaves serialized choices unchanged; NONE
    /// selects no action.
    /// </summary>
    public enum ToggleType
    {
        NONE = 0,
        OVERS = 1,
        DIFFICULTY = 2,
        SETTINGS = 3,
        HELP = 4,
        ABOUTUS = 5,
        CREDITS = 6,
        STORE_BATTING = 7,
        STORE_BOWLING = 8,
        STORE_COINS = 9,
        PAUSE_RESUME = 10,
        PAUSE_HELP = 11,
        PAUSE_SCOREBOARD = 12,
        PAUSE_STORE = 13,
        PAUSE_MAINMENU = 14
    }

    /// <summary>
    /// For OVERS and DIFFICULTY, index is the value stored; other types ignore it.
    /// </summary>
    public void OnValueChange(int index)
    {
        // The sound is skipped without a GameManager, but the OVERS and DIFFICULTY cases still
        // need one.
        if (GameManager.SharedInstance != null)
        {
            MySound.playSound(SOUND_CLIP.BUTTON_CLICK, GameManager.SharedInstance.transform, false);
        }
        // Reads the Toggle's current state, so the same handler serves both turning on and turning
        // off.
        if (gameObject.GetComponent<Toggle>().isOn)
        {
            //Disable Toggle Image
            GetComponent<Image>().enabled = false;
            text.color = Color.white;

            #region WHICH TOGGLE CALLED THIS METHOD
            // Only the on transition dispatches; turning off changes visuals alone.
            switch (m_toggletype)
            {
                case ToggleType.SETTINGS:
                    {
                        // Options and store cases fetch their panel through Main.MyUiMenuControl
                        // by menu state on every call.
                        Main.MyUiMenuControl.GetPanelObject<Options>(UIState.MState.OPTIONS).OnSettingsButtonClick();
                        break;
                    }
                case ToggleType.HELP:
                    {
                        Main.MyUiMenuControl.GetPanelObject<Options>(UIState.MState.OPTIONS).OnHelpButtonClick();
                        break;
                    }

                case ToggleType.ABOUTUS:
                    {
                        Main.MyUiMenuControl.GetPanelObject<Options>(UIState.MState.OPTIONS).OnAboutUsButtonClick();
                        break;
                    }
                case ToggleType.CREDITS:
                    {
                        Main.MyUiMenuControl.GetPanelObject<Options>(UIState.MState.OPTIONS).OnCreditsButtonClick();
                        break;
                    }
                case ToggleType.OVERS:
                    {
                        GameManager.SharedInstance.OverIndex = index;
                        break;
                    }
                case ToggleType.DIFFICULTY:
                    {
                        GameManager.SharedInstance.DifficultyIndex = index;
                        break;
                    }
                #region Store toggles
                case ToggleType.STORE_BATTING:
                    {
                        Main.MyUiMenuControl.GetPanelObject<StorePanel>(UIState.MState.STORE).OnBattingStoreClick();

                        break;
                    }
                case ToggleType.STORE_BOWLING:
                    {
                        Main.MyUiMenuControl.GetPanelObject<StorePanel>(UIState.MState.STORE).OnBowlingStoreClick();

                        break;
                    }
                case ToggleType.STORE_COINS:
                    {
                        Main.MyUiMenuControl.GetPanelObject<StorePanel>(UIState.MState.STORE).OnCoinsStoreClick();
                        break;
                    }
                #endregion
                #region Pause toggles
                case ToggleType.PAUSE_RESUME:
                    {
                        // Pause cases go through the PauseMenu static instance, which must exist
                        // when clicked.
                        PauseMenu.instance.OnResumeClicked();
                        break;
                    }
                case ToggleType.PAUSE_HELP:
                    {
                        PauseMenu.instance.OnHelpClicked();
                        break;
                    }
                case ToggleType.PAUSE_SCOREBOARD:
                    {
                        PauseMenu.instance.OnScoreboardClicked();
                        break;
                    }
                case ToggleType.PAUSE_STORE:
                    {
                        PauseMenu.instance.OnStoreClicked();
                        break;
                    }
                case ToggleType.PAUSE_MAINMENU:
                    {
                        PauseMenu.instance.OnMainMenuClicked();
                        break;
                    }
                #endregion

            }
            #endregion
        }
        else
        {

            //Enable Toggle Image
            GetComponent<Image>().enabled = true;
            // This replaces whatever colour the Text had in the editor with _intialColor.
            text.color = _intialColor;
        }
    }

    private void OnDisable()
    {
        // Setting isOn through the property raises onValueChanged when the value changes, so a
        // toggle that was on reports the change and comes back off when re-enabled.
        gameObject.GetComponent<Toggle>().isOn = false;
    }
}
