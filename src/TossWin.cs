/*
 * Shows the screen after the player wins the toss, with the player's localized team name. It
 * passes the bat or bowl choice to InGamecontroller, and after that choice it sends the tournament
 * start event.
 */
using System.Collections.Generic;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class TossWin : StateBehaviour, ITransitionAnimation
{
    #region PUBLIC_VARIABLES
    public Text m_TeamName;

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

    void OnEnable()
    {
        List<CountryInfo> countryDataList = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_CountryData;
        // The team name is re-read on every enable, so a team change made while the screen was
        // hidden is shown.
        m_TeamName.text = ScriptLocalization.Get(countryDataList[GameManager.SharedInstance.playerTeamIndex].CountryName);
        AnimationList.ForEach(anim => { anim.DORestartById("TossWinEnter"); });
    }

    #endregion UNITY_CALLBACKS

    #region PUBLIC_METHODS

    public void OnClickBattingButton()
    {
        InGamecontroller.SharedInstance.PlayerSelectbatting();
        GameManager.SharedInstance.SendTournament_StartEvent();
    }

    public void OnClickBowlingButton()
    {
        InGamecontroller.SharedInstance.PlayerSelectBowling();
        GameManager.SharedInstance.SendTournament_StartEvent();
    }
    #endregion PUBLIC_METHODS
}
