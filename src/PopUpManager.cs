using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the uGUI pop-ups over the menus: a message with one button, a question with two, and
/// the in-game pause menu. Each kind has one panel; PopUpList holds the kinds open, newest last.
/// A pop-up button first closes its pop-up and then runs the action given for it, so the action
/// may open the next pop-up.
/// </summary>
public class PopUpManager : MonoBehaviour
{
	private static PopUpManager _instance = null;

	public static PopUpManager instance
	{
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(PopUpManager)) as PopUpManager;
			}
			return _instance;
		}
	}

	public static List<PopUpBase.ePOPUPTYPE> PopUpList = new List<PopUpBase.ePOPUPTYPE>();

	public static bool IsPopUpActive
	{
		get { return PopUpList.Count > 0; }
	}

	[Header("One Button")]
	public GameObject m_OneButtonPanel;
	public Text m_OneButtonTitle;
	public Text m_OneButtonMessage;
	public Button m_OneButtonOk;

	[Header("Two Button")]
	public GameObject m_TwoButtonPanel;
	public Text m_TwoButtonTitle;
	public Text m_TwoButtonMessage;
	public Button m_TwoButtonOk;
	public Button m_TwoButtonCancel;

	[Header("Pause Menu")]
	public GameObject m_PauseMenuPanel;

	Action oneButtonOk;
	Action twoButtonOk;
	Action twoButtonCancel;

	/// <summary>
	/// The newest open pop-up, NONE when none is open.
	/// </summary>
	public PopUpBase.ePOPUPTYPE CurrentPopUpState
	{
		get { return IsPopUpActive ? PopUpList[PopUpList.Count - 1] : PopUpBase.ePOPUPTYPE.NONE; }
	}

	void Awake()
	{
		m_OneButtonOk.onClick.AddListener(OnOneButtonOk);
		m_TwoButtonOk.onClick.AddListener(OnTwoButtonOk);
		m_TwoButtonCancel.onClick.AddListener(OnTwoButtonCancel);
	}

	/// <summary>
	/// The pop-ups go with this manager, so none is open any more.
	/// </summary>
	void OnDestroy()
	{
		if (_instance == this) {
			_instance = null;
		}
		PopUpList.Clear();
	}

	/// <summary>
	/// Opens a pop-up of the given kind. ok and cancel run after the matching button closed it;
	/// the one-button pop-up has only ok and the pause menu neither. The pause menu stops game
	/// time until it is closed. Opening a kind already open refills it and makes it the newest.
	/// </summary>
	public void CreatePopUp(PopUpBase.ePOPUPTYPE type, string message, string title, Action ok, Action cancel = null)
	{
		switch (type) {
		case PopUpBase.ePOPUPTYPE.ONE_BUTTON:
			m_OneButtonMessage.text = message;
			m_OneButtonTitle.text = title;
			oneButtonOk = ok;
			break;
		case PopUpBase.ePOPUPTYPE.TWO_BUTTON:
			m_TwoButtonMessage.text = message;
			m_TwoButtonTitle.text = title;
			twoButtonOk = ok;
			twoButtonCancel = cancel;
			break;
		case PopUpBase.ePOPUPTYPE.PAUSE_MENU:
			SetTimeScale(0f);
			break;
		default:
			return;
		}
		PopUpList.Remove(type);
		PopUpList.Add(type);
		Panel(type).SetActive(true);
	}

	/// <summary>
	/// Closes the newest pop-up without running any of its actions.
	/// </summary>
	public void ExitPopUp()
	{
		if (IsPopUpActive) {
			Close(CurrentPopUpState);
		}
	}

	/// <summary>
	/// Back on the newest pop-up: a message is acknowledged, a question is declined and the pause
	/// menu is closed.
	/// </summary>
	public void OnBackKeyPressed()
	{
		switch (CurrentPopUpState) {
		case PopUpBase.ePOPUPTYPE.ONE_BUTTON:
			OnOneButtonOk();
			break;
		case PopUpBase.ePOPUPTYPE.TWO_BUTTON:
			OnTwoButtonCancel();
			break;
		case PopUpBase.ePOPUPTYPE.PAUSE_MENU:
			ExitPopUp();
			break;
		}
	}

	void OnOneButtonOk()
	{
		Action action = oneButtonOk;
		Close(PopUpBase.ePOPUPTYPE.ONE_BUTTON);
		if (action != null) {
			action();
		}
	}

	void OnTwoButtonOk()
	{
		Action action = twoButtonOk;
		Close(PopUpBase.ePOPUPTYPE.TWO_BUTTON);
		if (action != null) {
			action();
		}
	}

	void OnTwoButtonCancel()
	{
		Action action = twoButtonCancel;
		Close(PopUpBase.ePOPUPTYPE.TWO_BUTTON);
		if (action != null) {
			action();
		}
	}

	void Close(PopUpBase.ePOPUPTYPE type)
	{
		PopUpList.Remove(type);
		Panel(type).SetActive(false);
		if (type == PopUpBase.ePOPUPTYPE.PAUSE_MENU) {
			SetTimeScale(1f);
		}
	}

	/// <summary>
	/// Through GameManager, which keeps its own copy of the time scale, as the IMGUI pause does.
	/// </summary>
	static void SetTimeScale(float value)
	{
		if (GameManager.SharedInstance != null) {
			GameManager.SharedInstance.setTimeScale(value);
		} else {
			Time.timeScale = value;
		}
	}

	GameObject Panel(PopUpBase.ePOPUPTYPE type)
	{
		switch (type) {
		case PopUpBase.ePOPUPTYPE.ONE_BUTTON:
			return m_OneButtonPanel;
		case PopUpBase.ePOPUPTYPE.TWO_BUTTON:
			return m_TwoButtonPanel;
		default:
			return m_PauseMenuPanel;
		}
	}
}
