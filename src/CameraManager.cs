/*
 * Drives the match camera on this object and switches the stadium's other cameras on and off.
 * setCurrentCameraTypeTo records the requested CAMERA_TYPES value and sets which cameras render.
 * It also stores a per-frame behaviour in _currentState, which LateUpdate calls each frame until
 * another type replaces it. setCurrentCameraTypeAfter runs the same switch after a delay through a
 * coroutine. Start collects the tagged stadium and side cameras and records the exit camera's
 * pose. The ball's Transform is looked up by tag and cached, and serves as the target for the
 * look-at and follow behaviours.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;


/// <summary>
/// A scene-wide camera director reached through SharedInstance; it moves and rotates its own
/// Transform and Camera and toggles the separately assigned Camera fields.
/// </summary>
public class CameraManager : MonoBehaviour
{
    /// <summary>
    /// Assigned before the switch runs, so it changes even when a case returns early, as
    /// SWITCH_TO_NEAREST_STADIUM_CAMERA does while STEADY is active.
    /// </summary>
    public CAMERA_TYPES cameraType;
    /// <summary>
    /// The behaviour LateUpdate calls each frame. Null means the camera gets no per-frame update
    /// and keeps its last pose.
    /// </summary>
    public CameraManager.CurrentState _currentState;
    public GameObject[] Cameras;
    public GameObject[] SideCameras;
    [Header("Alex Code")]
    public Vector3 CameraShowPitchPos;
    public Vector3 PitchCameraPosition;
    public Vector3 PitchCameraAngles;
    public Vector3 ExitCameraPosition;
    public Vector3 ExitCameraAngles;

    public Transform target;
    /// <summary>
    /// Used only in fun mode while the player bats. The first SHOW_PITCH plays backViewClip and
    /// clears this flag, and later SHOW_PITCH switches jump straight to a fixed pose.
    /// </summary>
    public bool isBackView_Anim_playOnce =true;
    public float FieldOfViewForSmoothFollowBall;
    public Camera EntireGroundViewCamera;
    public Camera UmpireDecisionCamera;
    public Camera WK_RH_StumpingCamera;
    public Camera WK_LH_StumpingCamera;
    public Camera DissapointCamera;
    public Camera ExitCamera;
    public Camera BatsmanEnteringCamera;
    public Camera CheerGirlsCamera;
    public Camera TossCamera;
    public Camera FieldViewCamera;
    public Camera BatsManRunningCamera;
    public Camera BowlerReturnBackCamera;
    public Camera ShotAccuracyCamera;
    public Camera EndCamera;

    public AnimationClip fasterClip;
    public AnimationClip spinnerClip;
    public AnimationClip backViewClip;

    public float damping = 6.0f;
    [Header("----------Ball Follow Height & Distance----------")]
    public float distance = 6.0f;
    public float height = 55.0f;
    [Header("    ")]
    public float heightDamping = 5.0f;
    /// <summary>
    /// Scales the per-frame lerp from oldDistance to currentDistance in the ball-follow behaviours.
    /// At 1.5 and a 0.02 s frame, t is 0.03.
    /// </summary>
    public float distanceDamping = 1.5f; 
	public float rotationDamping;
    public Transform BallFollowCam;
    public Transform ExitCamPos;

    /// <summary>
    /// Start point of the distance lerp. The lerp starts from this field each frame, not from the
    /// last distance, so distance stays about 3% of the way from oldDistance toward currentDistance
    /// unless these two fields change.
    /// </summary>
    public float oldDistance;
    public float currentDistance;
    /// <summary>
    /// Gives the x and z of the camera's position in nearestStadiumCamera. The height there comes
    /// from the height field, not from this vector.
    /// </summary>
    Vector3 nearestTargetPos;
    // Information about Current Camera and Target

    Transform Ball;
    public List<CameraHandler> CamHand=new List<CameraHandler>();
    
    private static CameraManager _instance = null;

    /// <summary>
    /// Finds the first CameraManager in the scene on first access and caches it. If none is loaded,
    /// it stays null and the search runs again on the next access.
    /// </summary>
    public static CameraManager SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(CameraManager)) as CameraManager;
            }
            return _instance;
        }
    }

    /// <summary>
    /// Signature shared by every per-frame state method below: no arguments, no result.
    /// </summary>
    public delegate void CurrentState();

    // Use this for initialization
    void Start()
    {
        // FindGameObjectsWithTag returns only active objects, so stadium or side cameras that are
        // inactive at Start are left out of these arrays.
        Cameras = GameObject.FindGameObjectsWithTag ("StadiumCamera");
		SideCameras = GameObject.FindGameObjectsWithTag ("sideCamera");
        // Captures the exit camera's placement once, before anything animates it.
        ExitCameraPosition = ExitCamera.transform.position;
        ExitCameraAngles = ExitCamera.transform.eulerAngles;
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the camera reacts to ball and player positions
    /// already moved this frame.
    /// </summary>
    private void LateUpdate()
    {
        if (_currentState != null)
        {
            _currentState();
        }
    }

    /// <summary>
    /// Each call starts its own coroutine, and none is cancelled. Two overlapping delayed calls
    /// both apply, and the one that finishes last decides the final type.
    /// </summary>
    public void setCurrentCameraTypeAfter(float sec, CAMERA_TYPES type)
    {
        StartCoroutine(wait(sec, type));
    }

    IEnumerator wait(float sec, CAMERA_TYPES type)
    {
        yield return new WaitForSeconds(sec);
        setCurrentCameraTypeTo(type);
    }

    public void setCurrentCameraTypeTo(CAMERA_TYPES type)
    {
        cameraType = type;
        // Each case sets the per-frame delegate and which cameras render. WK_STUMPING_CAMERA and
        // EXIT_GROUND_CAMERA leave _currentState as it was, so the previous behaviour keeps running.
        switch (cameraType)
        {
            case CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW:
                _currentState = showEntireGroundView;
                DisabledAllCameras();
                BatsManRunningCamera.enabled = false;
                break;
            case CAMERA_TYPES.TOSS_CAMERA:
                _currentState = null;
                DisabledAllCameras();
                GetComponent<Camera>().enabled = false;
                TossCamera.enabled = true;
                break;
            case CAMERA_TYPES.BOWLER_RETURN_BACK:
                _currentState = bowlerReturnBack;
                DisabledAllCameras();
                BowlerReturnBackCamera.enabled = true;
                BowlerReturnBackCamera.GetComponent<Animation>().Play();     
                break;
            case CAMERA_TYPES.SHOW_PITCH:
                _currentState = showPitch;
                GetComponent<Camera>().enabled = true;
                // Back view: when the player bats, the camera uses the inspector pitch pose at FOV
                // 65. When the player bowls, it uses a fixed pose with a narrow FOV of 18.
                if (GameManager.SharedInstance.isBackview)
                {


                    transform.position = InGamecontroller.SharedInstance.isPlayerBatting ? PitchCameraPosition : new Vector3(-0.00002357762f, 42.53251f, -126.2274f);
                    transform.eulerAngles = InGamecontroller.SharedInstance.isPlayerBatting ? PitchCameraAngles : new Vector3(18.09499f, 0f, 0f);
                    DisabledAllCameras();
					Camera.main.fieldOfView = InGamecontroller.SharedInstance.isPlayerBatting ? 65 : 18;

					BatsManRunningCamera.transform.eulerAngles = new Vector3(0f, 270f, 0f);
					// In fun mode the field-view camera stays off during the pitch view.
					FieldViewCamera.enabled = GameManager.SharedInstance.isFunMode ? false : true;
                    BatsManRunningCamera.enabled = false;

                    if (InGamecontroller.SharedInstance.isPlayerBatting)
                    {
                        GetComponent<Animation>().clip = backViewClip;

                        if (GameManager.SharedInstance.isFunMode)
                        {
                            if (isBackView_Anim_playOnce)
                            {
                                isBackView_Anim_playOnce = false;
                                GetComponent<Animation>().Play();
                            }
                            else
                            {

                                // Fixed pose used on fun-mode pitch views after the first, in
                                // place of replaying the back-view animation.
                                transform.position = new Vector3(-0.02f,14.5f,51.5f);

                                transform.eulerAngles = new Vector3(11.53f,180,0);
                            }

                        }
                        else
                        {
                            GetComponent<Animation>().Play();
                        }

                    }
			}
			else
			{
				// Stopping the Animation keeps a clip still playing from moving the camera after
				// the switch.
				GetComponent<Animation>().Stop();
				BatsManRunningCamera.transform.eulerAngles = new Vector3(0f, 270f, 0f);
				DisabledAllCameras();
				FieldViewCamera.enabled = true;
				BatsManRunningCamera.enabled = false;
			}
                break;
            case CAMERA_TYPES.FOLLOW_BOWLER:
                _currentState = null;
                _currentState = followBowler;
                break;
            case CAMERA_TYPES.SMOOTH_LOOK_AT_BALL:
                GetComponent<Camera>().enabled = true;
                _currentState = smoothLookAtBall;
                target = getBallTransform();
                break;
            case CAMERA_TYPES.JUST_LOOK_AT_BALL:
                _currentState = justLookAtBall;
                target = getBallTransform();
                GetComponent<Camera>().enabled = true;
                break;
            case CAMERA_TYPES.SMOOTH_FOLLOW_BALL:
                // CameraSystem2 follows the ball; a bowler-follow left running would take the FOV.
                _currentState = null;
                break;
            case CAMERA_TYPES.SWITCH_TO_NEAREST_STADIUM_CAMERA:
                // STEADY holds the camera: the nearest-stadium request is ignored and the current
                // behaviour continues.
                if (_currentState == steady)
                    return;
                _currentState = nearestStadiumCamera;
                target = getBallTransform();
                GetComponent<Camera>().enabled = true;
                break;
            case CAMERA_TYPES.SHOW_UMPIRE_DECISION:
                _currentState = null;
                UmpireDecisionCamera.enabled = true;
                GetComponent<Camera>().enabled = true;
                FieldViewCamera.enabled = false;
                BatsManRunningCamera.enabled = false;
                // Plays the clip named "UmpireCam" on the umpire camera's Animation.
                UmpireDecisionCamera.GetComponent<Animation>().Play("UmpireCam");
                break;
            case CAMERA_TYPES.STEADY:
                _currentState = steady;
                break;
            case CAMERA_TYPES.WK_STUMPING_CAMERA:
                break;
            case CAMERA_TYPES.DISSAPOINTMENT_Camera:
                _currentState = dissappointment;
                GetComponent<Camera>().enabled = false;
                DissapointCamera.enabled = true;
                FieldViewCamera.enabled = false;
                BatsManRunningCamera.enabled = false;
                break;
            case CAMERA_TYPES.EXIT_GROUND_CAMERA:
                DisabledAllCameras();
                FieldViewCamera.enabled = false;
                BatsManRunningCamera.enabled = false;
                break;
            case CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA:
                _currentState = enterGroundCamera;
                target = BatsmanScript.SharedInstance.transform;

                DisabledAllCameras();
                BatsmanEnteringCamera.enabled = true;
                BatsmanEnteringCamera.GetComponent<Animation>().Play();
                break;
            case CAMERA_TYPES.SHOW_CHEERS_GIRLS:
                _currentState = cheerGirls;

                DisabledAllCameras();
                CheerGirlsCamera.enabled = true;
                CheerGirlsCamera.GetComponent<Animation>().Play();
                break;
        }

    }

    /// <summary>
    /// Turns off each of the 14 assigned cameras. This object's own Camera is not in the list and
    /// is switched separately in each case.
    /// </summary>
    public void DisabledAllCameras()
    {
        foreach (Camera cam in new[] { EntireGroundViewCamera, UmpireDecisionCamera, WK_RH_StumpingCamera, WK_LH_StumpingCamera, DissapointCamera, ExitCamera,
            BatsmanEnteringCamera, CheerGirlsCamera, TossCamera, FieldViewCamera, BatsManRunningCamera, BowlerReturnBackCamera, ShotAccuracyCamera, EndCamera })
            cam.enabled = false;
    }

    public void showEntireGroundView()
    {
    }

    private void bowlerReturnBack()
    {
    }

    /// <summary>
    /// Runs every frame while SHOW_PITCH is active, so these two cameras come back on even if other
    /// code disables them.
    /// </summary>
    public void showPitch()
    {
        ShotAccuracyCamera.enabled = true;
        GetComponent<Camera>().enabled = true;
    }

    /// <summary>
    /// Hands positioning to MoveCamForBowler each frame and keeps this camera rendering.
    /// </summary>
    public void followBowler()
    {
        GetComponent<Camera>().enabled = true;
        MoveCamForBowler.Instance.FollowBowler();
    }

    void smoothLookAtBall()
    {
        // Slerp with t = 4 × deltaTime turns the camera part of the way toward the ball. At 60 fps
        // t ≈ 0.067, so about 6.7% of the remaining angle closes each frame.
        Quaternion targetRotation = Quaternion.LookRotation(target.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 4f);
    }

    void justLookAtBall()
    {
        // While a fielder holds the ball the camera keeps its last orientation.
        if (BallScript.SharedInstance.isBallInFielderHand)
            return;
        transform.LookAt(target);
        // If no camera tagged MainCamera is active, this object's Camera is switched off.
        if (Camera.main == null)
            GetComponent<Camera>().enabled = false;
    }

    /// <summary>
    /// The camera takes BallFollowCam's position and looks at the target. Its FOV eases toward
    /// FieldOfViewForSmoothFollowBall at t = 5 × smoothDeltaTime. The computed angles and heights
    /// do not affect the pose; only the distance field is written.
    /// </summary>
    void SmoothFollowBall()
    {
        GetComponent<Camera>().enabled = true;
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = wantedHeight;

        distance = Mathf.Lerp(oldDistance, currentDistance, distanceDamping * Time.deltaTime);
        Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, FieldOfViewForSmoothFollowBall, 5 * Time.smoothDeltaTime);

        currentHeight = height;

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = BallFollowCam.position;

        transform.LookAt(target);
    }

    void nearestStadiumCamera()
    {
        if (!target || BallScript.SharedInstance.isBallInFielderHand)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = wantedHeight;

        distance = Mathf.Lerp(oldDistance, currentDistance, distanceDamping * Time.deltaTime);

        currentHeight = height;

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // The height is the absolute height field (55 by default), not an offset above the ball.
        transform.position = new Vector3(nearestTargetPos.x, currentHeight, nearestTargetPos.z);
        // Drifts the FOV toward 30. At 60 fps t ≈ 0.008, so the zoom changes slowly over several
        // seconds.
        Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 30f, 0.5f * Time.deltaTime);

        transform.LookAt(target);
    }

    /// <summary>
    /// Scans SideCameras for the one closest to the ball, skipping destroyed entries. The strict
    /// &lt; keeps the earlier index when two distances are equal.
    /// </summary>
    Transform GetSideStadiumCamera()
    {
        float nearestDistance = Mathf.Infinity;
        int nearestTargetIndex = -1;

        for (int i = 0; i < SideCameras.Length; i++)
        {
            if (SideCameras[i] != null)
            {
                float currentDistance = Vector3.Distance(SideCameras[i].transform.position, getBallTransform().position);

                if (currentDistance < nearestDistance)
                {
                    nearestDistance = currentDistance;
                    nearestTargetIndex = i;
                }
            }
        }

        return SideCameras[nearestTargetIndex].transform;
    }

    /// <summary>
    /// Caches the "Ball" tagged object's Transform. Unity's null check treats a destroyed ball as
    /// null, so a replacement ball is found on the next call.
    /// </summary>
    public Transform getBallTransform()
    {
        if (Ball == null)
        {
            GameObject obj = GameObject.FindGameObjectWithTag("Ball");
            if (obj != null)
            {
                Ball = obj.transform;
            }
        }
        return Ball;
    }

    void showUmpireDecision()
    {
    }

    void steady()
    {
        GetComponent<Camera>().enabled = true;
    }

    void stumpingCamera()
    {
    }

    void dissappointment()
    {
    }

    void exitGroundCamera()
    {
    }

    void enterGroundCamera()
    {
    }

    void cheerGirls()
    {
    }

    /// <summary>
    /// A chase camera with its own constants, which shadow the fields of the same name. It places
    /// the camera 40 units behind the target along its damped yaw. Example: a target at the origin
    /// facing +z ends up with the camera at z = -40, while the height eases toward 5 above the
    /// target at t = 2 × deltaTime.
    /// </summary>
    void smoothFollowBack()
    {
        // How far the target is behind us, and how tall the target should be
        float distance = 40.0f;
        float height = 5.0f;

        // How quickly the camera moves to the current position
        float rotationDamping = 3;
        float heightDamping = 2;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target);
    }
}
