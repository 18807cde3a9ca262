using UnityEngine;

public class OBVOVANDemo_BulletDestroyer : MonoBehaviour {
	
	float LIfeTime;
	
	// Update is called once per frame
	void Update () {
		
		LIfeTime += Time.deltaTime;
		
		// Removes the bullet once more than 1.2 seconds of game time have passed.
		if(LIfeTime > 1.2f)
		{
			Destroy(gameObject);
		}
	}
}
