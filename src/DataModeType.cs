/*
 * Serializable records, edited in the Unity inspector through DataHandler's lists, that describe
 * game modes, challenge tiers with their per-challenge objectives and rewards, and countries.
 * Unity does not serialize the internal fields, such as each m_BGColor, so those fields hold only
 * values set at run time.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class UIGameModeData
{
	/// <summary>
	/// NONE is -1, so the first real mode, QUICKMATCH, has the value 0.
	/// </summary>
	public enum eGameMode{
		NONE = -1,
		QUICKMATCH,
		TOURNAMENT,
		CHALLENGE,
		SPINTOWIN,
	}

	public eGameMode 			m_GameMode;
	public Sprite				m_MainTexture;
	public Sprite				m_overlayTexture;
	internal Color32			m_BGColor;
	public string				m_GameModeName;
	public float				Delay;
}

[System.Serializable]
public class UIChallengeData
{
	public enum eChallengeMode{
		NONE = -1,
		BEGINNER,
		PROFESSIONAL,
		WORLDCLASS,
		LEGENDARY,
	}
	public List<UIChallengeInfoData>	m_UIChallengeInfoData;
	public eChallengeMode				m_ChallengeMode;
	public Sprite						m_MainTexture;
	internal Color32					m_BGColor;
	internal Sprite						m_overlayTexture;
	public string						m_ChallengeModeName;
}

[System.Serializable]
public class UIChallengeInfoData
{
	/// <summary>
	/// The declared order fixes the stored values: UNLOCK is 0, WATCH_VIDEO is 1 and COINS is 2.
	/// Unity serializes enums as integers, so reordering these members changes what existing assets
	/// mean.
	/// </summary>
	public enum UnlockMode
	{
		UNLOCK,
		WATCH_VIDEO,
		COINS
	}

	public Sprite			m_MainTexture;
	internal Color32		m_BGColor;

	public string			Objective1;
	public string			Objective2;
	public string			MainObjective;

	public int				Objective1_Reward;
	public int				Objective2_Reward;
	public int				MainObjective_Reward;
	public int				Bonus_Reward;

	public UnlockMode		m_unlockMode;
	public int				CoinsToUnlock;
}

[System.Serializable]
public class CountryInfo
{
	public enum eCountry{
		INDIA,
		PAKISTAN,
		AUSTRALIA,
		NEWZEALAND,
		ZIMBABWE,
		SRILANKA,
		SOUTHAFRICA,
		WESTINDIES,
		ENGLAND,
		BANGLADESH
	};
	public eCountry	Country;
	public Sprite 	CountryFlag;
	public string   CountryName;
}
