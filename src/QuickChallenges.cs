using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Challenge screen. It opens on one card per difficulty tier; picking a tier shows the
/// ChallengeInfo page with that tier's levels and makes it the current challenge.
/// </summary>
public class QuickChallenges : StateBehaviour
{
	public GameObject ChallengeModePanel;
	public GameObject ChallengeModeTypePanelContent;
	public ChallengeModeTypePanel challengeModeTypePanel_Obj;
	public ChallengeInfo m_ChallengeInfo;

	List<ChallengeModeTypePanel> m_ChallengeModeTypePanelList;
	/// <summary>
	/// The level panels are built once; later visits only choose which tier's panels show.
	/// </summary>
	bool m_IsChallengeInfoFilled = false;

	private void Awake ()
	{
		FillChallengeModes ();
	}

	private void OnEnable ()
	{
		// Every show starts on the tier cards.
		ChallengeModePanel.SetActive (true);
		m_ChallengeInfo.gameObject.SetActive (false);
	}

	/// <summary>
	/// One card per tier in the data, in the CHALLENGE theme colour with the challenge mode's
	/// overlay; a card's click opens the tier stored on it.
	/// </summary>
	void FillChallengeModes ()
	{
		m_ChallengeModeTypePanelList = new List<ChallengeModeTypePanel> ();

		DataHandler data = MBSingleton<DataManager>.Instance.dataHandler_Obj;
		ColorPallette theme = data.m_ColorPallette.Find (x => x.m_ColorTheme == ColorPallette.Colors.CHALLENGE);
		UIGameModeData challengeMode = data.m_UIGameModeData.Find (x => x.m_GameMode == UIGameModeData.eGameMode.CHALLENGE);

		for (int i = 0; i < data.m_UIChallengeData.Count; i++) {
			UIChallengeData challengeData = data.m_UIChallengeData [i];
			if (theme != null) {
				challengeData.m_BGColor = theme.m_Color;
			}
			if (challengeMode != null) {
				challengeData.m_overlayTexture = challengeMode.m_overlayTexture;
			}

			ChallengeModeTypePanel card = Instantiate (challengeModeTypePanel_Obj);
			card.transform.SetParent (ChallengeModeTypePanelContent.transform, false);
			card.name = challengeData.m_ChallengeMode.ToString ();
			card.UpdateData (challengeData);

			card.Button_Panel.onClick.RemoveAllListeners ();
			// The captured local is declared inside the loop, so each listener reads its own card.
			card.Button_Panel.onClick.AddListener (() => {
				OnClickChallengeModes (card.ChallengeMode);
			});
			m_ChallengeModeTypePanelList.Add (card);
		}
	}

	/// <summary>
	/// Makes the tier the current challenge (CurrentChallengeNo 0 to 3, CurrentQuickmatchSelected 1
	/// to 4) and shows its levels. Called from a tier card and, after a challenge match, by
	/// GameManager to come back to the same tier.
	/// </summary>
	public void OnClickChallengeModes (UIChallengeData.eChallengeMode _ChallengeMode)
	{
		GameManager.SharedInstance.CurrentChallengeNo = (int)_ChallengeMode;
		GameManager.SharedInstance.CurrentQuickmatchSelected = (int)_ChallengeMode + 1;

		if (Main.MyUiMenuControl.CurrentMenuState != UIState.MState.QUICK_CHALLENGE) {
			Main.MyUiMenuControl.SetMenuState (UIState.MState.QUICK_CHALLENGE, true);
		}
		ChallengeModePanel.SetActive (false);
		m_ChallengeInfo.gameObject.SetActive (true);

		if (!m_IsChallengeInfoFilled) {
			m_ChallengeInfo.FillDataForChallengeInfo ();
			m_IsChallengeInfoFilled = true;
		}
		m_ChallengeInfo.UpdateDatabasedOnChallengeType (_ChallengeMode);
		m_ChallengeInfo.OnEnterState ();
	}
}
