 /*
  * Fills the between-innings summary screen when enabled: batting team name and flag, score line,
  * top batsmen and bowlers, and the chase target with its required rate. It also shows an
  * interstitial ad if one is available and loads a bottom banner. The next button removes the
  * banner and hands control back to GameManager.
  */
 using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using I2.Loc;

public class InningsSummary : StateBehaviour
{
    public Text m_TeamName;
    public Image m_TeamFlag;
    public Text m_stats;
    public Text[] m_BatsmanNames;
    public Text[] m_BatsmanStats;
    public Text[] m_BowlerNames;
    public Text[] m_BowlerStats;
    public Text m_SummaryText;

    /// <summary>
    /// Country data from DataManager, cached in Awake and indexed by team index for names and
    /// flags.
    /// </summary>
    private List<CountryInfo> m_UICountryDataList;

    #region START
    private void Awake()
    {
        m_UICountryDataList = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_CountryData;
    }
    #endregion
    /// <summary>
    /// FillData runs before the ad calls. The interstitial is shown only when one is available;
    /// otherwise a log line is written.
    /// </summary>
    private void OnEnable()
    {
        FillData();
        if (RGAdSupportManager.IsInterstitialAvailable("Session_End"))
        {
            RGPlugins.Utilities.RGPluginsLogs.Log ("#### Requesting interstitial Session_End");
            RGAdSupportManager.ShowInterstitialAd("Session_End", null);
        }
        else
        {
            RGPlugins.Utilities.RGPluginsLogs.Log ("#### NoAdAvavaliable: Session_End");
        }
        RGIronSourceManager.LoadBannerAd("Banner_InningsSummary",IronSourceBannerPosition.BOTTOM);
        Debug.LogError("show  :- Banner_InningsSummary");
    }
    private void FillData()
    {
        // The batting side is read from the saved isPlayerBatting preference under the data
        // prefix. A value of 1 picks the player's team, and the bowling team is resolved as the
        // other side.
        int currentBattingTeamIndex = (PlayerPrefs.GetInt(GameManager.SharedInstance.DataPrefix + "isPlayerBatting") == 1) ? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex;
        int currentBowlingTeamIndex = (PlayerPrefs.GetInt(GameManager.SharedInstance.DataPrefix + "isPlayerBatting") == 0) ? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex;
        m_TeamName.text = ScriptLocalization.Get(m_UICountryDataList[currentBattingTeamIndex].CountryName);
        m_TeamFlag.sprite = m_UICountryDataList[currentBattingTeamIndex].CountryFlag;
        // Reads like "120/3 IN 20 OVERS", from the controller's runs, wickets and completed overs.
        m_stats.text = InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + InGamecontroller.SharedInstance.WicketCount + " IN " + InGamecontroller.SharedInstance.NoOfOversDone + " OVERS";
        m_SummaryText.text = ScriptLocalization.Get(m_UICountryDataList[currentBowlingTeamIndex].CountryName) + " NEEDS " + InGamecontroller.SharedInstance.CurrentMatchRuns.ToString() + " RUNS TO WIN THE MATCH IN " + InGamecontroller.SharedInstance.TotalOversToPlay + " OVERS \nREQUIRED RUN RATE " + ((float)(InGamecontroller.SharedInstance.CurrentMatchRuns + 1) / InGamecontroller.SharedInstance.TotalOversToPlay).ToString("f1") + " RUNS PER OVER.";
        GameManager.SharedInstance.OnInningsEndUI();

        // Both sorted lists need at least as many entries as m_BatsmanNames. Null entries leave
        // that row's labels unchanged. Bowler rows read "wickets-runs(overs)".
        for (int i = 0; i < m_BatsmanNames.Length; i++)
        {
            if (GameManager.SharedInstance.playerSortedBattingTeamList[i] != null)
            {
                m_BatsmanNames[i].text = GameManager.SharedInstance.playerSortedBattingTeamList[i].Name;
                m_BatsmanStats[i].text = GameManager.SharedInstance.playerSortedBattingTeamList[i].BatsmanRuns.ToString() + "(" + GameManager.SharedInstance.playerSortedBattingTeamList[i].BallsPlayed.ToString() + ")";
            }
            if (GameManager.SharedInstance.playerSortedBowlingTeamList[i] != null)
            {
                m_BowlerNames[i].text = GameManager.SharedInstance.playerSortedBowlingTeamList[i].Name;
                m_BowlerStats[i].text = GameManager.SharedInstance.playerSortedBowlingTeamList[i].Wickets.ToString() + "-" + GameManager.SharedInstance.playerSortedBowlingTeamList[i].BowlerRuns.ToString() + "(" + GameManager.SharedInstance.playerSortedBowlingTeamList[i].OverCount.ToString() + ")";
            }
        }
        // This later assignment is the text left on screen. The target is runs plus one: 119 runs
        // in 20 overs gives "NEEDS 120" and a rate of 120 / 20 = "6.0".
        m_SummaryText.text = ScriptLocalization.Get(m_UICountryDataList[currentBowlingTeamIndex].CountryName) + " NEEDS " + (InGamecontroller.SharedInstance.CurrentMatchRuns + 1).ToString() + " RUNS TO WIN THE MATCH IN " + InGamecontroller.SharedInstance.TotalOversToPlay + " OVERS \nREQUIRED RUN RATE " + ((float)(InGamecontroller.SharedInstance.CurrentMatchRuns + 1) / InGamecontroller.SharedInstance.TotalOversToPlay).ToString("f1") + " RUNS PER OVER.";
    }
    private void HideEmptyData()
    {
        for (int i = 0; i < m_BatsmanNames.Length; i++)
        {
            if (GameManager.SharedInstance.playerSortedBattingTeamList[i].BatsmanRuns == 0)
            {
                m_BatsmanNames[i].text = string.Empty;
                m_BatsmanStats[i].text = string.Empty;
            }
            if (GameManager.SharedInstance.playerSortedBowlingTeamList[i].OverCount == 0)
            {
                m_BowlerNames[i].text = string.Empty;
                m_BowlerStats[i].text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Destroys the banner before GameManager moves to the next screen.
    /// </summary>
    public void OnNextButtonClick()
    {
        RGIronSourceManager.DestroyBannerAd();
        Debug.LogError("DestroyBannerAd :-  Banner_InningsSummary");
        GameManager.SharedInstance.OnInningsSummaryNextButtonClick();
    }
}
