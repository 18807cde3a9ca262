using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu panel. Its buttons are wired to GameManager's handlers; the panel shows the coin total,
/// gives each game mode its theme colour and card, and holds the age gate the first start opens.
/// </summary>
public class HomeScreen : StateBehaviour
{
	public GameObject AgeGate;
	public Text CurrentCoins;
	public List<GameModeTypePanel> m_GameModeTypePanelList;

	/// <summary>
	/// Set in Awake, so it points at the most recently awakened copy.
	/// </summary>
	public static HomeScreen instance;

	void Awake ()
	{
		instance = this;
		SetThemeColor ();
	}

	void OnEnable ()
	{
		// Re-read on every show, since coins may have been spent or won on other screens.
		CurrentCoins.text = PlayerPrefs.GetInt ("TotalCoinsEarned") + "";
	}

	/// <summary>
	/// A mode takes the palette colour of the same name (QUICKMATCH, TOURNAMENT, CHALLENGE,
	/// SPINTOWIN), which the other screens of that mode read back from the mode data. The cards
	/// are in the same order as the modes.
	/// </summary>
	void SetThemeColor ()
	{
		DataHandler data = MBSingleton<DataManager>.Instance.dataHandler_Obj;
		for (int i = 0; i < data.m_UIGameModeData.Count; i++) {
			UIGameModeData mode = data.m_UIGameModeData [i];
			ColorPallette theme = data.m_ColorPallette.Find (x => x.m_ColorTheme.ToString () == mode.m_GameMode.ToString ());
			if (theme != null) {
				mode.m_BGColor = theme.m_Color;
			}
			if (m_GameModeTypePanelList != null && i < m_GameModeTypePanelList.Count) {
				m_GameModeTypePanelList [i].UpdateData (mode);
			}
		}
	}
}
