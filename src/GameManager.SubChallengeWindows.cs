/*
 * Partial GameManager code that draws the challenge sub-screens, the pay-or-clear unlock prompt
 * for quick challenges, the insufficient-coins popup, and the About and Help screens. Each
 * SubChallenges_N method runs once per GUI pass. It turns on the board's scene panel, draws the
 * popup and trophy, and on back input hands control to the shared StopMultipleAction coroutine or
 * resets the screen flags itself. The matching _Window methods fill the panel's five rows from the
 * string arrays and hide row locks. Quick-challenge flow runs CheckCoinsForQuickChallenges first,
 * then Complete_Previous_Quick_Challenge, which can raise the coin popup via showppopupflag.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using DG.Tweening;
using System.Threading;
public partial class GameManager : MonoBehaviour
{
    #region SubChallenge 1
    /// <summary>
    /// Fills board 1's five rows with challenge number and three objective strings, then hides the
    /// lock of each later row that is unlocked. Row 0 (the first child) gets no lock check. Locks
    /// are only ever hidden here, never shown again. Every Subchallenge_1 array must hold at least
    /// five entries, and each row needs ChallengeNo, Obj1, Obj2, Obj3 and Lock children.
    /// </summary>
    void SubChallenges_One_Window (int windowID)
	{
		// The scene lookup by path runs only on the first call; the cached object is reused after
		// that.
		if(subChallange1Object == null)
		{
			subChallange1Object = GameObject.Find("SubChallanges1/BackGround/Objects");
		}

		for (int i = 0; i < 5; i++) 
		{
			TextMesh Ch_Number  = (TextMesh)subChallange1Object.transform.GetChild(i).transform.Find("ChallengeNo").GetComponent(typeof(TextMesh));
			Ch_Number.text 	   = Subchallenge_1_ChallengeNo[i];

			TextMesh Obj_1      = (TextMesh)subChallange1Object.transform.GetChild(i).transform.Find("Obj1").GetComponent(typeof(TextMesh));
			Obj_1.text         = Subchallenge_1_Challenge_Obj_1[i];

			TextMesh Obj_2      = (TextMesh)subChallange1Object.transform.GetChild(i).transform.Find("Obj2").GetComponent(typeof(TextMesh));
			Obj_2.text         = Subchallenge_1_Challenge_Obj_2[i];

			TextMesh Obj_3      = (TextMesh)subChallange1Object.transform.GetChild(i).transform.Find("Obj3").GetComponent(typeof(TextMesh));
			Obj_3.text         = Subchallenge_1_Challenge_Obj_3[i];
		}
        // Unlock ids 2 to 5 map to child indexes 1 to 4, so SUB_CHALLENGE_2 clears the lock on the
        // second row.
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_ONE.SUB_CHALLENGE_2))
        {
            subChallange1Object.transform.GetChild(1).transform.Find("Lock").gameObject.SetActive(false);
        }
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_ONE.SUB_CHALLENGE_3))
        {
            subChallange1Object.transform.GetChild(2).transform.Find("Lock").gameObject.SetActive(false);
        }
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_ONE.SUB_CHALLENGE_4))
        {
            subChallange1Object.transform.GetChild(3).transform.Find("Lock").gameObject.SetActive(false);
        }
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_ONE.SUB_CHALLENGE_5))
        {
            subChallange1Object.transform.GetChild(4).transform.Find("Lock").gameObject.SetActive(false);
        }

    }
	/// <summary>
	/// Per-frame screen for board 2: draws the popup and trophy, makes sure the scene panel is
	/// active, and handles both exits. Both back paths are ignored while isTrophyWin_Condition is
	/// set; in that state only the trophy-win view is drawn on top.
	/// </summary>
	void SubChallenges_Two()
	{
        gui.DrawTexture(250, YOffset, 487, 215, IMAGE_TYPE.TEX_CHALLENGE_SUBCHALLENGE_POPUP);
		gui.DrawTexture(TRoPos.x, TRoPos.y, TroSize.x, TroSize.y, IMAGE_TYPE.TEX_CHALLENGE_TROPHY_2);

		// Activates the panel only when it is inactive, so repeated frames don't call SetActive
		// every time.
		if(!GameObject.Find("SubChallanges2").transform.GetChild(0).gameObject.activeSelf)
		{
			GameObject.Find("SubChallanges2").transform.GetChild(0).gameObject.SetActive(true);
		}

		// Escape closes through the coroutine, which waits 0.2 seconds before hiding the panel and
		// switching state; BackKeySubChalange is raised at once.
		if(Input.GetKeyDown(KeyCode.Escape)  && !isTrophyWin_Condition)
		{
			StartCoroutine (StopMultipleAction("SubChallanges2"));
			BackKeySubChalange = true;
		}

		// The on-screen back arrow closes without delay: panel hidden, quick-challenge screen flag
		// raised, this board's flag cleared, state set to QUICK_CHALLANGES.
		if(gui.Button(19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE) && !isTrophyWin_Condition)
		{
			GameObject.Find("SubChallanges2").transform.GetChild(0).gameObject.SetActive(false);
			isShowQuickChallengesScreen 	= true;
			isShowSubChallengesScreen_2 	= false;
			GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES);
		}
        if (isTrophyWin_Condition)
        {
            Trophy_Win_Condition();
        }
    }
   
    /// <summary>
    /// Same row filling and lock hiding as board 1, using the Subchallenge_2 arrays and
    /// SUBCHALLENGE_TWO ids against the cached SubChallanges2 panel.
    /// </summary>
    void SubChallenges_Two_Window (int windowID)
    {
		if (subChallange2Object == null) 
		{
			subChallange2Object = GameObject.Find("SubChallanges2/BackGround/Objects");
		}

		for (int i = 0; i < 5; i++)
		{
			TextMesh Ch_Number  = (TextMesh)(subChallange2Object.transform.GetChild(i).transform.Find("ChallengeNo").GetComponent(typeof(TextMesh)));
			Ch_Number.text 	   = Subchallenge_2_ChallengeNo[i];

			TextMesh Obj_1      = (TextMesh)subChallange2Object.transform.GetChild(i).transform.Find("Obj1").GetComponent(typeof(TextMesh));
			Obj_1.text         = Subchallenge_2_Challenge_Obj_1[i];

			TextMesh Obj_2      = (TextMesh)subChallange2Object.transform.GetChild(i).transform.Find("Obj2").GetComponent(typeof(TextMesh));
			Obj_2.text         = Subchallenge_2_Challenge_Obj_2[i];

			TextMesh Obj_3      = (TextMesh)subChallange2Object.transform.GetChild(i).transform.Find("Obj3").GetComponent(typeof(TextMesh));
			Obj_3.text         = Subchallenge_2_Challenge_Obj_3[i];
		}

        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_TWO.SUB_CHALLENGE_2))
        {
            subChallange2Object.transform.GetChild(1).transform.Find("Lock").gameObject.SetActive(false);
        }
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_TWO.SUB_CHALLENGE_3))
        {
            subChallange2Object.transform.GetChild(2).transform.Find("Lock").gameObject.SetActive(false);
        }
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_TWO.SUB_CHALLENGE_4))
        {
            subChallange2Object.transform.GetChild(3).transform.Find("Lock").gameObject.SetActive(false);
        }
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_TWO.SUB_CHALLENGE_5))
        {
            subChallange2Object.transform.GetChild(4).transform.Find("Lock").gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Board 3 version of the per-frame screen: trophy 3 texture, SubChallanges3 panel and
	/// isShowSubChallengesScreen_3 flag, same back-input rules as board 2.
	/// </summary>
	void SubChallenges_Three()
	{
        gui.DrawTexture(250, YOffset, 487, 215, IMAGE_TYPE.TEX_CHALLENGE_SUBCHALLENGE_POPUP);
        gui.DrawTexture(TRoPos.x, TRoPos.y, TroSize.x, TroSize.y, IMAGE_TYPE.TEX_CHALLENGE_TROPHY_3);

		if(!GameObject.Find("SubChallanges3").transform.GetChild(0).gameObject.activeSelf)
		{
			GameObject.Find("SubChallanges3").transform.GetChild(0).gameObject.SetActive(true);
		}

		if(Input.GetKeyDown(KeyCode.Escape) && !isTrophyWin_Condition)
		{
			StartCoroutine (StopMultipleAction("SubChallanges3"));
			BackKeySubChalange = true;
		}

		if(gui.Button(19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE) && !isTrophyWin_Condition)
		{
			GameObject.Find("SubChallanges3").transform.GetChild(0).gameObject.SetActive(false);
			isShowQuickChallengesScreen 	= true;
			isShowSubChallengesScreen_3 	= false;
			GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES);
		}
        if (isTrophyWin_Condition)
        {
            Trophy_Win_Condition();
        }
    }

    /// <summary>
    /// Board 3 row filling from the Subchallenge_3 arrays; rows 2 to 5 unlock through
    /// SUBCHALLENGE_THREE ids.
    /// </summary>
    void SubChallenges_Three_Window(int windowID)
    {
		if (subChallange3Object == null) 
		{
			subChallange3Object = GameObject.Find("SubChallanges3/BackGround/Objects");
		}

		for (int i = 0; i < 5; i++)
		{
			TextMesh Ch_Number  = (TextMesh)subChallange3Object.transform.GetChild(i).transform.Find("ChallengeNo").GetComponent(typeof(TextMesh));
			Ch_Number.text 	   = Subchallenge_3_ChallengeNo[i];

			TextMesh Obj_1      = (TextMesh)subChallange3Object.transform.GetChild(i).transform.Find("Obj1").GetComponent(typeof(TextMesh));
			Obj_1.text         = Subchallenge_3_Challenge_Obj_1[i];

			TextMesh Obj_2      = (TextMesh)subChallange3Object.transform.GetChild(i).transform.Find("Obj2").GetComponent(typeof(TextMesh));
			Obj_2.text         = Subchallenge_3_Challenge_Obj_2[i];

			TextMesh Obj_3      = (TextMesh)subChallange3Object.transform.GetChild(i).transform.Find("Obj3").GetComponent(typeof(TextMesh));
			Obj_3.text         = Subchallenge_3_Challenge_Obj_3[i];
		}

        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_THREE.SUB_CHALLENGE_2))
        {
            subChallange3Object.transform.GetChild(1).transform.Find("Lock").gameObject.SetActive(false);
        }
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_THREE.SUB_CHALLENGE_3))
        {
            subChallange3Object.transform.GetChild(2).transform.Find("Lock").gameObject.SetActive(false);
        }
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_THREE.SUB_CHALLENGE_4))
        {
            subChallange3Object.transform.GetChild(3).transform.Find("Lock").gameObject.SetActive(false);
        }
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_THREE.SUB_CHALLENGE_5))
        {
            subChallange3Object.transform.GetChild(4).transform.Find("Lock").gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Board 4 version of the per-frame screen, using trophy 4, the SubChallanges4 panel and
	/// isShowSubChallengesScreen_4.
	/// </summary>
	void SubChallenges_Four()
	{
        gui.DrawTexture(250, YOffset, 487, 215, IMAGE_TYPE.TEX_CHALLENGE_SUBCHALLENGE_POPUP);
        gui.DrawTexture(TRoPos.x, TRoPos.y, TroSize.x, TroSize.y, IMAGE_TYPE.TEX_CHALLENGE_TROPHY_4);

		if(!GameObject.Find("SubChallanges4").transform.GetChild(0).gameObject.activeSelf)
		{
			GameObject.Find("SubChallanges4").transform.GetChild(0).gameObject.SetActive(true);
		}

		if(Input.GetKeyDown(KeyCode.Escape)  && !isTrophyWin_Condition)
		{
			StartCoroutine (StopMultipleAction("SubChallanges4"));
			BackKeySubChalange = true;
		}

		if(gui.Button(19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE) && !isTrophyWin_Condition)
		{
			GameObject.Find("SubChallanges4").transform.GetChild(0).gameObject.SetActive(false);
			isShowQuickChallengesScreen 	= true;
			isShowSubChallengesScreen_4 	= false;
			GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES);
		}
        if (isTrophyWin_Condition)
        {
            Trophy_Win_Condition();
        }
    }

    /// <summary>
    /// Board 4 row filling from the Subchallenge_4 arrays; rows 2 to 5 unlock through
    /// SUBCHALLENGE_FOUR ids.
    /// </summary>
    void SubChallenges_Four_Window(int windowID)
    {
		if (subChallange4Object == null) 
		{
			subChallange4Object = GameObject.Find("SubChallanges4/BackGround/Objects");
		}

		for (int i = 0; i < 5; i++)
		{
			TextMesh Ch_Number  = (TextMesh)subChallange4Object.transform.GetChild(i).transform.Find("ChallengeNo").GetComponent(typeof(TextMesh));
			Ch_Number.text 	   = Subchallenge_4_ChallengeNo[i];

			TextMesh Obj_1      = (TextMesh)subChallange4Object.transform.GetChild(i).transform.Find("Obj1").GetComponent(typeof(TextMesh));
			Obj_1.text         = Subchallenge_4_Challenge_Obj_1[i];

			TextMesh Obj_2      = (TextMesh)subChallange4Object.transform.GetChild(i).transform.Find("Obj2").GetComponent(typeof(TextMesh));
			Obj_2.text         = Subchallenge_4_Challenge_Obj_2[i];

			TextMesh Obj_3      = (TextMesh)subChallange4Object.transform.GetChild(i).transform.Find("Obj3").GetComponent(typeof(TextMesh));
			Obj_3.text         = Subchallenge_4_Challenge_Obj_3[i];
		}

        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_FOUR.SUB_CHALLENGE_2))
        {
            subChallange4Object.transform.GetChild(1).transform.Find("Lock").gameObject.SetActive(false);
        }
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_FOUR.SUB_CHALLENGE_3))
        {
            subChallange4Object.transform.GetChild(2).transform.Find("Lock").gameObject.SetActive(false);
        }
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_FOUR.SUB_CHALLENGE_4))
        {
            subChallange4Object.transform.GetChild(3).transform.Find("Lock").gameObject.SetActive(false);
        }
        if (SubChallenges_Unlock.SharedInstance.isUnLock(SUBCHALLENGE_FOUR.SUB_CHALLENGE_5))
        {
            subChallange4Object.transform.GetChild(4).transform.Find("Lock").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Delayed close used by the Escape path: name must be the root object name of a board panel,
    /// whose first child is hidden.
    /// </summary>
    IEnumerator StopMultipleAction(string name)
    {
		// The 0.2-second wait comes before any state change, so the screen stays up for that time
		// after Escape.
		yield return new WaitForSeconds (0.2f);
		GameObject.Find(name).transform.GetChild(0).gameObject.SetActive(false);			
		isShowQuickChallengesScreen = true;
		// Clears the show flag that matches the panel name; a name not listed here clears none of
		// the board flags in the switch.
		switch (name) {
		case "SubChallanges1":
			isShowSubChallengesScreen_1 = false;
			break;
		case "SubChallanges2":
			isShowSubChallengesScreen_2 = false;
			break;
		case "SubChallanges3":
			isShowSubChallengesScreen_3 = false;
			break;
		case "SubChallanges4":
			isShowSubChallengesScreen_4 = false;
			break;
		}
		// After the switch, the board-1 flag is cleared for every name, including boards 2 to 4.
		isShowSubChallengesScreen_1		=	false;
		GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES);
    }
    #endregion SubChallenge2
    /// <summary>
    /// The challenge loads when the selected option's key in the board-1 number list or, once paid
    /// for on the prompt, its icon key is 1. A key never written reads as 0, which routes to the
    /// pay-or-clear prompt.
    /// </summary>
    public void CheckCoinsForQuickChallenges()
	{
		// The index into both arrays is the swipe list's current option, so both arrays must be
		// longer than the highest selectable option.
		if(PlayerPrefs.GetInt(Subchallenge_1_ChallengeNo[SwipeScrollableObjects2.currentSelectedOption]) == 1 || PlayerPrefs.GetInt(SubChallengeOneIcons[SwipeScrollableObjects2.currentSelectedOption]) == 1)
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
		}
		else
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
		}
	}
	/// <summary>
	/// Per-frame prompt asking the player to pay coins or finish the previous challenge. Price
	/// tiers by selected option: 1 and 2 cost 1000, 3 to 8 cost 2000, 9 to 14 cost 5000. Once
	/// showppopupflag is set, the prompt and its buttons stop drawing and only the
	/// insufficient-coins popup is shown until its OK clears the flag.
	/// </summary>
	public void Complete_Previous_Quick_Challenge()
	{
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

        if (!showppopupflag){
			gui.DrawTexture (110, 125, 750, 335, IMAGE_TYPE.TEX_TOUR_OVERSSHADOW);
       
		}

            // Option 0 sets the popup flag straight away, so that option never shows the pay
            // prompt.
            if (SwipeScrollableObjects2.currentSelectedOption == 0)
            {
                showppopupflag = true;
            }
        
		if(!showppopupflag)
		{
			// An option already bought (icon key 1) skips the prompt and raises the popup flag.
			if(PlayerPrefs.GetInt(SubChallengeOneIcons[SwipeScrollableObjects2.currentSelectedOption]) == 1)
			{
				showppopupflag = true;
			}
			else
			{
		        // The price figure is drawn as a separate label over the gap in this sentence; an
		        // option outside 1 to 14 leaves the gap blank.
		        gui.Label(265,225,500,150,"Pay               coins or clear previous challenge to proceed",22,Color.white);
				switch(SwipeScrollableObjects2.currentSelectedOption)
				{
				case 1:
				case 2:
					gui.Label(310,225,60,40,"1000",22,Color.white);
					break;
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
					gui.Label(310,225,60,40,"2000",22,Color.white);
					break;
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
					gui.Label(310,225,60,40,"5000",22,Color.white);
					break;
				}
			}
		}

		if(!showppopupflag && gui.Button (275, 345, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE)) 
		{
			// The Yes ranges match the label tiers. Example: option 5 falls in 3 to 8; with 1500
			// coins the popup flag is set, with 2500 coins 2000 is taken, leaving 500, the icon
			// key becomes 1 and the challenge loads.
			if(SwipeScrollableObjects2.currentSelectedOption >= 1 && SwipeScrollableObjects2.currentSelectedOption < 3)
			{
				if(Total_Coins < 1000)
				{
					showppopupflag = true;
				}
				else
				{
					Total_Coins = Total_Coins - 1000;
					// Writing the icon key to 1 is what lets CheckCoinsForQuickChallenges load
					// this option directly next time.
					PlayerPrefs.SetInt (SubChallengeOneIcons[SwipeScrollableObjects2.currentSelectedOption],1);
					GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
				}		
			}
			else if(SwipeScrollableObjects2.currentSelectedOption >= 3 && SwipeScrollableObjects2.currentSelectedOption < 9)
			{
				if(Total_Coins < 2000)
				{
					showppopupflag = true;
				}
				else
				{
					Total_Coins = Total_Coins - 2000;
					PlayerPrefs.SetInt (SubChallengeOneIcons[SwipeScrollableObjects2.currentSelectedOption],1);
					GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
				}		
			}
			else if(SwipeScrollableObjects2.currentSelectedOption >= 9 && SwipeScrollableObjects2.currentSelectedOption < 15)
			{
				if(Total_Coins < 5000)
				{
					showppopupflag = true;
				}
				else
				{
					Total_Coins = Total_Coins - 5000;
					PlayerPrefs.SetInt (SubChallengeOneIcons[SwipeScrollableObjects2.currentSelectedOption],1);
					GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
				}		
			}
			// The coin total is saved after every Yes press, whether coins were spent, too few, or
			// the option fell outside all tiers.
			PlayerPrefs.SetInt("Initial_coin",Total_Coins);
		}
		// No returns to the board-1 sub-challenge state without spending.
		if(!showppopupflag && gui.Button (545, 345, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE))
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_ONE);

		}

		if(showppopupflag)
		{
			PopUp_Insufficient_Coins_Quick_Challenges();
		}

	}

	/// <summary>
	/// Coin shortfall popup drawn over the screen. Clearing isBackKeyPressed each frame keeps a
	/// back press from acting while it is open. OK sends the player to the store and clears
	/// showppopupflag so the prompt shows again on return.
	/// </summary>
	void PopUp_Insufficient_Coins_Quick_Challenges()
	{
        gui.isBackKeyPressed = false;
		gui.DrawTexture(0, 0, 960, 670, IMAGE_TYPE.TEX_PAUSE_MENU_BG);

		gui.Label(355,270,600,150,"    Insufficient coins !\n\nBuy or Win more Coins !",26,Color.white);

        if (gui.Button (400, 370, 151, 69, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) 
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
			showppopupflag = false;
		}
	}
	#region AboutUs
	/// <summary>
	/// About screen: background, panel, title and a fixed notice text. The back arrow or the back
	/// key returns to the main menu, clearing both back-key flags so the press isn't handled again
	/// there.
	/// </summary>
	void AboutUs()
	{
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(86, 128, 788, 367, IMAGE_TYPE.NEW_TEX_PAUSE_BG);

		gui.Label(233,167,495,55,"PREMIER CRICKET 2017",28,Color.white,TextAnchor.MiddleCenter);
		gui.Label(235,215,488,245,"This game, concepts, artwork and all the assets are the property of Northwind Technologies Ltd. and Contoso Mobile Games Pvt. Ltd. is licensed for development & distribution purposes. No part of the game may be copied, reverse engineered, reproduced and/or distributed without the prior written permission.",22,Color.white,TextAnchor.MiddleCenter);

        if (gui.Button(19, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE)||gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed    =   false;
            isbackkey			    =	false;
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
    }
	#endregion AboutUS
	#region HELP

	/// <summary>
	/// Help screen with batting and bowling tabs toggled by Help_batting_Tab. Tab hits come from
	/// invisible buttons placed over the tab images, and only the tab not currently shown gets a
	/// button.
	/// </summary>
	public void help()
	{
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
       
		gui.DrawTexture(422, 10, 114, 50, IMAGE_TYPE.NEW_TEX_HELP_TEXT);
		gui.DrawTexture(98, 62, 753, 77, IMAGE_TYPE.NEW_TEX_GROUP_STANDING_SELECTED_TEAM);

		// These default textures show batting as the active tab; the bowling branch draws over
		// them with the opposite pair.
		gui.DrawTexture(224, 64, 222, 70, IMAGE_TYPE.BTN_TOSS_NEW_BATTING_ACTIVE);
		gui.DrawTexture(497, 64, 222, 70, IMAGE_TYPE.NEW_BTN_BOWLING_TAB_NORMAL);
        
		if(Help_batting_Tab)
		{
            // Invisible button over the bowling tab switches to bowling on the next pass.
            if (gui.Button(524, 70, 222, 70, string.Empty, GUIStyle.none))
            {
                Help_batting_Tab			= false;
            }
            	
			gui.DrawTexture (94, 140, 767, 424, IMAGE_TYPE.NEW_TEX_HELP_BATTING_DETAILS);
		}
		else
		{
			// Invisible button over the batting tab switches back to batting.
			if(gui.Button(216, 70, 222, 70, string.Empty, GUIStyle.none))
			{
                Help_batting_Tab 			=	true;
			}
		    
			gui.DrawTexture(224, 64, 222, 70, IMAGE_TYPE.BTN_TOSS_NEW_BATTING_NORMAL);
			gui.DrawTexture(497, 64, 222, 70, IMAGE_TYPE.NEW_BTN_BOWLING_TAB_ACTIVE);
			gui.DrawTexture (94, 140, 767, 424, IMAGE_TYPE.NEW_TEX_HELP_BOWLING_DETAILS);
		}
        
		// Back returns to whichever state was stored as previous, so help can be opened from more
		// than one screen; the back flags are cleared after the state change.
		if(gui.isBackKeyPressed || gui.Button(20, 572, 96, 68, IMAGE_TYPE.BTN_BACK_ARROW_NORMAL, IMAGE_TYPE.BTN_BACK_ARROW_ACTIVE))
        {
			GameStates.SetCurrent_State_TO(GameStates.previousState);
			gui.isBackKeyPressed    =   false;
            isbackkey				=	false;
        }
	}
	#endregion HELP
	}
