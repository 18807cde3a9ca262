/*
 * Drives the non-striking runner as a small state machine. StartRunner places the runner at a
 * crease position chosen by the bowler's side and enters a first state. setCurrentStateTo stores
 * that state's per-frame handler and sets the Animator parameter. An outside caller then calls
 * RunnerUpdate to run the handler. InGamecontroller supplies the run positions, the bowler side
 * and the clip list. StartRunner or setCurrentStateTo must run first, because until then
 * RunnerUpdate has no handler to call.
 */
using UnityEngine;

public class Runner : MonoBehaviour 
{
	private static Runner _instance = null;
	/// <summary>
	/// Looks up the scene object once and caches it. It returns null when no Runner exists.
	/// </summary>
	public static Runner SharedInstance
	{
		get{
			if(_instance ==  null){
				_instance = FindObjectOfType (typeof(Runner)) as Runner;
			}
			return _instance;
		}
	}
	public BATSMAN_TYPE batsManType;
	public BATSMAN_STATES currentState;
	
	public delegate void CurrentState();
	/// <summary>
	/// Holds the handler for the current state. States not listed in the first switch leave the
	/// previous handler in place.
	/// </summary>
	public CurrentState _currentState;

	Animation  animation_Child;
	public Animator Runner_Animator;
	Animation  animation_Parent;

	public float animationShotSpeed;
	public float idleAnimationSpeed;
	public float cancelAnimationSpeed;
	public float runMoveSpeed;
	public float runAnimationspeed;
	private int currentRunIndex;

	public Mesh FlipMesh, NormalMesh;
	public SkinnedMeshRenderer skinnedMeshRenderer;
	public Vector3 NormalAngle, FlipAngle;

	public Transform Batsman_Model;

	public int Dir;

	[Header("BatsMan Enrty Speed")]
	public float EntrySpeed;

	#region public methods

	public void StartRunner()
	{
		if( animation_Parent == null ){
			animation_Parent = GetComponent<Animation>();
		}

		currentRunIndex = -1;
		spawnRunner();
		// The runner walks in from RunnerEnterPosition only while the batsman is entering the
		// ground. Otherwise it stands at the crease.
		if( InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_ENTERING_GROUND ){
			setCurrentStateTo( BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2 );
		}else{
			setCurrentStateTo( BATSMAN_STATES.RUNNER_STAND );
		}
		Runner.SharedInstance.transform.GetComponent<Collider> ().enabled = true;
		Runner.SharedInstance.transform.GetComponent<CharacterController> ().enabled = true;
	}

	public void setCurrentStateTo(BATSMAN_STATES state){
		currentState = state;
		
		switch (currentState) {
		case BATSMAN_STATES.RUN:
			_currentState = run;
			animationShotSpeed = runAnimationspeed;
			if( currentRunIndex == -1 ){
				currentRunIndex = InGamecontroller.SharedInstance.isLeftSideBowler?3:2;
				transform.position = InGamecontroller.SharedInstance.RunPositons[ currentRunIndex ].position;	
			}
			// Moves the index to the opposite end. With a left-side bowler the index flips between
			// 3 and 1 (4 - 3 = 1); otherwise it flips between 2 and 0 (2 - 2 = 0). LookAt then
			// turns the runner toward that position, so each RUN heads for the other crease.
			if( InGamecontroller.SharedInstance.isLeftSideBowler ){
				currentRunIndex = 4 - currentRunIndex;
			}else{
				currentRunIndex = 2 - currentRunIndex; // up-side 0 mid 1 downside 2
			}
			transform.LookAt( InGamecontroller.SharedInstance.RunPositons[ currentRunIndex ] );
			transform.localScale = new Vector3( 1f, 1f, 1f );
			break;
		case BATSMAN_STATES.RUNNER_STAND:
			_currentState = runnerStand;
			animationShotSpeed = idleAnimationSpeed;
			// Position and rotation are reset only while the pitch is shown. In any other state
			// the runner stands where it is.
			if( InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH ){
				currentRunIndex = InGamecontroller.SharedInstance.isLeftSideBowler?3:2;
				transform.position = InGamecontroller.SharedInstance.RunPositons[ currentRunIndex ].position;
				transform.eulerAngles = new Vector3(0f, 0f, 0f);
				setproperMesh();
			}
			break;
		case BATSMAN_STATES.RUNNER_RUNUP:
			_currentState = runUp;
			animationShotSpeed = 1.09f;
			break;
		case BATSMAN_STATES.CANCEL_RUN:
			animationShotSpeed = cancelAnimationSpeed;
			_currentState = cancelRun;
			break;
		// Sets no speed, so the previous animationShotSpeed carries over.
		case BATSMAN_STATES.CREASE_BAT:
			_currentState = creaseBatAction;
			break;
		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
			transform.localScale = new Vector3( 1f, 1f, 1f );
			transform.position = InGamecontroller.SharedInstance.RunnerEnterPosition.position;
			transform.eulerAngles = InGamecontroller.SharedInstance.RunnerEnterPosition.eulerAngles;
			_currentState = EnterGround;
			animationShotSpeed = 1f;
			 string clipName2 = InGamecontroller.SharedInstance.BatsmanAnimationClips[40].name;
			Debug.LogError("clipName2 :-"+clipName2);
			break;
		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
			transform.localScale = new Vector3( 1f, 1f, 1f );
			transform.position = InGamecontroller.SharedInstance.RunnerEnterPosition.position;
			transform.eulerAngles = InGamecontroller.SharedInstance.RunnerEnterPosition.eulerAngles;
			_currentState = EnterGround;
			animationShotSpeed = 1f;
		    string clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[39].name;

			break;
		}
		// BatsmanAnimationClips must have an entry at the state's integer value, or this indexing
		// throws.
		string currentClipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[ (int)state ].name;
		RunnerAnimation((int)state);

		switch (currentState) {
		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
			currentClipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[40].name;
			break;
		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
			currentClipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[39].name;
			break;
		}
	}

