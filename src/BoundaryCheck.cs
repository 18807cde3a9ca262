using UnityEngine;

/// <summary>
/// Compares ball and pitch positions each frame.
/// </summary>
public class BoundaryCheck : MonoBehaviour {
public Transform Ball;
public Transform   Pitch;

public float DistOfBallAndPitch;

// Use this for initialization
void Start () {
	
}

// Update is called once per frame
void Update () {
        

        DistOfBallAndPitch = Vector3.Distance(Ball.position , Pitch.position);


        // Turn the pitch towards the ball, keeping the pitch's own height.
        Vector3 lookatPos = new Vector3(Ball.position.x , Pitch.position.y ,Ball.position.z  );

        Pitch.LookAt(lookatPos);

}
}
