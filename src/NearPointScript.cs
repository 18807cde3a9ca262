/*
 * Keeps a reference to its parent transform on wake and ignores trigger contacts while fielding is
 * off.
 */
using UnityEngine;

public class NearPointScript : MonoBehaviour {
	public Transform Parent;
	
	void Awake() {
		Parent = this.transform.parent;
	}
	
	public void OnTriggerEnter (Collider other) {		
		if (!Fielder.fieldingActivated) {
			return;
		}
	}
}
