/*
 * Each frame, including in the editor, keeps this object 10000 units along the reverse of the
 * light's forward direction.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SunFlarePosition : MonoBehaviour {

	public Transform dirLight;

	void Start () 
	{
	
	}
	
	void Update () 
	{
		if(dirLight != null)
		{
			transform.position = dirLight.transform.forward * (-10000.0f);
		}
	}
}
