/*
 * Runs the quick-match screen where the player picks both teams and the default overs and
 * difficulty. Awake takes the overlay sprite, background colour and country list from the shared
 * data handler, and each enable replays the forward tween, loads a banner ad and resets both
 * toggles. The focus callbacks look up the focused object's name in GameManager's TEAMS list and
 * write that index into both the quick-match and general team indices, then show the localized
 * country name stored at the same position. Next destroys the banner, plays the reverse tween when
 * the two picks differ, and after 0.3 s hands control to GameManager.
 */
using DG.Tweening;
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuickMatch : StateBehaviour {
	#region Variables and references
	public Image m_TeamSelection_BG;
	public Image m_OverSelection_BG;
	public Image m_TSOvelayImage;
	public Image m_OSOverlayImage;
	public Text m_yourteamName;
	public Text m_OpponentteamName;
	public ToggleHandler m_DefaultOver;
	public ToggleHandler m_DefaultDifficulty;

	List<CountryInfo> m_UICountryDataList;

	public List<DOTweenAnimation> m_AnimationList;
    #endregion

    private void Awake()
	{
		m_UICountryDataList = new List<CountryInfo> ();
		// SetThemeColor also replaces this empty list with the shared country data, so focus
		// callbacks read the real list.
		SetThemeColor ();
	}

    private void OnEnable() {
        // Restarts every tween with this id on each enable, so the intro animation plays each time
        // the screen is shown again.
        m_AnimationList.ForEach(x => x.DORestartAllById("QuickMatchForward"));
        RGIronSourceManager.LoadBannerAd("Banner_TeamSelection",IronSourceBannerPosition.BOTTOM);
        Debug.LogError("show in QuickMatch  :-  Banner_TeamSelection");
        RGPlugins.Utilities.RGPluginsLogs.Log("### show folat for SELECT_TEAM_TOUR");

        SetDefaultToggle();
    }

    private void OnDisable() {
    }

    #region Theme Related

    void SetThemeColor() {
        UIGameModeData data = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_UIGameModeData.Find(x => x.m_GameMode == UIGameModeData.eGameMode.QUICKMATCH);

        m_TSOvelayImage.sprite = data.m_overlayTexture;
        m_OSOverlayImage.sprite = data.m_overlayTexture;

        ColorPallette theme = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_ColorPallette.Find(x => x.m_ColorTheme == ColorPallette.Colors.QUICKMATCH);

        m_TeamSelection_BG.color = theme.m_Color;
        m_OverSelection_BG.color = theme.m_Color;

        m_UICountryDataList = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_CountryData;
    }
    #endregion

    public void OnFocusPlayer(GameObject focus)
    {
        // The focused object's name must be an entry of TEAMS, and its position there is reused as
        // the index into the country list, so both lists must share the same order.
        GameManager.SharedInstance.QM_PlayerTeamIndex = GameManager.SharedInstance.TEAMS.IndexOf (focus.name);
		GameManager.SharedInstance.playerTeamIndex = GameManager.SharedInstance.QM_PlayerTeamIndex;
		if (m_UICountryDataList != null) {
			m_yourteamName.text = ScriptLocalization.Get (m_UICountryDataList [GameManager.SharedInstance.playerTeamIndex].CountryName);
		}
    }

    public void OnFocusOpponent(GameObject focus)
    {
        GameManager.SharedInstance.QM_OpponentTeamIndex = GameManager.SharedInstance.TEAMS.IndexOf (focus.name);
		GameManager.SharedInstance.opponentTeamIndex = GameManager.SharedInstance.QM_OpponentTeamIndex;
		if (m_UICountryDataList != null) {
			m_OpponentteamName.text = ScriptLocalization.Get (m_UICountryDataList [GameManager.SharedInstance.opponentTeamIndex].CountryName);
		}
    }

    public void OnNextButtonClick() {

        RGIronSourceManager.DestroyBannerAd();
        Debug.LogError("!!!!!!!!!!!!!!!!!!!!!! DestroyBannerAd ");
        // The reverse tween only plays when the two picks differ, but the state switch below is
        // started either way.
        if(GameManager.SharedInstance.QM_PlayerTeamIndex != GameManager.SharedInstance.QM_OpponentTeamIndex)
             m_AnimationList.ForEach(x => x.DORestartAllById("QuickMatchReverse"));

        StartCoroutine (SwitchState());
	}


	/// <summary>
	/// The 0.3 s wait gives the reverse tween time to play before GameManager moves on from team
	/// selection.
	/// </summary>
	IEnumerator SwitchState()
	{
		yield return new WaitForSeconds (0.3f);
		GameManager.SharedInstance.OnQM_TeamSelectionNextButtonClick();
	}

    /// <summary>
    /// The handlers are called with 0 directly because setting isOn to true on a toggle that is
    /// already on raises no value-changed event, so the default would otherwise not be reapplied.
    /// </summary>
    void SetDefaultToggle() {
        m_DefaultOver.GetComponent<Toggle>().isOn = true;
        m_DefaultOver.OnValueChange(0);

        m_DefaultDifficulty.GetComponent<Toggle>().isOn = true;
        m_DefaultDifficulty.OnValueChange(0);
    }
}
