/*
 * Shows one daily-reward card in one of three states: claimable today, already claimed, or still
 * waiting. Setting ActivateStatus picks the matching visual method, which sets the card colours,
 * the day text and which of the claim button and claimed image is visible.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class RewardHandler : MonoBehaviour
{
    #region PUBLIC_VARIABLES

    public Image m_CardImage;
    public Image m_TopBG;
    public Text m_Daytext;
    public GameObject m_ClaimButton;
    public GameObject m_ClaimedImage;

    /// <summary>
    /// CLAIM is the card that can be claimed now, CLAIMED one already taken, TOBECLAIM a later one
    /// still waiting.
    /// </summary>
    public enum eActivateStatus
    {
        CLAIM,
        CLAIMED,
        TOBECLAIM
    }
    #endregion PUBLIC_VARIABLES

    #region PRIVATE_VARIABLES

    eActivateStatus m_ActivateStatus;
    Color32 m_disableColor = new Color32(38, 148, 176, 255);
    Color32 m_activateColor = new Color32(255, 96, 0, 255);

    #endregion PRIVATE_VARIABLES

    #region PROPERTIES

    /// <summary>
    /// The setter both stores the state and repaints the card, so assigning the same value again
    /// still refreshes the visuals.
    /// </summary>
    public eActivateStatus ActivateStatus
    {
        get
        {
            return m_ActivateStatus;
        }
        set
        {
            m_ActivateStatus = value;
            if (value == eActivateStatus.CLAIM)
            {
                ActivatePanel();
            }
            else if (value == eActivateStatus.CLAIMED)
            {
                DisabledPanel();
            }
            else if (value == eActivateStatus.TOBECLAIM)
            {
                WaitingPanel();
            }
        }
    }

    #endregion PROPERTIES

    #region UNITY_CALLBACKS

    private void OnEnable()
    {

    }

    #endregion UNITY_CALLBACKS

    #region PUBLIC_METHODS

    /// <summary>
    /// The claimed image is hidden, as a card comes round again after CLAIMED when the week wraps.
    /// </summary>
    private void ActivatePanel()
    {
        m_CardImage.color = m_activateColor;
        m_TopBG.color = m_activateColor;
        m_Daytext.text = "TODAY";
        m_ClaimButton.SetActive(true);
        m_ClaimedImage.SetActive(false);
    }
    /// <summary>
    /// Shows the claimed image and hides the claim button, so a claimed card cannot be claimed
    /// again from this view.
    /// </summary>
    private void DisabledPanel()
    {
        m_CardImage.color = m_disableColor;
        m_TopBG.color = Color.grey;
        m_Daytext.text = "CLAIMED";
        m_ClaimedImage.SetActive(true);
        m_ClaimButton.SetActive(false);
    }

    /// <summary>
    /// The day text is set by DailyBonus (its day label); the claimed image of an earlier week is
    /// hidden.
    /// </summary>
    private void WaitingPanel()
    {
        m_CardImage.color = m_disableColor;
        m_TopBG.color = Color.white;
        m_ClaimButton.SetActive(false);
        m_ClaimedImage.SetActive(false);
    }
    #endregion
}
