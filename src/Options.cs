using UnityEngine;

/// <summary>
/// Options screen with settings, help, about-us and credits tabs. Each tab's toggle opens its page
/// through ToggleHandler, and exactly one page is visible at a time.
/// </summary>
public class Options : StateBehaviour
{
	public GameObject m_SettingsPanel;
	public GameObject m_HelpPanel;
	public GameObject m_AboutUsPanel;
	public GameObject m_CreditsPanel;

	private void OnEnable ()
	{
		// The screen always opens on the settings page.
		OnSettingsButtonClick ();
	}

	public void OnSettingsButtonClick ()
	{
		ActivatePanel (m_SettingsPanel);
	}

	public void OnHelpButtonClick ()
	{
		ActivatePanel (m_HelpPanel);
	}

	public void OnAboutUsButtonClick ()
	{
		ActivatePanel (m_AboutUsPanel);
	}

	public void OnCreditsButtonClick ()
	{
		ActivatePanel (m_CreditsPanel);
	}

	/// <summary>
	/// All four pages are hidden first, so only the given one stays visible.
	/// </summary>
	void ActivatePanel (GameObject _panel)
	{
		m_SettingsPanel.SetActive (false);
		m_HelpPanel.SetActive (false);
		m_AboutUsPanel.SetActive (false);
		m_CreditsPanel.SetActive (false);
		_panel.SetActive (true);
	}
}
