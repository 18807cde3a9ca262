using UnityEngine;

public class Events : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
	/// <summary>
	/// Moves play on after an out through the shared InGamecontroller instance.
	/// </summary>
	void Event()
	{
		InGamecontroller.SharedInstance.OnBatsmanOutNextButtonClick();
    }

}
