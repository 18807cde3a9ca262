/*
 * Builds the points-table rows for the player's tournament group each time the screen is shown and
 * destroys them when it is hidden. Awake caches the tournament mode data once and colors the fixed
 * images from it. OnEnable first calls the game manager's GroupStanding, then restarts the entry
 * animations, builds the rows and loads a banner. Rows are created from a prefab under m_parent
 * and tracked in a list so that OnDisable can remove them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using I2.Loc;
using DG.Tweening;

public class GroupStanding : StateBehaviour ,ITransitionAnimation{

	public Image m_CardImage;
	public Image m_OverlayImage;
	public Image m_PanelBaseImage;
	public Image m_HighlightImage;

	public Text m_GroupName;

	public Transform m_parent;
	public GroupStandingTeamData GroupStandingTeamInfo;
	public int TeamCount;

	UIGameModeData m_gamemodedata;
	List<GroupStandingTeamData> mGroupStandingList;


	#region Private Variable
	[SerializeField] private List<DOTweenAnimation> m_AnimationList;
	#endregion

	#region Unity Functions

	private void Awake(){
		// This is cached once here, so the theme colors and the row line color come from the data
		// as it was at Awake.
		m_gamemodedata = MBSingleton<DataManager>.Instance.dataHandler_Obj.m_UIGameModeData.Find(x=> x.m_GameMode== UIGameModeData.eGameMode.TOURNAMENT);
		mGroupStandingList =new List<GroupStandingTeamData>();
		SetTheme ();
	}

	private void OnEnable(){
		// This call comes before FillTeamData, so the rows read the group names and table only
		// after it returns.
		GameManager.SharedInstance.GroupStanding ();
		AnimationList.ForEach (anim=> anim.DORestartById ("GroupStandingEnter"));
		FillTeamData();
		RGPlugins.Utilities.RGPluginsLogs.Log("### show folat for GROUP_POINTS_TABLE");
		RGIronSourceManager.LoadBannerAd ("Banner_TournamentGroup", IronSourceBannerPosition.BOTTOM);
		Debug.LogError("show Banner_TournamentGroup");
	}

	void SetTheme(){
		this.m_CardImage.color = m_gamemodedata.m_BGColor;
		this.m_PanelBaseImage.color  = m_gamemodedata.m_BGColor;
		this.m_HighlightImage.color = m_gamemodedata.m_BGColor;
		this.m_OverlayImage.sprite =m_gamemodedata.m_overlayTexture ;
	}

	void FillTeamData()
	{
		GameManager.SharedInstance.m_startBatsmanScreen = true;
		// The flag picks which group supplies the names, while the stats come from GroupTable in
		// both branches.
		if (GameManager.SharedInstance.isPlayerInGroupA) {
			mGroupStandingList.Clear ();
			m_GroupName.text = "GROUP - A";
			for (int i = 0; i < TeamCount; i++) {
				GroupStandingTeamData teamRow = Instantiate (GroupStandingTeamInfo);
				teamRow.transform.SetParent (m_parent,false);
				teamRow.m_TeamName.text = GameManager.SharedInstance.Group_A [i].ToString () ;
				teamRow.name = teamRow.m_TeamName.text;
				teamRow.m_WhiteLine.color = m_gamemodedata.m_BGColor;
				// Columns 0 to 3 of row i fill won, lost, tied and points. TeamCount must not
				// exceed the rows of GroupTable or the length of the chosen group.
				teamRow.m_WonStats.text = GameManager.SharedInstance.GroupTable [i, 0].ToString ();
				teamRow.m_LostStats.text = GameManager.SharedInstance.GroupTable [i, 1].ToString ();
				teamRow.m_TiedStats.text = GameManager.SharedInstance.GroupTable [i, 2].ToString ();
				teamRow.m_PointsStats.text = GameManager.SharedInstance.GroupTable [i, 3].ToString ();
				mGroupStandingList.Add (teamRow);
			}
		} else {
			mGroupStandingList.Clear ();
			m_GroupName.text = "GROUP - B";
			for (int i = 0; i < TeamCount; i++) {
				GroupStandingTeamData teamRow = Instantiate (GroupStandingTeamInfo);
				teamRow.transform.SetParent (m_parent,false);
				teamRow.m_TeamName.text = GameManager.SharedInstance.Group_B [i].ToString () ;
				teamRow.name = teamRow.m_TeamName.text;
				teamRow.m_WhiteLine.color = m_gamemodedata.m_BGColor;
				teamRow.m_WonStats.text = GameManager.SharedInstance.GroupTable [i, 0].ToString ();
				teamRow.m_LostStats.text = GameManager.SharedInstance.GroupTable [i, 1].ToString ();
				teamRow.m_TiedStats.text = GameManager.SharedInstance.GroupTable [i, 2].ToString ();
				teamRow.m_PointsStats.text = GameManager.SharedInstance.GroupTable [i, 3].ToString ();
				mGroupStandingList.Add (teamRow);
			}
		}
	}

	void OnDisable(){
		// Destroying the rows here, with the list cleared at the next fill, keeps rows from
		// stacking up across repeated visits.
		for (int i = 0; i < mGroupStandingList.Count; i++) {
			Destroy (mGroupStandingList [i].gameObject);
		}
	}
	#endregion

	public void OnBackButtonClick()
	{
		GameManager.SharedInstance.OnGroupStandingBackButtonClick();
	}
	public void OnNextButtonClick()
	{
		RGIronSourceManager.DestroyBannerAd ();
		Debug.LogError("DestroyBannerAd Banner_TournamentGroup");
		GameManager.SharedInstance.OnGroupStandingNextButtonClick();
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
