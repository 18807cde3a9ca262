/*
 * Sets the controller's run-decision flag when a collider tagged Ball enters this trigger.
 */
using UnityEngine;

public class byRun : MonoBehaviour
{

    private void OnTriggerEnter(Collider Col)
    {
        if (Col.transform.tag == "Ball")
        {
            InGamecontroller.SharedInstance.takeRunDecision = true;
        }
    }
}
