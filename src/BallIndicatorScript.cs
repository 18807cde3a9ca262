/*
 * Runs the three bowling input stages (where the ball pitches, how fast, which way it turns) and
 * shows or hides the on-screen objects for each stage. Update reads InGamecontroller's current
 * state every frame to choose which indicator objects are visible, and it runs a short blink once
 * a spin direction is chosen. setBallCursor, setBowlingSpeed and SetSpinDirection each move the
 * controller's state on to the next stage when they finish. When the player is batting these
 * methods pick the values at random. Otherwise the player sets them by tapping. Other code reads
 * the results through ballLenghtType, GetBowlingspeed, getSpinDirection and isNoBall.
 */
using UnityEngine;

public class BallIndicatorScript : MonoBehaviour
{
	public int indicatorLength = 1;

	public float indicatorSpeed = 0.5f;
	/// <summary>
	/// Fraction from 0 to 1 set by setBowlingSpeed; a lower value gives a faster ball in
	/// GetBowlingspeed and more lit bars in ShowPowerbar.
	/// </summary>
	public float indicatorCurrentValue;
	public int bowlingMaxSpeed;
	public int bowlingMinSpeed;
	/// <summary>
	/// Width of the speed range, set once in Start; for example a max of 140 and a min of 100 give
	/// 40.
	/// </summary>
	private int bowlingSpeedConstant;
	/// <summary>
	/// Turn from -2 to 2, set by SetSpinDirection and reset to 0 at the start of setBallCursor.
	/// </summary>
	public int ballSpinDirection;
	public Transform[] BallLengthTypes;
	public Transform BallCursorTrans;

	public BALL_LENGTH_TYPES ballLenghtType;
	public Vector2 pos = new  Vector2(0f,178f);
	public Vector2 size;
	public Transform swipeIndicator;
	public bool isNoBall;
	public bool isWideBall;
	
	//Indicator
	public Texture2D dialTex;
	public Texture2D needleTex;
	public Vector2 dialPos;
	public float topSpeed;
	public float stopAngle  ;
	public float topSpeedAngle ;
	public float speed;
	
	public float xposNeedle;
	Quaternion targetRotation;
	public GameObject ArrowBall;

	/// <summary>
	/// Cached by SharedInstance on first use; it stays null while no BallIndicatorScript exists in
	/// the scene, so every access searches again.
	/// </summary>
	private static BallIndicatorScript _instance = null;

