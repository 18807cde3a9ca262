using UnityEngine;

/// <summary>
/// Entry to the menu control of the loaded scene.
/// </summary>
public static class Main
{
	private static UIState _menuControl = null;

	/// <summary>
	/// The scene's UIState, found on first use and again after a scene load destroyed it.
	/// </summary>
	public static UIState MyUiMenuControl
	{
		get {
			if (_menuControl == null) {
				_menuControl = Object.FindObjectOfType(typeof(UIState)) as UIState;
			}
			return _menuControl;
		}
	}
}
