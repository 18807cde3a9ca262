/*
 * Runs the stadium picker screen. When the screen is enabled it restarts the enter tweens and
 * loads a bottom banner. Focusing a stadium writes its index into GameManager and shows its
 * display name. The Next button removes the banner and hands control to GameManager.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StadiumSelection : StateBehaviour, ITransitionAnimation
{
    #region PUBLIC_VARIABLES

    public Text StadiumName;
    public RawImage Stadium_GreedyTex;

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
        AnimationList.ForEach(anim => { anim.DORestartById("StadiumSelectionEnter"); });

        RGIronSourceManager.LoadBannerAd("Banner_Stadium", IronSourceBannerPosition.BOTTOM);
        Debug.LogError("show in StadiumSelection :-  Banner_Stadium");
    }

    private void OnDisable()
    {

    }

    #endregion UNITY_CALLBACKS

    #region PUBLIC_METHODS

    /// <summary>
    /// The banner is destroyed here, before GameManager moves on, since OnDisable does nothing.
    /// </summary>
    public void OnNextButtonClick()
    {
        RGIronSourceManager.DestroyBannerAd();
        Debug.LogError(" DestroyBannerAd Banner_Stadium");
        GameManager.SharedInstance.OnStadiumSelectionNextButtonClick();
    }

    /// <summary>
    /// Looks up the focused object's name in GROUND and stores the index both as the quick-match
    /// ground and as the current ground. GROUNDTODISPLAY is indexed with the same number, so the
    /// two lists must be in the same order.
    /// </summary>
    public void OnFocusStadium(GameObject focus)
    {
        GameManager.SharedInstance.QM_GroundIndex = GameManager.SharedInstance.GROUND.IndexOf(focus.name);
        GameManager.SharedInstance.GroundIndex = GameManager.SharedInstance.QM_GroundIndex;
        StadiumName.text = GameManager.SharedInstance.GROUNDTODISPLAY[GameManager.SharedInstance.GroundIndex].ToString();
    }

    public void OnGreedyClick()
    {
    }

    #endregion PUBLIC_METHODS
}
