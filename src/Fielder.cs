/*
 * Runs one fielder through a state machine that fields the ball in play. setCurrentStateTo picks
 * the per-tick handler, does that state's one-time setup and sets the animator, and FixedUpdate
 * calls the handler while the game state is INGAME. From IDLE the fielder chases the ball, either
 * straight at it or toward a point projected ahead of it, and then waits. It then either catches
 * and appeals, which ends in an umpire decision, or picks the ball up and throws it to the wicket
 * keeper on a timer. OnTriggerEnter can cut this short by choosing a catch, dive or throw the
 * moment the ball is touched. The static flags MoveBowlerTowardBall and fieldingActivated are
 * shared by every Fielder, and StartFielder resets position, flags and the IDLE state.
 */
using UnityEngine;
using System;
public class Fielder : MonoBehaviour
{
    /// <summary>
    /// Kept in step with _currentState by setCurrentStateTo; FixedUpdate also reads it to reset
    /// animator parameters while IDLE.
    /// </summary>
    public FIELDER_STATES currentState;
    public delegate void CurrentState();
	/// <summary>
	/// Per-tick handler for the current state, replaced on every setCurrentStateTo call;
	/// FixedUpdate skips it while it is null.
	/// </summary>
	public CurrentState _currentState;
	public string clipName;
    /// <summary>
    /// Spot the fielder returns to on spawn; StartFielder overwrites it with the Bowler's position
    /// when a Bowler is set.
    /// </summary>
    public Vector3 IdlePosition = Vector3.zero;
    private float speed = 0.2f;
    public float trajectoryHeight = 10.0f;
    Vector3 startPos = Vector3.zero;
    /// <summary>
    /// Speed threshold for the ball's rigidbody: above it moveTowardsBall runs to a projected
    /// intercept point, at or below it the fielder runs straight at the ball, and
    /// waitForBallToComeclose may resume chasing.
    /// </summary>
    public float ballMagnitude = 20f;
    public Animation animaton;
    public Animator Fielder_Animator;
    public float animationSpeed;
    public float idleAnimationSpeed;
    public float moveAnimationspeed;
    public float throwAnimationSpeed;
    public float walkAnimationSpeed;
    public float walkMovespeed;

    public bool ballIsInView;
    /// <summary>
    /// When set, this fielder is tied to a bowler: StartFielder copies the bowler's position,
    /// spawnFielder shows the bowler and hides this object, and the chase and contact code take
    /// their bowler branches.
    /// </summary>
    public Transform Bowler;
    public CharacterController _characterController;
    public bool TestFielder = false;
    /// <summary>
    /// Latched true by idle once the ball passes the 22 degree test; cleared on spawn, on entering
    /// a catch or throw, and on boundary contact.
    /// </summary>
    public bool activate;
    /// <summary>
    /// Reference point for the ball's direction of travel, which the chase code takes as Swipe to
    /// ball on the ground plane.
    /// </summary>
    public Transform Swipe;
    /// <summary>
    /// Intercept marker that moveTowardsBall and waitForBallToComeclose place on the ground ahead
    /// of the ball.
    /// </summary>
    public Transform NearPointToBall;
    /// <summary>
    /// Guards the one-time ball snap in catchedBowler; cleared when that catch hands over to
    /// APPEAL.
    /// </summary>
    public bool once = false;
    public Transform Ball;
    public float RunSpeeed;

    public bool ballIsFront;
    public bool NearHighAccuracy;
    float lerpPos;
    bool waitforball;
    public bool isRunningBack;
    public bool isLookAtNearPoint;
    /// <summary>
    /// Scales the distance thresholds in waitForBallToComeclose; with 0.5 the 30 unit pick-up range
    /// becomes 15 and the 10.5 catch range becomes 5.25.
    /// </summary>
    public float RatioDegrade;
    /// <summary>
    /// Ball model in the fielder's hand: its renderer is shown while the real ball is hidden, and
    /// its position is where the real ball is placed at release.
    /// </summary>
    public Transform DummyballPosition;

    /// <summary>
    /// Compared in seconds against TimerAtWhichBallHasBeenPicked. With Val set to 0.3, 0.6, 0.55,
    /// 0.3, the slide ends at 0.3, the dummy shows from 0.3 to 0.55, it is hidden from 0.55 to 0.6,
    /// and the throw leaves at 0.6.
    /// </summary>
    [Header("ForOverArm")]
    public float[] Val;

    /// <summary>
    /// Seconds spent in the current throw state, summed from Time.deltaTime by the three throw
    /// handlers. It is set back to 0 only while IDLE, so a throw counts from zero only if the
    /// fielder passed through IDLE first.
    /// </summary>
    [Header("***---TimerAtWhichBallHasBeenPicked---***")]
    public float TimerAtWhichBallHasBeenPicked;
    /// <summary>
    /// Multiplier on the near and underarm throw timings; at 0 every window collapses and the
    /// release happens on the first tick.
    /// </summary>
    public float DelayBy;
    /// <summary>
    /// Set by PickAndThrowBallTowardsWicketKeeperNear after it first stops and hides the ball, so
    /// that step does not repeat while the flag stays true.
    /// </summary>
    public bool OncePerThrow;
    Vector3 startPoint;
    float dist;
    int runIndex;
    /// <summary>
    /// Ball position in this fielder's local space, rewritten by idle, the chase, wait and throw
    /// handlers and the trigger. Because the fielder is kept upright, y is height above it and x is
    /// sideways offset.
    /// </summary>
    public Vector3 relativePosition;
    /// <summary>
    /// True once the fielder has the ball: it stops the chase, ends the pick-up slide in the throw
    /// states, and is set on entering a catch.
    /// </summary>
    public bool ballPick;
    public bool followBall;

