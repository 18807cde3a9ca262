/// <summary>
/// The game's screen states. GameStates holds the current one and runs the GUI handler that
/// GameManager registered for it. NONE is 0, the value before any state is set.
/// </summary>
public enum GAME_STATE
{
	NONE = 0,
	SPLASH_SCREEN,
	LOGO_SCREEN,
	TRIBUTE_SCREEN,
	LEGAL_AGREEMENT,
	TERMS,
	LOADING,
	OPEN_WAIT_LOADER,
	CUSTOMLOGIN,
	MAINMENU_FBLOGIN,
	GAMECENTER,
	GPGS,
	MAIN_MENU,
	PLAY_MODE,
	DAILY_BONUS,
	SPIN_TO_WIN,
	MINIGAMES,
	FACEBOOK_CONTEST,
	SETTINGS,
	SOUND_ONOFF,
	HELP,
	ABOUT_US,
	ACHIEVEMENTS,
	STORE,
	SELECT_TEAM,
	SELECT_TEAM_TOUR,
	OTHER_SELECTION,
	OTHER_SELECTIONTOUR,
	TOUR_TEAMS_MATCH,
	GROUP_POINTS_TABLE,
	QUICK_CHALLANGES,
	QUICK_CHALLANGES_LOAD,
	COMPLETE_PREVIOUS_QUICK_CHALLANGES,
	SUB_CHALLANGES_ONE,
	SUB_CHALLANGES_TWO,
	SUB_CHALLANGES_THREE,
	SUB_CHALLANGES_FOUR,
	PITCH_SCREEN,
	GAME_DECISION,
	TEAM_BOWLING_SCREEN,
	START_BATSMAN_SELECT_SCREEN,
	BATSMAN_SELECT_SCREEN,
	BOWLER_SELECT_SCREEN,
	INGAME,
	PAUSE_MENU,
	PAUSE_TO_MAIN_MENU,
	SCORE_BOARD,
	INNINGS_END,
	POPUP_CONFIRMATION,
	POPUP_SUCCESS,
	INSUFFICIENT_COINS_POPUP,
	GAMEDATASAVE_POPUP,
	WEEKLY_SURE_QUIT_POPUP
}

/// <summary>
/// The phases of a match inside the INGAME state. NONE is 0, the value before a match starts.
/// </summary>
public enum INGAME_STATES
{
	NONE = 0,
	TOSS_SCREEN,
	TUTORIAL_BATTING,
	TUTORIAL_BOWLING,
	BATSMAN_ENTERING_GROUND,
	START_BATSMAN_SELECT_SCREEN,
	BOWLER_SELECT_SCREEN,
	SHOW_ENTIRE_GROUND_VIEW,
	SHOW_PITCH,
	SET_BALL_CURSOR,
	SET_BOWLING_SPEED,
	SET_SPIN_DIR,
	START_BOWLING,
	READY_TO_PLAY,
	BALL_MISSED,
	UMPIRE_DECISION,
	THIRD_UMPIRE_DECISION,
	BOWLER_RETURN_BACK,
	BATSMAN_EXIT_GROUND,
	INNING_END,
	MATCH_END
}

/// <summary>
/// Batsman and runner states. The value also indexes InGamecontroller.BatsmanAnimationClips
/// (41 clips, 0 to 40), and Runner maps it to the Animator's "RunnerState": RUN 15 gives 2,
/// RUNNER_STAND 19 gives 0, RUNNER_RUNUP 21 gives 4, CREASE_BAT 36 gives 3 and
/// BATSMAN_ENTER_GROUND_TYPE_1 40 gives 1. The two entries use clips 40 and 39.
/// </summary>
public enum BATSMAN_STATES
{
	SQUARE_CUT = 1,
	SQUARE_CUT_BOUNCE = 2,
	LATE_CUT = 3,
	LATE_CUT_BOUNCE = 4,
	LEG_GLANCE = 5,
	LEG_GLANCE_BOUNCE = 6,
	PULL = 7,
	SCOOP = 8,
	SCOOP_RETURN = 9,
	UPPER_CUT = 10,
	BYE_AREA = 11,
	STRAIGHT_DRIVE = 12,
	COVER_DRIVE = 13,
	ON_DRIVE = 14,
	RUN = 15,
	CANCEL_RUN = 16,
	RUNNER_STAND = 19,
	RUNNER_RUNUP = 21,
	CREASE_BAT = 36,
	BATSMAN_ENTER_GROUND_TYPE_2 = 39,
	BATSMAN_ENTER_GROUND_TYPE_1 = 40
}

