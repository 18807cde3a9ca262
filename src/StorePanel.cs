/*
 * Runs the store screen. It has three tabs (batting, bowling, coins), each with its own panel; it
 * shows the coin balance and an optional free-coins button. On enable it resets the toggles to the
 * current tab, refreshes the balance and loads a bottom banner. OnDisable destroys the banner, so
 * the two always come in pairs.
 */
using UnityEngine;
using UnityEngine.UI;

public class StorePanel : StateBehaviour {

    #region PUBLIC_VARIABLES

    public ToggleHandler m_StoreBatting;
    public ToggleHandler m_StoreBowling;
    public ToggleHandler m_StoreCoins;
    public GameObject m_battingPanel;
    public GameObject m_bowlingPanel;
    public GameObject m_coinsPanel;
    public ToggleHandler m_currentStoreTab;
    public Text CurrentCoins;
    public static StorePanel instance;
    public Button FreeCoins_Button;
    #endregion PUBLIC_VARIABLES

    #region UNITY_CALLBACKS

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The free-coins button is shown only when RewardedAdsEnable is exactly 1. Any other value
    /// hides it.
    /// </summary>
    private void OnEnable()
    {
        Openpanel(m_currentStoreTab);
        UpdateStoreCoins();

        if (GameManager.SharedInstance.RewardedAdsEnable == 1)
        {
            FreeCoins_Button.gameObject.SetActive(true);
        }
        else
        {
            FreeCoins_Button.gameObject.SetActive(false);
        }
        RGIronSourceManager.LoadBannerAd("Banner_Store", IronSourceBannerPosition.BOTTOM);
        Debug.LogError("show Banner_Store");
    }
    private void OnDisable()
    {
        RGIronSourceManager.DestroyBannerAd();
        Debug.LogError("DestroyBannerAd Banner_Store");
    }
    #endregion UNITY_CALLBACKS

    #region PUBLIC_METHODS
    public void OnBattingStoreClick()
    {
        ActivatePanel(m_battingPanel);
    }

    public void OnBowlingStoreClick()
    {
        ActivatePanel(m_bowlingPanel);
    }

    public void OnCoinsStoreClick()
    {
        ActivatePanel(m_coinsPanel);
    }

    /// <summary>
    /// Hides all three panels first, then shows the requested one, so exactly one panel is visible
    /// afterwards. This holds as long as the argument is one of the three.
    /// </summary>
    void ActivatePanel(GameObject _panel)
    {
        m_battingPanel.SetActive(false);
        m_bowlingPanel.SetActive(false);
        m_coinsPanel.SetActive(false);
        _panel.SetActive(true);
    }

    /// <summary>
    /// Turns every tab toggle off, then turns the requested one on. OnValueChange(0) is called
    /// after each isOn change so the handler updates to the new state. The requested tab should be
    /// one of the three handlers.
    /// </summary>
    void Openpanel(ToggleHandler _tab)
    {
        ToggleButton(m_StoreBatting);
        ToggleButton(m_StoreBowling);
        ToggleButton(m_StoreCoins);

        _tab.GetComponent<Toggle>().isOn = true;
        _tab.OnValueChange(0);
    }

    void ToggleButton(ToggleHandler _handler)
    {
        _handler.GetComponent<Toggle>().isOn = false;
        _handler.OnValueChange(0);
    }
    public void OnFreeCoinButtonClick()
    {
        GameManager.SharedInstance.OnFreeCoinButtonClick();
    }

    /// <summary>
    /// The balance is read through GameManager's prefs accessor under the same "TotalCoinsEarned"
    /// key that coin purchases update. It can be called again after a purchase to refresh the
    /// label.
    /// </summary>
    public void UpdateStoreCoins()
    {
        CurrentCoins.text = GameManager.SharedInstance.GetPrefsData("TotalCoinsEarned").ToString();
    }
    #endregion PUBLIC_METHODS
}
