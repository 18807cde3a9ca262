/*
 * Plays a 3D on-screen effect. StartEffect turns on the glow, patch and effect renderers and the
 * effect camera, plays the effect animation, picks the effect texture and starts two coroutines.
 * While showEffect is set, Update spins the glows and the patch. While startBlurEffect is also
 * set, Update steps the blur quad through a sprite sheet. After 1.4 seconds effectWaittime hides
 * everything, and for effects up to EFFECT_3_RUNS it moves the in-game controller to SHOW_PITCH.
 * resetEffectVariables does the same hiding without the state change.
 */
using UnityEngine;
using System.Collections;

public class EffectHandler : MonoBehaviour {

	public GameObject	glowRight;
	public GameObject	glowLeft;

	public GameObject EffectType;
	public GameObject Yellow_Patch;
	public GameObject BlurEffect;

	/// <summary>
	/// Rotation rate, in degrees per second, for the glows. The yellow patch turns at twice this
	/// rate.
	/// </summary>
	public int Speed = 300;

	public bool			startBlurEffect;

	/// <summary>
	/// Layout of the blur sprite sheet: a grid of colCount by rowCount cells, with totalCells of
	/// them played at fps cells per second. rowNumber and colNumber shift the whole grid by whole
	/// cells.
	/// </summary>
	public int colCount = 3;
	public int rowCount = 3;
	
	public int totalCells = 9;
	public int fps = 3;
	
	public int rowNumber;
	public int colNumber;

	public bool showEffect;

	public Camera effectCamera;

	private static EffectHandler _instance = null;

	public	Animation 		EffectUmpireDecision;

	public EFFECTS curentEffet;

