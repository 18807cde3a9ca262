using UnityEngine;

/// <summary>
/// Holds no data or behaviour; every Unity callback here is empty.
/// </summary>
public class BowlerState : MonoBehaviour {

	public BowlerState(){}

	// Use this for initialization
    void Start() {
        
    }
	
	// Update is called once per frame
    void Update() {

    }
    void OnGUI() {
    }
}
