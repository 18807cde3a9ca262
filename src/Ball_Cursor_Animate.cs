using UnityEngine;

public class Ball_Cursor_Animate : MonoBehaviour {

	public int rowNumber;
	public int colNumber;
	public int colCount = 5;
	public int rowCount = 5;
	public int totalCells = 25;
	public int fps = 5;
	Vector2 offset;

	// Use this for initialization
	void Start () {
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
		
	}
	
	// Update is called once per frame
	void Update () {
		// Start sets the first frame; after that the cursor only animates while the game is in the
		// ball-cursor state, and it keeps its last frame at other times.
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR)
			SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);

	}
	void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber,int totalCells,int fps )
	{
		// Calculate index
		int index = (int)(Time.time * fps);
		// repeat when exhausting all cells
		index = index % totalCells;

		// Size of every cell
		float sizeX = 1.0f / colCount;
		// The scale covers exactly one cell, so colCount and rowCount must be non-zero and
		// totalCells must be non-zero for the modulo.
		float sizeY = 1.0f / rowCount;
		Vector2 size =  new Vector2(sizeX,sizeY);
		
		//split into horizontal and vertical index
		var uIndex = index % colCount;
		// With colCount 5, frame 7 maps to column 2 of row 1; rowNumber and colNumber then shift
		// that cell within the sheet.
		var vIndex = index / colCount;
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		float offsetX = (uIndex+colNumber) * size.x;
		// Rows count down from the top of the sheet, so the top row starts at 1 - sizeY; with
		// rowCount 5, vIndex 1 and rowNumber 0 the offset is 0.8 - 0.2 = 0.6.
		float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
		Vector2 offset = new Vector2(offsetX,offsetY);
		
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale ("_MainTex", size);
	}
}
