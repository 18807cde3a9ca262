/*
 * Tags a transform with the camera target kind used by lookups.
 */
using UnityEngine;

public class TargetType : MonoBehaviour
{
    public CAM_TARGET TypeOfTarget;
}
