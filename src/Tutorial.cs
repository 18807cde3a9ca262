/*
 * Holds which tutorial hint is active and draws it on demand. ShowHelpFor maps a TUTORIAL value to
 * one private drawing method stored in a delegate, and TutorialGUI, called from outside, runs that
 * method each time it is called. Each drawing method passes fixed values, the shared color and,
 * where used, the TEX_TUTORIAL image to gui.
 */
using UnityEngine.Events;
using UnityEngine;

/// <summary>
/// Draws the current tutorial hint each time TutorialGUI is called, using the handler that
/// ShowHelpFor selected.
/// </summary>
public class Tutorial : MonoBehaviour {
	private static Tutorial _instance = null; 
    
	public static Tutorial SharedInstance
	{
		get {
			// The first access while _instance is null searches the scene for a Tutorial and
			// caches it; if none exists it returns null and searches again on the next access.
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(Tutorial)) as Tutorial;
			}
			return _instance;
		}
	}

    /// <summary>
    /// Holds the drawing method chosen by ShowHelpFor; it is null until then and again after NONE.
    /// </summary>
    private CurrentState _currentTutorial;
	void Start () {
    }

    public TUTORIAL currentTutorial = TUTORIAL.NONE;
    public bool showTutorial = false;
    private delegate void CurrentState();
    /// <summary>
    /// Channels are divided by 255 because Color takes floats from 0 to 1, for example 68 becomes
    /// about 0.27.
    /// </summary>
    private Color color = new Color(255f / 255f, 68f / 255f, 26f / 255f); 
    public void TutorialGUI()
    {
        // Both checks matter: calling a null delegate would throw, and currentTutorial is public,
        // so it can be set to NONE without the delegate being cleared.
        if (_currentTutorial != null && currentTutorial != TUTORIAL.NONE)
            _currentTutorial();
    }
  
    public void ShowHelpFor(TUTORIAL state)
    {
        currentTutorial = state;
        // showTutorial is set before the switch and only NONE turns it back off; a value with no
        // case keeps the drawing method chosen earlier.
        showTutorial = true;
        switch (currentTutorial)
        {
            case TUTORIAL.NONE:
                showTutorial = false;
                _currentTutorial = null;
                break;
            case TUTORIAL.TAP_TO_CONTINUE:
                _currentTutorial = HelpTapToContinue;
                break;
            case TUTORIAL.BALL_CURSOR:
                _currentTutorial = HelpBallCursor;
                break;
            case TUTORIAL.BOWLING_SPEED:
                _currentTutorial = HelpBallSpeed;
                break;
            case TUTORIAL.BOWLING_DIRECTION:
                _currentTutorial = HelpBallDirection;
                break;
            case TUTORIAL.BOWLING_SIDE_CHANGE:
                _currentTutorial = HelpSideChange;
                break;
            case TUTORIAL.FIELD_POSITION_LEFT:
                _currentTutorial = HelpFieldPositionLeft;
                break;
            case TUTORIAL.FIELD_POSITION_RIGHT:
                _currentTutorial = HelpFieldPositionRight;
                break;
            case TUTORIAL.BATTING_LEFT_ARROW:
                _currentTutorial = HelpBattingLeftArrow;
                break;
            case TUTORIAL.BATTING_RIGHT_ARROW:
                _currentTutorial = HelpBattingRightArrow;
                break;
            case TUTORIAL.BATTING_LOFT:
                _currentTutorial = HelpBattingLoft;
                break;
            case TUTORIAL.BATTING_SWIPE_CONTROL:
                _currentTutorial = HelpBattingSwipeControl;
                break;
        }

    }

    private void HelpTapToContinue()
    {
        gui.Label(407, 300, 180, 35, "TAP TO CONTINUE", 16, color);

    }


    private void HelpBallCursor()
    {
        gui.DrawTexture(460, 340, 85, 120, IMAGE_TYPE.TEX_TUTORIAL);
        gui.Label(407, 316, 350, 50, "Hold and move this cursor to set pitch marker", 14, color);

    }

    private void HelpBallSpeed()
    {
        gui.DrawTexture(3, 513, 85, 120, IMAGE_TYPE.TEX_TUTORIAL);
        gui.Label(407, 316, 350, 50, "Tap to set bowling speed", 14, color);
    }

    private void HelpBallDirection()
    {
        gui.DrawTexture(52, 523, 85, 120, IMAGE_TYPE.TEX_TUTORIAL);
        gui.Label(407, 316, 350, 50, "Tap to set Spin direction", 14, color);
    }

    /// <summary>
    /// From here on each hint draws the TEX_TUTORIAL image alone, with no text.
    /// </summary>
    private void HelpSideChange()
    {
        gui.DrawTexture(12, 360, 85, 120, IMAGE_TYPE.TEX_TUTORIAL);
    }

    private void HelpFieldPositionLeft()
    {
        gui.DrawTexture(725, 412, 85, 120, IMAGE_TYPE.TEX_TUTORIAL);
    }

    private void HelpFieldPositionRight()
    {
        gui.DrawTexture(878, 412, 85, 120, IMAGE_TYPE.TEX_TUTORIAL);
    }

    private void HelpBattingLeftArrow()
    {
        gui.DrawTexture(152, 250, 85, 120, IMAGE_TYPE.TEX_TUTORIAL);
    }
    private void HelpBattingRightArrow()
    {
        gui.DrawTexture(740, 250, 85, 120, IMAGE_TYPE.TEX_TUTORIAL);
    }


    private void HelpBattingSwipeControl()
    {
        gui.DrawTexture(0, 0, 85, 120, IMAGE_TYPE.TEX_TUTORIAL);
    }

    private void HelpBattingLoft()
    {
        gui.DrawTexture(11, 227, 85, 120, IMAGE_TYPE.TEX_TUTORIAL);
    }


  
}
