using UnityEngine;

/// <summary>
/// Survives scene loads so the same data asset stays reachable across scenes.
/// </summary>
public class DataManager : MBSingleton<DataManager>
{
	public DataHandler dataHandler_Obj;

	// Use this for initialization
	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}



}
