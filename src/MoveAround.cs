/*
 * Moves and turns a CharacterController from the horizontal axis or, when that reads zero, from a
 * Joystick. It shares static flags with RightJoystick: rotatevariable marks that this script is
 * moving the character, isMoveAround marks that it set the last heading, and
 * RightJoystick.MovePlayer stops it from turning while the right stick aims.
 */
using UnityEngine;

public class MoveAround : MonoBehaviour
{
	public float speed = 5.0f;
	public float rotateSpeed = 3.0f;
	public bool rotationflag = false, movingflag = false;
	private static float GAP_ANGLE = 45.0f;
	private static float MAX_ANGLE = 360.0f;
	private static float PARTS = 16.0f;
	private static float ANGLE_360_BY_16 = MAX_ANGLE / PARTS;
	public static bool isMoveAround = false;
	public Joystick moveJoystick;
	public static bool rotatevariable = false ;
	CharacterController controller;
	public static Vector3 tempAngle1;
	public float angleinradian;
	public float angleinradian1;
	public Vector3   movement;
	public bool AnimationFlag = false;
	public bool runFlag = false;
	public Vector3 directionVector ;
	void Start()
	{
		tempAngle1 = new Vector3 (0, 0, 0);
		Input.multiTouchEnabled = true;
		controller = GetComponent<CharacterController> ();

	}
	void Update()
	{
		// The flags come from the previous frame. Moving leaves runFlag false, so "run" plays;
		// standing still leaves AnimationFlag false, so "idle rifle" plays.
		if (!AnimationFlag) {
			GetComponent<Animation>().Play("idle rifle");
		}
		if (!runFlag) {
			GetComponent<Animation>().Play("run");
		}

		float x = 0, z = 0;
		if (Input.GetAxis ("Horizontal") != 0) {
			x = Input.GetAxis ("Horizontal");			
		} else {
			x = joyStickInput(moveJoystick);	
		}
		// Inputs of 0.1 or less count as rest.
		if (Mathf.Abs (x) > 0.1) {


			AnimationFlag = true;
			runFlag = false;

			transform.position = new Vector3(transform.position.x, -2.170614f, transform.position.z);

			// RightJoystick reads this flag to clear MovePlayer once its own stick is at rest
			// while this one moves.
			rotatevariable = true;

			// SimpleMove takes a speed a second and applies the frame time itself; 400 / 30 is the
			// walk the game had at its 30 frames a second.
			controller.SimpleMove (directionVector.normalized * 400 / 30f);

			// The character faces the left stick only while the right stick is not aiming. The
			// heading is saved in tempAngle1 so that idle frames can restore it.
			if(RightJoystick.MovePlayer == false)
			{
				transform.localEulerAngles = new Vector3(0, angleinradian1, 0);
				tempAngle1 = new Vector3(0,angleinradian1,0);
				isMoveAround = true;
				RightJoystick.isRight = false;
			}		
		} else {
			AnimationFlag = false;
			runFlag = true;
			if(isMoveAround == true)
			{
				transform.localEulerAngles = tempAngle1;
			}
			rotatevariable = false;
		}


	}
	
	float joyStickInput(Joystick joystick)
	{
		 
		// Stick y maps to negative world x and stick x to world z. For example, a stick at (1, 0)
		// gives a direction of (0, height, 1).
		directionVector = new Vector3(-joystick.position.y,
		                                     transform.position.y,joystick.position.x);
		
		Vector2 pos = new Vector2( Mathf.Abs(joystick.position.x), Mathf.Abs(joystick.position.y));
		if(Input.touchCount>0){					
			
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{			
				// The heading changes only while the first touch is moving, so a held, still
				// finger keeps the last angle.
				angleinradian1 = AngleFromVector(joystick.position.y, joystick.position.x);
			}
		}
		
		int sign_x = joystick.position.x>0 ? 1 : -1;
		int sign_y = joystick.position.y>0 ? 1 : -1;
		// Returns the larger axis with its sign. For example, a stick at (0.2, -0.8) returns -0.8.
		return (pos.x > pos.y ) ? pos.x * sign_x : pos.y * sign_y;
	}
	float initX;
	float initY;
	private float AngleFromVector(float y, float x)
	{
		// Atan2 gives radians; dividing by Deg2Rad turns them into degrees, and the negation
		// measures them clockwise. For example, y = 1 and x = 0 give -90, which becomes 270.
		float angle = -Mathf.Atan2(y - initY, x - initX)/Mathf.Deg2Rad;
		
		if (angle < 0) angle = MAX_ANGLE + angle;
		if ( angle >= 360.0f)
		{

			angle -= 360.0f;
		}		
		return angle;
}
}