    /// <summary>
    /// Static, so one value serves every Fielder. idle checks it to send a fielder with a Bowler
    /// after the ball, and spawn, catches and throws clear it.
    /// </summary>
    public static bool MoveBowlerTowardBall;
    /// <summary>
    /// Static like MoveBowlerTowardBall. moveTowardsBall needs it true for a fielder without a
    /// Bowler and false for one with a Bowler. Any spawnFielder call clears it for all fielders.
    /// </summary>
    public static bool fieldingActivated=false;
    /// <summary>
    /// Resets this fielder for a new delivery: fixes its position, respawns it, marks the ball as
    /// not held and enters IDLE. The Bowler's position wins over any stored IdlePosition.
    /// </summary>
    public void StartFielder()
	{
		if(Bowler != null)
		{
			IdlePosition = Bowler.transform.position;
		}

        // Exactly zero counts as unset, so a fielder whose IdlePosition is the world origin keeps
        // its scene position instead.
        if (IdlePosition == Vector3.zero)
        {
            IdlePosition = transform.position;
        }
        else
        {
            transform.position = IdlePosition;
        }
        spawnFielder();
        if (BallScript.SharedInstance != null)
        {
            BallScript.SharedInstance.isBallInFielderHand = false;
        }
        setCurrentStateTo(FIELDER_STATES.IDLE);
        ballPick = false;
        activate = false;
        ballIsFront = false;

        if (_characterController == null) { _characterController = transform.GetComponent<CharacterController>(); }
        if (_characterController != null) { _characterController.enabled = true; }
    }


