/*
 * Builds one clickable panel for each challenge of each mode from the shared challenge data, then
 * shows only the panels of one mode at a time. FillDataForChallengeInfo must run before
 * UpdateDatabasedOnChallengeType, because it creates the list that the filter reads. A click on an
 * unlocked panel stores its index in the selector for its mode, clears that mode's sub-challenge
 * screen flag and hands control to the game manager. A banner ad is loaded on enable and removed
 * on any panel click.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeInfo : StateBehaviour {

	public GameObject ChallengeInfoPanelContent;
	public ScrollRect m_scrollRect;

	public ChallengeInfoPanel challengeModeTypePanel_Obj;
	List<ChallengeInfoPanel> m_ChallengeInfoPanelList;

	private void Awake(){
		// Runs on every Awake. The key follows the Subchallenge_<mode+1>_<index+1> scheme that
		// ChallengeResult writes, here for mode 0, index 0.
		PlayerPrefs.SetInt ("Subchallenge_1_1", 1);
	}

	private void OnEnable(){
		// Zero is the left end of the horizontal scroll, so each time the screen is shown it
		// starts at the first panel.
		m_scrollRect.horizontalNormalizedPosition = 0;
		RGIronSourceManager.LoadBannerAd ("Banner_ChallengeInfo", IronSourceBannerPosition.BOTTOM);
		Debug.LogError("show Banner_ChallengeInfo");
	}

	private void OnDisable(){

	}

	#region Override Functions
	public override void OnEnterState ()
	{
		base.OnEnterState ();
	}
	#endregion

	public void FillDataForChallengeInfo(){

		m_ChallengeInfoPanelList=new List<ChallengeInfoPanel>();

		List<UIChallengeData> m_UIChallengeData = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_UIChallengeData;
		List<ColorPallette> m_ColorPallette = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_ColorPallette;

		for (int i = 0; i < m_UIChallengeData.Count; i++) {
			List<UIChallengeInfoData> m_UIChallengeInfoData= m_UIChallengeData [i].m_UIChallengeInfoData;

			for (int j = 0; j < m_UIChallengeInfoData.Count; j++) {

				ChallengeInfoPanel temp_chalengeinfoButton = Instantiate (challengeModeTypePanel_Obj);
				temp_chalengeinfoButton.transform.SetParent (ChallengeInfoPanelContent.transform,false);
				// Panel names are the mode and the zero-based index, so the second BEGINNER entry
				// is named BEGINNER_1.
				temp_chalengeinfoButton.name = m_UIChallengeData [i].m_ChallengeMode.ToString ()+"_"+j;

				ColorPallette theme = m_ColorPallette.Find (x => x.m_ColorTheme == ColorPallette.Colors.CHALLENGE);
				// The data entry's background color is overwritten with the CHALLENGE palette
				// color before the entry is passed to UpdateData and CheckLockStatus.
				m_UIChallengeInfoData [j].m_BGColor = theme.m_Color;

				temp_chalengeinfoButton.ChallengeMode = m_UIChallengeData [i].m_ChallengeMode;
				temp_chalengeinfoButton.ChallengeNo = j;
				temp_chalengeinfoButton.UpdateData (m_UIChallengeInfoData [j]);
				temp_chalengeinfoButton.CheckLockStatus (m_UIChallengeInfoData [j]);

				temp_chalengeinfoButton.Button_Panel.onClick.RemoveAllListeners ();
				// The lambda captures the loop-local variable, which is new on each pass, so every
				// listener gets its own panel rather than the last one built.
				temp_chalengeinfoButton.Button_Panel.onClick.AddListener (() => {OnClickChallengeButton(temp_chalengeinfoButton);});

				m_ChallengeInfoPanelList.Add ( temp_chalengeinfoButton);
			}
		}
	}

	public void OnClickChallengeButton(ChallengeInfoPanel _panel){
		Debug.LogWarning (_panel.ChallengeMode+" "+ _panel.ChallengeNo +"is locked" + _panel.IsLocked);
		// The banner is removed on every click, locked panels included, and a locked panel does
		// nothing more.
		RGIronSourceManager.DestroyBannerAd ();
		Debug.LogError("DestroyBannerAd Banner_ChallengeInfo");
		if (!_panel.IsLocked) {
			if(_panel.ChallengeMode==UIChallengeData.eChallengeMode.BEGINNER){
				// Every mode stores the zero-based number, the index of the challenge's data.
				SwipeScrollableObjects2.currentSelectedOption = _panel.ChallengeNo;
				RGAnalyticsManager.SendEvent ("Challenges_Match_Start", "Beginner", _panel.ChallengeNo+1 + "");

				GameManager.SharedInstance.isShowSubChallengesScreen_1 = false;

				GameManager.SharedInstance.OnChallengeInfoButtonClick ();
				GUIManager.SharedInstance.ActiveLoadingObjects(true);

			}else if(_panel.ChallengeMode==UIChallengeData.eChallengeMode.PROFESSIONAL){
				SwipeScrollableObjects3.currentSelectedOption = _panel.ChallengeNo;
				// The event sends the one-based number; for example, panel PROFESSIONAL_2 stores 2
				// and sends "3".
				RGAnalyticsManager.SendEvent ("Challenges_Match_Start", "Professional", _panel.ChallengeNo+1 + "");

				GameManager.SharedInstance.isShowSubChallengesScreen_2 = false;

				GameManager.SharedInstance.OnChallengeInfoButtonClick ();
				GUIManager.SharedInstance.ActiveLoadingObjects(true);

			}else if(_panel.ChallengeMode==UIChallengeData.eChallengeMode.WORLDCLASS ){
				SwipeScrollableObjects4.currentSelectedOption = _panel.ChallengeNo;
				RGAnalyticsManager.SendEvent ("Challenges_Match_Start", "WorldClass", _panel.ChallengeNo+1 + "");

				GameManager.SharedInstance.isShowSubChallengesScreen_3 = false;

				GameManager.SharedInstance.OnChallengeInfoButtonClick ();
				GUIManager.SharedInstance.ActiveLoadingObjects(true);

			}else if(_panel.ChallengeMode==UIChallengeData.eChallengeMode.LEGENDARY ){
				SwipeScrollableObjects5.currentSelectedOption = _panel.ChallengeNo;
				RGAnalyticsManager.SendEvent ("Challenges_Match_Start", "Legendary", _panel.ChallengeNo+1 + "");

				GameManager.SharedInstance.isShowSubChallengesScreen_4 = false;

				GameManager.SharedInstance.OnChallengeInfoButtonClick ();
				GUIManager.SharedInstance.ActiveLoadingObjects(true);
			}
					
		}
	}

	public void UpdateDatabasedOnChallengeType(UIChallengeData.eChallengeMode _ChallengeMode){

		List<ChallengeInfoPanel> m_temp_ChallengeInfoPanelList = m_ChallengeInfoPanelList.FindAll (x => x.ChallengeMode == _ChallengeMode);
		// Hiding all panels first and then showing the matches leaves only that mode visible. A
		// mode with no panels leaves nothing on screen.
		m_ChallengeInfoPanelList.ForEach (x => x.gameObject.SetActive (false));
		m_temp_ChallengeInfoPanelList.ForEach (x => x.gameObject.SetActive (true));
	}
}
