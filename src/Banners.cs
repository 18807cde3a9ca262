/*
 * Shows a timed score plate that slides up from the bottom of the screen, drawn with the project's
 * gui helper. A caller picks a banner with DisplayBanner, which stores a draw routine in a
 * delegate and chooses a layout. BannersGUI must then be called on every GUI pass, since it both
 * draws the plate and steps its slide. Each step moves the plate 5 units up to a peak, holds it
 * for a set time, moves it back down and finally calls DisplayBanner(NONE) to hide it. One
 * instance is found in the scene on first use and shared.
 */
using UnityEngine;

public class Banners : MonoBehaviour {

    private static Banners _instance = null;
    //Static Accessible Variables to check the banner screen status in other cs files.
    CurrentState _currentBanner;
	public BANNERS currentBanner;
	public bool showBanner = false;

    public int Xpos;
    public int Ypos;
    public int Zpos;
    public int Apos;

    /// <summary>
    /// Set by DisplayBanner: true picks the lower plate with an extra bottom strip and the 120-unit
    /// rise limit, false the single-strip plate with the 85-unit limit.
    /// </summary>
    bool upsideflag;


	/// <summary>
	/// How far the plate has risen above its resting y of 640; each group is drawn at 640 minus
	/// this.
	/// </summary>
	float playerPlateOffset = 0f;
	/// <summary>
	/// Rise limit for the plain plate: stepping continues while the offset is at most 85, so it
	/// peaks at 90 after 18 steps.
	/// </summary>
	float PlateMovement = 85f;
	/// <summary>
	/// Rise limit for the strip plate and the balance popup, giving a peak of 125.
	/// </summary>
	float PlateMovement1 = 120f;
	/// <summary>
	/// Time.time when the plate reached its peak; the hold before sliding down is measured from
	/// here.
	/// </summary>
	public float  StartTime =0;
	/// <summary>
	/// False while rising; true from the peak on, through the hold and the descent. DisplayBanner
	/// resets it.
	/// </summary>
	public bool reverse =false;

    public static Banners SharedInstance
    {
        get
        {
            // If _instance hasn't been set yet, we grab it from the scene!
            // This will only happen the first time this reference is used.
            if (_instance == null)
			{
                _instance = GameObject.FindObjectOfType(typeof(Banners)) as Banners;
			}
                return _instance;
        }
    }
		
    /**
	 * banners GUI rendering
	 **/
	public void BannersGUI ()
	{
		//player plate
		if (_currentBanner != null && currentBanner != BANNERS.NONE && !upsideflag && !GameManager.SharedInstance.isInsufficientBal) {
			
			// The group starts at y 640 and moves up as playerPlateOffset grows; at the 90 peak it
			// sits at y 550.
			gui.BeginGroup ((156f), (640f - playerPlateOffset), 665f, 95f);
			gui.DrawTexture ((0f), (0f), 665f, 95f, IMAGE_TYPE.TEX_INGAME_PLAYER_DETAILS_STRIP);
			// Flag images are read from consecutive IMAGE_TYPE values from NEW_FLAG_INDIA_163x162,
			// indexed by the batting team.
			gui.DrawTexture ((30f), (0f), 59f, 78f, IMAGE_TYPE.NEW_FLAG_INDIA_163x162 + (InGamecontroller.SharedInstance.isPlayerBatting ? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex));			
			// The delegate draws its labels in coordinates relative to the group just begun.
			_currentBanner ();
			gui.EndGroup ();
			// Stepped once per call, so the slide speed depends on how often BannersGUI runs.
			updateBanner ();


		}
	


		//opponent plate
		if (_currentBanner != null && currentBanner != BANNERS.NONE && upsideflag && !GameManager.SharedInstance.isInsufficientBal) {

			// Drawn 30 units lower than the plain plate; with the 125 peak it tops out at y 545.
			gui.BeginGroup ((156f), (30f+(640f - playerPlateOffset)), 665f, 95f);
			gui.DrawTexture ((0f), (0f), 665f, 95f, IMAGE_TYPE.TEX_INGAME_PLAYER_DETAILS_STRIP);
			gui.DrawTexture ((0f), (73f), 651f, 21f, IMAGE_TYPE.TEX_INGAME_PLAYER_DETAILS_STRIP_1);
				gui.DrawTexture ((30f), (0f), 59f, 78f, IMAGE_TYPE.NEW_FLAG_INDIA_163x162 + (InGamecontroller.SharedInstance.isPlayerBatting ? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex));
			_currentBanner ();
			gui.EndGroup ();
			updateBanner2 ();
		}
		// While the balance flag is set this popup is drawn and animated instead of either plate.
		if(_currentBanner != null && currentBanner != BANNERS.NONE && GameManager.SharedInstance.isInsufficientBal){
			
			// The popup rests at y 640 and, with the 125 peak of updateBanner3, rises to y 515.
			gui.BeginGroup ((210f), 640f - playerPlateOffset, 530f, 124f);
			gui.DrawTexture ((0f), (0f), 530f, 124f, IMAGE_TYPE.TEX_QUICKMATCH_POPUP);
		
			_currentBanner ();
			gui.EndGroup ();
			updateBanner3 ();
		}

	
	}

