/*
 * Maps application lifecycle events to game reactions. A memory warning releases every cached
 * texture. Going to the background or coming back to the foreground restores landscape
 * autorotation. If a match is in its in-game score state and no ImageDisplay clone exists, it also
 * opens a pause popup, unless one is already listed. OnApplicationPause and OnApplicationFocus
 * pass only their true case to the background and foreground handlers, and quitting saves
 * PlayerPrefs.
 */
using UnityEngine;


public class ApplicationManager : MonoBehaviour {
	public static string VendorId="NULL";
	
	public void applicationDidBecomeActive () {
	}
	
	public void applicationWillResignActive () {
	}
	
	
	public void applicationDidReceiveMemoryWarning () {
		Images.ReleaseAllImages();
	}
	
	public void applicationWillTerminate() {
	}
	
	
	public void applicationWillEnterForeground() {
		Screen.orientation=ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeRight=true;
		Screen.autorotateToLandscapeLeft=true;
		
		if(GameManager.SharedInstance != null){
			if( Main.MyUiMenuControl.CurrentMenuState == UIState.MState.INGAME_SCORE)	{
				if( GameObject.Find ("ImageDisplay(Clone)") == null){
					// Both lifecycle paths reach this check, so the list lookup stops a second
					// pause popup being stacked when both fire.
					if(! PopUpManager.PopUpList.Contains( PopUpBase.ePOPUPTYPE.PAUSE_MENU ) )
						PopUpManager.instance.CreatePopUp (PopUpBase.ePOPUPTYPE.PAUSE_MENU, string.Empty, string.Empty, null, null);
				}
			}
		}
	}
	
	public void applicationDidEnterBackground() {
		Screen.orientation=ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeRight=true;
		Screen.autorotateToLandscapeLeft=true;
		
		if(GameManager.SharedInstance != null)
		{
			if( Main.MyUiMenuControl.CurrentMenuState == UIState.MState.INGAME_SCORE)	{
				if( GameObject.Find ("ImageDisplay(Clone)") == null){
					if(! PopUpManager.PopUpList.Contains( PopUpBase.ePOPUPTYPE.PAUSE_MENU ) )
						PopUpManager.instance.CreatePopUp (PopUpBase.ePOPUPTYPE.PAUSE_MENU, string.Empty, string.Empty, null, null);
				}
			}
		}
		
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus)
		{
			applicationDidEnterBackground();
		}
	}
	void OnApplicationFocus(bool hasFocus)
	{
		if(hasFocus)
		{
			applicationWillEnterForeground();
		}
	}
	
	void OnApplicationQuit(){
		PlayerPrefs.Save();
	}
	
	public void setVendorId( string vendorId="NULL"){
		VendorId=vendorId;
		// Example: " ab-cd-12 " becomes "abcd12" after trimming and removing hyphens.
		VendorId=VendorId.Trim().Replace("-",string.Empty);
	}
}
