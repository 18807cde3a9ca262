/*
 * Drives one scene camera each frame from shared game state. Awake registers the static Instance,
 * caches the Camera and raises its draw depth once the match has ended. Update copies the camera
 * mode from CameraManager and reacts to the game state: tutorial framing, depth changes, looking
 * at Target after a throw, and a switch to the first extra camera for the exit shot. ShowPitch,
 * FollowBowler and FollowCamera share Target, BaseValue and FovAngle. ShowPitch stores the
 * idle-bowler distance that FollowBowler turns into a zoom, and FollowCamera frames the ball from
 * CameraPosForShots.
 */
using UnityEngine;

public class CamManager : MonoBehaviour {

	public static CamManager Instance;

	public CAMERA_TYPES cameraType;
	public float DistOfCamAndCenter;
	public float DistOfCamAndBowlerIdlePos;
	public float DistOfBallAndCam;
	public float DistOfBowlerAndCam;
	public float DistOfBallAndPitch;
	public float DotProductOfBallAndCam;
	public float DotProductOfBallAndPitch;
	public float BallIsUpOrDown;
	public float BallIsLeftOrRight;
	public float BaseValue;
	public float FovAngle;
	public Transform Target;
	public Transform Center;
	public Transform Bowler;
	public Camera[] ExtraCameras;
	public float DistAfterWhichYouWantToZoom;
	public float IncreaseFOVAtWhatRate;
	public float DistToStopCamFollowingBowler;
	public bool FoolowBowl;
	public Camera MyCam;
	public bool ActivateBallFollowinCamera;	
	public GameObject WicketPos;
	public float DistOfBallAndWicket;
	public Transform Ball;
	public Transform BowlerToPitchObj;
	public Vector3 GroundBallPos;
	public float IncreaseFovForBowler;

	public bool ShowingTut;
	public Vector3 Offset;

	public float SpeedOfTransition;

	public bool StartAdjusting;

	public float FOVForFrontShots;

	public Transform CameraPosForShots;

	public Vector3 ExitCamPos = new Vector3(-3.7f, 1.0f, -1.5f);
	public Vector3 ExitCamAngle = new Vector3(0.0f, -20.0f, 0.0f);

	public float SpeedToFollow = 1.0f;

	void Awake()
	{
		Instance = this;
		MyCam = GetComponent<Camera>();
		// A depth of 100 draws this camera over any camera with a lower depth at match end.
		if(InGamecontroller.SharedInstance.MatchEnd)
		{
			MyCam.depth = 100;
		}
	}

	void Start()
	{

	}

	void Update()
	{
		cameraType = CameraManager.SharedInstance.cameraType;

		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.TUTORIAL_BATTING || InGamecontroller.SharedInstance.currentState == INGAME_STATES.TUTORIAL_BOWLING)
		{
			ShowingTut = true;
			ShowTut();
		}

