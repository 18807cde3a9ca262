using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// The first Awake of a scene builds the shared list of tagged joysticks, so one finger drives
/// only one stick.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
	private static string joysticksTag    = "joystick";
	private static float  tapTimeDelta	  = 0.3f;    //Time allowed between taps


	public Vector2 deadZone = Vector2.zero; //Control when position is output
	
	public bool	normalize		= false; //Normalize output after the dead-zone?
	public bool	touchPad		= false; //Finger latches to Joystick GameObject
	public bool	fadeGUI			= false; //Fade in and out based on touch
	public int tapCount         = -1; 

	private Rect touchZone;
	private float	tapTimeWindow;//How much time there is left for a tap to occur
	private Vector2	fingerDownPos;
	private float firstDeltaTime = 0.0f;
	
	
	private Boundary guiBoundary    = new Boundary(); //Boundary for joystick graphic
	private Vector2	guiTouchOffset;			 //Offset to apply to touch input
	private Vector2	guiCenter;				 //Center of joystick
	private GUITexture gui;					 //Joystick graphic
	private Rect	defaultRect;			 //Default position / extents of the joystick graphic
	
	private int	lastFingerId = -1;			 //Finger last used for this joystick
	
	/// <summary>
	/// Shared by every Joystick and filled by whichever Awake runs first; a destroyed joystick
	/// clears enumeratedJoysticks, so the next scene's joysticks fill it again.
	/// </summary>
	private static List<Joystick> joysticks;			//A list of active joysticks, used to determine latches based on finger position
	private static bool 	      enumeratedJoysticks = false;
	
public bool isFingerDown
	{
		get { 
		//Used by other joysticks to see if another joystick has latched
		//onto a finger
		return lastFingerId != -1;
	}
}

/// <summary>
/// Another joystick sets this when it latches a finger; if this stick held that finger it lets go
/// and recentres.
/// </summary>
public int latchedFinger {
	set {
		if(lastFingerId == value)
			Restart();
	}
}

public Vector2 position { get; private set; }

void Reset()
{			// Use tag to set joysticks
	try {
		gameObject.tag = joysticksTag;
	} catch(Exception) {
		throw;
	}
}

void Awake() 
{
	gui = GetComponent<GUITexture>();
	
	if(gui.texture == null)
	{
		// disable the joystick if no graphic has been assigned
		gameObject.active = false;
		return;
	}
	

	// Every object tagged "joystick" must carry a Joystick, or this throws and the list stays
	// unbuilt.
	if(!enumeratedJoysticks)
	{
		//Collect a list of Joystick
		try {
			GameObject[] objects = GameObject.FindGameObjectsWithTag(joysticksTag);
			joysticks = new List<Joystick>(objects.Length);
			foreach(GameObject obj in objects)
			{
				Joystick j = obj.GetComponent<Joystick>();
				if(j == null)
				{
					throw new NullReferenceException("Joystick gameObject found without a suitable Joystick component.");
				}
				else
				{
					joysticks.Add(j);
				}
			}
			enumeratedJoysticks = true;
		} catch(Exception) {
			throw;
		}
	}

	//Get default rect
	defaultRect = gui.pixelInset;
	// The transform's x and y are read as screen fractions, e.g. x 0.1 on a 1000 px screen adds
	// 100 px to the inset.
	defaultRect.x += transform.position.x * Screen.width;
	defaultRect.y += transform.position.y * Screen.height;

	// The transform is zeroed so that pixelInset alone places the graphic from here on.
	transform.position = new Vector3(0, 0, transform.position.z);

	if(touchPad)
	{
		// This is a TouchPad
		touchZone = defaultRect;
	}
	else
	{
		// This is a joystick
		guiTouchOffset.x = defaultRect.width  * 0.5f; 	// Calculate the center from the supplied size
		guiTouchOffset.y = defaultRect.height * 0.5f;

		guiCenter.x = defaultRect.x + guiTouchOffset.x;	// Calculate the translated center of this joystick
		guiCenter.y = defaultRect.y + guiTouchOffset.y;

		// The graphic may move half its own size each way, e.g. 100 px wide at x 50 gives 0 to
		// 100.
		guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;	// Calculate the boundary min and maxes
		guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
		guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
		guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
	}
}

void OnDestroy()
{
	enumeratedJoysticks = false;
}

//Reenables your joystick graphic and input
public void Enable()
{
	enabled = true;
}

//Temporarily disable the joystick graphic and input
//This function could be called during a temporary power up that reverses controls for example
public void Disable()
{
	// Update stops while disabled, and Restart is not called, so position keeps its last value.
	enabled = false;
}

