using UnityEngine;

/// <summary>
/// The tutorial card on the match HUD, shown while the match is in TUTORIAL_BATTING or
/// TUTORIAL_BOWLING. Next (or the back key) marks that tutorial as seen and play goes on to the
/// pitch view.
/// </summary>
public class TutorialHandler : MonoBehaviour
{
	public void OnNextButtonClick ()
	{
		MySound.playSound (SOUND_CLIP.BUTTON_CLICK, GameManager.SharedInstance.transform, false);
		// The prefs hold 1 once a tutorial has been seen; a reset of the game data writes 0 again.
		// Outside the two tutorial states the match is left as it is.
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.TUTORIAL_BATTING) {
			PlayerPrefs.SetInt ("showBattingtutorial", 1);
			InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
		} else if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.TUTORIAL_BOWLING) {
			PlayerPrefs.SetInt ("showBowlingTutorial", 1);
			InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
		}
	}
}
