/*
 * Fills a challenge-mode selection tile with its colour, label and images, and stores which mode
 * it stands for. The tile's enter tweens restart each time it is enabled.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeModeTypePanel : MonoBehaviour, ITransitionAnimation
{
    #region PUBLIC_VARIABLES

    public Image BgImage;
    public Text PanelText;
    public Image MainImage;
    public Image OverlayImage;
    public Button Button_Panel;
    public UIChallengeData.eChallengeMode ChallengeMode;

    #endregion PUBLIC_VARIABLES

    #region PRIVATE_VARIABLES

    [SerializeField]
    private List<DOTweenAnimation> m_AnimationList;

    #endregion PRIVATE_VARIABLES

    #region TRANSITION_ANIMATION

    public List<DOTweenAnimation> AnimationList
    {
        get
        {
            return m_AnimationList;
        }

        set
        {
            m_AnimationList = value;
        }
    }
    #endregion TRANSITION_ANIMATION

    #region UNITY_CALLBACKS

    private void OnEnable()
    {
        AnimationList.ForEach(anim => { anim.DORestartById("ChallengeModeEnter"); });
    }

    #endregion UNITY_CALLBACKS

    #region PUBLIC_METHODS

    /// <summary>
    /// Sets only the background, label and main sprite. The overlay sprite and ChallengeMode keep
    /// their earlier values.
    /// </summary>
    public void UpdateData(Color32 _colorBgImage, string _PanelText, Sprite _MainImage)
    {
        BgImage.color = _colorBgImage;
        PanelText.text = _PanelText;
        MainImage.sprite = _MainImage;
    }

    /// <summary>
    /// Copies the whole theme from the data entry. ChallengeMode is set here, so code reading the
    /// tile's mode after this call gets the entry's mode.
    /// </summary>
    public void UpdateData(UIChallengeData _UIchallengeData)
    {
        BgImage.color = _UIchallengeData.m_BGColor;
        OverlayImage.sprite = _UIchallengeData.m_overlayTexture;
        PanelText.text = _UIchallengeData.m_ChallengeModeName;
        MainImage.sprite = _UIchallengeData.m_MainTexture;
        ChallengeMode = _UIchallengeData.m_ChallengeMode;
    }

    #endregion PUBLIC_METHODS
}
