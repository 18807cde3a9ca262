/*
 * Turns the character toward the right stick's angle once its deflection passes 0.3. It also shows
 * the "Fire" renderer and records the heading in tempAngle, setting MovePlayer so that MoveAround
 * stops turning. When the stick rests, the saved heading is kept only if this script aimed last
 * and MoveAround is idle; if MoveAround is moving, MovePlayer is cleared instead.
 */
using UnityEngine;

public class RightJoystick : MonoBehaviour
{
	private float rotatePos;
	public float rotateSpeed = 5.0f;
	private static float GAP_ANGLE = 45.0f;
	private static float MAX_ANGLE = 360.0f;
	private static float PARTS = 16.0f;
	private static float ANGLE_360_BY_16 = MAX_ANGLE / PARTS;
	public Joystick rotateJoystick;
	public static bool touchFlag = false;
	public float angleinradian;
	public float angleinradian1;
	public GameObject gameObj ;
	public static bool isRight = false;
	public static bool MovePlayer = false;
	public static Vector3 tempAngle;
	public static bool Movevariable = false;
	public bool AnimationFlag = false; 
    float initX;
	float initY;
	public float degreeangle;
	
	void Start()
	{
		tempAngle = new Vector3 (0, 0, 0);
		Input.multiTouchEnabled = true;
	}
	
	void Update()
	{		
		if (Input.GetAxis ("Horizontal") != 0) {
			rotatePos = Input.GetAxis ("Horizontal");
		} else {			
			rotatePos = joyStickInput(rotateJoystick);			
		}

		// Deflection in (0, 0.3] changes nothing, so the last state holds.
		if(Mathf.Abs(rotatePos) > 0 &&  Mathf.Abs(rotatePos) <= .3f) { 
						
		} else if ( Mathf.Abs(rotatePos) > 0.3f) {
			
			MovePlayer = true;
			
			transform.position = new Vector3(transform.position.x,-2.170614f,transform.position.z);
			// This needs a scene object named "Fire" with a Renderer; otherwise Find returns null
			// and GetComponent throws.
			GameObject.Find("Fire").GetComponent<Renderer>().enabled = true;
			MoveAround.isMoveAround = false;
			isRight = true;	
			transform.localEulerAngles = new Vector3(0, angleinradian1, 0);
			tempAngle = new Vector3(0,angleinradian1,0);		
		}
		else
		{
			if(MoveAround.rotatevariable == false)
			{
			if(isRight == true)
			{
				transform.localEulerAngles = tempAngle;
			 }
			} else {
				
				MovePlayer = false;
			}
		}
	}

	float joyStickInput(Joystick joystick)
	{
		
		Vector2 pos = new Vector2( Mathf.Abs(joystick.position.x), Mathf.Abs(joystick.position.y));
	
		// The angle is recomputed every frame, but it is applied only when the deflection exceeds
		// 0.3. A centred stick gives Atan2(0, 0), which is 0.
		angleinradian1 = AngleFromVector(joystick.position.y, joystick.position.x);
		
		int sign_x = joystick.position.x>0 ? 1 : -1;
		int sign_y = joystick.position.y>0 ? 1 : -1;
		return (pos.x > pos.y ) ? pos.x * sign_x : pos.y * sign_y;
	}
    public float AngleFromVector(float y, float x)
	{
		// initX and initY are never assigned, so the angle is measured from the origin. For
		// example, x = 1 and y = 0 give 0 degrees, and x = 0 and y = 1 give 270.
		degreeangle = -Mathf.Atan2(y - initY, x - initX)/Mathf.Deg2Rad;
		
		if (degreeangle < 0) degreeangle = MAX_ANGLE + degreeangle;
		if ( degreeangle >= 360.0f)
		{		
			degreeangle = degreeangle - 360.0f;
		}		
		return degreeangle;
	}
}
