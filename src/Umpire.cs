/*
 * Plays the umpire character's signal animations and applies the score and game-state changes that
 * each decision implies. A decision is applied at once through setUmpireDecisionTo, or after a
 * delay through setUmpireDecisionAfter, whose coroutine the stopCoroutine flag can suppress.
 * setUmpireDecisionTo updates shared state on InGamecontroller, BatsmanScript, BowlerScript and
 * BallIndicatorScript, cross-fades to the clip indexed by the decision, and usually starts a
 * 0.1-second repeating poll. When the animation stops, the poll either chains a follow-up decision
 * or advances the game state, with the show* flags carrying intent between steps. Save_UmpireRuns
 * writes run and ball counters to PlayerPrefs under a mode-dependent key prefix.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Umpire : MonoBehaviour {

    #region

    public UMPIRE_DECISION currentDecision;
	public Transform IdlePosition;
	/// <summary>
	/// Indexed by (int)currentDecision, so the clip order must match the UMPIRE_DECISION enum
	/// values, with a clip at every value that can be set.
	/// </summary>
	public AnimationClip[]	animationClip;
	
	/// <summary>
	/// Filled from this GameObject in UmpireStart if still null; every decision reads it, so
	/// UmpireStart must run before any decision is set.
	/// </summary>
	internal Animation animaton;
	/// <summary>
	/// Applied to the chosen clip just before the cross-fade. Signal decisions set it to 0.8 and
	/// IDLE sets it to idleAnimationSpeed; cases that assign nothing reuse the previous value.
	/// </summary>
	public float animationSpeed;
	public float idleAnimationSpeed;


	/// <summary>
	/// Set when a no-ball accompanies an out, a nodding or a non-shoulder no-ball; completion
	/// handlers read it to chain a FREE_HIT decision, and FREE_HIT clears it so the chain ends.
	/// </summary>
	public bool showFreeHitDecision = false;
	/// <summary>
	/// Read only by NoBallDecisionComplete to chain a boundary after the no-ball signal; cleared
	/// together with showSixDecision in SixFourDecisionComplete.
	/// </summary>
	public bool showFourDecision = false;
	public bool showSixDecision = false;
	/// <summary>
	/// When true, the NO_BALL case books the extra run itself instead of queuing a free hit, and
	/// NoBallDecisionComplete resets it on the way back to IDLE.
	/// </summary>
	public bool ShoulderNoBall = false;

	public Material umpireMaterial;
	/// <summary>
	/// Checked after the delay in DecisionDelay: setting it true before the wait ends drops the
	/// pending decision. All pending delays share this one flag.
	/// </summary>
	public bool stopCoroutine=false;

	/// <summary>
	/// Set when a free hit follows an out, so OnFreeHitDecisionComplete sends the batsman off
	/// instead of returning to IDLE.
	/// </summary>
	public bool freeHitAfterOutDecision = false;


	public delegate void CurrentState();
	/// <summary>
	/// Searches the scene on the first access and caches the result; if no Umpire exists it returns
	/// null, and the next access searches again.
	/// </summary>
	public static Umpire SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Umpire)) as Umpire;
			}
						
			return _instance;
		}
	}
	
	private static Umpire _instance = null;

    #endregion

    /// <summary>
    /// Loads the umpire material and texture from Resources, caches the Animation component, plays
    /// IDLE and drops the umpire to ground height y = 0.
    /// </summary>
    public void UmpireStart(){
		umpireMaterial = Resources.Load("Materials/Cricket_Umpire_01") as Material;
		umpireMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Cricket_Umpire_01") as Texture2D;
        if(animaton == null){
			animaton = gameObject.GetComponent<Animation>();
		}
		setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
		transform.position = new Vector3(transform.position.x,0,transform.position.z);
    }

	public void setUmpireDecisionAfter(UMPIRE_DECISION decision, float sec){
		// Non-idle decisions switch the game into the UMPIRE_DECISION state immediately, even
		// though the signal itself comes after sec seconds.
		if(InGamecontroller.SharedInstance != null && decision != UMPIRE_DECISION.IDLE){
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.UMPIRE_DECISION);
		}

		// An out is recorded on the batsman and in PlayerPrefs right away, before the delayed
		// signal plays.
		if(decision == UMPIRE_DECISION.OUT){

			BatsmanScript.SharedInstance.isBatsManOut = true;
			// The key carries the controller's DataPrefix when GroupNormal is 1, otherwise the
			// fixed "W" prefix.
			if(PlayerPrefs.GetInt("GroupNormal") == 1)
				PlayerPrefs.SetInt(InGamecontroller.SharedInstance.DataPrefix + "isBatsManOutSET",1);
			else
				PlayerPrefs.SetInt("WisBatsManOutSET",1);

        }

		// Cleared on each call, so a stop requested for an earlier decision does not cancel this
		// one.
		stopCoroutine=false;
		StartCoroutine(DecisionDelay(sec, decision));
	}

	IEnumerator DecisionDelay(float sec, UMPIRE_DECISION decision){
		yield return new WaitForSeconds(sec);
        if(!stopCoroutine)
		    setUmpireDecisionTo(decision);
	}

    public void setUmpireDecisionTo(UMPIRE_DECISION decision){
		this.currentDecision = decision;

		// Only the first non-idle decision of a sequence changes the state and the camera; chained
		// decisions such as FREE_HIT after FOUR find the state already set.
		if(decision != UMPIRE_DECISION.IDLE)
        {
            if (InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION)
            {
                InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.UMPIRE_DECISION);
                if (!GameManager.SharedInstance.isFunMode)
                {
                    CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION);
                }
            }
            
        }
        // Fielders are respawned on every decision, IDLE included, except at the end of an innings
        // or the match.
        if (InGamecontroller.SharedInstance.currentState != INGAME_STATES.INNING_END && InGamecontroller.SharedInstance.currentState != INGAME_STATES.MATCH_END){
			InGamecontroller.SharedInstance.spawnFielders();
		}

		switch(currentDecision){
			
		case UMPIRE_DECISION.IDLE:
			animationSpeed = idleAnimationSpeed;
			// The idle poll runs only when returning from a decision sequence, so the IDLE set by
			// UmpireStart does not trigger BOWLER_RETURN_BACK.
			if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.UMPIRE_DECISION){
				InvokeRepeating("OnIdleDecisionComplete",0.1f,0.1f);
			}
			// Checks for a win after more than one ball, e.g. target 150 with 152 runs after the
			// third ball calls CheckGameStatus.
			if(InGamecontroller.SharedInstance.NoOfBallsThrown >1 && InGamecontroller.SharedInstance.CurrentMatchRuns >= InGamecontroller.SharedInstance.TargetRuns && InGamecontroller.SharedInstance.currentState != INGAME_STATES.INNING_END && InGamecontroller.SharedInstance.currentState != INGAME_STATES.MATCH_END)
			{
				InGamecontroller.SharedInstance.CheckGameStatus();
			}
			break;
			
		case UMPIRE_DECISION.OUT:
			animationSpeed = 0.8f;
            if (BallScript.SharedInstance.ishitToStump) {
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_OUT);
                BallScript.SharedInstance.setBallVelocitToZero();
            }
            if(GameManager.SharedInstance.isFunMode){
				InGamecontroller.SharedInstance.stopCoroutine = true;
				InGamecontroller.SharedInstance.StopAllCoroutines();
			}
		 	InGamecontroller.SharedInstance.AIRunDecision = false;
			InGamecontroller.SharedInstance.takeRunDecision = false;
            if (!GameManager.SharedInstance.isFunMode)
            {
                CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION);
			}

			// An out on a no-ball queues a free hit unless it was a shoulder no-ball, and clears
			// isNoBall so later cases do not count it again.
			if(BallIndicatorScript.SharedInstance.isNoBall){

				if(!ShoulderNoBall)
					showFreeHitDecision = true;
				BallIndicatorScript.SharedInstance.isNoBall = false;
                Save_UmpireRuns();
			}
			InvokeRepeating("OutDecisionComplete",0.1f,0.1f);
			InGamecontroller.SharedInstance.SaveIngameMatchPrefs();

			break;

		case UMPIRE_DECISION.NO_BALL:
			animationSpeed = 0.8f;
            if (!GameManager.SharedInstance.isFunMode)
            {
                CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION);
			}
			if(BallScript.SharedInstance.ishitToStump){
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
			}
			// A normal no-ball queues a free hit. A shoulder no-ball instead marks the current
			// ball in BallsTypeList, which needs NoOfBallsThrown of at least 1, and adds one extra
			// and one run.
			if(!ShoulderNoBall){
				showFreeHitDecision = true;
			}
			else{
				
				InGamecontroller.SharedInstance.BallsTypeList[InGamecontroller.SharedInstance.NoOfBallsThrown-1] = BALL_TYPE.NO_BALL;
				BowlerScript.SharedInstance.BowlerObject.BowlerExtras++;
				InGamecontroller.SharedInstance.TotalGameExtras++;
				InGamecontroller.SharedInstance.CurrentMatchRuns += 1; 
			}
			
			// A no-ball is not counted as a ball faced; BallsPlayed is lowered but never below
			// zero.
			BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Not out";
			if(BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed >= 1)
			{
				BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed -= 1;
			}
			Save_UmpireRuns();
			InvokeRepeating("NoBallDecisionComplete",0.1f,0.1f);
			break;
			
		case UMPIRE_DECISION.WIDE:
			animationSpeed = 0.8f;
			Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_WIDE);
			
			InGamecontroller.SharedInstance.BallsTypeList[InGamecontroller.SharedInstance.NoOfBallsThrown-1] = BALL_TYPE.WIDE_BALL;
			if (BowlerScript.SharedInstance != null
			    && BowlerScript.SharedInstance.BowlerObject != null){
				BowlerScript.SharedInstance.BowlerObject.BowlerExtras++;
			}
			
			InGamecontroller.SharedInstance.TotalGameExtras++;
			InGamecontroller.SharedInstance.CurrentMatchRuns++;
			// A wide also flagged as a no-ball adds a second run, e.g. 40 runs become 42.
			if(BallIndicatorScript.SharedInstance.isNoBall){
				BallIndicatorScript.SharedInstance.isNoBall = false;
				InGamecontroller.SharedInstance.CurrentMatchRuns += 1; 
			}
			BallScript.SharedInstance.isWideBall = true;
			if(BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed >= 1)
			{
				BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed -= 1;
			}
			Save_UmpireRuns();
			InvokeRepeating("WideBallDecisionComplete",0.1f,0.1f);
			
			break;
			
		case UMPIRE_DECISION.BYE:
			break;
		case UMPIRE_DECISION.FOUR:
			animationSpeed = 0.8f;

			// Runs already run are removed before the boundary is added. If 2 were run with the
			// total at 50, it goes 50 to 48 to 52, so the boundary counts 4 and not 6. The same is
			// done for the partnership and the batsman's runs.
			InGamecontroller.SharedInstance.CurrentMatchRuns -= BatsmanScript.SharedInstance.RunningRuns;
			InGamecontroller.SharedInstance.MatchPartnerShip -= BatsmanScript.SharedInstance.RunningRuns;
			BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns -= BatsmanScript.SharedInstance.RunningRuns;
			BatsmanScript.SharedInstance.RunningRuns = 0;
			InGamecontroller.SharedInstance.CurrentMatchRuns += 4;
			InGamecontroller.SharedInstance.MatchPartnerShip += 4;
			Save_UmpireRuns();
			BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns += 4;
			BatsmanScript.SharedInstance.BatsmanObject.Fours++;
			BatsmanScript.SharedInstance.isStrikeChanged = false;

			InGamecontroller.SharedInstance.fourHitCount_serialHitter ++;
			InGamecontroller.SharedInstance.fourHitCount_BoundaryBlaster ++;
			if(GameManager.SharedInstance.isPlayingQuickChallenges){
				InGamecontroller.SharedInstance.fourHitCount_SC_FIRST ++;
			}

			// Marks the latest entry of FourSequenceList, which must not be empty, before the
			// hat-trick check reads it.
			InGamecontroller.SharedInstance.FourSequenceList[InGamecontroller.SharedInstance.FourSequenceList.Count-1]=1;
			InGamecontroller.SharedInstance.checkForFoursHatrick();

			InvokeRepeating("SixFourDecisionComplete",0.1f,0.1f);
			break;
			
		case UMPIRE_DECISION.SIX:
			animationSpeed = 0.8f;

			// Same replacement of run runs as for FOUR, e.g. 3 run on a total of 60 gives 57 and
			// then 63.
			InGamecontroller.SharedInstance.CurrentMatchRuns -= BatsmanScript.SharedInstance.RunningRuns;
			InGamecontroller.SharedInstance.MatchPartnerShip -= BatsmanScript.SharedInstance.RunningRuns;
			BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns -= BatsmanScript.SharedInstance.RunningRuns;
			BatsmanScript.SharedInstance.RunningRuns = 0;
			InGamecontroller.SharedInstance.CurrentMatchRuns += 6;
			InGamecontroller.SharedInstance.MatchPartnerShip += 6;
			Save_UmpireRuns();
			BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns += 6;
			BatsmanScript.SharedInstance.BatsmanObject.Sixes++;

			InGamecontroller.SharedInstance.sixHitCount_POWER_HITTER ++;
			InGamecontroller.SharedInstance.sixHitCount_ThunderBlade ++;
			BatsmanScript.SharedInstance.isStrikeChanged = false;

			if(GameManager.SharedInstance.isPlayingQuickChallenges){
				InGamecontroller.SharedInstance.sixHitCount_SC_FIRST ++;
			}


			// Marks the latest entry of SixSequenceList, which must not be empty, before the
			// hat-trick check reads it.
			InGamecontroller.SharedInstance.SixSequenceList[InGamecontroller.SharedInstance.SixSequenceList.Count-1]=1;
			InGamecontroller.SharedInstance.checkForSixHatrick();

			InvokeRepeating("SixFourDecisionComplete",0.1f,0.1f);
			break;
			
		// Not-out signal: the batsman's stumps clone is destroyed and a fresh stumps object is
		// instantiated from the controller's prefab.
		case UMPIRE_DECISION.NODDING:
            if (!GameManager.SharedInstance.isFunMode)
            {
                CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION);
			}
			if(BallIndicatorScript.SharedInstance.isNoBall){
				showFreeHitDecision = true;
				BallIndicatorScript.SharedInstance.isNoBall = false;
				Save_UmpireRuns();
			}
			InvokeRepeating("onNoddingDecisionComplete",0.1f,0.1f);
			BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Not out";
			DestroyImmediate(GameObject.Find("Stumps_Batsman(Clone)"));
			Instantiate(InGamecontroller.SharedInstance.stumps);
			break;
			
		case UMPIRE_DECISION.LEG_BYE:
			break;
			
		// No poll is started here; the controller moves to THIRD_UMPIRE_DECISION after 0.5
		// seconds.
		case UMPIRE_DECISION.THIRD_UMPIRE:
			InGamecontroller.SharedInstance.setCurrentInGameStateAfter(INGAME_STATES.THIRD_UMPIRE_DECISION,0.5f);
			break;
			
		case UMPIRE_DECISION.POWER_PLAY:
			Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_POWER_PLAY);
			break;
		// Clears showFreeHitDecision so the completion handlers do not queue FREE_HIT again, and
		// tells the controller that the next ball is a free hit.
		case UMPIRE_DECISION.FREE_HIT:
			animationSpeed = 0.8f;
			showFreeHitDecision = false;
			InGamecontroller.SharedInstance.isFreeHit = true;
			 InGamecontroller.SharedInstance.isResetFreeHitFlag=false;
			InvokeRepeating("OnFreeHitDecisionComplete",0.1f,0.1f);
			break;
			
		default:
			break;
		}
        // The speed is set before CrossFade so the new clip plays at that speed. The clip name
        // comes from the enum's integer value.
        animaton[animationClip[(int)currentDecision].name].speed = animationSpeed;
        animaton.CrossFade (animationClip[(int)currentDecision].name);
		// The HUD is hidden during any non-idle signal outside fun mode.
		if(currentDecision != UMPIRE_DECISION.IDLE)
        {
            if (!GameManager.SharedInstance.isFunMode)
            {
                InGamecontroller.SharedInstance.isDisplayHud = false;
            }          
		}
    }
    
    /// <summary>
    /// Each *Complete method runs every 0.1 seconds until the clip stops playing, then acts once
    /// and cancels its own repetition.
    /// </summary>
    private void OnIdleDecisionComplete(){
		if(!animaton.isPlaying){
			CancelInvoke("OnIdleDecisionComplete");
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
		}
	}

	/// <summary>
	/// After a boundary signal, a queued free hit is shown next; otherwise the umpire returns to
	/// IDLE.
	/// </summary>
	private void SixFourDecisionComplete(){
		if(!animaton.isPlaying){

				if(showFreeHitDecision){
					Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
					setUmpireDecisionTo(UMPIRE_DECISION.FREE_HIT);
				}else{
					setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
				}

				showFourDecision = false;
				showSixDecision = false;
				CancelInvoke("SixFourDecisionComplete");
			}
	}

	private void WideBallDecisionComplete(){

		if(!animaton.isPlaying){

				setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
				CancelInvoke("WideBallDecisionComplete");
			}
	}
	
	/// <summary>
	/// Follow-ups are checked in the order four, six, free hit, shoulder no-ball. If none of them
	/// is set, nothing is chained, but isNoBall is still cleared.
	/// </summary>
	private void NoBallDecisionComplete(){
		if(!animaton.isPlaying){
				if(showFourDecision){
					setUmpireDecisionTo(UMPIRE_DECISION.FOUR);
				}else if(showSixDecision){
					setUmpireDecisionTo(UMPIRE_DECISION.SIX);
				}
				else if(showFreeHitDecision){
					setUmpireDecisionTo(UMPIRE_DECISION.FREE_HIT);
				}else if(ShoulderNoBall){
					ShoulderNoBall =false;
					setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
				}

			
			BallIndicatorScript.SharedInstance.isNoBall = false;
			CancelInvoke("NoBallDecisionComplete");
        }
        
	}

	private void OutDecisionComplete() {
        if (!animaton.isPlaying)
        {
            // With a free hit queued, the delivery is removed from the batsman's balls faced, and
            // the free hit is signalled before the batsman leaves.
            if (showFreeHitDecision)
            {
                freeHitAfterOutDecision = true;
                if (BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed >= 1)
                {
                    BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed--;
                }
                setUmpireDecisionTo(UMPIRE_DECISION.FREE_HIT);
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
            }
            else
            {
                // Without a free hit, CheckGameStatus runs first, and the next state is set only
                // if the match has not ended.
                InGamecontroller.SharedInstance.CheckGameStatus();
                if (!InGamecontroller.SharedInstance.MatchEnd)
                {
                    InGamecontroller.SharedInstance.setCurrentInGameStateTo(GameManager.SharedInstance.isFunMode
                      ? INGAME_STATES.BOWLER_RETURN_BACK : INGAME_STATES.BALL_MISSED);
                }
            }
            CancelInvoke("OutDecisionComplete");
        }
    }

    private void onNoddingDecisionComplete(){
		if(!animaton.isPlaying){
				// The free hit is chained if queued, but BOWLER_RETURN_BACK is set right after in
				// either case, and any idle poll is cancelled.
				if(showFreeHitDecision){
					if(BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed >= 1)
					{
						BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed -= 1;
					}
					setUmpireDecisionTo(UMPIRE_DECISION.FREE_HIT);
					Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
				}
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
				CancelInvoke("OnIdleDecisionComplete");
				CancelInvoke("onNoddingDecisionComplete");
			}
	}

	private void OnFreeHitDecisionComplete(){
		if(!animaton.isPlaying){
			// A free hit that followed an out moves straight on to BATSMAN_EXIT_GROUND; otherwise
			// the umpire returns to IDLE.
			if (freeHitAfterOutDecision) {
				freeHitAfterOutDecision = false;
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
			}else{
					setUmpireDecisionTo(UMPIRE_DECISION.IDLE);                    
			}
			CancelInvoke("OnFreeHitDecisionComplete");
        }
	}

	private void Save_UmpireRuns(){
			string dataPrefix ;
			// The prefix is "W" when the weekly tournament flag is 1 and GroupNormal is 0;
			// otherwise it is the stored DataPrefix string.
			if ( PlayerPrefs.GetInt("WisPlayingWeekly_TournamentSET")==1 && PlayerPrefs.GetInt("GroupNormal")==0){
				dataPrefix = "W";
			}else{
				dataPrefix = PlayerPrefs.GetString("DataPrefix");
			}

            PlayerPrefs.SetInt(dataPrefix + "CurrentMatchRunsSET", InGamecontroller.SharedInstance.CurrentMatchRuns);
			PlayerPrefs.SetInt(dataPrefix + "NoOfOversDone", InGamecontroller.SharedInstance.NoOfOversDone);
			PlayerPrefs.SetInt(dataPrefix + "goodBallCnt", InGamecontroller.SharedInstance.goodBallCnt);
			PlayerPrefs.SetInt(dataPrefix + "NoOfBallsThrown", InGamecontroller.SharedInstance.NoOfBallsThrown);

			// The three *SET keys are copied by reading back the values just written, so each pair
			// holds the same number.
			PlayerPrefs.SetInt(dataPrefix + "NoOfOversDoneSET", PlayerPrefs.GetInt(dataPrefix + "NoOfOversDone"));
			PlayerPrefs.SetInt(dataPrefix + "goodBallCntSET", PlayerPrefs.GetInt(dataPrefix + "goodBallCnt"));
			PlayerPrefs.SetInt(dataPrefix + "NoOfBallsThrownSET", PlayerPrefs.GetInt(dataPrefix + "NoOfBallsThrown"));
	
	}
}
