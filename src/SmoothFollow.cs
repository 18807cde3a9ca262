using UnityEngine;

/// <summary>
/// Camera follow. It runs in LateUpdate so it sees the target's position after that frame's
/// movement.
/// </summary>
public class SmoothFollow : MonoBehaviour { 
	public Transform target;
	public Vector3 angle;
	
	public float distance = 10.0f;
	public float height = 5.0f;  // how high above the target are we?
	public float heightDamping = 2.0f; // how interpolated is the y position or the height?
	public float rotationDamping = 3.0f; // how interpolated is the camera's rotation ?
	
	bool stopFollow = true;
	
	// Update is called once per frame
	void LateUpdate () {
		
		// With no target, the camera stays where it is.
		if (!target) {
			return;
		}
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(angle);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Places the camera distance units behind the target along target.forward turned by angle.
		// For example, with distance 10 and angle zero it sits 10 units behind the target.
		transform.position -= currentRotation * target.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,height, transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
		
	}
	
}
