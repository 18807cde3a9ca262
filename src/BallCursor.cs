/*
 * A ball-placement marker dragged with the mouse. BallCursorUpdate calls HandleTouchEvent only
 * while the main camera exists and is enabled. HandleTouchEvent turns mouse button 0 into press,
 * drag and release calls. Each handler acts only when the player is not batting and the state is
 * SET_BALL_CURSOR. A press records the grab offset in world space, and a drag moves the object
 * within clamped x and z ranges at a fixed height.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BallCursor : MonoBehaviour
{
	public Transform               cam;

	public Vector2    position        = Vector2.zero;
	public Vector2    deadZone        = Vector2.zero;

	Vector3            screenPoint, offset, curPos;
	RaycastHit         hit;
	int                curFinger;
	public bool        touchPad;
	public Rect        touchZone;
	public   int                 tapCount;
	private static float         tapTimeDelta  = 0.2f;
	private  float               tapTimeWindow;
	private static BallCursor _instance;
	/// <summary>
	/// -1 means no finger is latched; ResetJoystick restores it.
	/// </summary>
	int                          lastFingerId  = -1;

	int                          PedalFingerId;
	int                          mousecount = -1;
	public static BallCursor SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(BallCursor)) as BallCursor;
			}
			
			return _instance;
		}
	}

	void Awake ()
	{
		 
		// Needs a camera tagged MainCamera when the object wakes, or Camera.main is null here.
		cam       = Camera.main.transform;
		

	}
	public bool checkTap;
	Vector3 touchStartPosition; 
	void Start ()
	{
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
	
	void Disable ()
	{
		gameObject.SetActive (false);
	}
	
	void ResetJoystick ()
	{
		lastFingerId = -1;
		
		position = Vector2.zero;
		
	}
	
	bool IsFingerDown ()
	{
		return (lastFingerId != -1);
	}
	
	
	/// <summary>
	/// Resets only if the given finger is the one currently latched.
	/// </summary>
	public void LatchedFinger (int fingerId)
	{
		if (lastFingerId == fingerId)
			ResetJoystick ();		
	}

	public void BallCursorUpdate ()
	{

		if(Camera.main != null && Camera.main.enabled)
		HandleTouchEvent();

 	}

	public void HandleTouchEvent()
	{ 

 

		// mousecount starts at -1, so a drag runs only after a press has begun it. A press is
		// accepted only after a release has set it back to -1.
		if(mousecount == -1 && Input.GetMouseButtonDown(0))
		{
			mousecount = 0;
			OnMouseDown ();
		}
		else if(mousecount == 0 && Input.GetMouseButton(0))
		{
			OnMouseDrag ();
		}
		else if(mousecount == 0 && Input.GetMouseButtonUp(0))
		{
			mousecount = -1;
			OnMouseUp ();
		}
		
	} 
	
	
	
	public void OnTouchBegan(float deltaX,  float deltaY)
	{
		
		checkTap = true;		
		
		// Saved so OnTouchMoved measures z from where the drag began.
		touchStartPosition = gameObject.transform.position;
		// The object's screen depth is reused so later ScreenToWorldPoint calls stay on the same
		// depth plane.
		screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
		// The offset keeps the grab point under the cursor, so the marker does not jump to the
		// pointer on the first drag.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (deltaX, deltaY, screenPoint.z));
	}
	
	public void OnTouchStationary()
	{
		checkTap = false;
	}
	
	public float xLimit;
	public float yLimit;
	public void OnTouchMoved( float deltaX,  float deltaY)
	{
	
		
		 
		checkTap = false;
		
		Vector3 curScreenPoint = new Vector3 (deltaX, deltaY, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		// Screen vertical motion maps to world z. For example, with xLimit 2 and curPosition.x -3,
		// x becomes -2, and any x above 0.4 becomes 0.4. With a start z of 6 and curPosition.y
		// 1.5, z is 7.5, kept within 5 to yLimit.
		transform.position =  new Vector3(Mathf.Clamp(curPosition.x, -xLimit, 0.4f) ,0.05f, Mathf.Clamp(touchStartPosition.z + curPosition.y, 5, yLimit));
	}
	
	
	public void OnTouchReleased()
	{
		
		ResetJoystick();
	}
	
	public void SigleTap ()
	{
	 
	}
	
	public void DoubleTap ()
	{

	}
 



	IEnumerator CheckForSingleTap(float sec)
	{
		yield return new WaitForSeconds(sec);
		SigleTap ();
	}
	
	IEnumerator CheckForDoubleTap (float sec)
	{
		yield return new WaitForSeconds(sec);
		DoubleTap ();
		// Stops every coroutine on this component, including a pending CheckForSingleTap.
		StopAllCoroutines();
	}
	
	/// <summary>
	/// Wraps by 360 only once, so -400 becomes -40 but -800 becomes -440, before the min/max clamp.
	/// </summary>
	public float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;

		return Mathf.Clamp (angle, min, max);
	}


	void OnMouseDown()
	{	
 
		
 
		// The press is ignored unless the player is not batting and the ball cursor is being set;
		// the same guard applies to drag and release.
		if(!InGamecontroller.SharedInstance.isPlayerBatting && (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR))
		{
			OnTouchBegan(Input.mousePosition.x,Input.mousePosition.y);
			Cursor.visible = true;
		}

		
		
	}
	
	void OnMouseDrag()
	{		

 
		if(!InGamecontroller.SharedInstance.isPlayerBatting && (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR))
		{			
			OnTouchMoved(Input.mousePosition.x,Input.mousePosition.y);
		}

	}

	void OnMouseUp()
	{		

		
 
		if(!InGamecontroller.SharedInstance.isPlayerBatting && (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR))
		{
			OnTouchReleased();
			Cursor.visible = true;
		}

	}
}
