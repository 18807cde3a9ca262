using UnityEngine;

public class CatchSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Removes the object once its clip ends. If nothing is playing on the first Update, it is
        // removed at once.
        if (!GetComponent<AudioSource>().isPlaying)
        {
            Destroy(this.gameObject);
        }
	}
}
