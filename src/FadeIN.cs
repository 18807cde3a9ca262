using UnityEngine;

/// <summary>
/// Fades the object's material alpha toward the stored colour until alpha reaches 0.56.
/// </summary>
public class FadeIN : MonoBehaviour {

	public GameObject fadePlane;
	 Color color;
	public float fadeSpeed = 32.5f;

	// Use this for initialization
	void Start () {
		color = GetComponent<Renderer>().material.color;
		// Alpha 25 is far above 1, so the lerp reaches 0.56 quickly and the fade then stops.
		color.a = 25;
	}
	
	// Update is called once per frame
	void Update () {
		if (GetComponent<Renderer>().material.color.a < 0.56f)
		{
		GetComponent<Renderer> ().material.color = Color.Lerp (GetComponent<Renderer>().material.color, color, fadeSpeed * Time.deltaTime);
		}
	}
}
