/*
 * Holds per-view camera field-of-view values, each limited to 0–25 in the Inspector, and look-at
 * targets, shared through a static Instance assigned in Awake.
 */
using UnityEngine;

public class CamConfig : MonoBehaviour {

    public static CamConfig Instance;

    [Range(0, 25)]
    public float FovForPitch;
    [Range(0, 25)]
    public float FovForBowler;
    [Range(0, 25)]
    public float FovForBall;
    [Range(0, 25)]
    public float FovForTut;

    public Transform[] TargetsToLookAt;

    void Awake()
    {
        Instance = this;
    }
}