	/// <summary>
	/// The state handler runs only in the INGAME game state, while the IDLE reset below runs in
	/// every game state. The reset is checked after the handler, so a handler that leaves IDLE on
	/// this tick skips it.
	/// </summary>
	void FixedUpdate ()
	{
        if (_currentState != null && GameStates.currentState == GAME_STATE.INGAME)
        {			
			_currentState ();
		}

		// Returning to IDLE is the only place FetchBall and Throw go back to 0, and this repeats
		// every physics tick while idle.
		if(currentState == FIELDER_STATES.IDLE)
        {
            Fielder_Animator.SetInteger("ResetFielder", 1);
            TimerAtWhichBallHasBeenPicked = 0;
            Fielder_Animator.SetInteger("FetchBall", 0);
            Fielder_Animator.SetInteger("Throw", 0);


        }
	}
	/// <summary>
	/// Every state change goes through here: it swaps the per-tick delegate, does the state's
	/// one-time setup such as facing a target or flagging the ball, and then drives the animator.
	/// When called from inside a handler, the rest of that handler still runs and the new handler
	/// starts on the next tick.
	/// </summary>
	public void setCurrentStateTo(FIELDER_STATES state)
	{
		currentState  = state;
		switch(currentState)
		{
		case FIELDER_STATES.IDLE:
			_currentState = new CurrentState(idle);
			// Stops the repeating call started by APPEAL.
			CancelInvoke("EffectDelayWait");
			animationSpeed = idleAnimationSpeed;
                DummyballPosition.GetComponent<Renderer>().enabled = false;
                followBall = false;
			break;
		case FIELDER_STATES.MOVE_TOWARDS_BALL:
                // Yaw-only turn toward the ball. LookAt pitches the body when the ball is above or
                // below the fielder, so the x angle is zeroed to keep it upright; the same pattern
                // recurs below.
                transform.LookAt(Ball);
                transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, transform.eulerAngles.z);
                _currentState = new CurrentState(moveTowardsBall);
			animationSpeed = 1.8f;
			ballIsInView =true;
                isRunningBack = false;
                isLookAtNearPoint = false;
                // Clears the waiting flag that WAIT_FOR_BALL_TO_COME_CLOSE sets.
                BallScript.SharedInstance.isFielderWaitingForBall = false;
            break;
		case FIELDER_STATES.WALK:
            _currentState = new CurrentState(walk);
                animationSpeed = walkAnimationSpeed ;
                break;
		// The catch is taken here: the ball is marked as held and AI running stops. The catch
		// sound and commentary play unless a no-ball, a free hit or the BatMad umpire power
		// applies, while the BallMad umpire power plays them regardless.
		case FIELDER_STATES.CATCH_MID:
			_currentState = new CurrentState(catchedMid);
			animationSpeed = 0.5f;
                if(currentState != FIELDER_STATES.CATCH_JUMP)
                {
                    DummyballPosition.GetComponent<Renderer>().enabled = true;
                }
			transform.LookAt(BatsmanScript.SharedInstance.transform);
			activate = false;
            InGamecontroller.SharedInstance.AIRunDecision = false;
			BallScript.SharedInstance.isBallInFielderHand = true;
            // Setting ballPick here makes catchedMid take its hold-the-ball branch from the first
            // tick.
            ballPick = true;
            if (( InGamecontroller.SharedInstance.use_Power_BatMadUmpire == false && BallIndicatorScript.SharedInstance.isNoBall == false && InGamecontroller.SharedInstance.isFreeHit == false) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire==true)
            {
                Instantiate(Resources.Load("caughtsound") as GameObject);
                MySound.playSound(SOUND_CLIP.COMMENTARY_CATCHOUT, transform);
            }
            startPoint = BallScript.SharedInstance.transform.position;
            dist = Vector3.Distance(DummyballPosition.position, startPoint);
            break;
		// Same setup as CATCH_MID, except no catch sound object is spawned and the commentary also
		// needs commentraryCount to equal 1.
		case FIELDER_STATES.CATCH_BOWLER:
			_currentState = new CurrentState(catchedBowler);
			animationSpeed = 0.5f;
                if (currentState != FIELDER_STATES.CATCH_JUMP)
                {
                    DummyballPosition.GetComponent<Renderer>().enabled = true;
                }
                transform.LookAt(BatsmanScript.SharedInstance.transform);
			activate = false;
                InGamecontroller.SharedInstance.AIRunDecision = false;
			BallScript.SharedInstance.isBallInFielderHand = true;
			ballPick = true;
                if ((GameManager.SharedInstance.commentraryCount == 1 && InGamecontroller.SharedInstance.use_Power_BatMadUmpire == false && BallIndicatorScript.SharedInstance.isNoBall == false && InGamecontroller.SharedInstance.isFreeHit == false) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire == true)
                {
                    MySound.playSound(SOUND_CLIP.COMMENTARY_CATCHOUT, transform);
                }
                startPoint = BallScript.SharedInstance.transform.position;
                dist = Vector3.Distance(DummyballPosition.position, startPoint);
                break;
		case FIELDER_STATES.APPEAL:
            _currentState = new CurrentState(appeal);
            animationSpeed = 1f;
            transform.LookAt(Umpire.SharedInstance.transform);
            // This repeats every 0.1 seconds with an empty body until the fielder is set back to
            // idle.
            InvokeRepeating("EffectDelayWait", 0, 0.1f);
                break;

        // The three throw states differ only in animation speed and handler. Each registers this
        // fielder with the wicket keeper, marks the ball as held, faces the keeper and stops a
        // bowler-linked chase.
        case FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER:
            animationSpeed = 1;
            _currentState = new CurrentState(PickAndThrowBallTowardsWicketKeeper);
            WicketKeeper.SharedInstance.fielder = transform;
            activate = false;
            // startPoint is taken from the ball's shadow on the ground, not from the ball itself.
            startPoint = BallScript.SharedInstance.ballShadow.position;
            dist = Vector3.Distance(DummyballPosition.position, startPoint);
            BallScript.SharedInstance.isBallInFielderHand = true;
            MoveBowlerTowardBall = false;
            transform.LookAt(WicketKeeper.SharedInstance.transform);
            break;

        case FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR:
            animationSpeed = 1;
            _currentState = new CurrentState(PickAndThrowBallTowardsWicketKeeperNear);
            WicketKeeper.SharedInstance.fielder = transform;
            activate = false;
            startPoint = BallScript.SharedInstance.ballShadow.position;
            dist = Vector3.Distance(DummyballPosition.position, startPoint);
            BallScript.SharedInstance.isBallInFielderHand = true;
            MoveBowlerTowardBall = false;
            transform.LookAt(WicketKeeper.SharedInstance.transform);
            break;

        case FIELDER_STATES.UNDER_ARM_THROW:
            animationSpeed = 1.2f;
            _currentState = new CurrentState(underArmThrow);
            WicketKeeper.SharedInstance.fielder = transform;
            activate = false;
            startPoint = BallScript.SharedInstance.ballShadow.position;
            dist = Vector3.Distance(DummyballPosition.position, startPoint);
            BallScript.SharedInstance.isBallInFielderHand = true;
            MoveBowlerTowardBall = false;
            transform.LookAt(WicketKeeper.SharedInstance.transform);
            break;
         // Both dive directions share the Dive handler, which does nothing per tick, so the
         // fielder stays in a dive until another call changes the state.
         case FIELDER_STATES.DIVE_LEFT:
            case FIELDER_STATES.DIVE_RIGHT:
                _currentState = new CurrentState(Dive);
                animationSpeed = 1;
                break;
            // Flags the ball as awaited; entering MOVE_TOWARDS_BALL clears the flag again.
            case FIELDER_STATES.WAIT_FOR_BALL_TO_COME_CLOSE:
                _currentState = new CurrentState(waitForBallToComeclose);
                BallScript.SharedInstance.isFielderWaitingForBall = true;
                break;
        }
        // On the toss screen the state still changes, but the animator is left untouched.
        if (InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN)
        {
            FielderAnimation((int)currentState);
            if (TestFielder) { Debug.LogError("Fielder State : " + clipName+"/"+ currentState); }

        }

    }
    /// <summary>
    /// Maps the state's integer value to animator parameters. The case labels are the underlying
    /// values of FIELDER_STATES, so reordering that enum changes which parameters each state sets.
    /// Each case sets one parameter and leaves the others as they were until IDLE clears them.
    /// </summary>
    void FielderAnimation(int state)
    {
        switch (state)
        {
            case 0: //Idle
                Fielder_Animator.SetInteger("ResetFielder", 1);
                TimerAtWhichBallHasBeenPicked = 0;
                break;
            case 1: //Existing Move Animation
                Fielder_Animator.SetInteger("FetchBall", 1);
                break;
            case 2: //Throw Ball WIKECEEP //OVER HAND
                Fielder_Animator.SetInteger("Throw", 2);
                break;
            case 3: //Pick to Throw To Wicketkeeper
                Fielder_Animator.SetInteger("FetchBall", 1);
                break;
            case 4: // catch fwd run
                Fielder_Animator.SetInteger("FielderCatch", 3);
                break;
            case 5: //catch
                Fielder_Animator.SetInteger("FielderCatch", 3);
                break;
            case 6://APPEAL
                Fielder_Animator.SetInteger("FielderAppeal", 1);
                break;

            case 7: //Throw Ball WIKECEEP //UNDER HAND
                Fielder_Animator.SetInteger("Throw", 1);
                break;

            case 8: //CATCH UPWARD RUN
                Fielder_Animator.SetInteger("FielderCatch", 5);
                break;

            case 9: //Dive Left
                Fielder_Animator.SetInteger("FielderCatch", 3);
                break;

            case 10: //Dive Right
                Fielder_Animator.SetInteger("FielderCatch", 3);
                break;

            case 11: //Throw Ball from Pickup WIKECEEP
                Fielder_Animator.SetInteger("Throw", 1);
                break;
            case 12: //RESET
                Fielder_Animator.SetInteger("ResetFielder", 1);
                break;

        }
    }
    /// <summary>
    /// Puts the fielder back at IdlePosition and clears the chase and catch flags, including the
    /// two static ones shared by every Fielder. With a Bowler set, it shows the bowler and
    /// deactivates this GameObject, so this fielder's FixedUpdate stops until the object is active
    /// again.
    /// </summary>
    void spawnFielder()
    {
        transform.position = IdlePosition;
        ballPick = false;
        ballIsInView = false;
        activate = false;
        fieldingActivated = false;
        followBall = false;
        // Unparented so the world positions written by the chase code are not carried along by the
        // fielder's own transform.
        NearPointToBall.parent = null;
        NearPointToBall.position = transform.position;
        MoveBowlerTowardBall = false;
        NearHighAccuracy = false;

        if (Bowler != null) { Bowler.gameObject.SetActive(true); transform.gameObject.SetActive(false); }
        DummyballPosition.GetComponent<Renderer>().enabled = false;
        transform.LookAt(BatsmanScript.SharedInstance.transform);
        transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, transform.eulerAngles.z);
    }
    /// <summary>
    /// Runs each tick while idle. Before fielding starts the fielder faces the batsman; outside fun
    /// mode it then faces the ball and decides whether to chase. In fun mode this handler never
    /// leaves IDLE, so only the contact handlers change state.
    /// </summary>
    void idle()
    {
        if (GameManager.SharedInstance.isFunMode)
        {
            if (!fieldingActivated)
            {
                transform.LookAt(BatsmanScript.SharedInstance.transform);
                transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, transform.eulerAngles.z);
            }
        }
        else
        {
            if (!fieldingActivated)
            {
                transform.LookAt(BatsmanScript.SharedInstance.transform);
                transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, transform.eulerAngles.z);
            }
            else
            {
                transform.LookAt(Ball);
                transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, transform.eulerAngles.z);
            }
            // Measured after the turn above, so y is the ball's height above the fielder and x its
            // sideways offset.
            relativePosition = transform.InverseTransformPoint(Ball.transform.position);

            // Only a fielder without a Bowler chases from here, and only while the ball is at most
            // 30 units above it in local space.
            if (fieldingActivated==true && ballPick==false && Bowler ==null && relativePosition.y <= 30)
            {
                // targ points from the ball to Swipe on the ground, and the fielder now faces the
                // ball. An angle under 22 degrees means fielder, ball and Swipe lie nearly on one
                // line with the ball in the middle. Example: Swipe at the origin, ball at
                // (0,0,20), fielder at (0,0,40) gives an angle of 0, so the chase starts.
                Vector3 targ = new Vector3(Swipe.position.x, 0, Swipe.position.z) - new Vector3(Ball.position.x, 0, Ball.position.z);

                if ((BallScript.SharedInstance.isBallInFielderHand == false) && (BallScript.SharedInstance.isBallThrownAtWeeketKeeper == false))
                {
                    // activate stays true after this, so if the fielder drops back to IDLE it
                    // re-enters the chase without the angle test.
                    if ((Vector3.Angle(targ, transform.forward) < 22F) || activate==true)
                    {
                        activate = true;
                        setFielderDifficultyModeAccuracy();
                        Debug.DrawLine(transform.position, BallScript.SharedInstance.transform.position, Color.red);
                        setCurrentStateTo(FIELDER_STATES.MOVE_TOWARDS_BALL);
                    }
                }
            }
            else if (MoveBowlerTowardBall == true && Bowler != null)
            {
                followBall = true;
                Debug.DrawLine(transform.position, BallScript.SharedInstance.transform.position, Color.yellow);
                setCurrentStateTo(FIELDER_STATES.MOVE_TOWARDS_BALL);
            }
        }
    }
    /// <summary>
    /// Always ends with NearHighAccuracy true and followBall false.
    /// </summary>
    void setFielderDifficultyModeAccuracy()
    {
        NearHighAccuracy = true;
        followBall = !NearHighAccuracy;
    }

    /// <summary>
    /// Holds the caught ball and waits for the catch clip before moving to APPEAL.
    /// </summary>
    void catchedMid()
    {
        MoveBowlerTowardBall = false;
        if (!ballPick)
        {
            float p1 = Vector3.Distance(BallScript.SharedInstance.ballShadow.position, startPoint);
            float p2 = p1 / dist;
            float z = p2 * 0.68f;
        }
        else
        {
            // Runs every tick, because entering CATCH_MID sets ballPick. It keeps the real ball
            // hidden, stopped and kinematic so physics cannot move it while the hand model is
            // shown.
            ballPick = true;
            BallScript.SharedInstance.setRendererOff();
            BallScript.SharedInstance.setBallVelocitToZero();
            BallScript.SharedInstance.transform.GetComponent<Rigidbody>().isKinematic = true;
        }

        // The jump to APPEAL happens once the catch clip has played past 85 percent.
        if (Fielder_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
        {
            // normalizedTime counts completed loops in its integer part, so the upper bound of 1
            // stops a clip that has already run past its end from triggering.
            if (Fielder_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.85f)
            {
                setCurrentStateTo(FIELDER_STATES.APPEAL);
            }
        }
    }

    /// <summary>
    /// Works like catchedMid, except the real ball is also moved to the hand exactly once, guarded
    /// by the once flag.
    /// </summary>
    void catchedBowler()
    {
        MoveBowlerTowardBall = false;
        if (!ballPick)
        {
            float p1 = Vector3.Distance(BallScript.SharedInstance.ballShadow.position, startPoint);
            float p2 = p1 / dist;
            float z = p2 * 0.498f;
        }
        else
        {
            if (!once)
            {
                ballPick = true;
                BallScript.SharedInstance.setRendererOff();
                BallScript.SharedInstance.setBallVelocitToZero();
                BallScript.SharedInstance.transform.GetComponent<Rigidbody>().isKinematic = true;
                // Keeps the hidden ball at the hand position rather than where it was caught.
                Ball.position = DummyballPosition.position;
                once = true;
            }
        }

        if (Fielder_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
        {
            if (Fielder_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.85f)
            {
                setCurrentStateTo(FIELDER_STATES.APPEAL);
                // Cleared after the switch so the next catch snaps the ball again.
                once = false;
            }
        }
    }

	/// <summary>
	/// Waits for the clip named Fielder@appeal_1 to pass 85 percent, then returns to IDLE and
	/// settles the appeal. Because the state is then IDLE, this handler does not run again for the
	/// same appeal. While the animator is in any other state, nothing happens on that tick.
	/// </summary>
	void appeal()
    {
        if (Fielder_Animator.GetCurrentAnimatorStateInfo(0).IsName("Fielder@appeal_1"))
        {
            if (Fielder_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
            {
                if (Fielder_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.85f)
                {
                    setCurrentStateTo(FIELDER_STATES.IDLE);
                    // && binds tighter than ||, so this reads as ((not hit to bat or free hit) and
                    // no BallMad power) or BatMad power. Example: with no powers, a ball that hit
                    // the bat and no free hit fails here and leads to OUT, while a ball not hit to
                    // the bat gives NODDING.
                    if (((BallScript.SharedInstance.isHitToBat == false) ||
                        InGamecontroller.SharedInstance.isFreeHit==true) &&
                        InGamecontroller.SharedInstance.use_Power_BallMadUmpire == false ||
                        InGamecontroller.SharedInstance.use_Power_BatMadUmpire == true)
                    {
                        Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NODDING);
                    }
                    else if (((InGamecontroller.SharedInstance.use_Power_BatMadUmpire == false && BallIndicatorScript.SharedInstance.isNoBall == false)
                        || InGamecontroller.SharedInstance.use_Power_BallMadUmpire == true) )
                    {
                        // Reached when there is no BatMad power and no no-ball, or when the
                        // BallMad power is active. The wicket is recorded and RunningRuns is
                        // removed from both the match and the batsman totals.
                        BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Caught Out";
                        BatsmanScript.SharedInstance.BatsmanObject.isOut = true;
                        InGamecontroller.SharedInstance.WicketCount++;
                        BowlerScript.SharedInstance.BowlerObject.Wickets++;
                        InGamecontroller.SharedInstance.CurrentMatchRuns -= BatsmanScript.SharedInstance.RunningRuns;
                        BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns -= BatsmanScript.SharedInstance.RunningRuns;
                        BatsmanScript.SharedInstance.isBatsManOut = true;

                        // The out flag goes to a key with DataPrefix in front when GroupNormal is
                        // 1, and to a fixed key otherwise.
                        if (PlayerPrefs.GetInt("GroupNormal") == 1)
                        {
                            PlayerPrefs.SetInt(InGamecontroller.SharedInstance.DataPrefix + "isBatsManOutSET", 1);
                        }
                        else
                            PlayerPrefs.SetInt("WisBatsManOutSET", 1);
                        Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.OUT);
                    }
                    else
                    {
                        // Reached only when both umpire powers are off and the delivery was a
                        // no-ball.
                        Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
                    }
                }
            }
        }
    }
    void EffectDelayWait()
    {
    }
    /// <summary>
    /// Heads for the ball's ground point at walkMovespeed units per second; this handler itself
    /// never changes the state.
    /// </summary>
    void walk()
    {
            transform.LookAt(Ball);
            transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, transform.eulerAngles.z);
           transform.position = Vector3.MoveTowards(transform.position, new Vector3(Ball.position.x, 0, Ball.position.z), walkMovespeed * Time.deltaTime);
    }

    /// <summary>
    /// Runs the chase. The guard admits two cases: a fielder without a Bowler that is activated
    /// after fielding started, or a fielder with a Bowler sent by MoveBowlerTowardBall before
    /// fielding is activated. If the ball is held or picked, or neither case holds, the fielder
    /// drops back to IDLE.
    /// </summary>
    void moveTowardsBall()
    {
        if (!BallScript.SharedInstance.isBallInFielderHand && ballPick==false &&
            ((MoveBowlerTowardBall == false && Bowler == null && activate == true && fieldingActivated == true)
             || (MoveBowlerTowardBall == true && Bowler != null && fieldingActivated == false))
            )
            {
                // A fast ball is intercepted at a projected point. A fielder with a Bowler, or any
                // fielder once the ball has slowed to ballMagnitude or less, runs straight at the
                // ball.
                if ((Bowler == null) &&
                (Ball.GetComponent<Rigidbody>().velocity.magnitude > ballMagnitude))
            {
                Vector3 velocity = (new Vector3(Ball.position.x, 0, Ball.position.z) - new Vector3(Swipe.position.x, 0, Swipe.position.z));
                velocity.Normalize();
                relativePosition = transform.InverseTransformPoint(Ball.transform.position);
                isRunningBack = false;
                transform.LookAt(Ball);
                transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, transform.eulerAngles.z);
                // The intercept lies ahead of the ball by the fielder's current distance to it.
                // Example: Swipe at the origin, ball at (10,0,0), fielder at (10,0,6) gives
                // direction (1,0,0) and distance 6, so NearPointToBall is (16,0,0).
                NearPointToBall.position = new Vector3(Ball.position.x, 0, Ball.position.z) + velocity * Vector3.Distance(new Vector3(Ball.position.x, 0, Ball.position.z) * ((isRunningBack) ? 2 : 1), transform.position);
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(NearPointToBall.position.x, 0, NearPointToBall.position.z), RunSpeeed * Time.deltaTime);
                    // The fielder stops to wait only when the ball is at most 9 units above it and
                    // it has come within 0.1 of the intercept or of the ball.
                    if (relativePosition.y <= 9)
                    {
                        if (Vector3.Distance(transform.position, NearPointToBall.position) <= 0.1f
                            || Vector3.Distance(transform.position, Ball.transform.position) <= 0.1f)
                        {
                            setCurrentStateTo(FIELDER_STATES.WAIT_FOR_BALL_TO_COME_CLOSE);
                        }
                    }
                 
                }
                else
                {
                    transform.LookAt(Ball);
                    transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(Ball.position.x, 0, Ball.position.z), RunSpeeed * Time.deltaTime);
                }
        }
        else
        {
            setCurrentStateTo(FIELDER_STATES.IDLE);
        }
    }

    /// <summary>
    /// Re-projects the intercept every tick and picks one of three outcomes: resume chasing, start
    /// a throw, or take a catch. If none applies, the fielder keeps waiting.
    /// </summary>
    void waitForBallToComeclose()
    {
        Vector3 velocity = (new Vector3(Ball.position.x, 0, Ball.position.z) - new Vector3(Swipe.position.x, 0, Swipe.position.z));	
		velocity.Normalize();
        relativePosition = transform.InverseTransformPoint(Ball.transform.position);
        NearPointToBall.position = new Vector3(Ball.position.x, 0, Ball.position.z) + velocity * Vector3.Distance(new Vector3(Ball.position.x, 0, Ball.position.z), transform.position);
        // && binds before ||. Chasing resumes when the ball hit the body, or when the ball is
        // farther than 30*RatioDegrade and either the intercept is 3.5 or more away or the ball
        // has slowed to ballMagnitude or less.
        if ((Vector3.Distance(transform.position, NearPointToBall.position) >= 3.5f || Ball.GetComponent<Rigidbody>().velocity.magnitude <= ballMagnitude) &&
            Vector3.Distance(transform.position, Ball.transform.position) > 30*RatioDegrade || BallScript.SharedInstance.isHitToBody==true)
        {
              Debug.DrawLine(transform.position, BallScript.SharedInstance.transform.position, Color.blue);
              setCurrentStateTo(FIELDER_STATES.MOVE_TOWARDS_BALL);
        }
        else if (BallScript.SharedInstance.isBallGrounded && isRunningBack == false &&
                 Vector3.Distance(transform.position, Ball.transform.position) <= 30f * RatioDegrade)
        {
            // For a grounded ball within 30*RatioDegrade, the distance to the keeper chooses the
            // throw. With the keeper 60 away it is underarm, 45 away the overarm pick-and-throw
            // with lob values 1.3 and 15, and 30 away the near throw.
            if (Vector3.Distance(transform.position, WicketKeeper.SharedInstance.transform.position) >= 55)
            {
                Debug.LogError("UnderArm_1");
                setCurrentStateTo(FIELDER_STATES.UNDER_ARM_THROW);
            }
            else if (Vector3.Distance(transform.position, WicketKeeper.SharedInstance.transform.position) >= 40)
            {
                Debug.LogError("UnderArm_2");
                Debug.LogError("6");
                BallScript.SharedInstance.setNearLobTrajectoryVariables(1.3f, 15);
                setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER);
            }
            else
            {
                BallScript.SharedInstance.setNearLobTrajectoryVariables(1.8f, 3);
                setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR);
            }
        }
        else if (Vector3.Distance(transform.position, Ball.transform.position) <= 10.5f * RatioDegrade)
        {
            // Reached when the ball is close but the grounded pick-up does not apply; both height
            // bands end in CATCH_BOWLER.
            if (relativePosition.y >= 5 * RatioDegrade && relativePosition.y <= 10 * RatioDegrade)
            {
                    setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
            }
            else
            {
                setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
            }
        }
    }

    /// <summary>
    /// Overarm pick-up and throw, timed by TimerAtWhichBallHasBeenPicked against Val: slide toward
    /// the ball, show the dummy in the hand, then release the real ball to the keeper once.
    /// </summary>
    void PickAndThrowBallTowardsWicketKeeper()
    {
        TimerAtWhichBallHasBeenPicked += Time.deltaTime;

        // Val must hold at least four entries. Val[0] ends the pick-up slide, Val[1] releases the
        // throw, and Val[3] to Val[2] is the window where the dummy ball is shown in the hand
        // until the release.
        if (!ballPick && TimerAtWhichBallHasBeenPicked <= Val[0])
        {
            relativePosition = transform.InverseTransformPoint(BallScript.SharedInstance.transform.position);
            // Eases local z toward its current value minus the ball's local x, closing a
            // 2*deltaTime share of the gap each tick.
            transform.localPosition = Vector3.Lerp(transform.localPosition
                                                , new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - relativePosition.x), Time.deltaTime * 2);
        }
        else { ballPick = true; }
        // After release, isBallThrownAtWeeketKeeper stays true. That blocks a second release,
        // sends later ticks to the last branch that hides the dummy, and makes OnTriggerEnter
        // ignore the ball.
        if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && TimerAtWhichBallHasBeenPicked >= Val[1])
        {
            DummyballPosition.GetComponent<Renderer>().enabled = false;
            // The real ball starts its flight from the hand; it is then shown and the camera
            // switches to follow it.
            Ball.position = DummyballPosition.position;
            BallScript.SharedInstance.isBallThrownAtWeeketKeeper = true;
            WicketKeeper.SharedInstance.fielder = transform;
            BallScript.SharedInstance.setRendererON();
            BallScript.SharedInstance.setNearLobTrajectoryVariables(1f, 5f);
            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
        }
       else if(!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && TimerAtWhichBallHasBeenPicked >= Val[3] && TimerAtWhichBallHasBeenPicked <= Val[2])
        {
            DummyballPosition.GetComponent<Renderer>().enabled = true;

            BallScript.SharedInstance.setBallVelocitToZero();
            BallScript.SharedInstance.setRendererOff();
        }
        else
        {
            DummyballPosition.GetComponent<Renderer>().enabled = false;
        }
    }
	/// <summary>
	/// Short-range throw with fixed timings scaled by DelayBy. It stops and hides the real ball on
	/// its first tick. A fielder with a Bowler uses the one-argument lob call and tells the camera
	/// that the bowler threw.
	/// </summary>
	void PickAndThrowBallTowardsWicketKeeperNear()
    {
        TimerAtWhichBallHasBeenPicked += Time.deltaTime;

        // The timings scale with DelayBy. The pick-up runs up to 0.3, the dummy ball is shown from
        // 0.3 until the release at 0.39. For example, with DelayBy 2 the release is at 0.78
        // seconds.
        if (!ballPick && TimerAtWhichBallHasBeenPicked <= 0.3f*DelayBy)
        {
            relativePosition = transform.InverseTransformPoint(BallScript.SharedInstance.transform.position);
            transform.localPosition = Vector3.Lerp(transform.localPosition
                                                , new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - relativePosition.x), Time.deltaTime * 2);
        }
        else { ballPick = true; }
        // Runs on the first tick even before the pick-up slide ends, so the ball is frozen and
        // hidden from the moment the near throw starts.
        if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && OncePerThrow==false)
        {
            BallScript.SharedInstance.setBallVelocitToZero();
            BallScript.SharedInstance.setRendererOff();
            OncePerThrow = true;
        }
        // The release test comes first, so from 0.39*DelayBy the release wins over the display
        // window that runs to 0.4*DelayBy.
        if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && TimerAtWhichBallHasBeenPicked >= 0.39f * DelayBy)
        {
            DummyballPosition.GetComponent<Renderer>().enabled = false;
            Ball.position = DummyballPosition.position;
            BallScript.SharedInstance.isBallThrownAtWeeketKeeper = true;
            WicketKeeper.SharedInstance.fielder = transform;
            BallScript.SharedInstance.setRendererON();
            if(Bowler!=null)
            {
                BallScript.SharedInstance.setNearLobTrajectoryVariables(1.5f);
                CameraSystem2.Instance.ThrownByBowler = true;
            }
            else
            {
                BallScript.SharedInstance.setNearLobTrajectoryVariables(1.4f, 1.5f);
            }
            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
        }
        else if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && TimerAtWhichBallHasBeenPicked >= 0.3f * DelayBy && TimerAtWhichBallHasBeenPicked <= 0.4f * DelayBy)
        {
            DummyballPosition.GetComponent<Renderer>().enabled = true;

            BallScript.SharedInstance.setBallVelocitToZero();
            BallScript.SharedInstance.setRendererOff();
        }
        else
        {
            DummyballPosition.GetComponent<Renderer>().enabled = false;
        }
    }
    /// <summary>
    /// Underarm throw. With DelayBy 1 the slide ends at 0.3 s, the dummy shows from 0.3 to 0.65 s,
    /// it is hidden again from 0.65 to 0.7 s, and the release happens at 0.7 s.
    /// </summary>
    void underArmThrow()
    {
        TimerAtWhichBallHasBeenPicked += Time.deltaTime;

        if (!ballPick && TimerAtWhichBallHasBeenPicked <= 0.3f*DelayBy)
        {
            relativePosition = transform.InverseTransformPoint(BallScript.SharedInstance.transform.position);
            transform.localPosition = Vector3.Lerp(transform.localPosition
                                                , new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - relativePosition.x), Time.deltaTime * 2);
        }
        else { ballPick = true; }
        if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && TimerAtWhichBallHasBeenPicked>= 0.7f*DelayBy)
        {
            DummyballPosition.GetComponent<Renderer>().enabled = false;
            Ball.position = DummyballPosition.position;
            BallScript.SharedInstance.isBallThrownAtWeeketKeeper = true;
            WicketKeeper.SharedInstance.fielder = transform;
            BallScript.SharedInstance.setRendererON();
            Debug.LogError("9");
             BallScript.SharedInstance.setNearLobTrajectoryVariables(1f, 15);
            Debug.LogError("SMOOTH_FOLLOW_BALL-------" + 3);
            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
        }
        else if (TimerAtWhichBallHasBeenPicked >= 0.3f * DelayBy && TimerAtWhichBallHasBeenPicked <= 0.65f * DelayBy)
        {
            DummyballPosition.GetComponent<Renderer>().enabled = true;

            BallScript.SharedInstance.setBallVelocitToZero();
            BallScript.SharedInstance.setRendererOff();
        }
        else
        {
            DummyballPosition.GetComponent<Renderer>().enabled = false;
        }
    }

    void Dive()
    {
    }
    /// <summary>
    /// Contact handler that can bypass the chase: touching the ball picks a catch, dive or throw at
    /// once, and touching the boundary sends the fielder to IDLE. It does nothing once the batsman
    /// is out, the ball has been thrown to the keeper, or the VampireBatsMan power is on.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.isBatsManOut== true || (BallScript.SharedInstance != null && BallScript.SharedInstance.isBallThrownAtWeeketKeeper ==true ) || (InGamecontroller.SharedInstance.use_Power_VampireBatsMan == true)) return;

        if (GameManager.SharedInstance.isFunMode)
        {
            // In fun mode the ball is taken on any touch while isHitToBoundaryLine is false, and
            // its position relative to the fielder picks the reaction.
            if (other.tag == "Ball" && BallScript.SharedInstance.isHitToBoundaryLine == false)
            {
                InGamecontroller.SharedInstance.AIRunDecision = false; 
                BallScript.SharedInstance.setRendererOff();
                BallScript.SharedInstance.setBallVelocitToZero();
                BallScript.SharedInstance.transform.GetComponent<Rigidbody>().isKinematic = true;
                CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
                ballPick = true;
                BallScript.SharedInstance.isBallInFielderHand = true;
                relativePosition = transform.InverseTransformPoint(Ball.transform.position);
                // At 2 or more to the side and below 2 high, the fielder dives toward that side.
                // At 5 or more high and within 1 of centre, it catches. Anything else shows the
                // runs effect and returns to IDLE. Example: local (3,1,0) gives DIVE_RIGHT, and
                // (0.5,6,0) gives CATCH_BOWLER.
                if (Mathf.Abs(relativePosition.x) >= 2 && relativePosition.y < 2f)
                {
                    if (relativePosition.x > 0) { setCurrentStateTo(FIELDER_STATES.DIVE_RIGHT); }
                    else { setCurrentStateTo(FIELDER_STATES.DIVE_LEFT); }
                }
                else if (relativePosition.y >= 5 && Mathf.Abs(relativePosition.x) < 1)
                {
                    if (relativePosition.y <= 10)
                    {
                        setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
                    }
                    else
                    {
                        setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
                    }
                }
                else if (BallScript.SharedInstance.isBallGrounded)
                {
                    if (BallScript.SharedInstance != null)
                    {
                        BallScript.SharedInstance.showRunsEffect(BallScript.SharedInstance.runIndex);
                    }
                    setCurrentStateTo(FIELDER_STATES.IDLE);
                }
                else
                {
                    if (BallScript.SharedInstance != null)
                    {
                        BallScript.SharedInstance.showRunsEffect(BallScript.SharedInstance.runIndex);
                    }
                    setCurrentStateTo(FIELDER_STATES.IDLE);
                }
            }
            else if (other.tag == "StadiumBoundary")
            {
                // Touching the boundary ends the chase and clears activate, so idle must pass its
                // angle test again.
                setCurrentStateTo(FIELDER_STATES.IDLE);
                activate = false;
            }
        }
        else
        {
            if ((other.tag == "Ball")&& BallScript.SharedInstance.isHitToBoundaryLine==false)
            {
                // Outside fun mode the ball is stopped on contact first, before the bowler or
                // fielder branch decides what to do with it.
                CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
                BallScript.SharedInstance.setBallVelocitToZero();
                // A fielder with a Bowler always takes the ball. Low or grounded means a throw,
                // near within 170 units of the keeper and far beyond that; anything higher means a
                // catch.
                if (Bowler != null)
                {
                    ballPick = true;
                    InGamecontroller.SharedInstance.AIRunDecision = false;
                    BallScript.SharedInstance.setRendererOff();
                    BallScript.SharedInstance.setBallVelocitToZero();
                    BallScript.SharedInstance.transform.GetComponent<Rigidbody>().isKinematic = true;

                    relativePosition = transform.InverseTransformPoint(Ball.transform.position);

                    if (relativePosition.y < 3f || BallScript.SharedInstance.isBallGrounded == true)
                    {
                        if (Vector3.Distance(transform.position, WicketKeeper.SharedInstance.transform.position) <= 170)
                        {
                            BallScript.SharedInstance.setNearLobTrajectoryVariables(1.8f, 3);
                            setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR);
                        }
                        else
                        {
                            BallScript.SharedInstance.setNearLobTrajectoryVariables(1f, 15);
                            setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER);
                        }
                    }
                    else if (relativePosition.y >= 5 && relativePosition.y <= 10)
                    {
                        setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
                    }
                    else
                    {
                        setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
                    }
                }
                else if ((BallScript.SharedInstance.isBallInFielderHand == false) && (BallScript.SharedInstance.isBallThrownAtWeeketKeeper == false))
                {
                    // A fielder without a Bowler acts only on a free ball. It throws if the ball
                    // is grounded within 5 units: underarm at 170 or more from the keeper, overarm
                    // above 40, near otherwise. These bands differ from the 55 and 40 in
                    // waitForBallToComeclose, and a grounded ball farther than 5 leaves the state
                    // unchanged.
                    BallScript.SharedInstance.setRendererOff();
                    BallScript.SharedInstance.isFielderWaitingForBall = true;
                    if (BallScript.SharedInstance.isBallGrounded == true && isRunningBack == false &&
                        Vector3.Distance(transform.position, Ball.transform.position) <= 5f)
                    {
                        if (Vector3.Distance(transform.position, WicketKeeper.SharedInstance.transform.position) >= 170)
                        {
                            setCurrentStateTo(FIELDER_STATES.UNDER_ARM_THROW);
                        }
                        else if (Vector3.Distance(transform.position, WicketKeeper.SharedInstance.transform.position) > 40)
                        {
                            BallScript.SharedInstance.setNearLobTrajectoryVariables(1.3f, 15);
                            setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER);
                        }
                        else
                        {
                            // This entry into the near throw sets the underarm speed instead of
                            // the lob values used by the other entry points.
                            BallScript.SharedInstance.SetUnderArmSpeed(1.8f);
                            setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR);
                        }
                    }
                    else if (BallScript.SharedInstance.isBallGrounded == false)
                    {
                        if (relativePosition.y >= 5 && relativePosition.y <= 10)
                        {
                            setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
                        }
                        else
                        {
                            setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
                        }
                    }

                }

            }
            else if (other.tag == "StadiumBoundary")
            {
                setCurrentStateTo(FIELDER_STATES.IDLE);
                activate = false;
            }
        }
    }
    /// <summary>
    /// Handles a solid collision with the boundary the same way the trigger does.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "StadiumBoundary")
        {
            setCurrentStateTo(FIELDER_STATES.IDLE);
            activate = false;
        }
    }


}