    /// <summary>
    /// Signature for the banner draw routines: no arguments, drawing into the current gui group.
    /// </summary>
    private delegate void CurrentState();

	//function to be called from external script 
	public void DisplayBanner (BANNERS banner)
	{
		
		// Offset and reverse are reset on every call, so picking a new banner mid-slide restarts
		// the animation from the bottom.
		currentBanner = banner;
		showBanner =true;
		playerPlateOffset = 0f;
	
		switch (currentBanner) {
		// NONE hides the banner but leaves _currentBanner set; BannersGUI checks currentBanner to
		// skip drawing.
		case BANNERS.NONE:
			showBanner = false;
			upsideflag = false;
			playerPlateOffset = 0f;
			break;

		case BANNERS.BANNER_OPENING_BATSMEN:
			upsideflag = false;
			_currentBanner = new CurrentState (openingBatsmendetails);
			break;

		case BANNERS.BANNER_BATSMAN_DETAILS:
			upsideflag = true;//here it should use upside mode;
			_currentBanner = new CurrentState (batsmandetails);
			break;

		case BANNERS.BANNER_BOWLER_TO_BATSMAN_DETAILS:
			upsideflag = true;//here it should use upside mode;
			_currentBanner = new CurrentState (bowlerToBatsmanDetails);
			break;

		case BANNERS.BANNER_BOWLER_DETAILS:
			upsideflag = true;//here it should use upside mode;
			_currentBanner = new CurrentState (bowlerDetails);
			break;

		// The umpire and quick match cases leave upsideflag as it was, so their plate layout
		// follows the banner shown before them.
		case BANNERS.BANNER_UMPIRE_DETAILS:
			_currentBanner = new CurrentState (umpireDetails);
			break;
		case BANNERS.BANNER_QUICKMATCH:
			_currentBanner = new CurrentState (quickmatchDetails);
			break;
		default:
			break;
		}
		if (currentBanner != BANNERS.NONE) {
			showBanner = true;
			playerPlateOffset = 0f;
		}
		reverse= false;


	}

	/// <summary>
	/// Rises 5 units per call while the offset is at most 85, then records the peak time once.
	/// After a hold of 3 s for the opening batsmen banner or 1.4 s otherwise it falls 5 units per
	/// call; since the fall is allowed at 0, the offset reaches -5 and the next call hides the
	/// banner. Example: 0, 5 … 90, hold, 85 … 0, -5, then NONE.
	/// </summary>
	void updateBanner(){
		if (playerPlateOffset <= PlateMovement && reverse == false) {
			playerPlateOffset += 5f;
		} else if (reverse == false) {
				reverse = true;

				StartTime = Time.time;
		}

	

		if (reverse == true && playerPlateOffset >=0 && Time.time - StartTime >= ((currentBanner == BANNERS.BANNER_OPENING_BATSMEN) ? 3.0f : 1.4f )) {
				playerPlateOffset -= 5f;
	
			} else if(reverse == true && playerPlateOffset <=0) {
			DisplayBanner (BANNERS.NONE);
			}

	}
	/// <summary>
	/// Same rise, hold and fall as updateBanner but to a peak of 125; it only runs with upsideflag
	/// true, which the opening batsmen case never sets, so in practice the hold here is 1.4 s.
	/// </summary>
	public void updateBanner2(){
		if (playerPlateOffset <= PlateMovement1 && reverse == false) {
			playerPlateOffset += 5f;
		} else if (reverse == false) {
			reverse = true;
			
			StartTime = Time.time;
		}
		
		
		
		if (reverse == true && playerPlateOffset >=0 && Time.time - StartTime >= ((currentBanner == BANNERS.BANNER_OPENING_BATSMEN) ? 3.0f : 1.4f )) {
				playerPlateOffset -= 5f;
			
		} else if(reverse == true && playerPlateOffset <=0) {
			DisplayBanner (BANNERS.NONE);
		}
		
	}
	/// <summary>
	/// Drives the balance popup with the 125 peak; it holds 3 s when the quick match banner is
	/// showing and 1.4 s for any other.
	/// </summary>
	public void updateBanner3(){
		if (playerPlateOffset <= PlateMovement1 && reverse == false) {
			playerPlateOffset += 5f;
		} else if (reverse == false) {
			reverse = true;
			
			StartTime = Time.time;
		}
		
		
		
		if (reverse == true && playerPlateOffset >=0 && Time.time - StartTime >= ((currentBanner == BANNERS.BANNER_QUICKMATCH) ? 3.0f : 1.4f )) {
				playerPlateOffset -= 5f;
			
		} else if(reverse == true && playerPlateOffset <=0) {
			DisplayBanner (BANNERS.NONE);
		}
		
	}



