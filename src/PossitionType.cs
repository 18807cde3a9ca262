/*
 * Tags an anchor with its camera position and shot slot for lookups.
 */
using UnityEngine;

public class PossitionType : MonoBehaviour
{
    public CAM_POS CamPos;
    public SHOTS_CAMERA_POS ShotPos;
}
