using UnityEngine;

public class OBVOVANDemo_Weapon : MonoBehaviour {
	
	public GameObject MyBullet;//Assign this in the Editor
	public Transform Muzzle;
	float ReadyTime;
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void Shooting () {	
		ReadyTime +=Time.deltaTime;

		// The timer only advances while Shooting is called, so firing is limited to one bullet per
		// 0.15 seconds.
		if (ReadyTime > 0.15f) {
			GameObject clone = Instantiate (MyBullet, Muzzle.position, Muzzle.rotation);
			clone.GetComponent<Rigidbody>().velocity = Muzzle.transform.TransformDirection (Vector3.forward * 100);
			ReadyTime=0;
		}
								
	}
}
