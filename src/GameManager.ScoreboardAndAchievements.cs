/*
 * Draws several immediate-mode GUI screens of a cricket game: an innings scoreboard, network and
 * store popups, a scrolling achievements list and the quick-challenge screens. Each method redraws
 * its whole screen and reads its buttons in the same pass, so it acts on a click during the call
 * that draws it. The screens share GameManager fields: a popup stays open while its flag
 * (store_popup, isNetworkCheck and the like) is true, and its OK, No or back action clears that
 * flag. Every back action also clears gui.isBackKeyPressed and isbackkey, so one press is handled
 * once. Achievements, DoWindow and TouchToRowIndex all read and write the shared scrollPosition
 * and numRows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Shows one innings on a batting tab and a bowling tab, with battingScoreBoard choosing the
	/// tab. The first call copies the eleven entries of each side into TempBattingTeam and
	/// TempBowlingTeam, using isPlayerBatting to decide which side bats. The rows then draw from
	/// those arrays.
	/// </summary>
	void ScoreBoard()
	{
		// The copy runs only while the array is null, so it is kept across calls until the back
		// action at the bottom sets it to null. The next visit then takes a fresh copy.
		if(TempBattingTeam==null)
		{
			// The size is fixed at 11, and CopyTo throws if the source holds more entries than
			// that.
			TempBattingTeam = new Player_Details[11];

			if(InGamecontroller.SharedInstance.isPlayerBatting){
				PlayerTeam.CopyTo(TempBattingTeam);
			}else{
				OpponentTeam.CopyTo( TempBattingTeam );
			}
		}

		if(TempBowlingTeam==null)
		{
			TempBowlingTeam = new Player_Details[11];

			if(InGamecontroller.SharedInstance.isPlayerBatting){
				OpponentTeam.CopyTo( TempBowlingTeam );
			}else{
				PlayerTeam.CopyTo(TempBowlingTeam);
			}
		}

		// The same index picks the flag texture (an offset from PNG_BASE) and the name in TEAMS.
		int battingteamindex = InGamecontroller.SharedInstance.isPlayerBatting ? playerTeamIndex : opponentTeamIndex;
		int bowlingteamindex = InGamecontroller.SharedInstance.isPlayerBatting ? opponentTeamIndex : playerTeamIndex;


		gui.DrawTexture( 0,0,960, 640, IMAGE_TYPE.TEX_COMMON_BG_TOSS);

		gui.DrawTexture (334,26, 290, 60, IMAGE_TYPE.NEW_TEX_SCOREBOARD_TEXT);

		if (battingScoreBoard)
		{
			gui.DrawTexture (0,0,960, 640, IMAGE_TYPE.NEW_TEX_SELECTBATSMAN_SCREEN_BG);

			gui.DrawTexture (60, 42, 110, 135,IMAGE_TYPE.PNG_BASE + battingteamindex );
			gui.Label (199, 87, 358, 34, ""+TEAMS[battingteamindex],34, Color.white, TextAnchor.MiddleLeft);

			// Rows sit 31 px apart. The line for row i starts at y + 27 + i*31, so row 3 starts at
			// y + 120.
			for (int i = 0; i < 11; i++)
			{
				// Rows whose outStatus is exactly "Not out" get the selection-line texture. Every
				// other row gets the plain line.
				if (TempBattingTeam [i].outStatus == "Not out")
				{
					gui.DrawTexture (126,y + 15 + 12 + i*31, 740, 32, IMAGE_TYPE.NEW_TEX_SELECT_BATBOWL_COMMON_SELECTION_LINE);
					gui.Label (170, y + 4 + 10 + 2 + i*31 + 9, 246, 43, "" + TempBattingTeam [i].Name ,23, Color.white);
					gui.Label (487, y + 9 + 10 + i*31 + 2 + 4, 221, 43, "" + TempBattingTeam [i].outStatus ,23, Color.white);
					
					// Negative runs are written back as 0 in the copied entry before drawing, so a
					// negative score is never shown.
					if( TempBattingTeam[i].BatsmanRuns < 0 )
					{
						TempBattingTeam[i].BatsmanRuns = 0;
					}

					gui.Label (693,y + 9 + 14 + i*31 + 2, 221, 43, "" + TempBattingTeam [i].BatsmanRuns,23, Color.white);
					gui.Label (786,y + 9 + 14 + i*31 + 2, 221, 43, "" + TempBattingTeam [i].BallsPlayed,23, Color.white);
				}
				else 
				{
					gui.DrawTexture (126,y + 15 + 12 + i*31, 740, 32, IMAGE_TYPE.NEW_TEX_SELECT_BATBOWL_COMMON_BG_LINE);
					gui.Label (170,y + 4 + 10 + 2 + i*31 + 9, 246, 43, "" + TempBattingTeam [i].Name,23, Color.white);
					gui.Label (487, y + 9 + 10 + i*31 + 2 + 4, 221, 43, "" + TempBattingTeam [i].outStatus,23, Color.white);
					if( TempBattingTeam[i].BatsmanRuns < 0 )
					{
						TempBattingTeam[i].BatsmanRuns = 0;
						gui.Label (693,  y + 9 + 14 + i*31 + 2, 221, 43, "" + TempBattingTeam [i].BatsmanRuns,23, Color.white);
					}
					else 
					{
						gui.Label (693,  y + 9 + 14 + i*31 + 2, 221, 43, "" + TempBattingTeam [i].BatsmanRuns,23, Color.white);
					}

					gui.Label (786, y + 9 + 14 + i*31 + 2, 221, 43, "" + TempBattingTeam [i].BallsPlayed,23, Color.white);
				}
			}
		
			// This sets the flag, so the bowling tab is drawn from the next call on.
			if (gui.Button (735, 570, 222, 70, IMAGE_TYPE.NEW_BTN_BOWLING_TAB_NORMAL,IMAGE_TYPE.NEW_BTN_BOWLING_TAB_ACTIVE, false,null, ""))
			{
				battingScoreBoard = false;
			}
		}
		else
		{
			gui.DrawTexture (121,72, 800, 103, IMAGE_TYPE.NEW_TEX_SELECTBOWLER_SCREEN_BG1);
			gui.DrawTexture (120,520, 756, 36, IMAGE_TYPE.NEW_TEX_SELECTBOWLER_SCREEN_BG2);

			gui.DrawTexture (60,42, 110, 135,IMAGE_TYPE.PNG_BASE + bowlingteamindex );
			gui.Label (199, 87, 358, 34, ""+TEAMS[bowlingteamindex],34, Color.white, TextAnchor.MiddleLeft);

			for (int i = 0; i < 11; i++)
			{

				// Rows with goodBallsThrown above zero get the highlight line.
				if (TempBowlingTeam [i].goodBallsThrown > 0) 
				{
					gui.DrawTexture (126,y + 15 + 12 + i*31, 740, 32, IMAGE_TYPE.NEW_TEX_SELECT_BATBOWL_COMMON_SELECTION_LINE);
					gui.Label (170,y + 4 + 10 + 2 + i*31 + 9, 246, 43, "" + TempBowlingTeam [i].Name,23, Color.white);
					// Overs are shown as OverCount plus a tenth for each ball. With OverCount 3
					// and goodBallsThrown 4 this gives 3.4, printed through the float's default
					// formatting.
					gui.Label (514,y + 4 + 10 + 2 + i*31 + 9, 121, 43, "" + (TempBowlingTeam [i].OverCount + TempBowlingTeam [i].goodBallsThrown * 0.1f),23, Color.white);
					gui.Label (604,y + 4 + 10 + 2 + i*31 + 9, 121, 43, "" + TempBowlingTeam [i].Maidens,23, Color.white);
					gui.Label (693,y + 4 + 10 + 2 + i*31 + 9, 221, 43, "" + TempBowlingTeam [i].BowlerRuns,23, Color.white);
					gui.Label (786,y + 4 + 10 + 2 + i*31 + 9, 221, 43, "" + TempBowlingTeam [i].Wickets,23, Color.white);
				}
				else
				{
					gui.DrawTexture (126,y + 15 + 12 + i*31, 740, 32, IMAGE_TYPE.NEW_TEX_SELECT_BATBOWL_COMMON_BG_LINE);
					gui.Label (168,y + 4 + 10 + 2 + i*(31+C) + 9, 246, 43, "" + TempBowlingTeam [i].Name,23, Color.white);
					gui.Label (514,y + 4 + 10 + 2 + i*(31+C) + 9, 121, 43, "" + (TempBowlingTeam [i].OverCount + TempBowlingTeam [i].goodBallsThrown * 0.1f),23, Color.white);
					gui.Label (604,y + 4 + 10 + 2 + i*(31+C) + 9, 121, 43, "" + TempBowlingTeam [i].Maidens,23, Color.white);
					gui.Label (693,y + 4 + 10 + 2 + i*(31+C) + 9, 221, 43, "" + TempBowlingTeam [i].BowlerRuns,23, Color.white);
					gui.Label (786,y + 4 + 10 + 2 + i*(31+C) + 9, 221, 43, "" + TempBowlingTeam [i].Wickets,23, Color.white);
				} 
			}

			if (gui.Button (735, 570, 222, 70, IMAGE_TYPE.NEW_BTN_BATTING_TAB_NORMAL,IMAGE_TYPE.NEW_BTN_BATTING_TAB_ACTIVE, false,null, ""))
			{
				battingScoreBoard = true;
			}
		}

		// Both the on-screen arrow and the hardware back key end here. Both arrays are set to null
		// so the next visit copies the teams again, and the game returns to the pause menu.
		if (gui.Button (19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL,IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE, false,null, "") || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			isbackkey = false;
            TempBattingTeam = null;
			TempBowlingTeam = null;
			GameStates.SetCurrent_State_TO (GAME_STATE.PAUSE_MENU);
		}

		// The footer reads live totals from InGamecontroller, not the copied arrays.
		gui.Label (265, 518, 400, 100, InGamecontroller.SharedInstance.TotalGameExtras.ToString() ,21, Color.white);

		// This gives overs done, balls, and total overs in brackets, for example 5.2(20).
		gui.Label (553, 518, 400, 100, InGamecontroller.SharedInstance.NoOfOversDone.ToString() + "." + InGamecontroller.SharedInstance.goodBallCnt.ToString() +"("+ InGamecontroller.SharedInstance.TotalOversToPlay.ToString() +")",21, Color.white);

		// This prints runs/wickets, for example 87/3.
		gui.Label (719, 518, 400, 100, InGamecontroller.SharedInstance.CurrentMatchRuns.ToString()  + "/" + InGamecontroller.SharedInstance.WicketCount.ToString() ,21, Color.white);
	}

	/// <summary>
	/// A modal notice. OK or back clears isNetworkCheck, and that is the only exit this method
	/// provides.
	/// </summary>
	void NetworkPopUp()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.NEW_TEX_COMMON_BG);
		gui.DrawTexture (132, 122, 697, 401, IMAGE_TYPE.NEW_TEX_POPUP_COMMON_BG);
		gui.Label (270, 250, 450, 120, "Network Not reachable. \nTry after sometime",35, newPlayerFontColor,TextAnchor.MiddleCenter);

		if (gui.Button (405, 355, 128, 64, IMAGE_TYPE.NEW_BTN_OK_NORMAL,IMAGE_TYPE.NEW_BTN_OK_ACTIVE, false,null, "") || gui.isBackKeyPressed)
		{
			isNetworkCheck=false;
			gui.isBackKeyPressed = false;
			isbackkey = false;
		}
	}

    /// <summary>
    /// OK or back clears store_popup_insufficient_coins to close the notice.
    /// </summary>
    void PopUp_Insufficient_Coins()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG_TOSS);
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.NEW_TEX_COMMON_BG);
        gui.DrawTexture(86, 128, 788, 367, IMAGE_TYPE.NEW_TEX_POPUP_COMMON_BG);
      

        gui.Label(319, 227, 450, 60, "Insufficient Coins", 35, Color.white);


        if (gui.Button(526, 349, 128, 70, IMAGE_TYPE.NEW_BTN_OK_NORMAL, IMAGE_TYPE.NEW_BTN_OK_ACTIVE, false, null, "") || gui.isBackKeyPressed)
		{
            
            store_popup_insufficient_coins = false;
			gui.isBackKeyPressed = false;
			isbackkey = false;
		}

        if (gui.Button(249, 355, 201, 68, IMAGE_TYPE.BTN_FREECOINS_NORMAL, IMAGE_TYPE.BTN_FREECOINS_ACTIVE, false, null, ""))
		{
		}
	}

	/// <summary>
	/// The purchase confirmation. An InApp_CoinsPack_Index of -1 means the item in
	/// currentSelectedStore is unlocked through Store. Any other value picks a product ID from
	/// UnibillDemo and starts that purchase.
	/// </summary>
	void PopUp_Confirmation()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG_TOSS);
		gui.DrawTexture (86, 128, 788, 367, IMAGE_TYPE.NEW_TEX_POPUP_COMMON_BG);

		gui.Label (285, 225, 390, 96, "ARE YOU SURE YOU WANT TO PURCHASE ? ",35,Color.white,TextAnchor.UpperCenter);


		if (gui.Button (194, 369, 149, 51, IMAGE_TYPE.NEW_BTN_YES_NORMAL, IMAGE_TYPE.NEW_BTN_YES_ACTIVE, false, null, "")) 
		{
            store_popup = false;

			// This branch reads InApp_CoinsPack_Index as it was left by the code that opened the
			// popup.
			if(InApp_CoinsPack_Index==-1)
			{
				Store.SharedInstance.UnLock(currentSelectedStore);
			}
			else
			{
				UnibillDemo.SharedInstance.PurchaseProduct(UnibillDemo.SharedInstance.ProductID[InApp_CoinsPack_Index]);
			}
        }

		if (gui.Button (608, 369, 149, 51, IMAGE_TYPE.NEW_BTN_NO_NORMAL, IMAGE_TYPE.NEW_BTN_NO_ACTIVE, false, null, "") || gui.isBackKeyPressed) 
		{
            store_popup = false;
			// No or back resets the index to -1, so the next confirmation defaults to a store
			// unlock unless it is set again.
			InApp_CoinsPack_Index=-1;
			gui.isBackKeyPressed = false;
			isbackkey = false;
		}
	}

	/// <summary>
	/// The success notice. OK or back clears store_popup_success.
	/// </summary>
	public void PopUP_Success()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(86, 128, 788, 367, IMAGE_TYPE.NEW_TEX_POPUP_COMMON_BG);
        gui.Label (306, 227, 450, 60, "Purchase Successful.",35, Color.white);


		if (gui.Button (405, 355, 128, 64, IMAGE_TYPE.NEW_BTN_OK_NORMAL,IMAGE_TYPE.NEW_BTN_OK_ACTIVE, false,null, "") || gui.isBackKeyPressed)
		{
			store_popup_success=false;
			gui.isBackKeyPressed = false;
			isbackkey = false;
		}
	}

	/// <summary>
	/// The failure notice. OK or back clears store_popup_Not_Succesfull.
	/// </summary>
	public void PopUP_Not_SuccessFull()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(86, 128, 788, 367, IMAGE_TYPE.NEW_TEX_POPUP_COMMON_BG);
        gui.Label (306, 227, 450, 60, "Purchase Not Successful.",35, Color.white);


		if (gui.Button (405, 355, 128, 64, IMAGE_TYPE.NEW_BTN_OK_NORMAL,IMAGE_TYPE.NEW_BTN_OK_ACTIVE, false,null, "")  || gui.isBackKeyPressed)
		{
			store_popup_Not_Succesfull=false;
			gui.isBackKeyPressed = false;
			isbackkey = false;
		}
	}
		
	/// <summary>
	/// Draws the achievements title and tabs, and puts the list in a window drawn by DoWindow. It
	/// then turns single-touch drags into scrolling, with inertia after release. Back returns to
	/// whichever state GameStates.previousState holds.
	/// </summary>
	void Achievements()
	{
		gui.DrawTexture (0,0,960, 640, IMAGE_TYPE.TEX_COMMON_BG_TOSS);
		gui.DrawTexture (150, 127, 663, 76, IMAGE_TYPE.NEW_TEX_ACHIEVEMENT_TITLE_BG);

		gui.DrawTexture (270, 37, 399, 74, IMAGE_TYPE.TEX_ACHIEVEMENT_TITLE);

		if (gui.Button (19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL,IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE, false,null, "") || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			isbackkey = false;
            GameStates.SetCurrent_State_TO (GameStates.previousState);
		}


		// Only the tab images change here. The clicks are caught by the invisible buttons below.
		if (Achievement_Batting_Tab==false)
		{
			gui.DrawTexture (158,128, 222, 70, IMAGE_TYPE.NEW_BTN_BATTING_TAB_NORMAL);
			gui.DrawTexture (408, 128, 222, 70, IMAGE_TYPE.NEW_BTN_BOWLING_TAB_ACTIVE);
		}
		else
		{
			gui.DrawTexture (158,128, 222, 70, IMAGE_TYPE.BTN_TOSS_NEW_BATTING_ACTIVE);
			gui.DrawTexture (408, 128, 222, 70, IMAGE_TYPE.NEW_BTN_BOWLING_TAB_NORMAL);
		}

		if (gui.Button (158, 128, 222, 70, "", GUIStyle.none))
		{
			Achievement_Batting_Tab = true;
			// The scroll position goes back to the top on a tab switch, because the two lists
			// share one scrollPosition.
			scrollPosition.y = 0;
		}

		if (gui.Button (362, 128, 222, 70, "", GUIStyle.none))
		{
			Achievement_Batting_Tab = false;
			scrollPosition.y = 0;
		}

		windowRect = new Rect (131,181, 676, 387);

		// Window id 0 has DoWindow draw the list inside windowRect.
		GUI.Window (0, windowRect, DoWindow, "", GUIStyle.none);


		// When there is not exactly one touch, any flick keeps gliding. t reaches 1 half a second
		// after release, and velocity eases from scrollVelocity toward zero over that span, when
		// scrolling ends.
		if (Input.touchCount != 1)
		{
			selected = -1;
			
			// Adjust the current scroll Y position if scrolling
			if (scrollVelocity != 0.0f)
			{
				
				// Scroll
				float t = (Time.time - timeTouchPhaseEnded) /inertiaDuration;
				// Example: with scrollVelocity 1200 and t = 0.25, the frame velocity is 900 px/s,
				// so at 60 fps the list moves about 15 px.
				float frameVelocity = Mathf.Lerp(scrollVelocity, 0, t);
				scrollPosition.y += frameVelocity * Time.deltaTime;
				
				// If done deaccelerating, end scrolling animation
				if (t >= 1f)
				{
					scrollVelocity = 0.0f;
				}
			}
			// With more or fewer than one touch, the method stops after the inertia step, so the
			// touch phases below are read only for a single touch.
			return;
		}



		// Touch.position counts y from the bottom of the screen. TouchToRowIndex flips it before
		// use.
		Touch touch = Input.touches[0];
		
		if (touch.phase == TouchPhase.Began)
		{
			// Get which row we are touching
			selected = TouchToRowIndex(touch.position);
			
			// Stop scrolling if we touch while scrolling
			scrollVelocity = 0.0f;
		}
		
		else if (touch.phase == TouchPhase.Canceled)
		{
			// Make sure to select no rows
			selected = -1;
		}
		
		else if (touch.phase == TouchPhase.Moved && touchZone.Contains(touch.position))
		{
			// Cancel selection on movement
			selected = -1;
			
			// Adjust the current scroll Y position
			// Scaled by the frame time: at 60 fps (0.016 s a frame) the list moves with the finger.
			scrollPosition.y +=  touch.deltaPosition.y * Time.deltaTime / 0.016f;
		}
		else if (touch.phase == TouchPhase.Ended)
		{
			// A drag sets selected to -1 in the Moved branch, so only a drag can start inertia. A
			// still tap keeps its row index.
			if (selected <= -1)
			{
				// Start the scrolling velocity if no row was selected
				if (Mathf.Abs(touch.deltaPosition.y) >= 10)
				{
					// The velocity is the last frame's movement divided by its time, cut to a
					// whole number. For example, 30 px over 0.02 s gives 1500 px/s. A movement
					// under 10 px in the last frame starts no glide.
					scrollVelocity =(int)(touch.deltaPosition.y / touch.deltaTime);
				}
				
				// This allows us to dive the velocity anytime during scrolling
				timeTouchPhaseEnded = Time.time;
			}
		}


	}

	/// <summary>
	/// Draws one tab's 13 achievements in a scroll view with rows 85 px apart: indices 0–12 for
	/// batting and 13–25 for bowling. numRows is set here and later read by TouchToRowIndex. The
	/// content height is 475 + 13*60 = 1255 for batting and 350 + 14*60 = 1190 for bowling.
	/// </summary>
	void DoWindow(int windowID)
	{
		if (Achievement_Batting_Tab==true)
		{
			numRows = 13;
			
			Rect viewRect = new Rect (35, 20, 684, 383);// position and size of the scroll view
			Rect contentRect = new Rect (0, 0, 80,  (475 + numRows * 60));// width and height of the scroll area
			
			GUI.skin.verticalScrollbar.fixedWidth = 60;
			// BeginScrollView returns the updated position, so scrollbar drags and the touch code
			// in Achievements move the same value.
			scrollPosition = GUI.BeginScrollView(viewRect, scrollPosition, contentRect);
			
			for(int index = 0,j =0; index < 13; index++, j++)
			{
				// Calculate rect for list item
				Rect rowRect = new Rect(0, index * 85, 514, 53);
				
				// Only rows that overlap the visible band are drawn. With scroll 300 and view
				// height 383 the band is 300–683. Row 3 (255–308) is drawn, and row 9 (starting at
				// 765) is not.
				if (rowRect.yMax >= this.scrollPosition.y && rowRect.yMin <= this.scrollPosition.y + viewRect.height)
				{
					gui.DrawTexture (0, index * 85, 654, 94, IMAGE_TYPE.NEW_TEX_ACHIEVEMENT_STRIP);

					gui.Label(118, 12 + index * 85, 514, 53, " "+AchievementIconsDetail[index], 23,Color.white);
					// Only the text before the first '#' is shown. The full string is still the
					// key used for the PlayerPrefs lookup.
					gui.Label(115, 40 + index * 85, 534, 53, " "+AchievementIcons[index].Split('#')[0] , 24, Color.yellow);
					gui.DrawTexture (15, 15 + index * 85, 98, 56,IMAGE_TYPE.PNG_BASE_BADGE + index );

					// PlayerPrefs.GetInt returns 0 for a key that was never saved, so an
					// achievement with no stored value shows as locked.
					if(PlayerPrefs.GetInt(AchievementIcons[index])==0)
					{
						gui.DrawTexture (563, 18 + index * 85, 33, 43, IMAGE_TYPE.NEW_TEX_LOCK );
					}
					else
					{
						gui.DrawTexture (563, 18 + index * 85, 51, 51, IMAGE_TYPE.NEW_TEX_UNLOCK );
					}
				}
				rowRect.y += rowSize.y;
			}
			
			GUI.EndScrollView();
		}

		if (Achievement_Batting_Tab==false)
		{
			numRows = 14;
			
			Rect viewRect = new Rect (35, 20, 684, 383);// position and size of the scroll view
			Rect contentRect = new Rect (0, 0, 80,  (350 + numRows * 60));// width and height of the scroll area
			
			GUI.skin.verticalScrollbar.fixedWidth = 60;
			scrollPosition = GUI.BeginScrollView(viewRect, scrollPosition, contentRect);
			
			// index walks the achievement data from 13 to 25, while j places the rows from the top
			// at 0 to 12.
			for(int index = 13, j =0; index < 26; index++, j++)
			{
				// Calculate rect for list item
				Rect rowRect = new Rect(0, j * 85, 514, 53);
				
				if (rowRect.yMax >= this.scrollPosition.y && rowRect.yMin <= this.scrollPosition.y + viewRect.height)
				{
					gui.DrawTexture (0, j * 85, 654, 94, IMAGE_TYPE.NEW_TEX_ACHIEVEMENT_STRIP);

					gui.Label(118, 12 + j * 85, Pos_Size.x, 53," "+AchievementIconsDetail[index], 23,Color.white);
					// The bowling tab shows the whole AchievementIcons string, with no '#' split.
					gui.Label(115, 40 + j * 85, Pos_Size.y, 53," "+AchievementIcons[index] , 24, Color.yellow);
					gui.DrawTexture (15, 15 + j * 85, 98, 56, IMAGE_TYPE.PNG_BASE_BADGE + index );

					if(PlayerPrefs.GetInt(AchievementIcons[index])==0)
					{
						gui.DrawTexture (560, 28 + j * 85, 33, 43, IMAGE_TYPE.NEW_TEX_LOCK );
					}
					else
					{
						gui.DrawTexture (550, 18 + j * 85, 51, 51, IMAGE_TYPE.NEW_TEX_UNLOCK );
					}
				}
				rowRect.y += rowSize.y;
			}
			
			GUI.EndScrollView();
		}



	}

	/// <summary>
	/// Maps a screen touch to a list row. It flips y to count from the top, adds the scroll offset,
	/// takes off windowMargin and listMargin, and divides by rowSize.y, capping the result at
	/// numRows. For example, with a screen height of 640, a touch at y 400 and scroll 100 give 340.
	/// If the margins total 180 and rowSize.y is 85, that is 160 / 85 = row 1.
	/// </summary>
	int TouchToRowIndex(Vector2 touchPos)
	{
		float y = Screen.height - touchPos.y;
		// Add our scroll position so we know where in the whole scroll region the touch occurred
		y += this.scrollPosition.y;
		// Subtract our margins to find out where inside the box it occurred
		y -= windowMargin.y;
		y -= listMargin.y;
		// Divide by the row height to get the entry number
		int rowIndex = (int)( y / rowSize.y );
		// Make sure we don't return a row number higher than the number of entries in the list
		rowIndex = Mathf.Min(rowIndex, numRows);
		// Return what we found
		return rowIndex;
	}

	/// <summary>
	/// Turns on the first child of the "QuickChallenges" scene object, resetting swipe state when
	/// it does. Escape and the back arrow both turn it off, clear the quick-challenge flags and go
	/// to the main menu.
	/// </summary>
	void QuickChallenges()
	{

		// GameObject.Find runs on every call here. The child is activated and swipe values reset
		// only when that child is inactive.
		if(!GameObject.Find("QuickChallenges").transform.GetChild(0).gameObject.activeSelf)
		{
			GameObject.Find("QuickChallenges").transform.GetChild(0).gameObject.SetActive(true);
			SwipeControl2.SharedInstance.ResetValues();
		}

		gui.DrawTexture (300,100, 425, 100, IMAGE_TYPE.TEX_CHALLENGE_NAME);

		// The Escape path also zeroes gui.backKeycount and sets BackFromQuickChalange, which the
		// arrow path does not.
		if(Input.GetKeyDown(KeyCode.Escape))// [ BACK KEY ]
		{
			isPlayingQuickChallenges = false;
			gui.backKeycount=0;
			isShowQuickChallengesScreen = false;
			SwipeControl2.SharedInstance.ResetValues();
			GameObject.Find("QuickChallenges").transform.GetChild(0).gameObject.SetActive(false);

            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			BackFromQuickChalange = true;
		}
		if (gui.Button (19,572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE, false, null, "")) 
		{
			isPlayingQuickChallenges = false;
			isShowQuickChallengesScreen = false;
			SwipeControl2.SharedInstance.ResetValues();
			GameObject.Find("QuickChallenges").transform.GetChild(0).gameObject.SetActive(false);
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
	}

	/// <summary>
	/// Sums the fifteen stored star counts into QC_Total_Star, with missing keys counting as 0. It
	/// then writes the first four challenge titles into the TextMesh named "title" under each child
	/// of the cached Objects node.
	/// </summary>
	void QuickChallengesWindow(int windowID)
	{
		Rect viewRect = new Rect (18, 10, 585, 342);// position and size of the scroll view
		Rect contentRect = new Rect (0, 0, 80,  (numRows * 61));// width and height of the scroll area

		// The Objects lookup runs once and is then kept in quickChallengeObject.
		if(quickChallengeObject==null)
		{
			quickChallengeObject = GameObject.Find ("QuickChallenges/BackGround/Objects");
		}

		QC_Total_Star = PlayerPrefs.GetInt("SC_First_StarCount1")+PlayerPrefs.GetInt("SC_First_StarCount2")+PlayerPrefs.GetInt("SC_First_StarCount3")+
						PlayerPrefs.GetInt("SC_First_StarCount4")+PlayerPrefs.GetInt("SC_First_StarCount5")+PlayerPrefs.GetInt("SC_First_StarCount6")+
						PlayerPrefs.GetInt("SC_First_StarCount7")+PlayerPrefs.GetInt("SC_First_StarCount8")+PlayerPrefs.GetInt("SC_First_StarCount9")+
						PlayerPrefs.GetInt("SC_First_StarCount10")+PlayerPrefs.GetInt("SC_First_StarCount11")+PlayerPrefs.GetInt("SC_First_StarCount12")+
						PlayerPrefs.GetInt("SC_First_StarCount13")+PlayerPrefs.GetInt("SC_First_StarCount14")+PlayerPrefs.GetInt("SC_First_StarCount15");


		// The loop runs for indices 0 to 3 inclusive, so the node needs at least four children,
		// each with a "title" child holding a TextMesh.
		for(int index = 0; index <= 3; index++)
			{
				TextMesh TitleTxt =  (TextMesh)  quickChallengeObject.transform.GetChild(index).transform.Find("title").GetComponent(typeof(TextMesh));
				TitleTxt.text = QuickChallengeIconsDetail[index];
			}
	}

	/// <summary>
	/// Drawn on top of SubChallenges_One while isTrophyWin_Condition is true. OK clears that flag.
	/// </summary>
	void Trophy_Win_Condition() // Trophy on Win
	{
		gui.Label(100,100,500,200,"Quick Cahllenges Win Trophy (Game Result)",20, Color.white, TextAnchor.MiddleCenter);

		if (gui.Button (435,500, 132, 75, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, "")) 
		{
			isTrophyWin_Condition = false;
        }
	}

	/// <summary>
	/// Draws the first sub-challenge popup and its trophy, and turns on the first child of
	/// "SubChallanges1" when it is inactive. While isTrophyWin_Condition is true, Escape and the
	/// back arrow do nothing and the trophy screen takes input instead.
	/// </summary>
	void SubChallenges_One()
	{
		gui.DrawTexture (250,YOffset, 487, 215, IMAGE_TYPE.TEX_CHALLENGE_SUBCHALLENGE_POPUP);
		gui.DrawTexture (TRoPos.x,TRoPos.y, TroSize.x,TroSize.y, IMAGE_TYPE.TEX_CHALLENGE_TROPHY_1);


		if(!GameObject.Find("SubChallanges1").transform.GetChild(0).gameObject.activeSelf)
		{
			GameObject.Find("SubChallanges1").transform.GetChild(0).gameObject.SetActive(true);

		}

		if (Input.GetKeyDown (KeyCode.Escape)&& isTrophyWin_Condition==false)
		{
			// Escape starts the StopMultipleAction coroutine for this object and sets
			// BackKeySubChalange. The arrow below changes the state directly.
			StartCoroutine(StopMultipleAction("SubChallanges1"));
			BackKeySubChalange = true;
        }
		if (gui.Button (19,572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE, false, null, "")&& isTrophyWin_Condition==false) 
		{
			GameObject.Find("SubChallanges1").transform.GetChild(0).gameObject.SetActive(false);
			isShowQuickChallengesScreen = true;
			isShowSubChallengesScreen_1 = false;
            GameStates.SetCurrent_State_TO (GAME_STATE.QUICK_CHALLANGES);
		}

		// This is drawn last so the trophy result sits above the popup drawn earlier in the
		// method.
		if (isTrophyWin_Condition) {
			Trophy_Win_Condition ();
		}

	}

}
