/*
 * Asset created from the Camera/Controller menu that holds camera configuration lists, a current
 * camera index, an angle, and slow-motion distances and speed. It has no behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "CamController", menuName = "Camera/Controller", order = 1)]
[System.Serializable]
public class CamSo : ScriptableObject
{
    public bool ForTesting;
    public float DistAtWhichCameraToSwitchToMe;
    public int CurrentCam;
    public List<CameraConfig> CamData = new List<CameraConfig>();
    public List<CamConfiguration> Config = new List<CamConfiguration>();
    public float Angle;
    public float DistAtWhichslowMoStart, DistAtWhichslowMoEnd, SlowMoSpeed;
}
