using UnityEngine;

/// <summary>
/// The striker. Holds the batting pair's details, plays the shot the player swipes or taps (or
/// the computer picks) and runs between the wickets with the Runner, scoring each completed run.
/// Each state installs a per-frame handler in _currentState, which Update calls only while the
/// game is in play.
/// The ground is laid out along z: the bowler's end is at -z and the keeper behind the striker at
/// +z, so a drive goes towards -z. From the bowler's-end camera screen right is +x, which is a
/// right-hander's leg side and a left-hander's off side.
/// </summary>
public class BatsmanScript : MonoBehaviour {
	public BATSMAN_TYPE batsManType;
	public BATSMAN_STATES currentState = BATSMAN_STATES.RUNNER_STAND;
	public delegate void CurrentState();
	public CurrentState _currentState = null;

	/// <summary>
	/// The striker's and the non-striker's details, entries of the batting team set by
	/// setBatsManDetailsObject.
	/// </summary>
	public Player_Details BatsmanObject;
	public Player_Details RunnerObject;

	public Animator Player;
	public Transform PlayerBody;
	public Transform Bat;
	public Transform EnterPosition;

	/// <summary>
	/// Unit direction of the shot being played, with its lift in y. BallScript.OnBatHit pushes the
	/// ball along it.
	/// </summary>
	public Vector3 shotDirection;
	/// <summary>
	/// Where the bat is while a shot plays; BallScript puts the ball there when isUsedBatPos is set.
	/// </summary>
	public Vector3 TempPos;

	public bool isBattingPos;
	public bool isEnableSwipeHandler;
	public bool isShotButtonVisible;
	public bool isBatsManOut;
	/// <summary>
	/// Set when an odd number of runs has been completed on this ball, so the strike changes at
	/// the next delivery; a boundary clears it because its runs replace the ones run.
	/// </summary>
	public bool isStrikeChanged;
	public bool insideCrease = true;
	public bool isBatsmanAtCreaseEndLine;
	public bool isBatsmanAtKeeperEnd = true;
	/// <summary>
	/// Runs completed on this ball. Each one has already been added to the match, the partnership
	/// and the striker, so a boundary or a catch takes this many back off.
	/// </summary>
	public int RunningRuns;

	[Header("Batting Position")]
	public float BattingPosStep = 0.4f;
	public int MaxBattingPos = 2;
	public float SlideSpeed = 3f;

	[Header("Shots")]
	public float minSwipeLength = 40f;
	public float shotSpreadAngle = 10f;
	public float groundShotLift = 0.1f;
	public float loftShotLift = 0.6f;
	public float shotAnimationTime = 1f;

	[Header("Running")]
	public float runMoveSpeed = 12f;
	public float creaseLength = 3.5f;
	public float EntrySpeed = 4f;

	private const int KEEPER_END = 0;
	private const int BOWLER_END = 1;
	// The end the striker last stood at, and the end he is running to; equal while he stands.
	private int creaseEnd = KEEPER_END;
	private int runTargetEnd = KEEPER_END;

	private Vector3 stancePosition;
	private Quaternion stanceRotation;
	private Vector3 bodyLocalAngles;
	private int battingPosIndex;
	private bool isShotPlayed;
	private float shotEndTime;
	private bool isSwiping;
	private Vector2 swipeStart;

	private INGAME_STATES lastInGameState = INGAME_STATES.NONE;
	private int lastOversDone = -1;
	private bool lastInningChange;

