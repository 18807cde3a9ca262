/*
 * Drives one row of the batsman list. The row shows a name, status, runs and balls, and its
 * PlayerIndex points into GameManager's team arrays. Setting PlayerStrikeStatus redraws the row.
 * OnButtonClick works only on the batsman-select screen while the player's side bats, and picks
 * striker and non-striker in turn through the SelectBatsman panel found in OnEnable. The striker
 * and non-striker views read GameManager's BatsManIndex and RunnerIndex, so those indexes must be
 * set before the status is assigned. The isPlayerBatting preference picks the team that supplies
 * names: 0 reads OpponentTeam, any other value reads PlayerTeam.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class BatsmanInfo : MonoBehaviour
{

    public enum ePlayerStrikeStatus
    {
        NONE = 0,
        STRIKER,
        NON_STRIKER
    }

    /// <summary>
    /// Backing field; change it through PlayerStrikeStatus so the row's text is redrawn as well.
    /// </summary>
    private ePlayerStrikeStatus m_PlayerStrikeStatus;
    public Text               m_PlayerName;
    public Text               m_PlayerStatus;
    public Text               m_PlayerRuns;
    public Text               m_PlayerBalls;
    public Image              m_highlight;
    public Button             m_Button;
    /// <summary>
    /// Position of this row's player in PlayerTeam or OpponentTeam; the row shows this player's
    /// name only in the NONE view.
    /// </summary>
    public int PlayerIndex;
    private SelectBatsman selectPanel;
    //Getters and Setters
    public ePlayerStrikeStatus PlayerStrikeStatus
    {
        get
        {
            return m_PlayerStrikeStatus;
        }
        // Each assignment redraws the row, even when the value is unchanged; NONE and any unlisted
        // value fall through to the plain view.
        set
        {
            m_PlayerStrikeStatus = value;
            if (m_PlayerStrikeStatus == ePlayerStrikeStatus.STRIKER)
            {
                SetStrikeBatsMan();
            }
            else if (m_PlayerStrikeStatus == ePlayerStrikeStatus.NON_STRIKER)
            {
                SetNonStrikeBatsMan();
            }
            else
            {
                SetNoneBatsMan();
            }
        }
    }

    void OnEnable()
    {
        // Looks up the batsman-select panel every time the row is enabled, so selectPanel points
        // to that panel.
        selectPanel = Main.MyUiMenuControl.GetPanelObject<SelectBatsman>(UIState.MState.SELECT_BATSMAN);
    }
    void OnDisable()
    {
        // A row disabled while the scoreboard is current keeps its text; any other disable clears
        // status, runs, balls and highlight.
        if(Main.MyUiMenuControl.CurrentMenuState != UIState.MState.SCOREBOARD)
        {
            ResetData();
        }
    }
    public void OnButtonClick()
    {
        if(Main.MyUiMenuControl.CurrentMenuState == UIState.MState.SELECT_BATSMAN && PlayerPrefs.GetInt(GameManager.SharedInstance.DataPrefix+"isPlayerBatting") == 1)
        {
            // On the opening-pair screen, selectOpener flips each time a pick succeeds, so clicks
            // alternate between choosing the striker and the non-striker.
            if (GameManager.SharedInstance.m_startBatsmanScreen)
            {
                // Striker pick: the player must be available, must not be the non-striker, and
                // isbackkey must be false. BatsManIndex is written before the STRIKER status
                // because SetStrikeBatsMan reads it. The old striker row is set to NONE first so
                // it goes back to its own name and dashes.
                if (GameManager.SharedInstance.selectOpener && GameManager.SharedInstance.PlayerTeam[PlayerIndex].isAvailable && PlayerIndex != GameManager.SharedInstance.RunnerIndex && !GameManager.SharedInstance.isbackkey)
                {
                    GameManager.SharedInstance.BatsManIndex = PlayerIndex;
                    GameManager.SharedInstance.selectOpener = false;
                    selectPanel.Striker.PlayerStrikeStatus = ePlayerStrikeStatus.NONE;
                    selectPanel.Striker = this;
                    selectPanel.Striker.PlayerStrikeStatus = ePlayerStrikeStatus.STRIKER;
                }
                else if (GameManager.SharedInstance.PlayerTeam[PlayerIndex].isAvailable && GameManager.SharedInstance.BatsManIndex != PlayerIndex)
                {
                    GameManager.SharedInstance.RunnerIndex = PlayerIndex;
                    GameManager.SharedInstance.selectOpener = true;
                    selectPanel.NonStriker.PlayerStrikeStatus = ePlayerStrikeStatus.NONE;                    
                    selectPanel.NonStriker = this;
                    selectPanel.NonStriker.PlayerStrikeStatus = ePlayerStrikeStatus.NON_STRIKER;
                }
            }
            else if (GameManager.SharedInstance.PlayerTeam[PlayerIndex].isAvailable && GameManager.SharedInstance.BatsManIndex != PlayerIndex)
            {
                GameManager.SharedInstance.BatsManIndex = PlayerIndex;
                selectPanel.m_BatsmanInfoList.ForEach(x => {
                    x.m_highlight.enabled = false;
                });
                m_highlight.enabled = true;
            }

        }
    }

    /// <summary>
    /// Names the striker by BatsManIndex, not by this row's PlayerIndex, adds a trailing " *"
    /// marker and resets runs and balls to "0".
    /// </summary>
    public void SetStrikeBatsMan()
    {
        m_PlayerStatus.text = "STRIKER";
        if (PlayerPrefs.GetInt(GameManager.SharedInstance.DataPrefix+"isPlayerBatting") == 0)
        {
            m_PlayerName.text = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BatsManIndex].Name + " (" + GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BatsManIndex].BatsmanTypeLabel + ") " + "*";
           
        }
        else
        {
            m_PlayerName.text = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex].Name + " (" + GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex].BatsmanTypeLabel + ") " + "*";
        }
        m_highlight.enabled = true;
        m_PlayerRuns.text = "0";
        m_PlayerBalls.text = "0";
    }

    /// <summary>
    /// Same as SetStrikeBatsMan, but it reads RunnerIndex.
    /// </summary>
    public void SetNonStrikeBatsMan()
    {
        m_PlayerStatus.text = "NON STRIKER";
        if (PlayerPrefs.GetInt(GameManager.SharedInstance.DataPrefix+"isPlayerBatting") == 0)
        {
            m_PlayerName.text = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.RunnerIndex].Name + " (" + GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.RunnerIndex].BatsmanTypeLabel + ") " + "*";
        }
        else
        {
            m_PlayerName.text = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.RunnerIndex].Name + " (" + GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.RunnerIndex].BatsmanTypeLabel + ") " + "*";
        }
        m_highlight.enabled = true;
        m_PlayerRuns.text = "0";
        m_PlayerBalls.text = "0";
    }

    /// <summary>
    /// Labels the row with its own PlayerIndex and no marker, then blanks the figures through
    /// ResetData.
    /// </summary>
    public void SetNoneBatsMan()
    {
        if (PlayerPrefs.GetInt(GameManager.SharedInstance.DataPrefix+"isPlayerBatting") == 0)
        {
            m_PlayerName.text = GameManager.SharedInstance.OpponentTeam[PlayerIndex].Name + " (" + GameManager.SharedInstance.OpponentTeam[PlayerIndex].BatsmanTypeLabel + ")";
        }
        else
        {
            m_PlayerName.text = GameManager.SharedInstance.PlayerTeam[PlayerIndex].Name + " (" + GameManager.SharedInstance.PlayerTeam[PlayerIndex].BatsmanTypeLabel + ")";
        }
        ResetData();
    }

    public void ResetData()
    {
        m_PlayerStatus.text =  String.Empty;
        // Dashes mark a row that has no innings figures.
        m_PlayerRuns.text =  "-";
        m_PlayerBalls.text =  "-";
        m_highlight.enabled = false;
    }
}
