using System.Collections;
using UnityEngine;

/// <summary>
/// Saves a picture of the screen for the Facebook contest post. The picture is taken at the end of
/// the frame, once everything has been drawn.
/// </summary>
public class TakeScreenshot : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it points at the most recently awakened copy.
	/// </summary>
	public static TakeScreenshot instance;
	public string m_FileName = "Screenshot.png";

	void Awake ()
	{
		instance = this;
	}

	public void Screenshot ()
	{
		StartCoroutine (Capture ());
	}

	IEnumerator Capture ()
	{
		yield return new WaitForEndOfFrame ();
		Application.CaptureScreenshot (m_FileName);
		GameManager.SharedInstance.m_screenshotTaken = true;
	}
}
