/*
 * Builds the end-of-match summary when enabled: a result sentence from GameManager's tie and win
 * flags, the team score, batting and bowling rows, overs played and coins earned, and a bottom
 * banner ad. OnMatchSummaryUI is called with a team order chosen by isBowlingOnly before the
 * sorted lists are read into rows. The team score adds the extras left in InGameScore's static
 * field to every batsman's runs. The next button removes the banner and hands control back to
 * GameManager.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using I2.Loc;

public class MatchSummary : StateBehaviour
{
    public Text[] TP_BatsmanNames;
    public Text[] TP_BatsmanRuns;
    public Text[] TP_BatsmanBallPlayed;
    public Text[] TP_BowlerNames;
    public Text[] TP_BowlerStats;
    public Text[] TP_BowlerOverCount;
    public Text[] BP_BatsmanNames;
    public Text[] BP_BatsmanRuns;
    public Text[] BP_BatsmanBallPlayed;
    public Text[] BP_BowlerNames;
    public Text[] BP_BowlerStats;
    public Text[] BP_BowlerOverCount;

    public Text TP_TeamName, TP_TotalOvers, m_playerTeamRuns;
    public Text BP_TeamName, BP_TotalOvers, m_OpponentTeamRuns;
    public Text ManOfTheMatch, winningText, MatchCompletionReward;
    /// <summary>
    /// Cached in Awake from DataManager and indexed by team index to look up localized country
    /// names.
    /// </summary>
    private List<CountryInfo> m_UICountryDataList;

    #region START
    private void Awake()
    {
        m_UICountryDataList = new List<CountryInfo>();
        m_UICountryDataList = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_CountryData;
    }
    #endregion
    /// <summary>
    /// Sets m_startBatsmanScreen only after the summary has been filled.
    /// </summary>
    private void OnEnable()
    {
        FillData();
        GameManager.SharedInstance.m_startBatsmanScreen = true;
        RGIronSourceManager.LoadBannerAd("Banner_MatchSummary",IronSourceBannerPosition.BOTTOM);
        Debug.LogError("show Banner_MatchSummary");
    }
    private void OnDisable()
    {
    }
    public void FillData()
    {
        MatchCompletionReward.text = InGamecontroller.CurrentCoinsEarned.ToString();

        // Starts from the player team's name and appends the outcome. A tie replaces the whole
        // text.
        winningText.text = ScriptLocalization.Get(m_UICountryDataList[GameManager.SharedInstance.playerTeamIndex].CountryName);
        if (GameManager.SharedInstance.isMatchDraw == true)
        {
            winningText.text = "IT'S A TIE.";
        }
        else
        {
            // Run margins are TargetRuns - 1 - CurrentMatchRuns: a target of 151 with 140 scored
            // gives "10 RUNS". Wicket margins are 10 - WicketCount: 3 down gives "7 WICKETS".
            if (GameManager.SharedInstance.isPlayerTeamWin == false)
            {
                winningText.text = winningText.text + " LOSE BY ";
                if (GameManager.SharedInstance.isPlayerBatting == true)
                    winningText.text = winningText.text + (GameManager.SharedInstance.TargetRuns - 1 - GameManager.SharedInstance.CurrentMatchRuns).ToString() + " RUNS ";
                else
                    winningText.text = winningText.text + (10 - GameManager.SharedInstance.WicketCount).ToString() + " WICKETS ";
            }
            else
            {
                winningText.text = winningText.text + " WON BY ";
                if (GameManager.SharedInstance.isPlayerBatting == true)
                    winningText.text = winningText.text + (10 - GameManager.SharedInstance.WicketCount).ToString() + " WICKETS ";
                else
                    winningText.text = winningText.text + (GameManager.SharedInstance.TargetRuns - 1 - GameManager.SharedInstance.CurrentMatchRuns).ToString() + " RUNS ";
            }
        }

        // In bowling-only play, the opponent team is passed first, the wicket count comes from
        // InGameScore's static field, and the opponent's name is shown. Otherwise the player team
        // goes first and wickets are counted as out entries in the sorted batting list.
        if (GameManager.SharedInstance.isBowlingOnly == true)
        {
            GameManager.SharedInstance.OnMatchSummaryUI(GameManager.SharedInstance.OpponentTeam, GameManager.SharedInstance.PlayerTeam);
            m_playerTeamRuns.text = CalculateTeamRuns().ToString() + "-" + InGameScore._PlayerWicketFall.ToString();
            TP_TeamName.text = ScriptLocalization.Get(m_UICountryDataList[GameManager.SharedInstance.opponentTeamIndex].CountryName);
        }
        else
        {
            GameManager.SharedInstance.OnMatchSummaryUI(GameManager.SharedInstance.PlayerTeam, GameManager.SharedInstance.OpponentTeam);
            m_playerTeamRuns.text = CalculateTeamRuns().ToString() + "-" + GameManager.SharedInstance.playerSortedBattingTeamList.FindAll(p => p.isOut).Count;
            TP_TeamName.text = ScriptLocalization.Get(m_UICountryDataList[GameManager.SharedInstance.playerTeamIndex].CountryName);
        }


        // Batting and bowling rows share the index i, so both sorted lists need at least as many
        // entries as TP_BatsmanNames.
        for (int i = 0; i < TP_BatsmanNames.Length; i++)
        {
            TP_BatsmanNames[i].text = GameManager.SharedInstance.playerSortedBattingTeamList[i].Name;
            TP_BatsmanRuns[i].text = GameManager.SharedInstance.playerSortedBattingTeamList[i].BatsmanRuns.ToString();
            TP_BatsmanBallPlayed[i].text = GameManager.SharedInstance.playerSortedBattingTeamList[i].BallsPlayed.ToString();

            TP_BowlerNames[i].text = GameManager.SharedInstance.playerSortedBowlingTeamList[i].Name;
            TP_BowlerOverCount[i].text = GameManager.SharedInstance.playerSortedBowlingTeamList[i].OverCount.ToString();
            TP_BowlerStats[i].text = GameManager.SharedInstance.playerSortedBowlingTeamList[i].Wickets.ToString() + "-" + GameManager.SharedInstance.playerSortedBowlingTeamList[i].BowlerRuns.ToString();
        }

        // Total overs come from the overs table at OverIndex.
        TP_TotalOvers.text = GameManager.SharedInstance.overs[GameManager.SharedInstance.OverIndex].ToString() + " Overs ";
    }

    public void OnNextButtonClick()
    {
        RGIronSourceManager.DestroyBannerAd();
        Debug.LogError("DestroyBannerAd Banner_MatchSummary");
        GameManager.SharedInstance.OnMatchSummaryNextButtonClick();
    }

    /// <summary>
    /// Extras stored by InGameScore plus every batsman's runs: 8 extras and 142 from the batsmen
    /// give 150.
    /// </summary>
    private int CalculateTeamRuns()
    {
        int totalRuns = InGameScore._PlayerTeamRuns;

        for (int i = 0; i < GameManager.SharedInstance.playerSortedBattingTeamList.Count; i++)
        {
            totalRuns += GameManager.SharedInstance.playerSortedBattingTeamList[i].BatsmanRuns;
        }
        return totalRuns;
    }
}
