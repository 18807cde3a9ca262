using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The uGUI menu control, reached as Main.MyUiMenuControl. Each MState has one panel object in
/// PanelStateObj, filled in the scene; one panel is shown at a time.
/// </summary>
public class UIState : MonoBehaviour
{
	public enum MState
	{
		MAIN_MENU = 0,
		LEGAL_AGREEMENT,
		DAILY_BONUS,
		OPTIONS,
		HELP,
		ABOUT_US,
		GPGS,
		STORE,
		PLAY_MODE,
		QUICK_MATCH,
		STADIUM_SELECTION,
		TOURNAMENT,
		GROUP_MATCH,
		GROUP_STANDING,
		QUICK_CHALLENGE,
		CHALLENGE_RESULT,
		INGAME,
		INGAME_SCORE,
		SELECT_BATSMAN,
		SELECT_BOWLER,
		SCOREBOARD,
		INNING_SUMMARY,
		MATCH_SUMMARY,
		RESULT_SCREEN
	}

	/// <summary>
	/// The panel object shown for a state.
	/// </summary>
	[Serializable]
	public class ObjectRef
	{
		public MState m_state;
		public GameObject m_object;
	}

	public List<ObjectRef> PanelStateObj = new List<ObjectRef>();

	/// <summary>
	/// The state last set; before the first SetMenuState it is MAIN_MENU, the default.
	/// </summary>
	public MState CurrentMenuState { get; private set; }

	GameObject currentPanel = null;

	/// <summary>
	/// The states left by a SetMenuState whose flag was true, newest last.
	/// </summary>
	List<MState> history = new List<MState>();

	/// <summary>
	/// Hides the shown panel, shows the state's panel and then calls its OnEnterState. With
	/// keepHistory the state left is remembered for ReturnToPreviousState. Entering a state that is
	/// already remembered drops it and everything after it, as if the player had gone back to it.
	/// </summary>
	public void SetMenuState(MState state, bool keepHistory)
	{
		int index = history.IndexOf(state);
		if (index >= 0) {
			history.RemoveRange(index, history.Count - index);
		} else if (keepHistory && currentPanel != null && state != CurrentMenuState) {
			history.Add(CurrentMenuState);
		}
		ShowState(state);
	}

	/// <summary>
	/// SetMenuState after delay seconds, keeping history; run it with StartCoroutine.
	/// </summary>
	public IEnumerator SetMenuState(MState state, float delay)
	{
		yield return new WaitForSeconds(delay);
		SetMenuState(state, true);
	}

	/// <summary>
	/// Goes back to the state remembered last. With nothing remembered the shown panel stays.
	/// </summary>
	public void ReturnToPreviousState()
	{
		if (history.Count == 0)
			return;
		MState state = history[history.Count - 1];
		history.RemoveAt(history.Count - 1);
		ShowState(state);
	}

	public T GetPanelObject<T>(MState state)
	{
		return PanelStateObj.Find(x => x.m_state == state).m_object.GetComponent<T>();
	}

	void ShowState(MState state)
	{
		GameObject panel = PanelStateObj.Find(x => x.m_state == state).m_object;
		if (currentPanel != null && currentPanel != panel) {
			currentPanel.SetActive(false);
		}
		CurrentMenuState = state;
		currentPanel = panel;
		panel.SetActive(true);

		StateBehaviour behaviour = panel.GetComponent<StateBehaviour>();
		if (behaviour != null) {
			behaviour.OnEnterState();
		}
	}
}
