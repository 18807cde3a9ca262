/*
 * Shows the screen after the opponent wins the toss. It reads the opponent's choice from
 * InGamecontroller, stores the player's batting flag in PlayerPrefs, shows the matching panel and
 * the opponent's localized team name. The Next button moves the in-game state to batsman
 * selection.
 */
using System.Collections.Generic;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class TossLose : StateBehaviour, ITransitionAnimation
{
    #region PUBLIC_VARIABLES

    public Text m_TossLose;
    public Text m_TeamName;

    public GameObject m_BattingPanel;
    public GameObject m_BowlingPanel;
    #endregion PUBLIC_VARIABLES

    #region PRIVATE_VARIABLES

    [SerializeField]
    private List<DOTweenAnimation> m_AnimationList;

    #endregion PRIVATE_VARIABLES

    #region TRANSITION_ANIMATION

    public List<DOTweenAnimation> AnimationList
    {
        get
        {
            return m_AnimationList;
        }

        set
        {
            m_AnimationList = value;
        }
    }
    #endregion TRANSITION_ANIMATION

    #region UNITY_CALLBACKS
    private void OnEnable()
    {
        FillData();

        AnimationList.ForEach(anim => { anim.DORestartById("TossLoseEnter"); });
    }

    /// <summary>
    /// Both panels are hidden first so only the one for this toss is visible. When the opponent
    /// bats, the player's index is 0; when the opponent bowls, it is 1. The same value is stored
    /// under DataPrefix + "isPlayerBatting", so 1 means the player bats.
    /// </summary>
    private void FillData()
    {
        m_BattingPanel.SetActive(false);
        m_BowlingPanel.SetActive(false);
        if (InGamecontroller.SharedInstance.opponentSelectToBat)
        {
            m_TossLose.text = "OPPONENT WON THE TOSS AND SELECTED BATTING";
            InGamecontroller.SharedInstance.BatBallSelectionIndex = 0;
            PlayerPrefs.SetInt(InGamecontroller.SharedInstance.DataPrefix + "isPlayerBatting", InGamecontroller.SharedInstance.BatBallSelectionIndex);
            m_BattingPanel.SetActive(true);
        }
        else
        {
            m_TossLose.text = "OPPONENT WON THE TOSS AND SELECTED BOWLING";
            InGamecontroller.SharedInstance.BatBallSelectionIndex = 1;
            PlayerPrefs.SetInt(InGamecontroller.SharedInstance.DataPrefix + "isPlayerBatting", InGamecontroller.SharedInstance.BatBallSelectionIndex);
            m_BowlingPanel.SetActive(true);
        }

        // Both the country list and opponentTeamIndex come from shared managers. The index must be
        // within the list.
        List<CountryInfo> countryDataList = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_CountryData;
        m_TeamName.text = ScriptLocalization.Get(countryDataList[GameManager.SharedInstance.opponentTeamIndex].CountryName);
    }

    #endregion UNITY_CALLBACKS

    #region PUBLIC_METHODS

    /// <summary>
    /// The flags are set before the state change so the batsman select screen sees them when it
    /// starts.
    /// </summary>
    public void OnNextButtonClick()
    {
        GameManager.SharedInstance.selectBatsman = true;
        InGamecontroller.SharedInstance.showPlayerSelectScreenAtStart = true;
        InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
    }

    #endregion PUBLIC_METHODS
}
