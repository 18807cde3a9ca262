/*
 * Holds the game's long-lived state and its startup flow in one component that survives scene
 * loads. Awake keeps a single instance, keeps the screen awake, reads a stored timer timestamp and
 * two integer settings from PluginsManager, then initializes the DataManager and GPGSManager
 * singletons. Start hides the team and ground panels, runs setGameData and RegisterGameStates, and
 * then picks the first screen: legal agreement, daily bonus or main menu. Most fields are public
 * flags, indices and parallel lookup arrays (achievements, store items, challenge objectives)
 * exposed through GameManager.current or SharedInstance.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using RGPlugins;


public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Start deactivates the first four objects, so they must be assigned in the inspector; if one
	/// is unassigned, Start throws before any menu state is chosen.
	/// </summary>
	public GameObject CanvasTeam, QM_TeamSelectPanel,Tour_TeamSelectPanel, QM_GroundSelection, GPGSPanel,objHomeScreen;
	internal bool m_startBatsmanScreen = true;
	internal bool m_screenshotTaken = false;
	public string faceBookPostMsg = string.Empty;
	public string[] Difficulty = {"Easy", "Medium", "Hard"};
	public string[] Ground_indian = {"Rajkot", "Mohali", "Delhi"}; 




	#region New Target Editor Features
	[Header("---Change here To Convert Games Texture---")]
	public bool UseZenravelCode = true;
	/// <summary>
	/// These six string-to-string dictionaries start empty, and neither Awake nor Start fills them.
	/// </summary>
	Dictionary<string, string> Team = new Dictionary<string, string>();
	Dictionary<string, string> BatsMan_Type =new Dictionary<string, string>();
	Dictionary<string, string> Run_Rate = new Dictionary<string, string>();
	Dictionary<string, string> Bowler_Type = new Dictionary<string, string>();
	Dictionary<string, string> Bowler_Average = new Dictionary<string, string>();
	Dictionary<string, string> Bowler_Bowling_Type = new Dictionary<string, string>();
	[Header("**************team************")]
	public ArrayList TEAMS = new ArrayList();
	/// <summary>
	/// overs and OversLimit both have six entries, so an index that is valid in one is valid in the
	/// other.
	/// </summary>
	internal int[] overs = { 3,5,10,20,50,3000};
	int[] OversLimit = {1,2,3,4, 10, 500};
	#endregion 
	
	Dictionary<string, string> Matches = new Dictionary<string, string>();
	public ArrayList GROUND= new ArrayList();
	public ArrayList GROUNDTODISPLAY = new ArrayList();
	
	public Transform myTransform;
	public Color myBlueColor;
	public Color myOrangeColor;
	public Color myGrayColor;
	public Color myYellowColor;
	
	public bool showstartfunmodeinfo = false;
	public bool showSplash = false; 
	public float PlateMovement =62f;
	/// <summary>
	/// Static, so one value is shared by every GameManager and is not lost when a duplicate is
	/// destroyed.
	/// </summary>
	public static bool issavedata = false;
	
	public int Total_level = 0;
	string postscore;
	public bool isTouchedorNot = false;
	bool isFBShare =false;
	bool isallowFbshare=false;
	public bool isAllowWeeklyTornament =false;
	public bool isendweeklytournament =false;
	
	
	/// <summary>
	/// DeductCoins, ballCount and rewardList each have six entries, the same count as overs.
	/// </summary>
	int[] DeductCoins = {500, 1000, 1500, 2000, 2500, 3000};
	
	int[] ballCount = { 5, 12, 20, 28, 36, 50 };
	int[] rewardList = { 100, 100, 100, 150, 150, 200 };
	
	
	 /// <summary>
	 /// Awake sets this from the value stored under "unbiasedTimer", passing UnbiasedTime's current
	 /// time plus timerValue seconds as the second argument.
	 /// </summary>
	 DateTime unbiasedTimerEndTimestamp;
	
    /// <summary>
    /// Read as seconds in Awake. For example, a value of 3600 makes the second argument to
    /// ReadTimestamp one hour later than the current time.
    /// </summary>
    public int timerValue;
	
	/// <summary>
	/// Nullable, so "no bowler index yet" is the null value and is kept apart from index 0.
	/// </summary>
	int? m_lastbowlerIndex = null;
	
	
	public bool m_MatchResultEvent = false;
	public bool PuchaseByCoins =false;
	public string DataPrefix = string.Empty;
	public int optionButtonClick = -1;

	/// <summary>
	/// Days and DailyCoins both have seven entries, so index i pairs a label with an amount. For
	/// example, index 6 pairs "DAY 7" with 2000.
	/// </summary>
	public string[] Days = { "DAY 1", "DAY 2", "DAY 3", "DAY 4", "DAY 5", "DAY 6", "DAY 7" };
	public int[] DailyCoins = { 250, 500, 750, 1000, 1250, 1500 ,2000 };
	
	
	public bool FreeCoinsTap = false;
	/// <summary>
	/// TeamsName and Teams_lowerCase (further down) list the same ten teams in the same order, but
	/// the spellings differ ("SRILANKA" and "Sri Lanka"). Only the index matches between them, not
	/// the text.
	/// </summary>
	public string[] TeamsName = { "INDIA", "PAKISTAN", "BANGLADESH", "NEW ZEALAND", "SOUTH AFRICA", "SRILANKA", "AUSTRALIA", "ENGLAND", "WEST INDIES", "ZIMBABWE" };
	
	public Color EnableColor = Color.white;
	/// <summary>
	/// The color channels are in Unity's 0 to 1 range, and alpha 1 makes the color fully opaque.
	/// </summary>
	public Color DisableColor = new Color( 0.5f, 0.6f, 0.5f, 1f);
	public GameObject Popup_LegalAgreement;
	public GameObject Popup_FacebookContest;
	//Tournament

	public ArrayList Group_A = new ArrayList();
    public ArrayList Group_B = new ArrayList();
	public List<Player_Details> PlayerTeam = new List<Player_Details>();
	public List<Player_Details> OpponentTeam = new List<Player_Details>();
	int y1 = 58;
	int Country_Name_Diff = 325;
	int CountryNameDiff = 92;
	/// <summary>
	/// A 5 by 4 integer table that is zero-filled at creation.
	/// </summary>
	public int[,] GroupTable = new int[5, 4];
	public float TimeScale = 1f;
	int y = 147;
	bool battingScoreBoard = true;

	#region New Editior
	public bool backfromgacha =false;
	[Header("Opponent Scroll")]
	public UnityEngine.UI.Extensions.UIDynamicScroller QM_opponent_Scroll;
	bool GamecenterNoInternet;
	bool GamecenterNoLogin;
	internal int CallFreeAdsCount;
	public List<Player_Details> playerSortedBattingTeamList;
	public List<Player_Details> playerSortedBowlingTeamList;
	/// <summary>
	/// StoreProducts, StoreProductDetails, StoreCoinsDetails and StoreCoinsBuyValue have seven
	/// entries each in the same order. For example, index 4 is "SUPERFAST BALL", "Bowl at max
	/// speed", 2000 and 2000. The two coin arrays currently hold identical values.
	/// </summary>
	public string[] StoreProducts ={"SPRING BAT", "VAMPIRE BATSMAN", "MAD UMPIRE", "WALKOVER TO SEMI's", "SUPERFAST BALL", "FIRE BALL", "BOWLER REVIEW"};
	string[] StoreProductDetails ={"Batsman will hit the ball for a Four","Batsman will hit a Six","Umpire gives decision in batsman's Favour","Direct Jump to Semifinal of a Tournament","Bowl at max speed","Always get a wicket","Decision in your favour"};
	public int[] StoreCoinsDetails ={2000, 4000, 5500, 10000, 2000, 4000, 5500}; 
	public int[] StoreCoinsBuyValue = {2000, 4000, 5500, 10000, 2000, 4000, 5500};
	/// <summary>
	/// Four entries, one per entry of IN_App_Ids, each starting as the text "0.0".
	/// </summary>
	public string[] StoreBuyProducts = {"0.0", "0.0", "0.0", "0.0"};

	/// <summary>
	/// Starts empty, so any price built from it has no symbol until it is set.
	/// </summary>
	string currencySymbol = string.Empty;
	string[] IN_App_Ids = { "com.ralletec.wc.coinpack1", "com.ralletec.wc.coinpack2", "com.ralletec.wc.coinpack3", "com.ralletec.wc.coinpack4" };
	#endregion
	
	
	private bool isSettingPanelOn = true;
	bool Achievement_Batting_Tab = true;
	/// <summary>
	/// AchievementIcons, AchievementIconsDetail and AchievementIds each have 26 entries aligned by
	/// index. For example, index 0 is "HARD HITTER", "Score 6 boundaries in an Over" and
	/// "serialhitter". The trailing comma after the last name is legal C# and adds no entry.
	/// </summary>
	public string[] AchievementIcons = {"HARD HITTER" 	,	"BOUNDARY BLASTER" 	, 
		"POWER HITTER" 	, 	 "SUPER SMASHER" 	, 	 "BALL BLASTER" 				, 
		"PINCH HITTER" 			  , "QUICK 50" ,	 "FASTEST 50" 				, 
		"QUICK CENTURY" 		   ,	"MASTER BLASTER" , "LITTLE MASTER" ,  "GRAND MASTER" 	, 
		"CRICKET GOD" 	, "STRIKE 3" ,	 "HAT-TRICK" 	,	 "DOUBLE HAT-TRICK" 	, 
		"STRIKE 4" 		  , "WICKET TAKER" 	,	 "BATSMAN'S NIGHTMARE" 	,	 "MASTER BOWLER" 	, 
		"BOWLER OF THE TOURNAMENT" 		 , "MAIDEN OVER" 	,	 "DOUBLE MAIDEN" 		   , "TRIPLE MAIDEN" 	, 
		"HAT-TRICK MAIDEN" 		, 	 "OUTSTANDING BOWL OUT" 	, };
	/// <summary>
	/// Must keep the same order and count (26) as AchievementIcons and AchievementIds. Adding or
	/// removing an entry here alone misaligns every later achievement.
	/// </summary>
	public string[] AchievementIconsDetail = {"Score 6 boundaries in an Over",
		"Score 3 boundaries in an Over",
		"Score 3 Sixes in an Over",
		"Score 6 Sixes in an Over",
		"Score more than 20 Runs in an Over",
		"Score more than 30 Runs in an Over",
		
		"Score a Half Century in 20 balls",
		"Score a Half Century in 10 balls",
		
		"Score a Century in 40 balls",
		"Score a Century in 25 balls",
		
		"Score a Total of 500 Runs",
		"Score a Total of 2000 Runs",
		
		"Collect all Gold Achievements",
		
		"Get 3 wickets in same over",
		"Get a Hat-Trick of wickets",
		"Get a double Hat-Trick",
		"Get 4 wickets in same over",
		
		"Get a total of 70 wickets in a Tournament",
		"Get a total of 100 wickets",
		"Get a total of 200 wickets",
		"Get a total of 500 wickets",
		
		"Bowl a maiden",
		"Bowl 2 maiden overs consecutively",
		"Bowl 3 maiden overs consecutively",
		
		"Bowl a maiden over with a Hat-Trick",
		"Get the opponents all out in 10-20 runs",
		
	};
	
	/// <summary>
	/// The ids are lowercase strings that differ from the display names, so the index, not the
	/// text, links an id to its name.
	/// </summary>
	public string[] AchievementIds ={"serialhitter", "boundaryblaster" ,
		"powerhitter" ,  "thunderblade" , "ballblaster" , 
		"goldenover" , "quickhitter" ,	 "raisethebat" ,
		"runmachine" , "masterblaster" , "littlemaster" ,  "blademaster" , 
		"godofcricket" , "thedesolator" ,	 "batsmensdilemma" ,	 "batsmensnightmare" , 
		"thewreckingball" , "masteroftheball" ,	 "wicketslayer" ,	 "wicketmaster" , 
		"thegoldenhand" , "raisetheball" ,	 "thebowlonator" , "dotking" , 
		"bowlgoldenover" , "nuker"  };
	
	int selected = -1;
	public bool Achievement_Btn_Flag =true;
	public float Yposition = 500;
	
	/// <summary>
	/// Four tier labels, one for each set of Subchallenge_1 to Subchallenge_4 arrays below.
	/// </summary>
	public string[] QuickChallengeIconsDetail = { "BEGINNER", "PROFESSIONAL", "WORLD CLASS", "LEGENDARY" };
	
	/// <summary>
	/// SubChallengeOneIconsDetail and SubChallengeOneIcons both have 15 entries, so index 0 pairs
	/// "ROUND" with "01" and index 14 pairs "ROUND" with "15".
	/// </summary>
	public string[] SubChallengeOneIconsDetail = {
		"ROUND","ROUND","ROUND","ROUND","ROUND","ROUND","ROUND",
		"ROUND","ROUND","ROUND","ROUND","ROUND","ROUND","ROUND","ROUND"
	};
	

	public string[] SubChallengeOneIcons = 
	{
		"01","02","03","04","05","06","07","08","09","10","11",
			"12","13","14","15"
	};
	//##################//
	//SUB CHALLENGE - 1
	public string[] Subchallenge_1_ChallengeNo = {"1","2","3","4","5"};
	
	public string[] Subchallenge_1_Challenge_Obj_1 ={
		"NO. OF 4'S = 2","NO. OF 4'S = 4",
		"NO. OF 4'S = 5","HATTRICK OF 4'S = 1","HATTRICK OF 6'S = 1"
	};
	public string[] Subchallenge_1_Challenge_Obj_2 = {
		"NO. OF 6'S = 2","NO. OF 6'S = 3","NO. OF 6'S = 3",
		"PARTNERSHIP RUNS = 45","PARTNERSHIP RUNS = 50"
	};
	public string[] Subchallenge_1_Challenge_Obj_3 ={
		"30 RUNS IN 18 BALLS","43 RUNS IN 18 BALLS",
		"50 RUNS IN 18 BALLS","50 RUNS IN 18 BALLS","50 RUNS IN 18 BALLS"
	};
	
	//##################//
	//SUB CHALLENGE - 2
	public string[] Subchallenge_2_ChallengeNo = {"1","2","3","4","5"};
	/// <summary>
	/// The text here is mixed case, unlike the uppercase objectives of sub challenge 1.
	/// </summary>
	public string[] Subchallenge_2_Challenge_Obj_1 ={
		"Hattrick of 4'S = 1","Hattrick of 4'S = 2",
		"Hattrick of 6'S = 2","1 Batsman Runs = 50","No. of 4'S = 10"
	};
	public string[] Subchallenge_2_Challenge_Obj_2 ={
		"Hattrick of 6's = 1","Partnership Runs = 50",
		"1 Batsman Runs = 50","Partnership Runs = 60","1 Batsman Runs = 50"
	};
	public string[] Subchallenge_2_Challenge_Obj_3 ={
		"55 Runs in 18 Balls","60 Runs in 18 Balls",
		"60 Runs in 18 Balls","65 Runs in 18 Balls","65 Runs in 18 Balls"
	};
	
	//##################//
	//SUB CHALLENGE - 3
	public string[] Subchallenge_3_ChallengeNo ={"1","2","3","4","5"};
	public string[] Subchallenge_3_Challenge_Obj_1 ={
		"Hattrick of 4'S = 3","Hattrick of 4'S = 1","No. of 6's = 10",
		"Per Batsman Score = 25","6 6's in 1 Over"
	};
	public string[] Subchallenge_3_Challenge_Obj_2 = {
		"1 Batsman Runs = 50","Hattrick of 6's = 3",
		"1 Batsman Runs = 50","1 Batsman Runs = 50","Partnership Runs = 75"
	};
	public string[] Subchallenge_3_Challenge_Obj_3 ={
		"65 Runs in 18 Balls","70 Runs in 18 Balls",
		"70 Runs in 18 Balls","75 Runs in 18 Balls","75 Runs in 18 Balls"
	};
	
	
	//##################//
	//SUB CHALLENGE - 4
	
	public string[] Subchallenge_4_ChallengeNo ={"1","2","3","4","5"};
	/// <summary>
	/// The Obj_2 entries at indices 1 and 4 contain two spaces before "=", so exact string
	/// comparisons against them must include both spaces.
	/// </summary>
	public string[] Subchallenge_4_Challenge_Obj_1 ={
		"2 Batsman Score, Each = 25","6 4's in 1 Over",
		"1 Batsman Runs = 75","No. of 4's = 8","1 Batsman Runs = 75"
	};
	public string[] Subchallenge_4_Challenge_Obj_2 = {
		"1 Batsman Runs = 75","Partnership Runs  = 80",
		"Hattrick of 6's = 3","No. of 6's = 10","Partnership Runs  = 80"
	};
	public string[] Subchallenge_4_Challenge_Obj_3 ={
		"75 Runs in 18 Balls","80 Runs in 18 Balls",
		"80 Runs in 18 Balls","95 Runs in 18 Balls","95 Runs in 18 Balls"
	};
	
	private bool Help_batting_Tab =true;
	public ArrayList Player_Available 	= new ArrayList();
	

	/// <summary>
	/// Both plate positions start at 147, the same value as the private field y.
	/// </summary>
	public int BatsMan_Selected_plate_y = 147;
	public int Bowler_Selected_plate_y = 147;
	
	public int playerTournamentRoundIndex=0;
	public int playerTournamentWinCount=0;
	public int TourGroundIndex=0;
	public bool isPlayingTournament = false;
	public bool isPlayingQuickChallenges  =false;
	
	
	[Header("---------------QuickChallenge---------------")]
	public int CurrentQuickmatchSelected=0;
	
	public Color mySpinToWinColor;
	/// <summary>
	/// Starts at 2 rather than 0.
	/// </summary>
	public  int BatsManIndex = 2;
	public bool selectBatsman =true;
	public bool selectOpener =true;
	public bool selectBowler=true;
	public int OverLimit =2;
	bool updatePlayerTournamentRoundIndex =true;
	
	
	public bool isPlayerInGroupA;
	public bool isFunMode=false;
	public bool isButtonMode=false;
	public bool isJoyStickMode=false;
	public bool isBackview=false;
	public bool isShowQuickChallengesScreen=false;
	
	Rect touchZone;
	
	public bool isShowSubChallengesScreen_1=false;
	public bool isShowSubChallengesScreen_2=false;
	public bool isShowSubChallengesScreen_3=false;
	public bool isShowSubChallengesScreen_4=false;
	
	
	public bool isInsufficientBal=false;
	public bool isInsufficientBal1=false;
	public bool isInsufficientBal2 = false;
	public bool reverse;
	public float PlateOffset;
	
	public bool isShowPowerTip=false;
	
	String[] Teams_lowerCase = {  "India", "Pakistan", "Bangladesh", "New Zealand", "South Africa", "Sri Lanka", "Australia", "England", "West Indies", "Zimbabwe" };
	float fadeVolume = 1f;
	
	public bool isLoading=false;
	public bool isDisplayMessage=false;
	public bool isOptionClick =false;
	
	
	/// <summary>
	/// Created here and created again in Awake, so the style in use after Awake is always a fresh
	/// default GUIStyle.
	/// </summary>
	GUIStyle textStyle = new GUIStyle();
	public float diff = 40f;
	/// <summary>
	/// This public field shares its name with the inherited Object.name. Inside this class, name
	/// reads this string and not the GameObject's name.
	/// </summary>
	public string name = string.Empty;
	Vector2 scrollPosition_leaderboard;
	Vector2 RewardscrollPosition_leaderboard;
	/// <summary>
	/// Unity creates MonoBehaviours itself, so this constructor only runs the field initializers
	/// above. Scene setup belongs in Awake and Start.
	/// </summary>
	public GameManager() {}
	
	//********************PlayerTeamIndex*******************
	[Header("********************PlayerTeamIndex*******************")]
	public int playerTeamIndex = 0;
	[Header("********************PlayerTeamIndex*******************")]
	public int opponentTeamIndex = 1;
	[Header("For Video Ads")]
	public int addCounter = 0;
	[Header("**********Challenge Result**********")]
	public Vector2 nextmatchPos = new Vector2(670,430);
	float setX = -723f;
	public bool isbackkey = false;
	public int moveOut = -1;
	
	public ToggleAction[] buttonList;
	ToggleAction toggleBtn;
	
	int purchasedBalls = 0;
	public int currentIndex = 0;
	public bool isgatchGame = false; 
	public bool isAllowContinue = false;
	
	
	public int currentDatetemp;
	public int Today;
	
	[Header("Daily Bonus")]
	public float Offset_X;
	
	
	//---------------For Video Adds-----------------
	[Header("***************For Video Adds***************")]
	public string RewardedCoins;
	public Color RewardedCoinColor;
	/// <summary>
	/// Static, so one counter is shared by all instances.
	/// </summary>
	static int  counto = 0;
	public int RewardedAdsEnable =0;
	public int FreeCoins =0;
	public int QM_PlayerTeamIndex=0;
	public int QM_OpponentTeamIndex=0;
	public int Tour_PlayerIndex=0;
	public int QM_GroundIndex=0;
	public Text PlayerTeamName;
	public Text OpponentTeamName;
	public Text TourPlayerTeamName;
	public Text QM_GroundName;
	public Text QM_CoinsText;
	public Text Tour_CoinsText;
	public Text QM_GroundSelect_CoinText;
	
	public bool isShowTeamPopUp=false;
	public int  GroundIndex=0, OverIndex=0,DifficultyIndex=0,BetIndex=0;
	public int A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z;
	public RawImage Overs_3_Img,Overs_5_Img,Overs_10_Img,Overs_20_Img; 
	public RawImage Easy_Img, Medium_Img, Difficult_Img;
	public int DotPos = 0;
	public bool isSelected= false;
	
	public bool ResetDataBase =false;
	[Header("*************************")]
	public int Total_Coins=0;
	[Header("*************************")]
	public int Total_PowerUp=0;
	[Header("*************************")]
	public int Total_Runs=0;
	[Header("*************************")]
	public int Match_Runs=0;
	[Header("*************************")]
	public int  _Weekly_Tournament_TotalRuns;
	[Header("*************************")]
	public int  Weekly_Total_PowerUp;
	[Header("*************************")]
	public int IPL_Total_PowerUp;
	[Header("*************************")]
	public int IPL_TotalRuns;
	[Header("*************************")]
	public int QC_Total_PowerUp;
	public int RewardCoins=0;
	public int isTapToHit=0;
	
	public Color NewMenuCoinColor;
	
	public Color newPlayerFontColor;
	
	float tempDate;
	internal bool isBonusAvailable;
	public bool stopAllCoroutine;
	public int TotalCoinsEarned;
	
	/// <summary>
	/// A lazily filled cache for SharedInstance, separate from current. The two can point to
	/// different objects if SharedInstance is read before Awake runs.
	/// </summary>
	static GameManager _instance;
	/// <summary>
	/// The instance kept across scene loads; Awake sets it and destroys any later copy.
	/// </summary>
	public static GameManager current;
	
	[Header("--------------Tournament--------------")]
	
	public GameObject TournamentSelection;
	public GameObject CanvasHolder;
	public Text TounamentTeamName;
	
	public bool Tournament_PopUp_Flag=false;
	public int Group_A_Index=0, Group_B_Index=0, TournamentOppenentTeamIndex=0 , TournamentplayerTeamIndex=0;
	public int playerTeamGroupIndex = 0 , opponentTeamGroupindex =0;
	public int[] Astrix;
	public bool  SwitchFromSelectTeamToGroupStanding=false;
	float xPosTeam, yPosTeam;
	public int TempX =0,TempY=0;
	[Header("**********--------Touranment Stadium**********--------")]
	public float YOffsetTournament=0;
	public IMAGE_TYPE Overtype;
	
	public int teamMember;
	
	public int PlayerCurrentIndex;
	
	Player_Details[] TempBattingTeam,TempBowlingTeam;
	
	
	
	
	//---------------------Store--------------------
	
	bool Store_Bowling_Tab = false,Store_Buy_Coins_Tab = false;
	public   STORE currentSelectedStore;
	public  bool store_popup = false,isVunglePlayedForFreeCoins= false;
	public int InApp_CoinsPack_Index = 0;
	bool Store_Batting_Tab=true;
	
	
	//---------------------Network Error--------------------
	public bool isNetworkCheck = false;
	public bool store_popup_success = false;
	public bool store_popup_insufficient_coins = false;
	public bool store_popup_Not_Succesfull = false;
	
	public GUISkin  V_Slider_skin;
	
	float vSliderValue1 = 0;
	float scrollVelocity = 0;
	float timeTouchPhaseEnded = 0;
	/// <summary>
	/// A fixed half-second duration in seconds.
	/// </summary>
	const float inertiaDuration =  0.5f;
	
	
	public Vector2 scrollPosition;
	public Vector2 playerScrollPosition;
	
	Rect windowRect ;
	GameObject gameObject1,quickChallengeObject;
	float barValue = 0;
	int numRows ;
	public Vector2 rowSize;
	public Vector2 windowMargin;
	public Vector2 listMargin;
	
	[Header("Ballin")]
	public Vector2 Pos_Achievement;
	public Vector2 Pos_Size;
	
	public GameObject QuickChallenge_Swipe;
	public int CurrentChallengeNo = 0;
	
	public int RunRateCoins =0;
	public int CurrentMatchRuns  = 0;
	public int TargetRuns = 0;
	public int WicketCount = 0;
	public int CurrentCoinsEarned = 0;
	internal int TotalChallengeReward =0;
	internal int primaryCoins=0;
	internal int secondary1Coins=0;
	internal int secondary2Coins=0;
	public int QC_Total_Star=0;
	public bool isTrophyWin_Condition;
	
	
	
	//----------Quick Match-------------
	public  bool isMatchDraw=false;
	public  bool isPlayerTeamWin=false;
	public  bool isPlayerBatting=false;
	public  bool isBattingOnly=false;
	public  bool isBowlingOnly=false;
	public  bool isBattingBowling=false;
	
	
	public bool isYouWin = false;
	
	public GameObject Cheergirls, stadium,YouWin_Plane,FadeOut,LoseGround_Camera,LoseTexture_Camera,WinTexture_Camera,
	YouWin_CheerGirl_Camera,TieTexture_Camera;
	
	public bool CallWinOnce = false;
	
	[Header("****************/////****************")]
	public Vector2 NamePos;
	[Header("****************/////****************")]
	public Vector2 nameScale;
	
	public bool b_TournamentWinCountStatus  = false;
	
	public string ShowPlayerNameAndScore;
	
	public float OffSetX;
	public float OffsetY;
	public bool OncePerGameDecision = false;
	public Vector2 FBPos;
	public Vector2 FBSize;
	public bool showWinScreen = false;
	
	bool inningChange =false;
	bool MatchEnd =false;
	
	
	public int count = 0;
	public bool isCoinsAdded=false;
	public int isFlagTrue;
	public bool ispostFb = false;
	public bool isQuickChallengeWin = false;
	public Vector2 nextmatchSize;
	public Vector2 Retrypos;
	public Vector2 RetrySize;
	public bool showStamp = false;
	internal int wincoins =0;
	internal bool TournamentLoseFlag = false;
	public int otherGroupTeam_1;
	public int otherGroupTeam_2;
	
	
	
	
	//----------------------Match Score Calculation--------------
	
	public int ballsRemaining;
	/// <summary>
	/// The three static strings are shared across instances and start as null.
	/// </summary>
	public static string jSonOutput;
	public static string js;
	public static string jsonoutput;
	
	public float RunRate;
	
	int tempDifficultyCount = 0;
	int tempCameraCount = 0;
	
	public int cameraCount=0;
	
	
	[Header("Variable To Select Batting Form")]
	public int controlCount=0;
	public int soundCount=0;
	public int commentraryCount=0;
	[Header("*********************Camera*************")]
	public Vector2 CamPos;
	[Header("*********************Camera*************")]
	public Vector2 CamSize;
	public bool OncePerClick=false;
	public bool QuickChallengesOnce = false;
	
	
	public string Bat0;
	public string Bat1;
	public string Bat2;
	public int BatPowerMultiplier=0;
	public int BatNo=0;
	
	
	
	
	
	public int StarCount = 0;
	
	/// <summary>
	/// Static, so the current popup type is shared by all instances, like isPop.
	/// </summary>
	static POP_TYPE _currentPopUp ;
	public static bool isPop = false;
	
	public float x1=0;
	public float x2=0;
	public float x3=0;
	public float x4=0;
	
	private float scroll_velocity = 0;
	
	public int InGameGroundIndex = 0;
	
	public bool SaveGamedataFlag = false;
	
	private float incrementWelcomePos=0;
	GameObject starObject;
	public int TotalStar ;
	

	public bool IngameFlag=false;
	public bool isSureFlag = false;


	private float incPosy=0;
	
	
	[Header("BackKey*********************")]
	public bool BackFromQuickChalange = false;
	public int challengerewardcoins=0;

	
	internal int defaultcoins =0;
	internal int _TotalChallengeCoins = 0;
	
	
	public string lastPlayedString;
	[Header("BackKey*********************")]
	public bool BackKeySubChalange = false;
	
	public int TempW=0;
	public int TempH=0;
	
	[Header("***Trophie***")]
	public Vector2 TRoPos;
	
	[Header("***Trophie***")]
	public Vector2 TroSize;
	
	public int CurrentStarCount  =0;
	
	public float YOffset = 0;
	
	
	
	
	GameObject subChallange1Object ;
	GameObject subChallange2Object ;
	GameObject subChallange3Object ;
	GameObject subChallange4Object ;
	
	public bool showppopupflag =false;
	
	
	Player_Details playerObject;
	
	public int Runner_Selected_plate_y;
	public int RunnerIndex=0;
	public bool OverChange=false;
	public int	BowlerIndex = 0;
	
	
	int timer = 0;
	
	
	
	[Header("*********************Bowler*********************")]
	public float Offset=0;
	public int Xpos=0;
	public int Ypos=0;
	public int WidhtTEX=0;
	public int HieghtTEX;
	
	public string LoadingText;
	float secToLoad = 0 ;
	int Count = 0;
	
	
	internal bool m_DisableBowlerSelection = false;
	
	
	public bool tempMatchEnd = false;
    public bool ContinueOrNot = false;


    public List<ZaprAdFrequency> m_ZaprAdFrequencyList;

    public void Awake() {
		// Analytics start and the background image is removed before any other setup, including
		// the duplicate check.
		RGPluginsManager.InitializeRGAnalytics ();
		UnityBGImageManager.HideAndDestroyImage ();
		isAllowWeeklyTornament = false;
		
		
		// With multi-touch off, Unity reports only one touch at a time.
		Input.multiTouchEnabled = false;
		
		textStyle = new GUIStyle ();
		
		
		// A second GameManager, for example one from reloading a scene that contains it, finds
		// current already set to another object.
		if ((GameManager.current != null) && (GameManager.current != this))
		{
			// Destroy takes effect at the end of the frame and Awake does not return here, so the
			// steps after this if/else still run on the duplicate.
			Destroy(gameObject);
			
		} else
		{
			
			// Only the first instance is marked to survive scene loads and becomes current.
			DontDestroyOnLoad(gameObject);
			GameManager.current = this;
			myTransform = transform;
			// GUIManager is added only when it is missing, so the object never carries two of
			// them.
			if(myTransform.gameObject.GetComponent<GUIManager>() == null)
			{
				myTransform.gameObject.AddComponent<GUIManager>();
			}
		}	
		// NeverSleep stops the device from dimming or sleeping while the game runs.
		Screen.sleepTimeout =SleepTimeout.NeverSleep;
		

		Input.multiTouchEnabled = false;
		// Whatever ReadTimestamp returns for "unbiasedTimer" becomes the timer end. The second
		// argument depends on timerValue as set when Awake runs.
		unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer", UnbiasedTime.Instance.Now().AddSeconds(this.timerValue));
		
		// Parsed only when the value is non-empty and the network is reachable; otherwise
		// RewardedAdsEnable keeps its inspector or default value. Convert.ToInt32 throws
		// FormatException for text such as "yes", which would stop the rest of Awake.
		if(PluginsManager.GetVariableValue("RewardedAdsEnable") != string.Empty && Application.internetReachability!= NetworkReachability.NotReachable)
		{
			RewardedAdsEnable = System.Convert.ToInt32(PluginsManager.GetVariableValue("RewardedAdsEnable"));	
		}
		
		
		// Same rule as above: for example, "250" sets FreeCoins to 250, while an offline start
		// leaves the previous value.
		if(PluginsManager.GetVariableValue("FreeCoins") != string.Empty && Application.internetReachability!= NetworkReachability.NotReachable)
		{
			FreeCoins = System.Convert.ToInt32(PluginsManager.GetVariableValue("FreeCoins"));	
		}
		
		
		// Both values are logged at error level on every start, including when parsing was skipped
		// and the values are unchanged.
		Debug.LogError("################ RewardedAdsReward : " + FreeCoins);
		Debug.LogError("################ RewardedAdsEnable : " + RewardedAdsEnable);
       




        // DataManager is initialized before GPGSManager. Both run on every instance, because they
        // come after the duplicate check.
        MBSingleton<DataManager>.Instance.Initialize();
		MBSingleton<GPGSManager>.Instance.Initialize();
	}
	
	void OnEnable()
	{
		
	}
	
	
	
	
	
	/// <summary>
	/// The getter searches the scene only while _instance is null, then returns the cached object.
	/// </summary>
	public static GameManager SharedInstance
	{
		get{ if (_instance == null) 
			{
				// FindObjectOfType returns null when no active GameManager exists, so callers can
				// receive null here.
				_instance = FindObjectOfType (typeof(GameManager)) as GameManager;
			}
			return _instance; 
		}
	}
	
	
	/// <summary>
	/// Set from Time.time in Start, so it holds the seconds elapsed since the game launched when
	/// Start ran.
	/// </summary>
	public float StartTime;
	
	void Start () 
	{
		
		// These panels start hidden, whatever state they were saved in within the scene.
		CanvasTeam.SetActive (false);
		QM_TeamSelectPanel.SetActive (false);
		Tour_TeamSelectPanel.SetActive (false);
		QM_GroundSelection.SetActive (false);
		// Dividing by 255 turns 0 to 255 channel values into Unity's 0 to 1 range. For example,
		// 204/255 is 0.8.
		mySpinToWinColor = new Color(16f/255, 204f/255, 196f/255);
		
		// setGameData runs before RegisterGameStates and before the screen choice below.
		setGameData ();
		
		StartTime = Time.time;
		
		RegisterGameStates ();
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install always goes to the
		// legal agreement screen, as does an age of -1.
		if (PlayerPrefs.GetInt ("EULA") == 0 || AgeGate.AgeGateManager.Age == -1) {
			HomeScreen.instance.AgeGate.SetActive (true);
			GameStates.SetCurrent_State_TO (GAME_STATE.LEGAL_AGREEMENT);
			Main.MyUiMenuControl.SetMenuState (UIState.MState.LEGAL_AGREEMENT, false);
		} else {
            // Ad mediation is initialized only on this path, once the agreement is recorded and an
            // age is known, and it is passed that age.
            RGAdMediationManager.Initialize(AgeGate.AgeGateManager.Age);
            HomeScreen.instance.AgeGate.SetActive (false);
			// When "GameFirstStart" is 1, "TempCurrentDate" is reset to 0 before the daily bonus
			// screen opens. Any other value opens the main menu.
			if (PlayerPrefs.GetInt ("GameFirstStart") == 1) {
				PlayerPrefs.SetInt ("TempCurrentDate", 0);
				
				Debug.LogError ("### GameManager ");
				GameStates.SetCurrent_State_TO (GAME_STATE.DAILY_BONUS);
				Main.MyUiMenuControl.SetMenuState (UIState.MState.DAILY_BONUS, true);
			}
			else
				{
				GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
				Main.MyUiMenuControl.SetMenuState (UIState.MState.MAIN_MENU,true);

            }
		}
		
		
		
		
		
		// These colors are assigned here and overwrite any values set in the inspector. 33/255 is
		// about 0.13.
		NewMenuCoinColor  = new Color (255f / 255, 221f / 255, 34f / 255);
		
		newPlayerFontColor =  new Color (33f / 255, 29f / 255, 174f / 255);
		
		
		#region RGPlugins Code
		
		// Push notification registration is the last step of Start and runs on every path above.
		PluginsManager.RegisterRGPushNotification ();
		
		#endregion
		
	}
	
}
