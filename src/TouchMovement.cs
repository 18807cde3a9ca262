/*
 * Tracks one latched finger and routes its touch phases to handlers. Each frame Update calls
 * HandleTouchEvent, which latches a finger that lands in touchZone when touchPad is set. Otherwise
 * it latches a finger whose ray from the main camera hits a collider tagged "Player". Only the
 * latched finger's phases are handled: Began arms checkTap, Moved and Stationary disarm it, and
 * Ended schedules a single-tap or double-tap callback before releasing the latch.
 */
using System;
using UnityEngine;
using System.Collections;

public class TouchMovement : MonoBehaviour
{
	#region Vars
	
	public Transform cam;
	// Private memeber data
	private int lastFingerId= -1 ;
	private Vector3 screenPoint;
	private Vector3 offset;
	private Vector3 curPos;
    private RaycastHit hit;
    private int curFinger;
    public bool touchPad;
    private static float tapTimeDelta = 0.2f;
    public Rect touchZone;
    public int tapCount;
    private float tapTimeWindow;
    public bool checkTap;
    private int PedalFingerId;
	
	//Public member data
	public Vector2 position = Vector2.zero;
	public Vector2 deadZone = Vector2.zero;
	public float xSpeed=250;
	public float ySpeed=120;
	public float yMinLimit=-20;
	public float yMaxLimit=80;
	public float xMinLimit=-20;
	public float xMaxLimit=80;
	private float x;
	private float y;
	#endregion
	
	#region Main
	// Pull in camera component
	void Awake()
	{
		cam=Camera.main.transform;
	}
	
	// Finalize some things before running
	void Start()
	{
		// Seeds the stored angles from the current rotation: x takes eulerAngles.y and y takes
		// eulerAngles.x.
		var angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		
		// Stops physics from turning the object.
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody> ().freezeRotation = true;
	}
	
	
	void Disable()
	{
		gameObject.active = false;
	}

	void ResetJoystick()
	{
		// Release the finger control and set the joystick back to the default position
		lastFingerId = -1;
		position = Vector2.zero;
	}

	bool IsFingerDown()
	{
		return (lastFingerId != -1);
	}
	
	/// <summary>
	/// This is used to latch the player's finger. This allows the user to
	/// run the finger off of the joystick visuals and still have control.
	/// </summary>
	public void LatchedFinger( int fingerId )
	{
		// If another joystick has latched this finger, then we must release it
		if (lastFingerId == fingerId)
			ResetJoystick();
	}
	
	public float ClampAngle (float angle, float min, float max) {
		// Wraps by only one turn and then clamps: 370 with limits -20..80 becomes 10 and stays 10,
		// while -400 becomes -40 and is clamped to -20.
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	#endregion
	// Update is called once per frame
	void Update ()
	{
        HandleTouchEvent();
	}


    public void HandleTouchEvent()
    {
        int fingerCount = Input.touchCount;

        // With no touches the latch is dropped every frame.
        if (fingerCount == 0)
        {
            ResetJoystick();
        }
            
        
        for (int i = 0; i < fingerCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
            bool currentCollider = false;

            // touchPad mode tests the screen rectangle; otherwise the raycast must hit a collider
            // tagged "Player".
            if (touchPad)
            {
                if (touchZone.Contains(touch.position))
                {
                    currentCollider = true;
                }   
            }
            else
            {
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.tag == "Player")
                    {
                        currentCollider = true;
                        curFinger = touch.fingerId;
                    }
                    else
                    {
                        currentCollider = false;
                    }
                }
            }
            if (currentCollider)
            {
                // A new qualifying finger takes over the latch even while another finger holds it.
                if (lastFingerId == -1 || lastFingerId != touch.fingerId)
                {
                    if(touchPad)
                        lastFingerId = touch.fingerId;
                    lastFingerId = touch.fingerId;
                }
            }


            // We only care about this touch if the user has it latched.
            if (lastFingerId == touch.fingerId)
                {
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        OnTouchBegan();
                        break;

                    case TouchPhase.Moved:
                        OnTouchMoved(Input.GetTouch(i).deltaPosition.x, Input.GetTouch(i).deltaPosition.y);
                        break;

                    case TouchPhase.Stationary:
                        OnTouchStationary();
                        break;

                    case TouchPhase.Ended:
                        // A tap counts only if checkTap lasted from Began, that is, the finger
                        // never reported Moved or Stationary in between.
                        if (touch.tapCount <= 1 && checkTap)
                        {
                            // The single tap fires 0.5 s later, which leaves time for a double tap
                            // to cancel it.
                            StartCoroutine(CheckForSingleTap(0.5f));
                        }
                        else if (touch.tapCount == 2 && checkTap)
                        {
                            // The double tap fires 0.2 s later; CheckForDoubleTap then calls
                            // StopAllCoroutines, which drops any single-tap wait still pending
                            // from the first touch.
                            StartCoroutine(CheckForDoubleTap(0.2f));
                        }
                        OnTouchReleased();
                        break;

                    case TouchPhase.Canceled:
                        OnTouchReleased();
                        break;
                }
            }
        }
    }

    public void OnTouchBegan()
    {
        checkTap = true;
    }

    public void OnTouchStationary()
    {
        checkTap = false;
    }

    public void OnTouchMoved(float deltaX, float deltaY)
    {
        checkTap = false;
    }

    public void OnTouchReleased()
    {
        ResetJoystick();
    }
    IEnumerator CheckForSingleTap(float sec)
    {
        yield return new WaitForSeconds(sec);
        SimgleTap();
    }
    IEnumerator CheckForDoubleTap(float sec)
    {
        yield return new WaitForSeconds(sec);
        DoubleTap();
        StopAllCoroutines();
    }

    public void SimgleTap()
    {
    }
    public void DoubleTap()
    {
    }
}