	public static BallIndicatorScript SharedInstance
	{
		get
		{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(BallIndicatorScript)) as BallIndicatorScript;
			}
			return _instance;
		}
	}

	/// <summary>
	/// Needs an object tagged Ball_Cursor and an assigned SpinDirObj; the needle values below
	/// replace whatever the inspector held.
	/// </summary>
	void Start () {
		size = new Vector2 (59, indicatorLength);
		
		bowlingSpeedConstant = bowlingMaxSpeed - bowlingMinSpeed;
		
		BallCursorTrans = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
		
		targetRotation = SpinDirObj.rotation;
		
		xposNeedle = 49.16f;
		
		topSpeed = 100;
		stopAngle = -285;
		topSpeedAngle = -430;
	}
	
	public GameObject Tutobj;

	public float TempA;
	public float TempB;
	public bool ShowIndicator;
	
	void OnGUI()
	{
	}
	
	public Transform[] Pos;
	public Transform MainPos;
	public Transform Indicator;
	
	public GameObject[] HideObj;
	
	#region - Common Update -
	
	public float HideSpeed ;
	#endregion
	
	
	public float Val ;
	
	void Update () {
		
		#region - Common Update -
		
		// This branch applies only when the player is bowling and the bowling-side button is
		// hidden; each stage state then shows just its own indicator.
		if(InGameScore.instance != null && InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.isPlayerBatting == false && InGameScore.instance.m_BowlingSideButton.activeInHierarchy == false){
			if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.TUTORIAL_BOWLING){
				foreach(GameObject go in HideObj){
					go.SetActive(false);
				}
				Tutobj.SetActive(true);
			}else{
				Tutobj.SetActive(false);
			}
			if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH){
				foreach(GameObject go in HideObj){
					go.SetActive(true);
				}
				ArrowBall.SetActive(false);
				PowerIndicator.SetActive(false);
				BallDirectionObj.SetActive(false);
				// Raises the tournament win-count flag on GameManager each frame the pitch is
				// being shown.
				GameManager.SharedInstance.b_TournamentWinCountStatus = true;
			}
			if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR){
				ArrowBall.SetActive(true);
				PowerIndicator.SetActive(false);
				BallDirectionObj.SetActive(false);
			}
			if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BOWLING_SPEED){
				ArrowBall.SetActive(false);
				PowerIndicator.SetActive(true);
				BallDirectionObj.SetActive(false);
			}
			if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_SPIN_DIR){
				ArrowBall.SetActive(false);
				PowerIndicator.SetActive(true);
				BallDirectionObj.SetActive(true);
			}
		}else if(InGamecontroller.SharedInstance != null){
			// Checking StartBlinking keeps this branch from re-showing HideObj in the middle of a
			// blink.
			if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH && StartBlinking == false){
				foreach(GameObject go in HideObj){
					go.SetActive(true);
				}
				PowerIndicator.SetActive(false);
			}
			Tutobj.SetActive(false);
			if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.TUTORIAL_BATTING){
				BallDirectionObj.SetActive(false);
			}
		}
		
		#endregion
		
		#region - Blinking -
		
		if(StartBlinking){
			blinkingEffect();
		}else{
			// Resetting here means the next blink starts visible, with a zero count and a fresh
			// timer.
			sec = 0;
			ShowOrNot = true;
			noOftimeToBlink = 0;
		}
		
		#endregion
		
	}
	
	private int noOftimeToBlink;
	private float sec ;
	private bool StartBlinking;
	private bool ShowOrNot = true;
	/// <summary>
	/// Flips HideObj visibility each time more than 0.1 s has built up, 10 times in all (a little
	/// over one second), then hides every indicator and ends the blink.
	/// </summary>
	void blinkingEffect (){
		if(noOftimeToBlink <10){
			sec += Time.deltaTime;
			if(sec > 0.1f){
				noOftimeToBlink++;
				ShowOrNot = !ShowOrNot;
				foreach(GameObject go in HideObj){
					go.SetActive(ShowOrNot);
				}
				sec = 0;
			}
		}else{
			foreach(GameObject go in HideObj){
					go.SetActive(false);
			}
			ArrowBall.SetActive(false);
			PowerIndicator.SetActive(false);
			BallDirectionObj.SetActive(false);
			StartBlinking = false;
		}
	}
	
	#region - Indicator -
	
	public GameObject PowerIndicator;
	public GameObject[] PowerBars;
	
	/// <summary>
	/// Lower values light more bars. Below 0.125 every bar is on, from 0.125 to 0.25 seven are on,
	/// and each later eighth turns one more off. For example, 0.6 lights bars 0 to 3. A value
	/// exactly on a boundary, or 1 and above, matches no branch and leaves the bars as they were.
	/// Needs at least seven PowerBars.
	/// </summary>
	void ShowPowerbar(float Value){
		if(Value < 0.125f ){
			foreach(GameObject go in PowerBars){
				go.SetActive(true);
			}
		}
		if(Value < 0.25f && Value > 0.125f){
			foreach(GameObject go in PowerBars){
				go.SetActive(false);
			}
			PowerBars[0].SetActive(true);
			PowerBars[1].SetActive(true);
			PowerBars[2].SetActive(true);
			PowerBars[3].SetActive(true);
			PowerBars[4].SetActive(true);
			PowerBars[5].SetActive(true);
			PowerBars[6].SetActive(true);
		}
		if(Value < 0.375f && Value > 0.25f){
			foreach(GameObject go in PowerBars){
				go.SetActive(false);
			}
			PowerBars[0].SetActive(true);
			PowerBars[1].SetActive(true);
			PowerBars[2].SetActive(true);
			PowerBars[3].SetActive(true);
			PowerBars[4].SetActive(true);
			PowerBars[5].SetActive(true);
		}
		if(Value < 0.5f && Value > 0.375f){
			foreach(GameObject go in PowerBars){
				go.SetActive(false);
			}
			PowerBars[0].SetActive(true);
			PowerBars[1].SetActive(true);
			PowerBars[2].SetActive(true);
			PowerBars[3].SetActive(true);
			PowerBars[4].SetActive(true);
		}
		if(Value < 0.625f && Value > 0.5f){
			foreach(GameObject go in PowerBars){
				go.SetActive(false);
			}
			PowerBars[0].SetActive(true);
			PowerBars[1].SetActive(true);
			PowerBars[2].SetActive(true);
			PowerBars[3].SetActive(true);
		}
		if(Value < 0.75f && Value > 0.625f){
			foreach(GameObject go in PowerBars){
				go.SetActive(false);
			}
			PowerBars[0].SetActive(true);
			PowerBars[1].SetActive(true);
			PowerBars[2].SetActive(true);
		}
		if(Value < 0.875f && Value > 0.75f){
			foreach(GameObject go in PowerBars){
				go.SetActive(false);
			}
			PowerBars[0].SetActive(true);
			PowerBars[1].SetActive(true);
		}
		if(Value < 1 && Value > 0.875f){
			foreach(GameObject go in PowerBars){
				go.SetActive(false);
			}
			PowerBars[0].SetActive(true);
		}
	}
	#endregion
	
	/// <summary>
	/// Spin values -2 to 2 pick Pos[0] to Pos[4]; any other value keeps the previous MainPos.
	/// </summary>
	void RotateBallIndicator(float Value){
		if(Value == -2){
			MainPos = Pos[0];
		}
		if(Value == -1){
			MainPos = Pos[1];
		}
		if(Value == 0){
			MainPos = Pos[2];
		}
		if(Value == 1){
			MainPos = Pos[3];
		}
		if(Value == 2){
			MainPos = Pos[4];
		}
			
		Dif = Indicator.localPosition - MainPos.localPosition;
		// Dif points from the target to the indicator; its tilt from up about z, negated, is the
		// angle the indicator turns toward.
		Angle = -Quaternion.FromToRotation(Vector3.up,Dif).eulerAngles.z;
		// The slerp starts from the indicator's present tilt about z, in degrees.
		Quaternion curr = Quaternion.Euler(0,0,Indicator.localEulerAngles.z);
		// Speed_1 is the fraction of the remaining turn covered on each call, so repeated calls
		// ease toward the target.
		Indicator.localRotation =  Quaternion.Slerp(curr, Quaternion.Euler(0,0,Angle), Speed_1);
	}
	
	[Header("***********Angle***********")]
	public float angle ;
	public Vector3 Dif;
	public float Angle;
	/// <summary>
	/// Used both as the slerp fraction here and as the sweep rate of the spin timer in
	/// SetSpinDirection.
	/// </summary>
	public float Speed_1;

	[Header("**********HandTuto**********")]
	public Vector2 CursorPosForTuto;
	public int Xpos;
	public int Ypos;
	public int WD;
	public int HT;
	
	/// <summary>
	/// Target that the random speed fill stops at, chosen when indicatorCurrentValue is 0.
	/// </summary>
	public float maxValue ;
	
	public Transform SpinDirObj;
	
	
	/// <summary>
	/// Shows only the current value; it must be called again whenever the value changes.
	/// </summary>
	public void DisplayIndicator(){
		ShowPowerbar(indicatorCurrentValue);
	}
	
	
	public GameObject BallDirectionObj;
	
	/// <summary>
	/// Returns the index of the non-null entry nearest the cursor, cast to the enum, so entries
	/// must be in enum order; with no non-null entries it returns -1.
	/// </summary>
	public BALL_LENGTH_TYPES GetBallLengthType(){
		float closest = Mathf.Infinity;
		int index = -1;
		for(int i = 0; i < BallLengthTypes.Length; i++)
		{
			if(BallLengthTypes[i] != null){

				float dist = Vector3.Distance(BallLengthTypes[i].transform.position,BallCursorTrans.position);

				if(dist < closest)
				{
					closest = dist;
					index = i;
				}
			}
		}
		return (BALL_LENGTH_TYPES)index;
	}
	
	public void initCursorPos(){

		// For the first three tutorial deliveries only the first three length types are used (int
		// Range excludes the top), and the cursor lands at height 0.
		if(BatsManHandTutorial.Instance.NoOfTimeToShow < 3){
			
			// The cursor is offset from the chosen mark by -1 to 0.4 on x and ±0.5 on z.
			ballLenghtType = (BALL_LENGTH_TYPES)UnityEngine.Random.Range(0, 3);
			Vector3 newPos =  new Vector3(BallLengthTypes[(int)ballLenghtType].position.x+UnityEngine.Random.Range(-1.0f,0.40f),
			0.0f, 
			BallLengthTypes[(int)ballLenghtType].position.z+UnityEngine.Random.Range(-0.5f,0.50f));
			BallCursorTrans.position = newPos;
		}else{
			if(GameManager.SharedInstance.isButtonMode || GameManager.SharedInstance.isFunMode){
				ballLenghtType = (BALL_LENGTH_TYPES)UnityEngine.Random.Range(0, 3);
				Vector3 newPos =  new Vector3(BallLengthTypes[(int)ballLenghtType].position.x+UnityEngine.Random.Range(-1.0f,0.4f),
				0.05f, 
				BallLengthTypes[(int)ballLenghtType].position.z+UnityEngine.Random.Range(-0.5f,0.5f));
			}else{
				// Spin bowlers get types 0 to 2 and others 0 to 4, so BallLengthTypes needs at
				// least five entries.
				ballLenghtType = (BALL_LENGTH_TYPES)UnityEngine.Random.Range(0, BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER ? 3 : 5);
			}
			
			// Both branches put the cursor within the same offsets around the chosen mark at
			// height 0.05.
			if(ballLenghtType == BALL_LENGTH_TYPES.YORKER)
			{
				Vector3 newPos =  new Vector3(BallLengthTypes[(int)ballLenghtType].position.x+UnityEngine.Random.Range(-1.0f,0.40f),
												0.05f, 
												BallLengthTypes[(int)ballLenghtType].position.z+UnityEngine.Random.Range(-0.5f,0.5f));
			
				BallCursorTrans.position = newPos;
			}else
			{
				Vector3 newPos =  new Vector3(BallLengthTypes[(int)ballLenghtType].position.x+UnityEngine.Random.Range(-1.0f,.40f),
													0.05f, 
													BallLengthTypes[(int)ballLenghtType].position.z+UnityEngine.Random.Range(-0.5f,0.5f));

				BallCursorTrans.position = newPos;
			}
		}
	}



	public void setBallCursor()
	{
		
		// Clearing spin and the indicator tilt here starts each delivery from a neutral state.
		ballSpinDirection = 0;
		
		Indicator.rotation = Quaternion.Euler(0,0,0);
		
		// When the player is batting, the cursor is placed and the state moves on in a single
		// call.
		if(InGamecontroller.SharedInstance.isPlayerBatting)
		{
			//init cursor position
			initCursorPos();

            //current state to setting bowling speed
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);
		}else
		{
			//things to do while bowling
			BallCursor.SharedInstance.BallCursorUpdate();
            // A tap inside any of these rectangles is kept from moving the cursor, so other
            // on-screen buttons can be pressed without changing the pitch spot.
            if(gui.Contains(0f, 20f, 100f, 100f)   // view LBW btn
               || gui.Contains(768f, 403f, 110f, 130f)  // pause btn
               || gui.Contains(785f, 550f, 350f, 100f)) // super over btn
            {
                //do not  set cursor position
            }
            else if(gui.Contains(0f, 0f, 150f, 150f) //      Change Batsman
               || gui.Contains(893f, 533f, 150, 150f)  // Change End
               || gui.Contains(10, 228, 83, 66))        // Rotate Camera
            {
                // do not set cursor position
            }
            else if(gui.Contains(135, 575, 100f, 100f)           // Change Bowling Style
               || gui.Contains(0f, 562, 181f, 79f)              // Team L Strip
               || gui.Contains(700f, 581f, 250f, 52f)           // Team R Strip
               || gui.Contains(26f, 20f, 41f, 41f)               // Teams Logo
               || gui.Contains(122f, 27f, 26f, 31f)             // Back Button
               || gui.Contains(120f, 560, 100f, 200f)
               || gui.Contains(0f, 560, 100f, 200f)
            )
            {
                // do not set cursor position
            }
            else if(gui.isBackKeyPressed)
            {
                // do not set cursor position
            }
            else
            {
                TapControl.SharedInstance.UpdateTap();
            }

            // A press in any of these large areas confirms the spot; the length type is then taken
            // from whichever mark is nearest the cursor.
            if(gui.Button(244f, 0f, 560f,650f, string.Empty, GUIStyle.none) 
               || gui.Button(802f, 93f, 154f, 228f, string.Empty, GUIStyle.none) 
               || gui.Button(803f, 484f, 154f, 157f, string.Empty, GUIStyle.none) 
               || gui.Button(12f, 482f, 233f, 160f, string.Empty, GUIStyle.none)
               || gui.Button(-5f, 218f, 250f, 264f, string.Empty, GUIStyle.none))
 {
     ballLenghtType = GetBallLengthType();
     if (BowlingHandTutorial.instance != null && BowlingHandTutorial.instance.IstutorialOn())
					{

						RGAnalyticsManager.SendEvent("FTUE", BowlingHandTutorial.instance.NoOfTimeTut.ToString(), "Set_Ball_Cursor", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
						string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

					}

                    //current state to set bowling speed
                    InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);
                }
		}
	}
	
	
	public void setBowlingSpeed()
	{
		
		if(InGamecontroller.SharedInstance.isPlayerBatting)
		{
			// A value of 0 marks a new fill, so a target is picked once per fill. Range(1,100)
			// gives 1 to 99, so 94 of 99 draws use the narrower 0.40–0.84 range, and fun mode
			// always does.
			if(indicatorCurrentValue == 0){
				if(UnityEngine.Random.Range(1,100) < 95 || GameManager.SharedInstance.isFunMode){
					maxValue = UnityEngine.Random.Range(0.40f,0.84f);
				}else{
					maxValue = UnityEngine.Random.Range(0.40f,0.92f);
				}
			}
				// The value fills toward maxValue at 2 * indicatorSpeed a second and stops on it,
				// so the check below then moves on.
				indicatorCurrentValue = Mathf.MoveTowards(indicatorCurrentValue, maxValue,2.0f * indicatorSpeed * Time.deltaTime);
			
			
			// Reaching the target ends this stage on the same call.
			if(indicatorCurrentValue >= maxValue)
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_SPIN_DIR);
			}
			// The first step from 0 is tiny, so the value jumps to 0.2; it then stays at 0.2 or
			// above, which keeps random deliveries out of the no-ball range below.
			if(indicatorCurrentValue < 0.125f)
			{
				indicatorCurrentValue = 0.2f;
			}
		}else{
			
			// While the player is bowling the value sweeps 0 to 1 and back every 2 seconds, and a
			// tap freezes it by changing the state.
			indicatorCurrentValue = Mathf.PingPong(Time.time, 1.0f); 
			if(gui.Button(0, 0, 865, 479 , string.Empty, GUIStyle.none)||gui.Button(0, 475, 960, 166 , string.Empty, GUIStyle.none)){
				if(BowlingHandTutorial.instance != null && BowlingHandTutorial.instance.IstutorialOn()){
						RGAnalyticsManager.SendEvent("FTUE", BowlingHandTutorial.instance.NoOfTimeTut.ToString(), "SET_BOWLING_SPEED", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
						string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
				}
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_SPIN_DIR);
			}
			
		}
		isNoBall = false;
		// Only values under 0.14 count as a no-ball, which in practice only a player tap can
		// reach.
		if(indicatorCurrentValue < 0.14f){
			isNoBall = true;
		}
		
	}
	
	
	
	public int GetBowlingspeed()
	{
		// Example: a max of 140, a min of 100 and a value of 0.25 give 140 - 40*0.25 = 130; the
		// int cast truncates any fraction.
		return (int)(bowlingMaxSpeed - bowlingSpeedConstant*indicatorCurrentValue);
	}
	
	public void SetSpinDirection()
	{
		
		BallDirectionObj.SetActive(true);
		
		if(InGamecontroller.SharedInstance.isPlayerBatting)
		{
			// The tutorial deliveries use a fixed order of -1, 1 and then 0.
			if(BatsManHandTutorial.Instance.NoOfTimeToShow < 3){
				if(BatsManHandTutorial.Instance.NoOfTimeToShow == 0){
					ballSpinDirection = -1;
				}else if(BatsManHandTutorial.Instance.NoOfTimeToShow == 1){
					ballSpinDirection = 1;
				}else if(BatsManHandTutorial.Instance.NoOfTimeToShow == 2){
					ballSpinDirection = 0;
				}
			}else{
				if(ballLenghtType == BALL_LENGTH_TYPES.YORKER){
					ballSpinDirection = 0;
					Indicator.rotation = Quaternion.Euler(0,0,0);
				}else{
					// The upper bound is exclusive, so this gives -2 to 2.
					ballSpinDirection = UnityEngine.Random.Range(-2,3);
				}
			}
			

			StartBlinking = true;
			
			// Lerp with a t of 1 returns the target, so the arrow snaps to 15 degrees per spin
			// step, with the sign flipped.
			SpinDirObj.localRotation = Quaternion.Lerp(Quaternion.Euler(0,0,SpinDirObj.localRotation.z),Quaternion.Euler(0,0,-ballSpinDirection * 15),1);
			
			// The state moves on only while the bowler is idle; the tutorial flag is decided 2
			// seconds later.
			if(BowlerScript.SharedInstance.currentState == BOWLER_STATES.IDLE)
			{
            	InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.START_BOWLING);
				Invoke("DelayMovTut", 2);
			}
		}else
		{
			
			// The angle swings between -30 and 30. Above 20 gives 2, 5 to 20 gives 1, -5 to 5
			// gives 0, -20 to -5 gives -1, and anything lower falls to -2. For example,
			// sin(0.2)*30 ≈ 6 gives 1.
			angle = Mathf.Sin(timer)*30;
			if(angle > 20){
				ballSpinDirection = 2;
			}else if(angle < 20 && angle > 5){
				ballSpinDirection = 1;
			}else if(angle < 5 && angle > -5){
				ballSpinDirection = 0;
			}else if(angle < -5 && angle > -20){
				ballSpinDirection = -1;
			}else{
				ballSpinDirection = -2;
			}
			Indicator.rotation = Quaternion.AngleAxis(angle,Vector3.up);
			timer += Time.deltaTime*Speed_1;
			
			// The StartBlinking check makes only the first tap count, so StartBowling runs once
			// per delivery.
			if(StartBlinking == false && gui.Button(0, 0, 960, 640 , string.Empty, GUIStyle.none))
			{
				StartBlinking = true;
				StartBowling();
			}
		}
	}
	/// <summary>
	/// Never reset, so the sweep goes on from where the last delivery left it.
	/// </summary>
	private float timer = 0;
	
	/// <summary>
	/// Called by name through Invoke, so renaming it breaks that call silently.
	/// </summary>
	void DelayMovTut(){
		if(InGamecontroller.SharedInstance.isPlayerBatting && BatsManHandTutorial.Instance.NoOfTimeToShow < BatsManHandTutorial.Instance.MaxTimeToShowTut){
			BatsManHandTutorial.Instance.startMovTut = true;
		}else{
			BatsManHandTutorial.Instance.startMovTut = false;
		}
	}
	
	/// <summary>
	/// Starts the delivery and sets the batting tutorial flag by the same rule as DelayMovTut, but
	/// without the delay.
	/// </summary>
	void StartBowling(){
		InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.START_BOWLING);
		if(InGamecontroller.SharedInstance.isPlayerBatting && BatsManHandTutorial.Instance.NoOfTimeToShow < BatsManHandTutorial.Instance.MaxTimeToShowTut){
			BatsManHandTutorial.Instance.startMovTut = true;
		}else{
			BatsManHandTutorial.Instance.startMovTut = false;
		}
	}
	
	public int getSpinDirection()
	{
		return ballSpinDirection;
	}

	public float TransitionSpeed = 1f;

}
