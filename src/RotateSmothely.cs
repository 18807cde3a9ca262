/*
 * Swings the object back and forth about the world up axis by up to 30 degrees each way, following
 * a sine of time sped up fivefold.
 */
using UnityEngine;

public class RotateSmothely : MonoBehaviour {
	public Transform Target;
	public Transform[] Targets;
	public float speed;
	
	private float timer;
	private float angle;

public Quaternion TargetRotation;
	public int Value;

	// Use this for initialization
	void Start () {
		// Needs Targets to hold at least three entries.
		Target = Targets[2];
	
	}
	private void Update() {
		angle = Mathf.Sin(timer) * 30f;
		transform.rotation = Quaternion.AngleAxis(angle, Vector3.up);
		timer += Time.deltaTime * 5f;
	}
}
