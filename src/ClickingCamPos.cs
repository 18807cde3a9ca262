/*
 * Editor preview tool. While forTesting is set, every gizmo pass moves MainCam onto one of eight
 * anchors chosen by Cam_B_Pos. The camera is aimed at Target plus that slot's offset and given the
 * slot's field of view.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Per-slot aim offset and field of view; Cam[i] pairs with CamPos[i].
/// </summary>
[System.Serializable]
public class CamConfigs
{
    public Vector3 Offset;
    public float FOV;
}
public class ClickingCamPos : MonoBehaviour
{
    /// <summary>
    /// Members map to array indexes by order, from CAMPOS_1 at 0 through CAMPOS_8 at 7.
    /// </summary>
    public enum CamBoundaryPos
    {
        CAMPOS_1,
        CAMPOS_2,
        CAMPOS_3,
        CAMPOS_4,
        CAMPOS_5,
        CAMPOS_6,
        CAMPOS_7,
        CAMPOS_8
    }
    /// <summary>
    /// CamPos and Cam each need an entry at the selected slot's index, up to eight entries.
    /// </summary>
    public Transform[] CamPos;
    public Transform Target;
    public List<CamConfigs> Cam = new List<CamConfigs>();
    public Camera MainCam;
    public CamBoundaryPos Cam_B_Pos;
    public bool forTesting;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Runs whenever Unity draws gizmos, including in edit mode, so MainCam's actual transform and
    /// field of view are changed, not only a preview.
    /// </summary>
    private void OnDrawGizmos()
    {
        if (forTesting)
        {
            switch (Cam_B_Pos)
            {
                case CamBoundaryPos.CAMPOS_1:
                    MainCam.transform.position = CamPos[0].position;
                    // The offset moves the aim point in world space around Target; the camera's
                    // position comes only from the anchor.
                    MainCam.transform.LookAt(Cam[0].Offset + Target.position);
                    MainCam.fieldOfView = Cam[0].FOV;
                    break;
                case CamBoundaryPos.CAMPOS_2:
                    MainCam.transform.position = CamPos[1].position;
                    MainCam.transform.LookAt(Cam[1].Offset + Target.position);
                    MainCam.fieldOfView = Cam[1].FOV;
                    break;
                case CamBoundaryPos.CAMPOS_3:
                    MainCam.transform.position = CamPos[2].position;
                    MainCam.transform.LookAt(Cam[2].Offset + Target.position);
                    MainCam.fieldOfView = Cam[2].FOV;
                    break;
                case CamBoundaryPos.CAMPOS_4:
                    MainCam.transform.position = CamPos[3].position;
                    MainCam.transform.LookAt(Cam[3].Offset + Target.position);
                    MainCam.fieldOfView = Cam[3].FOV;
                    break;
                case CamBoundaryPos.CAMPOS_5:
                    MainCam.transform.position = CamPos[4].position;
                    MainCam.transform.LookAt(Cam[4].Offset + Target.position);
                    MainCam.fieldOfView = Cam[4].FOV;
                    break;
                case CamBoundaryPos.CAMPOS_6:
                    MainCam.transform.position = CamPos[5].position;
                    MainCam.transform.LookAt(Cam[5].Offset + Target.position);
                    MainCam.fieldOfView = Cam[5].FOV;
                    break;
                case CamBoundaryPos.CAMPOS_7:
                    MainCam.transform.position = CamPos[6].position;
                    MainCam.transform.LookAt(Cam[6].Offset + Target.position);
                    MainCam.fieldOfView = Cam[6].FOV;
                    break;
                case CamBoundaryPos.CAMPOS_8:
                    MainCam.transform.position = CamPos[7].position;
                    MainCam.transform.LookAt(Cam[7].Offset + Target.position);
                    MainCam.fieldOfView = Cam[7].FOV;
                    break;
            }
        }
    }
}
