using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bowler selection panel, shown before the first ball of an innings and at each change of over.
/// One row per player of the bowling side; while the player fields, a row tap picks the bowler (see
/// BowlerInfo), and Next hands over to GameManager.
/// </summary>
public class SelectBowler : StateBehaviour
{
	public BowlerInfo BowlerInfo_obj;
	public GameObject BowlerInfoContent;
	/// <summary>
	/// The row of the bowler chosen for the coming over.
	/// </summary>
	internal BowlerInfo StrikeBowler;
	List<BowlerInfo> m_BowlerInfoList = new List<BowlerInfo> ();

	/// <summary>
	/// PlayerId of the bowler of the last over, who may not bowl the next one; -1 before the first
	/// over of an innings.
	/// </summary>
	public static int ActiveBowlerIndex = -1;

	public override void OnEnterState ()
	{
		base.OnEnterState ();
		bool firstBall = InGamecontroller.SharedInstance == null || InGamecontroller.SharedInstance.NoOfBallsThrown == 0;
		if (firstBall && !GameManager.SharedInstance.OverChange) {
			ActiveBowlerIndex = -1;
		}
		// A bowler is chosen only for a new over; otherwise the current one carries on.
		if (firstBall || GameManager.SharedInstance.OverChange) {
			GameManager.SharedInstance.SelectBowlerSceenUI ();
			List<Player_Details> team = BowlingTeam ();
			if (GameManager.SharedInstance.BowlerIndex == ActiveBowlerIndex) {
				// The last over's bowler can't bowl twice in a row: the next one able to bowl does.
				Player_Details next = team.Find (x => x.isBowlerAvailable && x.PlayerId != ActiveBowlerIndex);
				if (next != null) {
					GameManager.SharedInstance.BowlerIndex = next.PlayerId;
				}
			}
		}
		FillBowlingData (BowlingTeam ());
	}

	/// <summary>
	/// The bowling side comes from the stored flag: 0 means the player's team is bowling.
	/// </summary>
	List<Player_Details> BowlingTeam ()
	{
		if (PlayerPrefs.GetInt (GameManager.SharedInstance.DataPrefix + "isPlayerBatting") == 0) {
			return GameManager.SharedInstance.PlayerTeam;
		}
		return GameManager.SharedInstance.OpponentTeam;
	}

	void FillBowlingData (List<Player_Details> team)
	{
		for (int i = m_BowlerInfoList.Count; i < team.Count; i++) {
			BowlerInfo row = Instantiate (BowlerInfo_obj);
			// worldPositionStays false makes the row take the content layout.
			row.transform.SetParent (BowlerInfoContent.transform, false);
			m_BowlerInfoList.Add (row);
		}
		StrikeBowler = null;
		for (int i = 0; i < m_BowlerInfoList.Count; i++) {
			m_BowlerInfoList [i].gameObject.SetActive (i < team.Count);
			if (i < team.Count) {
				UpdateBowlingData (m_BowlerInfoList [i], i, team [i]);
			}
		}
	}

	void UpdateBowlingData (BowlerInfo row, int i, Player_Details player)
	{
		row.PlayerIndex = i;
		row.name = player.Name + "  (" + player.BowlerBowlingTypeLabel + ")";
		row.m_PlayerName.text = row.name;
		row.m_Overs.text = player.OverCount.ToString ();
		row.m_Maiden.text = player.Maidens.ToString ();
		row.m_Runs.text = player.BowlerRuns.ToString ();
		row.m_Wickets.text = player.Wickets.ToString ();
		row.IsOnStrikeBowler = player.PlayerId == GameManager.SharedInstance.BowlerIndex;
		if (row.IsOnStrikeBowler) {
			StrikeBowler = row;
		}
	}

	public void OnNextButtonClick ()
	{
		// The chosen bowler becomes the one who may not bowl the over after this.
		ActiveBowlerIndex = GameManager.SharedInstance.BowlerIndex;
		GameManager.SharedInstance.OnStartBowlerSelectScreenUINextButtonClick ();
	}
}