	private static BatsmanScript _instance = null;
	public static BatsmanScript SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(BatsmanScript)) as BatsmanScript;
			}
			return _instance;
		}
	}

	void Awake() {
		_instance = this;
	}

	/// <summary>
	/// Clearing the cached instance lets the next scene's batsman be found instead of a destroyed
	/// one.
	/// </summary>
	void OnDestroy() {
		if (_instance == this) {
			_instance = null;
		}
	}

	/// <summary>
	/// The scene's placement is the right-hander's stance at the crease.
	/// </summary>
	void Start() {
		stancePosition = transform.position;
		stanceRotation = transform.rotation;
		bodyLocalAngles = PlayerBody.localEulerAngles;
		_currentState = idle;
	}

	#region DETAILS
	/// <summary>
	/// Takes the striker and the non-striker from the batting team at GameManager's BatsManIndex
	/// and RunnerIndex. Both are then in for the innings: the batsman select screens offer only
	/// available players, so neither can be picked again.
	/// </summary>
	public void setBatsManDetailsObject() {
		if (InGamecontroller.SharedInstance.isPlayerBatting) {
			BatsmanObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex];
			RunnerObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.RunnerIndex];
		} else {
			BatsmanObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BatsManIndex];
			RunnerObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.RunnerIndex];
		}
		BatsmanObject.isAvailable = false;
		RunnerObject.isAvailable = false;
		batsManType = BatsmanObject.batsManType;
	}

	/// <summary>
	/// Swaps striker and non-striker, in GameManager's indexes and in the details objects.
	/// </summary>
	public void StrikeChange() {
		int striker = GameManager.SharedInstance.BatsManIndex;
		GameManager.SharedInstance.BatsManIndex = GameManager.SharedInstance.RunnerIndex;
		GameManager.SharedInstance.RunnerIndex = striker;
		setBatsManDetailsObject();
	}
	#endregion

	#region STATES
	/// <summary>
	/// Sets the state, installs its handler, then passes the state to the Animator. RUN and
	/// CANCEL_RUN that change nothing return early and keep the state.
	/// </summary>
	public void setCurrentStateTo(BATSMAN_STATES state) {
		switch (state) {
		case BATSMAN_STATES.RUNNER_STAND:
			// He stands where he is, and after a run the run clip plays out: OnRunToggle watches
			// its end to turn him for the next run. A new ball puts him back in his stance.
			_currentState = idle;
			currentState = state;
			return;

		case BATSMAN_STATES.RUN:
			// Out, or already running to the other end: nothing to start. After a cancel this
			// sends him back towards the end he was making for.
			if (isBatsManOut || runTargetEnd != creaseEnd) {
				return;
			}
			runTargetEnd = OtherEnd(creaseEnd);
			_currentState = run;
			isBatsmanAtCreaseEndLine = false;
			FaceRunTarget();
			if (Runner.SharedInstance != null) {
				Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
			}
			break;

		case BATSMAN_STATES.CANCEL_RUN:
			// Standing, or already heading back: nothing to cancel.
			if (runTargetEnd == creaseEnd) {
				return;
			}
			runTargetEnd = creaseEnd;
			_currentState = run;
			FaceRunTarget();
			if (Runner.SharedInstance != null) {
				Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
			}
			break;

		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
			_currentState = EnterGround;
			transform.position = EnterPosition.position;
			transform.LookAt(new Vector3(BattingPosition().x, transform.position.y, BattingPosition().z));
			break;

		default:
			// Every other state is a shot.
			_currentState = playShot;
			TempPos = Bat.position;
			shotEndTime = Time.time + shotAnimationTime;
			break;
		}
		currentState = state;
		BatsmanAnimation(state);
	}

	/// <summary>
	/// The Animator's "BatsmanState" takes the state's value, which is also its clip's index in
	/// InGamecontroller.BatsmanAnimationClips.
	/// </summary>
	private void BatsmanAnimation(BATSMAN_STATES state) {
		Player.SetInteger("BatsmanState", (int)state);
	}
	#endregion

	#region UPDATE_FUNCTION
	void Update() {
		if (InGamecontroller.SharedInstance == null) {
			return;
		}
		// Watched in every game state, so a ball set up behind a select screen is still seen.
		CheckInGameState();

		if (_currentState == null) {
			return;
		}
		if (GameStates.currentState != GAME_STATE.INGAME) {
			return;
		}
		_currentState();
	}

	/// <summary>
	/// Acts once on entering a match state: a new ball when the next delivery is being set up
	/// (SHOW_PITCH, or the bowling set-up if the pitch view passed within a frame), the walk to
	/// the crease at BATSMAN_ENTERING_GROUND.
	/// </summary>
	private void CheckInGameState() {
		INGAME_STATES state = InGamecontroller.SharedInstance.currentState;
		if (state == lastInGameState) {
			return;
		}
		bool wasSettingUp = IsSettingUpDelivery(lastInGameState);
		lastInGameState = state;
		if (IsSettingUpDelivery(state) && !wasSettingUp) {
			NewDelivery();
		} else if (state == INGAME_STATES.BATSMAN_ENTERING_GROUND) {
			setCurrentStateTo(BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1);
		}
	}

	private bool IsSettingUpDelivery(INGAME_STATES state) {
		return state == INGAME_STATES.SHOW_PITCH ||
		       state == INGAME_STATES.SET_BALL_CURSOR ||
		       state == INGAME_STATES.SET_BOWLING_SPEED ||
		       state == INGAME_STATES.SET_SPIN_DIR;
	}

	/// <summary>
	/// Resets the striker for the next ball and gives the strike to the right batsman: it changes
	/// after an odd number of runs and again at the end of an over, so a single off the last ball
	/// of an over keeps the striker on strike. After a wicket the new batsman takes the strike.
	/// </summary>
	private void NewDelivery() {
		// A new innings starts with its openers as selected.
		if (lastOversDone < 0 || InGamecontroller.SharedInstance.inningChange != lastInningChange) {
			lastInningChange = InGamecontroller.SharedInstance.inningChange;
			lastOversDone = InGamecontroller.SharedInstance.NoOfOversDone;
			isStrikeChanged = false;
		}
		if (isBatsManOut) {
			isStrikeChanged = false;
		}
		if (InGamecontroller.SharedInstance.NoOfOversDone > lastOversDone) {
			isStrikeChanged = !isStrikeChanged;
		}
		lastOversDone = InGamecontroller.SharedInstance.NoOfOversDone;
		if (isStrikeChanged && BatsmanObject != null) {
			StrikeChange();
		}
		isStrikeChanged = false;

		isBatsManOut = false;
		isShotPlayed = false;
		isSwiping = false;
		isEnableSwipeHandler = false;
		isShotButtonVisible = false;
		shotDirection = Vector3.zero;
		RunningRuns = 0;
		creaseEnd = KEEPER_END;
		runTargetEnd = KEEPER_END;
		insideCrease = true;
		isBatsmanAtKeeperEnd = true;
		isBatsmanAtCreaseEndLine = false;
		battingPosIndex = 0;
		transform.position = BattingPosition();
		transform.rotation = stanceRotation;
		PlayerBody.localEulerAngles = bodyLocalAngles;
		setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
		BatsmanAnimation(BATSMAN_STATES.RUNNER_STAND);
	}
	#endregion

	#region HELPER_FUNCTION
	/// <summary>
	/// Standing at the crease: reads the player's swipe or tap once the ball is bowled, or lets the
	/// computer take a run while the ball is loose.
	/// </summary>
	public void idle() {
		if (InGamecontroller.SharedInstance.isPlayerBatting) {
			if (isEnableSwipeHandler && !isShotPlayed) {
				if (GameManager.SharedInstance.controlCount == 0) {
					SwipeHandler();
				} else {
					TapHandler();
				}
			}
		} else if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY &&
		           InGamecontroller.SharedInstance.takeRunDecision &&
		           InGamecontroller.SharedInstance.AIRunDecision &&
		           RunningRuns < 3) {
			setCurrentStateTo(BATSMAN_STATES.RUN);
		}
	}

	/// <summary>
	/// A swipe is measured from press to release, by finger or mouse.
	/// </summary>
	private void SwipeHandler() {
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began) {
				swipeStart = touch.position;
				isSwiping = true;
			} else if (touch.phase == TouchPhase.Ended && isSwiping) {
				isSwiping = false;
				OnSwipe(touch.position - swipeStart);
			}
		} else if (Input.GetMouseButtonDown(0)) {
			swipeStart = Input.mousePosition;
			isSwiping = true;
		} else if (Input.GetMouseButtonUp(0) && isSwiping) {
			isSwiping = false;
			OnSwipe((Vector2)Input.mousePosition - swipeStart);
		}
	}

	/// <summary>
	/// Splits the swipe into one of eight directions 45 degrees wide: a component counts when it
	/// is more than tan 22.5 (0.414) of the other. A swipe shorter than minSwipeLength both ways is
	/// a touch, not a shot.
	/// </summary>
	private void OnSwipe(Vector2 swipe) {
		float x = Mathf.Abs(swipe.x);
		float y = Mathf.Abs(swipe.y);
		if (x < minSwipeLength && y < minSwipeLength) {
			return;
		}
		int hor = x > y * 0.414f ? (int)Mathf.Sign(swipe.x) : 0;
		int ver = y > x * 0.414f ? (int)Mathf.Sign(swipe.y) : 0;
		if (ver < 0) {
			if (hor < 0) {
				BottomLeftButton();
			} else if (hor > 0) {
				BottomRightButton();
			} else {
				StraightShot();
			}
		} else {
			PlayDirectionShot(hor, ver);
		}
	}

	/// <summary>
	/// Tap controls: the left, middle and right thirds of the screen drive to the left, straight
	/// and to the right.
	/// </summary>
	private void TapHandler() {
		isShotButtonVisible = true;
		Vector2 tap;
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) {
			tap = Input.GetTouch(0).position;
		} else if (Input.GetMouseButtonDown(0)) {
			tap = Input.mousePosition;
		} else {
			return;
		}
		if (tap.x < Screen.width / 3f) {
			BottomLeftButton();
		} else if (tap.x > Screen.width * 2f / 3f) {
			BottomRightButton();
		} else {
			StraightShot();
		}
	}

	/// <summary>
	/// Drives towards the bottom left of the screen: a cover drive for a right-hander, an on drive
	/// for a left-hander. The shot buttons work only while the ball is live and unplayed.
	/// </summary>
	public void BottomLeftButton() {
		if (isEnableSwipeHandler || isShotButtonVisible) {
			PlayDirectionShot(-1, -1);
		}
	}

	public void BottomRightButton() {
		if (isEnableSwipeHandler || isShotButtonVisible) {
			PlayDirectionShot(1, -1);
		}
	}

	public void StraightShot() {
		if (isEnableSwipeHandler || isShotButtonVisible) {
			PlayDirectionShot(0, -1);
		}
	}

	/// <summary>
	/// The computer's shot, called as the ball comes into the accuracy zone. It leaves or misses
	/// 30, 20 or 10 balls in 100 on difficulty 0, 1 or 2. Otherwise it plays to the line: spin
	/// direction -2..2 is the ball's drift in x. A pitched-up ball is mostly driven, a short one
	/// cut or pulled square or fine, and a straight short ball pulled.
	/// </summary>
	public void setopponentState() {
		if (InGamecontroller.SharedInstance.isPlayerBatting || isShotPlayed) {
			return;
		}
		int difficulty = InGamecontroller.SharedInstance.DifficultyIndex;
		if (UnityEngine.Random.Range(0, 100) < 30 - 10 * difficulty) {
			isShotPlayed = true;
			return;
		}
		int line = BallIndicatorScript.SharedInstance.getSpinDirection();
		int hor = line > 0 ? 1 : (line < 0 ? -1 : 0);
		int ver;
		int roll = UnityEngine.Random.Range(0, 100);
		if (IsShortBall()) {
			if (hor == 0) {
				// Pulled to the leg side, +x for a right-hander.
				hor = batsManType == BATSMAN_TYPE.RIGHT_HAND_BATSMAN ? 1 : -1;
				ver = 0;
			} else {
				ver = roll < 60 ? 0 : 1;
			}
		} else if (BallIndicatorScript.SharedInstance.ballLenghtType == BALL_LENGTH_TYPES.YORKER) {
			// A yorker is dug out straight, or scooped over the keeper 1 time in 5.
			hor = 0;
			ver = roll < 80 ? -1 : 1;
		} else if (hor == 0) {
			ver = -1;
		} else {
			ver = roll < 60 ? -1 : (roll < 85 ? 0 : 1);
		}
		InGamecontroller.SharedInstance.isLaftShot = UnityEngine.Random.Range(0, 100) < 25 + 10 * difficulty;
		PlayDirectionShot(hor, ver);
	}

	/// <summary>
	/// Plays the shot towards a screen direction, hor and ver each -1, 0 or 1 (ver -1 is towards
	/// the bowler). Which shot that is depends on the side, off or leg for this batsman, and on a
	/// short ball: in front of square it is a drive, square it is a cut or a pull, behind square a
	/// late cut (upper cut when lofted off a short ball), a leg glance or, straight, a scoop.
	/// </summary>
	private void PlayDirectionShot(int hor, int ver) {
		bool offSide = hor != 0 && (hor < 0) == (batsManType == BATSMAN_TYPE.RIGHT_HAND_BATSMAN);
		bool shortBall = IsShortBall();
		bool loft = InGamecontroller.SharedInstance.isLaftShot;
		float lift = loft ? loftShotLift : groundShotLift;
		BATSMAN_STATES shot;
		if (ver < 0) {
			shot = hor == 0 ? BATSMAN_STATES.STRAIGHT_DRIVE : (offSide ? BATSMAN_STATES.COVER_DRIVE : BATSMAN_STATES.ON_DRIVE);
		} else if (ver == 0) {
			shot = offSide ? (shortBall ? BATSMAN_STATES.SQUARE_CUT_BOUNCE : BATSMAN_STATES.SQUARE_CUT) : BATSMAN_STATES.PULL;
		} else if (hor == 0) {
			shot = BATSMAN_STATES.SCOOP;
			lift = loftShotLift;
		} else if (offSide) {
			if (shortBall && loft) {
				shot = BATSMAN_STATES.UPPER_CUT;
			} else {
				shot = shortBall ? BATSMAN_STATES.LATE_CUT_BOUNCE : BATSMAN_STATES.LATE_CUT;
			}
		} else {
			shot = shortBall ? BATSMAN_STATES.LEG_GLANCE_BOUNCE : BATSMAN_STATES.LEG_GLANCE;
		}

		// The shot goes within shotSpreadAngle either side of its line.
		Vector3 direction = Quaternion.Euler(0f, UnityEngine.Random.Range(-shotSpreadAngle, shotSpreadAngle), 0f) * new Vector3(hor, 0f, ver).normalized;
		direction.y = lift;
		PlayShot(shot, direction.normalized);
	}

	/// <summary>
	/// One shot a ball: input stops until the next delivery.
	/// </summary>
	private void PlayShot(BATSMAN_STATES shot, Vector3 direction) {
		if (isShotPlayed) {
			return;
		}
		isShotPlayed = true;
		isEnableSwipeHandler = false;
		isShotButtonVisible = false;
		shotDirection = direction;
		setCurrentStateTo(shot);
	}

	/// <summary>
	/// Lengths up to SHORT, as BallScript counts them.
	/// </summary>
	private bool IsShortBall() {
		return BallIndicatorScript.SharedInstance.ballLenghtType <= BALL_LENGTH_TYPES.SHORT;
	}

	/// <summary>
	/// Follows the bat while the shot plays, shotAnimationTime seconds, then stands. currentState
	/// keeps the shot, as BallScript asks for it when the ball reaches the keeper; a scoop plays
	/// its return first.
	/// </summary>
	private void playShot() {
		TempPos = Bat.position;
		if (Time.time >= shotEndTime) {
			if (currentState == BATSMAN_STATES.SCOOP) {
				setCurrentStateTo(BATSMAN_STATES.SCOOP_RETURN);
			} else {
				_currentState = idle;
			}
		}
	}

	/// <summary>
	/// Runs to runTargetEnd. The computer turns back when the ball is no longer loose before half
	/// way, and finishes the run from beyond it.
	/// </summary>
	private void run() {
		Vector3 target = EndPosition(runTargetEnd);
		Vector3 from = EndPosition(OtherEnd(runTargetEnd));
		transform.position = Vector3.MoveTowards(transform.position, target, runMoveSpeed * Time.deltaTime);
		UpdateCreaseFlags();
		if (transform.position == target) {
			ReachCrease();
			return;
		}
		if (!InGamecontroller.SharedInstance.isPlayerBatting &&
		    !InGamecontroller.SharedInstance.AIRunDecision &&
		    runTargetEnd != creaseEnd &&
		    Mathf.Abs(transform.position.z - target.z) > Mathf.Abs(transform.position.z - from.z)) {
			setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
		}
	}

	/// <summary>
	/// Arriving at the far end completes a run: one more for this ball, the match, the partnership
	/// and the striker, and the strike goes to the other batsman. It counts only while the ball is
	/// in play: not once he is out or the umpire has called the ball dead. Arriving back where he
	/// started after a cancel scores nothing.
	/// </summary>
	private void ReachCrease() {
		if (runTargetEnd != creaseEnd) {
			creaseEnd = runTargetEnd;
			if (!isBatsManOut && InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY) {
				RunningRuns++;
				InGamecontroller.SharedInstance.CurrentMatchRuns++;
				InGamecontroller.SharedInstance.MatchPartnerShip++;
				BatsmanObject.BatsmanRuns++;
				isStrikeChanged = !isStrikeChanged;
			}
		}
		isBatsmanAtCreaseEndLine = true;
		insideCrease = true;
		isBatsmanAtKeeperEnd = creaseEnd == KEEPER_END;
		if (Runner.SharedInstance != null) {
			Runner.SharedInstance.transform.position = RunnerEndPosition(OtherEnd(creaseEnd));
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
		}
		setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
	}

	/// <summary>
	/// In the crease while within creaseLength of either end along the pitch; at the keeper's end
	/// while nearer it than the bowler's.
	/// </summary>
	private void UpdateCreaseFlags() {
		float toKeeper = Mathf.Abs(transform.position.z - EndPosition(KEEPER_END).z);
		float toBowler = Mathf.Abs(transform.position.z - EndPosition(BOWLER_END).z);
		insideCrease = toKeeper <= creaseLength || toBowler <= creaseLength;
		isBatsmanAtKeeperEnd = toKeeper <= toBowler;
	}

	/// <summary>
	/// Walks from EnterPosition to the stance, then stands.
	/// </summary>
	private void EnterGround() {
		Vector3 target = BattingPosition();
		transform.position = Vector3.MoveTowards(transform.position, target, EntrySpeed * Time.deltaTime);
		if (transform.position == target) {
			transform.rotation = stanceRotation;
			setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
			BatsmanAnimation(BATSMAN_STATES.RUNNER_STAND);
		}
	}

	/// <summary>
	/// Moves the guard one step across the crease, up to MaxBattingPos steps either way.
	/// SlidePlayerHere then slides him there.
	/// </summary>
	public void BattingPosLeftBtnClick() {
		battingPosIndex = Mathf.Max(battingPosIndex - 1, -MaxBattingPos);
	}

	public void BattingPosRightBtnClick() {
		battingPosIndex = Mathf.Min(battingPosIndex + 1, MaxBattingPos);
	}

	/// <summary>
	/// Called every frame while the batting controls show, before the ball is released.
	/// </summary>
	public void SlidePlayerHere() {
		transform.position = Vector3.MoveTowards(transform.position, BattingPosition(), SlideSpeed * Time.deltaTime);
	}

	/// <summary>
	/// The stance with the guard offset; a left-hander stands at the mirror of the right-hander's x.
	/// </summary>
	private Vector3 BattingPosition() {
		float x = batsManType == BATSMAN_TYPE.LEFT_HAND_BATSMAN ? -stancePosition.x : stancePosition.x;
		return new Vector3(x + battingPosIndex * BattingPosStep, stancePosition.y, stancePosition.z);
	}

	private int OtherEnd(int end) {
		return end == KEEPER_END ? BOWLER_END : KEEPER_END;
	}

	/// <summary>
	/// The striker runs in the lane the Runner does not use: RunPositons 0 and 2 when the bowler
	/// comes from the left (the Runner uses 1 and 3), 1 and 3 otherwise (the Runner uses 0 and 2).
	/// 0 and 1 are at the keeper's end.
	/// </summary>
	private Vector3 EndPosition(int end) {
		int index = (end == KEEPER_END ? 0 : 2) + (InGamecontroller.SharedInstance.isLeftSideBowler ? 0 : 1);
		Vector3 position = InGamecontroller.SharedInstance.RunPositons[index].position;
		return new Vector3(position.x, transform.position.y, position.z);
	}

	private Vector3 RunnerEndPosition(int end) {
		int index = (end == KEEPER_END ? 0 : 2) + (InGamecontroller.SharedInstance.isLeftSideBowler ? 1 : 0);
		return InGamecontroller.SharedInstance.RunPositons[index].position;
	}

	private void FaceRunTarget() {
		Vector3 target = EndPosition(runTargetEnd);
		transform.LookAt(new Vector3(target.x, transform.position.y, target.z));
	}
	#endregion
}
