using UnityEngine;

public class CameraturnOff : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		// One-shot camera moves end by switching their own camera off once the Animation stops. An
		// Animation component is required.
		if(!GetComponent<Animation>().isPlaying)
		{
			GetComponent<Camera>().enabled = false;		
		}
	}
}
