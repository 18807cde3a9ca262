/*
 * Fills a game-mode selection tile from mode data and plays its info or button tweens when asked.
 * The label is localized and mirrored onto the back face of the tile.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using I2.Loc;

public class GameModeTypePanel : MonoBehaviour
{
    #region PUBLIC_VARIABLES

    public Image BgImage;
    public Image Overlay_Image;
    public Text PanelText;
    public Image MainImage;
    public Button Button_Panel;
    public Text BackPanelText;
    #endregion PUBLIC_VARIABLES

    #region PRIVATE_VARIABLES

    public UIGameModeData.eGameMode GameMode;

    #endregion PRIVATE_VARIABLES

    #region TRANSITION_ANIMATION

    public DOTweenAnimation m_InfoAnimationRef;
    public DOTweenAnimation m_ButtonAnimationRef;

    #endregion TRANSITION_ANIMATION

    #region UNITY_CALLBACKS

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    } 

    #endregion UNITY_CALLBACKS

    #region PUBLIC_METHODS

    public void UpdateData(Color32 _colorBgImage, string _PanelText, Sprite _MainImage)
    {
        BgImage.color = _colorBgImage;
        PanelText.text = _PanelText;
        // The back label copies the front text so both faces of the tile read the same.
        BackPanelText.text = PanelText.text;
        MainImage.sprite = _MainImage;
    }

    public void UpdateData(UIGameModeData _gamemodedata)
    {
        BgImage.color = _gamemodedata.m_BGColor;
        // The button's own Image takes the same colour as the background. This needs an Image
        // component on the button's object.
        Button_Panel.GetComponent<Image>().color = _gamemodedata.m_BGColor;
        PanelText.text = ScriptLocalization.Get(_gamemodedata.m_GameModeName);
        BackPanelText.text = PanelText.text;
        Overlay_Image.sprite = _gamemodedata.m_overlayTexture;
        MainImage.sprite = _gamemodedata.m_MainTexture;
        GameMode = _gamemodedata.m_GameMode;
    }

    /// <summary>
    /// A type of 0 restarts the button's forward tween. Any other value restarts the info panel's
    /// reverse tween.
    /// </summary>
    public void InfoClicked(int type)
    {
        if (type == 0)
        {
            m_ButtonAnimationRef.DORestartById("ButtonAnimForward");
        }
        else
        {
            m_InfoAnimationRef.DORestartById("InfoAnimReverse");
        }
    }

    #endregion PUBLIC_METHODS
}
