/*
 * Shows a target line: each time the object is enabled, the first Text is cleared and ToWrite goes
 * into the second. Each disable raises the static showTarget flag.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class ShowTargetScoreToPlayer : MonoBehaviour, ITransitionAnimation {

	public static ShowTargetScoreToPlayer Instance;
	[SerializeField]
	private List<DOTweenAnimation> m_AnimationList;

	public List<DOTweenAnimation> AnimationList
	{
		get
		{
			return m_AnimationList;
		}
		set
		{
			m_AnimationList = value;
		}
	}

	public Text[] Target;
	public string ToWrite;
	public bool ShowOnce = false;
	public static bool showTarget;

	void Awake () {
		Instance = this;
	}
	
	void OnEnable () {
		ShowTarget (ToWrite);
	}
	void Update () {
		if(InGamecontroller.SharedInstance == null){
			return;
		}
	}

	/// <summary>
	/// Target must hold at least two Text entries.
	/// </summary>
	public void ShowTarget(string TextToWrite){
		Target [0].text = string.Empty;
		Target [1].text = TextToWrite;
	}
	/// <summary>
	/// Only resets ShowOnce; the text stays as written.
	/// </summary>
	public void HideTarget(){
		ShowOnce = false;
	}
	void OnDisable(){
		showTarget = true;
	}
}
