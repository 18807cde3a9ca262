/*
 * On each UpdateCam call, copies this object's position, rotation and FieldOfView onto the shared
 * CameraManager and the main camera, but only in the SHOW_PITCH or SMOOTH_LOOK_AT_BALL modes.
 */
using UnityEngine;

public class CameraHandler : MonoBehaviour {

	public float FieldOfView;
	private Transform MyTrans;

	void Awake () 
	{
		// UpdateCam reads this cached transform, so Awake must run before any call.
		MyTrans	= transform;	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void UpdateCam()
	{
		if(CameraManager.SharedInstance != null)
		{
			if(CameraManager.SharedInstance.cameraType == CAMERA_TYPES.SHOW_PITCH)
			{

				CameraManager.SharedInstance.transform.position = MyTrans.position;
				CameraManager.SharedInstance.transform.rotation = MyTrans.rotation;
				Camera.main.fieldOfView = FieldOfView;
			}

			if(CameraManager.SharedInstance.cameraType == CAMERA_TYPES.SMOOTH_LOOK_AT_BALL)
			{
				CameraManager.SharedInstance.transform.position = MyTrans.position;
				CameraManager.SharedInstance.transform.rotation = MyTrans.rotation;
				Camera.main.fieldOfView = FieldOfView;
			}
		}
	}
}
