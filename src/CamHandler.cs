/*
 * Inspector data holder for camera selection, field of view and slow-motion timing.
 */
using UnityEngine;

public class CamHandler : MonoBehaviour
{
    public CamConfiguration.CamSelected CamType;
    public float FovForCam;
    public float SlowMoSpeed;
    public float WhenToActivateSlowMo;
    public float WhenToDeActivateSlowMo;
}
