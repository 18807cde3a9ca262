/*
 * Drives the cricket ball through a delivery and what follows it. Update runs a small state
 * machine on useTranslate: 1 steers the ball toward the cursor, 0 turns the aim into a one-time
 * velocity change on the rigidbody, and -1 leaves the ball to physics. Collisions and triggers
 * work out what the ball met. A bat contact draws a random shot power and pushes the ball along
 * the batsman's shot direction, while stumps, keeper, boundary and wide zones update outs, umpire
 * calls, runs and camera modes in the shared controllers. FixedUpdate flies throws to the keeper's
 * gloves on a sine arc, and resetBallVariables clears the many shared flags before the next ball.
 */
using System;
using System.Collections;
using UnityEngine;

public class BallScript : MonoBehaviour
{
    /// <summary>
    /// Lazily found with FindObjectOfType on first use and cached in _instance; while no BallScript
    /// exists in the scene, each access searches again and returns null.
    /// </summary>
    public static BallScript SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(BallScript)) as BallScript;
            }
            return _instance;
        }
    }

	public Transform getBallTransform()
	{
		return transform;
	}
	
	/// <summary>
	/// Found by tag in Start; its first child's renderer is the cursor marker, which
	/// resetBallVariables shows and the release step hides.
	/// </summary>
	public Transform BallCursor;
	/// <summary>
	/// Taken from BallIndicatorScript in Start, or 10 without one; it multiplies the release
	/// velocity and every hit power.
	/// </summary>
	public int bowlingSpeed;
	/// <summary>
	/// Delivery state read by Update: 1 steers toward target, 0 releases the ball for one frame, -1
	/// leaves it to physics.
	/// </summary>
	public int useTranslate;
	public Transform target;
	public bool isInAccuracyZone;
	/// <summary>
	/// Set on Ground contact and cleared at release and on bat contact; at the boundary it decides
	/// between four and six.
	/// </summary>
	public bool isBallGrounded;
	public Transform ballShadow;
	private Vector3 shadowPosition = Vector3.zero;
	
	/// <summary>
	/// Scales every BounceSpeed entry when Start rebuilds that array.
	/// </summary>
	public float BounceScalePower = 1.5f;
	/// <summary>
	/// Speed per bowler type while the ball steers toward the cursor; Update quarters it.
	/// </summary>
	[Header("--------------Translate Speed--------------")]
	public float[] transLateSpeed = new float[]{ 25, 25, 25, 25, 25 };
	/// <summary>
	/// Start replaces this with five equal entries of 0.7 times BounceScalePower, 1.05 with the
	/// default scale.
	/// </summary>
	public float[] BounceSpeed = new float[]{ 0.7f, 0.65f, 0.6f, 0.6f, 0.6f };
	
	/// <summary>
	/// Release yaw in degrees per bowler type, multiplied by the spin direction.
	/// </summary>
	public float[] spinOffset = new float[]{ 2, 2.5f, 3, 3, 3, 3 };
	/// <summary>
	/// Base release pitch, divided in Update by 5 minus the length type.
	/// </summary>
	public float Angle = -80;

	public Transform Accuracy_Ball;
	public Transform PitchCollider;
	/// <summary>
	/// Bit mask holding layer 9 alone, value 512.
	/// </summary>
	private int layerMask = 1 << 9;
	
	/// <summary>
	/// While set, shadowUpdate moves Accuracy_Ball along with the ball.
	/// </summary>
	public bool moveAccuracyBall;
	public Transform ballPartical;
	public Transform ballPartical_object;

	[Header("**********CheckWide Here**********")]
	public bool isWideBall;

	public Rigidbody m_ballRigidbody;
	public Collider m_pitchCollider; 

	/// <summary>
	/// Base power for the vampire-batsman body hit in OnCollisionEnter.
	/// </summary>
	public int PowerToHit;
	public Transform FireBallHitPoint;
	
	/// <summary>
	/// Set by ActivateBowlerAsFielder; while true, leaving Fielder_DeadZone does not start
	/// fielding.
	/// </summary>
	public bool isActivateBowlerAsFielder;
	/// <summary>
	/// Limits setWicketKeeperState to one call per throw; ActivateBowlerAsFielder clears it.
	/// </summary>
	public bool Once;
	/// <summary>
	/// Runs for the current ball: 1 after reset, raised to 2 and 3 as the ball leaves the run
	/// zones.
	/// </summary>
	public int runIndex;
	
	/// <summary>
	/// Multiplier drawn from Range_Loft or Range_Normal that scales the normal-mode power bands.
	/// </summary>
	[Header("Shot Power Decreased by ")]
	public float ShotPowerDecrease;
	/// <summary>
	/// x and y bound ShotPowerDecrease for loft and spring-bat shots; Range_Normal bounds it for
	/// all other shots.
	/// </summary>
	public Vector2 Range_Loft;
	public Vector2 Range_Normal;

    public Transform[] shotAccuracyTypes;
	public SHOT_ACCURACY shotAccuracyType;
	public string shotAccuracyLabel;
	
	private float tempSpeed;
	/// <summary>
	/// Lob progress per second, so a throw lasts 1 divided by speed seconds.
	/// </summary>
	public float speed = 1f;
	private Vector3 startPos = Vector3.zero;
	/// <summary>
	/// Extra height of a lob at its midpoint.
	/// </summary>
	public float trajectoryHeight = 10;
	public float hitPower = 0;

	private bool batBodyConflict;

	
	/// <summary>
	/// Multiplied by bowlingSpeed to give the bat-hit force.
	/// </summary>
	[Header("Ball Speed After Player Hit The Ball")]
	public float shotPowerPercent;

	public Transform WicketKeeperGlovesPosition;
	/// <summary>
	/// While true, Update pins the ball to the gloves and hides it each frame.
	/// </summary>
	public bool isBallAtWicketKeeper;
	/// <summary>
	/// While set, setInGameState makes no state change.
	/// </summary>
	public bool throwBallOnStump;
	public bool ishitToStump;
	public bool isBallInFielderHand;
	public bool isFielderWaitingForBall;
	public bool isHitToBat;
	public bool isHitToBody;
	public bool isHitToBoundaryLine;
	public bool isUsedBatPos;

	private int FourCommentryIndex = 0;
	private int SixCommentryIndex = 0;

    private int runProbability;

	/// <summary>
	/// Lob progress, held between 0 and 1.
	/// </summary>
	float lerpPos;
	/// <summary>
	/// A return throw to the keeper is in flight; FixedUpdate moves the ball only while this is
	/// set.
	/// </summary>
	public bool isBallThrownAtWeeketKeeper;

	/// <summary>
	/// Updated on each lob step; under 1 the ball-following camera is turned off.
	/// </summary>
	[Header("Ball and W_Kpr")]
	public float DistBetweemBAndW;





	/// <summary>
	/// Looks up the scene objects the ball needs and puts it in the idle state. The scene must hold
	/// an object tagged Ball_Cursor and objects named PITCH and Ball - Shadow, or the .transform
	/// reads throw.
	/// </summary>
	private void Start()
	{
		// Inspector values of both arrays are replaced here; every BounceSpeed entry becomes 0.7
		// times BounceScalePower.
		this.BounceSpeed = new float[]{ 0.7f * this.BounceScalePower, 0.7f * this.BounceScalePower, 0.7f * this.BounceScalePower, 0.7f * this.BounceScalePower, 0.7f * this.BounceScalePower };
		this.spinOffset = new float[]{ 2f, 2.5f, 3f, 3f, 3f, 3f };
		if (BallIndicatorScript.SharedInstance != null)
		{
			this.bowlingSpeed = BallIndicatorScript.SharedInstance.GetBowlingspeed();
		}
		else
		{
			this.bowlingSpeed = 10;
		}
		this.BallCursor = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
		this.PitchCollider = GameObject.Find("PITCH").transform;
		this.ballShadow = GameObject.Find("Ball - Shadow").transform;
		this.target = this.BallCursor;
		this.useTranslate = -1;
		this.tempSpeed = this.speed;
		this.m_ballRigidbody = base.transform.GetComponent<Rigidbody>();
		this.m_pitchCollider = this.PitchCollider.GetComponent<Collider>();
	}

	/// <summary>
	/// Runs each frame: applies the release step of the state machine, ends the vampire power,
	/// credits fun-mode runs once the ball settles, and holds a caught ball at the gloves. The
	/// shadow moves last, so it follows this frame's position.
	/// </summary>
	private void Update()
	{
		if (this.isBallInFielderHand)
		{
			InGamecontroller.SharedInstance.AIRunDecision = false;
		}
		// In the idle state with the fire-ball power active, the ball is pulled to its hit point
		// at 24 units a second (0.8 a frame at the game's 30 frames a second).
		if (this.useTranslate == -1)
		{
			if (InGamecontroller.SharedInstance.use_Power_FireBall)
			{
				base.transform.position = Vector3.MoveTowards(base.transform.position, this.FireBallHitPoint.position, 24f * Time.deltaTime);
			}
		}
		// State 0 lasts one frame. It is entered from the Ball_Cursor trigger or the first
		// collision while in state 1, fires the delivery and drops to -1.
		if (this.useTranslate == 0)
		{
			this.isBallGrounded = false;
			this.isHitToBoundaryLine = false;
			if (InGamecontroller.SharedInstance != null)
			{
				if (InGamecontroller.SharedInstance.use_Power_FireBall)
				{
					// With the fire-ball power no force is applied; from the next frame the idle
					// branch pulls the ball to this point.
					this.FireBallHitPoint = GameObject.Find("FireBallHitPoint").transform;
				}
				else
				{
					// Rotation is zeroed first, so the euler z read in the next rotation is 0.
					base.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
					int pitchOffset;
					if (BallIndicatorScript.SharedInstance.ballLenghtType <= BALL_LENGTH_TYPES.SHORT)
					{
						pitchOffset = -10;
					}
					else
					{
						pitchOffset = -8;
					}
					// Pitch is Angle divided by 5 minus the length type, plus the offset. For a
					// length value of 2 that is -80/3, about -26.7, then -10 or -8 more. Yaw is
					// the spin direction times the bowler type's spinOffset, for example 1 times
					// 2.5 gives 2.5 degrees for type 1.
					base.transform.rotation = Quaternion.Euler(this.Angle / (5 - (int)BallIndicatorScript.SharedInstance.ballLenghtType) + pitchOffset, BallIndicatorScript.SharedInstance.getSpinDirection() * this.spinOffset[(int)BowlerScript.SharedInstance.bowlerType], base.transform.rotation.eulerAngles.z);
					Vector3 forward = base.transform.forward;
					// VelocityChange ignores mass: with bowlingSpeed 10 and BounceSpeed 1.05, the
					// ball gains 10.5 units a second along its new forward. bowlerType must be
					// below 5, the length of the rebuilt BounceSpeed.
					this.m_ballRigidbody.AddForce(this.bowlingSpeed * forward * this.BounceSpeed[(int)BowlerScript.SharedInstance.bowlerType], ForceMode.VelocityChange);
				}
			}
			else
			{
				// Used when no InGamecontroller exists. It matches the branch above, except that a
				// length beyond SHORT adds +10 instead of -8, and the length is logged.
				base.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
				Debug.LogError("Ball Length " + (int)BallIndicatorScript.SharedInstance.ballLenghtType);
				int pitchOffset;
				if (BallIndicatorScript.SharedInstance.ballLenghtType <= BALL_LENGTH_TYPES.SHORT)
				{
					pitchOffset = -10;
				}
				else
				{
					pitchOffset = 10;
				}
				base.transform.rotation = Quaternion.Euler(this.Angle / (5 - (int)BallIndicatorScript.SharedInstance.ballLenghtType) + pitchOffset, BallIndicatorScript.SharedInstance.getSpinDirection() * this.spinOffset[(int)BowlerScript.SharedInstance.bowlerType], base.transform.rotation.eulerAngles.z);
				Vector3 forward = base.transform.forward;
				this.m_ballRigidbody.AddForce(this.bowlingSpeed * forward * this.BounceSpeed[(int)BowlerScript.SharedInstance.bowlerType], ForceMode.VelocityChange);
			}
			this.m_pitchCollider.enabled = false;
			// Returning to -1 makes the release force apply once per delivery.
			this.useTranslate = -1;
		}
		else if (this.useTranslate == 1)
		{
			// Aims at the target each frame and moves 25 times 0.25, or 6.25 units a second with
			// the default transLateSpeed. moveAccuracyBall lets shadowUpdate drag the accuracy
			// marker along.
			base.transform.LookAt(this.target);
			base.transform.Translate(this.transLateSpeed[(int)BowlerScript.SharedInstance.bowlerType] * Vector3.forward * Time.deltaTime * 0.25f);
			this.moveAccuracyBall = true;
		}
		// The vampire-batsman power ends once the free ball has nearly stopped, with a speed above
		// 0.1 and at most 0.2.
		if (InGamecontroller.SharedInstance != null && 
			this.useTranslate == -1 && 
			InGamecontroller.SharedInstance.use_Power_VampireBatsMan && 
			this.m_ballRigidbody.velocity.magnitude > 0.1f && 
			this.m_ballRigidbody.velocity.magnitude <= 0.2f)
		{
			InGamecontroller.SharedInstance.use_Power_VampireBatsMan = false;
		}
		if (GameManager.SharedInstance != null && GameManager.SharedInstance.isFunMode && this.useTranslate == -1)
		{
			// && binds tighter than ||. This fires either when a ball off the bat or body has
			// slowed to 20 or less on the ground with no boundary, keeper, out or stump result, or
			// whenever a fielder holds the ball.
			if (this.m_ballRigidbody.velocity.magnitude <= 20f && 
				this.isBallGrounded && 
				!this.isHitToBoundaryLine && 
				!this.isBallAtWicketKeeper && 
				!BatsmanScript.SharedInstance.isBatsManOut && 
				!this.isBallThrownAtWeeketKeeper && 
				!this.ishitToStump && 
				(this.isHitToBat || this.isHitToBody) || 
				this.isBallInFielderHand)
			{
				this.m_ballRigidbody.isKinematic = true;
				// Runs come from runIndex. Clearing isHitToBat stops the next frame from crediting
				// them again.
				if (this.isHitToBat)
				{
					this.showRunsEffect(this.runIndex);
					this.isHitToBat = false;
				}
				else if (this.isHitToBody)
				{
					this.isHitToBody = false;
					InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
				}
			}
		}
		// A caught ball stays pinned and hidden until resetBallVariables clears the flag.
		if (this.isBallAtWicketKeeper)
		{
			base.transform.position = this.WicketKeeperGlovesPosition.position;
			this.setRendererOff();
			Fielder.MoveBowlerTowardBall = false;
		}
		else if (Fielder.fieldingActivated && !this.isBallThrownAtWeeketKeeper)
		{
			// While fielding is active and no throw to the keeper is in flight, the nearest
			// fielder is sent for the ball every frame.
			InGamecontroller.SharedInstance.ActivateNearFielder();
			Fielder.MoveBowlerTowardBall = false;
		}
		this.shadowUpdate();
	}
    /// <summary>
    /// Advances a throw to the keeper one physics step at a time. Arrival means coming within 0.2
    /// units of the gloves, and isBallAtWicketKeeper stops setBallAtWKeeper from running twice.
    /// </summary>
    private void FixedUpdate()
    {
        if (isBallThrownAtWeeketKeeper)
        {
            LobTrajectory(transform, WicketKeeperGlovesPosition);

            if (isBallAtWicketKeeper == false && Vector3.Distance(transform.position, WicketKeeperGlovesPosition.position) <= 0.2f)
            {
                setBallAtWKeeper();
            }
            setRendererON();
        }
    }

    /// <summary>
    /// Settles the ball with the keeper and cancels any pending AI run decision. Unless the keeper
    /// is diving, it schedules BOWLER_RETURN_BACK after 1.3 seconds through setInGameState. The
    /// first branch covers a delivery taken straight from the bowler; the second covers a return
    /// throw.
    /// </summary>
    private void setBallAtWKeeper()
    {
        moveAccuracyBall = false;
        // StopCoroutine by name only stops coroutines started by that string, as AIRunDelay is.
        StopCoroutine("AIRunDelay");
        InGamecontroller.SharedInstance.AIRunDecision = false;
        if (!isBallThrownAtWeeketKeeper && !isBallAtWicketKeeper)
        {
            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
            WicketKeeper.SharedInstance.setWicketKeeperState();
            if (!WicketKeeper.SharedInstance.isPlayingDive)
                SharedInstance.StartCoroutine(SharedInstance.setInGameState(1.3f, INGAME_STATES.BOWLER_RETURN_BACK));
        }
        else if (isBallThrownAtWeeketKeeper)
        {
            if (!Once)
            {
                WicketKeeper.SharedInstance.setWicketKeeperState();
                Once = true;
            }
            isBallAtWicketKeeper = true;
            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
            if (!WicketKeeper.SharedInstance.isPlayingDive)
                SharedInstance.StartCoroutine(SharedInstance.setInGameState(1.3f, INGAME_STATES.BOWLER_RETURN_BACK));
        }
    }

    /// <summary>
    /// Rolls 0 to 99: 0 to 20 gives 5, 21 to 50 gives 10, 51 to 90 gives 20, and 91 to 99 gives 40.
    /// Then 40 is added, so the result lies between 45 and 80. A loft shot, fun mode or the vampire
    /// power forces 40, giving 80; the Bat trigger calls this only in fun mode.
    /// </summary>
    private void setShortPercentFoFunMode()
    {
        int probability = UnityEngine.Random.Range(0, 100);

        if (probability <= 20)
        {
            this.shotPowerPercent = 5;
        }
        else if (probability <= 50)
        {
            this.shotPowerPercent = 10;
        }
        else if (probability <= 90)
        {
            this.shotPowerPercent = 20;
        }
        else
        {
            this.shotPowerPercent = 40;
        }

        if (InGamecontroller.SharedInstance.isLaftShot ||
            GameManager.SharedInstance.isFunMode ||
            InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
        {
            this.shotPowerPercent = 40;
        }
        this.shotPowerPercent += 40;
    }

    /// <summary>
    /// Draws ShotPowerDecrease from Range_Loft for a loft shot or spring bat, or from Range_Normal
    /// otherwise, then scales a band chosen by difficulty and batting side. For difficulty 1,
    /// player batting, a normal shot and a multiplier of 1.2, the result is uniform between 42 and
    /// 54. A difficulty outside 0 to 2 keeps the previous shotPowerPercent.
    /// </summary>
    private void setShortPercentForNormalMode()
    {
        if (InGamecontroller.SharedInstance.isLaftShot)
        {
            ShotPowerDecrease = UnityEngine.Random.Range(Range_Loft.x, Range_Loft.y);
        }
        else if (InGamecontroller.SharedInstance.use_Power_SpringBat)
        {
            ShotPowerDecrease = UnityEngine.Random.Range(Range_Loft.x, Range_Loft.y);
        }
        else
        {
            ShotPowerDecrease = UnityEngine.Random.Range(Range_Normal.x, Range_Normal.y);
        }

        // The match's difficulty as InGamecontroller read it (a tournament's is stored under its
        // prefix); it is 0 to 2.
        switch (InGamecontroller.SharedInstance.DifficultyIndex)
        {
            case 0:
                {
                    // With the player batting, the bands depend on loft and powers; the AI batsman
                    // uses the last band of each case.
                    if (InGamecontroller.SharedInstance.isPlayerBatting)
                    {
                        if (!InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
                        {
                            shotPowerPercent = InGamecontroller.SharedInstance.isLaftShot ? 
                                UnityEngine.Random.Range(40 * ShotPowerDecrease, 60 * ShotPowerDecrease) : 
                                UnityEngine.Random.Range(40 * ShotPowerDecrease, 50 * ShotPowerDecrease);
                        }
                        else
                        {
                            // The vampire-batsman power gets a fixed 60 times the multiplier
                            // instead of a random draw.
                            shotPowerPercent = 60 * ShotPowerDecrease;
                        }
                    }
                    else
                    {
                        shotPowerPercent = UnityEngine.Random.Range(30 * ShotPowerDecrease, 50 * ShotPowerDecrease);
                    }
                }
                break;

            case 1:
                {
                    if (InGamecontroller.SharedInstance.isPlayerBatting)
                    {
                        if (!InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
                        {
                            shotPowerPercent = InGamecontroller.SharedInstance.isLaftShot ?
                                UnityEngine.Random.Range(40 * ShotPowerDecrease, 55 * ShotPowerDecrease) :
                                UnityEngine.Random.Range(35 * ShotPowerDecrease, 45 * ShotPowerDecrease);
                        }
                        else
                        {
                            shotPowerPercent = 60 * ShotPowerDecrease;
                        }
                    }
                    else
                    {
                        shotPowerPercent = UnityEngine.Random.Range(35 * ShotPowerDecrease, 50 * ShotPowerDecrease);
                    }
                }
                break;

            case 2:
                {
                    if (InGamecontroller.SharedInstance.isPlayerBatting)
                    {
                        if (!InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
                        {
                            shotPowerPercent = InGamecontroller.SharedInstance.isLaftShot ?
                                UnityEngine.Random.Range(40 * ShotPowerDecrease, 50 * ShotPowerDecrease) :
                                UnityEngine.Random.Range(30 * ShotPowerDecrease, 40 * ShotPowerDecrease);
                        }
                        else if (InGamecontroller.SharedInstance.use_Power_SpringBat)
                        {
                            shotPowerPercent = 500 * ShotPowerDecrease;
                        }
                        else
                        {
                            shotPowerPercent = 60 * ShotPowerDecrease;
                        }
                    }
                    else
                    {
                        shotPowerPercent = UnityEngine.Random.Range(40 * ShotPowerDecrease, 50 * ShotPowerDecrease);
                    }
                }
                break;
        }

        // A scoop replaces whatever the difficulty gave, at every difficulty.
        if (BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP)
        {
            this.shotPowerPercent = InGamecontroller.SharedInstance.isLaftShot ?
                UnityEngine.Random.Range(35 * ShotPowerDecrease, 40 * ShotPowerDecrease) :
                UnityEngine.Random.Range(20 * ShotPowerDecrease, 35 * ShotPowerDecrease);
        }
    }

    /// <summary>
    /// Adds runIndex to the match runs and shows the matching effect; values other than 1, 2, 3, 4
    /// and 6 change nothing. For 4 and 6 it also starts the repeating umpire-call checks, the four
    /// after 0.4 seconds and the six after 0.1, each repeating every 0.1 seconds.
    /// </summary>
    public void showRunsEffect(int runIndex)
    {
        switch (runIndex)
        {
            case 1:
                InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_1_RUN);
                break;
            case 2:
                InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_2_RUNS);
                break;
            case 3:
                InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_3_RUNS);
                break;
            case 4:
                InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_4_RUNS);
                InvokeRepeating("waitForBallToGround_Four", 0.4f, 0.1f);
                break;
            case 6:
                InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_6_RUNS);
                InvokeRepeating("waitForBallToGround_Six", 0.1f, 0.1f);
                break;
        }
    }


    private void shadowUpdate()
    {
        // The shadow keeps its own height and copies the ball's x and z, so it stays on the ground
        // under the ball.
        this.shadowPosition.x = base.transform.position.x;
        this.shadowPosition.y = this.ballShadow.position.y;
        this.shadowPosition.z = base.transform.position.z;
        this.ballShadow.position = this.shadowPosition;
        
        if (this.moveAccuracyBall && this.Accuracy_Ball != null)
        {
            // The marker follows the shadow's z, held between -29.46 and 29.46; resetBallVariables
            // parks it at the -29.46 end.
            this.Accuracy_Ball.position = new Vector3(this.Accuracy_Ball.position.x, this.Accuracy_Ball.position.y, Mathf.Clamp(this.ballShadow.position.z, -29.46f, 29.46f));
        }
    }

	/// <summary>
	/// Picks the accuracy marker nearest the ball. If every entry is null, nearestIndex stays -1 and the
	/// indexer below throws.
	/// </summary>
	public void setShotAccuracyType()
	{
		float nearestDistance = float.PositiveInfinity;
		int nearestIndex = -1;
		// Null entries are skipped. Ties keep the earlier index because the test is strictly less
		// than.
		for (int i = 0; i < this.shotAccuracyTypes.Length; i++)
		{
			if (this.shotAccuracyTypes[i] != null)
			{
				float distance = Vector3.Distance(this.shotAccuracyTypes[i].transform.position, this.Accuracy_Ball.position);
				if (distance < nearestDistance)
				{
					nearestDistance = distance;
					nearestIndex = i;
				}
			}
		}
		// The array index is cast to SHOT_ACCURACY, so shotAccuracyTypes must follow the enum's
		// order; the label is the marker object's name.
		this.shotAccuracyType = (SHOT_ACCURACY)nearestIndex;
		this.shotAccuracyLabel = this.shotAccuracyTypes[nearestIndex].transform.name;
	}
	
	
	/// <summary>
	/// Started after a bat or body contact. After 1.2 seconds it clears Once. If no fielding,
	/// keeper, out or stump outcome has begun, it sends the bowler after the ball and cancels the
	/// AI run decision and the vampire power. If fielding has already started, it only sets
	/// isActivateBowlerAsFielder.
	/// </summary>
	private IEnumerator ActivateBowlerAsFielder()
	{
		yield return new WaitForSeconds(1.2f);
		this.Once = false;
		if (!Fielder.fieldingActivated && !this.isBallAtWicketKeeper && !BatsmanScript.SharedInstance.isBatsManOut && !this.isBallThrownAtWeeketKeeper && !this.ishitToStump)
		{
			Fielder.MoveBowlerTowardBall = true;
			this.isActivateBowlerAsFielder = true;
			StopCoroutine("AIRunDelay");
			InGamecontroller.SharedInstance.AIRunDecision = false;
			InGamecontroller.SharedInstance.use_Power_VampireBatsMan = false;
		}
		else if (Fielder.fieldingActivated)
		{
			this.isActivateBowlerAsFielder = true;
		}
		yield break;
	}
	
	
	/// <summary>
	/// Returns the ball to its pre-delivery state: clears the outcome flags, freezes the rigidbody,
	/// shows the cursor marker, parks the accuracy marker, and hides the ball at the bowler's
	/// release point. runIndex goes back to 1 and the lob speed to 0.5, a two-second throw unless a
	/// setter changes it.
	/// </summary>
	public void resetBallVariables()
	{
		this.isActivateBowlerAsFielder = false;
		this.isFielderWaitingForBall = false;
		this.isBallInFielderHand = false;
		this.isBallThrownAtWeeketKeeper = false;
		this.isBallAtWicketKeeper = false;
		this.isBallGrounded = false;
		this.throwBallOnStump = false;
		this.isWideBall = false;
		this.ishitToStump = false;
		this.isHitToBat = false;
		this.isHitToBody = false;
		// A zero startPos tells LobTrajectory to take the ball's position as the start of the next
		// throw.
		this.startPos = Vector3.zero;
		this.m_ballRigidbody.isKinematic = true;
		this.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = true;	
		Fielder.fieldingActivated = false;
		this.Accuracy_Ball.position = new Vector3(this.Accuracy_Ball.position.x, this.Accuracy_Ball.position.y, -29.46f);
		this.shotAccuracyType = SHOT_ACCURACY.NONE;
		this.shotAccuracyLabel = string.Empty;
		this.batBodyConflict = false;
		this.runIndex = 1;
		this.speed = 0.5f;
		if (BowlerScript.SharedInstance != null)
		{
			base.transform.position = BowlerScript.SharedInstance.BallReleasePosition.position;
		}
		this.setRendererOff();
		CamManager.Instance.ActivateBallFollowinCamera = false;
		CamManager.Instance.StartAdjusting = false;
	}
	
	/// <summary>
	/// Hides the ball and its shadow together; setRendererON shows both.
	/// </summary>
	public void setRendererOff()
	{
		base.transform.GetComponent<Renderer>().enabled = false;
		this.ballShadow.GetComponent<Renderer>().enabled = false;
	}
	
	public void setRendererON()
	{
        base.transform.GetComponent<Renderer>().enabled = true;
        this.ballShadow.GetComponent<Renderer>().enabled = true;
	}
	
	/// <summary>
	/// The first contact while still steering switches to physics, as the Ball_Cursor trigger does,
	/// and counts a ball played. Because useTranslate then leaves 1, the count rises once per
	/// delivery.
	/// </summary>
	private void OnCollisionEnter(Collision collision)
	{
		if (this.useTranslate == 1)
		{
			this.useTranslate = 0;
			BallScript.SharedInstance.m_ballRigidbody.isKinematic = false;
			this.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = false;
			BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed++;
		}
		switch (collision.transform.tag)
		{
		case "Fielder_Body":
			break;
		case "Ground":
			this.isBallGrounded = true;
			this.ballPartical_object = null;
			// In fun mode, a ball off the body that lands inside the field goes straight to the
			// pitch view.
			if (GameManager.SharedInstance.isFunMode && !BatsmanScript.SharedInstance.isBatsManOut && this.isHitToBody && !this.isHitToBoundaryLine)
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			}
			break;
		case "Stumps":
			this.moveAccuracyBall = false;
			// Only a delivery counts here: a return throw, a second stump hit or a ball already
			// with the keeper is ignored, though the bowler still stops chasing.
			if (!this.isBallThrownAtWeeketKeeper && !this.ishitToStump && !this.isBallAtWicketKeeper)
			{
				if (InGamecontroller.SharedInstance.use_Power_FireBall)
				{
					GetComponent<MeshRenderer>().enabled = false;
				}
				this.throwBallOnStump = false;
				this.m_ballRigidbody.isKinematic = false;
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
				// The out flag goes under the DataPrefix key when GroupNormal is 1, and under a
				// fixed key otherwise. It is written before the rules below decide, so it is set
				// even when the result is not out.
				if (PlayerPrefs.GetInt("GroupNormal") == 1)
				{
					PlayerPrefs.SetInt(InGamecontroller.SharedInstance.DataPrefix + "isBatsManOutSET", 1);
				}
				else
				{
					PlayerPrefs.SetInt("WisBatsManOutSET", 1);
				}
				// Out when the BallMadUmpire power is on, or when BatMadUmpire is off, the keeper
				// is not stumping, and the ball is neither a free hit nor a no-ball.
				if (InGamecontroller.SharedInstance.use_Power_BallMadUmpire || (!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && WicketKeeper.SharedInstance._currentState != new WicketKeeper.CurrentState(WicketKeeper.SharedInstance.stumping) && !InGamecontroller.SharedInstance.isFreeHit && !BallIndicatorScript.SharedInstance.isNoBall))
				{
					BatsmanScript.SharedInstance.isBatsManOut = true;
					BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Bowled out";
					BatsmanScript.SharedInstance.BatsmanObject.isOut = true;
					InGamecontroller.SharedInstance.WicketCount++;
					if (BowlerScript.SharedInstance != null && BowlerScript.SharedInstance.BowlerObject != null)
					{
						BowlerScript.SharedInstance.BowlerObject.Wickets++;
					}
					InGamecontroller.SharedInstance.THE_DESOLATOR_overWicketCount++;
					InGamecontroller.SharedInstance.THE_WRECKING_BALL_overWicketCount++;
					InGamecontroller.SharedInstance.updateTournamentWicketCount();
					InGamecontroller.SharedInstance.updateTotalWicketCount();
					// Marks the latest wicket-sequence entry as a wicket, so the list must already
					// hold an entry.
					InGamecontroller.SharedInstance.WicketSequenceList[InGamecontroller.SharedInstance.WicketSequenceList.Count - 1] = 1;
					Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.OUT, 1.2f);
					if (GameManager.SharedInstance.isFunMode)
					{
						PlayerPrefs.SetInt(InGamecontroller.SharedInstance.DataPrefix + "isBatsManOutSET", (!BatsmanScript.SharedInstance.isBatsManOut) ? 0 : 1);
					}
					WicketKeeper.SharedInstance.setCurrentStateTo(WICKET_KEEPER_STATES.APPEAL);
				}
				else if (InGamecontroller.SharedInstance.isFreeHit)
				{
					// On a free hit the umpire nods and a not-out effect shows; every other case
					// falls to a no-ball signal.
					Effects.SharedInstance.DisplayEffectAfter(EFFECTS.EFFECT_NOT_OUT, 1.2f);
					Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.NODDING, 1.2f);
				}
				else
				{
					Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.NO_BALL, 1.2f);
				}
				Fielder.fieldingActivated = false;
				// ishitToStump blocks later bat, wide and stump handling for this ball.
				this.ishitToStump = true;
				if (BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER)
				{
					// Range(0, 100) gives 0 to 99, so 61 rolls in 100 play SPIN_1.
					Stumps.SharedInstance.play((UnityEngine.Random.Range(0, 100) <= 60) ? STUMPS_ANIMATION.SPIN_1 : STUMPS_ANIMATION.SPIN_2);
				}
				else
				{
					Stumps.SharedInstance.play(STUMPS_ANIMATION.FAST_BALL_1);
				}
			}
			Fielder.MoveBowlerTowardBall = false;
			break;
		case "BatsMan":
			this.moveAccuracyBall = false;
			// A body contact is handled only for a delivery the bat has not already struck.
			if (!this.isBallThrownAtWeeketKeeper && !this.isHitToBat)
			{
				InGamecontroller.SharedInstance.takeRunDecision = true;
				if (!InGamecontroller.SharedInstance.AIRunDecision)
				{
					StartCoroutine("AIRunDelay");
				}
				if (InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
				{
					setBallVelocitToZero();
					// The vampire power hits the ball off the body. Power is PowerToHit when the
					// stored ground index is 1 or more, and 10 less otherwise. With PowerToHit 50
					// and bowlingSpeed 10, that is 50 times 10, or 500.
					this.shotPowerPercent = (PlayerPrefs.GetInt(InGamecontroller.SharedInstance.DataPrefix + "GroundIndex") >= 1) ? this.PowerToHit : (this.PowerToHit - 10);
					float hitPower = this.shotPowerPercent * this.bowlingSpeed;
					// An idle batsman sends the ball in a random backward heading; otherwise it
					// follows the shot direction.
					if (BatsmanScript.SharedInstance._currentState == new BatsmanScript.CurrentState(BatsmanScript.SharedInstance.idle))
					{
						// A temporary GameObject only supplies a random backward heading between
						// 110 and 250 degrees, and is destroyed right after.
						GameObject heading = new GameObject();
						heading.transform.rotation = Quaternion.Euler(0f, UnityEngine.Random.Range(110, 250), 0f);
						this.m_ballRigidbody.AddForce(hitPower * heading.transform.forward, ForceMode.Acceleration);
						Destroy(heading);
					}
					else
					{
						this.m_ballRigidbody.AddForce(hitPower * BatsmanScript.SharedInstance.shotDirection, ForceMode.Acceleration);
					}
				}
				// In either case the ball becomes a body hit under physics, the swipe and shot
				// controls turn off, and the bowler-fielder timer starts.
				this.isHitToBody = true;
				this.m_ballRigidbody.isKinematic = false;
				BatsmanScript.SharedInstance.isEnableSwipeHandler = false;
				BatsmanScript.SharedInstance.isShotButtonVisible = false;
				WicketKeeper.SharedInstance.runFlag = true;
				StartCoroutine(this.ActivateBowlerAsFielder());
			}
			break;
		}
	}

    /// <summary>
    /// Lets the AI batsman choose its shot, but only while the AI bats and the ball is still
    /// steering in.
    /// </summary>
    public void DelayCallAiShot()
    {
        if (!InGamecontroller.SharedInstance.isPlayerBatting && this.useTranslate == 1)
        {
            BatsmanScript.SharedInstance.setopponentState();
        }
    }
	
	/// <summary>
	/// Pushes the ball along the shot direction with shotPowerPercent times bowlingSpeed, for
	/// example 40 times 10, or 400. ForceMode.Acceleration ignores mass and one call acts for one
	/// physics step, so with a 0.02-second step the velocity changes by 8. isUsedBatPos first snaps
	/// the ball to TempPos.
	/// </summary>
	public void OnBatHit()
    {
        float hitpower = this.shotPowerPercent * this.bowlingSpeed;
        if (this.isUsedBatPos)
        {
            base.transform.position = BatsmanScript.SharedInstance.TempPos;
        }
        this.m_ballRigidbody.AddForce(hitpower * BatsmanScript.SharedInstance.shotDirection, ForceMode.Acceleration);
        this.setRendererON();
    }

	/// <summary>
	/// Resolves trigger zones by tag. Once the batsman is out, nothing here runs.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
        if (BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.isBatsManOut)
		{
			return;
		}

        switch (other.tag)
        {
            case "Bat":
                {
                    // With the fire-ball power, a bat contact is ignored entirely.
                    if (!InGamecontroller.SharedInstance.use_Power_FireBall)
                    {
                        MySound.playSound(SOUND_CLIP.BALL_HIT, base.transform, false);
                        this.moveAccuracyBall = false;
                        this.isBallGrounded = false;
                        // Only the first bat contact of an unstumped ball sets the power and
                        // launches it. The ball is hidden and stopped first, and OnBatHit shows it
                        // again. Later contacts still set the run flags and start another
                        // bowler-fielder timer.
                        if (!this.isHitToBat && !this.ishitToStump)
                        {
                            this.setRendererOff();
                            setBallVelocitToZero();
                            if (GameManager.SharedInstance.isFunMode)
                            {
                                setShortPercentFoFunMode();
                            }
                            else
                            {
                                setShortPercentForNormalMode();
                            }
                            OnBatHit();
                            this.isHitToBat = true;
                            this.isHitToBody = false;
                        }
                        InGamecontroller.SharedInstance.takeRunDecision = true;
                        WicketKeeper.SharedInstance.runFlag = true;
                        StartCoroutine(this.ActivateBowlerAsFielder());
                    }
                    break;
                }
            case "Ball_Cursor":
                {
                    // Reaching the cursor ends steering, as the collision path does; whichever
                    // comes first releases the ball.
                    if (this.useTranslate == 1)
                    {
                        this.useTranslate = 0;
                        BallScript.SharedInstance.m_ballRigidbody.isKinematic = false;
                        this.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = false;
                        BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed++;
                    }
                    break;
                }
            case "AccuracyZone":
                // While the AI bats, entering this zone during steering also triggers its shot
                // choice.
                this.isInAccuracyZone = true;
                if (!InGamecontroller.SharedInstance.isPlayerBatting && this.useTranslate == 1)
                {
                    BatsmanScript.SharedInstance.setopponentState();
                }
                break;
            default:
                if (other.tag == "Wk_Body")
                {
                    if (!isBallThrownAtWeeketKeeper)
                    {
                        // A bat-struck ball from one of these shot states passes the keeper's body
                        // without being taken.
                        if (isHitToBat && (BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP_RETURN || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.LEG_GLANCE || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.LEG_GLANCE_BOUNCE || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.LATE_CUT || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.LATE_CUT_BOUNCE || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SQUARE_CUT || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SQUARE_CUT_BOUNCE || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.UPPER_CUT || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.BYE_AREA || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.PULL)) return;
                        setBallAtWKeeper();
                    }
                }
                else if (other.tag == "WK_catchPos")
                {
                    setBallAtWKeeper();
                }
                else if (other.tag == "HideBall")
                {
                    // The same shot states pass this zone too. Otherwise a delivery is frozen and
                    // marked as with the keeper, so Update holds it at the gloves and hides it.
                    if (isHitToBat && (BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP_RETURN || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.LEG_GLANCE || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.LEG_GLANCE_BOUNCE || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.LATE_CUT || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.LATE_CUT_BOUNCE || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SQUARE_CUT || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SQUARE_CUT_BOUNCE || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.UPPER_CUT || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.BYE_AREA || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.PULL)) return;
                    if (!isBallThrownAtWeeketKeeper)
                    {
                        Debug.Log("Hiding Ball Here");
                        isBallAtWicketKeeper = true;
                        setBallVelocitToZero();
                        m_ballRigidbody.isKinematic = true;
                    }
                }
                else if (other.tag == "BackSide")
                {
                    if (GameManager.SharedInstance.isFunMode)
                    {
                        SharedInstance.StartCoroutine(SharedInstance.setInGameState(1.3f, INGAME_STATES.BOWLER_RETURN_BACK));

                    }
                }
                else if (other.tag == "StadiumBoundary")
                {
                    InGamecontroller.SharedInstance.AIRunDecision = false;
                    InGamecontroller.SharedInstance.stopCrowdSounds();
                    if (!isHitToBoundaryLine)
                    {
                        if (InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN)
                        {
                            // A ball grounded before the boundary is a four unless BatMadUmpire is
                            // on, and BallMadUmpire forces a four. Anything else, including a
                            // grounded ball under BatMadUmpire, is a six.
                            if ((!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && isBallGrounded) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
                            {
                                Effects.SharedInstance.DisplayEffectAfter(EFFECTS.EFFECT_4_RUNS, 0.4f);
                                if (this.isHitToBat)
                                {
                                    // Range(0, 3) picks one of three clips starting at FOUR_1, so
                                    // those SOUND_CLIP members must be consecutive; the six picks
                                    // from four clips starting at SIX_1.
                                    MySound.playCommentary(SOUND_CLIP.FOUR_1 + UnityEngine.Random.Range(0, 3), base.transform, false);
                                }
                                InvokeRepeating("waitForBallToGround_Four", 0.4f, 0.1f);
                                FourCommentryIndex++;
                                if (FourCommentryIndex >= 4)
                                {
                                    FourCommentryIndex = 0;
                                }

                            }
                            else
                            {
                                Effects.SharedInstance.DisplayEffectAfter(EFFECTS.EFFECT_6_RUNS, 0.2f);
                                MySound.playCommentary(SOUND_CLIP.SIX_1 + UnityEngine.Random.Range(0, 4), base.transform, false);
                                InvokeRepeating("waitForBallToGround_Six", 0.1f, 0.1f);
                                SixCommentryIndex++;
                                if (SixCommentryIndex >= 3)
                                {
                                    SixCommentryIndex = 0;
                                }
                            }
                        }
                        // Set even on the toss screen, so the boundary is handled at most once for
                        // each ball.
                        isHitToBoundaryLine = true;
                    }
                }
                else if (other.tag == "Fielder_DeadZone")
                {
                    // Entering this zone stops fielding and the AI run decision; leaving it, in
                    // OnTriggerExit, can start fielding.
                    Fielder.fieldingActivated = false;
                    InGamecontroller.SharedInstance.AIRunDecision = false;
                }
                else if (other.tag == "WK_RightSide")
                {
                    // The side zones matter only for a throw; they tell the keeper which side to
                    // stump from.
                    if (isBallThrownAtWeeketKeeper)
                    {
                        WicketKeeper.SharedInstance.stumpRightSide = true;
                    }
                }
                else if (other.tag == "WK_LeftSide")
                {
                    if (isBallThrownAtWeeketKeeper)
                    {
                        WicketKeeper.SharedInstance.stumpRightSide = false;
                    }
                }
                else if (other.tag == "NearPointToBall")
                {

                }
                else if (other.tag == "Wide")
                {
                    // The named collider marks a wide directly. The checks below also call a wide
                    // from the ball's x: for right-handers at x 1 or more and at or past the
                    // batsman's x, and for left-handers at x -1 or less and at or past the mirror
                    // of his x. Each needs a delivery untouched by bat, body, stumps or keeper, no
                    // no-ball and no BallMadUmpire.
                    if (other.transform.name == "Wide - Collider")
                    {
                        if (!BallIndicatorScript.SharedInstance.isNoBall && !this.ishitToStump && !isHitToBat && !isHitToBody && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !isBallThrownAtWeeketKeeper && !isBallAtWicketKeeper)
                        {
                            isWideBall = true;
                            m_ballRigidbody.isKinematic = false;
                            WicketKeeper.SharedInstance.setWicketKeeperState();
                            if (!InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !WicketKeeper.SharedInstance.isPlayingDive)
                            {
                                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.WIDE);
                            }
                        }
                    }
                    if (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RIGHT_HAND_BATSMAN && transform.position.x >= 1)
                    {
                        if (transform.position.x >= BatsmanScript.SharedInstance.transform.position.x)
                        {
                            if (!BallIndicatorScript.SharedInstance.isNoBall && !this.ishitToStump && !isHitToBat && !isHitToBody && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !isBallThrownAtWeeketKeeper && !isBallAtWicketKeeper)
                            {
                                isWideBall = true;
                                m_ballRigidbody.isKinematic = false;
                                Debug.LogError(">>>>>>>>>Wwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwww 1");
                                WicketKeeper.SharedInstance.setWicketKeeperState();
                                if (!InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !WicketKeeper.SharedInstance.isPlayingDive)
                                {
                                    Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.WIDE);
                                }
                            }
                        }
                    }
                    if (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LEFT_HAND_BATSMAN)// Left hand Batsman check 
                    {
                        if (transform.position.x <= -1)
                        {
                            // With the batsman at x 1.5, a left-hander's wide here needs the ball
                            // at x -1.5 or less.
                            if (transform.position.x <= -BatsmanScript.SharedInstance.transform.position.x)
                            {
                                if (!BallIndicatorScript.SharedInstance.isNoBall && !this.ishitToStump && !isHitToBat && !isHitToBody && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !isBallThrownAtWeeketKeeper && !isBallAtWicketKeeper)
                                {
                                    isWideBall = true;
                                    m_ballRigidbody.isKinematic = false;
                                    Debug.LogError(">>>>>>>>>Wwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwww  2");
                                    WicketKeeper.SharedInstance.setWicketKeeperState();
                                    if (!InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !WicketKeeper.SharedInstance.isPlayingDive)
                                    {
                                        Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.WIDE);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (other.tag == "FunRun")
                {
                    // The run zone hides and stops the ball.
                    this.setRendererOff();
                    this.setBallVelocitToZero();
                    if (this.runIndex == 2)
                    {
                        this.runIndex = UnityEngine.Random.Range(2, 3);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Polled every 0.1 seconds until the ball lands. It then gives the six, or a no-ball with the
    /// six flagged, stops the ball, brings the fielders back and cancels itself.
    /// </summary>
    private void waitForBallToGround_Six()
    {
        if (isBallGrounded)
        {
            if (BallIndicatorScript.SharedInstance.isNoBall)
            {
                Umpire.SharedInstance.showSixDecision = true;
                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
            }
            else
            {
                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.SIX);
            }
            setBallVelocitToZero();
            InGamecontroller.SharedInstance.spawnFielders();
            CancelInvoke("waitForBallToGround_Six");
        }
    }

    /// <summary>
    /// Unlike the six check, this does not look at grounding, so it acts on its first call, 0.4
    /// seconds after scheduling.
    /// </summary>
    private void waitForBallToGround_Four()
    {
        if (BallIndicatorScript.SharedInstance.isNoBall)
        {
            Umpire.SharedInstance.showFourDecision = true;
            Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
        }
        else
        {
            Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.FOUR);
        }
        setBallVelocitToZero();
        InGamecontroller.SharedInstance.spawnFielders();
        CancelInvoke("waitForBallToGround_Four");
    }
    
    
    /// <summary>
    /// Withholds the AI run decision for 1.5 seconds, then grants it unless the ball has meanwhile
    /// reached the keeper or a fielder.
    /// </summary>
    private IEnumerator AIRunDelay()
	{
		InGamecontroller.SharedInstance.AIRunDecision = false;
		yield return new WaitForSeconds(1.5f);
		if (!this.isBallThrownAtWeeketKeeper && !this.isBallAtWicketKeeper && !BallScript.SharedInstance.isBallInFielderHand)
		{
			InGamecontroller.SharedInstance.AIRunDecision = true;
		}
		yield break;
	}

	private void OnTriggerExit(Collider other)
	{
		switch (other.tag)
		{
		case "AccuracyZone":
			this.isInAccuracyZone = false;
			break;
		case "cameraDeadZone":
			// After a bat hit, the camera starts following the ball once the ball leaves this
			// zone.
			if (this.isHitToBat && !this.isBallAtWicketKeeper && !this.isBallThrownAtWeeketKeeper && !this.isBallInFielderHand)
			{
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
			}
			break;
		case "CameraBoundary":
			// Past the camera boundary, the camera only looks at a grounded ball while fielders
			// chase it.
			if (Fielder.fieldingActivated && !GameManager.SharedInstance.isFunMode && !this.isBallInFielderHand && !this.isFielderWaitingForBall)
			{
				if (this.isBallGrounded)
				{
					CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.JUST_LOOK_AT_BALL);
				}
			}
			break;
		case "Fielder_DeadZone":
			
			// Fielding starts only during play and only if the bowler has not taken over as
			// fielder. Outside fun mode, with no keeper result, the AI run delay also starts.
			if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY && !this.isActivateBowlerAsFielder)
			{
				if (!this.isBallAtWicketKeeper && !this.isBallThrownAtWeeketKeeper && !GameManager.SharedInstance.isFunMode)
				{
                    if (!this.isHitToBat)
                    {
                        Debug.LogError("SMOOTH_FOLLOW_BALL-------"+2);
                    }
					if (!InGamecontroller.SharedInstance.AIRunDecision)
					{
						StartCoroutine("AIRunDelay");
					}
				}
				Fielder.fieldingActivated = true;
			}
			break;
		// Leaving the first and second run zones raises runIndex to 2 and 3, which showRunsEffect
		// then credits.
		case "Run_1":
			this.runIndex = 2;
			break;
		case "Run_2":
			this.runIndex = 3;
            break;
		default:
			break;
		}
	}

    /// <summary>
    /// Waits sec seconds, then moves the game to state only if play is still on, the batsman is
    /// inside his crease, the keeper is not stumping and throwBallOnStump is clear. On a no-ball it
    /// shows the free-hit effect and a no-ball call instead.
    /// </summary>
    public IEnumerator setInGameState(float sec, INGAME_STATES state)
    {
        yield return new WaitForSeconds(sec);
        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY && InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION && BatsmanScript.SharedInstance.insideCrease && WicketKeeper.SharedInstance._currentState != new WicketKeeper.CurrentState(WicketKeeper.SharedInstance.stumping) && !this.throwBallOnStump)
        {
            if (BallIndicatorScript.SharedInstance.isNoBall)
            {
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
            }
            else
            {
                InGamecontroller.SharedInstance.setCurrentInGameStateTo(state);
            }
        }
    }
	
	public void setBallVelocitToZero()
	{
		// Kinematic bodies are left untouched.
		if (!this.m_ballRigidbody.isKinematic)
		{
			this.m_ballRigidbody.velocity = Vector3.zero;
		}
	}

	/// <summary>
	/// Moves objectTrans along a lob to target. lerpPos grows by deltaTime times speed, the
	/// straight lerp from startPos is lifted by trajectoryHeight times sin(pi times lerpPos), and
	/// the end point tracks the gloves as they move. With speed 0.5 and height 10, after one second
	/// lerpPos is 0.5, so the ball is midway and 10 units up; at 1 the sine is 0 and the ball sits
	/// on the target.
	/// </summary>
	public void LobTrajectory(Transform objectTrans, Transform target)
	{
		if (startPos == Vector3.zero)
		{
			startPos = objectTrans.position;
			lerpPos = 0f;
		}
		// Called from FixedUpdate, where Time.deltaTime gives the fixed step.
		this.lerpPos = Mathf.Clamp(this.lerpPos + Time.deltaTime * this.speed, 0f, 1f);
        this.DistBetweemBAndW = Vector3.Distance(objectTrans.position, target.position);
        if (this.DistBetweemBAndW < 1)
        {
            CamManager.Instance.ActivateBallFollowinCamera = false;
        }
        // Every step asks the camera manager to adjust while the ball is in flight.
        CamManager.Instance.StartAdjusting = true;
        objectTrans.position = Vector3.Lerp (this.startPos, target.position, this.lerpPos);
		objectTrans.position = new Vector3 (objectTrans.position.x, objectTrans.position.y + this.trajectoryHeight * Mathf.Sin (this.lerpPos * Mathf.PI), objectTrans.position.z);
    }

	/// <summary>
	/// Sets the throw's speed and height.
	/// </summary>
	public void setNearLobTrajectoryVariables(float Speed, float TrajectoryHeight)
	{
		speed = Speed;
		trajectoryHeight = TrajectoryHeight;
	}

	/// <summary>
	/// A fixed speed of 1.5 finishes the lob in about 0.67 seconds.
	/// </summary>
	public void setNearLobTrajectoryVariables(float TrajectoryHeight)
	{
		speed = 1.5f;
		trajectoryHeight = TrajectoryHeight;
	}

	/// <summary>
	/// A speed of 1 makes the underarm lob take one second.
	/// </summary>
	public void SetUnderArmSpeed(float TrajectoryHeight)
	{
		speed = 1f;
		trajectoryHeight = TrajectoryHeight;
	}
    
    /// <summary>
    /// Cache behind SharedInstance, filled on first lookup.
    /// </summary>
    private static BallScript _instance = null;

}
