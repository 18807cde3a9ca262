using UnityEngine;

/// <summary>
/// Counts down from Starttime in steps of 0.01 per frame, so the pace depends on frame rate; at 60
/// fps 3 seconds of count take about 5 seconds.
/// </summary>
public class CubeRotate : MonoBehaviour {
	public float restseconds;
	public float i;

	public GameObject val;
	public string text ;

	public int Starttime = 3;
	public int roundedrestseconds = 3;

	void Start ()
	{
		val = GameObject.Find("Value");
	}

	void Update ()
	{
		if(roundedrestseconds >0)
		{
			// Shows the text built last frame, so the display lags the count by one frame.
			val.GetComponent<TextMesh>().text = text;
			i = i + 0.01f;
			restseconds = Starttime - i;
			roundedrestseconds = Mathf.CeilToInt(restseconds);
			text = string.Format("{0}",roundedrestseconds);

			// Once it hits zero the label is destroyed, and the next frame sees 0 and stops
			// touching it.
			if (roundedrestseconds == 0) {
				Destroy (val);
			}
		}
	}

}
