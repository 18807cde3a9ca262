using System.Collections.Generic;

/// <summary>
/// Holds the game's current GAME_STATE and the GUI handler registered for it. GUIManager.OnGUI
/// runs _currentState on every GUI pass, so switching the state switches the screen drawn.
/// </summary>
public static class GameStates
{
	public delegate void CurrentState();

	/// <summary>
	/// The handler of currentState; null when the state has none registered.
	/// </summary>
	public static CurrentState _currentState = null;

	public static GAME_STATE currentState = GAME_STATE.NONE;
	public static GAME_STATE previousState = GAME_STATE.NONE;

	static Dictionary<GAME_STATE, CurrentState> states = new Dictionary<GAME_STATE, CurrentState>();

	/// <summary>
	/// Registering a state again replaces its handler, so a GameManager made by a later scene load
	/// takes the states over from the one before.
	/// </summary>
	public static void RegisterStates(GAME_STATE state, CurrentState handler)
	{
		states[state] = handler;
	}

	/// <summary>
	/// The state left becomes previousState, which is how the back buttons return.
	/// </summary>
	public static void SetCurrent_State_TO(GAME_STATE state)
	{
		previousState = currentState;
		currentState = state;

		CurrentState handler;
		_currentState = states.TryGetValue(state, out handler) ? handler : null;
	}
}
