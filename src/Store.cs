using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Store items bought with coins. An item is owned while PlayerPrefs holds 1 under its name in
/// GameManager.StoreProducts (the STORE value is the index); the two lists hold the batting and
/// bowling power-ups a match may still use, and a match removes one when it is used.
/// </summary>
public class Store : MonoBehaviour
{
	private static Store _instance;

	public List<STORE> StoreBattingUnLockList = new List<STORE>();
	public List<STORE> StoreBowlingUnLockList = new List<STORE>();

	/// <summary>
	/// Batting power-ups are the first three items and bowling ones the last three;
	/// JUMP_TO_SEMIFINAL is used from the tournament menu, not in a match.
	/// </summary>
	STORE[] m_BattingPowerUps = { STORE.SPRING_BAT, STORE.VAMPIRE_BATSMAN, STORE.BAT_MAD_UMPIRE };
	STORE[] m_BowlingPowerUps = { STORE.SPEED_BALL, STORE.FIRE_BALL, STORE.BALL_MAD_UMPIRE };

	/// <summary>
	/// Looks up the scene instance once and caches it; stays null if no Store exists.
	/// </summary>
	public static Store SharedInstance
	{
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Store)) as Store;
			}
			return _instance;
		}
	}

	void Awake ()
	{
		// Every owned power-up is offered again to the matches of this session.
		foreach (STORE item in m_BattingPowerUps) {
			if (isUnLock (item)) {
				AddPowerUp (item);
			}
		}
		foreach (STORE item in m_BowlingPowerUps) {
			if (isUnLock (item)) {
				AddPowerUp (item);
			}
		}
	}

	public bool isUnLock (STORE item)
	{
		return PlayerPrefs.GetInt (GameManager.SharedInstance.StoreProducts [(int)item]) == 1;
	}

	/// <summary>
	/// Buys the item when the coin total covers its StoreCoinsBuyValue: the price is taken from the
	/// total and the item is marked owned. Otherwise nothing is bought and
	/// store_popup_insufficient_coins is set for the caller to read.
	/// </summary>
	public void UnLock (STORE item)
	{
		int index = (int)item;
		GameManager manager = GameManager.SharedInstance;
		// The stored total is the one the store shows, so it is the one checked and charged.
		int coins = PlayerPrefs.GetInt ("TotalCoinsEarned");
		if (coins >= manager.StoreCoinsBuyValue [index]) {
			manager.TotalCoinsEarned = coins - manager.StoreCoinsBuyValue [index];
			PlayerPrefs.SetInt ("TotalCoinsEarned", manager.TotalCoinsEarned);
			PlayerPrefs.SetInt (manager.StoreProducts [index], 1);
			AddPowerUp (item);
		} else {
			manager.store_popup_insufficient_coins = true;
		}
	}

	/// <summary>
	/// Marks the item as not owned, so it can be bought again.
	/// </summary>
	public void Lock (STORE item)
	{
		PlayerPrefs.SetInt (GameManager.SharedInstance.StoreProducts [(int)item], 0);
	}

	void AddPowerUp (STORE item)
	{
		if (System.Array.IndexOf (m_BattingPowerUps, item) >= 0 && !StoreBattingUnLockList.Contains (item)) {
			StoreBattingUnLockList.Add (item);
		} else if (System.Array.IndexOf (m_BowlingPowerUps, item) >= 0 && !StoreBowlingUnLockList.Contains (item)) {
			StoreBowlingUnLockList.Add (item);
		}
	}
}
