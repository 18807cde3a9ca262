using UnityEngine;
using System.Collections;

public class LoadGameLogicScene : MonoBehaviour {
	private AsyncOperation async;

	void Awake()
	{
		// Started by name so StopCoroutine("CallScene") can cancel it.
		StartCoroutine ("CallScene");
	}

	IEnumerator CallScene()
	{
		// Loads "InGame" on top of the current scene, which stays loaded; "InGame" must be in the
		// build settings.
		async = Application.LoadLevelAdditiveAsync ("InGame");
		yield return async;

	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
