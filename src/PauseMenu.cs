using UnityEngine;

/// <summary>
/// The pause pop-up of a match (PopUpManager's pause menu panel, which stops game time while it is
/// open). Its tabs resume play, show the help, scoreboard or store page inside the pop-up, or leave
/// the match for the main menu.
/// </summary>
public class PauseMenu : PopUpBase
{
	/// <summary>
	/// Set in Awake, so it points at the most recently awakened copy.
	/// </summary>
	public static PauseMenu instance;

	public GameObject m_HelpPanel;
	public GameObject m_ScoreboardPanel;
	public GameObject m_StorePanel;

	void Awake ()
	{
		instance = this;
	}

	void OnEnable ()
	{
		// The pop-up opens on its tabs alone, with no page shown.
		HidePages ();
	}

	void OnDisable ()
	{
		// Pausing turned the match sound down; closing the pop-up, by Resume or the back key,
		// turns it up again.
		if (InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.GetComponent<AudioSource> () != null) {
			InGamecontroller.SharedInstance.GetComponent<AudioSource> ().volume = 1f;
		}
	}

	public void OnResumeClicked ()
	{
		PopUpManager.instance.ExitPopUp ();
	}

	public void OnHelpClicked ()
	{
		ActivatePanel (m_HelpPanel);
	}

	public void OnScoreboardClicked ()
	{
		ActivatePanel (m_ScoreboardPanel);
	}

	public void OnStoreClicked ()
	{
		ActivatePanel (m_StorePanel);
	}

	/// <summary>
	/// Asks first. On yes the pause pop-up is closed too, so no pop-up is left open in the menu, and
	/// GameManager saves the match for resuming and loads the main menu.
	/// </summary>
	public void OnMainMenuClicked ()
	{
		PopUpManager.instance.CreatePopUp (PopUpBase.ePOPUPTYPE.TWO_BUTTON, "Do you want to return to main menu?", string.Empty, () => {
			PopUpManager.instance.ExitPopUp ();
			GameManager.SharedInstance.GoTOMainMenu ();
			Main.MyUiMenuControl.SetMenuState (UIState.MState.MAIN_MENU, true);
		}, null);
	}

	void HidePages ()
	{
		m_HelpPanel.SetActive (false);
		m_ScoreboardPanel.SetActive (false);
		m_StorePanel.SetActive (false);
	}

	void ActivatePanel (GameObject _panel)
	{
		HidePages ();
		_panel.SetActive (true);
	}
}
