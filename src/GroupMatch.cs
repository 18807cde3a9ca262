/*
 * Fills the tournament match-up screen with both teams' localized names and flags, colored with
 * the tournament mode's background color, and shows a banner ad while open. The next button
 * removes the banner before handing off to the game manager.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class GroupMatch : StateBehaviour ,ITransitionAnimation{

	public Image YourTeamImage,OpponentTeamImage ,TS_BG ,OS_BG;

	public Text YourTeamLabel,OpponentTeamLabel;

	#region Private Variable
	[SerializeField] private List<DOTweenAnimation> m_AnimationList;
	#endregion
	private void OnEnable(){
		FillData();

		AnimationList.ForEach (anim=> anim.DORestartById ("GroupMatchEnter"));
		RGIronSourceManager.LoadBannerAd ("Banner_TournamentMatch", IronSourceBannerPosition.BOTTOM);
		Debug.LogError("show Banner_TournamentMatch");
	}

	private void OnDisable(){
	}

	private void FillData()
	{
		List<CountryInfo> m_CountryData = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_CountryData;
		// Both backgrounds use the first game-mode entry whose mode is TOURNAMENT.
		UIGameModeData m_gamemodedata = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_UIGameModeData.Find(x=> x.m_GameMode== UIGameModeData.eGameMode.TOURNAMENT);
		TS_BG.color = m_gamemodedata.m_BGColor;
		OS_BG.color = m_gamemodedata.m_BGColor;
		// Team indices from the game manager index the country list directly, and the stored
		// country name is used as a localization key.
		YourTeamLabel.text = I2.Loc.ScriptLocalization.Get(m_CountryData[GameManager.SharedInstance.TournamentplayerTeamIndex].CountryName);
		OpponentTeamLabel.text = I2.Loc.ScriptLocalization.Get( m_CountryData[GameManager.SharedInstance.TournamentOppenentTeamIndex].CountryName);
		YourTeamImage.sprite = m_CountryData[GameManager.SharedInstance.TournamentplayerTeamIndex].CountryFlag;
		OpponentTeamImage.sprite = m_CountryData[GameManager.SharedInstance.TournamentOppenentTeamIndex].CountryFlag;
	}

	#region Button Functions

	public void OnNextButtonClick()
	{
		// The banner loaded in OnEnable is removed before control passes on.
		RGIronSourceManager.DestroyBannerAd ();
		Debug.LogError("DestroyBannerAd Banner_TournamentMatch");
		GameManager.SharedInstance.OnGroupMatchNextButtonClick();
	}
	#endregion

	#region Transition Animation
	public List<DOTweenAnimation> AnimationList {
		get {
			return m_AnimationList;
		}
		set {
			m_AnimationList = value;
		}
	}
	#endregion 
}
