/*
 * Drives the main gameplay camera each frame from the state held by CameraManager.SharedInstance.
 * Update first moves every shot-camera anchor to its configured position, then chooses between
 * this camera and the umpire camera, then dispatches to one State_ method. Most states read a
 * fixed CamData entry from CameraPlacementController's data file, find the matching anchor in
 * CamPos and the target in Targets, and then place, zoom and aim the camera. State_FollowBowler
 * depends on State_ShowPitch having run first: within this class, only State_ShowPitch sets
 * FoolowBowl to true and seeds FovAngle. Ball following carries state across frames in
 * pickedCamPos, Cur_CamPos, BallIsUpOrDown and BallIsLeftOrRight.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class CameraSystem2 : MonoBehaviour
{
    public static CameraSystem2 Instance;
    public CAMERA_TYPES cameraState;
    internal float DistOfCamAndCenter,DistOfCamAndBowlerIdlePos;
    public float DistOfBallAndCam,DistOfBowlerAndCam;
    internal float DistOfBallAndPitch;
    internal float DotProductOfBallAndCam,DotProductOfBallAndPitch;
    /// <summary>
    /// Cosines of the ball's direction from Center against Center.forward and Center.right, each in
    /// -1..1. They are written only when the shot target is the ball and are read on the next frame
    /// to choose the camera side.
    /// </summary>
    public float BallIsUpOrDown,BallIsLeftOrRight;
    public float SpeedToFollow = 1f;
    /// <summary>
    /// BaseValue holds a starting field of view in the bowler and pitch states. In State_FollowBall
    /// it holds the half-width visible at the pitch centre. FovAngle carries the field of view
    /// between frames.
    /// </summary>
    public float BaseValue, FovAngle;
    /// <summary>
    /// Both lists are searched by enum value. Each state expects a matching entry; without one,
    /// Find returns null and reading .transform throws.
    /// </summary>
    public List<TargetType> Targets;
    public List<PossitionType> CamPos;
    public Transform[] EastSideCam;
    public Transform[] WestSideCam;
    /// <summary>
    /// One of these is chosen at random once per delivery in ForBallFollowing, so the array must
    /// not be empty.
    /// </summary>
    public Transform [] BowlerPitchCam;
    /// <summary>
    /// Cleared when the bowler target moves out of MaxDistFollow range, and it stays false until
    /// State_ShowPitch runs again.
    /// </summary>
    public bool FoolowBowl;
    public float FOVForPitch;
    internal Camera MyCam;
    public bool ActivateBallFollowinCamera;
    public Transform WicketPos;
    public Transform Bowler, Center, Ball;
    internal float DistOfBallAndWicket;
    internal Vector3 GroundBallPos;
    internal float DistAfterWhichYouWantToZoom,IncreaseFOVAtWhatRate, DistToStopCamFollowingBowler, IncreaseFovForBowler,MaxDistFollow,DistToZoom;
    /// <summary>
    /// Kept between frames; it is refreshed only while CamManager's ball-follow flag is off.
    /// </summary>
    Transform TargetToLook;

    [Header("----FOR BALL FOLLOWING----")]
    public Vector3 Offset;
    public float SpeedOfTransition;
    /// <summary>
    /// When set, the computed ball-follow field of view is scaled by 0.75, giving a tighter view.
    /// </summary>
    public bool StartAdjusting;

    public float FOVForFrontShots;
    /// <summary>
    /// Both flags are reset in SHOW_PITCH. ThrownByBowler switches ball following to a pitch
    /// camera, and OncePerThrow limits the random camera pick to one per delivery.
    /// </summary>
    public bool ThrownByBowler;
    public bool OncePerThrow;
    public bool DeactivateZooming;
    public Camera UmpireCam;
    public Transform Cur_CamPos;
    /// <summary>
    /// The side camera chosen while the ball is within 45 units; it is applied once the ball goes
    /// past that distance.
    /// </summary>
    Transform pickedCamPos;


    private void Awake()
    {
        // Assigned in Awake so that other scripts can use Instance from their Start methods.
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        MyCam = GetComponent<Camera>();
        // When GameManager.SharedInstance is missing, the scene at build index 1 is loaded instead
        // of continuing this one.
        if (GameManager.SharedInstance == null)
            Application.LoadLevel(1);
    }

    // Update is called once per frame
    void Update()
    {
        // The state is copied from CameraManager every frame; this component only acts on the
        // state and never changes it.
        cameraState = CameraManager.SharedInstance.cameraType;

        // Runs in every state before the switch, so State_FollowBall always reads shot anchors
        // that are already at their configured positions.
        SetShotCamPos();
        if (cameraState == CAMERA_TYPES.SHOW_UMPIRE_DECISION)
            State_UmpireDecision();
        else
        {
            // In STEADY the umpire camera is left as it was, so if SHOW_UMPIRE_DECISION turned it
            // on, it stays on alongside MyCam.
            if (cameraState != CAMERA_TYPES.STEADY)
                UmpireCam.enabled = false;
            MyCam.enabled = true;
        }
        // States with no case here, such as STEADY and SHOW_UMPIRE_DECISION, leave the camera's
        // transform unchanged this frame.
        switch (cameraState)
        {
            case CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW:
                State_EntireVIEW();
                break;
            case CAMERA_TYPES.TOSS_CAMERA:
                State_Toss();
                break;
            case CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA:
                State_BatsManEntry();
                break;
            case CAMERA_TYPES.EXIT_GROUND_CAMERA:
                State_Exit();
                break;
            case CAMERA_TYPES.SHOW_PITCH:
                {
                    // During a tutorial the pitch placement is skipped, but the throw flags are
                    // still reset for the next delivery.
                    if (!CamManager.Instance.ShowingTut)
                        State_ShowPitch();
                    ThrownByBowler = false;
                    OncePerThrow = false;
                }
                break;
            case CAMERA_TYPES.FOLLOW_BOWLER:
                State_FollowBowler();
                break;
            // All three ball states share the same following logic.
            case CAMERA_TYPES.SMOOTH_FOLLOW_BALL:
                ForBallFollowing();
                break;
            case CAMERA_TYPES.JUST_LOOK_AT_BALL:
                ForBallFollowing();
                break;
            case CAMERA_TYPES.SMOOTH_LOOK_AT_BALL:

                ForBallFollowing();
                break;
        }
    }

    public void State_Toss()
    {
        Vector3 offset;
        CAM_POS pos;
        float FOV;
        CAM_TARGET target;
        // Uses CamData index 6: the camera goes to the anchor plus offset, takes the entry's
        // starting field of view and aims at the target, repeated every frame while in this state.
        offset = CameraPlacementController.Instance.DataFile.CamData[6].OffsetForCamPos;
        pos = CameraPlacementController.Instance.DataFile.CamData[6].CameraPos;
        FOV = CameraPlacementController.Instance.DataFile.CamData[6].FovToStart;
        target = CameraPlacementController.Instance.DataFile.CamData[6].TargetForCam;
        Transform TempPos = CamPos.Find(x => x.CamPos == pos).transform;
        Transform Target = Targets.Find(x => x.TypeOfTarget == target).transform;
        transform.position = TempPos.position + offset;
        MyCam.fieldOfView = FOV;
        transform.LookAt(Target.position);
    }
    public void State_Exit()
    {
        Vector3 offset;
        CAM_POS pos;
        float FOV;
        CAM_TARGET target;
        offset = CameraPlacementController.Instance.DataFile.CamData[5].OffsetForCamPos;
        pos = CameraPlacementController.Instance.DataFile.CamData[5].CameraPos;
        FOV = CameraPlacementController.Instance.DataFile.CamData[5].FovToStart;
        target = CameraPlacementController.Instance.DataFile.CamData[5].TargetForCam;

        // Unlike the other placement states, only anchors and targets whose parent GameObject is
        // active are matched. The same enum value can therefore exist under several parents, and
        // the active one is used.
        Transform TempPos = CamPos.Find(x => x.CamPos == pos && x.transform.parent != null && x.transform.parent.gameObject.activeSelf == true).transform;
        Transform Target = Targets.Find(x => x.TypeOfTarget == target && x.transform.parent != null && x.transform.parent.gameObject.activeSelf == true).transform;
        transform.position = TempPos.position + offset;
        MyCam.fieldOfView = FOV;
        transform.LookAt(Target.position);
    }

    /// <summary>
    /// Swaps rendering to the umpire camera; Update re-enables MyCam once the state changes.
    /// </summary>
    void State_UmpireDecision()
    {
        UmpireCam.enabled = true;
        MyCam.enabled = false;
    }
    void State_BatsManEntry()
    {
        Vector3 offset;
        CAM_POS pos;
        float FOV;
        CAM_TARGET target;
        offset = CameraPlacementController.Instance.DataFile.CamData[1].OffsetForCamPos;
        pos = CameraPlacementController.Instance.DataFile.CamData[1].CameraPos;
        FOV = CameraPlacementController.Instance.DataFile.CamData[1].FovToStart;
        target = CameraPlacementController.Instance.DataFile.CamData[1].TargetForCam;
        Transform TempPos = CamPos.Find(x => x.CamPos == pos).transform;
        Transform Target = Targets.Find(x => x.TypeOfTarget == target).transform;

        transform.position = TempPos.position + offset;

        MyCam.fieldOfView = FOV;
        transform.LookAt(Target.position);
    }
    void State_EntireVIEW()
    {
        
        CAM_POS pos;
        float FOV;
        CAM_TARGET target;
        pos = CameraPlacementController.Instance.DataFile.CamData[0].CameraPos;
        FOV = CameraPlacementController.Instance.DataFile.CamData[0].FovToStart;
        target = CameraPlacementController.Instance.DataFile.CamData[0].TargetForCam;
        Transform TempPos = CamPos.Find(x => x.CamPos == pos).transform;
        Transform Target = Targets.Find(x => x.TypeOfTarget == target).transform;
        
        // CamData index 0 is the only entry placed without adding an offset to the anchor
        // position.
        transform.position = TempPos.position ;

        MyCam.fieldOfView = FOV;
        transform.LookAt(Target.position);

    }

    /// <summary>
    /// Before ThrownByBowler is set, the camera tracks the ball. After that, one BowlerPitchCam
    /// picked for this delivery is held at FOVForPitch and aimed at the PITCH target.
    /// </summary>
    void ForBallFollowing()
    {
        if (!ThrownByBowler)
        {
            State_FollowBall();
        }
        else
        {
            if (!OncePerThrow)
            {
                // Random.Range with integers excludes the upper bound, so a length of 3 yields
                // index 0, 1 or 2.
                Cur_CamPos = BowlerPitchCam[UnityEngine.Random.Range(0, BowlerPitchCam.Length)];
                OncePerThrow = true;
            }
            transform.position = Cur_CamPos.position;
           
            MyCam.fieldOfView = FOVForPitch;
            transform.LookAt(Targets.Find(x => x.TypeOfTarget == CAM_TARGET.PITCH).transform.position);
        }
       
    }

    void SetShotCamPos()
    {
        for (int i = 0; i < CamPos.Count; i++)
        {
            // The shots entry's OffsetForCamPos is assigned as an absolute world position, not
            // added to anything. Each FOR_SHOTS anchor needs a shots entry matching its ShotPos.
            if (CamPos[i].CamPos == CAM_POS.FOR_SHOTS)
                CamPos[i].transform.position = CameraPlacementController.Instance.DataFile.CamData[4].ShotsCamData.Find(x => x.CamPos == CamPos[i].ShotPos).OffsetForCamPos;
        }
    }


    void State_FollowBall()
    {
        // Moves the ball to Center's height so that the distance measured is horizontal only.
        Vector3 tempBallPos = new Vector3(Ball.position.x, Center.position.y, Ball.position.z);
        DistOfBallAndPitch = Vector3.Distance(Center.position, tempBallPos);

        // BallIsUpOrDown comes from the previous frame; a negative value means the ball lay
        // opposite Center.forward.
        if (BallIsUpOrDown < 0)
        {
            // Past 45 units, the side camera picked earlier is switched in. If none was picked,
            // Cur_CamPos becomes null and the placement below is skipped.
            if (DistOfBallAndPitch > 45)
            {
                Cur_CamPos = pickedCamPos;
            }
            else
            {
                // Within 45 units, a small sideways lean re-rolls the side camera every frame
                // without switching to it: 0 to 0.3 picks a west camera, and -0.3 to 0 picks an
                // east one. A lean of exactly 0, or one of 0.3 or more in size, uses shot position
                // 1 once the ball is past 5 units.
                if (BallIsLeftOrRight > 0 && BallIsLeftOrRight < 0.3f)
                {
                    pickedCamPos = WestSideCam[UnityEngine.Random.Range(0, WestSideCam.Length)];
                }
                else if (BallIsLeftOrRight < 0 && BallIsLeftOrRight > -0.3f)
                {
                    pickedCamPos = EastSideCam[UnityEngine.Random.Range(0, EastSideCam.Length)];
                }
                else if (DistOfBallAndPitch > 5)
                {
                    pickedCamPos = CamPos.Find(x => x.CamPos == CAM_POS.FOR_SHOTS && x.ShotPos == SHOTS_CAMERA_POS.CAM_POS_1).transform;
                    Cur_CamPos = pickedCamPos;
                }
            }
        }
        else
        {
            // A ball heading along Center.forward, or exactly sideways, uses shot position 1 once
            // it is more than 5 units out.
            if (DistOfBallAndPitch > 5)
            {
                Cur_CamPos = CamPos.Find(x => x.CamPos == CAM_POS.FOR_SHOTS && x.ShotPos == SHOTS_CAMERA_POS.CAM_POS_1).transform;
            }
        }

        // Measured from the camera's position before this frame's move.
        DistOfBallAndCam = Vector3.Distance(MyCam.transform.position, Ball.position);

        if (Cur_CamPos != null)
        {
            transform.position = Cur_CamPos.position;

            // Target and field of view come from the shots entry matching the anchor's ShotPos.
            // Side cameras therefore also need a PossitionType component and a matching shots
            // entry.
            CAM_TARGET CamTarget = CameraPlacementController.Instance.DataFile.CamData[4].ShotsCamData.Find(x => x.CamPos == Cur_CamPos.GetComponent<PossitionType>().ShotPos).TargetForCam;
            Transform Target = Targets.Find(x => x.TypeOfTarget == CamTarget).transform;

            float FOV =  CameraPlacementController.Instance.DataFile.CamData[4].ShotsCamData.Find(x => x.CamPos == Cur_CamPos.GetComponent<PossitionType>().ShotPos).FOV;

            DistOfBowlerAndCam = Vector3.Distance(Cur_CamPos.position, Target.position);
             DistOfCamAndCenter = Vector3.Distance(Cur_CamPos.position, Center.position);

            // Dot product of normalized world positions: it compares the directions of the target
            // and the camera from the world origin, not from each other.
            DotProductOfBallAndCam = Vector3.Dot(Target.position.normalized, Cur_CamPos.position.normalized);
            if (CamTarget == CAM_TARGET.BALL)
            {
                // This one is left unnormalized. The two normalized values below are cosines that
                // drive next frame's camera choice.
                DotProductOfBallAndPitch = Vector3.Dot(Target.position - Center.position, Center.forward);
                BallIsUpOrDown = Vector3.Dot((Target.position - Center.position).normalized, Center.forward.normalized);
                BallIsLeftOrRight = Vector3.Dot((Target.position - Center.position).normalized, Center.right.normalized);
            }
            // Half the width visible at the pitch centre, equal to tan(FOV/2) times the
            // camera-to-centre distance. For example, FOV 60 at 50 units gives tan 30° × 50 ≈
            // 28.9.
            BaseValue = Mathf.Tan((FOV / 2) * Mathf.Deg2Rad) * DistOfCamAndCenter;
         
            if (StartAdjusting)
            {
                // The full angle that keeps that half-width at the target's distance. With 28.9
                // and the target at 100 units, atan(0.289) ≈ 16.1°, doubled to ≈ 32.2°, and scaled
                // by 0.75 to ≈ 24.1°.
                FovAngle = Mathf.Atan(BaseValue / (DistOfBowlerAndCam)) * Mathf.Rad2Deg * 2f *0.75f;
                Offset = new Vector3(0, -2.5f, 0);

            }
            else
            {
                FovAngle = Mathf.Atan(BaseValue / (DistOfBowlerAndCam)) * Mathf.Rad2Deg * 2f ;
                Offset = new Vector3(0, 0, 0);
            }
            // When the camera and target point to opposite sides of the origin, the field of view
            // eases toward FovAngle, half a degree tighter below -0.4. Otherwise it eases toward a
            // fixed 6° or 10° at twice the rate. At 60 fps, a rate of 1 closes about 1.7% of the
            // gap per frame.
            if (DotProductOfBallAndCam <= 0)
            {
                if (DotProductOfBallAndCam < -0.4f)
                {
                    MyCam.fieldOfView = Mathf.Lerp(MyCam.fieldOfView, FovAngle - 0.5f, 1f * Time.deltaTime);
                }
                else
                {
                    MyCam.fieldOfView = Mathf.Lerp(MyCam.fieldOfView, FovAngle, 1f * Time.deltaTime);
                }
            }
            else
            {
                
                if (DotProductOfBallAndCam < 0.55f)
                {
                    FOVForFrontShots = 6f;
                }
                else
                {
                    FOVForFrontShots = 10;
                }
                MyCam.fieldOfView = Mathf.Lerp(MyCam.fieldOfView, FOVForFrontShots, 2 * Time.deltaTime);
            }
            // Aiming is done after the zoom so that both apply in the same frame.
            transform.LookAt(Target.position);
        }
    }

    void State_FollowBowler()
    {
        Vector3 offset;
        CAM_POS pos;
        CAM_TARGET target;
        float fovRate, endFov;
        target = CameraPlacementController.Instance.DataFile.CamData[3].TargetForCam;
        TYPE_OF_BOWLER type;
        // Spin bowlers use the SLOW settings of CamData index 3, and every other bowler type uses
        // FAST.
        if (BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER)
        {
            type = TYPE_OF_BOWLER.SLOW;
           
        }
        else
        {
            type = TYPE_OF_BOWLER.FAST;
        }
        switch (type)
        {
            case TYPE_OF_BOWLER.FAST:
                {
                    pos = CameraPlacementController.Instance.DataFile.CamData[3].FastBowlerCam;
                    BaseValue = CameraPlacementController.Instance.DataFile.CamData[3].Start_FOV_Fast;
                    MaxDistFollow = CameraPlacementController.Instance.DataFile.CamData[3].StopCameraFollowingDistFast;
                    DistToZoom = CameraPlacementController.Instance.DataFile.CamData[3].DistOfZoomFast;
                    fovRate = CameraPlacementController.Instance.DataFile.CamData[3].RateAtWhichFOVMoveFast;
                    endFov = CameraPlacementController.Instance.DataFile.CamData[3].End_FOV_Fast;
                    offset = CameraPlacementController.Instance.DataFile.CamData[3].OffsetForCamPosFast;

                    break;
                }
            case TYPE_OF_BOWLER.SLOW:
                {
                    pos = CameraPlacementController.Instance.DataFile.CamData[3].SlowBowlerCam;
                    BaseValue = CameraPlacementController.Instance.DataFile.CamData[3].Start_FOV_Slow;
                    MaxDistFollow = CameraPlacementController.Instance.DataFile.CamData[3].StopCameraFollowingDistSlow;
                    DistToZoom = CameraPlacementController.Instance.DataFile.CamData[3].DistOfZoomSlow;
                    fovRate = CameraPlacementController.Instance.DataFile.CamData[3].RateAtWhichFOVMoveSlow;
                    endFov = CameraPlacementController.Instance.DataFile.CamData[3].End_FOV_Slow;
                    offset = CameraPlacementController.Instance.DataFile.CamData[3].OffsetForCamPosSlow;
                    break;
                }
            default:
                {
                    MaxDistFollow =0f;
                    DistToZoom = 0f;
                    fovRate = 0f;
                    endFov = 0f;
                    pos = CameraPlacementController.Instance.DataFile.CamData[3].CameraPos;
                    offset = CameraPlacementController.Instance.DataFile.CamData[3].OffsetForCamPos;
                    break;
                }
        }
        Transform TempPos = CamPos.Find(x => x.CamPos == pos).transform;

        // While CamManager's ball-follow flag is set, the camera is not moved, and TargetToLook
        // and DistOfBowlerAndCam keep the values from the last frame the flag was clear.
        if (!CamManager.Instance.ActivateBallFollowinCamera)
        {
            transform.position =   TempPos.position + offset;
            TargetToLook = Targets.Find(x => x.TypeOfTarget == target).transform;
            DistOfBowlerAndCam = Vector3.Distance(transform.position, TargetToLook.position);
        }

        // Zooms and turns only while the target is nearer than MaxDistFollow and following is
        // still on. FovAngle eases toward endFov by fovRate × deltaTime; for example, a rate of 2
        // at 60 fps closes about 3.3% of the gap each frame.
        if (DistOfBowlerAndCam < MaxDistFollow && FoolowBowl)
        {
            FovAngle = Mathf.Lerp(FovAngle, endFov, fovRate * Time.deltaTime);
            MyCam.fieldOfView = FovAngle;
            transform.LookAt(TargetToLook.position);
        }
        else
        {
            FoolowBowl = false;
        }
    }

    /// <summary>
    /// Places the camera at the pitch anchor for the bowler type with CamData index 2's starting
    /// field of view. It also primes the follow state by seeding FovAngle from index 3's starting
    /// field of view and setting FoolowBowl. Because this runs every frame in SHOW_PITCH, these
    /// values are reset until the state changes.
    /// </summary>
    void State_ShowPitch()
    {
        Vector3 offset;
        CAM_POS pos;
        CAM_TARGET target;
        target = CameraPlacementController.Instance.DataFile.CamData[2].TargetForCam;
        TYPE_OF_BOWLER type;
        if (BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER)
        {
            type = TYPE_OF_BOWLER.SLOW;
        }
        else
        {
            type = TYPE_OF_BOWLER.FAST;
        }
        switch (type)
        {
            case TYPE_OF_BOWLER.FAST:
                {
                    pos = CameraPlacementController.Instance.DataFile.CamData[2].FastBowlerCam;
                    MyCam.fieldOfView = CameraPlacementController.Instance.DataFile.CamData[2].Start_FOV_Fast;
                    offset = CameraPlacementController.Instance.DataFile.CamData[2].OffsetForCamPosFast;
                    BaseValue = CameraPlacementController.Instance.DataFile.CamData[3].Start_FOV_Fast;
                    break;
                }
            case TYPE_OF_BOWLER.SLOW:
                {
                    pos = CameraPlacementController.Instance.DataFile.CamData[2].SlowBowlerCam;
                    MyCam.fieldOfView = CameraPlacementController.Instance.DataFile.CamData[2].Start_FOV_Slow;
                    offset = CameraPlacementController.Instance.DataFile.CamData[2].OffsetForCamPosSlow;
                    BaseValue = CameraPlacementController.Instance.DataFile.CamData[3].Start_FOV_Slow;

                    break;
                }
            default:
                {
                    pos = CameraPlacementController.Instance.DataFile.CamData[2].CameraPos;
                    offset = CameraPlacementController.Instance.DataFile.CamData[2].OffsetForCamPos;
                    break;
                }
        }
        Transform TempPos = CamPos.Find(x => x.CamPos == pos).transform;

        transform.position = TempPos.position + offset;

        Transform Target = Targets.Find(x => x.TypeOfTarget == target).transform;

        // The Transform overload of LookAt aims at that transform's position, the same as in the
        // other states.
        transform.LookAt(Target);

        DistOfCamAndBowlerIdlePos = Vector3.Distance(transform.position, Bowler.position);
        FoolowBowl = true;
        FovAngle = BaseValue;
    }
}
