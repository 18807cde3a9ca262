// Stands in for the UnityAndroidExtras plug-in: Android toasts, written to the log.
using UnityEngine;

public class UnityAndroidExtras
{
	public static readonly UnityAndroidExtras instance = new UnityAndroidExtras();

	/// duration: the toast's length as the Android toast takes it.
	public void makeToast(string message, int duration)
	{
		Debug.Log("Toast: " + message);
	}
}
