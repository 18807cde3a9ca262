/*
 * Shows the end-of-match result from GameManager's match state. Each enable re-shows the Next
 * button and fills the team name and margin text. It also registers the result event, shows a
 * match-end interstitial if one is ready and loads a banner ad. A draw shows a tie message with no
 * margin and no result event. A tournament loss with the lose flag set hides Next and, after 1.5
 * s, shows a one-button popup that hands control back to GameManager. Otherwise Next destroys the
 * banner and sets the MATCH_SUMMARY menu state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System.Collections;
using DG.Tweening;

public class ResultScreen : StateBehaviour
{
    #region Variables and References

    public Text m_TeamName;
    public Text m_winningStats;
    public GameObject m_nextButton;

    public RawImage Result_GreedyTex;
    List<CountryInfo> m_UICountryDataList;

    #endregion

    void Awake()
    {
        m_UICountryDataList = new List<CountryInfo>();
        // The fresh list is replaced at once by the shared country data, which FillData indexes by
        // playerTeamIndex.
        m_UICountryDataList = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_CountryData;


    }

    void OnEnable()
    {

        // Reactivated on every enable because FillData may have hidden it on an earlier showing
        // after a tournament loss.
        m_nextButton.SetActive(true);
        FillData();
        if (RGAdSupportManager.IsInterstitialAvailable("Match_End"))
        {
            RGPlugins.Utilities.RGPluginsLogs.Log("#### Requesting interstitial Match End");
            RGAdSupportManager.ShowInterstitialAd("Match_End");
        }
        else
        {
            RGPlugins.Utilities.RGPluginsLogs.Log("#### NoAdAvavaliable: Match_End");
        }
        RGIronSourceManager.LoadBannerAd("Banner_ResultScreen", IronSourceBannerPosition.BOTTOM);
        Debug.LogError("show Banner_ResultScreen");
      
    }

    void OnDisable()
    {
      
    }

    public void OnNextButtonClick()
    {
        //Destroy ResultScreen Banner
        RGIronSourceManager.DestroyBannerAd();
        Debug.LogError("DestroyBannerAd Banner_ResultScreen");
        Main.MyUiMenuControl.SetMenuState(UIState.MState.MATCH_SUMMARY, false);
    }

    void FillData()
    {
        // The country name is written first: a draw overwrites it, while a win or loss appends
        // text to it.
        m_TeamName.text = ScriptLocalization.Get(m_UICountryDataList[GameManager.SharedInstance.playerTeamIndex].CountryName);
        if (GameManager.SharedInstance.isMatchDraw)
        {
            m_TeamName.text = "IT'S A TIE.";
            m_winningStats.text = string.Empty;
        }
        else if (!GameManager.SharedInstance.isPlayerTeamWin)
        {

            // With the lose flag set in a tournament, Next stays hidden and the popup's button is
            // the only way forward.
            if (GameManager.SharedInstance.isPlayingTournament && GameManager.SharedInstance.TournamentLoseFlag)
            {
                m_nextButton.SetActive(false);
                StartCoroutine(TournamentDecision());

            }
            m_TeamName.text += " LOSE BY ";

            // Losses in rounds from index 4 onward are reported as tournament results; earlier
            // rounds and non-tournament matches are reported as non-tournament.
            if (GameManager.SharedInstance.isPlayingTournament && GameManager.SharedInstance.playerTournamentRoundIndex >= 4)
            {
                GameManager.SharedInstance.RegisterMatchResultEvent(tournament: true, win : false);
            }
            else
            {
                GameManager.SharedInstance.RegisterMatchResultEvent(tournament: false, win: false);
            }
            if (GameManager.SharedInstance.isPlayerBatting)
            {
                // The player batted second and fell short, so the margin is the first innings'
                // runs (target less one) minus his, e.g. 180 - 1 - 172 = "7 RUNS".
                m_winningStats.text = (GameManager.SharedInstance.TargetRuns - 1 - GameManager.SharedInstance.CurrentMatchRuns).ToString() + " RUNS ";
            }
            else
            {
                // The player lost while bowling, so the opponent reached the target, and the
                // margin is the wickets they had left, e.g. 10 - 3 lost = "7 WICKETS".
                m_winningStats.text = (10 - GameManager.SharedInstance.WicketCount).ToString() + " WICKETS ";
            }
        }
        else
        {
            m_TeamName.text += " WON BY ";
            if(GameManager.SharedInstance.isPlayingTournament && GameManager.SharedInstance.playerTournamentRoundIndex >= 4)
            {
                GameManager.SharedInstance.RegisterMatchResultEvent(tournament: true, win: true);
            }
            else
            {
                GameManager.SharedInstance.RegisterMatchResultEvent(tournament: false, win: true);
            }
            if (GameManager.SharedInstance.isPlayerBatting)
            {
                // The player chased the target successfully, so the margin is wickets in hand,
                // e.g. 10 - 4 = "6 WICKETS".
                m_winningStats.text = (10 - GameManager.SharedInstance.WicketCount).ToString() + " WICKETS ";
            }
            else
            {
                // The opponent's chase fell short, so the margin is the player's runs (target less
                // one) minus theirs, e.g. 150 - 1 - 120 = "29 RUNS".
                m_winningStats.text = (GameManager.SharedInstance.TargetRuns - 1 - GameManager.SharedInstance.CurrentMatchRuns).ToString() + " RUNS ";
            }
        }

    }
    IEnumerator TournamentDecision()
    {
        yield return new WaitForSeconds(1.5f);
 
        // The popup's only button calls GameManager's tournament-loss handler.
        PopUpManager.instance.CreatePopUp(PopUpBase.ePOPUPTYPE.ONE_BUTTON, " You are not qualified for the next round.", string.Empty, delegate {
            GameManager.SharedInstance.OnTournamentLoseButtonClick();
        });
    }

    public void OnGreedyClick()
    {
    }
}
