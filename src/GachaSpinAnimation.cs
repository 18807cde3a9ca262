using UnityEngine;

/// <summary>
/// Steps a texture through a grid of frames using elapsed time.
/// </summary>
public class GachaSpinAnimation : MonoBehaviour {

    public int numberOfFrames;
    public int StartFrame ;
    public int currentframe ;
	
	public float numberOfColumns;
	public float numberOfRows;
	
	int uvAnimationTileX1=1;							//Uvanimation rowCount
	int uvAnimationTileY=3;
	
	float framesPerSecond=4.0f;							//Uvanimation speed

    /// <summary>
    /// Overrides the field defaults each time the object is enabled, giving 10 frames per second
    /// over 3 frames.
    /// </summary>
    void OnEnable()
    {
        uvAnimationTileX1 = 1;//Uvanimation rowCount
        uvAnimationTileY = 3;

        framesPerSecond = 10.0f;//Uvanimation speed
    }
	
   

    void FixedUpdate()
    {

        float index = Mathf.Floor(Time.time * framesPerSecond);
        // Wraps to 0, 1 or 2, so the check against 12 below never triggers with these values.
        index = index % (uvAnimationTileX1 * uvAnimationTileY);


        if (index > 12)
            index = 0;

        
        // Scale of one cell; 3 rows gives a height of about 0.33.
        Vector2 size = new Vector2((float)(1.0 / numberOfColumns), (float)(1.0 / numberOfRows));
        
        //split into horizontal and vertical index
        float uIndex = index% uvAnimationTileX1;
        // The index is whole, so vIndex steps whole rows.
        float vIndex = index / uvAnimationTileX1;
        
        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        Vector2 offset = new Vector2(uIndex * size.x, (float)(1.0 - size.y - vIndex * size.y));
        
        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
        GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);

    }
}
