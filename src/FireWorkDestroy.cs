using UnityEngine;

/// <summary>
/// Removes its GameObject five seconds after it becomes active.
/// </summary>
public class FireWorkDestroy : MonoBehaviour
{

	// Use this for initialization
	void Start () {
        // Delay counts from Start, so a late activation delays removal.
        Destroy(gameObject, 5f);
    }
	
}
