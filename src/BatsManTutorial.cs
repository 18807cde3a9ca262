/*
 * When the bowler enters this trigger during the player's tutorial balls, marks
 * BatsManHandTutorial ready for its per-ball stage, 0.375 s later if controlCount is 1 and at once
 * otherwise; otherwise it clears ReadyToball.
 */
using UnityEngine;

public class BatsManTutorial : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if (col.transform.tag == "Bowler") {
			Debug.LogError("Here");
						if (InGamecontroller.SharedInstance.isPlayerBatting && BatsManHandTutorial.Instance.NoOfTimeToShow < BatsManHandTutorial.Instance.MaxTimeToShowTut) {
				if(GameManager.SharedInstance.controlCount == 1)
				{
					
					Invoke("DelayCall",0.375f);
				}else{
					BatsManHandTutorial.Instance.ReadyToball = true;
				}
								
						} else {
								BatsManHandTutorial.Instance.ReadyToball = false;
						}
				}
	}

	void DelayCall()
	{
		BatsManHandTutorial.Instance.ReadyToball = true;
	}
}
