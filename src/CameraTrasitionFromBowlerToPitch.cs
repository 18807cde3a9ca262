/*
 * When the object is enabled, it leaves its parent, and a coroutine slides it toward pitchCenter
 * at Speed units per second. ResetForBowler re-parents it at the parent's origin.
 */
using System.Collections;
using UnityEngine;

public class CameraTrasitionFromBowlerToPitch : MonoBehaviour
{
	public Transform pitchCenter;

	public float Speed;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
	private void OnEnable()
	{
		ResetForPitch(pitchCenter);
		StartCoroutine(MoveTillRechesTarget());
	}
	IEnumerator MoveTillRechesTarget()
	{
		float Dist = Vector3.Distance(transform.position, pitchCenter.position);
		// The loop stops once the object is within 0.25 units and does not snap it onto the
		// target, so the object can end just short of pitchCenter.
		while (Dist>0.25f)
		{
			transform.position = Vector3.MoveTowards(transform.position, pitchCenter.position, Speed *Time.deltaTime);
			yield return null;
			Dist = Vector3.Distance(transform.position, pitchCenter.position);
		}
		yield return 0;
	}


	public void ResetForPitch(Transform Parent)
	{
		transform.parent = null;
	}
	public void ResetForBowler(Transform Parent)
	{
		transform.parent = Parent;
		transform.localPosition = Vector3.zero;
	}
	
}
