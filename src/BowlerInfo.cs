/*
 * Handles one row of the bowler list. While the player's side bowls on the bowler-select screen, a
 * click at an over change or before the first ball makes this row the chosen bowler. The click
 * stores the player's PlayerId in BowlerIndex, clears the highlight on the SelectBowler panel's
 * previous StrikeBowler, and highlights this row.
 */
using UnityEngine;
using UnityEngine.UI;

public class BowlerInfo : MonoBehaviour {

    public Text m_PlayerName;
    public Text m_Overs;
    public Text m_Maiden;
    public Text m_Runs;
    public Text m_Wickets;
    public Image  m_highlight;
    public Button m_Button;
    public int PlayerIndex;
    private bool m_IsOnStrikeBowler = false;
    private SelectBowler selectPanel;
    /// <summary>
    /// Assigning it also sets the highlight to match.
    /// </summary>
    public bool IsOnStrikeBowler
    {
        get
        {
            return m_IsOnStrikeBowler;
        }

        set
        {
            m_IsOnStrikeBowler = value;
            UpdateData();
        }
    }
    void Awake()
    {
        selectPanel = Main.MyUiMenuControl.PanelStateObj.Find(x => x.m_state == UIState.MState.SELECT_BOWLER).m_object.GetComponent<SelectBowler>();
    }

    public void  OnButtonClick()
    {
        if(Main.MyUiMenuControl.CurrentMenuState == UIState.MState.SELECT_BOWLER && PlayerPrefs.GetInt(GameManager.SharedInstance.DataPrefix+"isPlayerBatting") == 0 
          &&	(GameManager.SharedInstance.OverChange ||	InGamecontroller.SharedInstance.NoOfBallsThrown == 0))
        {
                // The row is compared with ActiveBowlerIndex by PlayerId, not by row index, and
                // PlayerId is what gets stored, so a bowler equal to ActiveBowlerIndex cannot be
                // picked.
                if(	GameManager.SharedInstance.PlayerTeam[PlayerIndex].isBowlerAvailable    &&	
                   GameManager.SharedInstance.PlayerTeam[PlayerIndex].PlayerId != SelectBowler.ActiveBowlerIndex)
                {
                    GameManager.SharedInstance.BowlerIndex = GameManager.SharedInstance.PlayerTeam[PlayerIndex].PlayerId;
                    if(selectPanel.StrikeBowler != null)
                    {
                        selectPanel.StrikeBowler.IsOnStrikeBowler = false;
                    }
                    selectPanel.StrikeBowler = this;
                    IsOnStrikeBowler = true;
                }
        }
    }

   private void UpdateData()
    {
        m_highlight.enabled = IsOnStrikeBowler;
    }

}
