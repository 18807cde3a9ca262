using UnityEngine;

/// <summary>
/// Keeps this object's x and y and copies only the target's z each frame.
/// </summary>
public class MoveWithBowler : MonoBehaviour
{
    public static MoveWithBowler Instance;
    public Transform Target;
    public Vector3  TempPos;
    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        TempPos = new Vector3(transform.position.x, transform.position.y, Target.position.z);
        transform.position = TempPos;
    }
}
