/*
 * Backs a settings panel whose Scrollbars act as two-position switches at 0 or 1. Enabling the
 * panel loads the bars from PlayerPrefs and GameManager. Each toggle flips a bar and writes the
 * matching pref, where a stored 1 pairs with a bar at 0. The swipe and tap bars are kept as
 * opposites, and both map to GameManager's controlCount.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using RGPlugins;

public class SettingsPanel : MonoBehaviour
{
    public Scrollbar m_MusicSlider;
    public Scrollbar m_SFXSlider;
    public Scrollbar m_SwipeSlider;
    public Scrollbar m_TapSlider;
    public Scrollbar m_FrontCameraSlider;
    public Scrollbar m_BackCameraSlider;

    void OnEnable()
    {
        Debug.LogError("On enable called");
        Initialise();
    }

    void Initialise()
    {//Set All initial UI component values according to prefs....
        // Music and SFX read prefs directly; a missing key reads as 0, which shows the bar at 1.
        m_MusicSlider.value = 1 - PlayerPrefs.GetInt("soundON");
        m_SFXSlider.value = 1 - PlayerPrefs.GetInt("SFXON");
        // Control bars are set only when a GameManager exists; otherwise they keep their current
        // values.
        if(GameManager.SharedInstance != null){
        Debug.LogError("Swipe Value: " + m_SwipeSlider.value + " Pref value " + GameManager.SharedInstance.controlCount +"Gameobject:"+ PlayerPrefs.GetInt("controlCount"));
        m_SwipeSlider.value = 1 - GameManager.SharedInstance.controlCount;
        m_TapSlider.value = GameManager.SharedInstance.controlCount;
        }
    }
    /// <summary>
    /// Toogle and Update sound to on/off
    /// </summary>
    public void TogggleMusic()
    {
        m_MusicSlider.value = 1 - m_MusicSlider.value;
        // Bar 0 stores soundON 1 and stops the menu music; bar 1 stores 0 and restarts it. These
        // handlers assume GameManager.SharedInstance is set.
        if (m_MusicSlider.value == 0)
        {
            GameManager.SharedInstance.soundCount = 1;
            PlayerPrefs.SetInt("soundON", 1);
            MySound.StopSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform);

        }
        else
        {
            GameManager.SharedInstance.soundCount = 0;
            PlayerPrefs.SetInt("soundON", 0);
            // The menu music loops, as MainMenu1 starts it.
            MySound.playSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform, true);
            MySound.SharedInstance.ResumeSound();
        }
    }
    /// <summary>
    /// Toogle and Update SFX on/off
    /// </summary>
    public void ToggleSFX()
    {
        m_SFXSlider.value = 1 - m_SFXSlider.value;
        if (m_SFXSlider.value == 0)
        {
            PlayerPrefs.SetInt("SFXON", 1);
        }
        else
        {
            PlayerPrefs.SetInt("SFXON", 0);
        }
    }


    /// <summary>
    /// Toogle and Update Contol on/off
    /// </summary>
    public void ToggleSwipe()
    {
        m_SwipeSlider.value = 1 - m_SwipeSlider.value;
        // Both bars flip together, so they stay opposite only if they started opposite, as
        // Initialise sets them.
        m_TapSlider.value = 1 - m_TapSlider.value;
        if (m_SwipeSlider.value == 0)
        {
            GameManager.SharedInstance.controlCount = 1;
            PlayerPrefs.SetInt("controlCount",GameManager.SharedInstance.controlCount);
        }
        else
        {
            GameManager.SharedInstance.controlCount = 0;

            PlayerPrefs.SetInt("controlCount", GameManager.SharedInstance.controlCount);
        }
    }

    /// <summary>
    /// Reads only the swipe bar and ignores _scroll: swipe bar 0 gives controlCount 1, otherwise 0,
    /// which matches ToggleSwipe.
    /// </summary>
    public void OnBattingControlValueChange(Scrollbar _scroll)
    {
        if (m_SwipeSlider.value == 0)
        {
            GameManager.SharedInstance.controlCount = 1;
            PlayerPrefs.SetInt("controlCount", GameManager.SharedInstance.controlCount);
        }
        else
        {
            GameManager.SharedInstance.controlCount = 0;

            PlayerPrefs.SetInt("controlCount", GameManager.SharedInstance.controlCount);
        }
    }

    public void ToggleCameraView()
    {
    }

}
