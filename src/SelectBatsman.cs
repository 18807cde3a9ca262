using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Batsman selection panel, shown at the start of an innings for the two openers and after a
/// wicket for the next batsman. One row per player of the batting side; a row tap picks (see
/// BatsmanInfo) and Next hands over to GameManager.
/// </summary>
public class SelectBatsman : StateBehaviour
{
	public BatsmanInfo BatsmanInfo_obj;
	public GameObject BatsmanInfoContent;
	/// <summary>
	/// Rows are created once and reused; a row's position matches the player's index in the batting
	/// team list.
	/// </summary>
	internal List<BatsmanInfo> m_BatsmanInfoList = new List<BatsmanInfo> ();

	[HideInInspector]
	public BatsmanInfo Striker;
	[HideInInspector]
	public BatsmanInfo NonStriker;

	public override void OnEnterState ()
	{
		base.OnEnterState ();
		List<Player_Details> team = BattingTeam ();
		if (GameManager.SharedInstance.m_startBatsmanScreen) {
			// A new innings: GameManager sets the first two players as striker and non-striker.
			GameManager.SharedInstance.StartBatsmanSelectScreenUI ();
		} else if (team [GameManager.SharedInstance.BatsManIndex].isOut) {
			// After a wicket the first player still waiting to bat comes in for the striker,
			// unless a row tap picks another.
			Player_Details next = team.Find (x => x.isAvailable);
			if (next != null) {
				GameManager.SharedInstance.BatsManIndex = next.PlayerId;
			}
		}
		FillBatsmanData (team);
	}

	/// <summary>
	/// The batting side comes from the stored flag: 0 means the opponent is batting.
	/// </summary>
	List<Player_Details> BattingTeam ()
	{
		if (PlayerPrefs.GetInt (GameManager.SharedInstance.DataPrefix + "isPlayerBatting") == 0) {
			return GameManager.SharedInstance.OpponentTeam;
		}
		return GameManager.SharedInstance.PlayerTeam;
	}

	void FillBatsmanData (List<Player_Details> team)
	{
		for (int i = m_BatsmanInfoList.Count; i < team.Count; i++) {
			BatsmanInfo row = Instantiate (BatsmanInfo_obj);
			// worldPositionStays false makes the row take the content layout.
			row.transform.SetParent (BatsmanInfoContent.transform, false);
			m_BatsmanInfoList.Add (row);
		}
		for (int i = 0; i < m_BatsmanInfoList.Count; i++) {
			m_BatsmanInfoList [i].gameObject.SetActive (i < team.Count);
			if (i < team.Count) {
				UpdateBattingData (m_BatsmanInfoList [i], i, team [i]);
			}
		}
	}

	void UpdateBattingData (BatsmanInfo row, int i, Player_Details player)
	{
		row.PlayerIndex = i;
		row.name = player.Name;
		row.PlayerStrikeStatus = BatsmanInfo.ePlayerStrikeStatus.NONE;
		// When the striker and runner indices are equal, only the striker mark is set.
		if (i == GameManager.SharedInstance.BatsManIndex) {
			row.PlayerStrikeStatus = BatsmanInfo.ePlayerStrikeStatus.STRIKER;
			Striker = row;
		} else if (i == GameManager.SharedInstance.RunnerIndex) {
			row.PlayerStrikeStatus = BatsmanInfo.ePlayerStrikeStatus.NON_STRIKER;
			NonStriker = row;
		} else if (player.isOut) {
			// Players already out show how they went and their score.
			row.m_PlayerStatus.text = player.outStatus;
			row.m_PlayerRuns.text = player.BatsmanRuns.ToString ();
			row.m_PlayerBalls.text = player.BallsPlayed.ToString ();
		}
	}

	public void OnNextButtonClick ()
	{
		bool playerBowling = PlayerPrefs.GetInt (GameManager.SharedInstance.DataPrefix + "isPlayerBatting") == 0;
		GameManager.SharedInstance.OnStartBatsmanSelectScreenUINextButtonClick ();
		// GameManager shows the match HUD only when the player bats; when the player bowls, the
		// bowler is chosen next.
		if (playerBowling) {
			Main.MyUiMenuControl.SetMenuState (UIState.MState.SELECT_BOWLER, true);
		}
	}
}