public void Restart()
{
	gui.pixelInset = defaultRect;	// Manually reset the gui graphics position (needed if we move it)
	lastFingerId = -1;
	position = Vector2.zero;
	fingerDownPos = Vector2.zero;
	
	if(touchPad && fadeGUI)		// If this is a TouchPad and it is set to fade, then go ahead and set it to the minimum
		gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.025f);
}

void Update()
{
//Handly any touches that occurred since the last update
	
	int count = Input.touchCount;
	
	//Update timer for accurate taps
	if(tapTimeWindow > 0)
		tapTimeWindow -= Time.deltaTime;
	else
		tapCount = 0;
	
	// With no touches at all the stick recentres every frame.
	if(count == 0)
		Restart();
	else
	{
		for(int i = 0; i < count; i++)
		{
			Touch touch = Input.GetTouch(i);
			Vector2 guiTouchPos = touch.position - guiTouchOffset;
			bool shouldLatchFinger = false;
			if(touchPad && touchZone.Contains(touch.position))
			{
				shouldLatchFinger = true;
			}
			else if(gui.HitTest(touch.position))
			{
				shouldLatchFinger = true;
			}
			
			// Latch the finger if this is a new touch
			if(shouldLatchFinger && (lastFingerId == -1 || lastFingerId != touch.fingerId))
			{
				
				if(touchPad)
				{
					if(fadeGUI)		// Change the opacity (alpha) when touched
						gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.15f);
					lastFingerId = touch.fingerId;
					fingerDownPos = touch.position;
				}
				
				lastFingerId = touch.fingerId;
				
				// Accumulate taps if it is within the time window
				if(tapTimeWindow > 0)	// This is if the first tap happened recently enough
					tapCount++;
				else
				{
					//This is if the first tap happened too long ago
					tapCount = 1;
					tapTimeWindow = tapTimeDelta;
				}
				
				//Tell other joysticks we've latched this finger
				foreach(Joystick j in joysticks)
				{
					if(j == this)
						continue;
					// Makes any other joystick holding this finger release it.
					j.latchedFinger = touch.fingerId;
				}
			}
			
			if(lastFingerId == touch.fingerId)
			{
				//Override the tap count with what the iPhone SDK reports if it is greater
				//this is a workaround, since the iPhone SDK doesn't currently allow a tap
				//count to be specified when creating a generic touch
				if(touch.tapCount > tapCount)
					tapCount = touch.tapCount;

				if(touchPad)
				{	//For a touchpad, let the touch-vector stray but note it's depature
					//and return a normalized vector its way
					position = new Vector2(Mathf.Clamp((touch.position.x - fingerDownPos.x)/(touchZone.width / 2)
					                                   ,-1, 1),
					                       Mathf.Clamp((touch.position.y - fingerDownPos.y)/(touchZone.height / 2)
					                                   ,-1, 1));
				}
				else
				{	//For a joystick, move the joystick graphic about and clamp it's extents
					gui.pixelInset = new Rect(Mathf.Clamp(guiTouchPos.x, 
					                                      guiBoundary.min.x, 
					                                      guiBoundary.max.x),
					                          Mathf.Clamp(guiTouchPos.y, 
					                                      guiBoundary.min.y, 
					                                      guiBoundary.max.y), 
					                          gui.pixelInset.width,
					                          gui.pixelInset.height);
				}
				
				// Ending or cancelling the latched touch releases and recentres the stick.
				if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
					Restart();
			}
		}
	}
	
	// Offset from the default spot over half the size, e.g. inset 25 px right on a 100 px stick
	// gives 0.5.
	if(!touchPad)
		position = new Vector2((gui.pixelInset.x + guiTouchOffset.x - guiCenter.x ) /
		                       guiTouchOffset.x,
		                       (gui.pixelInset.y +guiTouchOffset.y - guiCenter.y ) / 
		                       guiTouchOffset.y);
	
	float absPositionX = Mathf.Abs(position.x);
	float absPositionY = Mathf.Abs(position.y);
	
	// Each axis is handled alone. With normalize on, deadZone must stay below 1, e.g. zone 0.2 and
	// value 0.6 give (0.6-0.2)/0.8 = 0.5.
	if(absPositionX < deadZone.x) {
		// Report the joystick as being in the dead zone
		position = new Vector2(0, position.y);
	} else if(normalize) {
		position = new Vector2(
			Mathf.Sign(position.x) * (absPositionX - deadZone.x) / (1 - deadZone.x),
			position.y
		);
	}
	
	if(absPositionY < deadZone.y) {
		// Report the joystick as being in the dead zone
		position = new Vector2(position.x, 0);
	} else if(normalize) {
		position = new Vector2(
			position.x,
			Mathf.Sign(position.y) * (absPositionY - deadZone.y) / (1 - deadZone.y)
		);
	}
}
}
