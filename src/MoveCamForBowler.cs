/*
 * Moves MainCam for a bowler's run-up. SetCamForBowler caches the bowler type and snaps the camera
 * to a start point, then repeated FollowBowler calls glide it toward the end point. Bowler[0]
 * serves medium-fast and fast bowlers and Bowler[1] serves spin bowlers; other types leave the
 * camera alone.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class PosForBowler
{
    /// <summary>
    /// Hidden from the inspector and not read in this class.
    /// </summary>
    [HideInInspector]
    public string Parent;
    public Transform StartingPos;
    public Transform EndPos;
    public float SpeedOfCamMov;
    public float Fov;
}
public class MoveCamForBowler : MonoBehaviour
{
    public static MoveCamForBowler Instance;
    public List<PosForBowler> Bowler = new List<PosForBowler>();
    public BOWLER_TYPE BowlerType;
    public Camera MainCam;
    // Start is called before the first frame update
    void Start()
    {
        // Assigned in Start rather than Awake, so callers running earlier may find it null.
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Must run before FollowBowler, which relies on the BowlerType cached here.
    /// </summary>
    public void SetCamForBowler()
    {
        BowlerType = BowlerScript.SharedInstance.bowlerType;
        if (BowlerType == BOWLER_TYPE.MEDIUM_FAST_BOWLER || BowlerType == BOWLER_TYPE.FAST_BOWLER)
        {
            MainCam.transform.position = Bowler[0].StartingPos.position;
        }
        if (BowlerType == BOWLER_TYPE.SPIN_BOWLER)
        {
            MainCam.transform.position = Bowler[1].StartingPos.position;
        }
    }
    public void FollowBowler()
    {
        
        if (BowlerType == BOWLER_TYPE.MEDIUM_FAST_BOWLER || BowlerType == BOWLER_TYPE.FAST_BOWLER)
        {
            // MoveTowards caps each step at speed × deltaTime and never overshoots EndPos; for
            // example, speed 6 at 60 fps moves 0.1 units per frame.
            MainCam.transform.position = Vector3.MoveTowards(MainCam.transform.position, Bowler[0].EndPos.position, Bowler[0].SpeedOfCamMov * Time.deltaTime);
            MainCam.fieldOfView = Bowler[0].Fov;
        }
        if (BowlerType == BOWLER_TYPE.SPIN_BOWLER)
        {
            MainCam.transform.position = Vector3.MoveTowards(MainCam.transform.position, Bowler[1].EndPos.position, Bowler[1].SpeedOfCamMov * Time.deltaTime);
            MainCam.fieldOfView = Bowler[1].Fov;
        }
        

    }
}
