/*
 * Draws 2D overlay effects through gui. DisplayEffect records the effect and, for a drawable one,
 * points the _currentEffect delegate at either the duck sprite animation or the score overlay.
 * Each EffectsGUI call then runs that delegate. DisplayEffectAfter delays DisplayEffect, while
 * DisplayEffect(NONE) cancels such pending calls, resets EffectHandler and sets the controller's
 * audio volume. In fun mode, effects up to EFFECT_3_RUNS end by themselves after 1.5 seconds and
 * return the game to SHOW_PITCH.
 */
using UnityEngine;
using System.Collections;

public class Effects : MonoBehaviour {

	/// <summary>
	/// The draw routine that EffectsGUI runs. DisplayEffect sets it to duckAnimation or
	/// diplayEffect.
	/// </summary>
	delegate void CurrentState();
	CurrentState _currentEffect;
	public EFFECTS currentEffect;
	public EFFECTS TestcurrentEffect;
	private static Effects _instance = null;
	public bool showEffect;
	/// <summary>
	/// Guards delayed effects. DisplayEffectAfter sets it, and DisplayEffect(NONE) clears it
	/// together with StopAllCoroutines, so a wait that finishes after a clear does not show its
	/// effect.
	/// </summary>
	private bool stopcoroutine;
	int rowCount = 5;
	int colCount = 5;
	private int totalcell;
	private float width;
	private float height;
	public int Xpos;
	public int Ypos;
	public int tempx;
	public Vector2 size = new Vector2();
	Vector2 offset = new Vector2();
	private int index;
	private float waitTime;
	
	/// <summary>
	/// Duck frames per second of counted time, where each duckAnimation call adds 0.01 seconds.
	/// </summary>
	private int framePerSeconds = 65;
	private float duck_X = 0;
	[Header("****************ScoreShow****************")]
	public Vector2 Pos4 = new Vector2(67,73);
	[Header("****************ScoreShow****************")]
	public Vector2 Pos6 = new Vector3(75,65);
	/// <summary>
	/// BgPos and BgSize place the yellow patch behind the 50-run, 100-run and run-out overlays in
	/// diplayEffect.
	/// </summary>
	[Header("****************ScoreShow****************")]
	public Vector2 BgPos = new Vector3(0,0);
	[Header("****************ScoreShow****************")]
	public Vector2     OutPos    = new Vector2(53.0f,107.6f);
	[Header("****************ScoreShow****************")]
	public Vector2    NoOutPos = new Vector2(70f,66f);
	[Header("****************ScoreShow****************")]
	public Vector2    freeHitpos = new Vector2(70f,80f);
	/// <summary>
	/// runOutPos and runOutSize place the run-out image that is drawn over that patch.
	/// </summary>
	[Header("****************ScoreShow****************")]
	public Vector2    runOutPos = new Vector2(72f,85f);
	[Header("****************ScoreShow****************")]
	public Vector2    NoBallPos = new Vector2(73,75);
	[Header("****************ScoreShow****************")]
	public Vector2    WideBallPos = new Vector2(77,106f);
	[Header("****************ScoreShow****************")]
	public Vector2    powerPlayPos = new Vector2(65,93);
	

	public Vector2  Size4 = new Vector2(150.0f,150.0f);
	
	public Vector2  Size6 = new Vector2(150.0f,150.0f);
	
	public Vector2  BgSize = new Vector3(290.0f,290.0f);
	public Vector2 OutSize = new Vector2(200,83);
	
	public Vector2 NotOutSize = new Vector2(150,150);

	public Vector2 FreehitSize = new Vector2(150,150);
	public Vector2 runOutSize = new Vector2(150,150);

	public Vector2 NoballSize = new Vector2(150,150);
	
	public Vector2 wideballsize=new Vector2(150,87);

	public Vector2 powerplaysize=new Vector2(185,110);

