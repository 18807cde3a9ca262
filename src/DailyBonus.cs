/*
 * Shows the daily-bonus panels for the current streak day, stored in PlayerPrefs under
 * TempCurrentDate. That day's coin amount becomes the heading, and the entry animations restart on
 * each enable.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

public class DailyBonus : StateBehaviour , ITransitionAnimation {

	public List<RewardHandler> m_RewardPanels;		// connected from UI

	public Text m_HeadingReward;

	#region Private Variable
	[SerializeField] private List<DOTweenAnimation> m_AnimationList;
	#endregion

	#region UnityFunction
	private void OnEnable()
	{
		ActivateDailyBonus ();
		// The same stored day indexes DailyCoins, so it must lie within that array.
		m_HeadingReward.text = GameManager.SharedInstance.DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")].ToString() + " COINS ";
		AnimationList.ForEach (anim=> anim.DORestartById ("DailyBonusEnter"));
	}

	#endregion

	void ActivateDailyBonus()
	{
		int CurrentBonusStreak = PlayerPrefs.GetInt ("TempCurrentDate");
		// Only days 0 to 6 mark a panel as claimable; any other value marks none here.
		switch (CurrentBonusStreak) {
		case 0:
			m_RewardPanels [0].ActivateStatus = RewardHandler.eActivateStatus.CLAIM;
			break;
		case 1:
			m_RewardPanels [1].ActivateStatus = RewardHandler.eActivateStatus.CLAIM;
			break;
		case 2:
			m_RewardPanels [2].ActivateStatus = RewardHandler.eActivateStatus.CLAIM;
			break;
		case 3:
			m_RewardPanels [3].ActivateStatus = RewardHandler.eActivateStatus.CLAIM;
			break;
		case 4:
			m_RewardPanels [4].ActivateStatus = RewardHandler.eActivateStatus.CLAIM;
			break;
		case 5:
			m_RewardPanels [5].ActivateStatus = RewardHandler.eActivateStatus.CLAIM;
			break;
		case 6:
			m_RewardPanels [6].ActivateStatus = RewardHandler.eActivateStatus.CLAIM;
			break;
		}

		if (CurrentBonusStreak > 0) {
			// Every panel before today is marked claimed; for example, day 2 gives panels 0 and 1
			// CLAIMED, panel 2 CLAIM and the later panels TOBECLAIM.
			for (int i = 0; i < CurrentBonusStreak; i++) {
				m_RewardPanels [i].ActivateStatus = RewardHandler.eActivateStatus.CLAIMED;
			}
		}
		// Panels after today are marked to be claimed and show their day label; the loop stops
		// before today's index, so today's state is kept.
		for (int i = m_RewardPanels.Count-1; i > CurrentBonusStreak; i--) {
			m_RewardPanels [i].ActivateStatus = RewardHandler.eActivateStatus.TOBECLAIM;
			m_RewardPanels [i].m_Daytext.text = GameManager.SharedInstance.Days [i];
		}
	}

	public void OnClick()
	{
		// The click is forwarded to the game manager with no state change here.
		GameManager.SharedInstance.OnDailyBonusClick();
	}

	#region Transition Animation
	public List<DOTweenAnimation> AnimationList {
		get {
			return m_AnimationList;
		}
		set {
			m_AnimationList = value;
		}
	}
	#endregion
}
