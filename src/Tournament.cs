/*
 * Runs the tournament team-selection screen. Awake themes it once from the TOURNAMENT game-mode
 * entry and keeps the shared country list. Each enable restarts the forward tweens, loads a bottom
 * banner and resets the over and difficulty toggles. Focusing a team stores its index and shows
 * its localized name. Next destroys the banner, plays the reverse tweens and switches state after
 * a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class Tournament : StateBehaviour
{
    #region PUBLIC_VARIABLES

    public Image m_TeamSelection_BG;
    public Image m_OverSelection_BG;

    public Image m_TSOvelayImage;
    public Image m_OSOverlayImage;
    public Text m_TeamName;
    public ToggleHandler m_DefaultOver;
    public ToggleHandler m_DefaultDifficulty;
    public RawImage Tournament_Greedytex;
    #endregion PUBLIC_VARIABLES

    #region PRIVATE_VARIABLES

    /// <summary>
    /// After Awake this holds the DataManager's country list itself, not a copy, so it is indexed
    /// in the same order as TEAMS.
    /// </summary>
    private List<CountryInfo> m_UICountryDataList;
    public List<DOTweenAnimation> m_AnimationList;

    #endregion PRIVATE_VARIABLES

    #region UNITY_CALLBACKS
    private void Awake()
    {
        m_UICountryDataList = new List<CountryInfo>();
        SetTheme();
    }

    private void OnEnable()
    {
        m_AnimationList.ForEach(x => { x.DORestartAllById("QuickMatchForward"); });
        RGIronSourceManager.LoadBannerAd("Banner_TournamentTeam", IronSourceBannerPosition.BOTTOM);
        Debug.LogError("show Banner_TournamentTeam");
        
        SetDefaultToggle();
    }

    private void OnDisable()
    {
        
    } 

    #endregion UNITY_CALLBACKS

    #region PRIVATE_METHODS

    /// <summary>
    /// Find returns null when no entry has the TOURNAMENT mode, so such an entry must exist before
    /// Awake runs.
    /// </summary>
    private void SetTheme()
    {
        UIGameModeData uimodeData = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_UIGameModeData.Find(x => x.m_GameMode == UIGameModeData.eGameMode.TOURNAMENT);
        m_TSOvelayImage.sprite = uimodeData.m_overlayTexture;
        m_OSOverlayImage.sprite = uimodeData.m_overlayTexture;
        m_TeamSelection_BG.color = uimodeData.m_BGColor;
        m_OverSelection_BG.color = uimodeData.m_BGColor;

        m_UICountryDataList = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_CountryData;
    }
    #endregion PRIVATE_METHODS

    #region PUBLIC_METHODS

    /// <summary>
    /// The index comes from the focused object's name in TEAMS. It is used directly on the country
    /// list, so the two lists must be in the same order.
    /// </summary>
    public void OnFocus(GameObject focus)
    {
        GameManager.SharedInstance.TournamentplayerTeamIndex = GameManager.SharedInstance.TEAMS.IndexOf(focus.name);
        if (m_UICountryDataList != null)
        {
            m_TeamName.text = ScriptLocalization.Get(m_UICountryDataList[GameManager.SharedInstance.TournamentplayerTeamIndex].CountryName);
        }
    }

    /// <summary>
    /// The reverse tweens start before the coroutine, so they can play during its wait.
    /// </summary>
    public void OnNextButtonClick()
    {
        RGIronSourceManager.DestroyBannerAd();
        Debug.LogError("44$$$$$$$$$$$$$$$$$ Banner_TournamentTeam");
        m_AnimationList.ForEach(x => { x.DORestartAllById("QuickMatchReverse"); });
        StartCoroutine(SwitchState());
    }
    /// <summary>
    /// Waits 0.3 seconds so the reverse tweens can play before GameManager changes the screen.
    /// </summary>
    private IEnumerator SwitchState()
    {
        yield return new WaitForSeconds(0.3f);
        GameManager.SharedInstance.OnTournamentNextButtonClick();
    }

    //Sets the default over and default difficulty
    void SetDefaultToggle()
    {
        // OnValueChange(0) follows each isOn change so the toggle handler updates for the default
        // selection.
        m_DefaultOver.GetComponent<Toggle>().isOn = true;
        m_DefaultOver.OnValueChange(0);
        m_DefaultDifficulty.GetComponent<Toggle>().isOn = true;
        m_DefaultDifficulty.OnValueChange(0);
    }

    public void OnGreedyClick()
    {
    }
    #endregion PUBLIC_METHODS
}