    //CurrentState Functio
    void openingBatsmendetails()
	{
		// The striker's name gets an asterisk and the player font colour; the non-striker is on
		// the line below in white.
		gui.Label (115f, 20f, 500f, 45f, (BatsmanScript.SharedInstance.BatsmanObject.Name) + "*", 20, GameManager.SharedInstance.newPlayerFontColor);
        gui.Label(115f, 42f, 500f, 50f, (BatsmanScript.SharedInstance.RunnerObject.Name) + "", 20, Color.white);

    }

    void batsmandetails()
	{

        // Striker line with balls faced; the runs sit at the right of the plate at x 620.
        gui.Label(115f, 20f, 500f, 45f, (BatsmanScript.SharedInstance.BatsmanObject.Name) + "  BALLS:" + BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed, 20, Color.white);
        gui.Label(620f, 20f, 500f, 45f, "" + BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns + "", 20, Color.white);
        gui.Label(115f, 45f, 695f, 104f, "4's : " + BatsmanScript.SharedInstance.BatsmanObject.Fours + "                 " + "6's : " + BatsmanScript.SharedInstance.BatsmanObject.Sixes, 18, Color.white);

        // The team name is looked up by the batting side's team index and followed by the score as
        // runs-wickets, e.g. "<team> 120-3".
        gui.Label(20,70f, 500f, 65f, InGamecontroller.CountryNamesNEW1[(InGamecontroller.SharedInstance.isPlayerBatting) ? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex] + " "   + InGamecontroller.SharedInstance.CurrentMatchRuns + "-" + InGamecontroller.SharedInstance.WicketCount, 20, Color.white);
        // The dismissal text appears only while the batsman is leaving the ground.
        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_EXIT_GROUND)
        {
            gui.Label(232f, 35f, 500f, 40f, BatsmanScript.SharedInstance.BatsmanObject.outStatus + " by " + BowlerScript.SharedInstance.BowlerObject.Name , 20, Color.white, TextAnchor.MiddleCenter);
        }


    }
    void bowlerToBatsmanDetails()
	{

        gui.Label(115f, 20f, 500f, 45f, (BowlerScript.SharedInstance.BowlerObject.Name) + " To " + (BatsmanScript.SharedInstance.BatsmanObject.Name), 20, Color.white);
        // Overs show completed overs plus good balls as tenths: 3 overs and 4 balls shows as 3.4.
        gui.Label(115f, 45f, 500f, 50f, "Overs : " + (BowlerScript.SharedInstance.BowlerObject.OverCount + BowlerScript.SharedInstance.BowlerObject.goodBallsThrown * 0.1f) + "       Runs: " + BowlerScript.SharedInstance.BowlerObject.BowlerRuns + "       Wicket : " + (BowlerScript.SharedInstance.BowlerObject.Wickets) + "       Extras : " + BowlerScript.SharedInstance.BowlerObject.BowlerExtras, 18, Color.white);

        gui.Label(20f, 70f, 500f, 65f, InGamecontroller.CountryNamesNEW1[(InGamecontroller.SharedInstance.isPlayerBatting) ? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex] + " " + InGamecontroller.SharedInstance.CurrentMatchRuns + "-" + InGamecontroller.SharedInstance.WicketCount, 20, Color.white);



    }
    void bowlerDetails()
	{

        gui.Label(115f, 20f, 500f, 45f, (BowlerScript.SharedInstance.BowlerObject.Name), 20, GameManager.SharedInstance.newPlayerFontColor);
        gui.Label(115f, 45f, 695f, 104f, "Overs : " + (BowlerScript.SharedInstance.BowlerObject.OverCount + BowlerScript.SharedInstance.BowlerObject.goodBallsThrown * 0.1f) + " \t\t Runs: " + BowlerScript.SharedInstance.BowlerObject.BowlerRuns + " \t\t Wicket : " + (BowlerScript.SharedInstance.BowlerObject.Wickets) + " \t\t\tExtras : " + BowlerScript.SharedInstance.BowlerObject.BowlerExtras, 18, Color.white);
        gui.Label(20f, 70f, 500f, 65f, InGamecontroller.CountryNamesNEW1[(InGamecontroller.SharedInstance.isPlayerBatting) ? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex] + " " + InGamecontroller.SharedInstance.CurrentMatchRuns + "-" + InGamecontroller.SharedInstance.WicketCount, 20, Color.white);

    }

    void umpireDetails()
	{
        // Fixed caption and name; nothing here depends on match state.
        gui.Label(18, 10f, 500f, 45f, "UMPIRE", 16, Color.white);
        gui.Label(18f, 40f + 15, 500f, 55f, "Simoon Taaufal", 16, Color.white);
    }
	
	void quickmatchDetails()
	{
		gui.Label (75f, 90f, 695f, 104f, "Quick Match summ", 16, Color.white);
	
	}
}
