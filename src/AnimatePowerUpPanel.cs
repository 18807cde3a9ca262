/*
 * Each frame, plays a show or hide tween on every DOTweenAnimation in the list, chosen by batting
 * side, game state and camera. When the player is batting, the tween ids are "ShowPower" and
 * "HidePower". When the AI is batting, they are "ShowBowlingPower" and "HideBowlingPower". The
 * panel shows only in the six pre-delivery states and only while the camera is on the pitch or
 * following the bowler. Every other case hides it. The OnceToShow and OnceToHide latches make each
 * restart fire once per change instead of every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
 

public class AnimatePowerUpPanel : MonoBehaviour,  ITransitionAnimation
{
	/// <summary>
	/// Filled in the inspector; it must be assigned, since the ForEach calls below dereference it.
	/// </summary>
	[SerializeField]
	List<DOTweenAnimation> m_AnimationList;

	/// <summary>
	/// Setting one latch clears the other, so show and hide alternate and a tween restarts only
	/// when the wanted state changes.
	/// </summary>
	public bool OnceToShow = false;
	public bool OnceToHide = false;

	public List<DOTweenAnimation> AnimationList
	{
		get { return m_AnimationList; }
		set { m_AnimationList = value; }
	}

	void Start()
	{ 
	}

	void Update ()
	{		
		// Nothing runs until an InGamecontroller instance can be found.
		if (InGamecontroller.SharedInstance == null) {
			return;
		}

		// when player is batting
		if (InGamecontroller.SharedInstance.isPlayerBatting) {
			// The six states leading up to a delivery, in which the panel may appear.
			if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH ||
			    InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR ||
			    InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_SPIN_DIR ||
			    InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BOWLING_SPEED ||
			    InGamecontroller.SharedInstance.currentState == INGAME_STATES.START_BOWLING ||
			    InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY )
			{

				// Even in those states, any other camera type hides the panel.
				if (CameraManager.SharedInstance.cameraType == CAMERA_TYPES.SHOW_PITCH ||
				    CameraManager.SharedInstance.cameraType == CAMERA_TYPES.FOLLOW_BOWLER)
				{
					if(!OnceToShow)
					{ 
						AnimationList.ForEach(anim=>anim.DORestartById("ShowPower"));
						OnceToShow = true;
						OnceToHide =false;
					} 
				}
				else
				{
					if(!OnceToHide)
					{
						AnimationList.ForEach(anim=>anim.DORestartById("HidePower"));
						OnceToHide = true;
						OnceToShow = false;
					}
				} 


			}
			else
			{
				// Any state outside the six hides the panel.
				if(!OnceToHide)
				{					
					AnimationList.ForEach(anim=>anim.DORestartById("HidePower"));
					OnceToHide =true;
					OnceToShow = false;
				}

			} 

		} 
		// When AI is batting
		else 
		{
            // Same decision tree as the batting branch, but with the bowling tween ids.
            if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH ||
                InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR ||
                InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_SPIN_DIR ||
                InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BOWLING_SPEED ||
                InGamecontroller.SharedInstance.currentState == INGAME_STATES.START_BOWLING ||
                InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY )
            {

                if (CameraManager.SharedInstance.cameraType == CAMERA_TYPES.SHOW_PITCH ||
                    CameraManager.SharedInstance.cameraType == CAMERA_TYPES.FOLLOW_BOWLER)
                {
                    if(!OnceToShow)
                    {
						
						AnimationList.ForEach(anim=>anim.DORestartById("ShowBowlingPower"));
						OnceToShow = true;
						OnceToHide =false;
					}
                }
                else
                {
					if(!OnceToHide)
					{ 
						AnimationList.ForEach(anim=>anim.DORestartById("HideBowlingPower"));
						OnceToHide = true;
						OnceToShow = false;
					}
                }


            }
            else
            {
				if(!OnceToHide)
				{ 
					AnimationList.ForEach(anim=>anim.DORestartById("HideBowlingPower"));
					OnceToHide = true;
					OnceToShow = false;
				}
            }

		} 
		
	} 
}
