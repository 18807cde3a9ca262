/*
 * Gives the entire-ground view a slow orbit. While the game is in SHOW_ENTIRE_GROUND_VIEW, this
 * object turns about y at SpeedOfRot degrees per second. CamMov moves forward at SpeedOfMov and
 * keeps facing Target. Fifteen seconds after the view first appears, a coroutine sets
 * StopRotation. From then on, SpeedOfRot falls by 1 per second, and both speeds are set to zero
 * once it drops below 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StadiumCam : MonoBehaviour
{
    public float SpeedOfRot;
    public float SpeedOfMov;
    public Transform Target;
    public Transform CamMov;
    public bool once;
    public bool StopRotation;
    // Start is called before the first frame update
    void Start()
    {
    }
    private void Update()
    {
        if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW)
        {
            // once is set only here, so the 15-second timer starts on the first ground view seen
            // by this component.
            if (!once)
            {
                StartCoroutine(StopMov());
                once = true;
            }
            if (StopRotation)
            {
                // Example: SpeedOfRot of 10 reaches zero 10 seconds after StopRotation is set,
                // about 25 seconds into the view. Until then, SpeedOfMov keeps its full value.
                SpeedOfRot -= Time.deltaTime;
                if (SpeedOfRot < 0f)
                {
                    SpeedOfRot = 0;
                    SpeedOfMov = 0;
                }
            }
            transform.Rotate(new Vector3(0, 1 * SpeedOfRot * Time.deltaTime, 0));
            CamMov.position += CamMov.forward * SpeedOfMov * Time.deltaTime;
            CamMov.LookAt(Target.position);
        }
        
       
    }
    IEnumerator StopMov()
    {
      
        yield return new WaitForSeconds(15);
        StopRotation = true;   
    }
    
}
