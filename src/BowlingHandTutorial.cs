/*
 * Shows a bowling tutorial overlay for a limited number of deliveries while the player bowls,
 * keeping the count across sessions in PlayerPrefs. Each frame, Update decides whether the
 * tutorial is active and shows the marker, power or direction hint, with its text, that matches
 * the in-game state. On START_BOWLING it logs an analytics event and advances the saved count.
 */
using UnityEngine;

public class BowlingHandTutorial : MonoBehaviour
{
    public bool OncePerBallThrown = false;
    public bool StartTut = false;

    public int MaxTimeToShowTut;
    public int NoOfTimeTut = 0;
    public int NoOfTap = 0;

    public GameObject MarkerTut, PowerTut, DirTut;

    public tk2dTextMesh TutorialText;
    public string[] textForTut;
    public GameObject TextBox;
    public static BowlingHandTutorial instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 when the key has never been saved, so a first run starts
        // with no tutorials shown.
        NoOfTimeTut = PlayerPrefs.GetInt("NoOfBallTutorial");
        TextBox.SetActive(false);
    }

    void Update()
    {
        // Active only while the player is bowling and fewer than MaxTimeToShowTut deliveries have
        // been taught; otherwise the text box is hidden every frame.
        if (NoOfTimeTut < MaxTimeToShowTut && !InGamecontroller.SharedInstance.isPlayerBatting)
        {
            StartTut = true;
        }
        else
        {
            StartTut = false;
            TextBox.SetActive(false);
        }

        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH)
        {
            OncePerBallThrown = true;
        }

        if (!IstutorialOn())
        {
            return;
        }

        if (IstutorialOn())
        {
            if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR)
            {
                MarkerTut.SetActive(true);
                DirTut.SetActive(false);
                PowerTut.SetActive(false);
                // textForTut needs at least three entries, one for each hint.
                TutorialText.text = textForTut[0];
                TextBox.SetActive(true);
            }

            if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BOWLING_SPEED)
            {
                PowerTut.SetActive(true);

                MarkerTut.SetActive(false);
                DirTut.SetActive(false);
                TutorialText.text = textForTut[1];
            }

            if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_SPIN_DIR)
            {
                DirTut.SetActive(true);
                PowerTut.SetActive(false);
                MarkerTut.SetActive(false);
                TutorialText.text = textForTut[2];
            }

            // OncePerBallThrown is re-armed whenever SHOW_PITCH is reached, so this block runs
            // once per delivery even though START_BOWLING lasts many frames. For example, with
            // MaxTimeToShowTut at 3 the tutorial ends after the third counted delivery.
            if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.START_BOWLING
            && OncePerBallThrown)
            {
                RGAnalyticsManager.SendEvent("FTUE", NoOfTimeTut.ToString(), "SET_SPIN_DIR", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                DirTut.SetActive(false);
                NoOfTimeTut += 1;
                PlayerPrefs.SetInt("NoOfBallTutorial", NoOfTimeTut);
                OncePerBallThrown = false;
                TextBox.SetActive(false);
            }
        }
    }

    public bool IstutorialOn()
    {
        return (NoOfTimeTut < MaxTimeToShowTut && StartTut == true);
    }

}
