/*
 * Drives the bowler's delivery as a state machine. setCurrentStateTo records a BOWLER_STATES
 * value, sets up animation, camera, positions and game flags for it, stores the per-frame handler
 * in _currentState, and passes the state on to the Animator through BowlerAnimation. Update calls
 * that handler on each in-game frame, and the handlers advance the machine themselves: idle-to-run
 * leads to the run cycle, and the throw leads to body settlement and then to swapping in the
 * Fielder object. SetBowlerDetailsObject is called once per over to pick the bowler and reset
 * per-over counters, and CreateBall activates and aims the ball, then records a good ball or a
 * no-ball. Other scripts are reached through their SharedInstance singletons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BowlerScript : MonoBehaviour {
    /// <summary>
    /// The state last passed to setCurrentStateTo. It keeps the unshifted value even for spin
    /// bowlers, whose animator value is offset by 5 later in that method.
    /// </summary>
    public BOWLER_STATES currentState = BOWLER_STATES.IDLE;
    public delegate void CurrentState();
    /// <summary>
    /// Per-frame handler for the current state. Update does nothing while it is null, so nothing
    /// runs until setCurrentStateTo is first called, for example from StartBowler.
    /// </summary>
    public CurrentState _currentState = null;

    public BOWLER_TYPE bowlerType;
    /// <summary>
    /// Indexed directly in the IDLE_TO_RUN_POSE case, so entries 11 to 14 must exist.
    /// </summary>
    public AnimationClip[] animationClip;
    public Animation animation_Child;
    public Animator Bowler_Animator;
    public Animation animation_Parent;
    public Transform BallToThrow;
    public Transform BallReleasePosition;
    private static BowlerScript _instance = null;
    public float animationSpeed;
    public float BallThrowAnimationSpeed;
    public float ballReleaseNormalizedTime;
    public float delayForIdealToRun;

    public Player_Details BowlerObject;
    public GameObject Fielder;
    public SkinnedMeshRenderer SkinMeshRenderer;

    public Transform ReturnBackLeftPosition;
    public Transform ReturnBackRightPosition;

    public bool releaseBall;


    /// <summary>
    /// / Single ton
    /// </summary>

    public static BowlerScript SharedInstance {
        get  {
            // Looked up lazily with FindObjectOfType on first access and then cached. OnDestroy
            // clears the cache, so a later access searches again instead of returning the
            // destroyed component.
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(BowlerScript)) as BowlerScript;
            }
            return _instance;
        }
    }
    void OnDestroy() {
        _instance = null;
    }

    [Header("---Testing Bowler---")]
    public bool Test;
    #region START_FUNCTION
    /// <summary>
    /// Resets rotation to zero and enters IDLE, which positions the bowler through SpawnBowler and
    /// hides the Fielder object.
    /// </summary>
    public void StartBowler() {
        if (animation_Parent == null) {
            animation_Parent = GetComponent<Animation>();
        }

        transform.eulerAngles = new Vector3(0, 0, 0);
        setCurrentStateTo(BOWLER_STATES.IDLE);
    }

    /// <summary>
    // Sets details of the bowler object.
    /// </summary>
    public void SetBowlerDetailsObject()
    {
        // The bowler comes from the side the player is not batting for: the opponent team when the
        // player bats, the player's own team otherwise. Both are indexed by
        // GameManager.BowlerIndex.
        if (InGamecontroller.SharedInstance.isPlayerBatting)
        {
            BowlerObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BowlerIndex];
        }
        else
        {
            BowlerObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BowlerIndex];
        }

        SetBowlerType(BowlerObject.BowlerBowlingType);

        // Snapshot of match runs at the start of the over. When the player bats, the same value
        // also seeds both run-based achievement baselines below.
        InGamecontroller.SharedInstance.RunsAtStartOfOver = InGamecontroller.SharedInstance.CurrentMatchRuns;
        if (InGamecontroller.SharedInstance.isPlayerBatting)
        {
            // Per-over achievement counters and checks are reset only for the side the player is
            // on: boundary counts when batting, wicket counts when bowling.
            InGamecontroller.SharedInstance.fourHitCount_serialHitter = 0;
            InGamecontroller.SharedInstance.fourHitCount_BoundaryBlaster = 0;
            InGamecontroller.SharedInstance.sixHitCount_POWER_HITTER = 0;
            InGamecontroller.SharedInstance.sixHitCount_ThunderBlade = 0;

            InGamecontroller.SharedInstance.Achievement_RunsAtStartOfOver_20 = InGamecontroller.SharedInstance.CurrentMatchRuns;
            InGamecontroller.SharedInstance.Achievement_RunsAtStartOfOver_30 = InGamecontroller.SharedInstance.CurrentMatchRuns;

            InGamecontroller.SharedInstance.Check_BALL_BLASTER = true;
            InGamecontroller.SharedInstance.Check_GOLDEN_OVER_BAT = true;
        }
        else
        {
            InGamecontroller.SharedInstance.THE_DESOLATOR_overWicketCount = 0;
            InGamecontroller.SharedInstance.THE_WRECKING_BALL_overWicketCount = 0;
            InGamecontroller.SharedInstance.Check_BATSMEN_DILEMMA = true;
            InGamecontroller.SharedInstance.Check_BATSMEN_NIGHTMARE = true;
        }

        bowlerRunsAtStartOfOver = BowlerObject.BowlerRuns;
        if (InGamecontroller.SharedInstance.isPlayerBatting)
        {
            // Random.Range with integer arguments excludes the maximum, so the fielding layout
            // index is 0 to 9. Fun mode always uses layout 0, and fielders are spawned only when
            // the player bats.
            InGamecontroller.SharedInstance.FieldingIndex = GameManager.SharedInstance.isFunMode ? 0 : UnityEngine.Random.Range(0, 10);
            InGamecontroller.SharedInstance.spawnFielders();
        }
        BowlerObject.goodBallsThrown = 0;

        GameManager.SharedInstance.OverChange = false;
    }
    #endregion

    #region HELPER_FUNCTION
    /// <summary>
    /// Order matters here. currentState is stored first, then the case sets up the handler and side
    /// effects, and only then is the state, possibly shifted for spin bowlers, sent to the
    /// Animator. The FIELDER case returns early, so it sends nothing to the Animator.
    /// </summary>
    public void setCurrentStateTo(BOWLER_STATES state) {
        currentState = state;

        switch(state) {
            case BOWLER_STATES.IDLE:
                SpawnBowler();
                _currentState = idle;
                animationSpeed = IdleAnimSpeed;

                Fielder.gameObject.SetActive(false);
            break;

            case BOWLER_STATES.IDLE_TO_RUN_POSE:
                _currentState = idleToRunPose;
                animationSpeed = idleToRunPoseAnimSpeed;
                if (InGamecontroller.SharedInstance != null) {
                    InGamecontroller.SharedInstance.isSelectPowerUp = true;
                }
                if (bowlerType == BOWLER_TYPE.SPIN_BOWLER) {
                    if (!Test) {
                        // Clip index: spin bowlers use 12 from the left side and 14 from the
                        // right, other bowlers use 11 and 13. Test mode always takes the left-side
                        // clip.
                        animation_Parent.clip = animationClip[12 + (InGamecontroller.SharedInstance.isLeftSideBowler ? 0 : 2)];
                    } else {
                        animation_Parent.clip = animationClip[12];
                    }
                } else {
                    if (!Test) {
                        animation_Parent.clip = animationClip[11 + (InGamecontroller.SharedInstance.isLeftSideBowler ? 0 : 2)];
                    } else {
                        animation_Parent.clip = animationClip[11];
                    }
                }
                animation_Parent.Play();
                SkinMeshRenderer.enabled = true;
                if (BallScript.SharedInstance != null) {
                    BallScript.SharedInstance.setRendererOff();
                }

                if (InGamecontroller.SharedInstance != null) {
                    if (InGamecontroller.SharedInstance.isPlayerBatting) {
                        BatsmanScript.SharedInstance.isBattingPos = true;
                    }
                }

                CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.FOLLOW_BOWLER);
            break;

            case BOWLER_STATES.RUNCYCLE:
                // Both bowler types take the release point from SpinPos: element 0 for a left-side
                // bowler and 1 otherwise.
                if (bowlerType == BOWLER_TYPE.SPIN_BOWLER) {
                    if (InGamecontroller.SharedInstance.isLeftSideBowler) {
                        BallReleasePosition = SpinPos[0];
                    } else {
                        BallReleasePosition = SpinPos[1];
                    }
                } else {
                    if (InGamecontroller.SharedInstance.isLeftSideBowler) {
                        BallReleasePosition = SpinPos[0];
                    } else {
                        BallReleasePosition = SpinPos[1];
                    }
                }

                _currentState = runCycle;
                animationSpeed = RunCycleAnimationSpeed;

                if (bowlerType == BOWLER_TYPE.MEDIUM_FAST_BOWLER || bowlerType == BOWLER_TYPE.FAST_BOWLER) {
                    CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.FOLLOW_BOWLER);
                }

                InGamecontroller.SharedInstance.showLaftButton = true;

                if (InGamecontroller.SharedInstance.isFreeHit) {
                    InGamecontroller.SharedInstance.isResetFreeHitFlag = true;
                }
            break;

            case BOWLER_STATES.THROWBALL:
                if (BatsmanScript.SharedInstance != null) {
                    BatsmanScript.SharedInstance.RunningRuns = 0;
                }
                if (InGamecontroller.SharedInstance != null) {
                    InGamecontroller.SharedInstance.AIRunDecision = false;
                }
                _currentState = throwBall;
                animationSpeed = BallThrowAnimationSpeed;

                if (InGamecontroller.SharedInstance != null) {
                    InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.READY_TO_PLAY);
                }

                // releaseBall arms throwBall, but the ball is created only once the coroutine
                // below also sets ThrowBall, so the delay decides when the ball leaves the hand. A
                // spin bowler waits a fixed 1.68 seconds; others wait TimeToThrow.
                releaseBall = true;

                if (bowlerType == BOWLER_TYPE.SPIN_BOWLER) {
                    StartCoroutine(waitToThrowBall(1f + .68f));
                } else {
                    StartCoroutine(waitToThrowBall(TimeToThrow));
                }

                if (InGamecontroller.SharedInstance != null) {
                    if (InGamecontroller.SharedInstance.use_Power_SpeedBall || InGamecontroller.SharedInstance.use_Power_BallMadUmpire) {
                        BallIndicatorScript.SharedInstance.isNoBall = false;
                    }
                }

            break;

            case BOWLER_STATES.BODY_SETTLEMENT_1:
                _currentState = bodySettlement;

                if (InGamecontroller.SharedInstance != null) {
                    InGamecontroller.SharedInstance.isSelectPowerUp = false;
                }
            break;

            case BOWLER_STATES.WALKCYCLE:
                _currentState = walkCycle;
                animationSpeed = 1.2f;
                    // The walk back faces the same way as the return-back marker for the bowler's
                    // side.
                    transform.localEulerAngles = InGamecontroller.SharedInstance.isLeftSideBowler ? ReturnBackLeftPosition.localEulerAngles : ReturnBackRightPosition.localEulerAngles;
            break;

            case BOWLER_STATES.FIELDER:
                _currentState = fielder;
                // The Fielder takes over the bowler's current pose. SetBowlerType then moves this
                // object back to its start mark before it is deactivated, which also stops this
                // Update. ThrowBall is cleared so the next delivery has to wait for its own
                // coroutine again.
                this.Fielder.transform.position = this.transform.position;
                this.Fielder.transform.rotation = this.transform.rotation;
                this.Fielder.SetActive(true);
                SetBowlerType(bowlerType);
                this.gameObject.SetActive(false);
                this.ThrowBall = false;
                InGamecontroller.SharedInstance.OncePerBall = false;
                return;

            case BOWLER_STATES.BOWLER_RETURN_BACK:
                _currentState = bowlerReturnBack;
                SkinMeshRenderer.enabled = true;
                animationSpeed = 1.8f;
                transform.position = InGamecontroller.SharedInstance.isLeftSideBowler ? ReturnBackLeftPosition.position : ReturnBackRightPosition.position;
            break;
        }

        // Spin bowlers send animator values 5 higher than the state, except when returning back.
        // For example, a state value of 1 reaches BowlerAnimation as 1 for a fast bowler, setting
        // BowlerType to 1, and as 6 for a spinner, setting BowlerType to 3.
        if (bowlerType ==BOWLER_TYPE.SPIN_BOWLER)
        {
            if (currentState != BOWLER_STATES.BOWLER_RETURN_BACK)
            {
                state += 5;
            }
        }

        BowlerAnimation((int)state);
    }

    #region Animation
    /// <summary>
    /// Translates the integer into Animator parameters. Values with no case, such as 2 or a
    /// spinner's shifted 5 and 8, leave the Animator unchanged. Both body-settle values set Reset
    /// to 1, and only the idle value sets Reset back to 0.
    /// </summary>
    void BowlerAnimation (int state)
    {
        switch (state)
        {
            case 0://Bowler Idle

                Bowler_Animator.SetInteger("BowlerType", 0);
                Bowler_Animator.SetInteger("Reset", 0);
                break;
            case 1://Bowler Idle To Run

                Bowler_Animator.SetInteger("BowlerType", 1);
                break;
            case 3://Bowler Throw Ball

                Bowler_Animator.SetInteger("DeliverBall", 1);
                break;
            case 6://Spin Bowler Idle To Run

                Bowler_Animator.SetInteger("BowlerType", 3);

                break;
            case 4://Bowler BodySettle

                Bowler_Animator.SetInteger("Reset", 1);
                break;
            case 9://Spin Bowler BodySettle

                Bowler_Animator.SetInteger("Reset", 1);
                break;
        }
    }
    #endregion
    #endregion

    #region UPDATE_FUNCTION
    // Update is called once per frame
    void Update() {
        // Nothing runs before a state has been set or outside the in-game GAME_STATE.
        if (_currentState == null)
            return;

        if (GameStates.currentState != GAME_STATE.INGAME)
            return;

        _currentState();

        // While the pitch, ball cursor or bowling speed is being chosen, the bowler is pinned
        // every frame to the start mark for its type and side, overriding any other movement.
        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH ||
            InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR ||
            InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BOWLING_SPEED) {
            if (bowlerType == BOWLER_TYPE.SPIN_BOWLER) {
                if (InGamecontroller.SharedInstance.isLeftSideBowler) {
                    transform.position = Spin_BowlerPos[0].position;
                } else {
                    transform.position = Spin_BowlerPos[1].position;
                }

            } else {
                if (InGamecontroller.SharedInstance.isLeftSideBowler) {
                    transform.position = Fast_BowlerPos[0].position;
                } else {
                    transform.position = Fast_BowlerPos[1].position;
                }
            }
        }
    }
    #endregion

    #region HELPER_FUNCTION
    public void idle() {

    }

    public void idleToRunPose() {
        // Checks layer 0's current Animator state by name every frame; the move to RUNCYCLE
        // happens on the first frame it reads Idle.
        if (Bowler_Animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            setCurrentStateTo(BOWLER_STATES.RUNCYCLE);
        }
    }

    public void runCycle() {
    }

    /// <summary>
    /// Started once per THROWBALL entry. After the wait it takes the batsman out of batting pose
    /// and sets ThrowBall, which throwBall polls.
    /// </summary>
    private IEnumerator waitToThrowBall(float sec) {
        yield return new WaitForSeconds(sec);
        if (BatsmanScript.SharedInstance != null) {
            BatsmanScript.SharedInstance.isBattingPos = false;
        }
        ThrowBall = true;
    }
    public Transform ball;
    public Transform FastBowlerPos;
    public Transform SpinBowlerPos;
    public void throwBall() {
        // The ball is created on the first frame where both releaseBall and ThrowBall are true.
        // Both are then cleared, so the ball is created once per delivery.
        if (releaseBall) {
            if (ThrowBall)
            {
                if (InGamecontroller.SharedInstance != null)
                {
                    if (InGamecontroller.SharedInstance.use_Power_SpeedBall || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
                    {
                        BallIndicatorScript.SharedInstance.isNoBall = false;
                    }
                }
                if (ball != null)
                {
                    ball.transform.position = BallReleasePosition.position;
                    ball.transform.rotation = BallReleasePosition.rotation;
                }
                if (ball != null)
                {
                    ball.transform.position = BallReleasePosition.position;
                    ball.transform.rotation = BallReleasePosition.rotation;
                }
                CreateBall();
                releaseBall = false;
                ThrowBall = false;
            }
        }

        // From that frame on, every frame in this state hides the button and queues
        // DelayBowlerToFielder half a second later.
        if (!releaseBall) {
            if (InGamecontroller.SharedInstance != null) {
                InGamecontroller.SharedInstance.showLaftButton = false;
            }
            Invoke("DelayBowlerToFielder", 0.5f);
        }
    }

    void DelayBowlerToFielder() {
        // throwBall queued one of these each frame until the first ran; the rest are dropped.
        CancelInvoke("DelayBowlerToFielder");
        setCurrentStateTo(BOWLER_STATES.BODY_SETTLEMENT_1);
    }

    public void bodySettlement() {
        // Waits for the legacy Animation component, not the Animator, to stop playing. In fun mode
        // the bowler stays in this state instead of becoming a fielder.
        if (!GetComponent<Animation>().isPlaying) {
            if (!GameManager.SharedInstance.isFunMode) {
                setCurrentStateTo(BOWLER_STATES.FIELDER);
            }
        }
    }

    private void fielder() {
        SkinMeshRenderer.enabled = false;
    }

    /// <summary>
    /// Steps in order: batting input and the pitch collider are prepared, the ball is activated at
    /// the release point and aimed at BallScript's target with the indicator's chosen speed, the
    /// ball counter advances and per-ball flags are cleared, and then the delivery is logged.
    /// </summary>
    private void CreateBall() {

        if (GameManager.SharedInstance != null) {
            if (!GameManager.SharedInstance.isFunMode) {
                // Swipe batting input is enabled only outside both fun mode and button mode.
                if (!GameManager.SharedInstance.isButtonMode) {
                    BatsmanScript.SharedInstance.isEnableSwipeHandler = true;
                }
            }
        }

        if (BallScript.SharedInstance != null) {
            BallScript.SharedInstance.m_pitchCollider.enabled = true;
            BallScript.SharedInstance.isInAccuracyZone = true;
        }

        if (ball != null) {
            ball.gameObject.SetActive(true);
            ball.transform.position = BallReleasePosition.position;
            ball.transform.rotation = BallReleasePosition.rotation;

            if (BallScript.SharedInstance != null) {
                BallScript.SharedInstance.useTranslate = 1;
                BallScript.SharedInstance.bowlingSpeed = BallIndicatorScript.SharedInstance.GetBowlingspeed();
                BallScript.SharedInstance.transform.LookAt(BallScript.SharedInstance.target);
                BallScript.SharedInstance.setRendererON();
            }
        }

        if (InGamecontroller.SharedInstance) {
            InGamecontroller.SharedInstance.NoOfBallsThrown = InGamecontroller.SharedInstance.NoOfBallsThrown + 1;
            InGamecontroller.SharedInstance.Once = false;
            InGamecontroller.SharedInstance.oncePerPitchShow = false;
        }

        if ( BallIndicatorScript.SharedInstance != null && Umpire.SharedInstance != null)
        {
            // A no-ball is logged when the indicator marked one and the umpire's ShoulderNoBall
            // flag is off. It adds one extra to the bowler and one to the game, one run to the
            // match total, and saves the match state. Otherwise the ball is logged as good, and
            // nothing is logged if either singleton is missing.
            if (BallIndicatorScript.SharedInstance.isNoBall  && !Umpire.SharedInstance.ShoulderNoBall) {
                InGamecontroller.SharedInstance.BallsTypeList.Add(BALL_TYPE.NO_BALL);
                if (SharedInstance != null)
                {
                    if (SharedInstance.BowlerObject != null)
                    {
                        SharedInstance.BowlerObject.BowlerExtras += 1;
                    }
                }
                InGamecontroller.SharedInstance.TotalGameExtras = InGamecontroller.SharedInstance.TotalGameExtras + 1;
                InGamecontroller.SharedInstance.CurrentMatchRuns = InGamecontroller.SharedInstance.CurrentMatchRuns + 1;
                InGamecontroller.SharedInstance.SaveIngameMatchPrefs();
            }
            else {
                InGamecontroller.SharedInstance.BallsTypeList.Add(BALL_TYPE.GOOD_BALL);
            }
        }

        if (GameManager.SharedInstance != null)
        {
            if (GameManager.SharedInstance.isFunMode)
            {
                InGamecontroller.SharedInstance.no_FunBallsPlayed += 1;
            }
        }
    }

    public void SetBowlerType(BOWLER_TYPE Type)
    {
        // Fun mode always forces a medium-fast bowler, whatever type is requested. Fast and
        // medium-fast bowlers share the same start mark.
        bowlerType = GameManager.SharedInstance.isFunMode ? BOWLER_TYPE.MEDIUM_FAST_BOWLER : Type;
        switch (bowlerType)
        {
            case BOWLER_TYPE.FAST_BOWLER:
            case BOWLER_TYPE.MEDIUM_FAST_BOWLER:
                transform.position = FastBowlerPos.position;
                break;
            case BOWLER_TYPE.SPIN_BOWLER:
                transform.position = SpinBowlerPos.position;
                break;
        }
    }

    public void SpawnBowler() {
        // During the batting hand tutorial the bowler is always fast. Otherwise the current type
        // is applied again, which moves the bowler to its start mark.
        if (BatsManHandTutorial.Instance.StartTutorial)
        {
            SetBowlerType(BOWLER_TYPE.FAST_BOWLER);
        }
        else
        {
            SetBowlerType(bowlerType);
        }
        
    }

    private void bowlerReturnBack() {
    }

    private void walkCycle() {
        // Moves 0.45 × 20 = 9 units per second along the bowler's local forward axis, scaled by
        // frame time.
        transform.Translate((0.45f * 20) * Vector3.forward * Time.deltaTime);
    }
    #endregion

    #region Variables Of Bowler Handl Tutorial
    [Header("When To ThrowBall")]
    public float TimeToThrow;
    [Header("----Ball Poss When Throw----")]
    public Transform[] SpinPos;
    /// <summary>
    /// Runs the bowler had conceded when the over started, set in SetBowlerDetailsObject.
    /// </summary>
    public int bowlerRunsAtStartOfOver;
    /// <summary>
    /// Start marks pinned in Update: element 0 for a left-side bowler and 1 otherwise, the same
    /// indexing used for SpinPos.
    /// </summary>
    public Transform[] Spin_BowlerPos;
    public Transform[] Fast_BowlerPos;
    #endregion
 
    public float IdleAnimSpeed;
    public float idleToRunPoseAnimSpeed;
    public float RunCycleAnimationSpeed;
    /// <summary>
    /// Set by waitToThrowBall, and cleared once the ball is created or when the bowler turns into a
    /// fielder.
    /// </summary>
    public bool ThrowBall;
}