	/// <summary>
	/// Found with FindObjectOfType on first access and then cached. While no EffectHandler exists,
	/// it stays null and is looked up again on the next access.
	/// </summary>
	public static EffectHandler SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType (typeof(EffectHandler)) as EffectHandler;
			}
			return _instance;
		}
		
	}

	public void StartEffect(EFFECTS effect){

		showEffect = true;

		glowRight.GetComponent<Renderer> ().enabled = true;
		glowLeft.GetComponent<Renderer> ().enabled = true;
		EffectType.GetComponent<Renderer> ().enabled = true;
		Yellow_Patch.GetComponent<Renderer> ().enabled = true;
		effectCamera.enabled = true;

		curentEffet = effect;

		switch (effect) {
			case EFFECTS.EFFECT_WIDE:
				EffectType.GetComponent<Animation> ().GetComponent<Animation> ().Play ();
				
				break;
	
			case EFFECTS.EFFECT_RUN_OUT:
				EffectType.GetComponent<Animation> ().GetComponent<Animation> ().Play ();
				
				break;
		
			default:
				EffectType.GetComponent<Animation> ().GetComponent<Animation> ().Play ();
				break;
		}

		// In fun mode the clip named EffectUmpireDecision plays four times faster. This runs after
		// Play, so it changes the clip that is already playing.
		if(GameManager.SharedInstance.isFunMode){
			EffectType.GetComponent<Animation>().GetComponent<Animation> ()["EffectUmpireDecision"].speed=4.0f;

		}

		// The texture is chosen by adding the effect's integer value to TEX_EFFECT_1_RUN.
		// IMAGE_TYPE must therefore list the effect textures in the same order and spacing as
		// EFFECTS.
		EffectType.GetComponent<Renderer> ().material.mainTexture = Images.getTexture ((IMAGE_TYPE)((int)IMAGE_TYPE.TEX_EFFECT_1_RUN+(int)effect));

		// Shared textures are loaded only while the right glow has none. Once they are set, later
		// calls skip this block and reuse what is already on the materials.
		if(glowRight.GetComponent<Renderer>().material.mainTexture == null)
		{
			glowRight.GetComponent<Renderer>().material.mainTexture  = Images.getTexture(IMAGE_TYPE.TEX_ROUND_GLOW_PATCH);
			glowLeft.GetComponent<Renderer>().material.mainTexture = Images.getTexture (IMAGE_TYPE.TEX_ROUND_GLOW_PATCH);
			BlurEffect.GetComponent<Renderer>().material.mainTexture = Images.getTexture (IMAGE_TYPE.TEX_BLUR_SPRITE);
			Yellow_Patch.GetComponent<Renderer>().material.mainTexture = Images.getTexture (IMAGE_TYPE.TEX_YELLOW_PATCH);
		}

		// The blur starts stepping at once, but its renderer is enabled 0.05 seconds later, and
		// the whole effect is hidden after 1.4 seconds. A second StartEffect does not cancel these
		// coroutines, so overlapping calls each schedule their own hide.
		StartCoroutine(blurEffectWait(0.05f));

		StartCoroutine(effectWaittime(1.4f));

	}

	void Update(){

		if(showEffect){

			// The glows turn in opposite directions about the Y axis. Scaling by deltaTime makes
			// the rotation speed independent of frame rate.
			glowRight.transform.Rotate (Vector3.up * Time.deltaTime*Speed);
			glowLeft.transform.Rotate (Vector3.down * Time.deltaTime*Speed);
			Yellow_Patch.transform.Rotate (Vector3.down * Time.deltaTime*Speed*2);

			if(startBlurEffect)
				SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps,BlurEffect.transform);// Your call to sprite animation metod

		}


	}

	IEnumerator blurEffectWait(float sec)
	{
		startBlurEffect=true;
		yield return new WaitForSeconds(sec);
		
		BlurEffect.GetComponent<Renderer> ().enabled = true;



	}

	/// <summary>
	/// Hides every part of the effect at once, like the end of effectWaittime, but leaves the
	/// in-game state alone. It does not stop a pending effectWaittime, which will still run its own
	/// hide and state change.
	/// </summary>
	public void resetEffectVariables(){

		showEffect = false;

		glowRight.GetComponent<Renderer> ().enabled = false;
		glowLeft.GetComponent<Renderer> ().enabled = false;
		EffectType.GetComponent<Renderer> ().enabled = false;
		Yellow_Patch.GetComponent<Renderer> ().enabled = false;
		BlurEffect.GetComponent<Renderer> ().enabled = false;
		effectCamera.enabled = false;
		EffectType.GetComponent<Renderer> ().material.mainTexture = null;
		EffectType.GetComponent<Animation> ().GetComponent<Animation> ().Play ();

	}

	IEnumerator effectWaittime(float sec)
	{
		yield return new WaitForSeconds(sec);
		
		showEffect = false;
		glowRight.GetComponent<Renderer> ().enabled = false;
		glowLeft.GetComponent<Renderer> ().enabled = false;
		EffectType.GetComponent<Renderer> ().enabled = false;
		Yellow_Patch.GetComponent<Renderer> ().enabled = false;
		BlurEffect.GetComponent<Renderer> ().enabled = false;
		effectCamera.enabled = false;
		EffectType.GetComponent<Renderer> ().material.mainTexture = null;
		EffectType.GetComponent<Animation> ().GetComponent<Animation> ().Play ();

		if (InGamecontroller.SharedInstance != null ) {
			// Relies on the EFFECTS ordering: only effects whose value is at most EFFECT_3_RUNS
			// send the game back to SHOW_PITCH.
			if (curentEffet<=EFFECTS.EFFECT_3_RUNS) {
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			}

		}
		curentEffet=EFFECTS.NONE;
		
	}

	void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber,int totalCells ,int fps, Transform effectTransform)
	{
		// Calculate index
		int index = (int)(Time.time * fps);
		// Repeat when exhausting all cells
		index = index % totalCells;
		
		// Size of every cell
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		Vector2 size =  new Vector2(sizeX,sizeY);

		// Stops further sprite stepping once a cell past index 5 is reached. The index follows the
		// global Time.time rather than the effect's start. With 9 cells at 3 fps it therefore
		// reaches 6 within two seconds at most, and it may already be past 5 on the first frame.
		if (index > 5) {
			startBlurEffect=false;

		}
				
		// split into horizontal and vertical index
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		int col = index % colCount;
		// Worked example with the defaults: Time.time 2.5 gives index 7, so col is 1 and row is 2.
		// Size is 1/3 each way, so offsetX is (1 + colNumber)/3. With rowNumber 0, offsetY is 1 -
		// 1/3 - 2/3 = 0, the bottom row, because texture V runs upward.
		int row = index / colCount;
		float offsetX = (col+colNumber) * size.x;
		float offsetY = 1-size.y - ((row+rowNumber) * size.y);
		Vector2 offset = new Vector2(offsetX , offsetY);
		
		effectTransform.GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", offset);
		effectTransform.GetComponent<Renderer> ().material.SetTextureScale  ("_MainTex", size);

		BlurEffect.GetComponent<Renderer> ().enabled = true;

	}

}