/// <summary>
/// Bowler states, in delivery order. BowlerScript.BowlerAnimation takes the value as its case
/// number (0 idle, 1 idle to run, 3 throw, 4 body settle) and adds 5 for a spin bowler (6, 9),
/// so no other state may land on those numbers: WALKCYCLE 5 becomes 10, FIELDER returns before
/// the Animator, and BOWLER_RETURN_BACK 7 is never offset. FIELDER is where a delivery ends.
/// </summary>
public enum BOWLER_STATES
{
	IDLE = 0,
	IDLE_TO_RUN_POSE = 1,
	RUNCYCLE = 2,
	THROWBALL = 3,
	BODY_SETTLEMENT_1 = 4,
	WALKCYCLE = 5,
	FIELDER = 6,
	BOWLER_RETURN_BACK = 7
}

/// <summary>
/// Fielder states. Fielder.FielderAnimation takes the value as its case number, so each value
/// sits on the case whose animation it plays.
/// </summary>
public enum FIELDER_STATES
{
	IDLE = 0,
	MOVE_TOWARDS_BALL = 1,
	PICK_AND_THROW_TOWARD_WICKET_KEEPER = 2,
	WALK = 3,
	CATCH_MID = 4,
	CATCH_BOWLER = 5,
	APPEAL = 6,
	UNDER_ARM_THROW = 7,
	CATCH_JUMP = 8,
	DIVE_LEFT = 9,
	DIVE_RIGHT = 10,
	PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR = 11,
	WAIT_FOR_BALL_TO_COME_CLOSE = 12
}

/// <summary>
/// Wicket keeper states. WicketKeeper.SwitchAnimation takes the value as its case number; 8,
/// GET_READY, is the case that only sets ReadyKeeping.
/// </summary>
public enum WICKET_KEEPER_STATES
{
	IDLE = 0,
	CATCH_RIGHT = 1,
	CATCH_LEFT = 2,
	DIVE_RIGHT = 3,
	DIVE_LEFT = 4,
	STUMP_RIGHT = 5,
	STUMP_LEFT = 6,
	PICK_THROWBALL = 7,
	GET_READY = 8,
	APPEAL = 9,
	RUN_TOWARDS_STUMP = 10,
	CATCH_JUMP = 11
}

/// <summary>
/// Umpire gestures. The value indexes Umpire.animationClip, one clip per decision in this order.
/// </summary>
public enum UMPIRE_DECISION
{
	IDLE = 0,
	OUT = 1,
	NO_BALL = 2,
	WIDE = 3,
	BYE = 4,
	FOUR = 5,
	SIX = 6,
	NODDING = 7,
	LEG_BYE = 8,
	THIRD_UMPIRE = 9,
	POWER_PLAY = 10,
	FREE_HIT = 11
}

/// <summary>
/// On-screen effects. The first fourteen line up with IMAGE_TYPE.TEX_EFFECT_1_RUN (450) to
/// TEX_EFFECT_WIDE (463), so the texture is 450 + value. Values up to 2 (1 to 3 runs) lead on to
/// SHOW_PITCH when the effect ends; NONE and DUCK_ANIMATION come after the textured ones.
/// </summary>
public enum EFFECTS
{
	EFFECT_1_RUN = 0,
	EFFECT_2_RUNS = 1,
	EFFECT_3_RUNS = 2,
	EFFECT_4_RUNS = 3,
	EFFECT_6_RUNS = 4,
	EFFECT_50_RUNS = 5,
	EFFECT_100_RUNS = 6,
	EFFECT_FREE_HITS = 7,
	EFFECT_NO_BALL = 8,
	EFFECT_NOT_OUT = 9,
	EFFECT_OUT = 10,
	EFFECT_POWER_PLAY = 11,
	EFFECT_RUN_OUT = 12,
	EFFECT_WIDE = 13,
	NONE = 14,
	DUCK_ANIMATION = 15
}

/// <summary>
/// What the in-game camera does (CameraManager, CameraSystem2).
/// </summary>
public enum CAMERA_TYPES
{
	STEADY = 0,
	TOSS_CAMERA,
	SHOW_ENTIRE_GROUND_VIEW,
	SHOW_PITCH,
	FOLLOW_BOWLER,
	SMOOTH_FOLLOW_BALL,
	SMOOTH_LOOK_AT_BALL,
	JUST_LOOK_AT_BALL,
	SWITCH_TO_NEAREST_STADIUM_CAMERA,
	WK_STUMPING_CAMERA,
	SHOW_UMPIRE_DECISION,
	SHOW_CHEERS_GIRLS,
	DISSAPOINTMENT_Camera,
	BOWLER_RETURN_BACK,
	BATSMAN_ENTRING_GROUND_CAMERA,
	EXIT_GROUND_CAMERA
}

