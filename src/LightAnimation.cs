/*
 * Steps through a sprite-sheet animation by setting the material's texture offset and scale to a
 * single cell. It does this once in Start so the first frame shows at once, then again on every
 * FixedUpdate.
 */
using UnityEngine;

public class LightAnimation : MonoBehaviour {

	public int numberOfFrames;
	public int StartFrame ;
	public int currentframe ;
	
	public float numberOfColumns;
	public float numberOfRows;
	
	public float framesPerSecond=10;
	// Use this for initialization
	void Start () {
		// The frame cycles through numberOfFrames at framesPerSecond and is shifted by StartFrame.
		currentframe = (int) (Time.time * framesPerSecond % numberOfFrames) + StartFrame;
		
		Vector2 size = new Vector2((float)(1.0 / numberOfColumns), (float)(1.0 / numberOfRows));
		
		int uIndex = (int)(currentframe % numberOfColumns);
		int vIndex = (int)(currentframe / numberOfColumns);
		
		Vector2 offset = new Vector2(uIndex * size.x, (float)(1.0 - size.y - vIndex * size.y));
		
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);

        
	}

    void FixedUpdate()
    {
        currentframe = (int)(Time.time * framesPerSecond % numberOfFrames) + StartFrame;

        Vector2 size = new Vector2((float)(1.0 / numberOfColumns), (float)(1.0 / numberOfRows));

        int uIndex = (int)(currentframe % numberOfColumns);
        int vIndex = (int)(currentframe / numberOfColumns);

        // Rows count from the top because v is inverted: with 4 columns, 2 rows and frame 5, u is
        // 1, v is 1 and the offset is (0.25, 0).
        Vector2 offset = new Vector2(uIndex * size.x, (float)(1.0 - size.y - vIndex * size.y));

        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
        GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);

        

    }
}