	/// <summary>
	/// Maps the raw state values 40, 19, 15, 21 and 36 to the Animator's RunnerState values 1, 0,
	/// 2, 4 and 3. Any other value leaves the parameter unchanged.
	/// </summary>
	private void RunnerAnimation(int state){

		switch (state)
		{
		case 40:
			Runner_Animator.SetInteger ("RunnerState", 1);
			break;
		case 19:
			Runner_Animator.SetInteger ("RunnerState", 0);
			break;
		case 15:
			Runner_Animator.SetInteger ("RunnerState", 2);
			break;
		case 21:
			Runner_Animator.SetInteger ("RunnerState", 4);
			break;
		case 36:
			Runner_Animator.SetInteger ("RunnerState", 3);
			break;
		}

	}

	public void RunnerUpdate(){
		if( _currentState != null ){
			_currentState();
		}
	}

	#endregion
	
	public void spawnRunner(){
		this.gameObject.SetActive(true);
		// Index 3 is used for a left-side bowler and index 2 otherwise.
		currentRunIndex = InGamecontroller.SharedInstance.isLeftSideBowler?3:2;
		transform.position = InGamecontroller.SharedInstance.RunPositons[ currentRunIndex ].position;
		setproperMesh();
	}
	private void setproperMesh(){
	}
	private void runnerStand(){
		// While the side selection button is shown, the runner is respawned on every update. This
		// keeps it at the start position for whichever bowler side is currently chosen.
		if( InGamecontroller.SharedInstance.showSideSelectionBtn ){
			spawnRunner();
		}
	}
	private void runUp(){
		
	}
	private void run(){
		// rotation.y is the quaternion's y component, which for a pure yaw is the sine of half the
		// angle. It passes 0.7 at about 89 degrees, and beyond that Dir becomes -1 and the
		// movement is reversed.
		if (Runner.SharedInstance.transform.rotation.y > 0.7f) {
			Dir = -1;
		} else {
			Dir = 1;
		}
		// Scaling by deltaTime keeps the distance per second equal to runMoveSpeed, whatever the
		// frame rate.
		transform.Translate(runMoveSpeed*Dir*transform.forward*Time.deltaTime);
	}

	private void EnterGround(){
		// Movement pauses while the bowler select screen is up. It resumes where it stopped.
		if(GameStates.currentState != GAME_STATE.BOWLER_SELECT_SCREEN)
		transform.Translate(EntrySpeed*Vector3.forward* Time.deltaTime );
	}

	private void creaseBatAction(){
		if (Runner.SharedInstance.transform.rotation.y > 0.7f) {
			Dir = -1;
		} else {
			Dir = 1;
		}
		transform.Translate(runMoveSpeed*Dir*transform.forward*Time.deltaTime);
	}
	/// <summary>
	/// On its first update, cancelRun switches straight to RUN. That switch flips the target index
	/// and turns the runner toward the other end.
	/// </summary>
	private void cancelRun(){
		setCurrentStateTo(BATSMAN_STATES.RUN);
	}
}