/// <summary>
/// Kind of camera anchor (PossitionType, CameraConfig).
/// </summary>
public enum CAM_POS
{
	FOR_SHOTS = 0
}

/// <summary>
/// What a camera looks at (TargetType, CameraConfig).
/// </summary>
public enum CAM_TARGET
{
	BALL = 0,
	PITCH = 1
}

/// <summary>
/// Effect of a shot camera (CamShotsData.camEffects). The code names no effect; the default 0
/// is the plain camera.
/// </summary>
public enum CAM_EFFECTS
{
}

/// <summary>
/// Bowler speed class used by the camera data.
/// </summary>
public enum TYPE_OF_BOWLER
{
	FAST = 0,
	SLOW = 1
}

/// <summary>
/// Shot camera slots of the FOR_SHOTS anchors.
/// </summary>
public enum SHOTS_CAMERA_POS
{
	CAM_POS_1 = 0
}

/// <summary>
/// What each delivery was, as kept in InGamecontroller.BallsTypeList.
/// </summary>
public enum BALL_TYPE
{
	GOOD_BALL = 0,
	NO_BALL = 1,
	WIDE_BALL = 2
}

/// <summary>
/// Delivery lengths. The value indexes BallIndicatorScript.BallLengthTypes (five entries, 0 to
/// 4): spin bowlers and the tutorial draw 0 to 2, pace bowlers 0 to 4, and values up to SHORT
/// get the lower release angle in BallScript.
/// </summary>
public enum BALL_LENGTH_TYPES
{
	SHORT = 1,
	YORKER = 4
}

/// <summary>
/// Bowler kinds. The value indexes BallScript.spinOffset and BounceSpeed; the names are saved as
/// text with the team data, so they must stay as spelled.
/// </summary>
public enum BOWLER_TYPE
{
	FAST_BOWLER = 0,
	MEDIUM_FAST_BOWLER = 1,
	SPIN_BOWLER = 2,
	NONE = 3
}

/// <summary>
/// Batting hand; the name is saved as text with the team data.
/// </summary>
public enum BATSMAN_TYPE
{
	RIGHT_HAND_BATSMAN = 0,
	LEFT_HAND_BATSMAN = 1
}

/// <summary>
/// Bowling arm.
/// </summary>
public enum BOWLER_HAND_TYPE
{
	RIGHT_HAND_BOWLER = 0,
	LEFT_HAND_BOWLER = 1
}

/// <summary>
/// Shot timing zone. BallScript.setShotAccuracyType casts the index of the nearest marker in
/// shotAccuracyTypes; NONE is -1, the index it starts from before any marker is found.
/// </summary>
public enum SHOT_ACCURACY
{
	NONE = -1
}

/// <summary>
/// The stumps' breaking animations.
/// </summary>
public enum STUMPS_ANIMATION
{
	FAST_BALL_1 = 0,
	SPIN_1,
	SPIN_2,
	STUMPING_LEFT_1,
	STUMPING_LEFT_2,
	STUMPING_LEFT_3,
	STUMPING_RIGHT_1,
	STUMPING_RIGHT_2,
	STUMPING_RIGHT_3
}

/// <summary>
/// In-game help hints drawn by Tutorial. NONE is 0 and draws nothing.
/// </summary>
public enum TUTORIAL
{
	NONE = 0,
	TAP_TO_CONTINUE,
	BALL_CURSOR,
	BOWLING_SPEED,
	BOWLING_DIRECTION,
	BOWLING_SIDE_CHANGE,
	FIELD_POSITION_LEFT,
	FIELD_POSITION_RIGHT,
	BATTING_LEFT_ARROW,
	BATTING_RIGHT_ARROW,
	BATTING_LOFT,
	BATTING_SWIPE_CONTROL
}

/// <summary>
/// In-game banners drawn by Banners. NONE is 0 and draws nothing.
/// </summary>
public enum BANNERS
{
	NONE = 0,
	BANNER_QUICKMATCH,
	BANNER_OPENING_BATSMEN,
	BANNER_BATSMAN_DETAILS,
	BANNER_BOWLER_DETAILS,
	BANNER_BOWLER_TO_BATSMAN_DETAILS,
	BANNER_UMPIRE_DETAILS
}