	/// <summary>
	/// Looked up lazily with FindObjectOfType and cached. It returns null while no Effects
	/// component exists.
	/// </summary>
	public static Effects SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType (typeof(Effects)) as Effects;
			}
			return _instance;
		}
		
	}

	public void EffectsGUI()
	{
		if (_currentEffect != null)
		{
			_currentEffect ();
		}
	}

	/// <summary>
	/// Schedules DisplayEffect after sec seconds. Setting stopcoroutine here re-arms delayed
	/// display after an earlier clear.
	/// </summary>
	public void DisplayEffectAfter(EFFECTS effect, float sec)
	{
		stopcoroutine = true;
		StartCoroutine(EffectWait(effect , sec));
	}

	IEnumerator EffectWait(EFFECTS effect, float sec)
	{
		yield return new WaitForSeconds(sec);
		if (stopcoroutine)
		{
			DisplayEffect(effect);
		}
	}

	public void DisplayEffect(EFFECTS effect)
	{
		currentEffect = effect;
		showEffect = true;

		switch(currentEffect)
		{
		// Clearing hides the overlays and resets the 3D EffectHandler. It adds an AudioSource to
		// the controller if it lacks one, so the volume can be set to 0.5. It also cancels every
		// pending coroutine of this component, including delayed effects and effectWaittime.
		case EFFECTS.NONE:
			{
				showEffect = false;
				EffectHandler.SharedInstance.resetEffectVariables();
				if (InGamecontroller.SharedInstance.gameObject.GetComponent<AudioSource> () == null) {
					InGamecontroller.SharedInstance.gameObject.AddComponent<AudioSource> ();
				}
				InGamecontroller.SharedInstance.gameObject.GetComponent<AudioSource> ().volume=0.5f;
				stopcoroutine = false;
				StopAllCoroutines ();
			}
			break;

		case EFFECTS.DUCK_ANIMATION:
			_currentEffect = duckAnimation;
			// Cell size is measured in texture pixels: a 5 by 5 sheet of 1000 by 500 pixels gives
			// cells of 200 by 100. duck_X and waitTime restart so that the run length and the
			// frame sequence begin anew.
			totalcell = rowCount*colCount;
			width = Images.getTexture (IMAGE_TYPE.TEX_DUCK_SPRITE).width;
			height = Images.getTexture (IMAGE_TYPE.TEX_DUCK_SPRITE).height;
			size = new Vector2(width/colCount,height/rowCount);
			duck_X=0;
			waitTime=0;
			break;

		default:
			_currentEffect = diplayEffect;

			// Without braces, the inner block belongs to the fun-mode check. Only in fun mode,
			// with a controller present, do effects up to EFFECT_3_RUNS end on their own.
			if (GameManager.SharedInstance.isFunMode)
				if (InGamecontroller.SharedInstance != null) {
				if (currentEffect<=EFFECTS.EFFECT_3_RUNS) {
						StartCoroutine (effectWaittime(1.5f));
					}
					
				}



			break;

		}
	}

	/// <summary>
	/// After sec seconds, hides the overlay and sends run effects back to SHOW_PITCH. It then
	/// clears everything through DisplayEffect(NONE), which also stops this component's other
	/// coroutines.
	/// </summary>
	IEnumerator effectWaittime(float sec)
	{
		yield return new WaitForSeconds(sec);
		
		showEffect = false;
		if (InGamecontroller.SharedInstance != null) {
			if (currentEffect<=EFFECTS.EFFECT_3_RUNS) {
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			}
			
		}
		DisplayEffect(EFFECTS.NONE);

	}

	void duckAnimation()
	{
		// Progress is counted per call, not per second: each call moves duck_X by 5 and time by
		// 0.01. With framePerSeconds at 65, the frame after 10 calls is (int)(0.1 * 65) % 25 = 6.
		duck_X+=5;
		waitTime+=0.01f;
		index = (int)(waitTime*framePerSeconds)%(rowCount*colCount);
		index = index % totalcell;
		// Frame 6 sits in column 1, row 1, so the sheet is shifted left by one cell width and up
		// by one cell height. The group below clips to one cell, so only that frame shows.
		offset.x = (index%colCount)*-size.x;
		offset.y = ((index/colCount))*-size.y;
	
		gui.BeginGroup(733f, 450f, size.x, size.y);
		{
			gui.DrawTexture(offset.x, offset.y, 825f, 500f, IMAGE_TYPE.TEX_DUCK_SPRITE);
		}
		gui.EndGroup ();

		// The run ends once duck_X reaches Screen.width, for example after 384 calls on a
		// 1920-wide screen, but only while the batsman is still leaving. If the state changes
		// first, the effect is cleared at once.
		if (duck_X>= Screen.width && InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_EXIT_GROUND) {
			// Game status is checked only when the over changed, all overs are bowled, ten wickets
			// are down or a chase has reached its target. In the last case, MatchEnd is reset
			// first.
			if (GameManager.SharedInstance.OverChange || InGamecontroller.SharedInstance.NoOfOversDone >= InGamecontroller.SharedInstance.TotalOversToPlay || InGamecontroller.SharedInstance.WicketCount >= 10 || (InGamecontroller.SharedInstance.inningChange && InGamecontroller.SharedInstance.CurrentMatchRuns >= InGamecontroller.SharedInstance.TargetRuns)) {
				if(InGamecontroller.SharedInstance.inningChange && InGamecontroller.SharedInstance.CurrentMatchRuns >= InGamecontroller.SharedInstance.TargetRuns){
					InGamecontroller.SharedInstance.MatchEnd=false;
				}
				InGamecontroller.SharedInstance.CheckGameStatus ();
			}
			DisplayEffect(EFFECTS.NONE);
		} else if(InGamecontroller.SharedInstance.currentState != INGAME_STATES.BATSMAN_EXIT_GROUND) {
			DisplayEffect(EFFECTS.NONE);
		}
	}

	void diplayEffect()
	{
		// Only 1, 2 and 3 runs, 50 and 100 runs, and run out draw anything, each as the yellow
		// patch with the effect image on top. Every other effect draws nothing here.
		switch(currentEffect)
		{
                case EFFECTS.EFFECT_1_RUN:
			gui.DrawTexture( 0, 0,375,369, IMAGE_TYPE.TEX_YELLOW_PATCH);
			gui.DrawTexture(0, -21, 487, 427, IMAGE_TYPE.TEX_EFFECT_1_RUN);
			break;
		case EFFECTS.EFFECT_2_RUNS:
			gui.DrawTexture( 0, 0,375,369, IMAGE_TYPE.TEX_YELLOW_PATCH);
			gui.DrawTexture(0, -21, 487, 427, IMAGE_TYPE.TEX_EFFECT_2_RUNS);
			break;
		case EFFECTS.EFFECT_3_RUNS:
			gui.DrawTexture( 0, 0,375,369, IMAGE_TYPE.TEX_YELLOW_PATCH);
			gui.DrawTexture(0, -21, 487, 427, IMAGE_TYPE.TEX_EFFECT_3_RUNS);
			break;
		case EFFECTS.EFFECT_4_RUNS:
			break;
		case EFFECTS.EFFECT_6_RUNS:
			break;
		case EFFECTS.EFFECT_50_RUNS:
			gui.DrawTexture(BgPos.x, BgPos.y, BgSize.x, BgSize.y, IMAGE_TYPE.TEX_YELLOW_PATCH);
			gui.DrawTexture(0, -21, 487, 427, IMAGE_TYPE.TEX_EFFECT_50_RUNS);
			break;
		case EFFECTS.EFFECT_100_RUNS:
			gui.DrawTexture(BgPos.x, BgPos.y, BgSize.x, BgSize.y, IMAGE_TYPE.TEX_YELLOW_PATCH);
			gui.DrawTexture(0, -32, 546, 427, IMAGE_TYPE.TEX_EFFECT_100_RUNS);
			break;
		case EFFECTS.EFFECT_FREE_HITS:
			break;
		case EFFECTS.EFFECT_OUT:
			break;
		case EFFECTS.EFFECT_NOT_OUT:
			break;
		case EFFECTS.EFFECT_RUN_OUT:
			gui.DrawTexture(BgPos.x, BgPos.y, BgSize.x, BgSize.y, IMAGE_TYPE.TEX_YELLOW_PATCH);
			gui.DrawTexture(runOutPos.x, runOutPos.y, runOutSize.x, runOutSize.y, IMAGE_TYPE.TEX_EFFECT_RUN_OUT);
			break;
		case EFFECTS.EFFECT_NO_BALL:
			break;
		case EFFECTS.EFFECT_WIDE:
			break;
		case EFFECTS.EFFECT_POWER_PLAY:
			break;
		default:
			break;
		}
		
	}
}
