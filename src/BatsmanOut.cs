/*
 * Fills the dismissal card when its panel is enabled. It shows the batting side's flag, the score
 * and wickets, the out batsman's runs, balls, boundaries and strike rate, and the dismissal line.
 * It also shows a "Wicket_Fall" interstitial if one is ready. After filling the card it starts the
 * menu's switch to the batsman-select screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using RGPlugins;
using RGPlugins.Utilities;

public class BatsmanOut : StateBehaviour {

    public Image m_teamFlag;
    public Text m_score;
    public Text m_wickets;
    public Text m_playerDetails;
    public Text m_bowledBy;
    public Text m_NoOf4s;
    public Text m_NoOf6s;
    public Text m_strikeRate;
    public Text m_Duck;
    private List<CountryInfo> m_UICountryDataList;
    void Awake()
    {
        m_UICountryDataList = new List<CountryInfo>();
        // The list allocated on the line above is replaced at once by DataManager's country list,
        // which FillData indexes by team index.
        m_UICountryDataList = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_CountryData;
    }

    void OnEnable()
    {
        m_Duck.gameObject.SetActive(false);
        FillData();
        if (RGAdSupportManager.IsInterstitialAvailable("Wicket_Fall"))
        {
            RGPluginsLogs.Log("#### Requesting interstitial WicketFall");            
            RGAdSupportManager.ShowInterstitialAd("Wicket_Fall", null);


        }
        else
        {
            RGPluginsLogs.Log("### NoAdAvavaliable: WicketFall");

        }
    }

    private void FillData()
    {
        // The flag comes from the player's team while the player bats, otherwise from the
        // opponent's team.
        m_teamFlag.sprite      = m_UICountryDataList[InGamecontroller.SharedInstance.isPlayerBatting ? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex].CountryFlag;
        m_score.text           = InGamecontroller.SharedInstance.CurrentMatchRuns.ToString();
        // The leading "/" makes score and wickets read as runs/wickets, for example 120 and 3 give
        // "120" and "/3".
        m_wickets.text         = "/" + InGamecontroller.SharedInstance.WicketCount;
        m_playerDetails.text   = BatsmanScript.SharedInstance.BatsmanObject.Name + "  " + BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns + "(" + BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed + ")";

        // The dismissal line is written only while the batsman is leaving the ground and all four
        // objects exist; otherwise the earlier text stays.
        if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_EXIT_GROUND)
        {
            if(BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.BatsmanObject != null
                && BowlerScript.SharedInstance != null && BowlerScript.SharedInstance.BowlerObject != null)
            {
                m_bowledBy.text = BatsmanScript.SharedInstance.BatsmanObject.outStatus + " by " + BowlerScript.SharedInstance.BowlerObject.Name;
            }
        }
        
        m_NoOf4s.text          = BatsmanScript.SharedInstance.BatsmanObject.Fours.ToString();
        m_NoOf6s.text          = BatsmanScript.SharedInstance.BatsmanObject.Sixes.ToString();
        // Strike rate is runs per 100 balls, with zero balls guarded: 25 runs off 20 balls gives
        // 25/20*100 = 125, shown as "125.00".
        m_strikeRate.text      = BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed == 0 ? "0" :((BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns * 1f / BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed )* 100 ).ToString("n2");
        
        if(BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns != 0)
        {
            Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
        }
        // Runs the menu's SetMenuState coroutine for SELECT_BATSMAN with 1f, hosted on this
        // component.
        StartCoroutine(Main.MyUiMenuControl.SetMenuState(UIState.MState.SELECT_BATSMAN, 1f));   
    }
 
    public  void OnNextButtonClick()
    {
        Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
        InGamecontroller.SharedInstance.OnBatsmanOutNextButtonClick();
    }

    /// <summary>
    /// Same as OnNextButtonClick.
    /// </summary>
    public void JumpToBatsmanSelectScreen()
    {
        OnNextButtonClick();
    }
}
