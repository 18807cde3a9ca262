/*
 * Fills a two-panel scoreboard: each enable shows the batting panel, and the button switches to
 * the bowling panel and back. Batting rows are created from a template once, one per member of the
 * batting team, and on later enables they are re-bound by index and refreshed. Bowling rows are
 * destroyed and rebuilt every time the bowling panel opens. The batting side for the flag, team
 * name and row names comes from a saved preference under DataPrefix. The bowling side and the run
 * and ball values come from InGamecontroller.isPlayerBatting, so the two must agree. Totals, overs
 * and extras are read from InGamecontroller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class Scoreboard : StateBehaviour
{
    public GameObject m_BattingPanel;
    public Image m_BattingCountryFlag;
    public Text Batting_TeamName;
    public Text Batting_Overs;
    public Text Batting_Extras;
    public Text Batting_Total;
    public BatsmanInfo BatsmanInfo_obj;
    public GameObject BatsmanInfoContent;
    /// <summary>
    /// One row per batter, kept across enables; each row's position matches the player's position
    /// in the batting team list.
    /// </summary>
    internal List<BatsmanInfo> m_BatsmanInfoList;

    /// <summary>
    /// Set by UpdateBattingData to the row whose index equals BatsManIndex; if no row matches, the
    /// previous value is kept.
    /// </summary>
    [HideInInspector]
    public BatsmanInfo Striker;
    /// <summary>
    /// Set to the row whose index equals RunnerIndex, unless that row already matched BatsManIndex.
    /// </summary>
    [HideInInspector]
    public BatsmanInfo NonStriker;

    public GameObject m_BowlingPanel;
    public Image m_BowlingCountryFlag;
    public Text Bowling_TeamName;
    public Text Bowling_Overs;
    public Text Bowling_Extras;
    public Text Bowling_Total;
    public BowlerInfo BowlerInfo_obj;
    public GameObject BowlerInfoContent;
    /// <summary>
    /// Set only when a row's index equals GameManager's BowlerIndex; otherwise it keeps its
    /// previous value.
    /// </summary>
    internal BowlerInfo StrikeBowler;
    /// <summary>
    /// Emptied and rebuilt each time the bowling panel is filled.
    /// </summary>
    List<BowlerInfo> m_BowlerInfoList;

    public Text m_ScoreboardButtonText;

    List<CountryInfo> m_UICountryDataList;

    void Awake()
    {
        m_BatsmanInfoList = new List<BatsmanInfo>();
        m_BowlerInfoList = new List<BowlerInfo>();
        m_UICountryDataList = new List<CountryInfo>();
        // The fresh list is replaced at once by the shared country data, indexed by team index.
        m_UICountryDataList = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_CountryData;
    }

    void OnEnable()
    {
        // Every enable starts on the batting panel, with the button labelled for the other panel.
        m_BowlingPanel.SetActive(false);
        m_BattingPanel.SetActive(true);
        m_ScoreboardButtonText.text = "BOWLING";
        FillBattingData();
    }

    void FillBattingData()
    {
		// PlayerPrefs.GetInt returns 0 for a missing key, so both a stored 0 and an absent key
		// mean the opponent is batting.
		if (PlayerPrefs.GetInt (GameManager.SharedInstance.DataPrefix + "isPlayerBatting") == 0) {
			m_BattingCountryFlag.sprite = m_UICountryDataList [GameManager.SharedInstance.opponentTeamIndex].CountryFlag;
			Batting_TeamName.text = ScriptLocalization.Get (m_UICountryDataList [GameManager.SharedInstance.opponentTeamIndex].CountryName);
		} else {
			m_BattingCountryFlag.sprite = m_UICountryDataList [GameManager.SharedInstance.playerTeamIndex].CountryFlag;
			Batting_TeamName.text = ScriptLocalization.Get (m_UICountryDataList [GameManager.SharedInstance.playerTeamIndex].CountryName);
		}
        

        // Rows are built only on the first fill, so the row count is fixed by the batting team's
        // size at that time; later fills re-bind existing rows by index.
        if (m_BatsmanInfoList.Count == 0)
        {
			if (PlayerPrefs.GetInt (GameManager.SharedInstance.DataPrefix + "isPlayerBatting") == 0) {
				for (int i = 0; i < GameManager.SharedInstance.OpponentTeam.Count; i++)
				{
					BatsmanInfo obj = Instantiate(BatsmanInfo_obj);
					UpdateBattingData(obj, i);
					m_BatsmanInfoList.Add(obj);
				}
			} else {
				for (int i = 0; i < GameManager.SharedInstance.PlayerTeam.Count; i++)
				{
					BatsmanInfo obj = Instantiate(BatsmanInfo_obj);
					UpdateBattingData(obj, i);
					m_BatsmanInfoList.Add(obj);
				}
			}
            // UpdateBatsmanData indexes rows by team position, so there must be at least as many
            // rows as players in the team it picks.
            UpdateBatsmanData();
        }
        else
        {
            for (int i = 0; i < m_BatsmanInfoList.Count; i++)
            {
                UpdateBattingData(m_BatsmanInfoList[i], i);
            }
            UpdateBatsmanData();
        }

		Batting_Extras.text = "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras;
		// Shows completed overs and balls in the current over, e.g. NoOfOversDone 12 and
		// goodBallCnt 4 give "OVERS : 12.4".
		Batting_Overs.text = "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone  + "." + InGamecontroller.SharedInstance.goodBallCnt;
		Batting_Total.text = "TOTAL : " + InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + InGamecontroller.SharedInstance.WicketCount;
    }

    void UpdateBattingData(BatsmanInfo obj, int i)
    {
        // Passing false keeps the row's local layout values, so it sits correctly inside the
        // scroll content.
        obj.transform.SetParent(BatsmanInfoContent.transform, false);
        obj.PlayerIndex = i;

        Debug.LogError("Striker Index:" + GameManager.SharedInstance.BatsManIndex);
        Debug.LogError("Non-Striker Index:" + GameManager.SharedInstance.RunnerIndex);

		if (PlayerPrefs.GetInt (GameManager.SharedInstance.DataPrefix + "isPlayerBatting") == 0) {
			obj.name = GameManager.SharedInstance.OpponentTeam [i].Name;
			// Status is reset to NONE first, so a row that held strike on an earlier fill is
			// cleared; if both indices match, striker wins.
			obj.PlayerStrikeStatus = BatsmanInfo.ePlayerStrikeStatus.NONE;
			if (i == GameManager.SharedInstance.BatsManIndex) {
				obj.PlayerStrikeStatus = BatsmanInfo.ePlayerStrikeStatus.STRIKER;
				Striker = obj;
			} else if (i == GameManager.SharedInstance.RunnerIndex) {
				obj.PlayerStrikeStatus = BatsmanInfo.ePlayerStrikeStatus.NON_STRIKER;
				NonStriker = obj;
			}
		} else {
			obj.name = GameManager.SharedInstance.PlayerTeam [i].Name;
			obj.PlayerStrikeStatus = BatsmanInfo.ePlayerStrikeStatus.NONE;
			if (i == GameManager.SharedInstance.BatsManIndex) {
				obj.PlayerStrikeStatus = BatsmanInfo.ePlayerStrikeStatus.STRIKER;
				Striker = obj;
			} else if (i == GameManager.SharedInstance.RunnerIndex) {
				obj.PlayerStrikeStatus = BatsmanInfo.ePlayerStrikeStatus.NON_STRIKER;
				NonStriker = obj;
			}
		}

        
    }

    void UpdateBatsmanData()
    {
        // The team list is copied and chosen by InGamecontroller's flag, not by the saved
        // preference used for the row names.
        List<Player_Details> Team = new List<Player_Details>(InGamecontroller.SharedInstance.isPlayerBatting? GameManager.SharedInstance.PlayerTeam:GameManager.SharedInstance.OpponentTeam);

        for (int i = 0; i < Team.Count; i++)
        {
            m_BatsmanInfoList[i].m_PlayerName.text = Team[i].Name;
            // Out status text is only written for out players; other rows keep whatever status
            // text they already had.
            if (Team[i].isOut)
            {

                m_BatsmanInfoList[i].m_PlayerStatus.text = Team[i].outStatus;
            }

            // A fresh available batter who has not faced a ball shows "-" for zero runs and zero
            // balls; anyone else shows the raw numbers, so an out batter with no balls faced shows
            // 0 and 0.
            if (Team[i].BallsPlayed <= 0 && !Team[i].isOut && Team[i].isAvailable)
            {
                m_BatsmanInfoList[i].m_PlayerRuns.text = Team[i].BatsmanRuns == 0 ? "-" : Team[i].BatsmanRuns.ToString();
                m_BatsmanInfoList[i].m_PlayerBalls.text = Team[i].BallsPlayed == 0 ? "-" : Team[i].BallsPlayed.ToString();
            }
            else
            {

                m_BatsmanInfoList[i].m_PlayerRuns.text = Team[i].BatsmanRuns.ToString();
                m_BatsmanInfoList[i].m_PlayerBalls.text = Team[i].BallsPlayed.ToString();
            }
        }

		Batting_Extras.text = "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras;
		Batting_Overs.text = "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt;
		Batting_Total.text = "TOTAL : " + InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + InGamecontroller.SharedInstance.WicketCount;
    }

    void FillBowlingData()
    {
        // Old rows are destroyed first, so the stats and highlight always reflect the current
        // state.
        DestroyBowlerRows();
        // The bowling side is the team not batting per InGamecontroller, e.g. the player's team
        // when the opponent bats.
        if (!InGamecontroller.SharedInstance.isPlayerBatting)
        {
            m_BowlingCountryFlag.sprite = m_UICountryDataList[GameManager.SharedInstance.playerTeamIndex].CountryFlag;
            Bowling_TeamName.text = ScriptLocalization.Get(m_UICountryDataList[GameManager.SharedInstance.playerTeamIndex].CountryName);
        }
        else
        {
            m_BowlingCountryFlag.sprite= m_UICountryDataList[GameManager.SharedInstance.opponentTeamIndex].CountryFlag;
            Bowling_TeamName.text = ScriptLocalization.Get(m_UICountryDataList[GameManager.SharedInstance.opponentTeamIndex].CountryName);
        }
        
        // Always true here, because DestroyBowlerRows has just cleared the list.
        if (m_BowlerInfoList.Count == 0)
        {
            if (!InGamecontroller.SharedInstance.isPlayerBatting)
            {
                for (int i = 0; i < GameManager.SharedInstance.PlayerTeam.Count; i++)
                {
                    BowlerInfo obj = Instantiate(BowlerInfo_obj);
                    UpdateBowlingData(obj, i);
                    m_BowlerInfoList.Add(obj);
                }
            }
            else
            {
                for (int i = 0; i < GameManager.SharedInstance.OpponentTeam.Count; i++)
                {
                    BowlerInfo obj = Instantiate(BowlerInfo_obj);
                    UpdateBowlingData(obj, i);
                    m_BowlerInfoList.Add(obj);
                }
            }
        }

        if (InGamecontroller.SharedInstance != null)
        {

			Bowling_Extras.text = "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras;
			// Adds the total overs in brackets, e.g. "OVERS : 12.4(20)".
			Bowling_Overs.text = "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt +"(" + InGamecontroller.SharedInstance.TotalOversToPlay +")";
			Bowling_Total.text = "TOTAL : " + InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + InGamecontroller.SharedInstance.WicketCount;
        }
        else
        {
            Bowling_Extras.text = Bowling_Overs.text = Bowling_Total.text = string.Empty;
        }
    }

    void UpdateBowlingData(BowlerInfo obj, int i)
    {
        // The new list is replaced by one of the team lists before it is used.
        List<Player_Details> Team = new List<Player_Details>();

        if (!InGamecontroller.SharedInstance.isPlayerBatting)
        {
            Team = GameManager.SharedInstance.PlayerTeam;
        }
        else
        {
            Team = GameManager.SharedInstance.OpponentTeam;
        }

        obj.transform.SetParent(BowlerInfoContent.transform, false);
        obj.PlayerIndex = i;
        // The label is the player's name followed by the bowling type in brackets.
        obj.m_PlayerName.text = Team[i].Name +"  (" + Team[i].BowlerBowlingTypeLabel + ")";

        obj.PlayerIndex = i;
        obj.name = Team[i].Name + "  (" + Team[i].BowlerBowlingTypeLabel + ")";
        obj.m_Overs.text = Team[i].OverCount.ToString();
        obj.m_Maiden.text = Team[i].Maidens.ToString();
        obj.m_Runs.text = Team[i].BowlerRuns.ToString();
        obj.m_Wickets.text = Team[i].Wickets.ToString();

        // Cleared first, then set on the row whose index equals BowlerIndex; the highlight is
        // enabled for it but not explicitly disabled for other rows.
        obj.IsOnStrikeBowler = false;
        if (GameManager.SharedInstance.BowlerIndex == i)
        {
            StrikeBowler = obj;
            obj.IsOnStrikeBowler = true;
            obj.m_highlight.enabled = true;
        }
    }

    void DestroyBowlerRows()
    {
        for (int i = 0; i < m_BowlerInfoList.Count; i++)
        {
            Destroy(m_BowlerInfoList[i].gameObject);
        }
        m_BowlerInfoList.Clear();
    }

    public void OnClick()
    {
        // The bowling data is rebuilt on every switch to it, but switching back shows the batting
        // panel as it was last filled, with no refresh.
        if (m_BattingPanel.activeInHierarchy)
        {
            m_BattingPanel.SetActive(false);
            m_BowlingPanel.SetActive(true);
            FillBowlingData();
            m_ScoreboardButtonText.text = "BATTING";
        }
        else
        {
            m_BowlingPanel.SetActive(false);
            m_BattingPanel.SetActive(true);
            m_ScoreboardButtonText.text = "BOWLING";
        }
    }
}
