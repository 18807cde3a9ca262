using UnityEngine;

public class FPSHUD : MonoBehaviour
{
	
	public float updateInterval = 0.5f;
	
	private float accum = 0.0f; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	
	void Awake()
	{
		useGUILayout = false;
	}
	
	void Start()
	{
		// With no GUIText attached the component disables itself, so Update never runs.
		if( !GetComponent<GUIText>() )
		{
			enabled = false;
			return;
		}
		
		timeleft = updateInterval;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Sums per-frame FPS scaled by timeScale; e.g. 30 frames of 0.0167 s average to about 60
		// FPS.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			float fps = accum/frames;
			string format = string.Format("{0:F2} FPS",fps);
			GetComponent<GUIText>().text = format;
			
			// Below 10 FPS is red, below 30 yellow, otherwise green.
			if(fps < 10)
				GetComponent<GUIText>().material.color = Color.red;
			else 
				if(fps < 30)
					GetComponent<GUIText>().material.color = Color.yellow;
			else
				GetComponent<GUIText>().material.color = Color.green;
			
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
