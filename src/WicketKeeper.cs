/*
 * Runs the wicketkeeper as a per-frame state machine. setCurrentStateTo records a state, stores
 * the matching private method in the _currentState delegate, places the keeper and camera for that
 * state, and then sets Animator integers through SwitchAnimation. Update calls the stored method
 * each frame, but only while the game is INGAME. setWicketKeeperState chooses a catch, dive, jump
 * or stumping state from where the ball's flattened heading ray lands and where the ball sits
 * relative to the keeper. The state methods read layer-0 animator progress to decide when to
 * freeze the ball, call the umpire, record a stumping and go back to idle.
 */
using UnityEngine;

public class WicketKeeper : MonoBehaviour {
	/// <summary>
	/// Enum copy of the state. setCurrentStateTo sets it together with _currentState, and its
	/// numeric value is the index passed to SwitchAnimation.
	/// </summary>
	public WICKET_KEEPER_STATES currentState;
	/// <summary>
	/// Method that Update runs every frame. Null means the keeper does nothing until
	/// setCurrentStateTo is called again; PICK_THROWBALL and the end of stumping leave it null
	/// without changing currentState.
	/// </summary>
	public WicketKeeper.CurrentState _currentState;

	public Transform IdlePosition;
	public AnimationClip[] animationClip;
	public Animation animaton;
	public Animator Wicket_Keeper_Animator;

	string clipName;
	public float animationSpeed;
	public float idleAnimationSpeed;
	public float stumpingAnimationSpeed;
	public float catchAnimationSpeed;
	public float RunAnimationSpeed;

	public Transform RightSidePosition;
	public Transform LeftSidePosition;

	public Transform RH_StumpingPosition;
	public Transform LH_StumpingPosition;

	public Transform BallPosition;

	/// <summary>
	/// Latches the dive methods so the umpire call or bowler return happens once per dive. Entering
	/// IDLE clears it.
	/// </summary>
	public bool isUmpireDecisionSet = false;
	/// <summary>
	/// Set on entering either dive and cleared on entering IDLE. Each dive method needs it before
	/// it reacts to its own dive clip.
	/// </summary>
	public bool isPlayingDive = false;

	/// <summary>
	/// idle starts a run to the stumps only while this is true, and clears it when it does, so each
	/// set of the flag gives at most one run.
	/// </summary>
	public bool runFlag=true;

	internal Animation m_wk_Animation;

	/// <summary>
	/// Set true when setWicketKeeperState's ray hits something or the ball was thrown to the
	/// keeper. It is reset only on entering IDLE.
	/// </summary>
	public bool ballIsInView = false;
	/// <summary>
	/// Ball position in the keeper's local space. setWicketKeeperState and both catch methods
	/// overwrite it; y is height and x is the sideways offset used for state choices.
	/// </summary>
	public Vector3 relativePosition;

	/// <summary>
	/// Result of the last ray cast in setWicketKeeperState. When the ray misses, hit.transform is
	/// null and the fallback based on x offset is used.
	/// </summary>
	RaycastHit hit;

	public Transform fielder;
    /// <summary>
    /// Passed to MoveTowards as units per second. At 60 fps each frame moves the keeper at most
    /// 42/60 = 0.7 units.
    /// </summary>
    private float RunSpeeed = 42;
	/// <summary>
	/// Chooses STUMP_RIGHT over STUMP_LEFT in every stumping branch. In stumping it also picks the
	/// STUMPING_LEFT_* stump animations.
	/// </summary>
	public bool stumpRightSide;
	public Transform StumpPosition;

	/// <summary>
	/// Ball position taken when a catch state starts.
	/// </summary>
	private Vector3 startPoint;
	/// <summary>
	/// Distance from the keeper to the ball at the start of a catch. The catch methods skip their
	/// sideways slide only when it is exactly zero.
	/// </summary>
	private float dist;



	public float[] TestVal;

	/// <summary>
	/// One-shot latch. Entering a stump state sets it, and stumping clears it after playing the
	/// stump animation and deciding out or not out, so that block runs once.
	/// </summary>
	public bool showStumpAnimation = false;