		// The else branch lowers depth to -1 in every other state, so the raised depth lasts only
		// through pitch, bowler select and batsman exit.
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH || InGamecontroller.SharedInstance.currentState == INGAME_STATES.BOWLER_SELECT_SCREEN 
			|| InGamecontroller.SharedInstance.currentState == INGAME_STATES.BOWLER_SELECT_SCREEN || InGamecontroller.SharedInstance.currentState
			== INGAME_STATES.BATSMAN_EXIT_GROUND)
		{
			ShowingTut = false;
		}
		else
		{
			MyCam.depth = -1;
		}

		// The camera only turns toward Target here and is not moved. This runs while the ball
		// follow is not activated and the bowler has thrown.
		if(cameraType == CAMERA_TYPES.SMOOTH_FOLLOW_BALL)
		{
			if(!ActivateBallFollowinCamera && CameraPlacementController.Instance.ThrownByBowler)
			{
				transform.LookAt(Target.position);
			}
		}
		if(cameraType == CAMERA_TYPES.EXIT_GROUND_CAMERA)
		{
			MyCam.enabled = false;
			ExtraCameras[0].enabled = true;
			// Setting Transform.parent keeps the world position, so the extra camera stays where
			// it is and then moves with the batsman.
			ExtraCameras[0].transform.parent = null;
			ExtraCameras[0].transform.parent = BatsmanScript.SharedInstance.transform;
		}
	}

	void ShowPitch()
	{
		Target = CamConfig.Instance.TargetsToLookAt[0];
		transform.LookAt(Target.position);
		if(BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER)
		{
			MyCam.fieldOfView = CamConfig.Instance.FovForPitch;
		}
		if(BowlerScript.SharedInstance.bowlerType != BOWLER_TYPE.SPIN_BOWLER)
		{
			MyCam.fieldOfView = CamConfig.Instance.FovForPitch;
		}

		// This distance becomes the base of the zoom triangle that FollowBowler uses.
		DistOfCamAndBowlerIdlePos = Vector3.Distance(transform.position,Bowler.position);

		FoolowBowl = true;
	}

	void ShowTut()
	{

		transform.position = CameraPosForShots.position;
		MyCam.fieldOfView = CamConfig.Instance.FovForBall;
		Target = CamConfig.Instance.TargetsToLookAt[3];
		transform.LookAt(Target.position);

		MyCam.fieldOfView = CamConfig.Instance.FovForTut;
	}


	void FollowBowler()
	{


		if(BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER)
		{
			// BaseValue is the half-width of the view at the idle distance. With FovForBowler 10
			// and a distance of 20: tan(5°)×20 ≈ 1.75.
			BaseValue = Mathf.Tan((CamConfig.Instance.FovForBowler/2)*Mathf.Deg2Rad)*DistOfCamAndBowlerIdlePos;
		}
		else
		{
			BaseValue = Mathf.Tan((CamConfig.Instance.FovForBowler/2)*Mathf.Deg2Rad)*DistOfCamAndBowlerIdlePos;
		}

		Target = CamConfig.Instance.TargetsToLookAt[1];

		if(DistOfBowlerAndCam < DistToStopCamFollowingBowler)
		{
			if(FoolowBowl)
			{
				if(DistOfBowlerAndCam > DistAfterWhichYouWantToZoom)
				{
					if(BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER)
					{
						MoveWithBowler.Instance.enabled = false;
						// 2·atan(BaseValue/distance) keeps the bowler's on-screen size fixed.
						// Continuing the example at distance 40: atan(1.75/40) ≈ 2.5°, so FovAngle
						// ≈ 5° before IncreaseFOVAtWhatRate scales it.
						FovAngle = Mathf.Atan(BaseValue/DistOfBowlerAndCam)*Mathf.Rad2Deg*2*IncreaseFOVAtWhatRate;
						// This overwrites the stop threshold for every later frame, not just this
						// one.
						DistToStopCamFollowingBowler = 82.0f;
					}
					else
					{
						BaseValue = Mathf.Tan((5.5f/2)*Mathf.Deg2Rad)*DistOfCamAndBowlerIdlePos;
						MoveWithBowler.Instance.enabled = true;
						// For non-spin bowlers FovAngle shrinks each frame by the current FOV ×
						// deltaTime × IncreaseFovForBowler, so it keeps falling while this branch
						// runs.
						FovAngle = FovAngle - (MyCam.fieldOfView*Time.deltaTime*IncreaseFovForBowler);
						DistToStopCamFollowingBowler = 81.0f;
					}
					// The FOV changes only while it is above 4.28, so the zoom never drives it
					// below that floor here.
					if(MyCam.fieldOfView >4.28f)
					{
						MyCam.fieldOfView = Mathf.Lerp(MyCam.fieldOfView,FovAngle,1.0f*Time.deltaTime);
					}
				}
				else
				{
					FovAngle = Mathf.Atan(BaseValue/DistOfBowlerAndCam)*Mathf.Rad2Deg*2;
					if(MyCam.fieldOfView >4.28f)
					{
						MyCam.fieldOfView = FovAngle;
					}
					
				}
			}
			else
			{
				FoolowBowl = false;
			}
		}
		else
		{
			FoolowBowl = false;
		}	
		if(DistOfBowlerAndCam > DistToStopCamFollowingBowler)
		{
			// Past the stop distance the FOV eases toward 4.18 at SpeedOfTransition and is clamped
			// so it never undershoots.
			float checker = Mathf.Lerp(MyCam.fieldOfView,4.18f,SpeedOfTransition*Time.deltaTime);
			if(checker < 4.18f)
			{
				checker = 4.18f;
			}
			MyCam.fieldOfView = checker;
		}

		transform.LookAt(Target.position);
	}

	void FollowCamera()
	{
		Target = CamConfig.Instance.TargetsToLookAt[2];
		
		DistOfBowlerAndCam = Vector3.Distance(CameraPosForShots.position,Target.position);
		DistOfCamAndCenter = Vector3.Distance(CameraPosForShots.position,Center.position);
		// Both positions are normalized from the world origin, so this compares their directions
		// from the origin, not the camera's facing.
		DotProductOfBallAndCam = Vector3.Dot(Target.position.normalized,CameraPosForShots.position.normalized);
		DotProductOfBallAndPitch = Vector3.Dot(Ball.position - Center.position, Center.forward);
		BallIsUpOrDown = Vector3.Dot((Ball.position-Center.position).normalized,Center.forward.normalized);
		BallIsLeftOrRight = Vector3.Dot((Ball.position-Center.position).normalized,Center.right.normalized);
		DistOfBallAndCam = Vector3.Distance(CameraPosForShots.position,Target.position);

		Vector3 BallPosOnPitch = new Vector3(Ball.position.x,Center.position.y,Ball.position.z);

		DistOfBallAndPitch = Vector3.Distance(Center.position,BallPosOnPitch);
		// BaseValue is sized from the camera-to-center distance. The FOV below then shrinks as the
		// ball moves farther than the center.
		BaseValue = Mathf.Tan((CamConfig.Instance.FovForBall/2)*Mathf.Deg2Rad)*DistOfCamAndCenter;

		if(StartAdjusting)
		{
			FovAngle = Mathf.Atan(BaseValue/DistOfBowlerAndCam)*Mathf.Rad2Deg*2*0.75f;
			Offset = new Vector3(0.0f,-2.5f, 0.0f);
		}
		else
		{
			FovAngle = Mathf.Atan(BaseValue/DistOfBowlerAndCam)*Mathf.Rad2Deg*2;
			Offset = new Vector3(0.0f,0.0f,0.0f);
		}
	

		// A non-positive dot eases toward the distance-based FovAngle, trimmed by 0.5 when below
		// -0.4. A positive dot picks a fixed 6 below 0.55 and 10 otherwise, eased twice as fast.
		if(DotProductOfBallAndCam <= 0)
		{
			if(DotProductOfBallAndCam < -0.4f)
			{
				MyCam.fieldOfView = Mathf.Lerp(MyCam.fieldOfView,FovAngle-0.5f,1.0f*Time.deltaTime);
			}
			else
			{
				MyCam.fieldOfView = Mathf.Lerp(MyCam.fieldOfView,FovAngle,1.0f*Time.deltaTime);
			}

		}
		else
		{
			if(DotProductOfBallAndCam <0.55f)
			{
				FOVForFrontShots = 6.0f;
			}
			else
			{
				FOVForFrontShots = 10.0f;
			}
			MyCam.fieldOfView = Mathf.Lerp(MyCam.fieldOfView,FOVForFrontShots,2.0f*Time.deltaTime);
		}

			// The rotation is interpolated rather than snapped, so a higher SpeedToFollow closes
			// the gap faster.
			Quaternion targetRotation = Quaternion.LookRotation(Target.position - transform.position);
			// Smoothly rotate towards the target point.
			
			transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * SpeedToFollow);
	}
}