/// <summary>
/// Sounds played through MySound; the value indexes MySound's clips. The commentary for a four
/// is picked as FOUR_1 + 0..2 and for a six as SIX_1 + 0..3, so those run in steps of one.
/// </summary>
public enum SOUND_CLIP
{
	BUTTON_CLICK = 0,
	MAIN_MENU = 1,
	BALL_HIT = 2,
	GACHA_REEL = 3,
	COMMENTARY_CATCHOUT = 4,
	FOUR_1 = 5,
	FOUR_2 = 6,
	FOUR_3 = 7,
	SIX_1 = 8,
	SIX_2 = 9,
	SIX_3 = 10,
	SIX_4 = 11
}

/// <summary>
/// Store power-ups, in the order of GameManager.StoreProducts: the value indexes it, and
/// StoreInfo.index is cast to this.
/// </summary>
public enum STORE
{
	SPRING_BAT = 0,
	VAMPIRE_BATSMAN = 1,
	BAT_MAD_UMPIRE = 2,
	JUMP_TO_SEMIFINAL = 3,
	SPEED_BALL = 4,
	FIRE_BALL = 5,
	BALL_MAD_UMPIRE = 6
}

/// <summary>
/// Achievements. The value indexes GameManager.AchievementIcons, AchievementIconsDetail and
/// AchievementIds (26 entries each) and Achievement.AchievementArray2; the names follow the ids.
/// </summary>
public enum ACHIEVEMENTS
{
	SERIAL_HITTER = 0,
	BOUNDARY_BLASTER = 1,
	POWER_HITTER = 2,
	THUNDER_BLADE = 3,
	BALL_BLASTER = 4,
	GOLDEN_OVER = 5,
	QUICK_HITTER = 6,
	RAISE_THE_BAT = 7,
	RUN_MACHINE = 8,
	MASTER_BLASTER = 9,
	LITTLE_MASTER = 10,
	BLADE_MASTER = 11,
	GOD_OF_CRICKET = 12,
	THE_DESOLATOR = 13,
	BATSMEN_DILEMMA = 14,
	BATSMEN_NIGHTMARE = 15,
	THE_WRECKING_BALL = 16,
	MASTER_OF_THE_BALL = 17,
	WICKET_SLAYER = 18,
	WICKET_MASTER = 19,
	THE_GOLDEN_HAND = 20,
	RAISE_THE_BALL = 21,
	THE_BOWLONATOR = 22,
	DOT_KING = 23,
	BOWL_GOLDEN_OVER = 24,
	NUKER = 25
}

/// <summary>
/// The IMGUI message pop-ups of GameManager.PopUpManager1. NONE is 0, no pop-up.
/// </summary>
public enum POP_TYPE
{
	NONE = 0,
	NONETWORK,
	NOTACESSTOFB,
	SERVERERROR,
	WRONGSYSTEMDATE,
	ALREADY_EXIST_USER,
	PASSWORDMISMATCH,
	USERNAMENULL,
	PASSWORDNULL,
	EMAILISINVALID,
	USERNOTAUTHENTIATION,
	USERNAMEALREADYEXIST,
	GAMEEXIT,
	GAMECENTERLOGOUT
}

/// <summary>
/// Sub-challenges 2 to 5 of challenge one (the first is always open). The value is the
/// sub-challenge's child index in the challenge's panel, 1 to 4.
/// </summary>
public enum SUBCHALLENGE_ONE
{
	SUB_CHALLENGE_2 = 1,
	SUB_CHALLENGE_3,
	SUB_CHALLENGE_4,
	SUB_CHALLENGE_5
}

/// <summary>
/// Sub-challenges 2 to 5 of challenge two.
/// </summary>
public enum SUBCHALLENGE_TWO
{
	SUB_CHALLENGE_2 = 1,
	SUB_CHALLENGE_3,
	SUB_CHALLENGE_4,
	SUB_CHALLENGE_5
}

/// <summary>
/// Sub-challenges 2 to 5 of challenge three.
/// </summary>
public enum SUBCHALLENGE_THREE
{
	SUB_CHALLENGE_2 = 1,
	SUB_CHALLENGE_3,
	SUB_CHALLENGE_4,
	SUB_CHALLENGE_5
}

/// <summary>
/// Sub-challenges 2 to 5 of challenge four.
/// </summary>
public enum SUBCHALLENGE_FOUR
{
	SUB_CHALLENGE_2 = 1,
	SUB_CHALLENGE_3,
	SUB_CHALLENGE_4,
	SUB_CHALLENGE_5
}
