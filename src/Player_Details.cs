/*
 * Serializable record of one player's batting and bowling figures. Its static comparers sort
 * players by runs scored, wickets or runs conceded, with the highest value first.
 */
using UnityEngine;

[System.Serializable]

public class Player_Details {
	public bool isAvailable = true;
	public BATSMAN_TYPE batsManType;
	public string BatsmanTypeLabel = string.Empty;
	
	public int 		PlayerId;
	public int 		BatsmanRuns;
	public int  	Centuries;
	public int 		Half_Centuries;
	public int 		Fours;
	public int 		Sixes;
	public int 		BallsPlayed;
	public bool 	isOut;
	public string 	Name;
	public string 	outStatus;
	public string 	Run_Rate = string.Empty;
	
	public bool isRightHanded_Batsman = true;
	
	public BOWLER_TYPE BowlerBowlingType;
	public string BowlerBowlingTypeLabel = string.Empty;
	public BOWLER_HAND_TYPE BowlerHandType;
	public bool isBowlerAvailable = true;
	public int Wickets;
	public int Maidens;
	public int BowlerExtras;
	public int BowlerRuns;
	public int goodBallsThrown;
	public float Overs;
	public float Bowler_average;
	public float OverCount;
	
	/// <summary>
	/// The arguments are compared in swapped order, so sorting with this comparison is descending.
	/// Players with 30 and 50 runs come out as 50 then 30, and equal values compare as 0.
	/// </summary>
	public static int CompareByRuns(Player_Details player1, Player_Details player2)
	{
		return player2.BatsmanRuns.CompareTo(player1.BatsmanRuns);
	}
	public static int CompareByWickets(Player_Details player1, Player_Details player2)
	{
		return player2.Wickets.CompareTo(player1.Wickets);
	}
	/// <summary>
	/// This is also descending, so the bowler who conceded the most runs comes first.
	/// </summary>
	public static int CompareByBowlerRuns(Player_Details player1, Player_Details player2)
	{
		return player2.BowlerRuns.CompareTo(player1.BowlerRuns);
	}
}