	/// <summary>
	/// Lazily cached lookup. If no WicketKeeper exists, the getter returns null and searches again
	/// on the next access.
	/// </summary>
	private static WicketKeeper _instance = null;
	public static WicketKeeper SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(WicketKeeper)) as WicketKeeper;
			}
			return _instance;
		}
	}

	/// <summary>
	/// Only bit 9 is set, so the ray in setWicketKeeperState hits only colliders on layer 9, within
	/// 400 units.
	/// </summary>
	int layerMask = 1<<9;
	/// <summary>
	/// Carries the stumping verdict from the first block of stumping to its second block, which
	/// reads it and then resets it.
	/// </summary>
	public bool isOut = false;

	/// <summary>
	/// Fills in missing Animation references, the own one from this object and the other from the
	/// first child, then enters IDLE. spawnKeeper runs after that, so its placement and its runFlag
	/// = false come last.
	/// </summary>
	public  void StartWicketKeeper () {
		if (m_wk_Animation == null) {
			m_wk_Animation = transform.GetComponent<Animation> ();
		}

		if(animaton == null){
			animaton = gameObject.transform.GetChild(0).GetComponent<Animation>();
		}

		setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
		spawnKeeper ();
	}



	/// <summary>
	/// The null check covers states that park the keeper, such as PICK_THROWBALL and a finished
	/// stumping.
	/// </summary>
	void Update () {

		if (_currentState != null) {
			if (GameStates.currentState == GAME_STATE.INGAME) {
				_currentState ();
			}
		}
	}

	/// <summary>
	/// Places the keeper on the marker for the batsman's handedness, with the rotation of
	/// IdlePosition. Only the rotation comes from IdlePosition, not its position.
	/// </summary>
	public void spawnKeeper(){
		if (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RIGHT_HAND_BATSMAN) {
			this.transform.position=RightSidePosition.position;
		}
		else {
			this.transform.position=LeftSidePosition.position;
		}
		this.transform.eulerAngles = IdlePosition.eulerAngles;
		// With runFlag false, idle will not start a run to the stumps until runFlag is set true
		// again.
		runFlag = false;
	}

	/// <summary>
	/// All state entry goes through here. It first runs the entry work for the new state (delegate,
	/// speed, placement, camera, flags), and only then calls SwitchAnimation. Calling it twice in
	/// one frame leaves the last state's delegate and animator integer in place.
	/// </summary>
	public void setCurrentStateTo(WICKET_KEEPER_STATES state){

		currentState = state;

		switch (currentState)
		{
		case WICKET_KEEPER_STATES.IDLE:
			_currentState = idle;
			animationSpeed = idleAnimationSpeed;
			ballIsInView = false;
			// Hides the ball marker and clears the view and dive flags, so each delivery starts
			// with the dive latches open.
			BallPosition.GetComponent<Renderer> ().enabled = false;
			// Reopens the one-time umpire call used by diveRight and diveLeft.
			isUmpireDecisionSet = false;
			isPlayingDive = false;
			break;
		case WICKET_KEEPER_STATES.CATCH_RIGHT:
			_currentState = catchRight;
			animationSpeed = 0.5f;
			// For a ball thrown in by a fielder, the keeper snaps to the stump marker and faces
			// that fielder before catching.
			if (BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
				this.transform.position = StumpPosition.position;
				this.transform.LookAt (fielder);
			}
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.STEADY);
			// startPoint and dist are taken after any snap to the stumps, so dist is measured from
			// the keeper's final spot.
			startPoint = BallScript.SharedInstance.transform.position;
			dist = Vector3.Distance (this.transform.localPosition, startPoint);
			break;
		case WICKET_KEEPER_STATES.CATCH_LEFT:
			_currentState = catchLeft;
			animationSpeed = 0.5f;
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.STEADY);
			// As for CATCH_RIGHT, startPoint and dist are taken for every catch, after a thrown
			// ball has put the keeper at the stumps.
			if (BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
				this.transform.position = StumpPosition.position;
				this.transform.LookAt (fielder);
				CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.STEADY);
			}
			startPoint = BallScript.SharedInstance.transform.position;
			dist = Vector3.Distance (this.transform.localPosition, startPoint);
			break;
		case WICKET_KEEPER_STATES.DIVE_RIGHT:
			_currentState = diveRight;
			animationSpeed = catchAnimationSpeed;
			isPlayingDive = true;
			break;
		case WICKET_KEEPER_STATES.DIVE_LEFT:
			_currentState = diveLeft;
			animationSpeed = catchAnimationSpeed;
			isPlayingDive = true;
			break;
		case WICKET_KEEPER_STATES.STUMP_RIGHT:
			_currentState = stumping;
			animationSpeed = stumpingAnimationSpeed;
			this.transform.position =RH_StumpingPosition.position;
			this.transform.rotation =RH_StumpingPosition.rotation;
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.WK_STUMPING_CAMERA);
			showStumpAnimation = true;
			break;
		case WICKET_KEEPER_STATES.STUMP_LEFT:
			_currentState = stumping;
			animationSpeed = stumpingAnimationSpeed;
			this.transform.position =LH_StumpingPosition.position;
			this.transform.rotation =LH_StumpingPosition.rotation;
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.WK_STUMPING_CAMERA);
			showStumpAnimation = true;
			break;
		case WICKET_KEEPER_STATES.PICK_THROWBALL:
			// With the delegate null, Update stops running keeper logic. The throw is triggered by
			// the timed call below instead.
			_currentState = null;
			animationSpeed = 1;
			// Invoke finds the method by its name string, so renaming pickAndThrowBall stops the
			// throw without any compile error. The delay is 0.12 seconds.
			Invoke("pickAndThrowBall",0.12f);
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.WK_STUMPING_CAMERA);
			break;
		case WICKET_KEEPER_STATES.GET_READY:
			_currentState = getReady;
			animationSpeed = idleAnimationSpeed;
			break;
		case WICKET_KEEPER_STATES.APPEAL:
			_currentState = appeal;
			animationSpeed = idleAnimationSpeed;
			this.transform.LookAt (Umpire.SharedInstance.transform);
			break;
		case WICKET_KEEPER_STATES.RUN_TOWARDS_STUMP:
			_currentState = RunTowardsStump;
			animationSpeed = RunAnimationSpeed;
			break;
		case WICKET_KEEPER_STATES.CATCH_JUMP:
			_currentState = catchJump;
			animationSpeed = idleAnimationSpeed;
			break;
		}

		// The enum value is used directly as the animator index. Reordering WICKET_KEEPER_STATES
		// changes which animator value each state gets.
		SwitchAnimation((int)currentState);
	}

	/// <summary>
	/// Turns a state index into Animator integer parameters. Index 0 also sets ResetFromStumping
	/// and clears ReadyKeeping, index 8 sets only ReadyKeeping, and any other listed index sets
	/// WicketKeeperState to its own mapped value. Unlisted indexes change nothing.
	/// </summary>
	public void SwitchAnimation(int AnimationIndex){ 

		switch (AnimationIndex) {
		case 0:
			Wicket_Keeper_Animator.SetInteger("ResetFromStumping",1);
			Wicket_Keeper_Animator.SetInteger("WicketKeeperState",0);
			Wicket_Keeper_Animator.SetInteger("ReadyKeeping",0);
			break;
		case 1:
			Wicket_Keeper_Animator.SetInteger("WicketKeeperState",4);
			break;
		case 2:
			Wicket_Keeper_Animator.SetInteger("WicketKeeperState",3);
			break;
		case 3:
			Wicket_Keeper_Animator.SetInteger("WicketKeeperState",6);
			break;
		case 4:
			Wicket_Keeper_Animator.SetInteger("WicketKeeperState",5);
			break;
		case 5:
			Wicket_Keeper_Animator.SetInteger("WicketKeeperState",10);
			break;
		case 6:
			Wicket_Keeper_Animator.SetInteger("WicketKeeperState",9);
			break;
		case 7:
			Wicket_Keeper_Animator.SetInteger("WicketKeeperState",11);
			break;
		case 8:
			Wicket_Keeper_Animator.SetInteger("ReadyKeeping",1);
			break;
		case 9:
			Wicket_Keeper_Animator.SetInteger("WicketKeeperState",2);
			break;
		case 10:
			Wicket_Keeper_Animator.SetInteger("WicketKeeperState",7);
			break;
		case 11:
			Wicket_Keeper_Animator.SetInteger("WicketKeeperState",1);
			break;
		case 12:
			Wicket_Keeper_Animator.SetInteger("WicketKeeperState",8);
			break;
		}
	}

	/// <summary>
	/// Runs every frame while idle. The first chain chooses one action: run to the stumps, hold at
	/// the stumps for a throw, or turn toward a fielded ball. A separate check then starts stumping
	/// or a catch once the ball reaches the keeper.
	/// </summary>
	private void idle () {
		// In fun mode the idle keeper does nothing at all, not even the stumping check below.
		if (GameManager.SharedInstance.isFunMode) {
			return;
		}
		// A run starts only if the ball has not hit the stumps and the batsman is out of his
		// crease or the ball is in play with the fielders or the bowler.
		if (runFlag && !BallScript.SharedInstance.ishitToStump && (!BatsmanScript.SharedInstance.insideCrease || Fielder.fieldingActivated || Fielder.MoveBowlerTowardBall)) {
			runFlag = false;
			setCurrentStateTo (WICKET_KEEPER_STATES.RUN_TOWARDS_STUMP);
		} else if (BallScript.SharedInstance!=null && BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
			this.transform.LookAt (fielder);
			this.transform.position = new Vector3 (StumpPosition.position.x, 0, StumpPosition.position.z);
		} else if (Fielder.fieldingActivated && !BallScript.SharedInstance.isBallAtWicketKeeper) {
			this.transform.LookAt (BallScript.SharedInstance.transform);
			// Zeroes the pitch from LookAt, so the keeper turns toward the ball without tilting
			// when the ball is higher or lower.
			this.transform.eulerAngles = new Vector3 (0, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
		}
		if (_currentState != null) {
			// With the ball in hand, a batsman out of his crease leads to stumping. Otherwise a
			// thrown ball still moving under physics, meaning not kinematic, leads to CATCH_RIGHT.
			if (BallScript.SharedInstance.isBallAtWicketKeeper && _currentState!=stumping) {
				if (!BatsmanScript.SharedInstance.insideCrease) {
					if (stumpRightSide) {
						setCurrentStateTo (WICKET_KEEPER_STATES.STUMP_RIGHT);
					} else {
						setCurrentStateTo (WICKET_KEEPER_STATES.STUMP_LEFT);
					}
				}
				else if (!BallScript.SharedInstance.m_ballRigidbody.isKinematic) {
					// Only a ball thrown at the keeper starts a catch from idle. A delivery
					// reaching the keeper here causes no change.
					if (BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
						Debug.LogError ("111");
						setCurrentStateTo (WICKET_KEEPER_STATES.CATCH_RIGHT);
					}
				}
			}
		}
	}
	/// <summary>
	/// Each frame moves toward the marker by up to RunSpeeed * deltaTime. MoveTowards lands exactly
	/// on the target, so the equality test ends the run.
	/// </summary>
	void RunTowardsStump(){
		// The target is the stump marker on the ground (y 0), whatever the marker's height; the
		// keeper is back to idle once he stands on it.
		transform.position = Vector3.MoveTowards (transform.position, new Vector3 (StumpPosition.position.x, 0, StumpPosition.position.z), RunSpeeed * Time.deltaTime);
		if (transform.position == new Vector3 (StumpPosition.position.x, 0, StumpPosition.position.z)) {
			setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
		}
	}

	/// <summary>
	/// Chooses the keeper's reaction to the ball. Ordinary deliveries use a horizontal ray along
	/// the ball's heading and the ball's height and side offset; a thrown ball leads to stumping or
	/// CATCH_RIGHT. Every branch requires relativePosition.y below 1.5, except CATCH_JUMP, stumping
	/// and the thrown-ball CATCH_RIGHT.
	/// </summary>
	public void setWicketKeeperState () {
		// An appeal in progress is never replaced by a catch or dive.
		if (currentState == WICKET_KEEPER_STATES.APPEAL) {
			return;
		}
		
		// Measured before any movement, so every height check in this call uses the same ball
		// position.
		relativePosition = transform.InverseTransformPoint (BallScript.SharedInstance.transform.position);
		if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
			Transform ballTransform = BallScript.SharedInstance.getBallTransform ();
			// This rewrites the ball transform's own rotation, keeping only its yaw, so the ray
			// cast next is horizontal.
			ballTransform.eulerAngles = new Vector3 (0, ballTransform.eulerAngles.y, 0);
			// The ray starts at the ball and runs up to 400 units along its flattened heading. The
			// name of the layer-9 collider it hits selects the branch below.
			Physics.Raycast (BallScript.SharedInstance.getBallTransform ().position, ballTransform.transform.forward, out hit, 400, layerMask);
			// The ray-hit branch depends only on collider names. A name not listed here changes no
			// state, though ballIsInView is still set true.
			if (hit.transform != null) {
				ballIsInView = true;
				Debug.DrawLine (transform.position, hit.point, Color.red);
				switch (hit.transform.name) {
				case "WK_OFF_SIDE":
				case "OFF_SIDE":
					// Worked case: a ball hitting OFF_SIDE at 1.2 units above the keeper gives
					// CATCH_RIGHT; at 1.6 units nothing changes.
					if (relativePosition.y < 1.5f) {
						setCurrentStateTo (WICKET_KEEPER_STATES.CATCH_RIGHT);
					}
					break;
				case "WK_FRONT_SIDE":
				case "FRONT_SIDE":
					// CATCH_JUMP can be replaced by the block below in the same call. At height
					// 1.0 on a non-wide ball, CATCH_JUMP is set and then CATCH_LEFT. At height 2.0
					// only CATCH_JUMP is set, because every later branch needs a height under 1.5.
					if(relativePosition.y >= 0.6f && !BallScript.SharedInstance.ishitToStump && !BallScript.SharedInstance.isHitToBat &&!BallScript.SharedInstance.isHitToBody){
						setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_JUMP);
					}
					// On a wide ball a front-side hit gives DIVE_RIGHT, otherwise CATCH_LEFT.
					if(BallScript.SharedInstance.isWideBall)
					{
						if (relativePosition.y < 1.5f) {
							setCurrentStateTo(WICKET_KEEPER_STATES.DIVE_RIGHT);
						}
					}
					else{
						if (relativePosition.y < 1.5f) {
							setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_LEFT);
						}
					}
					break;
				case "WK_LEG_SIDE":
				case "LEG_SIDE":
					if(BallScript.SharedInstance.isWideBall)
					{
						if (relativePosition.y < 1.5f) {
							setCurrentStateTo(WICKET_KEEPER_STATES.DIVE_LEFT);
						}
					}
					else{
						if (relativePosition.y < 1.5f) {
							setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_LEFT);
						}
					}
					break;
				case "WK_LONG_OFF_SIDE":
					if (relativePosition.y < 1.5f) {
						setCurrentStateTo (WICKET_KEEPER_STATES.DIVE_RIGHT);
					}
					break;
				case "WK_LONG_LEG_SIDE":
					if (relativePosition.y < 1.5f) {
						setCurrentStateTo (WICKET_KEEPER_STATES.DIVE_LEFT);
					}
					break;
				}
			}
            else
            {
                // With no hit, the choice uses the local x offset. Above 12 gives DIVE_LEFT. From
                // above 0 up to 12 gives CATCH_LEFT, or DIVE_LEFT if wide. From -12 up to 0 gives
                // CATCH_RIGHT, or DIVE_RIGHT if wide. At -12 or below gives DIVE_RIGHT. For
                // example, x = 5 on a non-wide ball gives CATCH_LEFT.
                if (relativePosition.x > 12)
                {
                    if (relativePosition.y < 1.5f)
                        {
                            setCurrentStateTo(WICKET_KEEPER_STATES.DIVE_LEFT);
                        }
                }
                else if (relativePosition.x > 0)
                {
                    if (BallScript.SharedInstance.isWideBall)
                    {
                        if (relativePosition.y < 1.5f)
                        {
                            setCurrentStateTo(WICKET_KEEPER_STATES.DIVE_LEFT);
                        }
                    }
                    else
                    {
                        if (relativePosition.y < 1.5f)
                        {
                            setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_LEFT);
                        }
                    }
                }
                else if (relativePosition.x <= -12)
                {
                    if (relativePosition.y < 1.5f)
                        {
                            setCurrentStateTo(WICKET_KEEPER_STATES.DIVE_RIGHT);
                        }
                    
                }
                else if (relativePosition.x <= 0)
                {
                    if (BallScript.SharedInstance.isWideBall)
                    {
                        if (relativePosition.y < 1.5f)
                        {
                            setCurrentStateTo(WICKET_KEEPER_STATES.DIVE_RIGHT);
                        }
                    }
                    else
                    {
                        if(relativePosition.y < 1.5f)
                        {
                            setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_RIGHT);
                        }
                    }
                    
                }
            }
		}
		else {
			// A thrown ball uses no ray. Stumping happens if the batsman is out of his crease,
			// otherwise CATCH_RIGHT, with no height limit.
			ballIsInView = true;
			if (!BatsmanScript.SharedInstance.insideCrease) {
				if (stumpRightSide) {
					setCurrentStateTo (WICKET_KEEPER_STATES.STUMP_RIGHT);
				} else {
					setCurrentStateTo (WICKET_KEEPER_STATES.STUMP_LEFT);
				}
			} else {
				setCurrentStateTo (WICKET_KEEPER_STATES.CATCH_RIGHT);
			}
		}
	}

	/// <summary>
	/// Per-frame catch logic keyed to the layer-0 animator. Early in the clip the keeper slides
	/// sideways toward the ball. When the animator has moved to a state other than "Catch Right",
	/// the keeper either stumps or returns to IDLE. Between 85% and 95% of "Catch Right", the ball
	/// is frozen in the keeper's hands.
	/// </summary>
	void catchRight(){
		
		if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime <= 0.996f) {
			if (dist != 0) {
				// The slide runs only for a delivery still in flight, not for a thrown ball or a
				// ball already at the keeper.
				if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && !BallScript.SharedInstance.isBallAtWicketKeeper) {
					relativePosition = transform.InverseTransformPoint (BallScript.SharedInstance.transform.position);
					// Eased, not snapped. The factor deltaTime * 3.8 is about 0.063 at 60 fps, so
					// each frame covers about 6% of the remaining gap.
					transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3 (this.transform.localPosition.x - relativePosition.x, transform.position.y, transform.position.z), Time.deltaTime * 3.8f);
				}
			}
		}
		// A state other than "Catch Right" with normalizedTime under 0.8 is treated as the catch
		// having finished.
		if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.8f) {
			if (!Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo(0).IsName("Catch Right")) {
				if (_currentState != null && BallScript.SharedInstance.isBallAtWicketKeeper && !BatsmanScript.SharedInstance.insideCrease && _currentState != stumping) {
					if (stumpRightSide) {
						setCurrentStateTo (WICKET_KEEPER_STATES.STUMP_RIGHT);
					} else {
						setCurrentStateTo (WICKET_KEEPER_STATES.STUMP_LEFT);
					}
				} 
				else {
					setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
                    // The bowler's return is started on BallScript as a coroutine with a 0.4
                    // second delay, after the keeper has already gone to IDLE.
                    BallScript.SharedInstance.StartCoroutine(BallScript.SharedInstance.setInGameState(0.4f, INGAME_STATES.BOWLER_RETURN_BACK));
				}
			}
		}
		if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).IsName ("Catch Right")) {
			if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.95f) {
				if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.85f) {
					// Making the rigidbody kinematic stops physics from moving the ball, so it
					// stays with the keeper.
					BallScript.SharedInstance.m_ballRigidbody.isKinematic = true;
				}
			}
		}

	}

	/// <summary>
	/// Mirrors catchRight, but keyed to the "Catch Left" animator state.
	/// </summary>
	void catchLeft(){
		if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime <= 0.996f) {
			if (dist != 0) {
				// Unlike catchRight, the slide also continues once the ball is at the keeper; only
				// a thrown ball stops it.
				if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
					relativePosition = transform.InverseTransformPoint (BallScript.SharedInstance.transform.position);
					transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3 (this.transform.localPosition.x - relativePosition.x, transform.position.y, transform.position.z), Time.deltaTime * 3.8f);
				}
			}
		}
		if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.8f) {
			if (!Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo(0).IsName("Catch Left")) {
				if (_currentState != null && BallScript.SharedInstance.isBallAtWicketKeeper && !BatsmanScript.SharedInstance.insideCrease && _currentState != stumping) {
					if (stumpRightSide) {
						setCurrentStateTo (WICKET_KEEPER_STATES.STUMP_RIGHT);
					} else {
						setCurrentStateTo (WICKET_KEEPER_STATES.STUMP_LEFT);
					}
				} else {
					setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
					BallScript.SharedInstance.StartCoroutine(BallScript.SharedInstance.setInGameState(0.4f, INGAME_STATES.BOWLER_RETURN_BACK));
				}
			}
		}
		if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).IsName ("Catch Left")) {
			if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.95f) {
				if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.85f) {
					BallScript.SharedInstance.m_ballRigidbody.isKinematic = true;
				}
			}
		}
	}



	/// <summary>
	/// Acts once the "Catch Jump" clip has passed its end, with normalizedTime above 1. A jump
	/// catch then leads to a no-ball call.
	/// </summary>
	void catchJump(){
		if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo(0).IsName ("Catch Jump")) {
			if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.9f) {
				if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).normalizedTime > 1) {
					// While either of these powers is active, nothing happens here and the keeper
					// stays in this state.
					if(!InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !InGamecontroller.SharedInstance.use_Power_SpeedBall) {
						setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
						Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_NO_BALL);
						// ShoulderNoBall is set only when the ball indicator has not already
						// flagged a no ball. The umpire decision is set in both cases.
						if (!BallIndicatorScript.SharedInstance.isNoBall) {
							Umpire.SharedInstance.ShoulderNoBall = true;
						}
						Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns to IDLE, which also clears the dive latches.
	/// </summary>
	void rewind(){
		setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
	}

	/// <summary>
	/// Makes the umpire call or starts the bowler's return once per dive. Precedence is: no ball,
	/// then wide, then the bowler's return. BatMadUmpire forces a wide, and BallMadUmpire blocks a
	/// wide. If the animator shows "Dive Left" instead, the call is made only between 75% and 100%
	/// of that clip. Once the call is made, leaving the matching window rewinds the keeper to IDLE.
	/// </summary>
	void diveRight(){
		if (isPlayingDive == true && Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).IsName ("Dive Right")) {
			if (isUmpireDecisionSet == false) {
				isUmpireDecisionSet = true;
				// A no ball is checked first, so a wide no ball is called as a no ball with the
				// free-hit effect.
				if (BallIndicatorScript.SharedInstance.isNoBall) {
					Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_FREE_HITS);
					Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
				} else if ((BallScript.SharedInstance.isWideBall&&!InGamecontroller.SharedInstance.use_Power_BallMadUmpire) || InGamecontroller.SharedInstance.use_Power_BatMadUmpire) {
					Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.WIDE);
				} else {
					BallScript.SharedInstance.StartCoroutine(BallScript.SharedInstance.setInGameState(0.4f, INGAME_STATES.BOWLER_RETURN_BACK));
				}
			}
		} else if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).IsName ("Dive Left")) {
			// Worked case: at normalizedTime 0.8 the call is made; at 1.0 or more it is not.
			if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.75f && Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).normalizedTime < 1) {
				if (isUmpireDecisionSet == false) {
					isUmpireDecisionSet = true;
					if (BallIndicatorScript.SharedInstance.isNoBall) {
						Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_FREE_HITS);
						Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
					} else if ((BallScript.SharedInstance.isWideBall&&!InGamecontroller.SharedInstance.use_Power_BallMadUmpire) || InGamecontroller.SharedInstance.use_Power_BatMadUmpire) {
						Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.WIDE);
					} else {
						BallScript.SharedInstance.StartCoroutine(BallScript.SharedInstance.setInGameState(0.4f, INGAME_STATES.BOWLER_RETURN_BACK));
					}
				}
			} else if (isUmpireDecisionSet == true) {
				// After the call has been made, the end of the window returns the keeper to idle.
				rewind ();
			}
		} else if(isUmpireDecisionSet == true) {
			// The animator is in neither dive state, for example after the clip has handed off, so
			// once the call is made the keeper returns to idle.
			rewind ();
		}
	}

	/// <summary>
	/// Mirrors diveRight with the states swapped. Here the other dive's window is 0.75 to 0.85.
	/// </summary>
	void diveLeft(){
		if (isPlayingDive == true && Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).IsName ("Dive Left")) {
			if (isUmpireDecisionSet == false) {
				isUmpireDecisionSet = true;
				if (BallIndicatorScript.SharedInstance.isNoBall) {
					Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_FREE_HITS);
					Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL); 
				} else if ((BallScript.SharedInstance.isWideBall&&!InGamecontroller.SharedInstance.use_Power_BallMadUmpire) || InGamecontroller.SharedInstance.use_Power_BatMadUmpire) {
					Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.WIDE);
				} else {
					BallScript.SharedInstance.StartCoroutine(BallScript.SharedInstance.setInGameState(0.4f, INGAME_STATES.BOWLER_RETURN_BACK));
				}
			}
		} else if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).IsName ("Dive Right")) {
			// The call is made only while "Dive Right" is between 75% and 85%.
			if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.75f && Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.85f) {
				if (isUmpireDecisionSet == false) {
					isUmpireDecisionSet = true;
					if (BallIndicatorScript.SharedInstance.isNoBall) {
						Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_FREE_HITS);
						Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
					} else if ((BallScript.SharedInstance.isWideBall&&!InGamecontroller.SharedInstance.use_Power_BallMadUmpire) || InGamecontroller.SharedInstance.use_Power_BatMadUmpire) {
						Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.WIDE);
					} else {
						BallScript.SharedInstance.StartCoroutine(BallScript.SharedInstance.setInGameState(0.4f, INGAME_STATES.BOWLER_RETURN_BACK));
					}
				}
			} else if (isUmpireDecisionSet == true) {
				rewind ();
			}
		} else if (isUmpireDecisionSet == true) {
			rewind ();
		}
	}


    /// <summary>
    /// Runs in two stages on layer-0 animator progress. Between 45% and 100%, it plays a stump
    /// animation and sets the out verdict, once per stumping. Between 90% and 100%, it calls the
    /// umpire, records the dismissal on an out, and then clears the delegate so nothing repeats.
    /// </summary>
    public void stumping () {
		if (showStumpAnimation) {
			if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.45f) {
				if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1) {
					// Cleared first, so this block runs only once per stump state.
					showStumpAnimation = false;
					// The integer Range excludes its upper bound, so rand is 0 to 99. That gives
					// 41% for animation 1 (0 to 40), 30% for animation 2 (41 to 70) and 29% for
					// animation 3 (71 to 99).
					int rand = Random.Range (0, 100);
					// stumpRightSide selects the STUMPING_LEFT_* set, and otherwise the
					// STUMPING_RIGHT_* set.
					if (stumpRightSide) {
						if (rand <= 40) {
							Stumps.SharedInstance.play (STUMPS_ANIMATION.STUMPING_LEFT_1);
						}
						else if(rand <= 70){
							Stumps.SharedInstance.play (STUMPS_ANIMATION.STUMPING_LEFT_2);
						}
						else
						{
							Stumps.SharedInstance.play (STUMPS_ANIMATION.STUMPING_LEFT_3);
						}
					} else {
						if (rand <= 40) {
							Stumps.SharedInstance.play (STUMPS_ANIMATION.STUMPING_RIGHT_1);
						}
						else if(rand <= 70){
							Stumps.SharedInstance.play (STUMPS_ANIMATION.STUMPING_RIGHT_2);
						}
						else
						{
							Stumps.SharedInstance.play (STUMPS_ANIMATION.STUMPING_RIGHT_3);
						}
					}
					// BallMadUmpire forces an out. Otherwise an out needs the batsman out of his
					// crease and BatMadUmpire inactive.
					if ((!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && !BatsmanScript.SharedInstance.insideCrease) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire) {
						isOut = true;
						BatsmanScript.SharedInstance.isBatsManOut = true;
						// The PlayerPrefs key depends on GroupNormal: when it is 1, a key with the
						// controller's DataPrefix is used, otherwise a fixed key.
						if(PlayerPrefs.GetInt("GroupNormal")==1)
						{
							PlayerPrefs.SetInt (InGamecontroller.SharedInstance.DataPrefix + "isBatsManOutSET", 1);
						}
						else
						{	
							PlayerPrefs.SetInt("WisBatsManOutSET",1);
						}
						Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_OUT);
                    }
                    else {
						isOut = false;
						Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_NOT_OUT);
					}
				}
			}
		}
		// In a frame where both windows are open, the verdict block above has already run, so
		// isOut is set before it is read here.
		if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9f) {
			if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1) {
				if (!Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).IsName ("Stump Left") || !Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).IsName ("Stump Right")) {
					if (!isOut) {
						Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NODDING);
					} else {
						// The run not completed was never scored (a run counts when the batsman
						// reaches the crease), so the completed runs all stand.
						if (!BatsmanScript.SharedInstance.isBatsmanAtKeeperEnd) {
							BatsmanScript.SharedInstance.StrikeChange();
						}
						// The dismissal is recorded on the batsman object and added to the wicket
						// count. The umpire's OUT signal follows 1.2 seconds later.
						BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Run Out";
						BatsmanScript.SharedInstance.isBatsManOut = true;


						if(PlayerPrefs.GetInt("GroupNormal")==1)
						{
							PlayerPrefs.SetInt (InGamecontroller.SharedInstance.DataPrefix + "isBatsManOutSET", 1);
						}
						else
						{	
							PlayerPrefs.SetInt("WisBatsManOutSET",1);
						}
						BatsmanScript.SharedInstance.BatsmanObject.isOut = true;
						InGamecontroller.SharedInstance.WicketCount++;
						Umpire.SharedInstance.setUmpireDecisionAfter (UMPIRE_DECISION.OUT, 1.2f);
					}
					// Resetting isOut and clearing the delegate makes this the last frame of
					// stumping logic. The keeper stays parked until setCurrentStateTo is called
					// again.
					isOut = false;
					_currentState = null;
				}
			}
		}
	}

	/// <summary>
	/// Called by Invoke 0.12 s after PICK_THROWBALL. It only sets BallScript's throwBallOnStump
	/// flag.
	/// </summary>
	void pickAndThrowBall(){
		BallScript.SharedInstance.throwBallOnStump = true;
	}

	/// <summary>
	/// Holds the ready pose until the ball hits bat or body, or the fielders or bowler go after it,
	/// and then drops back to IDLE.
	/// </summary>
	void getReady () {
		if (BallScript.SharedInstance.isHitToBat || BallScript.SharedInstance.isHitToBody || Fielder.fieldingActivated || Fielder.MoveBowlerTowardBall) {
			setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
		}
	}

	/// <summary>
	/// Like the catch methods, this treats an animator state other than "Appeal", under 0.8 of its
	/// clip, as the appeal being over.
	/// </summary>
	void appeal(){
		if (Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.8f) {
			if (!Wicket_Keeper_Animator.GetCurrentAnimatorStateInfo (0).IsName ("Appeal")) {
				setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
			}
		}
	}

	/// <summary>
	/// Signature of the per-state methods that _currentState holds: no arguments and no result.
	/// </summary>
	public delegate void CurrentState();
}
