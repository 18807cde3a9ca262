/*
 * Holds inspector-editable camera settings and picks a camera at random once the ball has
 * travelled far enough from the pitch. CameraConfig groups settings for fast and slow bowlers and
 * a list of per-shot CamShotsData. CamConfiguration pairs one of eight numbered cameras with a
 * height, FOV and effect. CameraPlacementController registers itself as the static Instance in
 * Awake. Its ActivateCamera checks CamManager's ball-to-pitch distance against the DataFile
 * threshold and latches ActivateNewCamSystem, so a camera is chosen only once until that flag is
 * cleared.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CameraConfig
{
    public CAM_POS CameraPos;

    public float FovToStart;

    public CAM_TARGET TargetForCam;

    public Vector3 OffsetForCamPos;

    public TYPE_OF_BOWLER type;

    public SHOTS_CAMERA_POS ShotsCam;

    /// <summary>
    /// Per-shot camera entries. Each sets a position offset, FOV, effect and the ball distances at
    /// which it turns on and off.
    /// </summary>
    public List<CamShotsData> ShotsCamData = new List<CamShotsData>();

    //Varibles for Fast Bowler
    public CAM_POS FastBowlerCam;

    public float Start_FOV_Fast;

    public float End_FOV_Fast;

    public Vector3 OffsetForCamPosFast;

    public float StopCameraFollowingDistFast;

    public float DistOfZoomFast;

    public float RateAtWhichFOVMoveFast;

    //Variables for Slow Bowler
    public CAM_POS SlowBowlerCam;

    public float Start_FOV_Slow;

    public float End_FOV_Slow;

    public Vector3 OffsetForCamPosSlow;

    public float StopCameraFollowingDistSlow;

    public float DistOfZoomSlow;

    public float normalZoomSpeed;

    public float RateAtWhichFOVMoveSlow;
}

[Serializable]
public class CamShotsData
{
    public SHOTS_CAMERA_POS CamPos;

    public Vector3 OffsetForCamPos;

    public CAM_TARGET TargetForCam;

    public float FOV;

    public CAM_EFFECTS camEffects;

    public float DistToActivate;

    /// <summary>
    /// Distance at which this shot camera turns off, paired with DistToActivate above.
    /// </summary>
    public float DistToDeactivate;

    public float SlowMoSpeed;
}

[Serializable]
public class CamConfiguration
{
    public enum CamSelected
    {
        CAM_1,
        CAM_2,
        CAM_3,
        CAM_4,
        CAM_5,
        CAM_6,
        CAM_7,
        CAM_8,
    }

    public enum CameraEffects
    {
        SLOW_MOTION,
    }

    public CamSelected CameraNo;

    public float CamHeight;

    public float FOVOfCamera;

    public CameraEffects CamEffects;
}

public class CameraPlacementController : MonoBehaviour
{
    #region------------VARIBLES------------
    /// <summary>
    /// Overwritten by every Awake, so with several controllers in the scene the last one to wake is
    /// used.
    /// </summary>
    public static CameraPlacementController Instance;

    public CamSo DataFile;

    public bool ActivateNewCamSystem;

    public Transform IdlePos;

    /// <summary>
    /// Three candidate camera indices. ActivateCamera picks one at random.
    /// </summary>
    int[] camToChooseFrom = new int[3];

    public int CamToChoose;

    public List<CamHandler> Pos = new List<CamHandler>();

    public bool ThrownByBowler = false;
    #endregion-----------------------------

    #region-------------UNITY FUNCTIONS------------

    private void Awake()
    {
        Instance = this;
    }

    private void FixedUpdate()
    {
        
    }
    #endregion-------------------------------------

    #region------------CAMERA FUNCTIONS------------

    void ActivateCamera()
    {
        if (CamManager.Instance.DistOfBallAndPitch > DataFile.DistAtWhichCameraToSwitchToMe && !ActivateNewCamSystem)
        {
            // The integer overload of Random.Range excludes its upper bound, so the slot is 0, 1
            // or 2.
            CamToChoose = camToChooseFrom[UnityEngine.Random.Range(0, camToChooseFrom.Length)];
            ActivateNewCamSystem = true;
        }
    }
    #endregion
}
